/*
 * COM-visible interface with a fixed Guid and one read-write property, ButtonType, named after its
 * own type.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [ComVisible(true)]
    [Guid("9C3EAE72-18FF-4990-9B97-5B2A5A4C7557")]
    public interface IHIDOperation
    {
        /// <summary>
        /// Button type for auto detection
        /// </summary>
        [ComVisible(true)]
        ButtonType ButtonType { get; set; }
    }
}
