using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; keep the member order. The PIN codes are plain strings,
    /// marshalled to COM as BSTR. pinAuthenticationCount is a byte, so its value is limited to 0 to
    /// 255.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("1CFBC257-7244-4704-BE53-6DAC6155E42B")]
    public interface ISecuritySetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Lock setting of PIN code
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting pinCodeLockSettng { get; set; }

        /// <summary>
        /// PIN code
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string  pinCode { get; set; }

        /// <summary>
        /// Old PIN code
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string  oldPinCode { get; set; }

        /// <summary>
        /// Setting lock status of PIN authentication
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting authenticationLockSetting { get; set; }

        /// <summary>
        /// PIN authentication function setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting supportPINAuthentication { get; set; }

        /// <summary>
        /// Timing of PIN authentication
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        Timing pinAuthenticationTiming { get; set; }

        /// <summary>
        /// Value down counter of authentication execution coulnt after timeout
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte pinAuthenticationCount { get; set; }


        /// <summary>
        /// PIN authentication after UIN unlock
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting enableUINUnlock { get; set; }
    }
}
