/*
 * Connects a device manager proxy to the controller handler base class. The proxy is created on
 * first use, initialized, and subscribed to for button, connect and disconnect events when the
 * driver starts. Handles from the proxy are matched to a model id through FindModelId on the model
 * name. Devices whose name gives Guid.Empty are dropped on connect, on disconnect and during
 * enumeration. Raw button codes map to the base class's button objects, and press types map to
 * OnButtonDown or OnButtonUp. OnDispose releases the proxy, so a later read of the property would
 * build a new one.
 */
using System;
using System.Collections.Generic;

using Drabetia.Client.Services.Composition;
using Drabetia.Client.Services.InputDevice;
using Drabetia.OlympusDevices;
using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Client.InputDevice.Handler;

namespace DrabeTia.Client.InputDevice.Olympus
{
    [AddIn("Olympus DirectRec", typeof(IControllerHandler), Publisher = "DrabeTia Inc. Ltd.", Version = "0.1.0.0", Description = "The device handler for Olympus DirectRec controllers.")]
    [SupportsController("HID FootSwitch RS Series", "{C7DEA8C1-F125-45ba-B736-8202318C9067}")]
    [SupportsController("RS-31", "{A63CBA05-E369-4B38-87DE-7A4B2C152C67}")]
    [SupportsController("RS-32", "{AA010A6D-78E1-4BE9-87AB-3D7F528A8DAE}")]
    [SupportsController("DR-2000", "{6092F68C-4B43-4631-A3EF-6526A6700B30}")]
    [SupportsController("DR-1000", "{85973296-01AE-4E8E-83FD-6D4101B03D8B}")]
    public class DeviceHandler : DeviceHandlerBase
    {
        /// <summary>
        /// Holds the one proxy instance. It is null until DeviceManagerProxy is first read and null
        /// again after OnDispose, so code that must not create a proxy checks this field instead of
        /// the property.
        /// </summary>
        private OlympusDeviceManagerProxy olympusDeviceManagerFactory;

        /// <summary>
        /// Creates the proxy lazily on first access, so every use in this class shares the same
        /// instance until OnDispose clears it.
        /// </summary>
        private OlympusDeviceManagerProxy DeviceManagerProxy
        {
            get
            {
                Logger.Debug("DeviceManagerProxy start");
                 
                if (olympusDeviceManagerFactory == null)
                {
                    Logger.Debug("DeviceManagerProxy create new");
                    olympusDeviceManagerFactory = new OlympusDeviceManagerProxy();
                }
    
                return olympusDeviceManagerFactory;
            }
        }
        /// <summary>
        /// Any exception is logged as a warning and not rethrown, so a failed initialization leaves
        /// the handler without device events instead of ending initialization with an error.
        /// </summary>
        protected override void OnInitializeDriver()
        {
            try
            {
                Logger.Debug("Initializing Olympus device handler");

                Logger.Debug("Initializing Olympus device manager");
                // InitializeProxy runs before the event subscriptions, so if it throws, none of
                // the three handlers is attached.
                DeviceManagerProxy.InitializeProxy();

                Logger.Debug("Initializing Olympus device events");
                DeviceManagerProxy.OnButtonPress += new OlympusDeviceManagerProxy.ButtonPressedDel(DeviceManagerProxy_OnButtonPress);
                DeviceManagerProxy.OnDeviceConnected += new OlympusDeviceManagerProxy.DeviceConnectedDel(DeviceManagerProxy_OnDeviceConnected);
                DeviceManagerProxy.OnDeviceDisconnected += new OlympusDeviceManagerProxy.DeviceDisconnectedDel(DeviceManagerProxy_OnDeviceDisconnected);

                Logger.Debug("Initializing Olympus device finished");
            }
            catch (Exception ex)
            {
                Logger.Warning("Couldn't intialize Olympus device handler", ex);
            }
        }

        /// <summary>
        /// Builds the device description from the handle the same way as on connect, so
        /// OnDeviceDisconnected receives a PhysicalDevice with the same handle, model id and name
        /// that were announced at connect.
        /// </summary>
        private void DeviceManagerProxy_OnDeviceDisconnected(int uhandle)
        {
            Logger.Debug("DeviceManagerProxy_OnDeviceDisconnected");
            // The proxy event supplies an int handle but lookup takes a uint. In the default
            // unchecked context the cast keeps the bit pattern, so -1 becomes 4294967295.
            String deviceName = DeviceManagerProxy.GetDeviceByHandel((uint)uhandle).ModelName;

            Guid modelId = base.FindModelId(deviceName);
            if (modelId == Guid.Empty)  // unsupported device connected?
            {
                return;
            }

            var device = new PhysicalDevice(uhandle, modelId, deviceName);
            var args = new ControllerDeviceConnectionEventArgs(device);

            OnDeviceDisconnected(args);
        }

