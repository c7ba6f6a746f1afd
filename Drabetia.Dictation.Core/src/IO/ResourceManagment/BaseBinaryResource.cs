/*
 * Supplies the shared behaviour of binary resources: a derived class provides the size, existence,
 * a raw stream and Clear, and every helper here is built on those. Reads go through
 * GetReadOnlyStream and writes through GetWriteOnlyStream, which clears first, so the byte,
 * string, XML and hash helpers all end up in the same GetStream. SerializeResource packs a 16-byte
 * prefix, an XML header and the content into one stream. DeserializeResource reads that layout
 * back into a StreamedBinaryResource that keeps reading the rest of the source stream.
 * CopyResource moves content between two resources in 80 KiB blocks and tolerates a bounded number
 * of empty reads when the source is streamed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.ExtensionMethods;
using Drabetia.Dictation.Core.IO.ResourceManagment.Buffer;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.IO.ResourceManagment {
    /// <summary>
    /// PROVIDES A BASE CLASS FOR BINARY RESOURCES OF ANY SORT...
    /// </summary>
    public abstract class BaseBinaryResource : IBinaryResource, IXmlSerializable {
        /// <summary>
        /// One logger shared by every instance; CopyResource uses it for under-run warnings,
        /// failures and a timing summary.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger();
        #region properties
        public abstract long BytesSize { get; }
        public abstract bool ResourceExists { get; }
        public abstract bool IsReadOnly { get; }
        protected abstract void Clear();
        public abstract Stream GetStream();
        /// <summary>
        /// Joins the owner chain with underscores, for example owner "jobs" and ResourceName
        /// "note.wav" give "jobs_note.wav"; a resource without an owner returns ResourceName alone.
        /// </summary>
        public virtual string FullResourceName {
            get {
                IBinaryResource owner = ResourceOwner;
                return owner != null ? owner.FullResourceName + "_" + ResourceName : ResourceName;
            }
        }

        public virtual long Version { get; protected set; }

        private string _name = String.Empty;
        public string Name { get { return _name; } protected set { _name = value; } }

        private ResourceType _binaryType = ResourceType.Empty;
        /// <summary>
        /// A null assignment is stored as ResourceType.Empty, so ResourceName can always append the
        /// type.
        /// </summary>
        public virtual ResourceType BinaryType { get { return _binaryType; } protected set { _binaryType = (value == null) ? ResourceType.Empty : value; } }

        public object Tag { get; set; }

        public virtual DateTime? LastModifiedDateUtc { get; set; }
        public virtual DateTime? LastAccessedDateUtc { get; protected set; }
        public virtual DateTime? CreatedDateUtc { get; protected set; }

        public IBinaryResource ResourceOwner { get; set; }

        /// <summary>
        /// Appends the type's string form to the name, for example "note" with Wav gives "note" +
        /// ".wav" = "note.wav"; an empty type adds nothing.
        /// </summary>
        public String ResourceName { get { return (String.IsNullOrEmpty(_name) ? String.Empty : _name) + (String)BinaryType; } }

        #endregion

        #region Events

        #region ResourceDeleted
        /// <summary>
        /// RAISED WHEN THE RESOURCE IS DELETED
        /// </summary>
        public event EventHandler ResourceDeleted;

        private void OnResourceDeleted() {
            // The handler is copied into a local first, so a subscriber removed between the null
            // check and the call cannot cause a call on null.
            EventHandler handler = ResourceDeleted;

            if ( handler != null ) {
                handler( this, EventArgs.Empty );
            }
        }

        #endregion

        #endregion

        #region methods
        public void Delete() {
            // Content is cleared before subscribers are told, so they never see the old data; if
            // Clear throws, the event is not raised.
            Clear();
            OnResourceDeleted();
        }

        /// <summary>
        /// RETURNS A STREAM FOR READONLY ACCESS TO THE RESOURCE
        /// </summary>
        /// <returns></returns>
        public virtual Stream GetReadOnlyStream() { return GetStream(); }

        /// <summary>
        /// RETURNS AN STREAM FOR WRITE ONLY ACCESS TO THE RESOURCE
        /// THE STREAM IS EMPTY AND IF REQUIRED CAN BE CLEARED
        /// </summary>
        /// <returns></returns>
        public virtual Stream GetWriteOnlyStream() {
            // Clearing before opening means the returned stream starts with no old content left
            // behind.
            Clear();
            return GetStream();
        }

        /// <summary>
        /// READS ALL OF THE CONTENTS OF THE RESOURCE INTO A BYTE ARRAY
        /// </summary>
        /// <returns></returns>
        public virtual Byte[] GetBytes() { using ( var streamReader = GetReadOnlyStream() ) return streamReader.ReadToByteBuffer(); }

        /// <summary>
        /// RETURNS A TEXT READER WHICH WOULD GET A TEXT STREAM USING THE SPECIFIED ENCODING
        /// </summary>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public virtual TextReader GetEncodingReader(Encoding encoding) {
            // The caller owns the returned reader, and disposing it also disposes the underlying
            // read-only stream.
            return new StreamReader( GetReadOnlyStream(), encoding );
        }

        /// <summary>
        /// READS THE CONTENTS OF THE RESOURCE AS A ENCODED STRING OF TEXT
        /// </summary>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public virtual String GetString( Encoding encoding ) {
            // The reader and its stream are disposed once the whole text has been read.
            using ( TextReader reader = GetEncodingReader( encoding ) )
                return reader.ReadToEnd();
        }

        /// <summary>
        /// WRITES A BYTE ARRAY TO THE CONTENTS OF THE RESOURCE REPLACING ALL
        /// THE CURRENTLY STORED CONTENTS OF THE RESOURCE
        /// </summary>
        /// <param name="bufferBytes"></param>
        public virtual void SetBytes( Byte[] bufferBytes ) {
            // Together with the Clear inside GetWriteOnlyStream, this makes sure the written bytes
            // fully replace the old content.
            Clear();
            using ( Stream resourceStream = GetWriteOnlyStream() )
                resourceStream.Write( bufferBytes, 0, bufferBytes.Length );
        }

        /// <summary>
        /// WRITES A ENCODED STRING OF TEXT TO THE RESOURCE BY ENCODING IT USING
        /// THE SPECIFIED ENCODING
        /// </summary>
        /// <param name="encodedText"></param>
        /// <param name="encoding"></param>
        public virtual void SetString( String encodedText, Encoding encoding ) {
            Clear();
            // The writer is disposed before the stream, so the encoded text is flushed into the
            // resource before the stream closes.
            using ( Stream resourceStream = GetWriteOnlyStream() )
            using ( TextWriter textWriter = new StreamWriter( resourceStream, encoding ) )
                textWriter.Write( encodedText );
        }

        /// <summary>
        /// LOADS IFILEBINARY INTO THE MEMORY BUFFER RETURNING A IFILEBINARY OF TYPE MEMORY
        /// </summary>
        /// <returns></returns>
        public IBinaryResource LoadResourceToMemory() { return this is ByteBinaryResource ? this : new ByteBinaryResource( this ); }

        /// <summary>
        /// Describes how a resource copy buffers its data.
        /// </summary>
        protected enum BufferingBehavour { BufferToBuffer, ProducerConsumer, StreamingTransfer, AutoDetect }

        /// <summary>
        /// Copies the resource to the desternation resource.
        /// </summary>
        /// <param name="source">The resource.</param>
        /// <param name="desternation">The desternation.</param>
        /// <param name="behavour">The behavour.</param>
        protected static void CopyResource(IBinaryResource source, IBinaryResource desternation, BufferingBehavour behavour = BufferingBehavour.AutoDetect) {
            // AutoDetect picks StreamingTransfer for a StreamedBinaryResource source and
            // BufferToBuffer for a ByteBinaryResource source; any other source stays AutoDetect,
            // which handles an empty read like the non-streaming modes.
            if ( behavour == BufferingBehavour.AutoDetect ) {
                if ( source is StreamedBinaryResource ) {
                    behavour = BufferingBehavour.StreamingTransfer;
                }
                else if ( source is ByteBinaryResource ) {
                    behavour = BufferingBehavour.BufferToBuffer;
                }
            }

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            long totalBytesCopied = 0;
            // The starting size is kept only for the summary log in the finally block.
            long originalLength = source.BytesSize;
            // Counts empty reads across the whole copy; a later successful read does not reset it.
            int underRun = 0;

            try {
                using ( Stream targetResource = desternation.GetStream() )
                using ( Stream sourceResource = source.GetStream() ) {
                    // An 80 × 1024 = 81,920-byte block is reused for every read.
                    byte[] buffer = new byte[80 * 1024];
                    // The loop ends only once the number of bytes reported by BytesSize at the
                    // start has been read.
                    long bytesRemaining = source.BytesSize;

                    while ( bytesRemaining != 0 ) {
                        // The result never exceeds 81,920, so the cast to int cannot overflow.
                        long bytesToCopy = Math.Min( buffer.Length, bytesRemaining );
                        int bytesRead = sourceResource.Read( buffer, 0, (int)bytesToCopy );
                        totalBytesCopied += bytesRead;

                        // An empty read before the expected size is reached counts as an
                        // under-run.
                        if ( bytesRead == 0 ) {
                            // Non-streaming modes throw on the first empty read. StreamingTransfer
                            // recovers ten times, with underRun going from 0 to 10, and throws on
                            // the eleventh empty read.
                            if (underRun == 10 || behavour != BufferingBehavour.StreamingTransfer) {
                                string message = string.Format("Resource buffer stream under run occurred while copying resource {0} to resource {1}, buffer copy has failed", source.FullResourceName, desternation.FullResourceName);
                                throw new EndOfStreamException(message);
                            }

                            if (behavour == BufferingBehavour.StreamingTransfer) {
                                underRun += 1;
                            }
                            Logger.Warning("Resource buffer stream under run occurred while copying resource {0} to resource {1}, attempting to recover", source.FullResourceName, desternation.FullResourceName);
                            // Waits 100 ms so a streamed source has time to produce more data
                            // before the next read.
                            System.Threading.Thread.Sleep(100);
                        }
                        else {
                            // Only bytes actually read are counted down and written, so a short
                            // read simply needs another pass.
                            bytesRemaining -= bytesRead;
                            targetResource.Write( buffer, 0, bytesRead );
                        }
                    }
                }
            }
            catch ( Exception x ) {
                // Logs the failure, then rethrows with the original stack; the finally block still
                // writes the summary.
                Logger.Error(x, "Buffered copy of  resource {0} to resource {1} failed.", source.FullResourceName, desternation.FullResourceName);
                throw;
            }
            finally {
                stopwatch.Stop();

                long averageTransferRate = 0;
                if (totalBytesCopied != 0) {
                    if (stopwatch.Elapsed.Ticks != 0)
                    {
                        // Decimal division keeps the fraction before scaling to seconds, for
                        // example 1,048,576 bytes in 5,000,000 ticks (0.5 s) gives 2,097,152 bytes
                        // per second; zero bytes or zero elapsed ticks leave the rate at 0.
                        averageTransferRate = (long)(totalBytesCopied/((decimal) stopwatch.Elapsed.Ticks)*TimeSpan.TicksPerSecond);
                    }
                }

                // Runs on success and on failure, so partial copies are also reported with their
                // byte count and under-run total.
                Logger.Debug("Buffered copy of resource {0} to resource {1} finished in {2}, {3} ({4} bytes) of {5} ({6} bytes) transferred at a average transfer rate of {7} per second, with {8} buffer under runs.", source.FullResourceName, desternation.FullResourceName, stopwatch.Elapsed, totalBytesCopied.AsDataStorageUnits(), totalBytesCopied, originalLength.AsDataStorageUnits(), originalLength, averageTransferRate.AsDataStorageUnits(), underRun);
            }
        }

        /// <summary>
        /// RETURNS ALL OF THIS RESOURCES META DATA AND DATA AS A STREAM OF BYTES
        /// SUITABLE FOR TRANSFER OR STORAGE
        /// </summary>
        /// <returns>A stream holding the system header, the resource header and the resource contents</returns>
        public Stream SerializeResource() {
            var headerBuffer = new MemoryStream();

            // XmlWriter.Create does not close the MemoryStream by default, so headerBuffer stays
            // usable and can be rewound after the writer is disposed.
            using ( XmlWriter writer = XmlWriter.Create( headerBuffer ) ) {
                writer.WriteStartDocument();
                writer.WriteStartElement( "ResourceHeader" );
                writer.WriteAttributeString( "BinaryType", BinaryType.ToString() );
                // Numbers are written in the invariant culture so DeserializeResource can parse
                // them whatever the local culture.
                writer.WriteAttributeString( "Version", Version.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteAttributeString( "ResourceName", ResourceName );
                writer.WriteAttributeString( "Size", BytesSize.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                // Each date is optional and is stored as raw ticks; DeserializeResource leaves a
                // missing one as null.
                if ( CreatedDateUtc.HasValue ) {
                    writer.WriteAttributeString( "Created", CreatedDateUtc.Value.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                }

                if ( LastModifiedDateUtc.HasValue ) {
                    writer.WriteAttributeString( "Modified", LastModifiedDateUtc.Value.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                }

                if ( LastAccessedDateUtc.HasValue ) {
                    writer.WriteAttributeString( "Accessed", LastAccessedDateUtc.Value.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) );
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }

            var systemBuffer = new MemoryStream();
            // The prefix is two 8-byte longs: a format number of 1, then the header length.
            // BitConverter uses the machine's byte order.
            systemBuffer.Write( BitConverter.GetBytes( 1L /* Version 1 of the resource system type magic number buffer */), 0, sizeof( long ) );
            // The length is taken after the writer has been disposed, so it counts the fully
            // flushed XML header.
            systemBuffer.Write( BitConverter.GetBytes( headerBuffer.Length ), 0, sizeof( long ) );

            var resourceStream = GetStream();

            // All three parts are rewound so the combined stream starts at the prefix; the
            // resource's own stream must support seeking.
            systemBuffer.Position = 0;
            headerBuffer.Position = 0;
            resourceStream.Position = 0;

            // The prefix, header and content are read in that order as one stream, matching the
            // order DeserializeResource expects.
            var enumerator = new StreamEnumerator(new List<Stream> { systemBuffer, headerBuffer, resourceStream }, true);

            return enumerator;
        }

        /// <summary>
        /// USES THE CONTENTS OF A STREAM TO DESERIALIZE A RESOURCE HEADER AND THE DESERIALIZE
        /// THE REMAINDER OF THE STREAM INTO A RESOURCE
        /// </summary>
        /// <param name="binaryResourceStream"></param>
        /// <returns></returns>
        public static IBinaryResource DeserializeResource( Stream binaryResourceStream ) {
            // Holds the 16-byte prefix written by SerializeResource: the format number, then the
            // header length.
            var headerLengthLengthBuffer = new byte[sizeof(long) + sizeof(long)];

            long version = 0;
            long headerLength = 0;

            // A single Read that returns fewer than 16 bytes makes the method return null instead
            // of throwing.
            if ( binaryResourceStream.Read(headerLengthLengthBuffer, 0, sizeof(long) + sizeof(long)) != sizeof(long) + sizeof(long) ) {
                return null; // this is not a valid resource
            }

            using ( var headerLengthReader = new MemoryStream( headerLengthLengthBuffer ) )
            using ( var reader = new BinaryReader( headerLengthReader ) ) {
                version = reader.ReadInt64();
                // The format number is read into version but nothing later in this method checks
                // it.
                headerLength = reader.ReadInt64();
            }

            ResourceType extension;
            long size;
            string name;
            long resourceVersion;
            DateTime? createdDateTime = null;
            DateTime? lastModifedDateTime = null;
            DateTime? lastAccessedDateTime = null;

            try {
                // Rejects negative or oversized lengths before any header bytes are buffered.
                if ( headerLength < 0 || headerLength > int.MaxValue ) {
                    throw new SerializationException( "Binary Resource header length is out of range." );
                }

                byte[] headerBytes;
                using ( var headerBuffer = new MemoryStream() ) {
                    var chunk = new byte[4096];
                    long headerRemaining = headerLength;

                    // Reads exactly headerLength bytes in 4 KiB steps, so the source stream ends
                    // up positioned at the start of the content.
                    while ( headerRemaining > 0 ) {
                        int headerRead = binaryResourceStream.Read( chunk, 0, (int)Math.Min( chunk.Length, headerRemaining ) );
                        // If the source ends early, the shorter header is kept and the XML parse
                        // below decides whether it is usable.
                        if ( headerRead == 0 ) {
                            break;
                        }

                        headerBuffer.Write( chunk, 0, headerRead );
                        headerRemaining -= headerRead;
                    }

                    headerBytes = headerBuffer.ToArray();
                }

                using ( Stream headerStream = new MemoryStream( headerBytes ) )
                    using ( var xmlReader = XmlReader.Create( headerStream ) ) {
                        xmlReader.ReadToDescendant( "ResourceHeader" );
                        xmlReader.MoveToContent();

                        try {
                            // The XmlReader indexer gives null for a missing attribute, and the
                            // ResourceType constructor turns null into an empty type.
                            extension = new ResourceType( xmlReader["BinaryType"] );
                        }
                        catch {
                            throw new SerializationException( "Can not parse Binary Resource header as its does not contain a Binary Type." );
                        }

                        try {
                            // A missing attribute passes null to long.Parse, which throws, and
                            // that becomes the SerializationException below.
                            resourceVersion = long.Parse( xmlReader["Version"] );
                        }
                        catch {
                            throw new SerializationException( "Can not parse Binary Resource header as its does not contain a Resource version" );
                        }

                        try {
                            // A missing ResourceName attribute leaves name as null rather than
                            // throwing.
                            name = xmlReader["ResourceName"];
                        }
                        catch {
                            throw new SerializationException( "Can not parse Binary Resource header as its does not contain a Resource ResourceName" );
                        }

                        try {
                            size = long.Parse( xmlReader["Size"] );
                        }
                        catch {
                            throw new SerializationException( "Can not parse Binary Resource header as its does not contain a Resource Size" );
                        }

                        try {
                            // The three dates are optional: a missing or unreadable value leaves
                            // the date null. new DateTime(ticks) produces a date of Unspecified
                            // kind.
                            createdDateTime = new DateTime( long.Parse( xmlReader["Created"] ) );
                        }
                        catch {
                        }

                        try {
                            lastModifedDateTime = new DateTime( long.Parse( xmlReader["Modified"] ) );
                        }
                        catch {
                        }

                        try {
                            lastAccessedDateTime = new DateTime( long.Parse( xmlReader["Accessed"] ) );
                        }
                        catch {
                        }
                    }
            }
            catch ( Exception x ) {
                // Every header failure, including the more specific SerializationExceptions above,
                // is wrapped here as the inner exception.
                throw new SerializationException( "Failed to deserialize resource header", x );
            }

            var resourceStream = binaryResourceStream;

            // The returned resource reads the rest of the caller's stream, so that stream must
            // stay open while the resource is in use.
            return new StreamedBinaryResource( resourceStream, size, name, resourceVersion, extension, createdDateTime, lastAccessedDateTime, lastModifedDateTime );
        }

        public virtual XmlSchema GetSchema() {
            // Returning null is the usual IXmlSerializable convention when no schema is supplied.
            return null;
        }

        public virtual void ReadXml( XmlReader reader ) {
            // Acts only when the current element's local name equals the runtime class name;
            // otherwise nothing is read and the reader is not moved.
            if ( reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == GetType().Name ) {
                int bytesSize;

                try {
                    // A missing or non-numeric Length attribute is reported as a
                    // SerializationException.
                    bytesSize = int.Parse( reader["Length"] );
                }
                catch {
                    throw new SerializationException( "Can not parse " + GetType().Name + " as its does not contain a blob length." );
                }

                if ( bytesSize < 0 ) {
                    throw new SerializationException( "Can not parse " + GetType().Name + " as its blob length is out of range." );
                }

                byte[] resourceBytes;
                using ( var contentBuffer = new MemoryStream() ) {
                    var chunk = new byte[4096];
                    int contentRemaining = bytesSize;

                    while ( contentRemaining > 0 ) {
                        // Decodes base64 in blocks of up to 4 KiB and stops at Length bytes or
                        // when the element runs out of content, whichever comes first.
                        int contentRead = reader.ReadElementContentAsBase64( chunk, 0, Math.Min( chunk.Length, contentRemaining ) );
                        if ( contentRead == 0 ) {
                            break;
                        }

                        contentBuffer.Write( chunk, 0, contentRead );
                        contentRemaining -= contentRead;
                    }

                    resourceBytes = contentBuffer.ToArray();
                }

                // The decoded bytes replace the whole current content through SetBytes.
                SetBytes( resourceBytes );
            }
        }

        public virtual void WriteXml( XmlWriter writer ) {
            byte[] bytes = GetBytes();
            // Length is written before the content because XML attributes must come before element
            // content; ReadXml uses it to limit decoding.
            writer.WriteAttributeString( "Length", bytes.Length.ToString(System.Globalization.CultureInfo.InvariantCulture) );
            writer.WriteBase64( bytes, 0, bytes.Length );
        }


        /// <summary>
        /// COMPARES THE CONTENTS OF THE IFILEBINARY OBJECT WITH THIS IFILEBINARY OBJECT
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals( object obj ) {
            // Equality is decided only by content: any IBinaryResource with the same bytes counts
            // as equal, whatever its name or type.
            var resource = obj as IBinaryResource;

            if ( resource == null ) return false;

            var comapper = new StreamComparer();

            bool result;

            // Both streams are opened and disposed here, so each comparison reads both resources.
            using ( var str1 = GetStream() )
            using ( var str2 = resource.GetStream() ) {
                result = comapper.Compare( str1, str2 );
            }

            return result;
        }
        
        public override int GetHashCode() {
            // Derived from the quick hash, so each call reads the resource's stream.
            return GetQuickMd5HashString().GetHashCode();
        }

        public virtual byte[] GetMd5HashBytes() {
            using ( MD5 md5 = new MD5CryptoServiceProvider() ) {
                // Loads the whole content into memory before hashing it.
                return md5.ComputeHash( GetBytes() );
            }
        }

        public virtual byte[] GetQuickMd5HashBytes() {
            using ( var reader = GetReadOnlyStream() ) {
                using ( MD5 md5 = new MD5CryptoServiceProvider() ) {
                    // Only the last buffer that ReadChunks produces from 1024-byte chunks is
                    // hashed.
                    var buffers = reader.ReadChunks(1024);

                    // A resource that produces no chunks is hashed as an empty array.
                    var lastBuffer = buffers.LastOrDefault() ?? new byte[0];

                    return md5.ComputeHash( lastBuffer );
                }
            }
        }


        public virtual string GetMd5HashString()
        {
            byte[] hash = GetMd5HashBytes();

            // Each hash byte becomes two lowercase hex digits, for example 0x0A becomes "0a", so a
            // 16-byte MD5 gives 32 characters.
            var sb = new StringBuilder(hash.Length * 2);
            for ( int i = 0; i < hash.Length; i++ ) {
                sb.Append( hash[i].ToString( "x2" ) );
            }

            return sb.ToString();
        }

        public virtual string GetQuickMd5HashString() {
            byte[] hash = GetQuickMd5HashBytes();

            var sb = new StringBuilder(hash.Length * 2);
            // Uses the same hex formatting as GetMd5HashString, applied to the quick hash.
            for ( int i = 0; i < hash.Length; i++ ) {
                sb.Append( hash[i].ToString( "x2" ) );
            }

            return sb.ToString();
        }
        #endregion
    }
}
