/*
 * COM-visible contract that pairs one physical button with the function assigned to it, both typed
 * by enums from DeviceData.Enums.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;


namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// The fixed Guid keeps the COM interface identity stable for clients bound to it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("CF80D93C-D323-4A1E-BD01-47456D62EAA9")]
    public interface ICustomButtonID
    {
        /// <summary>
        /// Physical IDs of buttons
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        ButtonID buttonID { get; set; }
        
        /// <summary>
        /// ButtonID with function attached 
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DirectrecFunctionID functionID { get; set; }
    }
}
