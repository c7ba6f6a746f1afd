using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;


namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID. beepSound and buttonClick are bool, which COM interop
    /// marshals as VARIANT_BOOL. functionList is an array of CustomButtonID pairs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("30FB9C50-A2E9-40F2-B976-2603132CC3DB")]
    public interface IDirectrecConfigurationSetting
    {
        /// <summary>
        /// User ID
        /// </summary>
        [ComVisible(true)]
        string userID { get; set; }

        /// <summary>
        /// Beep Sound setting
        /// </summary>
        [ComVisible(true)]
        bool beepSound { get; set; }

        /// <summary>
        /// Key Click setting
        /// </summary>
        [ComVisible(true)]
        bool buttonClick { get; set; }

        /// <summary>
        /// Function list
        /// </summary>
        [ComVisible(true)]
        CustomButtonID[] functionList { get; set; }
    }
}
