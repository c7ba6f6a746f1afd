/*
 * Shared base for per-device hardware event handlers. ProcessMessage checks that the message's
 * device is one the handler declares in SupportedDevices. Subclasses call it first, then decode
 * the event and pass a button and a down or up event to HandleButton. HandleButton asks the
 * PhysicalDevice whether the button is already down and fires through the IFiresButtonEvents given
 * to Initialize, so Initialize must run before any message reaches HandleButton.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DrabeTia.Client.InputDevice;
using Drabetia.Client.Services.InputDevice;
using DrabeTia.Libraries.Diagnostics;

#endregion

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    public abstract class HardwareEventHandlerBase : IHardwareEventHandler
    {
        #region Constants

        internal const string SupportedDeviceNotSetMessageFormat =
            "The SupportedDevices must be set on the device handler: {0}";

        #endregion

        #region Constructors

        protected HardwareEventHandlerBase(IList<HardwareDevice> supportedDevices)
        {
            SupportedDevices = supportedDevices;
        }

        /// <summary>
        /// Leaves SupportedDevices null; it must be assigned before ProcessMessage, which otherwise
        /// throws InvalidOperationException.
        /// </summary>
        protected HardwareEventHandlerBase()
        {
        }

        internal const string DeviceHandlerNotInitializedMessage =
            "You must set the DeviceHandler using a call to Initialize before using properties or methods of this class";

        /// <summary>
        /// Cached once resolved. A later Initialize call with another handler does not replace it
        /// unless the setter is used.
        /// </summary>
        PhysicalDevice physicalDevice;

        #endregion

        #region Properties

        protected internal virtual IFiresButtonEvents DeviceHandler { get; set; }

        public IList<HardwareDevice> SupportedDevices { get; set; }

        public virtual PhysicalDevice PhysicalDevice
        {
            get
            {
                if (physicalDevice == null)
                {
                    AssertDeviceHandlerIsInitialized();
                    // Uses the first entry of the handler's Devices list; a null entry there
                    // throws a plain Exception.
                    physicalDevice = DeviceHandler.Devices[0];
                    if (physicalDevice == null)
                    {
                        throw new Exception();
                    }
                }

                return physicalDevice;
            }
            set { physicalDevice = value; }
        }

        private void AssertDeviceHandlerIsInitialized()
        {
            if (DeviceHandler == null)
            {
                throw new InvalidOperationException(DeviceHandlerNotInitializedMessage);
            }
        }

        #endregion

        #region Methods

        public virtual void Initialize(IFiresButtonEvents handler)
        {
            DeviceHandler = handler;
        }

        public virtual void ProcessMessage(HardwareEventMessage message)
        {
            if (SupportedDevices == null || SupportedDevices.Count == 0)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentUICulture,
                    SupportedDeviceNotSetMessageFormat, this));
            }
            // Each listed device is compared with Equals, so a message for any other device stops
            // here before the subclass decodes it.
            if (!SupportedDevices.Any(device => device.Equals(message.HardwareEvent.Device)))
            {
                throw new UnsupportedDeviceException(ListSupportedDevices(SupportedDevices),
                    message.HardwareEvent.Device);
            }
        }

        private static string ListSupportedDevices(IEnumerable<HardwareDevice> supportedDevices)
        {
            // Joins the names with a bare comma, so two devices give "A,B"; a null list throws
            // ArgumentNullException from ToList.
            return string.Join(",", supportedDevices.ToList().ConvertAll(input => input.ToString()).ToArray());
        }

        protected virtual void HandleButton(IDeviceButton deviceButton, DeviceButtonEvent buttonEvent)
        {
            Logger.Debug("HandleButton");

            // A null button or a 0 event, as returned by the subclasses' unhandled-input paths,
            // ends handling after logging.
            if (deviceButton == null || buttonEvent == 0)
            {
                if (deviceButton == null)
                {
                    Logger.Debug("HandleButton deviceButton=null");
                }
                if (buttonEvent == 0)
                {
                    Logger.Debug("HandleButton buttonEvent=0");
                }
                return;
            }

            switch (buttonEvent)
            {
                case DeviceButtonEvent.ButtonDown:
                    // A down for a button the device already reports as depressed is dropped
                    // instead of firing ButtonDown again.
                    if (PhysicalDevice.IsDepressed(deviceButton))
                    {
                        return;
                    }

                    DeviceHandler.FireButtonDown(PhysicalDevice, deviceButton);
                    break;
                case DeviceButtonEvent.ButtonUp:
                    // An up for a button not reported as depressed is dropped. Otherwise ButtonUp
                    // is fired and then ButtonPressed, in that order.
                    if (!PhysicalDevice.IsDepressed(deviceButton))
                    {
                        return;
                    }

                    DeviceHandler.FireButtonUp(PhysicalDevice, deviceButton);
                    DeviceHandler.FireButtonPressed(PhysicalDevice, deviceButton);
                    break;
                default:
                    Logger.Warning("Only ButtonUp and ButtonDown are handled. Unexpected event: {0}", buttonEvent);
                    break;
            }
        }

        protected virtual DeviceButtonEvent LogUnhandledButtonEvent(int state)
        {
            // Subclasses call this after base.ProcessMessage, by which point SupportedDevices is
            // known to be non-null and non-empty.
            Logger.Warning("Unhandled button event for supported devices {{{0}}}: {1}",
                ListSupportedDevices(SupportedDevices), state);
            return default(DeviceButtonEvent);
        }

        protected virtual IDeviceButton LogUnhandledButton(int button)
        {
            Logger.Warning("Unhandled button for supported devices {{{0}}}: {1}",
                ListSupportedDevices(SupportedDevices), button);
            return null;
        }
        #endregion
    }
}
