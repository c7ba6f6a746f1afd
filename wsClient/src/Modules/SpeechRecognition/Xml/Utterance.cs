/*
 * Data holder for one utterance: its id, its time span and its words.
 */
using System.Collections.Generic;

namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    public class Utterance
    {
        public int Id { get; set; }
        public double Start { get; set; }
        public double End { get; set; }
        public IEnumerable<WordDefinition> Words { get; set; }
    }
}
