/*
 * Exception type raised by HardwareEventHandlerBase.ProcessMessage, carrying a message that names
 * both the supported devices and the device actually received. The remaining constructors follow
 * the standard Exception constructor set, including the serialization one.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    ///   Thrown when handling a hardware message from a device that's not specified
    ///   in the hardware handler's list of supported devices.
    /// </summary>
    public class UnsupportedDeviceException : Exception
    {
        #region Constants

        internal const string UnsupportedDeviceExceptionMessageFormat =
            "SupportedDevices are {0}, but the device in the HardwareEventMessage is {1}";

        #endregion

        #region Constructors

        public UnsupportedDeviceException()
        {
        }

        /// <summary>
        /// Builds the message with the current UI culture. For example, supported "A,B" and device
        /// C give "SupportedDevices are A,B, but the device in the HardwareEventMessage is C".
        /// </summary>
        public UnsupportedDeviceException(string supportedDevices, HardwareDevice actualDevice)
            : this(string.Format(CultureInfo.CurrentUICulture, UnsupportedDeviceExceptionMessageFormat,
                supportedDevices, actualDevice))
        {
        }

        public UnsupportedDeviceException(string message)
            : base(message)
        {
        }

        public UnsupportedDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UnsupportedDeviceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
