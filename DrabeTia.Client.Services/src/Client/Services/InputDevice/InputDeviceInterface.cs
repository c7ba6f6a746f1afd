/*
 * Abstract event-argument bases for handler lifecycle, device connection and button events. All
 * three derive from CancelEventArgs, so receivers can set Cancel.
 */
using System.Net.Http;
using System.ComponentModel;

namespace Drabetia.Client.Services.InputDevice
{
    public abstract class DeviceHandlerLifecycleEventArgs : CancelEventArgs
    {
        public abstract IControllerHandler Handler { get; }
    }

    public abstract class DeviceConnectionEventArgs : CancelEventArgs
    {
        public abstract IPhysicalDevice Device { get; }
    }

    /// <summary>
    /// Subclasses supply the button, its event kind and the held flag as read-only values.
    /// </summary>
    public abstract class DeviceButtonEventArgs : CancelEventArgs
    {
        public abstract IDeviceButton Button { get; }

        public abstract DeviceButtonEvent ButtonEvent { get; }

        public abstract bool WasHeld { get; }
    }

}
