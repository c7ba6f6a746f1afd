using System.Runtime.InteropServices;

namespace System.IO.Audio
{
    /// <summary>
    /// A growable buffer of audio bytes that can also be read and written as 16-bit samples
    /// (ShortBuffer is the same memory as ByteBuffer). Length is the bytes held, Capacity the bytes
    /// the buffer can hold; Append adds at the end, Discard removes from the front.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 2)]
    public class WaveBuffer
    {
        [FieldOffset(0)]
        private int _length;

        [FieldOffset(8)]
        private byte[] _byteBuffer;

        [FieldOffset(8)]
        private short[] _shortBuffer;

        /// <summary>
        /// An empty buffer with room for capacity bytes.
        /// </summary>
        public WaveBuffer(int capacity)
        {
            _byteBuffer = new byte[capacity];
        }

        /// <summary>
        /// Wraps the bytes given; they are the buffer's content.
        /// </summary>
        public WaveBuffer(byte[] data)
        {
            _byteBuffer = data;
            _length = data.Length;
        }

        public byte[] ByteBuffer
        {
            get { return _byteBuffer; }
        }

        public short[] ShortBuffer
        {
            get { return _shortBuffer; }
        }

        public static implicit operator byte[](WaveBuffer waveBuffer)
        {
            return waveBuffer._byteBuffer;
        }

        public int Length()
        {
            return _length;
        }

        /// <summary>
        /// The number of elements of elementSize bytes held.
        /// </summary>
        public int Length(int elementSize)
        {
            return _length / elementSize;
        }

        /// <summary>
        /// The number of elements of T held.
        /// </summary>
        public int Length<T>() where T : struct
        {
            return Length(Marshal.SizeOf(typeof(T)));
        }

        public int Capacity()
        {
            return _byteBuffer.Length;
        }

        public void Resize(int capacity)
        {
            var bytes = new byte[capacity];
            Buffer.BlockCopy(_byteBuffer, 0, bytes, 0, Math.Min(_length, capacity));
            _byteBuffer = bytes;
            _length = Math.Min(_length, capacity);
        }

        public void Append(byte[] data, int offset, int count)
        {
            Append((Array)data, offset, count);
        }

        /// <summary>
        /// Appends count samples of data from sample offset.
        /// </summary>
        public void Append(short[] data, int offset, int count)
        {
            Append((Array)data, offset * 2, count * 2);
        }

        private void Append(Array data, int byteOffset, int byteCount)
        {
            if (Capacity() < _length + byteCount)
                Resize(Math.Max(_length + byteCount, Capacity() * 2));
            Buffer.BlockCopy(data, byteOffset, _byteBuffer, _length, byteCount);
            _length += byteCount;
        }

        /// <summary>
        /// Empties the buffer.
        /// </summary>
        public void Discard()
        {
            _length = 0;
        }

        /// <summary>
        /// Removes count bytes from the front.
        /// </summary>
        public void Discard(int count)
        {
            count = Math.Min(count, _length);
            Buffer.BlockCopy(_byteBuffer, count, _byteBuffer, 0, _length - count);
            _length -= count;
        }

        /// <summary>
        /// Removes count elements of T from the front.
        /// </summary>
        public void Discard<T>(int count) where T : struct
        {
            Discard(count * Marshal.SizeOf(typeof(T)));
        }
    }
}
