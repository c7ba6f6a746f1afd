/*
 * Every member overridden here except Close and Dispose forwards to a wrapped stream. Those two do
 * nothing, so a caller can use and dispose the wrapper in a using block while the wrapped stream
 * stays open for its owner. Instances are made only through Wrap, and the wrapper holds no state
 * of its own beyond the reference.
 */
using System;
using System.IO;
using System.Runtime.Remoting;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Buffer
{
    /// <summary>
    /// A <see cref="Stream"/> that does not dispose of the wrapped stream after disposing itself.
    /// </summary>
    public class NonDisposableStream : Stream
    {
        /// <summary>
        /// All calls go to this stream, and this class never closes it, so whoever created it
        /// remains responsible for disposing it.
        /// </summary>
        private readonly Stream _subStream;

        /// <summary>
        /// Wraps a stream inside of a <see cref="NonDisposableStream"/> instance.
        /// </summary>
        /// <param name="stream">The stream to wrap</param>
        /// <returns>The constructed <see cref="NonDisposableStream"/> instance</returns>
        internal static NonDisposableStream Wrap(Stream stream)
        {
            return new NonDisposableStream(stream);
        }
        
        /// <summary>
        /// Constructs a new <see cref="NonDisposableStream"/> instance
        /// </summary>
        /// <param name="subStream">The stream that will be wrapped</param>
        private NonDisposableStream(Stream subStream)
        {
            _subStream = subStream;
        }
        
        public override bool CanRead { get { return _subStream.CanRead; } }
        public override bool CanSeek { get { return _subStream.CanSeek; } }
        public override bool CanWrite { get { return _subStream.CanWrite; } }
        public override void Flush() { _subStream.Flush(); }
        public override long Length { get { return _subStream.Length; } }
        
        /// <summary>
        /// Setting Position is passed straight through, so whether it is supported depends on the
        /// wrapped stream's CanSeek.
        /// </summary>
        public override long Position
        {
            get { return _subStream.Position; }
            set { _subStream.Position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _subStream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _subStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _subStream.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _subStream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Hash code and equality come from the wrapped stream, so a wrapper and the stream it
        /// wraps give the same hash code. Equals compares the argument against the wrapped stream,
        /// not against this wrapper.
        /// </summary>
        public override int GetHashCode()
        {
            return _subStream.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return _subStream.Equals(obj);
        }

        public override int WriteTimeout
        {
            get { return _subStream.WriteTimeout; }
            set { _subStream.WriteTimeout = value; }
        }

        public override bool CanTimeout
        {
            get { return _subStream.CanTimeout; }
        }

        public override int ReadTimeout
        {
            get { return _subStream.ReadTimeout; }
            set { _subStream.ReadTimeout = value; }
        }

        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return _subStream.BeginRead(buffer, offset, count, callback, state);
        }

        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return _subStream.BeginWrite(buffer, offset, count, callback, state);
        }

        public override int EndRead(IAsyncResult asyncResult)
        {
            return _subStream.EndRead(asyncResult);
        }

        public override void EndWrite(IAsyncResult asyncResult)
        {
            _subStream.EndWrite(asyncResult);
        }

        public override string ToString()
        {
            return _subStream.ToString();
        }

        /// <summary>
        /// Remoting members are forwarded too, so a remote reference describes the wrapped stream.
        /// </summary>
        public override ObjRef CreateObjRef(Type requestedType)
        {
            return _subStream.CreateObjRef(requestedType);
        }

        public override void WriteByte(byte value)
        {
            _subStream.WriteByte(value);
        }

        public override int ReadByte()
        {
            return _subStream.ReadByte();
        }

        public override object InitializeLifetimeService()
        {
            return _subStream.InitializeLifetimeService();
        }

        /// <summary>
        /// Stream.Dispose() goes through Close, and the base Close would call Dispose(true). With
        /// both overridden to do nothing, leaving a using block neither closes the wrapped stream
        /// nor marks this wrapper closed, so the wrapper stays usable afterwards.
        /// </summary>
        public override void Close()
        {
            //Implicitly disables the close method via an override that does nothing.
        }

        protected override void Dispose(bool disposing)
        {
            //Implicitly disables the dispose method via an override that does nothing.
        }
    }
}
