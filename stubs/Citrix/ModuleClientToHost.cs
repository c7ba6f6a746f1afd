// Stand-in for the Citrix ICA module header (client to host) that opens a virtual driver frame:
// a plain 36-byte block, read and written as the frame code around it does, compared by content.
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    using System;

    public struct ModuleClientToHost
    {
        public const int Size = 36;

        private byte[] bytes;

        public void InitByByteArray(byte[] data, int startIndex)
        {
            bytes = new byte[Size];
            Array.Copy(data, startIndex, bytes, 0, Size);
        }

        public byte[] ToByteArray()
        {
            return bytes == null ? new byte[Size] : (byte[])bytes.Clone();
        }

        public override bool Equals(object obj)
        {
            return obj is ModuleClientToHost && this == (ModuleClientToHost)obj;
        }

        public override int GetHashCode()
        {
            var hash = 0;
            foreach (var b in ToByteArray())
            {
                hash = hash * 31 + b;
            }

            return hash;
        }

        public static bool operator ==(ModuleClientToHost left, ModuleClientToHost right)
        {
            var leftBytes = left.ToByteArray();
            var rightBytes = right.ToByteArray();
            for (var i = 0; i < Size; i++)
            {
                if (leftBytes[i] != rightBytes[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator !=(ModuleClientToHost left, ModuleClientToHost right)
        {
            return !(left == right);
        }
    }
}
