/*
 * Connects a SpeechMikeControl COM object to the DeviceHandlerBase model. It starts the control,
 * lists attached dictation devices as PhysicalDevice objects, turns native button events into
 * button down, up and pressed calls, and drives the microphone LEDs and barcode mode.
 * OnInitializeDriver must run first: it fills speechMikeDevice, which the enumeration, device
 * setup and several LED methods test, and that field stays null if setup fails. Devices are keyed
 * by the control's instance id, and their models are matched by type name first, then by the
 * four-digit LFH number. The digits of a model name decide which buttons are registered, whether
 * the device counts as a foot pedal, and which LED writes are made, while author mode set by
 * HardwareIsAuthor remaps pedal buttons and enables release reporting for function buttons.
 */
using DrabeTia.Libraries.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using PIA.SpMikeCtrl;
using System.Text.RegularExpressions;
using DrabeTia.Client.InputDevice.Handler;
using Drabetia.Client.Services.InputDevice;
using Drabetia.Client.Services.Composition;

namespace DrabeTia.Client.InputDevice.Philips
{
    /// <summary>
    /// Implements the DrabeTia device handler for Philip devices.
    /// </summary>
    [AddIn("Philips SpeechMike",
                    typeof(IControllerHandler),
                    Publisher = "DrabeTia Inc. Ltd.",
                    Version = "0.1.0.0",
                    Description = "The device handler for Philips SpeechMike controllers.")]
    [SupportsController("0109", "{F900EC67-B9BF-4015-9977-361A5EBD5983}")]
    [SupportsController("0210", "{34ED68DA-C701-4D05-A5FF-AEC9C77CFDEC}")]
    [SupportsController("2210", "{623E326D-69FB-48A8-96E1-2FB905F54646}")]
    [SupportsController("2300", "{1B7ADD97-F3A8-4B2B-903E-65C0A96CE744}")]
    [SupportsController("2305", "{84E40EA6-D1E8-4f84-BD24-C317E8E7A65A}")]
    [SupportsController("2310", "{DD58290F-390B-4713-92D7-B57EBFCD477F}")]
    [SupportsController("2320", "{7D81E067-E050-44A7-B744-BF60FC5908AB}")]
    [SupportsController("2330", "{BF369021-BF52-48fb-985D-2436F9574B6A}")]
    [SupportsController("VEC_USB", "{74C3B817-7A96-4936-B9EF-7A4D048FF17D}")]
    [SupportsController("3200", "{7E9521BF-BCF8-4E71-9D2C-6F6263A2E17A}")]
    [SupportsController("3210", "{FFAF06B7-64B6-4869-A178-13F0C56B79EA}")]
    [SupportsController("3220", "{B3C2E17B-48D4-417A-8D38-8A9FE4A9F097}")]
    [SupportsController("3300", "{F6EBA45E-1FFE-4A2D-AADC-2886B196F370}")]
    [SupportsController("3310", "{47FC0CDF-3D47-4135-A3D2-DCD104CA5726}")]
    [SupportsController("3500", "{B1E249DD-9B61-4A5F-984A-396A62269E62}")]
    [SupportsController("3510", "{7398EE72-8E84-4E04-A053-E378E395F9A4}")]
    [SupportsController("3520", "{14F5AAE4-B447-40CF-A7C9-D0021196A1E7}")]
    [SupportsController("3600", "{3FA6BA32-1A47-4EB8-A279-95173881C6D8}")]
    [SupportsController("3610", "{7D0990A1-7B92-4918-B519-453F2BE0D5F8}")]
    [SupportsController("3700", "{F9C16D31-4CD3-42FE-8F51-3C5FDA8267FE}")]
    [SupportsController("3710", "{4E6E99DE-E370-43F8-96FB-3447C25D7CE4}")]
    [SupportsController("3800", "{006A8528-C695-4B88-8F37-CB3A1140A626}")]
    [SupportsController("3810", "{D966F994-8888-46A7-84AE-A938E48707D5}")]
    [SupportsController("4000", "{41838DCD-EE3C-40D2-9947-856A6797ED37}")]
    [SupportsController("4010", "{616D9794-F43D-41A7-B174-93D0AF3BA4EC}")]
    [SupportsController("5176", "{47B98577-25CD-455d-A63E-27D86C6FF701}")]
    [SupportsController("5250", "{E35F0B4C-18A8-4118-ACB4-5CB1A6D6E0DE}")]
    [SupportsController("5260", "{F7023FDB-D793-4775-80A7-AF09805DF639}")]
    [SupportsController("5262", "{31E4D5A4-E3DD-4E30-8D7D-A86A8555A78A}")]
    [SupportsController("5270", "{9886CA73-36C3-4a0d-9051-ABD83D08A7CD}")]
    [SupportsController("5272", "{477C6C2B-5B70-410C-80E6-9A99548D2C99}")]
    [SupportsController("5274", "{DB3368B9-3BB1-447D-B976-AC91E206A5A4}")]
    [SupportsController("5276", "{A599A8BC-2A18-4a7c-98B0-72ADD55842CA}")]
    [SupportsController("5282", "{8E516293-7C8F-4AF2-B070-8764AC46B8C0}")]
    [SupportsController("5284", "{40E99B32-2C9F-431F-8D22-1F3C2ED19CD2}")]
    [SupportsController("6164", "{0D03118C-679D-4288-8CE1-4707FEF1C2EA}")]
    [SupportsController("6174", "{9461D930-0FEE-4471-91B4-2AAE26F4A069}")]
    [SupportsController("6184", "{AE700B60-205E-453E-9961-F9E1943A8C18}")]
    [SupportsController("6212", "{FEA17F58-ED77-481d-B02D-4237AE7F37B2}")]
    [SupportsController("6220", "{91E80044-4136-4d55-B988-6DD4BD548608}")]
    [SupportsController("6264", "{EF35021C-E3B4-4a40-B07C-1B29852D0170}")]
    [SupportsController("6274", "{506B1CBE-2EAF-4260-A9FC-B7AB90EA8570}")]
    [SupportsController("6284", "{89544ED9-043B-4F5B-B75B-7DDF0182600E}")]
    [SupportsController("6294", "{9DB7068D-857E-44C6-8868-F57835258873}")]
    public partial class DeviceHandler : DeviceHandlerBase
    {
        // SpeechMikeControl instance created by OnInitializeDriver. It is null until then and is
        // reset to null when setup throws; the enumeration, OnInitializeDevice, SetLED, SetMicLED
        // and HardwareLightsOffAll test it and do nothing while it is null.
        private SpeechMikeControl speechMikeDevice;

