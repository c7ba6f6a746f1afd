// Stand-in for NSpeex, the managed Speex codec: the members Core.Audio's ManagedSpeexPipe calls. It is
// not Speex: a real codec would outgrow its callers, so this one keeps the data flowing with
// Speex's sizes. Each frame (160/320/640 samples for narrow/wide/ultra-wide band) takes exactly
// the bits Speex spends on it at the encoder's quality (e.g. 412 bits for wide band quality 6,
// two frames to a 103-byte block): 4 bits of quality, a 16-bit peak, then the frame's average
// over equal stretches as 4-bit steps of the peak. Decoding interpolates between them, so the
// audio that comes back is a coarse copy of what went in, of the same length.
using System;

namespace NSpeex
{
    /// <summary>
    /// A bit buffer: frames are packed into it and unpacked from it, most significant bit first.
    /// </summary>
    public class Bits
    {
        private byte[] _bytes = new byte[1024];
        private int _length;

        public int BytePointer { get; private set; }

        public int BitPointer { get; private set; }

        /// <summary>
        /// Copies count bytes to unpack, starting over.
        /// </summary>
        public void ReadFrom(byte[] data, int offset, int count)
        {
            _bytes = new byte[count];
            Buffer.BlockCopy(data, offset, _bytes, 0, count);
            _length = count;
            BytePointer = BitPointer = 0;
        }

        /// <summary>
        /// Unpacks from the first count bytes of data itself, starting over.
        /// </summary>
        public void AssignBuffer(byte[] data, int count)
        {
            _bytes = data;
            _length = count;
            BytePointer = BitPointer = 0;
        }

        public void Reset()
        {
            Array.Clear(_bytes, 0, _bytes.Length);
            _length = 0;
            BytePointer = BitPointer = 0;
        }

        public int BitsRemaining()
        {
            return (_length - BytePointer) * 8 - BitPointer;
        }

        /// <summary>
        /// Copies the bytes packed so far (at most maxBytes) to data at offset; returns how many.
        /// </summary>
        public int Write(byte[] data, int offset, int maxBytes)
        {
            int count = Math.Min(maxBytes, BytePointer + (BitPointer > 0 ? 1 : 0));
            Buffer.BlockCopy(_bytes, 0, data, offset, count);
            return count;
        }

        public void Pack(int value, int bitCount)
        {
            for (int bit = bitCount - 1; bit >= 0; bit--)
            {
                if (BytePointer >= _bytes.Length)
                    Array.Resize(ref _bytes, _bytes.Length * 2);
                if (((value >> bit) & 1) != 0)
                    _bytes[BytePointer] |= (byte)(0x80 >> BitPointer);
                Advance();
            }
            _length = Math.Max(_length, BytePointer + (BitPointer > 0 ? 1 : 0));
        }

        public int Unpack(int bitCount)
        {
            int value = 0;
            for (int bit = 0; bit < bitCount; bit++)
            {
                value = (value << 1) | ((_bytes[BytePointer] >> (7 - BitPointer)) & 1);
                Advance();
            }
            return value;
        }

        private void Advance()
        {
            if (++BitPointer == 8)
            {
                BitPointer = 0;
                BytePointer++;
            }
        }
    }

    public interface IDecoder
    {
        int FrameSize { get; }

        bool PerceptualEnhancement { get; set; }

        /// <summary>
        /// Decodes the next frame of bits into frame; 0 when done, -1 when no whole frame is left.
        /// </summary>
        int Decode(Bits bits, float[] frame);
    }

    public interface IEncoder
    {
        int FrameSize { get; }

        int Quality { get; set; }

        int Complexity { get; set; }

        /// <summary>
        /// Encodes one frame of samples into bits; 1 when done.
        /// </summary>
        int Encode(Bits bits, float[] frame);
    }

    /// <summary>
    /// The frame layout shared by the encoders and decoders of one band.
    /// </summary>
    public abstract class Codec
    {
        private readonly int[] _bitRates;

        protected Codec(int frameSize, int[] bitRates)
        {
            FrameSize = frameSize;
            _bitRates = bitRates;
        }

        public int FrameSize { get; private set; }

