/*
 * Represents a binary resource stored as a single file on disk. Size, read-only state and the
 * three timestamps are read from or written to the file system on every access, so nothing but the
 * path is cached. The path is fixed by the constructors or by ReadXml. Initalize derives
 * BinaryType from the extension and Version from a 20-digit numeric file name. The three stream
 * methods each open a new FileStream on the path with different modes, and XML serialization
 * writes only that path.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.IO.ResourceManagment.Storage;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.IO.ResourceManagment.FileSystem
{
    public class FileSystemBinaryResource : BaseBinaryResource
    {
        private string _filePath;


        /// <summary>
        /// Reads the current file length from disk on each call and reports 0 when the file is
        /// missing.
        /// </summary>
        public override long BytesSize
        {
            get
            {
                if (ResourceExists)
                    return new FileInfo(_filePath).Length;
                return 0;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                // False when the file is missing; otherwise true only if the ReadOnly attribute is
                // set.
                return ResourceExists && (File.GetAttributes(_filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            }
        }

        public override DateTime? LastModifiedDateUtc
        {
            get
            {
                if (!ResourceExists)
                    return null;
                return File.GetLastWriteTimeUtc(_filePath);
            }
            // Assignments are ignored when the file does not exist or the value is null, and the
            // access and creation setters below behave the same way.
            set
            {
                if (!ResourceExists)
                    return;
                if (value != null)
                    File.SetLastWriteTimeUtc(_filePath, value.Value);
            }
        }

        public override DateTime? LastAccessedDateUtc
        {
            get
            {
                if (!ResourceExists)
                    return null;
                return File.GetLastAccessTimeUtc(_filePath);
            }
            protected set
            {
                if (!ResourceExists)
                    return;
                if (value != null)
                    File.SetLastAccessTimeUtc(_filePath,value.Value);
            }
        }

        public override DateTime? CreatedDateUtc
        {
            get
            {
                if (!ResourceExists)
                    return null;
                return File.GetCreationTimeUtc(_filePath);
            }
            protected set
            {
                if (!ResourceExists)
                    return;
                if(value != null)
                    File.SetCreationTimeUtc(_filePath,value.Value);
            }
        }

        public override bool ResourceExists
        {
            get
            {
                return File.Exists(_filePath);
            }
        }


        public string FilePath
        {
            get
            {
                return _filePath;
            }
        }

      
        public FileSystemBinaryResource()
        {
            //As resource is using IXmlSerializble interface, there must be a public parameterless contructor.
        }


        /// <summary>
        /// Copies another resource into the file at filePath; the path is set first, since
        /// GetStream builds the stream from _filePath.
        /// </summary>
        public FileSystemBinaryResource(IBinaryResource resource, string filePath)
        {
            // The date setters return early when no file exists, so the CreatedDateUtc,
            // LastModifiedDateUtc and LastAccessedDateUtc assignments that follow change something
            // only if a file is already at filePath.
            _filePath = filePath;
            BinaryType = resource.BinaryType;
            Name = resource.Name;
            CreatedDateUtc = resource.CreatedDateUtc;
            LastModifiedDateUtc = resource.LastModifiedDateUtc;
            LastAccessedDateUtc = DateTime.UtcNow;
            Version = resource.Version;

            //Write bytes to file for version we just created
            using (var sourceReadStream = resource.GetStream())
            {
                using(var writeStream = GetStream())
                {
                    var writeBuffer = new byte[0x14000]; //80kb
                    // The number of bytes copied is taken from the source's BytesSize, not from
                    // reaching the end of the source stream.
                    var streamLength = resource.BytesSize;
                    while (streamLength > 0)
                    {
                        var chunkSize = Math.Min(writeBuffer.Length, streamLength);
                        var bytesRead = sourceReadStream.Read(writeBuffer, 0, (int)chunkSize);
                        streamLength -= bytesRead;
                        writeStream.Write(writeBuffer, 0, bytesRead);
                    }
                }
            }
        }




        public FileSystemBinaryResource(string filePath)
        {
            Initalize(filePath);
        }

        private void Initalize(string filePath)
        {
            // Path.GetDirectoryName returns null for a root or null path, and such a path is
            // rejected before any directory is created.
            var directoryName = Path.GetDirectoryName(filePath);
            if (directoryName == null)
                throw new InvalidOperationException("No valid path found");

            Directory.CreateDirectory(directoryName);

            var extension = Path.GetExtension(filePath);
            BinaryType = (ResourceType)extension;
            // _filePath must be set before the version fallback, because LastModifiedDateUtc reads
            // the file through it.
            _filePath = filePath;
            Name = Path.GetFileNameWithoutExtension(_filePath);

            long version;
            // A name of exactly 20 digits is the version itself, so 00000000000000012345.bin gives
            // 12345. Any other name takes the file's last write time in ticks, or the current UTC
            // ticks if the file does not exist yet.
            if (Name.Length != 20 || !long.TryParse(Name, out version))
                version = LastModifiedDateUtc == null ? TimeStampVersion.Generate() : LastModifiedDateUtc.Value.ToUniversalTime().Ticks;

            Version = version;
        }

        protected override void Clear()
        {
            if (ResourceExists)
                File.Delete(_filePath);
        }


        public override Stream GetStream()
        {
            var directoryName = Path.GetDirectoryName(_filePath);
            if (directoryName == null)
                throw new InvalidOperationException("No valid path found");

            Directory.CreateDirectory(directoryName);
            // OpenOrCreate opens the file for reading and writing without truncating it, and
            // creates it if it is missing.
            return new FileStream(_filePath, FileMode.OpenOrCreate);
        }

        public override Stream GetReadOnlyStream()
        {
            var directoryName = Path.GetDirectoryName(_filePath);
            if (directoryName == null)
                throw new InvalidOperationException("No valid path found");

            // FileMode.Open throws if the file is missing, and FileShare.ReadWrite lets other
            // handles keep reading and writing while this one reads.
            return new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public override Stream GetWriteOnlyStream()
        {
            var directoryName = Path.GetDirectoryName(_filePath);
            if (directoryName == null)
                throw new InvalidOperationException("No valid path found");

            // FileMode.Create truncates the file or creates it, and FileShare.None keeps other
            // handles out until this stream is closed.
            return new FileStream(_filePath, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        public override byte[] GetBytes()
        {
            using (var stream = GetReadOnlyStream())
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }

        public override void ReadXml(XmlReader reader)
        {
            // Only an element named after the runtime type is consumed, and anything else leaves
            // the reader where it is. The path goes through Initalize, which also creates its
            // directory.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == GetType().Name)
            {
                var filePath = reader["FileName"];
                if (string.IsNullOrWhiteSpace(filePath))
                    throw new System.Runtime.Serialization.SerializationException(
                        "Can not parse FileSystemBinaryResource as its does not contain a file name");

                Initalize(filePath);
                reader.Skip();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Only the path is written, and ReadXml recovers type, version and dates from the file
            // by calling Initalize.
            writer.WriteAttributeString("FileName", _filePath);
        }

        /// <summary>
        /// Two instances are equal when their path strings match by ordinal comparison, which
        /// agrees with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            var fileSystemBinaryResource = obj as FileSystemBinaryResource;
            if (fileSystemBinaryResource != null && fileSystemBinaryResource._filePath == _filePath)
                return true;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return _filePath.GetHashCode();
        }
    }
}
