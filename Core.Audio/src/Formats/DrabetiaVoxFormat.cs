using System;
using System.Runtime.InteropServices;

namespace Core.Audio.Formats
{
    public enum BandMode
    {
        Narrow,
        Wide,
        UltraWide
    }

    public enum EncryptionType
    {
        None,
        DrabetiaVoxEncryptionStandard
    }

    /// <summary>
    /// A format that can describe scrambled audio.
    /// </summary>
    public interface IEncryptedFormat
    {
        bool IsEncrypted { get; }
    }

    public interface IDrabetiaEncryptedFormat : IEncryptedFormat
    {
        EncryptionType EncryptionType { get; }

        string EncryptionKey { get; }

        /// <summary>
        /// The same format once the audio has been decrypted.
        /// </summary>
        WaveFormat UnencryptedFormat { get; }

        void SetEncryptionKey(string key, EncryptionType encryptionType);
    }

    /// <summary>
    /// The number a vox header stores (in its last segment slot) for the encoding of its audio.
    /// </summary>
    public interface IDrabetiaVoxEncodingIdentifier
    {
        int EncodingIdentifier { get; }
    }

    /// <summary>
    /// The audio formats a Drabetia vox file holds, by the encoding identifier in its header. The
    /// identifiers are those of the job's audio format (Data.Entities.AudioFormat): 1 Dialogic
    /// ADPCM 8 kHz, 2-4 GSM 6.10 at 8, 11.025 and 22.05 kHz, 5-7 wide band Speex quality 6, 8, 10.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public abstract class DrabetiaVoxFormat : WaveFormat, IDrabetiaVoxEncodingIdentifier, IDrabetiaEncryptedFormat
    {
        private static readonly int[] GsmSampleRates = { 8000, 11025, 22050 };
        private static readonly short[] SpeexQualities = { 6, 8, 10 };

        protected DrabetiaVoxFormat(WaveFormat format, int encodingIdentifier)
        {
            waveFormatTag = format.Encoding;
            channels = (short)format.Channels;
            sampleRate = format.SampleRate;
            averageBytesPerSecond = format.AverageBytesPerSecond;
            blockAlign = (short)format.BlockAlign;
            bitsPerSample = (short)format.BitsPerSample;
            EncodingIdentifier = encodingIdentifier;
        }

        public static WaveFormat DrabetiaVoxFormatEncoding(int encodingIdentifier)
        {
            if (encodingIdentifier == 1)
                return new DrabetiaAdpcmVoxFormat();
            if (encodingIdentifier >= 2 && encodingIdentifier <= 4)
                return new DrabetiaGsm610VoxFormat(GsmFormat(GsmSampleRates[encodingIdentifier - 2]));
            if (encodingIdentifier >= 5 && encodingIdentifier <= 7)
                return new DrabetiaSpeexVoxFormat(new SpeexFormat(SpeexQualities[encodingIdentifier - 5], BandMode.Wide));
            throw new FormatException(string.Format("Unknown vox encoding identifier {0}", encodingIdentifier));
        }

        /// <summary>
        /// GSM 6.10 packs 320 samples into 65 bytes.
        /// </summary>
        internal static WaveFormat GsmFormat(int rate)
        {
            return new Gsm610WaveFormat(1, rate * 65 / 320, 65, rate, 320);
        }

        public int EncodingIdentifier { get; private set; }

        public bool IsEncrypted { get { return EncryptionType != EncryptionType.None; } }

        public EncryptionType EncryptionType { get; private set; }

        public string EncryptionKey { get; private set; }

        public WaveFormat UnencryptedFormat
        {
            get
            {
                var format = (DrabetiaVoxFormat)MemberwiseClone();
                format.SetEncryptionKey(null, EncryptionType.None);
                return format;
            }
        }

        public void SetEncryptionKey(string key, EncryptionType encryptionType)
        {
            EncryptionKey = key;
            EncryptionType = encryptionType;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class DrabetiaSpeexVoxFormat : DrabetiaVoxFormat
    {
        public DrabetiaSpeexVoxFormat(SpeexFormat format)
            : base(format, 5 + Array.IndexOf(new[] { 6, 8, 10 }, (int)format.SpeexQuality))
        {
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class DrabetiaGsm610VoxFormat : DrabetiaVoxFormat
    {
        public DrabetiaGsm610VoxFormat(WaveFormat format)
            : base(format, 2 + Array.IndexOf(new[] { 8000, 11025, 22050 }, format.SampleRate))
        {
        }
    }

    /// <summary>
    /// Dialogic (OKI) ADPCM: 8 kHz mono, 4 bits a sample.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class DrabetiaAdpcmVoxFormat : DrabetiaVoxFormat
    {
        public DrabetiaAdpcmVoxFormat()
            : base(new WaveFormat(8000, 16, 1), 1)
        {
            waveFormatTag = WaveFormatEncoding.DialogicOkiAdpcm;
            averageBytesPerSecond = 4000;
            blockAlign = 1;
            bitsPerSample = 4;
        }
    }
}
