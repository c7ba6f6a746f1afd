/*
 * Base for pipes that turn 16-bit PCM from a wrapped stream into other bytes through a Fourier
 * transform, one window at a time. Read fills a window buffer from SubStream and converts it to
 * normalized complex samples. It runs FastFourierTransform.Transform and passes the raw window and
 * its spectrum to the abstract Transform, then copies the output out and keeps any surplus for the
 * next Read. Length and Position map between sub-stream and output byte counts by the two formats'
 * byte rates. Read and the Position setter share one lock and the same cache fields, so a
 * reposition clears buffered input and pending output.
 */
namespace Core.Audio.Pipes
{
    using System;
    using System.Numerics;
    using System.IO.Audio;
    using Formats;
    using Mathematics;


    internal abstract class FourierTransformPipe : AudioPipe
    {

        #region Protected Fields

        protected WaveFormat _streamFormat;

        protected WaveFormat _subStreamFormat;

        /// <summary>
        /// Raw sub-stream bytes waiting to be transformed; ReadCacheSize counts the valid bytes at
        /// its front.
        /// </summary>
        protected byte[] _dataReadCache;


        /// <summary>
        /// Output of the last Transform call that Read has not yet returned; _decompressDataOffset
        /// marks where the unread part starts and _decompressSize gives its length.
        /// </summary>
        protected byte[] _decompressDataCache;
        protected int _decompressDataOffset;
        protected int _decompressSize;

        private int _fourierMatrixSize;


        private readonly object _repositionLock = new object();

        #endregion

        #region Properties

        protected virtual int ReadCacheSize {get; set;}
        #region Protected Methods

        protected int FourierMatrixSize
        {
            get
            {
                return _fourierMatrixSize;
            }
            set
            {
                // Window length is 2 to the power of the matrix size, so 12 gives 4096 samples.
                _fourierMatrixSize = value;
                FourierWindowSize = (int)Math.Pow(2, _fourierMatrixSize);
            }
        }


        protected int FourierWindowSize { get; private set; }


        protected virtual byte[] ReadCache
        {
            get
            {
                return _dataReadCache;
            }
        }
        #endregion

        #endregion

        #region Public Methods

        public override long Length
        {
            get
            {
                return (long)SourceToDestBytes(SubStream.Length);
            }
        }

        public override long Position
        {
            get
            {
                return (long)SourceToDestBytes(SubStream.Position);
            }
            set
            {
                // Clamps the target to Length, moves SubStream to the matching source offset, and
                // drops both pending output and half-filled input, so the next Read starts fresh
                // at that point.
                lock (_repositionLock)
                {
                    value = Math.Min(value, Length);
                    SubStream.Position = DestToSourceBytes(value);

                    _decompressSize = 0;
                    _decompressDataOffset = 0;
                    ReadCacheSize = 0;
                }
            }
        }

        /// <summary>
        /// Scales a sub-stream byte count to output bytes by byte-rate ratio and rounds down to a
        /// whole block, e.g. 1000 bytes at 4000 B/s is 0.25 s, which at 32000 B/s gives 8000 bytes;
        /// 8000 % BlockAlign 2 is 0, so the result is 8000.
        /// </summary>
        protected virtual long SourceToDestBytes(long speexBytes)
        {
            var retry = (float)speexBytes / _subStreamFormat.AverageBytesPerSecond;
            var size = (long)(_streamFormat.AverageBytesPerSecond * retry);
            //ensure size is divisible by sample byte size, otherwise, round it down.
            size -= size % _streamFormat.BlockAlign;

            return size;
        }

        protected virtual long DestToSourceBytes(long pcmBytes)
        {
            var retry = (float)pcmBytes / _streamFormat.AverageBytesPerSecond;
            var size = (long)(_subStreamFormat.AverageBytesPerSecond * retry);
            //ensure size is divisible by sample byte size, otherwise, round it down.
            size -= size % _subStreamFormat.BlockAlign;

            return size;
        }

        public override WaveFormat StreamFormat
        {
            get
            {
                return _streamFormat;
            }
        }

