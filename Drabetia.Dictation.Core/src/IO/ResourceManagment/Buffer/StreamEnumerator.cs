using System;
using System.Collections.Generic;
using System.IO;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Buffer
{
    /// <summary>
    /// A read-only stream that reads the given streams one after another, each from its current
    /// position.
    /// </summary>
    public class StreamEnumerator : Stream
    {
        private readonly IList<Stream> streams;
        private readonly bool ownsStreams;
        private int current;
        private long position;

        /// <param name="ownsStreams">Whether disposing this stream disposes the given streams.</param>
        public StreamEnumerator(IList<Stream> streams, bool ownsStreams)
        {
            this.streams = streams;
            this.ownsStreams = ownsStreams;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            while (current < streams.Count)
            {
                var read = streams[current].Read(buffer, offset, count);
                if (read > 0)
                {
                    position += read;
                    return read;
                }

                current++;
            }

            return 0;
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { return position; }
            set { throw new NotSupportedException(); }
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ownsStreams)
            {
                foreach (var stream in streams)
                {
                    stream.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Tells whether two streams hold the same bytes from their current positions on.
    /// </summary>
    public class StreamComparer
    {
        public bool Compare(Stream first, Stream second)
        {
            var firstBuffer = new byte[4096];
            var secondBuffer = new byte[4096];
            while (true)
            {
                var firstRead = ReadFull(first, firstBuffer);
                var secondRead = ReadFull(second, secondBuffer);
                if (firstRead != secondRead)
                {
                    return false;
                }

                if (firstRead == 0)
                {
                    return true;
                }

                for (var i = 0; i < firstRead; i++)
                {
                    if (firstBuffer[i] != secondBuffer[i])
                    {
                        return false;
                    }
                }
            }
        }

        private static int ReadFull(Stream stream, byte[] buffer)
        {
            var total = 0;
            int read;
            while (total < buffer.Length && (read = stream.Read(buffer, total, buffer.Length - total)) > 0)
            {
                total += read;
            }

            return total;
        }
    }
}
