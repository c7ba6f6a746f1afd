// Stand-in for the ADO (ActiveX Data Objects) COM library: Stream and StreamClass, an in-memory
// text stream. Text is held as Unicode, ADO's default charset, so Position counts two bytes a
// character.
using System;
using System.Text;

namespace ADODB
{
    public interface Stream
    {
        ConnectModeEnum Mode { get; set; }
        int Position { get; set; }
        bool EOS { get; }
        void Open();
        string ReadText(int NumChars = -1);
        void WriteText(string Data);
        void Close();
    }

    public class StreamClass : Stream
    {
        private readonly StringBuilder text = new StringBuilder();
        private int index;

        public ConnectModeEnum Mode { get; set; }

        public int Position
        {
            get { return index * 2; }
            set { index = value / 2; }
        }

        public bool EOS
        {
            get { return index >= text.Length; }
        }

        /// <summary>Opens the stream empty.</summary>
        public void Open()
        {
            Close();
        }

        /// <summary>Reads up to NumChars characters from the position; a negative count reads to the end.</summary>
        public string ReadText(int NumChars = -1)
        {
            var count = NumChars < 0 ? text.Length - index : Math.Min(NumChars, text.Length - index);
            var read = text.ToString(index, count);
            index += count;
            return read;
        }

        /// <summary>Writes the text at the position, over what stands there, and moves past it.</summary>
        public void WriteText(string Data)
        {
            text.Remove(index, Math.Min(Data.Length, text.Length - index)).Insert(index, Data);
            index += Data.Length;
        }

        public void Close()
        {
            text.Clear();
            index = 0;
        }
    }
}