        public sealed override void PipeStreamTo(System.IO.Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {

            if (sourceformat.Encoding != WaveFormatEncoding.Pcm)
            {
                throw new NotSupportedException(string.Format("Encoding Format {0} is not supported, Volume Pipe only supports PCM streams", sourceformat.Encoding.ToString("g")));
            }
            if (targetformat == null)
            {
                targetformat = sourceformat;
            }
            // Sets a 4096-sample window before InnerPipeStreamTo runs, so overrides already see
            // FourierWindowSize.
            FourierMatrixSize = 12;
            InnerPipeStreamTo(subStream, sourceformat, targetformat);

            // Read cache holds one second of output audio; Read fills it one window of 16-bit
            // samples at a time.
            _dataReadCache = new byte[_streamFormat.AverageBytesPerSecond];
        }

        /// <summary>
        /// Records only the sub-stream and its format and leaves _streamFormat unset; PipeStreamTo
        /// sizes the read cache from _streamFormat afterwards, so an override has to assign it.
        /// </summary>
        protected virtual void InnerPipeStreamTo(System.IO.Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            SubStream = subStream;
            _subStreamFormat = sourceformat;
        }
        public override int Read(byte[] destBuffer, int offset, int numBytes)
        {
            int returnBuffEnd = 0;
            lock (_repositionLock)
            {
                // Bytes left over from the previous call's transform are handed out first.
                if (_decompressSize != 0)
                {

                    int returnbytes = Math.Min(_decompressSize, numBytes);

                    Array.Copy(_decompressDataCache, _decompressDataOffset, destBuffer, offset, returnbytes);
                    _decompressSize -= returnbytes;
                    if (_decompressSize == 0)
                    {
                        _decompressDataOffset = 0;
                    }
                    else
                    {
                        _decompressDataOffset += returnbytes;
                    }

                    returnBuffEnd = +returnbytes;
                    offset += returnbytes;
                }

                // The FFT reads FourierWindowSize 16-bit samples, so a window spans twice as
                // many bytes.
                var bytesToRead = FourierWindowSize * sizeof(short);

                while (returnBuffEnd < numBytes)
                {
                    int paddingBytes = 0;

                    // Tops the cache up to exactly one window and never reads past it.
                    int bytesRead = SubStream.Read(
                        ReadCache,
                        ReadCacheSize,
                        bytesToRead - ReadCacheSize);
                    ReadCacheSize += bytesRead;

                    // With no buffered bytes and none read, the sub-stream is exhausted.
                    if (ReadCacheSize == 0)
                    {
                        break;
                    }
                    // A partial window is transformed only once it is full. If the sub-stream
                    // returned nothing, the partial window stays counted in ReadCacheSize for a
                    // later call; otherwise reading continues.
                    if (ReadCacheSize < bytesToRead)
                    {
                        if (bytesRead == 0)
                        {
                            break;
                        }
                        continue;
                    }
                    // A full window of bytes is buffered here.
                    if (ReadCacheSize >= bytesToRead)
                    {
                        var waveBuffer = new WaveBuffer(ReadCache);

                        var ft = new Complex[FourierWindowSize];
                        for (var i = 0; i < FourierWindowSize; i++)
                        {
                            // Reinterprets the cache as 16-bit samples and divides each by
                            // Int16.MaxValue, giving a real part of roughly -1..1.
                            ft[i] = (waveBuffer.ShortBuffer[i] / (float)Int16.MaxValue);
                        }

                        FastFourierTransform.Transform(true, FourierMatrixSize, ft);

                        _decompressDataCache = Transform(ReadCache, ft, out paddingBytes);
                    }


                    // Copies only what still fits in the caller's request; the rest stays pending
                    // below.
                    int bytesToCopy = Math.Min(paddingBytes, numBytes - returnBuffEnd);

                    Array.Copy(_decompressDataCache, 0, destBuffer, offset, bytesToCopy);

                    // Any bytes past the consumed window move to the front of the cache and become
                    // the start of the next window.
                    var remaining = ReadCacheSize - bytesToRead;
                    if (remaining != 0)
                    {
                        Array.Copy(ReadCache, bytesToRead, ReadCache, 0, remaining);
                    }
                    ReadCacheSize = remaining;

                    if (bytesToCopy < paddingBytes)
                    {
                        _decompressDataOffset = bytesToCopy;
                        _decompressSize = paddingBytes - bytesToCopy;
                    }
                    else
                    {
                        _decompressDataOffset = 0;
                        _decompressSize = 0;
                    }
                    offset += bytesToCopy;
                    returnBuffEnd += bytesToCopy;
                }
            }
            return returnBuffEnd;
        }

        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            SubStream.Write(data, offset, count);
        }

        /// <summary>
        /// Derived pipes produce output from one window. data is the read cache, ft is its
        /// spectrum, and the out value is the number of valid bytes in the returned array. Read
        /// keeps referencing that array as pending output until it is drained.
        /// </summary>
        protected abstract byte[] Transform(byte[] data, Complex[] ft, out int bytesOutputtedFromTransform);
        #endregion


        #region IDisposable Implementation

        private bool _disposed;

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _dataReadCache = null;

                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
