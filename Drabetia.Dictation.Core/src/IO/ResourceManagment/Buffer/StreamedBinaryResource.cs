using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Buffer
{
    /// <summary>
    /// Read-only resource over a stream supplied by the caller; the stream can be taken only once.
    /// </summary>
    public class StreamedBinaryResource : BaseBinaryResource
    {
        /// <summary>
        /// The length is given by the caller because a non-seekable stream cannot report its own
        /// Length.
        /// </summary>
        private readonly long _sizeStream;
        private readonly string _streamOriginType;
        private Stream _subStream;


        public override string FullResourceName
        {
            get
            {
                return _streamOriginType + ":" + ResourceName;
            }
        }

        public override long BytesSize {
            get {
                return _sizeStream;
            }
        }

        public override bool IsReadOnly {
            get { return true; }
        }

        public override DateTime? LastModifiedDateUtc { get; set; }
        public override DateTime? LastAccessedDateUtc { get; protected set; }
        public override DateTime? CreatedDateUtc { get; protected set; }

        /// <summary>
        /// Constructs a streamed binary resource
        /// </summary>
        /// <param name="subStream">The contents of the resource. Must be readable</param>
        /// <param name="streamLength"></param>
        /// <param name="resourceName">Name of the file in the buffer (ID)</param>
        /// <param name="version">UTC based timestamp of the version</param>
        /// <param name="resourceType">The type of the resource</param>
        /// <param name="utcCreatedDate">Date of origonal creation</param>
        /// <param name="utcAccessedDate">Date of last recorded access</param>
        /// <param name="utcModifiedDate">Date of las recorded modification</param>
        internal StreamedBinaryResource(Stream subStream, long streamLength, string resourceName, long version, ResourceType resourceType, DateTime? utcCreatedDate,
                                        DateTime? utcAccessedDate, DateTime? utcModifiedDate) {
            _streamOriginType = "StreamedResource";
            _subStream = subStream;
            _sizeStream = streamLength;

            Name = resourceName;
            Version = version;
            BinaryType = resourceType;

            CreatedDateUtc = utcCreatedDate;
            LastAccessedDateUtc = utcAccessedDate;
            LastModifiedDateUtc = utcModifiedDate;

        }

        protected override void Clear() {
            // GetStream marks the resource as consumed, so after Clear ResourceExists is false and
            // a second Clear throws.
            var stream = GetStream(); //as stream is not being newly constructed we can get access to underlying stream and consume some bytes - client is liable for re-writing it
            if (!stream.CanSeek)
            {
                //As we can't find out what type of stream this is we read it from the start, consuming the stream
                var readBuffer = new Byte[0x14000]; //80kb
                var streamLength = _sizeStream;
                // Reads and throws away up to the declared length; a stream shorter than that
                // ends the loop when Read returns 0.
                while (streamLength > 0)
                {
                    var chunkSize = Math.Min(readBuffer.Length, streamLength);
                    var bytesRead = stream.Read(readBuffer, 0, (int)chunkSize);
                    if (bytesRead == 0)
                        break;
                    streamLength -= bytesRead;
                }
            }
            else
            {
                //Its seekable so we just throw away bits of it
                stream.Seek(_sizeStream,SeekOrigin.Current);
            }

            
        }

        public override bool ResourceExists
        {
            get { return _subStream != null; }
        }

        public override Stream GetStream() {
            if (_subStream == null)
                throw new InvalidOperationException("Unable to get stream for streamed resource more then once");
            var stream = _subStream;
            // Non-seekable streams are wrapped so disposing the returned stream leaves the
            // caller's stream open; seekable ones are returned as they are and will be closed by
            // the consumer.
            if (!stream.CanSeek)
                stream = NonDisposableStream.Wrap(stream); //Wrap so it can be consumed
            // Nulling the field makes any later GetStream throw and ResourceExists report false.
            _subStream = null;
            return stream;
        }
        
        /// <summary>
        ///     Writing bytes to StreamedBinaryResource is not supported and will throw an exception
        /// </summary>
        /// <exception cref="NotSupportedException">Always thrown</exception>
        public override void SetBytes(byte[] bufferBytes) {
            throw new NotSupportedException("Writing to streamed binary resource is not supported");
        }

        /// <summary>
        ///     Writing an encoded string to StreamedBinaryResource is not supported and will throw an exception
        /// </summary>
        /// <exception cref="NotSupportedException">Always thrown</exception>
        public override void SetString(string encodedText, Encoding encoding) {
            throw new NotSupportedException("Writing to streamed binary resource is not supported");
        }

        public override XmlSchema GetSchema() {
            return null;
        }

        public override void ReadXml(XmlReader reader) {
            throw new NotSupportedException();
        }

        public override void WriteXml(XmlWriter writer) {
            throw new NotSupportedException();
        }
    }
}
