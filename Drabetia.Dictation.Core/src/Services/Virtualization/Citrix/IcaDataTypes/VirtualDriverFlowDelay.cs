/*
 * Holds the single 32-bit delay value of a delay flow command. Because it spans all four bytes of
 * VirtualDriverFlowUnion, reading it there yields the whole union payload. Equality, inequality
 * and the hash all depend on DelayTime alone.
 */
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix.IcaDataTypes
{
    // ********************************************************
    // Sets how long to pause before sending data 
    // ********************************************************
    public struct VirtualDriverFlowDelay
    {
        private uint DelayTime;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return ((obj is VirtualDriverFlowDelay) && (this.DelayTime == ((VirtualDriverFlowDelay)obj).DelayTime));
        }

        public override int GetHashCode()
        {
            return this.DelayTime.GetHashCode();
        }

        public static bool operator ==(VirtualDriverFlowDelay left, VirtualDriverFlowDelay right)
        {
            return (left.DelayTime == right.DelayTime);
        }

        public static bool operator !=(VirtualDriverFlowDelay left, VirtualDriverFlowDelay right)
        {
            return !(left.DelayTime == right.DelayTime);
        }
    }
}
