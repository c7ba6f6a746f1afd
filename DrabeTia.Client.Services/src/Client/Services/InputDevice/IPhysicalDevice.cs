using System;
using System.Collections;
using System.Collections.Generic;

namespace Drabetia.Client.Services.InputDevice
{
    /// <summary>
    /// Interface to implement input devices.
    /// </summary>
    public interface IPhysicalDevice
    {
        #region Properties

        /// <summary>
        /// Get the device model Id.
        /// </summary>
        Guid ModelId { get; }

        /// <summary>
        /// Get the list of buttons for the device.
        /// </summary>
        IList<IDeviceButton> Buttons { get; }

        /// <summary>
        /// Get the friendly model name of the device.
        /// </summary>
        string ModelName { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Get the button capabilities for a given button.
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        DeviceButtonEvent QueryCapabilities(IDeviceButton button);

        #endregion Methods
    }
}
