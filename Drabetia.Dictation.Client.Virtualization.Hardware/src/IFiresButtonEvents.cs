using System.Collections.Generic;
using DrabeTia.Client.InputDevice;
using Drabetia.Client.Services.InputDevice;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    /// A device handler whose button events the hardware event handlers raise.
    /// </summary>
    public interface IFiresButtonEvents
    {
        IList<PhysicalDevice> Devices { get; }

        void FireButtonDown(PhysicalDevice physicalDevice, IDeviceButton button);

        void FireButtonUp(PhysicalDevice physicalDevice, IDeviceButton button);

        void FireButtonPressed(PhysicalDevice physicalDevice, IDeviceButton button);
    }
}
