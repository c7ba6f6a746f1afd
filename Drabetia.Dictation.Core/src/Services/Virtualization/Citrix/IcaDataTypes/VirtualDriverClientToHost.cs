/*
 * Represents a 48-byte client-to-host virtual driver frame made of a 36-byte module header, a
 * 4-byte channel mask and an 8-byte flow-control block. InitByByteArray reads the parts from fixed
 * offsets in a buffer, and ToByteArray writes them back at the same offsets, so the two use one
 * layout. Equality compares all three parts.
 */
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    // ****************************************************
    // Encapsulates a whole Virtual Driver - Client to Host frame
    // ****************************************************
    public struct VirtualDriverClientToHost
    {

        // The module header
        private ModuleClientToHost Header;	

        // The Virtual Drivers channels you are allowed to use
        private uint ChannelMask;            

        // Allowed bandwidth and flow control
        private VirtualDriverFlow Flow;


        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is VirtualDriverClientToHost))
            {
                return false;
            }
            VirtualDriverClientToHost wvdc2h = (VirtualDriverClientToHost)obj;
            // Equals and == check the same three fields, only in a different order.
            return (((this.ChannelMask == wvdc2h.ChannelMask) && (this.Flow == wvdc2h.Flow)) && (this.Header == wvdc2h.Header));
        }

        public override int GetHashCode()
        {
            return (((this.ChannelMask.GetHashCode() ^ this.Flow.GetHashCode()) ^ this.Header.GetHashCode()));
        }

        public static bool operator ==(VirtualDriverClientToHost left, VirtualDriverClientToHost right)
        {
            return (((left.Header == right.Header) && (left.Flow == right.Flow)) && (left.ChannelMask == right.ChannelMask));
        }

        public static bool operator !=(VirtualDriverClientToHost left, VirtualDriverClientToHost right)
        {
            if (left.Header != right.Header || left.Flow != right.Flow || left.ChannelMask != right.ChannelMask)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Offsets are relative to startIndex: the header starts at 0, the mask at 36 and the flow
        /// at 40. For example, with startIndex 10 the mask is read from bytes 46 to 49, in the
        /// machine's byte order as BitConverter uses.
        /// </summary>
        public void InitByByteArray(byte[] data, int startIndex)
        {
            this.Header.InitByByteArray(data, startIndex);
            this.ChannelMask = System.BitConverter.ToUInt32(data, (36 + startIndex));
            this.Flow.InitByByteArray(data, (40 + startIndex));
        }

        public byte[] ToByteArray()
        {
            // Only the first 36 bytes of the header's array are copied, so the header must yield
            // at least that many.
            byte[] buffer = new byte[48];
            byte[] buffer2 = this.Header.ToByteArray();
            for (int i = 0; i < 36; i++)
            {
                buffer[i] = buffer2[i];
            }
            buffer2 = System.BitConverter.GetBytes(this.ChannelMask);
            for (int j = 0; j < 4; j++)
            {
                buffer[j + 36] = buffer2[j];
            }
            buffer2 = this.Flow.ToByteArray();
            for (int k = 0; k < 8; k++)
            {
                buffer[k + 40] = buffer2[k];
            }
            return buffer;
        }
    }
}