        // Set by HardwareIsAuthor and not cleared by any method here. When true, foot pedal
        // transport events map to B1 to B4, releases of function buttons are reported, and VEC_USB
        // events are filtered by session type.
        private bool isAuthor;

        // This is an iterator property, so none of its body runs until a caller enumerates it.
        // Each enumeration queries the control again for the current device count and details
        // instead of reusing earlier results.
        protected override IEnumerable<PhysicalDevice> DeviceEnumeration {
            get {
                // The null check runs at enumeration time, so a failed driver setup yields an
                // empty sequence instead of an exception.
                if (speechMikeDevice == null)
                    yield break;

                Logger.Debug("Enumerating devices");

                // NumberOfDevices is an indexed property read at index 0; a count of zero yields
                // no devices.
                int numberOfDevices = speechMikeDevice.NumberOfDevices[0];
                Logger.Debug("{0} device(s) found", numberOfDevices);

                for (int i = 0; i < numberOfDevices; ++i)
                {
                    // DeviceInfo is indexed by position, 0 to count minus 1, unlike
                    // DeviceInfoFromId elsewhere, which takes an instance id.
                    var info = speechMikeDevice.DeviceInfo[i];

                    string deviceName = info.DeviceTypeName;
                    // A device without a type name is named by its LFH number padded to four
                    // digits, e.g. LFH number 109 becomes "0109".
                    if (String.IsNullOrEmpty(deviceName))
                        deviceName = info.LFHNumber.ToString("D4");

                    Logger.Debug("Philips device {0} properties: Name={1}, LFH={2}, ProductID={3}, Firmware={4}", info.InstanceID, 
                        deviceName, info.LFHNumber, info.ProductID, info.FirmwareVersion);

                    // The name lookup is tried first. When it yields Guid.Empty the four-digit LFH
                    // number is tried, so a type name with no match but LFH 3500 can still resolve
                    // through "3500". If both fail, the device is still yielded with Guid.Empty.
                    var modelId = FindModelId(deviceName);
                    if (modelId == Guid.Empty)
                        modelId = FindModelId(info.LFHNumber.ToString("D4"));

                    Logger.Debug("Philips modelId:{0}", modelId);
                    // InstanceID becomes the device id, which later native events and LED calls
                    // pass back to the control.
                    yield return new PhysicalDevice(info.InstanceID, modelId, deviceName);
                }
            }
        }
        // Creates the control and brings it up in a fixed order: event handlers are attached, then
        // Initialize(false) runs, then Activate.
        protected override void OnInitializeDriver()
        {
            try
            {
                Logger.Debug("Initializing Philips device support");
                speechMikeDevice = new SpeechMikeControlClass();

                Logger.Debug("Registering native events");
                // Handlers are attached before Initialize and Activate, so any event raised while
                // those calls run already has a handler.
                RegisterNativeEvents();
                Logger.Debug("Initializing");
                speechMikeDevice.Initialize(false);

                Logger.Debug("Activating");
                speechMikeDevice.Activate();

                Logger.Debug("Finished initializing Philips device support.");
            }
            catch (Exception ex)
            {
                // Any failure leaves the field null, which turns enumeration and the null-checked
                // methods into no-ops. The exception is only logged at debug level and is not
                // rethrown, so the host continues without these devices.
                speechMikeDevice = null;
                Logger.Debug("Failed to intialise the Philips addin. Error: {0}", ex.Message);
                return;
            }
        }
        // Looks up the control's device info by the instance id stored in the PhysicalDevice and
        // registers its buttons; does nothing when the driver failed to start.
        protected override void OnInitializeDevice(PhysicalDevice device)
        {
            if (speechMikeDevice == null)
                return;

            // DeviceId is cast to int because DeviceInfoFromId is indexed by the int instance id.
            var info = speechMikeDevice.DeviceInfoFromId[(int)device.DeviceId];

            RegisterDeviceButtons(device, info);
        }
        // Registers the buttons for one device: eleven common buttons for every device, B1 to B4
        // only for foot pedals, and record only for ids outside a short exclusion list.
        private void RegisterDeviceButtons(PhysicalDevice device, ISpmDeviceInfo info)
        {
            // Every button is registered for all four event kinds, so held, pressed, up and down
            // can each be raised for it.
            const DeviceButtonEvent events = DeviceButtonEvent.ButtonHeld | DeviceButtonEvent.ButtonPressed |
                                             DeviceButtonEvent.ButtonUp | DeviceButtonEvent.ButtonDown;

            InitializeDeviceButton(device, BUTTON_PLAY, events);
            InitializeDeviceButton(device, BUTTON_FASTFORWARD, events);
            InitializeDeviceButton(device, BUTTON_REWIND, events);
            InitializeDeviceButton(device, BUTTON_STOP, events);
            InitializeDeviceButton(device, BUTTON_LEFT, events);
            InitializeDeviceButton(device, BUTTON_RIGHT, events);
            InitializeDeviceButton(device, BUTTON_F1, events);
            InitializeDeviceButton(device, BUTTON_F2, events);
            InitializeDeviceButton(device, BUTTON_F3, events);
            InitializeDeviceButton(device, BUTTON_F4, events);
            InitializeDeviceButton(device, BUTTON_INSTR, events);

            // Foot pedal detection uses the digits of the model name, e.g. a model name containing
            // 2330 also gets the four B buttons.
            if (IsFootpedal(device.ModelName))
            {
                InitializeDeviceButton(device, BUTTON_B1, events);
                InitializeDeviceButton(device, BUTTON_B2, events);
                InitializeDeviceButton(device, BUTTON_B3, events);
                InitializeDeviceButton(device, BUTTON_B4, events);
            }

            // Logs both the model name held by the PhysicalDevice and the type name and LFH number
            // reported by the control.
            Logger.Debug("Philips ModelName=" + device.ModelName + " DeviceTypeName=" + info.DeviceTypeName+ " LFHNumber=" + info.LFHNumber);

            // The LFH number is padded to four digits, e.g. 3500 becomes "3500" and 109 becomes
            // "0109", so it can be compared against the exclusion list below.
            string deviceId = info.LFHNumber.ToString("D4"); // the LFH number is the dictation device id
            

            //for mic LEDs based on https://www.lfh-systems.de/wp-content/uploads/2016/03/Philips_Migrationshinweise_LFH1_LFH2_EN_v1.7_06.2014.pdf 
            if (String.IsNullOrEmpty(deviceId)) // for models that dont use LFH Numbers
            {
                // The fallback takes the digits of the model name. GetSafeDeviceId returns 0 when
                // there are none, which formats as "0000".
                deviceId = GetSafeDeviceId(device.ModelName).ToString("D4"); // the LFH number is the dictation device id
            }
           
            // Ids 0109, 2305, 2330, 6212 and 6220 get no record button; any other id, including
            // "0000", registers it. E.g. LFH 3500 registers record and LFH 2330 does not.
            if (deviceId != "0109" && deviceId != "2305" && deviceId != "2330" && deviceId != "6212" && deviceId != "6220")
            {
                InitializeDeviceButton(device, BUTTON_RECORD, events);
            }
        }

