/*
 * Connects Olympus dictation hardware, reached through the OlyAudComLib COM device manager, to the
 * application's generic controller handling. DeviceEnumeration reports each connected unit as a
 * PhysicalDevice, and OnInitializeDevice registers the standard, function and, for foot pedals,
 * B1–B4 buttons on it. COM button callbacks are queued and replayed one at a time on a pool
 * thread. OnButtonNotify turns each replayed notification into down, up and pressed events for one
 * device, with special remapping for foot pedals in author mode and for the DR-2000. Button
 * handling and HardwareSetDeviceSettings both do nothing until usingRMDevice is true and
 * devHandles has entries, and the settings push also needs HardwareIsAuthor to have been called.
 */
using OlyAudComLib;
using System;
using System.Collections.Generic;
using Drabetia.Client.Services.Composition;
using System.Diagnostics;
using Drabetia.Client.Services.InputDevice;
using Drabetia.Client.Services;
using System.Runtime.InteropServices;
using DrabeTia.Client.InputDevice.Handler;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.InputDevice.Olympus
{

    // Each SupportsController attribute pairs a model name with an id. The seven names that
    // IsFootpedal tests are in this list, so a new pedal model must be added in both places.
    [Drabetia.Client.Services.Composition.AddIn("Olympus RM Devices", typeof(IControllerHandler), Version = "0.1.0.0", Publisher = "Drabetia Inc. Ltd.", Description = "The device handler for Olympus RM devices.")]
    [SupportsController("FootSwitch RS Series", "{3F949775-38FC-4F93-BD7D-0AAFFCF9F40F}")]
    [SupportsController("RS28", "{31B6E66D-A9D5-4F6A-B860-96667573155D}")]
    [SupportsController("RS28H", "{9E7C434A-3CB5-49AC-BD00-DA5DFC1BCC77}")]
    [SupportsController("RS31", "{A63CBA05-E369-4B38-87DE-7A4B2C152C67}")]
    [SupportsController("RS31H", "{A779161B-0BCE-4408-997D-90226297DD49}")]
    [SupportsController("RS32", "{AA010A6D-78E1-4BE9-87AB-3D7F528A8DAE}")]
    [SupportsController("RS32H", "{95A89C18-52FC-4F11-B4EB-1E4E6363EFA2}")]
    [SupportsController("DR-1000", "{85973296-01AE-4E8E-83FD-6D4101B03D8B}")]
    [SupportsController("DR-1200", "{F5CC6290-3525-404B-A390-D66FFADF96B9}")]
    [SupportsController("DR-2000", "{6092F68C-4B43-4631-A3EF-6526A6700B30}")]
    [SupportsController("DR-2100", "{003AE81F-8557-4C91-A144-9115542E885B}")]
    [SupportsController("DR-2200", "{180ABEC5-26CF-4A6B-9C71-AD38043AC521}")]
    [SupportsController("DR-2300", "{8CE63B01-5D24-4428-9D0A-E82E01832EC2}")]
    [SupportsController("DS-2300", "{CD47C887-7EE0-45E7-87A9-F9C78A453AA9}")]
    [SupportsController("DS-2400", "{C336150C-8901-4A70-A594-67334F084C50}")]
    [SupportsController("DS-2800", "{8465A000-478E-4017-9940-BD73615999AC}")]
    [SupportsController("DS-3300", "{9805A8EF-133A-4C1B-B069-72CA475FC0AB}")]
    [SupportsController("DS-3400", "{8513A448-0F27-43BF-A3C8-0464D24E3720}")]
    [SupportsController("DS-3500", "{95968CE8-0680-4E82-8BEF-740D0390EE7C}")]
    [SupportsController("DS-4000", "{6D997D46-64D4-466D-8AC8-258D9AC0B964}")]
    [SupportsController("DS-5000", "{BB21A110-7F38-472B-B983-9EEE14C02D13}")]
    [SupportsController("DS5000ID", "{7D2AE269-E26B-4CBB-B56A-88968BEE32E6}")]
    [SupportsController("DS-7000", "{00AC35B7-ED21-42AA-8F6C-00A79EF59C4A}")]
    [SupportsController("DS-9000", "{6FDA5AEE-3476-46C2-88E2-DF19325F559D}")]
    [SupportsController("DS-9500", "{1B4E65D0-DD0E-40F1-8068-C89A8C588D80}")]
    [SupportsController("RM-4000P", "{CC53FAF9-A660-46D2-B604-1A65C06C129B}")]
    [SupportsController("RM-4010P", "{7C482DF5-6230-4667-AB5B-4ABB528F1F90}")]
    [SupportsController("RM-4015P", "{CC080E93-A636-4000-8AA8-8D1D4BF9FBE0}")]
    [SupportsController("RM-4100S", "{910EB047-4625-4223-9B1D-CCD4241DE48B}")]
    [SupportsController("RM-4110S", "{D475E922-FC0E-4256-B546-98E0C2068F4F}")]
    public partial class RMDeviceHandler : DrabeTia.Client.InputDevice.Handler.DeviceHandlerBase
    {
        // Set only by HardwareIsAuthor and never cleared here. When true, pedal buttons map to
        // B1–B4 and settings may be pushed to the hardware.
        private bool               isAuthor;
        // Must be true before either button notifications or HardwareSetDeviceSettings do
        // anything.
        private bool               usingRMDevice;
        // Device handles. Button events always go to the device for the first entry, while
        // settings are written to every entry.
        private List<uint>         devHandles                 = new List<uint>();
        // The button from the previous handled notification. The DR-2000 logic reads it to
        // synthesize up and pressed events for Play and Record.
        private IDeviceButton lastButtonPressed;
        private delegate void ButtonWork();
        // Guards both buttonQueue and buttonWorkerRunning. The flag is true from the moment a
        // drain is scheduled until the drainer finds the queue empty, so at most one drainer
        // exists at a time.
        private readonly object buttonQueueLock = new object();
        private readonly Queue<ButtonWork> buttonQueue = new Queue<ButtonWork>();
        private bool buttonWorkerRunning;
        private OADevice device;
        // Created with the handler. It serves both enumeration by index and lookup by handle in
        // HardwareSetDeviceSettings.
        private OADeviceManager deviceManager = new OADeviceManager();

        // Only logs. The device manager and the handles are not released here.
        protected override void OnDispose()
        {
            Logger.Debug("DeviceManagerProxy OnDispose called");
        }

        // Registers the button set for the given device, including the pedal-only buttons when its
        // model is a foot pedal.
        protected override void OnInitializeDevice(PhysicalDevice device)
        {
            Logger.Debug("Olympus OnInitializeDevice");

            //Finish initializing the device and map buttons
            RegisterDeviceButtons(device);
        }

        // Has the same signature as deviceManager_OnDeviceNotify, so the notification can be
        // forwarded through BeginInvoke unchanged.
        private delegate void DeviceNotifyDelegate(oaDeviceEvent eventType, uint deviceHandle);

        // A lazy iterator, so the COM manager is queried only when the sequence is enumerated, and
        // again on every enumeration. Each unit's COM handle becomes the PhysicalDevice id. For
        // example, a DeviceCount of 2 yields devices for indexes 0 and 1, in that order.
        protected override IEnumerable<PhysicalDevice> DeviceEnumeration
        {
            get
            {
                Logger.Debug("DeviceEnumeration Olympus RM devices");

                uint numDevices = deviceManager.DeviceCount;
                Logger.Debug("RM Devices DeviceEnumeration DeviceCount=" + numDevices);
                if (numDevices == 0)
                {
                    yield break;
                }

                for (uint i = 0; i < numDevices; ++i)
                {
                    IOADevice device = deviceManager.GetDeviceByIndex(i);
                    string deviceProductName = device.DeviceName;
                    uint handle = device.Handle;

                    // The product name reported by the device drives the model id lookup and is
                    // also passed as the third PhysicalDevice argument.
                    Guid modelId = FindModelId(deviceProductName);

                    Logger.Debug("RM Devices deviceProductName=" + deviceProductName + " modelId=" + modelId);
                    yield return new PhysicalDevice(handle, modelId, deviceProductName);
                }

                yield break;
            }
        }

        /// <summary>
        /// Get references to the device buttons, clear the fields and register the
        /// device button events.
        /// </summary>
        /// <param name="device"></param>
        private void RegisterDeviceButtons(PhysicalDevice device)
        {
            //Register the standard buttons we use across all input devices here.
            InitializeDeviceButton(device, BUTTON_PLAY, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_FASTFORWARD, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_REWIND, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_STOP, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_RECORD, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_NEW, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_INDEX, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_INSERT, DeviceButtonEvent.PressReleaseHold);

            //Register the custom buttons that the device has. Registration is on a device basis.
            InitializeDeviceButton(device, BUTTON_F1, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_F2, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_F3, DeviceButtonEvent.PressReleaseHold);
            InitializeDeviceButton(device, BUTTON_F4, DeviceButtonEvent.PressReleaseHold);

            //Register the custom buttons that the device has. Registration is on a device basis.
            if (IsFootpedal(device.ModelName))
            {
                // B1–B4 exist only on foot pedal models. These are the only buttons OnButtonNotify
                // maps pedal presses to in author mode.
                InitializeDeviceButton(device, BUTTON_B1, DeviceButtonEvent.PressReleaseHold);
                InitializeDeviceButton(device, BUTTON_B2, DeviceButtonEvent.PressReleaseHold);
                InitializeDeviceButton(device, BUTTON_B3, DeviceButtonEvent.PressReleaseHold);
                InitializeDeviceButton(device, BUTTON_B4, DeviceButtonEvent.PressReleaseHold);
            }
        }

        // Each device notification gets its own asynchronous call, so unlike button notifications,
        // two device notifications may run at the same time.
        private void deviceManager_OnDeviceNotify(oaDeviceEvent eventType, uint deviceHandle)
        {
            DeviceNotifyDelegate asyncCall = new DeviceNotifyDelegate(OnDeviceNotify);
            // OnDeviceNotify runs on a pool thread, and DeviceNotifyCallback ends the call.
            IAsyncResult result = asyncCall.BeginInvoke(eventType, deviceHandle, new AsyncCallback(DeviceNotifyCallback), asyncCall);
        }

        // EndInvoke completes the asynchronous call. Any exception that OnDeviceNotify threw is
        // rethrown here, on the callback's pool thread.
        private static void DeviceNotifyCallback(IAsyncResult ar)
        {
            DeviceNotifyDelegate del = (DeviceNotifyDelegate)ar.AsyncState;
            del.EndInvoke(ar);
        }

        // Notifications are queued and handled one at a time on a thread-pool thread so the COM
        // callback returns at once, while handlers still run in the order of the notifications.
        private void device_OnButtonNotify(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent)
        {
            // The item is enqueued and the flag is tested under one lock. Suppose three
            // notifications arrive quickly: the first sets the flag and schedules one drainer, the
            // next two only enqueue, and that drainer handles all three in arrival order.
            lock (buttonQueueLock)
            {
                buttonQueue.Enqueue(delegate { OnButtonNotify(buttonID, functionID, buttonEvent); });
                if (buttonWorkerRunning)
                {
                    return;
                }
                // The flag is set inside the lock, before the worker is queued. A second callback
                // arriving before the worker starts therefore sees it and does not schedule
                // another drainer.
                buttonWorkerRunning = true;
            }
            System.Threading.ThreadPool.QueueUserWorkItem(DrainButtonQueue);
        }

        // Takes one item per lock and runs it outside the lock, so COM callbacks can keep
        // enqueueing while a handler runs. The flag is cleared under the same lock as the empty
        // check, so an item enqueued just after that check schedules a fresh drainer.
        private void DrainButtonQueue(object state)
        {
            while (true)
            {
                ButtonWork work;
                lock (buttonQueueLock)
                {
                    if (buttonQueue.Count == 0)
                    {
                        buttonWorkerRunning = false;
                        return;
                    }
                    work = buttonQueue.Dequeue();
                }
                work();
            }
        }

        // Bound to either OnButtonDown or OnButtonUp, depending on the event type.
        private delegate void ButtonHandler(PhysicalDevice device, IDeviceButton button);
        private void OnButtonNotify(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent)
        {
            // Notifications that arrive before the handler is active, or with no devices, are
            // dropped without updating lastButtonPressed.
            if (!usingRMDevice || devHandles.Count == 0 || Devices.Count == 0)
            {
                return;
            }

            // Only the first handle is used. The `as` cast yields null when the lookup returns
            // anything other than a PhysicalDevice, and the first known device is then used
            // instead.
            PhysicalDevice device = FindDeviceById(devHandles[0]) as PhysicalDevice;
            if (device == null)
            {
                device = Devices[0];
            }

            Logger.Debug("RMDevices OnButtonNotify buttonID=" + buttonID + " buttonEvent=" + buttonEvent);
            bool footpedal = IsFootpedal(device.ModelName);
            ButtonHandler buttonHandler;
            // Every case that breaks out of the switch assigns a button, so this starting value is
            // never used for an event.
            IDeviceButton button = BUTTON_STOP;
            switch (buttonID)
            {
                case oaButtonID.OA_BUTTONID_STOP:
                    button = BUTTON_STOP;
                    break;
                // In author mode on a foot pedal, the remapping is: FS_TOP and REC become B4,
                // FS_LISTEN becomes B3, REW, REV and FS_REW become B1, and FF and FS_FF become B2.
                // Otherwise they map to the transport buttons. For example, FS_FF gives B2 for an
                // author on an RS28, and FASTFORWARD otherwise.
                case oaButtonID.OA_BUTTONID_FS_TOP:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B4;
                    }
                    else
                    {
                        button = BUTTON_RECORD;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_FS_LISTEN:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B3;
                    }
                    else
                    {
                        button = BUTTON_PLAY;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_PLAY:
                    button = BUTTON_PLAY;
                    break;
                case oaButtonID.OA_BUTTONID_REC:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B4;
                    }
                    else
                    {
                        button = BUTTON_RECORD;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_INSERT:
                    button = BUTTON_INSERT;
                    break;
                case oaButtonID.OA_BUTTONID_REW:
                case oaButtonID.OA_BUTTONID_REV:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B1;
                    }
                    else
                    {
                        button = BUTTON_REWIND;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_FF:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B2;
                    }
                    else
                    {
                        button = BUTTON_FASTFORWARD;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_FS_REW:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B1;
                    }
                    else
                    {
                        button = BUTTON_REWIND;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_FS_FF:
                    if (isAuthor && footpedal)
                    {
                        button = BUTTON_B2;
                    }
                    else
                    {
                        button = BUTTON_FASTFORWARD;
                    }
                    break;
                case oaButtonID.OA_BUTTONID_ERASE:
                    button = BUTTON_ERASE;
                    break;
                case oaButtonID.OA_BUTTONID_INDEX:
                    button = BUTTON_INDEX;
                    break;
                case oaButtonID.OA_BUTTONID_MENU:
                    button = BUTTON_MENU;
                    break;
                case oaButtonID.OA_BUTTONID_NEW:
                    button = BUTTON_NEW;
                    break;
                // Folder, the ids listed below and any unknown id produce no event and leave
                // lastButtonPressed unchanged.
                case oaButtonID.OA_BUTTONID_FOLDER:
                    return;
                case oaButtonID.OA_BUTTONID_FUNC_A:
                    button = BUTTON_F1;
                    break;
                case oaButtonID.OA_BUTTONID_FUNC_B:
                    button = BUTTON_F2;
                    break;
                case oaButtonID.OA_BUTTONID_FUNC_C:
                    button = BUTTON_F3;
                    break;
                case oaButtonID.OA_BUTTONID_FUNC_D:
                    button = BUTTON_F4;
                    break;
                case oaButtonID.OA_BUTTONID_FUNC_E:
                    button = BUTTON_F5;
                    break;
                case oaButtonID.OA_BUTTONID_DISPLAY:
                case oaButtonID.OA_BUTTONID_VOLUMEDOWN:
                case oaButtonID.OA_BUTTONID_VOLUMEUP:
                case oaButtonID.OA_BUTTONID_MOUSE_L:
                case oaButtonID.OA_BUTTONID_MOUSE_R:
                case oaButtonID.OA_BUTTONID_FUNC_F:
                case oaButtonID.OA_BUTTONID_FUNC_G:
                case oaButtonID.OA_BUTTONID_FUNC_H:
                case oaButtonID.OA_BUTTONID_MOUSE_C:
                    return;
                default:
                    return;
            }
            // A push raises only a down event. A release raises an up event followed by a pressed
            // event. Any other event value returns without raising anything.
            switch (buttonEvent)
            {
                case oaButtonEvent.OA_EVENT_BUTTON_PUSH:
                    buttonHandler = OnButtonDown;
                    break;
                case oaButtonEvent.OA_EVENT_BUTTON_RELEASE:
                    buttonHandler = OnButtonUp;
                    // A DR-2000 release for a button not currently held is dropped before
                    // lastButtonPressed is updated.
                    if ((device.ModelName == "DR-2000") && !device.IsDepressed(button))
                    {
                        // Debounce the duplicate release event.
                        Logger.Debug("DR-2000 ignore button up");
                        return;
                    }
                    break;
                default:
                    return;
            }
            buttonHandler(device, button);
            if (buttonHandler == OnButtonUp)
            {
                // The pressed event always comes after the up event, so a full click is reported
                // only on release.
                OnButtonPressed(device, button);
            }

            // The DR-2000 fires an extra STOP button notification whenever Record or Play is pressed to stop the
            // device. The extra event prevents the handler from knowing whether the button is actually being held
            // or just changing state.  It needs some extra logic to simulate a ButtonPressed/ButtonUp event for
            // the Play and Record buttons.
            if (device.ModelName == "DR-2000" && button == BUTTON_STOP) {
                // Suppose Play is pushed on a DR-2000, then the device's STOP push arrives. STOP
                // gets its down event, and Play then gets up and pressed events. lastButtonPressed
                // becomes STOP, so the later STOP release synthesizes nothing more.
                if (lastButtonPressed == BUTTON_RECORD || lastButtonPressed == BUTTON_PLAY) {
                    Logger.Debug("DR-2000 add buttonUp and buttonPressed events lastButtonPressed=" + lastButtonPressed);
                    OnButtonUp(device, lastButtonPressed);
                    OnButtonPressed(device, lastButtonPressed);
                }
            }
            // Recorded for every handled push and release, not only for presses.
            lastButtonPressed = button;
        }

        // Matches exact, case-sensitive model names. Any other name, including null, counts as not
        // a pedal.
        private bool IsFootpedal(string modelName)
        {
            switch (modelName)
            {
                case "FootSwitch RS Series":
                    return true;
                case "RS28":
                    return true;
                case "RS28H":
                    return true;
                case "RS31":
                    return true;
                case "RS31H":
                    return true;
                case "RS32":
                    return true;
                case "RS32H":
                    return true;
                default:
                    return false;
            }
        }


        // One-way switch. Nothing here turns author mode back off.
        public override void HardwareIsAuthor()
        {
            isAuthor = true;
        }


        // toggleButtons is only logged. Each device is handled inside its own try block, so a
        // failure on one device is logged and the loop moves on to the next handle.
        public override void HardwareSetDeviceSettings(bool toggleButtons, bool beepSound, bool buttonClick, int microphoneSetting)
        {
            Logger.Debug("HardwareSetDeviceSettings Olympus toggleButtons=" + toggleButtons + " beepSound=" + beepSound + " buttonClick=" + buttonClick + " microphoneSetting=" + microphoneSetting);

            if (!usingRMDevice || devHandles.Count == 0 || !isAuthor)
            {
                return;
            }

            for (int i = 0; i < devHandles.Count; i++)
            {
                try
                {
                    IOADevice device = deviceManager.GetDevice(devHandles[i]);

                    // Only RM and DVR device types take these settings. Handles the manager no
                    // longer resolves are skipped.
                    if (device == null || (device.DeviceType != oaDeviceType.OA_DEVICE_RM && device.DeviceType != oaDeviceType.OA_DEVICE_DVR))
                    {
                        continue;
                    }

                    // An explicit cast of a COM object to an interface it does not implement
                    // throws InvalidCastException rather than returning null. The outer catch then
                    // logs it and moves to the next device.
                    IOARmDevice2 rmdevice = (IOARmDevice2)device;
                    if (rmdevice == null)
                        continue;

                    IntPtr rmSettings2Ptr = IntPtr.Zero;
                    // The settings interface is requested by IID as a raw pointer. A zero pointer
                    // means the device does not offer it, and the device is skipped. A non-zero
                    // pointer is wrapped into a managed object on the next step.
                    rmdevice.QueryRmFunctionInterface(OlympusComIds.IID_IOARmSettings2, out rmSettings2Ptr);
                    if (rmSettings2Ptr == IntPtr.Zero)
                        continue;

                    IOARmSettings2 rmSettings2 = (IOARmSettings2)Marshal.GetObjectForIUnknown(rmSettings2Ptr);
                    if (rmSettings2 == null)
                        continue;

                    try
                    {
                        if (beepSound)
                        {
#pragma warning disable 618
                            // Warning 618 is the obsolete-member warning, suppressed here only for
                            // this enum value. When beepSound is true the beep is set to this
                            // volume; when false it is turned off.
                            rmSettings2.Basic_General_BeepSound = oaBeepSounds.OA_BEEPSOUND_VOLUME2;
#pragma warning restore 618
                        }
                        else
                        {
                            rmSettings2.Basic_General_BeepSound = oaBeepSounds.OA_BEEPSOUND_OFF;
                        }
                    }
                    catch (Exception err)
                    {
                        Logger.Debug("SetRMDeviceSettings Basic_General_BeepSound error=" + err);
                    }
                    try
                    {
                        // The flag is written to the suppression property exactly as received.
                        rmSettings2.Basic_General_ButtonClickSuppression = buttonClick;
                    }
                    catch (Exception err)
                    {
                        Logger.Debug("SetRMDeviceSettings Basic_General_ButtonClickSuppression error=" + err);
                    }
                    // Transfer is outside the inner try blocks. If it throws, the outer catch logs
                    // the error and the microphone setting is skipped for that device.
                    rmSettings2.Transfer();
                    try
                    {
                        // 0 selects dictation sensitivity and 1 selects conference. 2 and any
                        // other value, including negative ones, select variable.
                        switch (microphoneSetting)
                        {
                            case 0:
                                rmdevice.MicrophoneSensitivity = oaMicrophoneSensitivity.OA_MICSENSE_DICTATION;
                                break;
                            case 1:
                                rmdevice.MicrophoneSensitivity = oaMicrophoneSensitivity.OA_MICSENSE_CONFERENCE;
                                break;
                            case 2:
                                rmdevice.MicrophoneSensitivity = oaMicrophoneSensitivity.OA_MICSENSE_VARIABLE;
                                break;
                            default:
                                rmdevice.MicrophoneSensitivity = oaMicrophoneSensitivity.OA_MICSENSE_VARIABLE;
                                break;
                        }
                    }
                    catch (Exception err)
                    {
                        Logger.Debug("SetRMDeviceSettings MicrophoneSensitivity error=" + err);
                    }
                }
                catch (Exception err)
                {
                    Logger.Debug("SetRMDeviceSettings error=" + err);
                }
            }
        }



        // Returns an empty string without contacting the device.
        public override string HardwareDoBarcodeScan()
        {
            return "";
        }

        // This override, and the light, record-insert and barcode overrides below it, are empty,
        // so calls for these devices return at once with no hardware change.
        public override void HardwareLightsOn(IPhysicalDevice device, int state)
        {

        }

        public override void HardwareLightsOffAll(IPhysicalDevice device)
        {

        }

        public override void HardwareLightsOff(IPhysicalDevice device, bool recordStandby, bool recordInsert)
        {

        }

        public override void HardwareRecordInsert(IPhysicalDevice device, bool recordingNow, bool recordStandby, bool recordInsert)
        {

        }

        public override void HardwareBarcodeScanning(IPhysicalDevice device, bool turnOn)
        {

        }
    }
}