        /// <summary>
        /// Announces a new device to the base class only when its model name resolves to a
        /// non-empty model id. The int handle becomes the device id.
        /// </summary>
        private void DeviceManagerProxy_OnDeviceConnected(int uhandle)
        {
            Logger.Debug("DeviceManagerProxy_OnDeviceConnected");

            String deviceName = DeviceManagerProxy.GetDeviceByHandel((uint)uhandle).ModelName;

            Guid modelId = base.FindModelId(deviceName);
            if (modelId == Guid.Empty)  // unsupported device connected?
            {
                return;
            }

            var device = new PhysicalDevice(uhandle, modelId, deviceName);
            var args = new ControllerDeviceConnectionEventArgs(device);

            OnDeviceConnected(args);
        }

        /// <summary>
        /// Common signature of OnButtonDown and OnButtonUp, so one variable can hold whichever one
        /// the press type selects.
        /// </summary>
        private delegate void ButtonHandler(PhysicalDevice device, IDeviceButton button);

        /// <summary>
        /// Translates a raw event in two steps: the button code picks a base class button object,
        /// then the press type picks down or up. Any code or type not listed returns without
        /// raising anything.
        /// </summary>
        private void DeviceManagerProxy_OnButtonPress(
            int uhandle,
            int enumButton,
            int enumPressType)
        {
            Logger.Debug("DeviceManagerProxy_OnButtonPress");

            // With no known devices there is nothing to attribute the event to, and the Devices[0]
            // fallback below would fail on an empty list.
            if (Devices.Count == 0) return;

            IDeviceButton button;

            // find the device on which the button was pressed
            var device = FindDeviceById(uhandle) as PhysicalDevice;
            // When the handle matches no known device, the event is attributed to the first known
            // device instead of being dropped.
            if (device == null)
                device = Devices[0];

            // Codes from several prefixes fold onto one logical button. For example,
            // eRS_PEDAL_LEFT and eHID_HOOK_REW both become BUTTON_REWIND.
            switch ((enum_buttons)enumButton)
            {
                case enum_buttons.eHID_HOOK_STOP:
                    button = BUTTON_STOP;
                    break;

                case enum_buttons.eHID_HOOK_PLAY:
                    button = BUTTON_PLAY;
                    break;

                case enum_buttons.eHID_HOOK_REW:
                case enum_buttons.eRS_PLAY_REW_PUSH:
                case enum_buttons.eRS_PEDAL_LEFT:
                case enum_buttons.eDS_INDEX_REV:
                    button = BUTTON_REWIND;
                    break;

                case enum_buttons.eHID_HOOK_FF:
                case enum_buttons.eRS_PLAY_FF_PUSH:
                case enum_buttons.eRS_PEDAL_RIGHT:
                case enum_buttons.eDS_INDEX_FF:
                    button = BUTTON_FASTFORWARD;
                    break;

                // This label comes from a different enum cast to enum_buttons. Its numeric value
                // must differ from every other label in this switch, or the switch would not
                // compile.
                case (enum_buttons)enum_controller_buttons.CTRLBUTTON_RS_RECORD:
                case enum_buttons.eRS_REC_PUSH:
                case enum_buttons.eDR_REC_PUSH:
                case enum_buttons.eDS_REC_PUSH:
                    button = BUTTON_RECORD;
                    break;

                case enum_buttons.eRS_STOP:
                    button = BUTTON_STOP;
                    break;

                case enum_buttons.eRS_PLAY_PUSH:
                    button = BUTTON_PLAY;
                    break;

                case enum_buttons.eDS_STOP_PUSH:
                    button = BUTTON_STOP;
                    break;
                // Button codes not mapped above raise no down, up or pressed event.
                default:
                    return;
                    
            }

            ButtonHandler handler;

            switch ((enum_buttons_press_types)enumPressType)
            {
                case enum_buttons_press_types.eBUTTON_DOWN:
                    handler = OnButtonDown;
                    break;

                case enum_buttons_press_types.eBUTTON_UP:
                    handler = OnButtonUp;

                    // A release is passed on only when IsDepressed returns true for the button, so
                    // an up that has no matching down is dropped.
                    if (!device.IsDepressed(button))
                        return;
                    break;

                default:
                    return;
            }

            // handler is always assigned here, because every other path through both switches has
            // already returned.
            handler(device, button);

            // OnButtonPressed is only raised when a button is released and there was a button down event
            if (handler == OnButtonUp)
                OnButtonPressed(device, button);
        }