        // Handles a native connect event. It builds a PhysicalDevice the same way
        // DeviceEnumeration does, using the name and then the LFH number to find the model id, and
        // raises OnDeviceConnected with it.
        private void OnPhilipsDeviceConnected(int deviceId)
        {
            Logger.Debug("Philips device connected with InstanceID: {0}", deviceId);

            var info = speechMikeDevice.DeviceInfoFromId[deviceId];

            string deviceName = info.DeviceTypeName;
            if (String.IsNullOrEmpty(deviceName))
                deviceName = info.LFHNumber.ToString("D4");

            Logger.Debug("Philips device {0} properties: Name={1}, LFH={2}, ProductID={3}, Firmware={4}", 
                deviceId, deviceName, info.LFHNumber, info.ProductID, info.FirmwareVersion);

            var modelId = FindModelId(deviceName);
            if (modelId == Guid.Empty)
                modelId = FindModelId(info.LFHNumber.ToString("D4"));

            Logger.Debug("Philips modelId:{0}", modelId);

            // The PhysicalDevice takes info.InstanceID, not the event argument, which matches the
            // ids the enumeration produces.
            var args = new ControllerDeviceConnectionEventArgs(new PhysicalDevice(info.InstanceID, modelId, deviceName));
            OnDeviceConnected(args);
        }
        
