// Stand-in for the .NET Framework runtime host (mscoree.CorRuntimeHost, a COM class): the
// application domain enumeration the device library calls. Without the runtime host there is no
// way to reach the process's other domains, so the enumeration holds the calling domain alone.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace mscoree
{
    [Guid("CB2F6723-AB3A-11D2-9C40-00C04FA30A3E")]
    public class CorRuntimeHost
    {
        private readonly Dictionary<IntPtr, Queue<AppDomain>> enumerations = new Dictionary<IntPtr, Queue<AppDomain>>();
        private int lastEnumeration;

        public void EnumDomains(out IntPtr hEnum)
        {
            hEnum = new IntPtr(++lastEnumeration);
            enumerations[hEnum] = new Queue<AppDomain>(new[] { AppDomain.CurrentDomain });
        }

        /// <summary>
        /// The next domain of the enumeration, null after the last.
        /// </summary>
        public void NextDomain(IntPtr hEnum, out object appDomain)
        {
            Queue<AppDomain> domains;
            appDomain = enumerations.TryGetValue(hEnum, out domains) && domains.Count > 0 ? domains.Dequeue() : null;
        }

        public void CloseEnum(IntPtr hEnum)
        {
            enumerations.Remove(hEnum);
        }
    }
}
