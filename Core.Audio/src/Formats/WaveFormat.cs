using System.IO;
using System.Runtime.InteropServices;

namespace Core.Audio.Formats
{
    /// <summary>
    /// The format tags (WAVE_FORMAT_*) this part reads and writes; the values are NAudio's.
    /// </summary>
    public enum WaveFormatEncoding : ushort
    {
        Pcm = 0x0001,
        IeeeFloat = 0x0003,
        DialogicOkiAdpcm = 0x0017,
        Gsm610 = 0x0031,
        Extensible = 0xFFFE
    }

    /// <summary>
    /// The audio format every container, pipe and device of this part speaks. It is NAudio's
    /// WaveFormat (so it goes to NAudio's devices and codecs as it is), with the vox formats
    /// derived from it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class WaveFormat : NAudio.Wave.WaveFormat
    {
        public WaveFormat()
        {
        }

        public WaveFormat(int sampleRate, int bitsPerSample, int channels)
            : base(sampleRate, bitsPerSample, channels)
        {
        }

        public new WaveFormatEncoding Encoding
        {
            get { return (WaveFormatEncoding)base.Encoding; }
        }

        /// <summary>
        /// NAudio's format tag, as this part's WaveFormatEncoding.
        /// </summary>
        protected new WaveFormatEncoding waveFormatTag
        {
            get { return (WaveFormatEncoding)base.waveFormatTag; }
            set { base.waveFormatTag = (NAudio.Wave.WaveFormatEncoding)value; }
        }

        /// <summary>
        /// Reads a "fmt " chunk of chunkLength bytes; bytes past the fields read are skipped.
        /// </summary>
        public static new WaveFormat FromFormatChunk(BinaryReader reader, int chunkLength)
        {
            var format = new WaveFormat();
            format.waveFormatTag = (WaveFormatEncoding)reader.ReadUInt16();
            format.channels = reader.ReadInt16();
            format.sampleRate = reader.ReadInt32();
            format.averageBytesPerSecond = reader.ReadInt32();
            format.blockAlign = reader.ReadInt16();
            format.bitsPerSample = chunkLength >= 16 ? reader.ReadInt16() : (short)0;
            format.extraSize = 0;
            if (chunkLength > 16)
                reader.ReadBytes(chunkLength - 16);
            return format;
        }
    }

    /// <summary>
    /// GSM 6.10 (WAVE_FORMAT_GSM610), carrying its samples per block as the extra field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class Gsm610WaveFormat : WaveFormat
    {
        private readonly short samplesPerBlock;

        public Gsm610WaveFormat(int channels, int averageBytesPerSecond, int blockAlign, int sampleRate, int samplesPerBlock)
        {
            waveFormatTag = WaveFormatEncoding.Gsm610;
            this.channels = (short)channels;
            this.averageBytesPerSecond = averageBytesPerSecond;
            this.blockAlign = (short)blockAlign;
            this.sampleRate = sampleRate;
            bitsPerSample = 0;
            extraSize = 2;
            this.samplesPerBlock = (short)samplesPerBlock;
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(samplesPerBlock);
        }
    }
}