        // Handles a native disconnect by resolving the registered device for the id and raising
        // OnDeviceDisconnected.
        private void speechMikeDevice_SPMEventDeviceDisconnected(int deviceId)
        {
            Logger.Debug("Philips device with InstanceID {0} was disconnected", deviceId);
            // The device is looked up by the raw event id before the id 0 override below.
            PhysicalDevice device = (PhysicalDevice)FindDeviceById(deviceId);

            // For id 0 the first registered device replaces whatever the lookup returned. With
            // several devices, a disconnect reported on 0 is attributed to Devices[0].
            if (deviceId == 0) // sometimes, device 0 detects the disconnect
                device = Devices[0];

            // An id that matches no registered device throws InvalidOperationException out of this
            // handler.
            if (device == null)
                throw new InvalidOperationException("An event was fired by a device not registered in the DeviceHandler.");

            var args = new ControllerDeviceConnectionEventArgs(device);
            OnDeviceDisconnected(args);
        }

        // Translates native button events. Presses become OnButtonDown; releases become OnButtonUp
        // followed by OnButtonPressed, so a pressed event is raised only when the button is let
        // go. Event ids not listed in the switch are ignored.
        private void speechMikeDevice_SPMEventButton(int deviceId, spmControlDeviceEvent eventId)
        {
            if (deviceId == 0) // when using the pedal, device 0 is used for the device id
            {
                Logger.Debug("DeviceID is 0. Lets use the first device we can find registered in the device manager.");
                // Id 0 is replaced by the instance id of a device the control reports; with no
                // devices attached, the event is dropped.
                int numberOfDevices = speechMikeDevice.NumberOfDevices[0];
                Logger.Debug("{0} device(s) found", numberOfDevices);
                if (numberOfDevices == 0)
                    return;

                // Position 0 of DeviceInfo is used, so with several devices attached the event
                // goes to the first device listed.
                deviceId = speechMikeDevice.DeviceInfo[0].InstanceID;
                Logger.Debug("Button Click detected from a device with an instance id {0}.", deviceId);
            }

            // Lookup the device by its dictation id.
            var device =  (PhysicalDevice)FindDeviceById(deviceId);
            if (device == null)
                return; // should not happen, but it many cases it does!

            if (isAuthor && device.ModelName == "VEC_USB") // detect if this is an ICA station. fix for v3 fw5 SpeechMike 2.6
            {
                // In author mode a VEC_USB event is kept only when SESSIONNAME is unset or empty,
                // or when it starts with ICA or RDP after upper-casing. E.g. "rdp-tcp#3" passes
                // and "Console" is dropped.
                string sessionname = System.Environment.GetEnvironmentVariable("SESSIONNAME");
                if (!String.IsNullOrEmpty(sessionname)) {
                    sessionname = sessionname.ToUpper();
                    if (!sessionname.StartsWith("ICA") && !sessionname.StartsWith("RDP"))
                        return;
                }
            }

            // Computed once per event; together with isAuthor it decides every remapping below.
            bool isFootPedal = IsFootpedal(device.ModelName);
            Logger.Debug("Philips device event for ModelName={0}: deviceId={1} eventId={2} isFootPedal={3} isAuthor={4}", 
                device.ModelName, deviceId, eventId, isFootPedal, isAuthor);


            // For presses in author mode, a foot pedal's PlayStart1, FastForward1, Rewind1,
            // MenuTime1 and OnOffTWStop4 map to B2, B1, B3, B4 and B4. Otherwise they map to play,
            // fast forward, rewind, left and record.
            switch (eventId)
            {
                // Presses
                // Play
                case spmControlDeviceEvent.spmEventButtonPlayStart1: // VSTwo
                    if (isAuthor && isFootPedal)
                        OnButtonDown(device, BUTTON_B2);
                    else
                        OnButtonDown(device, BUTTON_PLAY);
                    break;


                // FF
                case spmControlDeviceEvent.spmEventButtonFastForward1:
                    if (isAuthor && isFootPedal)
                        OnButtonDown(device, BUTTON_B1);
                    else
                        OnButtonDown(device, BUTTON_FASTFORWARD);
                    break;


                case spmControlDeviceEvent.spmEventButtonRewind1:
                    if (isAuthor && isFootPedal)
                        OnButtonDown(device, BUTTON_B3);
                    else
                        OnButtonDown(device, BUTTON_REWIND);
                    break;


                // RW
                case spmControlDeviceEvent.spmEventButtonMenuTime1:
                    if (isAuthor && isFootPedal)
                        OnButtonDown(device, BUTTON_B4);
                    else
                        OnButtonDown(device, BUTTON_LEFT);
                    break;

                // F1
                case spmControlDeviceEvent.spmEventButtonEditF1B1:
                    // Presses of the function, select and dictate/command buttons always raise a
                    // down event, whatever the author mode or device type.
                    OnButtonDown(device, BUTTON_F1);
                    break;

                // F2
                case spmControlDeviceEvent.spmEventButtonIndexF2B2:
                    OnButtonDown(device, BUTTON_F2);
                    break;

                // F3
                case spmControlDeviceEvent.spmEventButtonMarkF3B3:
                    OnButtonDown(device, BUTTON_F3);
                    break;

                // F4
                case spmControlDeviceEvent.spmEventButtonF4B4:
                    OnButtonDown(device, BUTTON_F4);
                    break;

                // Select (RWD)
                case spmControlDeviceEvent.spmEventButtonMode1RW:
                    OnButtonDown(device, BUTTON_RIGHT);
                    break;

                // dictate/command
                case spmControlDeviceEvent.spmEventButtonMenuCmdDictOk:
                    OnButtonDown(device, BUTTON_INSTR);
                    break;


                // The second play source maps the same way as spmEventButtonPlayStart1.
                case spmControlDeviceEvent.spmEventButtonPlayStart2:
                    if (isAuthor && isFootPedal)
                        OnButtonDown(device, BUTTON_B2);
                    else
                        OnButtonDown(device, BUTTON_PLAY);
                    break;
                    // Record
                case spmControlDeviceEvent.spmEventButtonOnOffTWStop4:
                    // Record press. For an author's foot pedal it shares B4 with the MenuTime1
                    // press.
                    if (isAuthor && isFootPedal)
                        OnButtonDown(device, BUTTON_B4);
                    else
                        OnButtonDown(device, BUTTON_RECORD);
                    break;

                // OnOffTWStop1 is the stop press and OnOffTWStop3 further down is its release;
                // neither depends on author mode.
                case spmControlDeviceEvent.spmEventButtonOnOffTWStop1:
                    OnButtonDown(device, BUTTON_STOP);
                    break;

                // Releases:
                // Play
                case spmControlDeviceEvent.spmEventButtonPlayStop1:
                    // Each release raises up and then pressed, in that order, for the same button
                    // its press mapped to, so one physical press yields down, up and pressed.
                    if (isAuthor && isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_B2);
                        OnButtonPressed(device, BUTTON_B2);
                    }
                    else
                    {
                        OnButtonUp(device, BUTTON_PLAY);
                        OnButtonPressed(device, BUTTON_PLAY);
                    }
                    break;

                // FF
                case spmControlDeviceEvent.spmEventButtonFastForwardStop1:
                    if (isAuthor && isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_B1);
                        OnButtonPressed(device, BUTTON_B1);
                    }
                    else
                    {
                        OnButtonUp(device, BUTTON_FASTFORWARD);
                        OnButtonPressed(device, BUTTON_FASTFORWARD);
                    }
                    break;

