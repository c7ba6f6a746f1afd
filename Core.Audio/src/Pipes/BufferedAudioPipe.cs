using System;
using System.IO;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    /// <summary>
    ///     BufferedAudioPipe - Base class for all AudioPipes that perform internal buffering for compression/decompression
    ///     algorithms
    ///     Implementations are responsible for implementing two abstract members Decode and Encode which convert a
    ///     section of compressed/uncompressed data to a section of uncompressed/compressed PCM data.
    /// </summary>
    internal abstract class BufferedAudioPipe : AudioPipe
    {
        protected WaveFormat _streamFormat;
        protected WaveFormat _subStreamFormat;
        protected byte[] _dataWriteCache;
        protected byte[] _dataReadCache;

        /// <summary>
        ///     Cache allowing for position in decompression buffer
        /// </summary>
        protected byte[] _decompressDataCache;

        /// <summary>
        ///     Offset into decompression cache
        /// </summary>
        protected int _decompressDataOffset;

        /// <summary>
        ///     Amount of data avaliable in decompression data cache
        /// </summary>
        protected int _decompressSize;

        private readonly object _repositionLock = new object();

        private bool _disposed;

        /// <summary>
        ///     Decode a compressed/encoded block of data as encoded according to format
        /// </summary>
        /// <param name="data"> Data block</param>
        /// <param name="length"> Number of bytes to decode from data</param>
        /// <param name="bytesUsedInDecoding"> Number of bytes of <paramref name="data" /> consumed by decoding</param>
        /// <param name="bytesOutputtedFromDecoding"> Number of decoded bytes in the returned buffer</param>
        /// <returns>A decoded buffer corresponding to the values found in <paramref name="data" /> that was encoded</returns>
        protected abstract byte[] Decode(byte[] data, int length, out int bytesUsedInDecoding,
            out int bytesOutputtedFromDecoding);

        /// <summary>
        ///     Write a uncompressed block of data as encoded
        /// </summary>
        /// <param name="data"> PCM Data block</param>
        /// <param name="length"> Number of bytes to encode from data</param>
        /// <param name="bytesUsedInEncoding"> Number of bytes of <paramref name="data" /> consumed by encoding</param>
        /// <param name="bytesOutputtedFromEncoding"> Number of encoded bytes in the returned buffer</param>
        /// <returns>An encoded buffer of the format corresponding to <paramref name="data" /> that was decoded</returns>
        protected abstract byte[] Encode(byte[] data, int length, out int bytesUsedInEncoding,
            out int bytesOutputtedFromEncoding);

        /// <summary>
        ///     Called on a change of position, under the reposition lock: a codec whose state belongs to the old
        ///     position starts afresh, as at the stream's start
        /// </summary>
        protected virtual void ResetCodecState()
        {
        }

        #region Cache Members

        protected virtual byte[] ReadCache
        {
            get { return _dataReadCache; }
        }

        protected virtual int ReadCacheSize { get; set; }
        protected virtual byte[] WriteCache { get { return _dataWriteCache; }
        }

        protected virtual int WriteCacheSize { get; set; }

        #endregion

        #region Position/Length Members

        public override long Length
        {
            get { return SourceToDestBytes(SubStream.Length); }
        }

        public override long Position
        {
            get { return SourceToDestBytes(SubStream.Position); }
            set
            {
                lock (_repositionLock)
                {
                    // Clamps the position to Length so the sub stream is never placed past its
                    // end.
                    value = Math.Min(value, (Length));
                    SubStream.Position = DestToSourceBytes(value);
                    // Pending decoded bytes and partial cache contents belong to the old position
                    // and must be dropped, or the next Read or Write would mix audio from two
                    // places.
                    _decompressSize = 0;
                    _decompressDataOffset = 0;
                    // Clear any data hanging out in our caches
                    WriteCacheSize = 0;
                    ReadCacheSize = 0;
                    ResetCodecState();
                }
            }
        }

        /// <summary>
        /// Converts a byte count of the sub stream format into the matching byte count of this
        /// stream's format, by way of seconds. The result is rounded down to a whole block. For
        /// example, 2000 bytes at 4000 bytes/s is 0.5 s, which at 32000 bytes/s gives 16000 bytes.
        /// </summary>
        protected virtual long SourceToDestBytes(long speexBytes)
        {
            var speexSeconds = (speexBytes / (float)_subStreamFormat.AverageBytesPerSecond);
            var pcmBytes = (long)(_streamFormat.AverageBytesPerSecond * speexSeconds);
            pcmBytes -= (pcmBytes % _streamFormat.BlockAlign);
            return pcmBytes;
        }

        /// <summary>
        /// Inverse of SourceToDestBytes, also rounded down to a whole sub stream block. Both use
        /// float seconds, so large offsets can lose precision.
        /// </summary>
        protected virtual long DestToSourceBytes(long pcmBytes)
        {
            var pcmSeconds = (pcmBytes / (float)_streamFormat.AverageBytesPerSecond);
            var speexBytes = (long)(_subStreamFormat.AverageBytesPerSecond * pcmSeconds);
            speexBytes -= (speexBytes % _subStreamFormat.BlockAlign);
            return speexBytes;
        }

        #endregion

        public override WaveFormat StreamFormat
        {
            get { return _streamFormat; }
        }

        public sealed override void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            InnerPipeStreamTo(subStream, sourceformat, targetformat);
            // Caches are sized after the formats are set, because their size is one second of the
            // target format. InnerPipeStreamTo must therefore assign _streamFormat.
            _dataWriteCache = new byte[_streamFormat.AverageBytesPerSecond];
            _dataReadCache = new byte[_streamFormat.AverageBytesPerSecond];
        }

        protected virtual void InnerPipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            // A null target means the stream keeps the source format.
            if (targetformat == null)
            {
                targetformat = sourceformat;
            }
            SubStream = subStream;
            _streamFormat = targetformat;
            _subStreamFormat = sourceformat;
        }

        public override int Read(byte[] destBuffer, int offset, int numBytes)
        {
            var numRead = 0;
            lock (_repositionLock)
            {
                // Decoded bytes left from the previous call are handed out first, to keep output
                // in order.
                if (_decompressSize != 0)
                {
                    //  If we have decompressed data pending read it first
                    var thisRead = Math.Min(_decompressSize, numBytes);
                    Array.Copy(_decompressDataCache, _decompressDataOffset, destBuffer, offset, thisRead);
                    _decompressSize -= thisRead;
                    if (_decompressSize == 0)
                        _decompressDataOffset = 0;
                    else
                        _decompressDataOffset += thisRead;

                    numRead += thisRead;
                    offset += thisRead;
                }
                // One extra block is requested beyond the converted size, so that rounding down in
                // DestToSourceBytes never leaves too little input to finish the request. This
                // assumes the request fits in ReadCache, which holds one second of the target
                // format.
                var actualSamplesToRead = (int)(DestToSourceBytes(numBytes) + _subStreamFormat.BlockAlign);
                while (numRead < numBytes)
                {
                    // Appends to any undecoded remainder from earlier reads. If the sub stream
                    // returns nothing and the cache is empty, the read ends short.
                    var bytesFromSubStream = SubStream.Read(ReadCache, ReadCacheSize, actualSamplesToRead);
                    ReadCacheSize += bytesFromSubStream;
                    if (ReadCacheSize == 0)
                        break;

                    // Decode cache
                    int bytesUsedInDecoding;
                    int bytesOutputtedInDecoding;
                    // The decoder may consume only part of the cache, for example when a frame is
                    // incomplete. The unused tail is moved to the front below.
                    _decompressDataCache = Decode(ReadCache, ReadCacheSize, out bytesUsedInDecoding, out bytesOutputtedInDecoding);
                    var thisRead = Math.Min(bytesOutputtedInDecoding, numBytes - numRead);
                    Array.Copy(_decompressDataCache, 0, destBuffer, offset, thisRead);

                    var bytesLeftUnusedInCache = ReadCacheSize - bytesUsedInDecoding;
                    if (bytesLeftUnusedInCache != 0)
                        Array.Copy(ReadCache, bytesUsedInDecoding, ReadCache, 0, bytesLeftUnusedInCache);

                    ReadCacheSize = bytesLeftUnusedInCache;

                    // Output that did not fit in destBuffer is kept for the next Read. With this
                    // set the loop normally ends, because numRead has reached numBytes.
                    if (thisRead < bytesOutputtedInDecoding)
                    {
                        // We have some data remaining, store it for the next call to read
                        _decompressDataOffset = thisRead;
                        _decompressSize = bytesOutputtedInDecoding - thisRead;
                    }
                    else
                    {
                        _decompressDataOffset = 0;
                        _decompressSize = 0;
                    }

                    offset += thisRead;
                    numRead += thisRead;

                    // Nothing new from the sub stream and nothing decoded: the remainder cannot
                    // complete a frame, so the read ends short.
                    if (bytesFromSubStream == 0 && bytesUsedInDecoding == 0 && bytesOutputtedInDecoding == 0)
                        break;
                }
            }
            return numRead;
        }

        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            lock (_repositionLock)
            {
                // Incoming PCM is appended to the write cache. The count together with the
                // leftover bytes must fit in one second of the target format.
                Array.Copy(data, offset, WriteCache, WriteCacheSize, count);
                WriteCacheSize += count;
                int bytesUsedInEncoding;
                int bytesOutputtedFromEncoding;
                // Only whole blocks are passed to the encoder. A trailing partial sample stays
                // cached until more data arrives.
                var actualBytesToWrite = WriteCacheSize - (WriteCacheSize % _streamFormat.BlockAlign);
                var encodedData = Encode(WriteCache, actualBytesToWrite, out bytesUsedInEncoding,
                    out bytesOutputtedFromEncoding);

                SubStream.Write(encodedData, 0, bytesOutputtedFromEncoding);

                // Bytes the encoder did not consume are moved to the front of the cache for the
                // next Write.
                var bytesLeftUnusedInCache = WriteCacheSize - bytesUsedInEncoding;
                if (bytesLeftUnusedInCache != 0)
                {
                    Array.Copy(WriteCache, bytesUsedInEncoding, WriteCache, 0, bytesLeftUnusedInCache);
                }
                WriteCacheSize = bytesLeftUnusedInCache;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Only the caches are released here. The sub stream is handled by
                    // AudioPipe.Dispose.
                    _dataWriteCache = null;
                    _dataReadCache = null;
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
