namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    // ****************************************************
    // Sets how much data can be outstanding (not yet 
    // acknowledged) and how many frames per second (at most) 
    // will be sent using the channel. This has an effect on the 
    // bandwidth used while using the channel. The ICA-Client 
    // responds to a Flow Control - CDM with a 
    // Flow Control - ACK command.
    // ****************************************************
    public struct VirtualDriverFlowCdm
    {
        /// <summary>
        /// The two 16-bit fields overlay the union's 4 bytes. This type has no byte conversion of
        /// its own.
        /// </summary>
        private ushort MaximumWindowSize;
        private ushort MaximumByteCount;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is VirtualDriverFlowCdm))
            {
                return false;
            }
            VirtualDriverFlowCdm wvdfc2 = (VirtualDriverFlowCdm)obj;
            return ((this.MaximumByteCount == wvdfc2.MaximumByteCount) && (this.MaximumWindowSize == wvdfc2.MaximumWindowSize));
        }

        public override int GetHashCode()
        {
            // MaximumByteCount goes in the high 16 bits and MaximumWindowSize in the low 16. For
            // example, 3 and 8 give 0x00030008.
            return (((this.MaximumByteCount.GetHashCode() << 0x10) | this.MaximumWindowSize.GetHashCode()));
        }

        public static bool operator ==(VirtualDriverFlowCdm left, VirtualDriverFlowCdm right)
        {
            return ((left.MaximumByteCount == right.MaximumByteCount) && (left.MaximumWindowSize == right.MaximumWindowSize));
        }

        public static bool operator !=(VirtualDriverFlowCdm left, VirtualDriverFlowCdm right)
        {
            // True when either field differs, so it is always the negation of ==.
            return ((left.MaximumWindowSize != right.MaximumWindowSize) || !(left.MaximumByteCount == right.MaximumByteCount));
        }
    }
}
