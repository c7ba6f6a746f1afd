/*
 * Applies a volume multiplier to 8-bit or 16-bit PCM audio as it passes between a caller and a sub
 * stream, with no change of format. The attribute registers the pipe as post-signal processing,
 * answers format queries through GainPipe's static SupportsFormat, and builds instances that are
 * wired to their sub stream by PipeStreamTo. GainPipe passes length, position, capability flags
 * and Flush straight to the sub stream. Read scales samples after they come from the sub stream,
 * and Write scales them before they go out, both through AdjustGain. A static IsEnabled flag is
 * shared by the attribute and every instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Core.Audio.Extensibility;
using Core.Audio.Formats;

namespace Core.Audio.Pipes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class GainAudioPipeAttribute : AudioPipeAttribute
    {
        /// <summary>
        /// Setting this through any attribute instance changes the static flag for every GainPipe.
        /// </summary>
        public override bool IsEnabled
        {
            get { return GainPipe.IsEnabled; }
            set { GainPipe.IsEnabled = value; }
        }

        public override AudioPipeType Type
        {
            get { return AudioPipeType.PostSignalProcessing; }
        }

        public override string Description
        {
            get { return "Drabetia Audio Gain Digital Signal Processor"; }
        }

        public override bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            return GainPipe.SupportsFormat(sourceformat, targetformat);
        }

        /// <summary>
        /// A format pair that SupportsFormat rejects surfaces here as a NotSupportedException
        /// thrown from PipeStreamTo.
        /// </summary>
        public override AudioPipe PlumbAudioPipeInstance(Stream subStream, WaveFormat sourceformat,
            WaveFormat targetformat)
        {
            var ret = new GainPipe();
            ret.PipeStreamTo(subStream, sourceformat, targetformat);
            return ret;
        }
    }

    [GainAudioPipe]
    internal sealed class GainPipe : AudioPipe, IGainAdjustable
    {
        /// <summary>
        /// Defaults to 16-bit samples until PipeStreamTo sets the value from the format.
        /// </summary>
        private int _sampleByteSize = 2;
        private WaveFormat _streamFormat;
        private float _writeGain;
        private float _readGain;

        /// <summary>
        /// Pipes start enabled until the static flag is cleared.
        /// </summary>
        static GainPipe()
        {
            IsEnabled = true;
        }

        public static bool IsEnabled { get; set; }

        public GainPipe()
        {
            ExtensibilityEnabled = true;
            WriteGain = 1.0f; //  Instruct for no gain in audio
            ReadGain = 1.0f;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the gains and ExtensibilityEnabled are set
        /// before the formats are checked.
        /// </summary>
        public GainPipe(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat) : this()
        {

            PipeStreamTo(subStream, sourceformat, targetformat);
        }

        /// <summary>
        /// Same rules as the VU meter: PCM only, 8 or 16 bits, with equal depth on both sides.
        /// </summary>
        public static bool SupportsFormat(WaveFormat sourceformat, WaveFormat targetformat)
        {
            // A null target makes the source format be checked against itself.
            if (targetformat == null)
            {
                targetformat = sourceformat;
            }
            if (sourceformat.Encoding != WaveFormatEncoding.Pcm || targetformat.Encoding != WaveFormatEncoding.Pcm)
            {
                return false;
            }
            if ((sourceformat.BitsPerSample != 16 && sourceformat.BitsPerSample != 8) ||
                (targetformat.BitsPerSample != 16 && targetformat.BitsPerSample != 8))
            {
                return false;
            }
            // Equal depth is required because samples are never converted between 8 and 16 bits.
            if (targetformat.BitsPerSample != sourceformat.BitsPerSample)
            {
                return false;
            }
            return true;
        }

        public sealed override void PipeStreamTo(Stream subStream, WaveFormat sourceformat, WaveFormat targetformat)
        {
            if (targetformat == null)
            {
                targetformat = sourceformat;
            }
            // A non-PCM source gets its own message before the general format check runs.
            if (sourceformat.Encoding != WaveFormatEncoding.Pcm)
            {
                throw new NotSupportedException(string.Format(
                    "Encoding Format {0} is not supported, Volume Pipe only supports PCM streams", sourceformat.Encoding.ToString("g")));
            }
            if (!SupportsFormat(sourceformat, targetformat))
            {
                throw new NotSupportedException(string.Format(
                    "This pipe does not support converting from the given source ({0}) to target ({1}) format", sourceformat.ToString(), targetformat.ToString()));
            }
            // The stream format is the target format, but no conversion is performed. Data passes
            // through with only the gain changed.
            SubStream = subStream;
            _streamFormat = targetformat;
            // This gives 1 for 8-bit formats and 2 for 16-bit formats.
            _sampleByteSize = _streamFormat.BitsPerSample / 8;
        }

        public override WaveFormat StreamFormat
        {
            get { return _streamFormat; }
        }

        /// <summary>
        /// No range is enforced. For example, 0.5 halves each sample, 0 turns all output into
        /// silence (128 for 8-bit, 0 for 16-bit), and values above 1 depend on the clipping in
        /// AdjustGain.
        /// </summary>
        public float WriteGain
        {
            get { return _writeGain; }
            set
            {
                _writeGain = value;
            }
        }

        public float ReadGain
        {
            get { return _readGain; }
            set
            {
                _readGain = value;
            }
        }

        /// <summary>
        /// Byte counts and offsets match the sub stream one to one, because the data layout is
        /// unchanged.
        /// </summary>
        public override long Length
        {
            get { return SubStream.Length; }
        }

        public override long Position
        {
            get { return SubStream.Position; }
            set { SubStream.Position = value; }
        }

        public override bool CanRead
        {
            get { return SubStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return SubStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return SubStream.CanWrite; }
        }

        public bool ExtensibilityEnabled { get; set; }

        public override void Flush()
        {
            SubStream.Flush();
        }

        /// <summary>
        /// Despite its name, sampleCount is a byte count handed directly to SubStream.Read.
        /// Clearing ExtensibilityEnabled bypasses the gain whatever its value.
        /// </summary>
        public override int Read(byte[] destBuffer, int offset, int sampleCount)
        {
            // A gain of exactly 1 skips the per-sample work entirely.
            if (ReadGain == 1.0f || !ExtensibilityEnabled)
            {
                return SubStream.Read(destBuffer, offset, sampleCount);
            }
            // Only the bytes actually returned are scaled, so a read that returns 0 leaves
            // destBuffer untouched.
            var ret = SubStream.Read(destBuffer, offset, sampleCount);
            AdjustGain(destBuffer, offset, ret, ReadGain);
            return ret;
        }

        [Obsolete("Use Write instead")]
        public void WriteData(byte[] data, int offset, int count)
        {
            Write(data, offset, count);
        }

        public override void Write(byte[] data, int offset, int count)
        {
            if (WriteGain == 1.0f || !ExtensibilityEnabled)
            {
                SubStream.Write(data, offset, count);
                return;
            }
            // Gain is applied in place, so the caller's buffer is changed before it is written on.
            AdjustGain(data, offset, count, WriteGain);
            SubStream.Write(data, offset, count);
        }

        /// <summary>
        /// length must cover whole samples for the stream's depth, because the 16-bit loop reads
        /// two bytes per step. The early return checks the whole array, and a zero length simply
        /// runs no iterations.
        /// </summary>
        private void AdjustGain(byte[] data, int offset, int length, float gain)
        {
            if (data.Length == 0)
            {
                return;
            }
            if (StreamFormat.BitsPerSample == 8)
            {
                // For example, byte 200 at gain 2 gives 72 * 2 + 128 = 272, which is clipped to
                // 255. Byte 100 at gain 0.5 gives -14 + 128 = 114, and any fractional result is
                // truncated by the cast.
                for (int i = 0; i < length; i++)
                {
                    // 8-bit samples are unsigned with a midpoint of 128. They are scaled around it
                    // and clipped to the byte range.
                    data[offset + i] = (byte)Math.Max(0f, Math.Min(255f, (data[offset + i] - 128) * gain + 128));
                }
                return;
            }
            if (StreamFormat.BitsPerSample == 16)
            {
                for (int i = 0; i < length; i += 2)
                {
                    // Each 16-bit little-endian sample is scaled and written back. A product
                    // outside the Int16 range is clipped. For example, 30000 * 1.5 becomes 32767.
                    byte[] newBytes = BitConverter.GetBytes(((Int16)Math.Max(Int16.MinValue, Math.Min(Int16.MaxValue, BitConverter.ToInt16(data, offset + i) * gain))));
                    data[offset + i] = newBytes[0];
                    data[offset + i + 1] = newBytes[1];
                }
                return;
            }
            // Other depths cannot reach this point through PipeStreamTo, because SupportsFormat
            // limits the target format to 8 or 16 bits.
            throw new NotImplementedException();
        }

        private bool _disposed;

        /// <summary>
        /// Only the disposed flag is set here. Anything else is left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
