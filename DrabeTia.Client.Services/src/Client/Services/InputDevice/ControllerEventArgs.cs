/*
 * Event argument types a controller handler raises. One carries a device that was found or lost;
 * the other carries a button, its event and the held flag for a device. Both keep the concrete
 * PhysicalDevice as well as what their base types ask for.
 */
using Drabetia.Client.Services.InputDevice;

namespace DrabeTia.Client.InputDevice.Handler
{
    /// <summary>
    /// A device a handler found or lost.
    /// </summary>
    public class ControllerDeviceConnectionEventArgs : DeviceConnectionEventArgs
    {
        private readonly PhysicalDevice device;

        public ControllerDeviceConnectionEventArgs(PhysicalDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// The same object as PhysicalDevice, seen through the interface the base class asks for.
        /// </summary>
        public override IPhysicalDevice Device
        {
            get { return device; }
        }

        public PhysicalDevice PhysicalDevice
        {
            get { return device; }
        }
    }

    /// <summary>
    /// A button event of a device, or a button set up on it (the events it reports).
    /// </summary>
    public class ControllerButtonEventArgs : DeviceButtonEventArgs
    {
        private readonly IDeviceButton button;
        private readonly DeviceButtonEvent buttonEvent;
        private readonly bool wasHeld;

        public ControllerButtonEventArgs(PhysicalDevice device, IDeviceButton button, DeviceButtonEvent buttonEvent, bool wasHeld)
        {
            Device = device;
            this.button = button;
            this.buttonEvent = buttonEvent;
            this.wasHeld = wasHeld;
        }

        /// <summary>
        /// Set only by the constructor, where the button, event and held flag are fixed too.
        /// </summary>
        public PhysicalDevice Device { get; private set; }

        public override IDeviceButton Button
        {
            get { return button; }
        }

        public override DeviceButtonEvent ButtonEvent
        {
            get { return buttonEvent; }
        }

        public override bool WasHeld
        {
            get { return wasHeld; }
        }
    }
}