        /// <summary>
        /// Speex sends 50 frames a second; the bits of one frame at a quality.
        /// </summary>
        protected int FrameBits(int quality)
        {
            return _bitRates[quality] / 50;
        }

        protected int Steps(int quality)
        {
            return (FrameBits(quality) - 20) / 4;
        }

        protected int EncodeFrame(Bits bits, float[] frame, int quality)
        {
            int steps = Steps(quality);
            float peak = 1;
            for (int i = 0; i < FrameSize; i++)
                peak = Math.Max(peak, Math.Abs(frame[i]));
            peak = Math.Min(peak, 32767);

            bits.Pack(quality, 4);
            bits.Pack((int)peak, 16);
            for (int step = 0; step < steps; step++)
            {
                int start = step * FrameSize / steps, end = (step + 1) * FrameSize / steps;
                double sum = 0;
                for (int i = start; i < end; i++)
                    sum += frame[i];
                int level = (int)Math.Round(sum / Math.Max(1, end - start) / peak * 7);
                bits.Pack(Math.Max(-7, Math.Min(7, level)) & 15, 4);
            }
            bits.Pack(0, FrameBits(quality) - 20 - steps * 4);
            return 1;
        }

        protected int DecodeFrame(Bits bits, float[] frame)
        {
            if (bits.BitsRemaining() < 20)
                return -1;
            int quality = bits.Unpack(4);
            if (quality > 10 || bits.BitsRemaining() < FrameBits(quality) - 4)
                return -1;
            float peak = bits.Unpack(16);
            int steps = Steps(quality);
            var levels = new float[steps];
            for (int step = 0; step < steps; step++)
            {
                int level = bits.Unpack(4);
                levels[step] = (level > 7 ? level - 16 : level) * peak / 7;
            }
            bits.Unpack(FrameBits(quality) - 20 - steps * 4);

            double stretch = (double)FrameSize / steps;
            for (int i = 0; i < FrameSize; i++)
            {
                double position = Math.Max(0, Math.Min(steps - 1, (i + 0.5) / stretch - 0.5));
                int index = (int)position;
                double fraction = position - index;
                frame[i] = (float)(levels[index] * (1 - fraction) + levels[Math.Min(index + 1, steps - 1)] * fraction);
            }
            return 0;
        }
    }

    internal static class BitRates
    {
        public static readonly int[] Narrow = { 2150, 3950, 5950, 8000, 8000, 11000, 11000, 15000, 15000, 18200, 24600 };
        public static readonly int[] Wide = { 3950, 5750, 7750, 9800, 12800, 16800, 20600, 23800, 27800, 34200, 42200 };
        public static readonly int[] UltraWide = { 5750, 7550, 9550, 11600, 14600, 18600, 22400, 25600, 29600, 36000, 44000 };
    }

    public class NbDecoder : Codec, IDecoder
    {
        public NbDecoder()
            : base(160, BitRates.Narrow)
        {
        }

        public bool PerceptualEnhancement { get; set; }

        public int Decode(Bits bits, float[] frame)
        {
            return DecodeFrame(bits, frame);
        }
    }

    public class SbDecoder : Codec, IDecoder
    {
        public SbDecoder(bool ultraWide)
            : base(ultraWide ? 640 : 320, ultraWide ? BitRates.UltraWide : BitRates.Wide)
        {
        }

        public bool PerceptualEnhancement { get; set; }

        public int Decode(Bits bits, float[] frame)
        {
            return DecodeFrame(bits, frame);
        }
    }

    public class NbEncoder : Codec, IEncoder
    {
        public NbEncoder()
            : base(160, BitRates.Narrow)
        {
            Quality = 8;
        }

        public int Quality { get; set; }

        public int Complexity { get; set; }

        public int Encode(Bits bits, float[] frame)
        {
            return EncodeFrame(bits, frame, Quality);
        }
    }

    public class SbEncoder : Codec, IEncoder
    {
        public SbEncoder(bool ultraWide)
            : base(ultraWide ? 640 : 320, ultraWide ? BitRates.UltraWide : BitRates.Wide)
        {
            Quality = 8;
        }

        public int Quality { get; set; }

        public int Complexity { get; set; }

        public int Encode(Bits bits, float[] frame)
        {
            return EncodeFrame(bits, frame, Quality);
        }
    }
}
