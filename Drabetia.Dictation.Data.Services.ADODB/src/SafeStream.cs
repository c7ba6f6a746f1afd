using System;
using System.Runtime.InteropServices;
using ADODB;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    /// <summary>
    /// This class is a wrapper around ADODB.Stream in order to affect
    /// proper resource management with the class.
    /// </summary>
    public class SafeStream : IDisposable
    {
        public Stream Stream { get; private set; }

        public SafeStream(Stream stream)
        {
            this.Stream = stream;
        }

        public SafeStream()
            : this(new StreamClass())
        {

        }

        public ConnectModeEnum Mode
        {
            get { return Stream.Mode; }
            set { Stream.Mode = value; }
        }

        public int Position
        {
            get { return Stream.Position; }
            set { Stream.Position = value; }
        }

        public bool EOS { get { return Stream.EOS; } }

        public string ReadText(int NumChars)
        {
            return Stream.ReadText(NumChars);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing || Stream == null)
            {
                return;
            }
            Stream.Close();
            while (Marshal.IsComObject(Stream) && Marshal.ReleaseComObject(Stream) > 0) { }
        }
    }
}
