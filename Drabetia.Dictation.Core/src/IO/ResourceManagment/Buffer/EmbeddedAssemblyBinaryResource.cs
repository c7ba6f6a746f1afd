/*
 * Wraps an assembly manifest resource as an in-memory binary resource. The constructor copies the
 * embedded bytes into a private array once, and afterwards reads, writes and clearing work only on
 * that array. Writers get a MonitoredMemoryStream seeded with a copy of the array. When that
 * stream closes after any non-empty write, its contents replace the array through SetBytes, which
 * also stamps the modified date. The extension method is a shorthand that builds one from an
 * assembly and a resource name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml.Schema;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.IO.ResourceManagment.FileSystem;
using Drabetia.Dictation.Core.IO.ResourceManagment.Storage;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.Buffer
{
    public static class EmbeddedAssemblyBinaryResourceExtentions
    {
        /// <summary>
        /// Each call constructs a new instance, so the manifest resource is read and copied again.
        /// </summary>
        public static EmbededEmbeddedBinaryResource GetEmbededAssemblyResource(this Assembly assembly, string name)
        {
            return new EmbededEmbeddedBinaryResource(assembly,name);
        }
    }

    public class EmbededEmbeddedBinaryResource : BaseBinaryResource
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

        public EmbededEmbeddedBinaryResource()
        {
            //As resource is using IXmlSerializble interface, there must be a public parameterless contructor.
        }

        /// <summary>
        /// The resource name serves as the Name and as the source of BinaryType, which comes from
        /// its extension through the explicit ResourceType conversion. Version is a fresh UTC tick
        /// stamp, not anything stored in the assembly.
        /// </summary>
        public EmbededEmbeddedBinaryResource(Assembly assembly, string assemblyResourceName)
        {
            var extension = System.IO.Path.GetExtension(assemblyResourceName);
            BinaryType = (ResourceType)extension;
            Name = assemblyResourceName;
            CreatedDateUtc = DateTime.UtcNow;
            LastModifiedDateUtc = DateTime.UtcNow;
            LastAccessedDateUtc = DateTime.UtcNow;
            Version = TimeStampVersion.Generate();

            //Write bytes to file for version we just created
            using (var sourceReadStream = assembly.GetManifestResourceStream(assemblyResourceName))
            {
                // GetManifestResourceStream returns null for an unknown name, and that case is
                // turned here into MissingManifestResourceException.
                if (sourceReadStream == null)
                    throw new MissingManifestResourceException(string.Format("Resource {0} was not found in assembly", assemblyResourceName));
                using (var writeStream = new MemoryStream((int) sourceReadStream.Length))
                {
                    var writeBuffer = new byte[0x14000]; //80kb
                    var streamLength = sourceReadStream.Length;
                    while (streamLength > 0)
                    {
                        var chunkSize = Math.Min(writeBuffer.Length, streamLength);
                        var bytesRead = sourceReadStream.Read(writeBuffer, 0, (int)chunkSize);
                        streamLength -= bytesRead;
                        writeStream.Write(writeBuffer, 0, bytesRead);
                    }

                    // The memory stream was created with a capacity equal to the resource length,
                    // so the array from GetBuffer matches the copied bytes when the whole length
                    // was read.
                    _buffer = writeStream.GetBuffer();
                }
            }
        }

        protected override void Clear()
        {
            SetBytes(null);
        }


        public override Stream GetStream()
        {
            var ms = new MonitoredMemoryStream();
            if (_buffer != null)
                ms.Write(_buffer, 0, _buffer.Length);

            if (ms.CanSeek)
                ms.Position = 0;

            // Seeding the stream with Write set HasChanges, so it is reset here. Otherwise every
            // close would rewrite the buffer even when the caller only read.
            ms.HasChanges = false;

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