        /// <summary>
        /// Lists connected devices lazily with yield, so each enumeration reads ConnectedDevices
        /// again and skips entries whose product name gives Guid.Empty. The name here comes from
        /// DeviceInformation.product, whereas the event handlers use ModelName.
        /// </summary>
        protected override IEnumerable<PhysicalDevice> DeviceEnumeration
        {
            get
            {
                Logger.Debug("DeviceEnumeration");

                foreach (var device in DeviceManagerProxy.ConnectedDevices)
                {
                    var info = device.DeviceInformation;

                    var name = info.product;
                    var devHandle = info.deviceHandle;
                    var modelId = FindModelId(name);

                    if (modelId == Guid.Empty)      // unsupported device connected?
                        continue;

                    yield return new PhysicalDevice(devHandle, modelId, name);
                }
            }
        }

        /// <summary>
        /// Does nothing beyond RegisterDeviceButtons, which chooses the buttons by model name.
        /// </summary>
        protected override void OnInitializeDevice(PhysicalDevice device)
        {
            Logger.Debug("OnInitializeDevice");

            RegisterDeviceButtons(device);
        }

        /// <summary>
        /// Compares the model name case-insensitively against three groups and registers that
        /// group's buttons. The first two groups return once matched. A name in none of the groups
        /// gets no buttons.
        /// </summary>
        private void RegisterDeviceButtons(PhysicalDevice device)
        {
            Logger.Debug("RegisterDeviceButtons");

            // Converts DeviceId back to the uint handle the proxy expects. Unlike the unchecked
            // cast in the event handlers, Convert.ToUInt32 throws OverflowException when the value
            // is negative or exceeds the uint range.
            var handle = Convert.ToUInt32(device.DeviceId);

            var d = DeviceManagerProxy.GetDeviceByHandel(handle);

            // A key press mode of All is narrowed to Simple on the proxy's device object before
            // any buttons are registered. Any other mode is left unchanged.
            if (d.KeyPressMode == Drabetia.Hardware.Olympus.DeviceData.Enums.KeyPressModifier.All)
                         {
                             d.KeyPressMode = Drabetia.Hardware.Olympus.DeviceData.Enums.KeyPressModifier.Simple;
                         }

            // *** HID FootSwitch RS Series ***

            // a) Buttons
            //  * Play
            //  * Fast Forward
            //  * Rewind
            // b) LEDs
            //  * N/A

            if (device.ModelName.Equals("HID FootSwitch RS Series", StringComparison.OrdinalIgnoreCase) ||
                device.ModelName.Equals("RS-32", StringComparison.OrdinalIgnoreCase))
            {
                // Each button in every group is registered with DeviceButtonEvent.All, so the
                // groups differ only in which buttons they include.
                InitializeDeviceButton(device, BUTTON_PLAY, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_FASTFORWARD, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_REWIND, DeviceButtonEvent.All);

                return;
            }

            // *** RS-31 ***

            // a) Buttons
            //  * Play
            //  * Fast Forward
            //  * Rewind
            //  * Record
            // b) LEDs
            //  * N/A

            if (device.ModelName.Equals("RS-31", StringComparison.OrdinalIgnoreCase))
            {
                InitializeDeviceButton(device, BUTTON_PLAY, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_FASTFORWARD, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_REWIND, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_RECORD, DeviceButtonEvent.All);

                return;
            }

            // *** DR-2000 / DR-1000 / DS-5000 ***

            // a) Buttons
            //  * Play
            //  * Fast Forward
            //  * Rewind
            //  * Stop
            //  * Record
            // b) LEDs
            //  * N/A

            if (device.ModelName.Equals("DR-2000", StringComparison.OrdinalIgnoreCase) ||
                device.ModelName.Equals("DR-1000", StringComparison.OrdinalIgnoreCase) ||
                device.ModelName.Equals("DS-5000", StringComparison.OrdinalIgnoreCase) ||
                device.ModelName.Equals("DS5000ID", StringComparison.OrdinalIgnoreCase))
            {
                InitializeDeviceButton(device, BUTTON_PLAY, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_FASTFORWARD, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_REWIND, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_STOP, DeviceButtonEvent.All);
                InitializeDeviceButton(device, BUTTON_RECORD, DeviceButtonEvent.All);
            }
        }

        /// <summary>
        /// Checks the field, not the property, because reading DeviceManagerProxy while it is null
        /// would create a proxy only to dispose it. Clearing the field afterwards makes a second
        /// call a no-op.
        /// </summary>
        protected override void OnDispose()
        {
            Logger.Debug("DeviceManagerProxy OnDispose called");
            if (olympusDeviceManagerFactory != null)
            {
                Logger.Debug("DeviceManagerProxy OnDispose executed");
                DeviceManagerProxy.Dispose();

                olympusDeviceManagerFactory = null;
            }
        }
    }
}
