/*
 * Holds the two 16-bit window values of an acknowledgement flow command, which
 * VirtualDriverFlowUnion overlays with the other commands in the same four bytes. Equality
 * compares both values.
 */
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    // ****************************************************
    // Sets the amount of acknowledged data
    // This must be sent regularly, otherwise the outstanding
    // limit will be exceeded, and the ICA-Client will disconnect
    // ****************************************************
    public struct VirtualDriverFlowAck
    {
        /// <summary>
        /// With the default sequential layout, this field occupies the first two of the union's
        /// four bytes.
        /// </summary>
        private ushort MaximumWindowSize;
        private ushort WindowSize;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is VirtualDriverFlowAck))
            {
                return false;
            }
            VirtualDriverFlowAck wvdfa2 = (VirtualDriverFlowAck)obj;
            return ((this.MaximumWindowSize == wvdfa2.MaximumWindowSize) && (this.WindowSize == wvdfa2.WindowSize));
        }

        public override int GetHashCode()
        {
            // A UInt16 hash is its value, so this packs both values into one int; for example,
            // 0x0010 and 0x0002 give 0x00100002, and distinct pairs give distinct hashes.
            return (((this.MaximumWindowSize.GetHashCode() << 0x10) | this.WindowSize.GetHashCode()));
        }

        public static bool operator ==(VirtualDriverFlowAck left, VirtualDriverFlowAck right)
        {
            return ((left.MaximumWindowSize == right.MaximumWindowSize) && (left.WindowSize == right.WindowSize));
        }

        public static bool operator !=(VirtualDriverFlowAck left, VirtualDriverFlowAck right)
        {
            return !(left == right);
        }
    }
}
