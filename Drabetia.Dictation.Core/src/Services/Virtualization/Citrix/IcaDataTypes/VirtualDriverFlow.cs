/*
 * Represents the 8-byte flow-control block of a virtual driver frame: a bandwidth quota byte, a
 * flow type byte, two padding bytes and a 4-byte union holding the flow command. InitByByteArray
 * and ToByteArray move these bytes in that order. The padding bytes are kept, so a read followed
 * by a write reproduces the input bytes.
 */
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    using System;

    // **********************************************
    //  Allow setting flow control
    // **********************************************
    public unsafe struct VirtualDriverFlow
    {
        // The maximum outstanding, non acknowledged, number of bytes
        private byte BandwidthQuota;

        // operation on flow-control (02 = Delay, 04 = CDM, 06 = ACK)
        private byte FlowType;

        // padding, only for alignment purposes
        private fixed byte Padding[2];
        
        /// <summary>
        /// The command payload is read and written as raw bytes, whatever FlowType holds.
        /// </summary>
        private VirtualDriverFlowUnion Flow;
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is VirtualDriverFlow))
            {
                return false;
            }
            VirtualDriverFlow wvdf2 = (VirtualDriverFlow)obj;
            // Padding bytes are left out of equality, so two blocks that differ only there compare
            // equal.
            return (((this.BandwidthQuota == wvdf2.BandwidthQuota) && (this.FlowType == wvdf2.FlowType)) && this.Flow.Equals(wvdf2.Flow));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlow left, VirtualDriverFlow right)
        {
            return (((left.BandwidthQuota == right.BandwidthQuota) && (left.Flow == right.Flow)) && (left.FlowType == right.FlowType));
        }

        public static bool operator !=(VirtualDriverFlow left, VirtualDriverFlow right)
        {
            if (left.BandwidthQuota != right.BandwidthQuota || left.FlowType != right.FlowType || left.Flow != right.Flow)
            {
                return true;
            }
            return false;
        }

        public unsafe void InitByByteArray(byte[] data, int startIndex)
        {
            // Requires at least 8 bytes from startIndex; for example, startIndex 10 needs a length
            // of 18. Otherwise an ArgumentException is thrown before any field changes.
            if ((data == null) || (data.Length < (8 + startIndex)))
            {
                throw new ArgumentException("data");
            }
            this.BandwidthQuota = data[startIndex];
            this.FlowType = data[1 + startIndex];
            // The fixed statement pins the inline padding buffer so that it can be accessed
            // through a pointer.
            fixed (byte* rPtr = this.Padding)
            {
                *rPtr = data[2 + startIndex];
                rPtr[1] = data[3 + startIndex];
            }
            this.Flow.InitByByteArray(data, 4 + startIndex);
        }

        public unsafe byte[] ToByteArray()
        {
            byte[] buffer = new byte[8];
            buffer[0] = this.BandwidthQuota;
            buffer[1] = this.FlowType;
            fixed (byte* rPtr = this.Padding)
            {
                buffer[2] = *rPtr;
                buffer[3] = rPtr[1];
            }
            byte[] buffer2 = this.Flow.ToByteArray();
            buffer[4] = buffer2[0];
            buffer[5] = buffer2[1];
            buffer[6] = buffer2[2];
            buffer[7] = buffer2[3];
            return buffer;
        }
    }
}
