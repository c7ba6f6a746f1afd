using System;
using System.Collections.Generic;
using System.Linq;
using Drabetia.Client.Services.InputDevice;

namespace DrabeTia.Client.InputDevice
{
    /// <summary>
    /// A device a handler found: the SDK's own id for it, the model id from the handler's
    /// SupportsController list, and the buttons the handler registered on it with the events each
    /// one reports. Buttons are matched by name, so two instances named alike are one button.
    /// </summary>
    public class PhysicalDevice : IPhysicalDevice
    {
        private readonly List<IDeviceButton> buttons = new List<IDeviceButton>();
        private readonly Dictionary<string, DeviceButtonEvent> capabilities = new Dictionary<string, DeviceButtonEvent>();
        private readonly Dictionary<string, int> depressed = new Dictionary<string, int>();
        private readonly HashSet<string> held = new HashSet<string>();
        private int pressCount;

        public PhysicalDevice(object deviceId, Guid modelId, string modelName)
        {
            DeviceId = deviceId;
            ModelId = modelId;
            ModelName = modelName;
        }

        /// <summary>
        /// The id the SDK knows the device by (an instance id, a handle or a serial number).
        /// </summary>
        public object DeviceId { get; private set; }

        public Guid ModelId { get; private set; }

        public string ModelName { get; private set; }

        public IList<IDeviceButton> Buttons
        {
            get { lock (buttons) { return buttons.ToList(); } }
        }

        /// <summary>
        /// Registers the button on this device with the events it reports; registering it again
        /// replaces those events.
        /// </summary>
        public void InitializeButton(IDeviceButton button, DeviceButtonEvent events)
        {
            lock (buttons)
            {
                if (!capabilities.ContainsKey(button.Name))
                {
                    buttons.Add(button);
                }
                capabilities[button.Name] = events;
            }
        }

        public DeviceButtonEvent QueryCapabilities(IDeviceButton button)
        {
            DeviceButtonEvent events;
            lock (buttons)
            {
                return button != null && capabilities.TryGetValue(button.Name, out events) ? events : 0;
            }
        }

        /// <summary>
        /// Whether the button went down and has not come up since.
        /// </summary>
        public bool IsDepressed(IDeviceButton button)
        {
            lock (buttons)
            {
                return button != null && depressed.ContainsKey(button.Name);
            }
        }

        /// <summary>
        /// The registered instance of a button of that name, or the one given when none is.
        /// </summary>
        internal IDeviceButton FindButton(IDeviceButton button)
        {
            lock (buttons)
            {
                return buttons.FirstOrDefault(b => b.Name == button.Name) ?? button;
            }
        }

        /// <summary>
        /// Marks the button down and returns the number of this press.
        /// </summary>
        internal int Press(IDeviceButton button)
        {
            lock (buttons)
            {
                held.Remove(button.Name);
                depressed[button.Name] = ++pressCount;
                return pressCount;
            }
        }

        /// <summary>
        /// Marks the button up and returns whether it was held during this press.
        /// </summary>
        internal bool Release(IDeviceButton button)
        {
            lock (buttons)
            {
                depressed.Remove(button.Name);
                return held.Remove(button.Name);
            }
        }

        /// <summary>
        /// Marks the button held if that press is still going on.
        /// </summary>
        internal bool Hold(IDeviceButton button, int press)
        {
            int current;
            lock (buttons)
            {
                if (!depressed.TryGetValue(button.Name, out current) || current != press)
                {
                    return false;
                }
                return held.Add(button.Name);
            }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", ModelName, DeviceId);
        }
    }
}
