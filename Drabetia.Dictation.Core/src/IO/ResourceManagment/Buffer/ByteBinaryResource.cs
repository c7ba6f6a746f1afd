using System;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Buffer
{
    /// <summary>
    /// Binary resource held as a byte array in memory; GetStream edits are written back when the
    /// stream closes.
    /// </summary>
    public class ByteBinaryResource : BaseBinaryResource
    {
        private byte[] _buffer;


        public override long BytesSize
        {
            get { return _buffer == null ? 0 : _buffer.Length; }
        }

        public override bool ResourceExists
        {
            get { return _buffer != null; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public ByteBinaryResource()
        {
            //As resource is using IXmlSerializble interface, there must be a public parameterless contructor.
        }



        /// <summary>
        /// Turns any resource into a ByteBuffered resource by copying its contents
        /// </summary>
        /// <param name="resource"></param>
        public ByteBinaryResource(IBinaryResource resource)
        {
            BinaryType = resource.BinaryType;
            Name = resource.Name;
            CreatedDateUtc = resource.CreatedDateUtc;
            LastModifiedDateUtc = resource.LastModifiedDateUtc;
            LastAccessedDateUtc = DateTime.UtcNow;
            Version = resource.Version;
            
            // Sizing the MemoryStream to BytesSize makes GetBuffer exact; the int cast means
            // sources over 2 GB cannot be copied.
            using (var v = resource.GetStream())
            using (var ms = new MemoryStream((int)resource.BytesSize))
            {
                //Write bytes to file for version we just created
                var writeBuffer = new byte[0x14000]; //80kb
                var streamLength = resource.BytesSize;
                // Relies on BytesSize; a source that ends early stops the copy when Read returns 0.
                while (streamLength > 0)
                {
                    var chunkSize = Math.Min(writeBuffer.Length, streamLength);
                    var bytesRead = v.Read(writeBuffer, 0, (int)chunkSize);
                    if (bytesRead == 0)
                        break;
                    streamLength -= bytesRead;
                    ms.Write(writeBuffer, 0, bytesRead);
                }

                _buffer = ms.GetBuffer();
            }
        }


        /// <summary>
        /// Construct a ByteBinaryResource from existing objects, for example a database blob
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="name"></param>
        /// <param name="resourceType"></param>
        /// <param name="utcCreatedData"></param>
        public ByteBinaryResource(byte[] buffer, string name, ResourceType resourceType, DateTime utcCreatedData)
        {
            _buffer = buffer;
            BinaryType = resourceType;
            Name = name;
            CreatedDateUtc = utcCreatedData;
            LastModifiedDateUtc = utcCreatedData;
            LastAccessedDateUtc = DateTime.UtcNow;
            // ReSharper disable once PossibleInvalidOperationException //At this time since CreatedDataUtc is an input parameter it will always have a value
            Version = CreatedDateUtc.Value.Ticks;
        }


        /// <summary>
        /// Construct a new resource as a ByteBinaryResource
        /// </summary>
        /// <param name="name"></param>
        /// <param name="resourceType"></param>
        public ByteBinaryResource(string name, ResourceType resourceType)
        {
            _buffer = new byte[0];
            BinaryType = resourceType;
            Name = name;
            CreatedDateUtc = DateTime.UtcNow;
            LastModifiedDateUtc = DateTime.UtcNow;
            LastAccessedDateUtc = DateTime.UtcNow;
            // ReSharper disable once PossibleInvalidOperationException
            Version = CreatedDateUtc.Value.Ticks;
        }

        protected override void Clear()
        {
            SetBytes(null);
        }

        public override Stream GetReadOnlyStream()
        {
            // Unlike GetStream, reading a cleared resource throws instead of yielding an empty
            // stream.
            if (_buffer == null)
                throw new IOException("No byte buffer exists, unable to return readable stream");
            var ms = new MemoryStream(_buffer.Length);
            if (_buffer != null)
                ms.Write(_buffer, 0, _buffer.Length);

            if (ms.CanSeek)
                ms.Position = 0;
            return ms;
        }

        public override Stream GetStream()
        {
            var ms = new MonitoredMemoryStream();
            if (_buffer != null)
                ms.Write(_buffer, 0, _buffer.Length);
            else
                _buffer = new byte[0];

            if (ms.CanSeek)
                ms.Position = 0;

            // The initial copy counts as a write, so the flag is reset after it.
            ms.HasChanges = false;

            // Only a stream that was written to replaces the buffer when it closes; a read-only
            // use changes nothing.
            ms.StreamClosing += (sender, args) =>
            {
                if (ms.HasChanges) //only update if byte data
                    SetBytes(ms.ToArray());
            };

            return ms;
        }

        public override byte[] GetBytes()
        {
            LastAccessedDateUtc = DateTime.UtcNow;
            // Returns the internal array itself, not a copy; may be null after Clear.
            return _buffer;
        }

        public override void SetBytes(byte[] bufferBytes)
        {
            if (!CreatedDateUtc.HasValue)
                CreatedDateUtc = DateTime.UtcNow;

            LastModifiedDateUtc = DateTime.UtcNow;
            _buffer = bufferBytes;
        }
    }
}
