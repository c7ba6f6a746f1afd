// Stand-in for the Philips SpeechMike control (PIA.SpMikeCtrl, a COM library): the devices named
// in the SPEECHMIKE_DEVICES environment variable (comma-separated type names, e.g.
// "LFH3500,LFH2310"; the LFH number is the digits of the name) are attached, with instance ids 1,
// 2, ... in that order. SpeechMikeStandIn.Press raises SPMEventButton on every activated control,
// as a press on the device would; the LEDs keep the state SetLED gave them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace PIA.SpMikeCtrl
{
    public enum spmControlDeviceEvent
    {
        spmEventButtonPlayStart1 = 1,
        spmEventButtonPlayStart2,
        spmEventButtonPlayStop1,
        spmEventButtonPlayStop2,
        spmEventButtonFastForward1,
        spmEventButtonFastForwardStop1,
        spmEventButtonRewind1,
        spmEventButtonRewindStop1,
        spmEventButtonMenuTime1,
        spmEventButtonMenuTime1Stop,
        spmEventButtonEditF1B1,
        spmEventButtonEditF1B1Stop,
        spmEventButtonIndexF2B2,
        spmEventButtonIndexF2B2Stop,
        spmEventButtonMarkF3B3,
        spmEventButtonMarkF3B3Stop,
        spmEventButtonF4B4,
        spmEventButtonF4B4Stop,
        spmEventButtonMode1RW,
        spmEventButtonMode1Stop,
        spmEventButtonMenuCmdDictOk,
        spmEventButtonMenuCmdDictOkStop,
        spmEventButtonOnOffTWStop1,
        spmEventButtonOnOffTWStop2,
        spmEventButtonOnOffTWStop3,
        spmEventButtonOnOffTWStop4
    }

    public enum spmLEDColor
    {
        spmLedBlue,
        spmLedGreen,
        spmLedRed
    }

    public enum spmLEDState
    {
        spmLedOff,
        spmLedOn,
        spmLedBlink
    }

    public enum spmBarcodeMode
    {
        spmBarcodeModeInactive,
        spmBarcodeModeActive
    }

    public delegate void _DSpeechMikeControlEvents_SPMEventButtonEventHandler(int lDeviceID, spmControlDeviceEvent EventId);

    public delegate void _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler(int lDeviceID);

    public delegate void _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler(int lDeviceID);

    public interface ISpmDeviceInfo
    {
        string DeviceTypeName { get; }

        int LFHNumber { get; }

        int InstanceID { get; }

        int ProductID { get; }

        string FirmwareVersion { get; }
    }

    /// <summary>
    /// A property the COM library indexes (by position or by instance id).
    /// </summary>
    public class SpmIndexedProperty<TValue>
    {
        private readonly Func<int, TValue> get;
        private readonly Action<int, TValue> set;

        internal SpmIndexedProperty(Func<int, TValue> get, Action<int, TValue> set = null)
        {
            this.get = get;
            this.set = set;
        }

        public TValue this[int index]
        {
            get { return get(index); }
            set
            {
                if (set == null)
                {
                    throw new COMException("The property is read-only.");
                }
                set(index, value);
            }
        }
    }

    public interface SpeechMikeControl
    {
        event _DSpeechMikeControlEvents_SPMEventButtonEventHandler SPMEventButton;

        event _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler SPMEventDeviceConnected;

        event _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler SPMEventDeviceDisconnected;

        /// <summary>
        /// The number of attached devices (the index is not used).
        /// </summary>
        SpmIndexedProperty<int> NumberOfDevices { get; }

        /// <summary>
        /// Device by position, 0 to NumberOfDevices - 1.
        /// </summary>
        SpmIndexedProperty<ISpmDeviceInfo> DeviceInfo { get; }

        /// <summary>
        /// Device by instance id.
        /// </summary>
        SpmIndexedProperty<ISpmDeviceInfo> DeviceInfoFromId { get; }

        SpmIndexedProperty<spmBarcodeMode> BarcodeMode { get; }

        void Initialize(bool bExclusive);

        void Activate();

        void SetLED(int lDeviceID, int lLEDIndex, spmLEDColor color, spmLEDState state);
    }

    public class SpeechMikeControlClass : SpeechMikeControl
    {
        private bool initialized;

        public SpeechMikeControlClass()
        {
            NumberOfDevices = new SpmIndexedProperty<int>(i => Devices().Count);
            DeviceInfo = new SpmIndexedProperty<ISpmDeviceInfo>(i => Devices()[i]);
            DeviceInfoFromId = new SpmIndexedProperty<ISpmDeviceInfo>(FromId);
            BarcodeMode = new SpmIndexedProperty<spmBarcodeMode>(
                id => SpeechMikeStandIn.Device(id).BarcodeMode,
                (id, mode) => SpeechMikeStandIn.Device(id).BarcodeMode = mode);
        }

        public event _DSpeechMikeControlEvents_SPMEventButtonEventHandler SPMEventButton;

        public event _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler SPMEventDeviceConnected;

        public event _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler SPMEventDeviceDisconnected;

        public SpmIndexedProperty<int> NumberOfDevices { get; private set; }

        public SpmIndexedProperty<ISpmDeviceInfo> DeviceInfo { get; private set; }

        public SpmIndexedProperty<ISpmDeviceInfo> DeviceInfoFromId { get; private set; }

        public SpmIndexedProperty<spmBarcodeMode> BarcodeMode { get; private set; }

        /// <summary>
        /// In this stub bExclusive is ignored, and Initialize only allows Activate to run; the real
        /// control uses it to ask for exclusive use of the devices.
        /// </summary>
        public void Initialize(bool bExclusive)
        {
            initialized = true;
        }

        /// <summary>
        /// From now on the control raises the device's events.
        /// </summary>
        public void Activate()
        {
            if (!initialized)
            {
                throw new COMException("The control is not initialized.");
            }
            SpeechMikeStandIn.Activated(this);
        }

        public void SetLED(int lDeviceID, int lLEDIndex, spmLEDColor color, spmLEDState state)
        {
            // In this stub the LED state is only recorded per (index, colour), for Led to read
            // back; nothing lights, and any LED index is accepted, whereas the real control drives
            // the LEDs of the device.
            SpeechMikeStandIn.Device(lDeviceID).Leds[Tuple.Create(lLEDIndex, color)] = state;
        }

        internal void RaiseButton(int deviceId, spmControlDeviceEvent eventId)
        {
            var handler = SPMEventButton;
            if (handler != null)
            {
                handler(deviceId, eventId);
            }
        }

        internal void RaiseConnected(int deviceId, bool connected)
        {
            if (connected && SPMEventDeviceConnected != null)
            {
                SPMEventDeviceConnected(deviceId);
            }
            if (!connected && SPMEventDeviceDisconnected != null)
            {
                SPMEventDeviceDisconnected(deviceId);
            }
        }

        private static List<SpeechMikeDevice> Devices()
        {
            return SpeechMikeStandIn.Attached();
        }

        private static ISpmDeviceInfo FromId(int instanceId)
        {
            return SpeechMikeStandIn.Device(instanceId);
        }
    }

    public class SpeechMikeDevice : ISpmDeviceInfo
    {
        internal SpeechMikeDevice(int instanceId, string typeName)
        {
            InstanceID = instanceId;
            DeviceTypeName = typeName;
            string digits = new string(typeName.Where(char.IsDigit).ToArray());
            LFHNumber = digits.Length > 0 && digits.Length < 10 ? int.Parse(digits) : 0;
            // In this stub ProductID and FirmwareVersion are made up: 0x1000 plus the instance id
            // (id 2 gives 0x1002) and always "1.0", whereas the real control reports the values
            // the device itself gives.
            ProductID = 0x1000 + instanceId;
            FirmwareVersion = "1.0";
            Leds = new Dictionary<Tuple<int, spmLEDColor>, spmLEDState>();
        }

        public string DeviceTypeName { get; private set; }

        public int LFHNumber { get; private set; }

        public int InstanceID { get; private set; }

        public int ProductID { get; private set; }

        public string FirmwareVersion { get; private set; }

        public spmBarcodeMode BarcodeMode { get; set; }

        /// <summary>
        /// The state of each LED (index, colour) as SetLED left it; off until set.
        /// </summary>
        public Dictionary<Tuple<int, spmLEDColor>, spmLEDState> Leds { get; private set; }

        public spmLEDState Led(int index, spmLEDColor color)
        {
            spmLEDState state;
            return Leds.TryGetValue(Tuple.Create(index, color), out state) ? state : spmLEDState.spmLedOff;
        }
    }

    /// <summary>
    /// The stand-in's side of the devices: which are attached, and pressing their buttons.
    /// </summary>
    public static class SpeechMikeStandIn
    {
        public const string DevicesVariable = "SPEECHMIKE_DEVICES";

        private static readonly List<SpeechMikeDevice> devices = new List<SpeechMikeDevice>();
        private static readonly List<WeakReference> controls = new List<WeakReference>();
        private static string attachedSetting;

        /// <summary>
        /// The attached devices, as the setting lists them now.
        /// </summary>
        public static List<SpeechMikeDevice> Attached()
        {
            lock (devices)
            {
                string setting = Environment.GetEnvironmentVariable(DevicesVariable) ?? "";
                if (setting != attachedSetting)
                {
                    attachedSetting = setting;
                    devices.Clear();
                    foreach (string name in setting.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
                    {
                        devices.Add(new SpeechMikeDevice(devices.Count + 1, name));
                    }
                }
                return devices.ToList();
            }
        }

        /// <summary>
        /// The attached device of that instance id; the COM library fails on any other id.
        /// </summary>
        public static SpeechMikeDevice Device(int instanceId)
        {
            SpeechMikeDevice device = Attached().FirstOrDefault(d => d.InstanceID == instanceId);
            if (device == null)
            {
                throw new COMException("No SpeechMike device with instance id " + instanceId);
            }
            return device;
        }

        /// <summary>
        /// A button event of the device, raised on every activated control.
        /// </summary>
        public static void Press(int instanceId, spmControlDeviceEvent eventId)
        {
            Device(instanceId);
            foreach (SpeechMikeControlClass control in Controls())
            {
                control.RaiseButton(instanceId, eventId);
            }
        }

        /// <summary>
        /// Reports the device of that id connected or gone to every activated control.
        /// </summary>
        public static void Connect(int instanceId, bool connected)
        {
            foreach (SpeechMikeControlClass control in Controls())
            {
                control.RaiseConnected(instanceId, connected);
            }
        }

        internal static void Activated(SpeechMikeControlClass control)
        {
            lock (controls)
            {
                controls.Add(new WeakReference(control));
            }
        }

        private static List<SpeechMikeControlClass> Controls()
        {
            lock (controls)
            {
                controls.RemoveAll(c => !c.IsAlive);
                return controls.Select(c => c.Target as SpeechMikeControlClass).Where(c => c != null).ToList();
            }
        }
    }
}