                // RW
                case spmControlDeviceEvent.spmEventButtonRewindStop1:
                    if (isAuthor && isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_B3);
                        OnButtonPressed(device, BUTTON_B3);
                    }
                    else
                    {
                        OnButtonUp(device, BUTTON_REWIND);
                        OnButtonPressed(device, BUTTON_REWIND);
                    }
                    break;

                // F1
                case spmControlDeviceEvent.spmEventButtonEditF1B1Stop:
                    // Releases of F1 to F4, select and dictate/command are reported only in author
                    // mode on a non-pedal device. In every other case these buttons raise a down
                    // with no matching up or pressed.
                    if (isAuthor && !isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_F1);
                        OnButtonPressed(device, BUTTON_F1);
                    }
                    break;
                // F2
                case spmControlDeviceEvent.spmEventButtonIndexF2B2Stop:
                    if (isAuthor && !isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_F2);
                        OnButtonPressed(device, BUTTON_F2);
                    }
                    break;
                // F3
                case spmControlDeviceEvent.spmEventButtonMarkF3B3Stop:
                    if (isAuthor && !isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_F3);
                        OnButtonPressed(device, BUTTON_F3);
                    }
                    break;
                // F4
                case spmControlDeviceEvent.spmEventButtonF4B4Stop:
                    if (isAuthor && !isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_F4);
                        OnButtonPressed(device, BUTTON_F4);
                    }
                    break;

                // Select (RWD)
                case spmControlDeviceEvent.spmEventButtonMode1Stop:
                    if (isAuthor && !isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_RIGHT);
                        OnButtonPressed(device, BUTTON_RIGHT);
                    }
                    break;


                // RW
                case spmControlDeviceEvent.spmEventButtonMenuTime1Stop:
                    // The MenuTime1 release mirrors its press: B4 for an author's pedal, left
                    // otherwise.
                    if (isAuthor && isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_B4);
                        OnButtonPressed(device, BUTTON_B4);
                    }
                    else
                    {
                        OnButtonUp(device, BUTTON_LEFT);
                        OnButtonPressed(device, BUTTON_LEFT);
                    }
                    break;


                // dictate/command
                case spmControlDeviceEvent.spmEventButtonMenuCmdDictOkStop:
                    if (isAuthor && !isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_INSTR);
                        OnButtonPressed(device, BUTTON_INSTR);
                    }
                    break;


                case spmControlDeviceEvent.spmEventButtonPlayStop2:
                    if (isAuthor && isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_B2);
                        OnButtonPressed(device, BUTTON_B2);
                    }
                    else
                    {
                        OnButtonUp(device, BUTTON_PLAY);
                        OnButtonPressed(device, BUTTON_PLAY);
                    }
                    break;


                // Record
                case spmControlDeviceEvent.spmEventButtonOnOffTWStop2:
                    // OnOffTWStop2 releases the button pressed through OnOffTWStop4 and maps to B4
                    // or record the same way.
                    if (isAuthor && isFootPedal)
                    {
                        OnButtonUp(device, BUTTON_B4);
                        OnButtonPressed(device, BUTTON_B4);
                    }
                    else
                    {
                        OnButtonUp(device, BUTTON_RECORD);
                        OnButtonPressed(device, BUTTON_RECORD);
                    }
                    break;

                case spmControlDeviceEvent.spmEventButtonOnOffTWStop3:
                    OnButtonUp(device, BUTTON_STOP);
                    OnButtonPressed(device, BUTTON_STOP);
                    break;
            }
        }

        // Sets one LED on the device by instance id, casting the int color and state to the
        // control's enums. It does nothing without a driver and swallows any exception, including
        // a failed cast of dev to PhysicalDevice.
        private void SetLED(IPhysicalDevice dev, int index, int color, int state)
        {
            try
            {
                if (speechMikeDevice == null)
                    return;

                // another condition to check. since device events are cached this could be a dead device.
                var device = (PhysicalDevice)dev;
                speechMikeDevice.SetLED((int)device.DeviceId, index, (spmLEDColor)color, (spmLEDState)state);
            }
            catch
            {
            }
        }

        /// <remarks>Sets MicLEDs for SMP 6000 models.</remarks>
        /// <see cref="https://www.lfh-systems.de/wp-content/uploads/2016/03/Philips_Migrationshinweise_LFH1_LFH2_EN_v1.7_06.2014.pdf"/>
        private void SetMicLED(IPhysicalDevice dev, int LED)
        {
            // Maps an mciState to writes on LED 1 and LED 2. Models 6264, 9490, 6275 and, for most
            // states, 6295 get a single blue write. Other models get several writes that turn
            // competing colors off alongside setting the wanted one. States with no case here,
            // such as play or command, change nothing.
            try
            {
                if (speechMikeDevice == null)
                    return;

                // Takes the digits of the model name, e.g. a name containing 6264 yields 6264. A
                // name with no digits yields 0 and takes the multi-write branches.
                int modelId = GetSafeDeviceId(dev.ModelName); //same value as SpeechMikeLib.dll .. devices not in dll need to be added here

                Logger.Debug("SetMicLED ModelName=" + dev.ModelName + " modelId=" + modelId);

                var device = (PhysicalDevice)dev;
                // LED is cast to the private mciState enum, so callers pass its numeric values,
                // e.g. 6 for MCI_STATE_RECORD_INSERT.
                switch ((mciState)LED)
                {
                    case mciState.MCI_STATE_STOP:
                        // Stop turns blue LED 1 off for the single-write models, and turns every
                        // listed color on LEDs 1 and 2 off for the rest.
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);                                   
                        }
                        else
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedRed, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedRed, spmLEDState.spmLedOff);
                        }
                        break;
                    // Insert standby lights LED 1 steadily, blue or green depending on the model;
                    // the multi-write models also blink green on LED 2.
                    case mciState.MCI_STATE_RECSTBY_INSERT:
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOn);
                        }
                        else
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOn);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedGreen, spmLEDState.spmLedBlink);
                        }
                        break;
                    // Insert recording blinks blue on LED 2 for the single-write models and blinks
                    // green on both LEDs for the others.
                    case mciState.MCI_STATE_RECORD_INSERT:
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink);                            
                        }
                        else
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedBlink);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedGreen, spmLEDState.spmLedBlink);
                        }
                        break;
                    case mciState.MCI_STATE_RECSTBY_OVERWRITE:
                        // The overwrite states leave 6295 out of the single-write group, so in
                        // standby that model takes the multi-write branch.
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOn);                          
                        }
                        else
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOn);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink);
                        }
                        break;
                    case mciState.MCI_STATE_RECORD_OVERWRITE:
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink);
                        }
                        else
                        {
                            // 6295 is excluded here as well, so overwrite recording writes no LED
                            // on that model.
                            if (modelId != 6295)
                            {
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink);
                                speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                                speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink);
                            }
                                
                        }
                        break;
                    case mciState.MCI_STATE_FFWD:
                        // Fast forward changes LEDs only on 6295, where it blinks blue on LED 1.
                        if (modelId == 6295)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink);                           
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        // Classifies a model as a foot pedal by the digits of its name, e.g. "LFH2330" gives
        // "2330" and returns true. The model name must not be null, since Regex.Replace rejects
        // null input.
        private bool IsFootpedal(String modelName)
        {
            // The digits are kept as a string, so leading zeros survive and "0109" matches its
            // case.
            string modelId = Regex.Replace(modelName, @"[^0-9]", ""); //same value as SpeechMikeLib.dll .. devices not in dll need to be added here

            Logger.Debug("IsFootpedal modelName=" + modelName+ " modelId=" + modelId);

            switch (modelId)
            {
                case "0109":
                case "0210":
                case "2210":
                case "2300":
                case "2305":
                case "2310":
                case "2320":
                case "2330":
                case "6220":
                    return true;
            }

            // VEC_USB has no digits, so it is matched by its full name after the digit switch
            // fails.
            if (modelName == "VEC_USB")
                return true;

            return false;

        }

        #region HardwareMethods

        // Author mode lasts for the life of this handler; no method here turns it off.
        public override void HardwareIsAuthor()
        {
            isAuthor = true;
        }

        // This does not always turn the LEDs off. With record standby on, it shows the standby
        // state for insert or overwrite; only without standby do the LEDs go to the stop state.
        public override void HardwareLightsOff(IPhysicalDevice device, bool recordStandby, bool recordInsert)
        {
            if (recordStandby)
            {
                if (recordInsert)
                    SetMicLED(device, (int)mciState.MCI_STATE_RECSTBY_INSERT);
                else
                    SetMicLED(device, (int)mciState.MCI_STATE_RECSTBY_OVERWRITE);
            }
            else
            {
                SetMicLED(device, (int)mciState.MCI_STATE_STOP);
            }
        }

        // Turns off blue, red and green on LED indices 0 to 6, which is 21 writes. One try wraps
        // the whole loop, so the first failure silently skips the remaining writes.
        public override void HardwareLightsOffAll(IPhysicalDevice dev)
        {
            if (speechMikeDevice == null)
                return;

            try
            {
                // A failed cast is caught below like any failed write.
                var device = (PhysicalDevice)dev;

                for (int i = 0; i < 7; i++)
                {
                    speechMikeDevice.SetLED((int)device.DeviceId, i, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                    speechMikeDevice.SetLED((int)device.DeviceId, i, spmLEDColor.spmLedRed, spmLEDState.spmLedOff);
                    speechMikeDevice.SetLED((int)device.DeviceId, i, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                }
            }
            catch
            {
            }
        }
        // Forwards the state to SetMicLED unchanged. Fast forward, rewind and any int outside the
        // listed states change nothing. Forwarded states with no case in SetMicLED, such as play,
        // also end with no LED write.
        public override void HardwareLightsOn(IPhysicalDevice device, int state)
        {
            switch ((mciState)state)
            {
                case mciState.MCI_STATE_STOP:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_PLAY:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_VOR_STOP:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_RECORD_INSERT:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_RECORD_OVERWRITE:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_RECSTBY_INSERT:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_RECSTBY_OVERWRITE:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_CMD:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_CMD_STBY:
                    SetMicLED(device, state);
                    break;
                case mciState.MCI_STATE_FFWD:
                    break;
                case mciState.MCI_STATE_FRWD:
                    break;
            }
        }

        // While recording, delegates to HardwareLightsOn with the insert or overwrite recording
        // state. Otherwise it writes LED 2 directly for the mode, and writes LED 1 too only when
        // record standby is on. All exceptions are swallowed.
        public override void HardwareRecordInsert(IPhysicalDevice dev, bool recordingNow, bool recordStandby, bool recordInsert)
        {
            try
            {
                int modelId = GetSafeDeviceId(dev.ModelName); //same value as SpeechMikeLib.dll .. devices not in dll need to be added here

                Logger.Debug("HardwareRecordInsert ModelName=" + dev.ModelName + " modelId=" + modelId);

                var device = (PhysicalDevice)dev;
                if (recordInsert)
                {
                    if (recordingNow)
                    {
                        this.HardwareLightsOn(dev, (int)mciState.MCI_STATE_RECORD_INSERT);
                    }
                    else
                    {
                        // When insert mode is not recording, single-write models turn blue LED 2
                        // off; the others turn it off and blink green.
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                        }
                        else
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedGreen, spmLEDState.spmLedBlink);
                        }
                        // Standby also lights LED 1 with steady green.
                        if (recordStandby)
                        {
                            if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                            {
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOn);
                            }
                            else
                            {
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOn);
                            }                      
                        }
                    }
                }
                else
                {
                    if (recordingNow)
                    {
                        this.HardwareLightsOn(dev, (int)mciState.MCI_STATE_RECORD_OVERWRITE);
                    }
                    else
                    {
                        // When overwrite mode is not recording, the multi-write models blink blue
                        // on LED 2 where insert mode blinks green, and standby lights LED 1 blue
                        // instead of green.
                        if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedOff);
                        }
                        else
                        {
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                            speechMikeDevice.SetLED((int)device.DeviceId, 2, spmLEDColor.spmLedBlue, spmLEDState.spmLedBlink); // VST One spmLedGreen blinks!
                        }
                        if (recordStandby)
                        {
                            if (modelId == 6264 || modelId == 9490 || modelId == 6275 || modelId == 6295)
                            {
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOn);
                            }
                            else
                            {
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedGreen, spmLEDState.spmLedOff);
                                speechMikeDevice.SetLED((int)device.DeviceId, 1, spmLEDColor.spmLedBlue, spmLEDState.spmLedOn);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public override void HardwareSetDeviceSettings(Boolean toggleButtons, Boolean beepSound, Boolean buttonClick, int microphoneSetting)
        {
            //do nothing for philips
        }

        // Sets the control's barcode mode for the device's instance id to active or inactive
        // according to turnOn, then reads it back for the log. It skips model names without digits
        // (id 0) and foot pedals. Unlike the LED methods, it logs failures as errors.
        public override void HardwareBarcodeScanning(IPhysicalDevice device, Boolean turnOn)
        {
            try
            {
                int modelId = GetSafeDeviceId(device.ModelName); //same value as SpeechMikeLib.dll .. devices not in dll need to be added here
                Logger.Debug("HardwareBarcodeScanning turnOn=" + turnOn + " ModelName" + device.ModelName + " modelId=" + modelId);

                // E.g. VEC_USB gives 0 and returns here before the foot pedal check.
                if (modelId == 0)
                    return;

                bool isFootPedal = IsFootpedal(device.ModelName);
                Logger.Debug("HardwareBarcodeScanning isFootPedal=" + isFootPedal);

                if (!isFootPedal)
                {
                    spmBarcodeMode spmBarcodeMode;
                    if (turnOn)
                    {
                        spmBarcodeMode = spmBarcodeMode.spmBarcodeModeActive;
                    }
                    else
                    {
                        spmBarcodeMode = spmBarcodeMode.spmBarcodeModeInactive;
                    }

                    // The mode is applied to the instance of the device that was passed in.
                    int instanceId = (int)((PhysicalDevice)device).DeviceId;

                    Logger.Debug("HardwareBarcodeScanning InstanceId="+instanceId + " spmBarcodeMode=" + spmBarcodeMode);

                    // BarcodeMode is an indexed property keyed by instance id; the read-back on
                    // the next lines logs the value the control now reports.
                    speechMikeDevice.BarcodeMode[instanceId] = spmBarcodeMode;

                    Logger.Debug("HardwareBarcodeScanning BarcodeMode=" + speechMikeDevice.BarcodeMode[instanceId]);

                }
            }
            catch (Exception ex)
            {
                Logger.Error("HardwareBarcodeScanning Error="+ex);
            }
        }

        // Returns an empty string without asking the control for any scan.
        public override String HardwareDoBarcodeScan()
        {
            return "";
        }
        #endregion

        // Extracts the digits of data's string form as an int, e.g. "SMP 3700" gives 3700. Digit
        // groups are joined, so "LFH 3500 v2" gives 35002. Returns 0 for null or blank input, for
        // text without digits such as "VEC_USB" (int.Parse("") throws), and for digit runs too
        // long for an int.
        private int GetSafeDeviceId(object data)
        {
            if (IsEmpty(data) == false)
            {
                string str = data.ToString();
                str = Regex.Replace(str, @"[^0-9]", "");
                try
                {
                    return int.Parse(str);
                }
                catch
                {
                    return 0;
                }
            }
            return 0;
        }
        //Checks The Given Object For Empty Or Null
        private bool IsEmpty(Object data)
        {
            // Text that is only whitespace counts as empty, just like null.
            if (data == null)
                return true;

            string str = data.ToString();
            if (str.Trim() == String.Empty)
                return true;
            return false;
        }

        // LED states passed as plain ints to HardwareLightsOn and SetMicLED and used by the other
        // LED methods. Because HardwareLightsOn takes an int, the numbers 1 to 11, not the names,
        // are what callers send.
        private enum mciState
        {
            MCI_STATE_STOP = 1,
            MCI_STATE_PLAY = 2,
            MCI_STATE_FFWD = 3,
            MCI_STATE_FRWD = 4,
            MCI_STATE_VOR_STOP = 5,
            MCI_STATE_RECORD_INSERT = 6,
            MCI_STATE_RECORD_OVERWRITE = 7,
            MCI_STATE_RECSTBY_INSERT = 8,
            MCI_STATE_RECSTBY_OVERWRITE = 9,
            MCI_STATE_CMD = 10,
            MCI_STATE_CMD_STBY = 11
        }
    }

    
}
