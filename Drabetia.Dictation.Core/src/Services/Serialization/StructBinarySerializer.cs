/*
 * Copies a struct to and from a byte array by marshalling it through its unmanaged layout, so the
 * bytes follow the struct's StructLayout and marshalling attributes rather than its managed form.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class StructBinarySerializer
    {
        public T Deserialize<T>(byte[] data)
        {
            var handle = new GCHandle();

            try
            {
                handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                // The array is pinned so its address stays fixed while the struct is read from it;
                // the array must hold at least Marshal.SizeOf bytes of T.
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        public byte[] Serialize<T>(T value)
        {
            // The size comes from the marshalled layout. Example: a sequential struct with an int
            // and a short takes 8 bytes, since padding rounds it up to the int's 4-byte alignment.
            var size = Marshal.SizeOf(value);

            var buffer = new byte[size];
            IntPtr ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.AllocHGlobal(size);
                // False tells the marshaller not to free any old contents at the destination,
                // which fits freshly allocated memory.
                Marshal.StructureToPtr(value, ptr, false);

                Marshal.Copy(ptr, buffer, 0, size);
                return buffer;
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }
    }
}
