using System.Collections.Generic;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    /// Turns the hardware event messages of the devices it supports into button events of the
    /// device handler given to Initialize.
    /// </summary>
    public interface IHardwareEventHandler
    {
        IList<HardwareDevice> SupportedDevices { get; set; }

        void Initialize(IFiresButtonEvents handler);

        void ProcessMessage(HardwareEventMessage message);
    }
}
