/*
 * Defines two plain carriers: event data for a clicked word, with its id and audio start and end
 * positions as doubles, and a pairing of a word id with its text.
 */
using System;

namespace DrabeTia.Client.Modules.SpeechRecognition.Models
{
    public class WordClickedEventArgs : EventArgs
    {
        public WordClickedEventArgs(int id, double start, double end)
        {
            Id = id;
            AudioStartPosition = start;
            AudioEndPosition = end;
        }

        public int Id { get; set; }
        public double AudioStartPosition { get; set; }
        public double AudioEndPosition { get; set; }
    }

    internal class WordReference
    {
        public WordReference(int id, string value)
        {
            Id = id;
            Value = value;
        }

        public int Id { get; set; }
        public string Value { get; set; }
    }
}
