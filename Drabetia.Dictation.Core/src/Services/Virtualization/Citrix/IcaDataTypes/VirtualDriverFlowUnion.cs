/*
 * Overlays the ack, delay and CDM flow commands on the same four bytes, with a uint alias used to
 * copy that payload to and from byte arrays. Only the raw bytes are stored; the active command is
 * not tracked here.
 */
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    using System;
    using System.Runtime.InteropServices;

    // ****************************************************
    // All types of Flow Commands
    // *****************************************************
    [StructLayout(LayoutKind.Explicit)]
    public struct VirtualDriverFlowUnion
    {
        // Control transmission of data
        [FieldOffset(0)]
        private VirtualDriverFlowAck Ack;

        // Delay transmission of data (Set).
        [FieldOffset(0)]
        private VirtualDriverFlowDelay Delay;
        
        // Control transmission of data
        [FieldOffset(0)]
        private VirtualDriverFlowCdm Cdm;

        // (padding only - allows Init and ToByteArray to work)
        [FieldOffset(0)]
        private uint Dummy;


        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is VirtualDriverFlowUnion))
            {
                return false;
            }
            VirtualDriverFlowUnion wvdfu2 = (VirtualDriverFlowUnion)obj;
            // Delay covers all four overlapping bytes, so comparing it compares the whole payload,
            // whichever command was written.
            return this.Delay.Equals(wvdfu2.Delay);
        }

        public override int GetHashCode()
        {
            return this.Delay.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlowUnion left, VirtualDriverFlowUnion right)
        {
            return left.Delay.Equals(right.Delay);
        }

        public static bool operator !=(VirtualDriverFlowUnion left, VirtualDriverFlowUnion right)
        {
            return !left.Delay.Equals(right.Delay);
        }

        public void InitByByteArray(byte[] data, int startIndex)
        {
            // Unlike in VirtualDriverFlow, a null or short buffer is not an error here; the
            // payload is simply left unchanged.
            if ((data != null) && (data.Length >= (startIndex + 4)))
            {
                this.Dummy = BitConverter.ToUInt32(data, startIndex);
            }
        }

        public byte[] ToByteArray()
        {
            // Produces exactly four bytes in the machine's byte order, matching what
            // InitByByteArray reads.
            return BitConverter.GetBytes(this.Dummy);
        }
    }
}
