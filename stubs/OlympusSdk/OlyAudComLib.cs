// Stand-in for the Olympus audio device COM library (OlyAudComLib): the device manager, the
// devices and their RM settings, the enumerations, with the members the RM device handler calls.
// The client's part holds its own interop declarations of IOADevice and IOARmDevice2 (embedded
// interop types), so a device is handed out as a COM object would be: an object that answers
// those interfaces and forwards each call to the stand-in device.
//
// The devices named in the OLYMPUS_RM_DEVICES environment variable (comma-separated model names,
// e.g. "RS31,DR-2000") are attached, with handles 1, 2, ... in that order. OlympusRmStandIn.Press
// raises a button notification on a device; the settings a handler transfers stay on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace OlyAudComLib
{
    public enum oaButtonID
    {
        OA_BUTTONID_STOP = 1,
        OA_BUTTONID_PLAY,
        OA_BUTTONID_REC,
        OA_BUTTONID_INSERT,
        OA_BUTTONID_REW,
        OA_BUTTONID_REV,
        OA_BUTTONID_FF,
        OA_BUTTONID_FS_TOP,
        OA_BUTTONID_FS_LISTEN,
        OA_BUTTONID_FS_REW,
        OA_BUTTONID_FS_FF,
        OA_BUTTONID_ERASE,
        OA_BUTTONID_INDEX,
        OA_BUTTONID_MENU,
        OA_BUTTONID_NEW,
        OA_BUTTONID_FOLDER,
        OA_BUTTONID_DISPLAY,
        OA_BUTTONID_VOLUMEDOWN,
        OA_BUTTONID_VOLUMEUP,
        OA_BUTTONID_MOUSE_L,
        OA_BUTTONID_MOUSE_R,
        OA_BUTTONID_MOUSE_C,
        OA_BUTTONID_FUNC_A,
        OA_BUTTONID_FUNC_B,
        OA_BUTTONID_FUNC_C,
        OA_BUTTONID_FUNC_D,
        OA_BUTTONID_FUNC_E,
        OA_BUTTONID_FUNC_F,
        OA_BUTTONID_FUNC_G,
        OA_BUTTONID_FUNC_H,
        OA_BUTTONID_MARK,
        OA_BUTTONID_POST,

        // The names of the library's older version.
        oaButtonID_Stop = OA_BUTTONID_STOP,
        oaButtonID_Play = OA_BUTTONID_PLAY,
        oaButtonID_Rec = OA_BUTTONID_REC,
        oaButtonID_Rev = OA_BUTTONID_REV,
        oaButtonID_Ff = OA_BUTTONID_FF,
        oaButtonID_Index = OA_BUTTONID_INDEX,
        oaButtonID_Mark = OA_BUTTONID_MARK,
        oaButtonID_Post = OA_BUTTONID_POST,
        oaButtonID_FsRew = OA_BUTTONID_FS_REW,
        oaButtonID_FsPlay = OA_BUTTONID_FS_LISTEN,
        oaButtonID_FsFf = OA_BUTTONID_FS_FF
    }

    public enum oaButtonEvent
    {
        OA_EVENT_BUTTON_PUSH = 1,
        OA_EVENT_BUTTON_RELEASE = 2,

        oaButtonEvent_ButtonDown = OA_EVENT_BUTTON_PUSH,
        oaButtonEvent_ButtonUp = OA_EVENT_BUTTON_RELEASE
    }

    /// <summary>
    /// The function a button is set to; the stand-in's buttons keep their own (none).
    /// </summary>
    public enum oaFunctionID
    {
        OA_FUNCTIONID_NONE = 0
    }

    public enum oaDeviceEvent
    {
        OA_EVENT_DEVICE_CONNECT = 1,
        OA_EVENT_DEVICE_DISCONNECT = 2
    }

    public enum oaDeviceType
    {
        OA_DEVICE_RM = 1,
        OA_DEVICE_DVR = 2,
        OA_DEVICE_FS = 3
    }

    public enum oaBeepSounds
    {
        OA_BEEPSOUND_OFF = 0,
        OA_BEEPSOUND_VOLUME1 = 1,
        [Obsolete("Use OA_BEEPSOUND_VOLUME1.")]
        OA_BEEPSOUND_VOLUME2 = 2
    }

    public enum oaMicrophoneSensitivity
    {
        OA_MICSENSE_DICTATION = 0,
        OA_MICSENSE_CONFERENCE = 1,
        OA_MICSENSE_VARIABLE = 2
    }

    public delegate void OADeviceNotifyEventHandler(oaDeviceEvent deviceEvent, uint hDevice);

    public delegate void OAButtonNotifyEventHandler(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent);

    [ComImport]
    [Guid("1C25BC06-94FD-41B1-9DB2-B9310847CCD4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOARmDevice
    {
    }

    public interface IOARmSettings2
    {
        oaBeepSounds Basic_General_BeepSound { get; set; }

        bool Basic_General_ButtonClickSuppression { get; set; }

        /// <summary>
        /// Sends the settings to the device.
        /// </summary>
        void Transfer();
    }

    [Guid("A1C5855E-0305-42C8-ACF4-999D31AAF389")]
    public class OADeviceManager
    {
        public event OADeviceNotifyEventHandler OnDeviceNotify;

        public uint DeviceCount
        {
            get { return (uint)OlympusRmStandIn.Attached().Count; }
        }

        /// <summary>
        /// The device at that position, as the COM object (IOADevice).
        /// </summary>
        public dynamic GetDeviceByIndex(uint index)
        {
            var devices = OlympusRmStandIn.Attached();
            if (index >= devices.Count)
            {
                throw new COMException("No device at index " + index);
            }
            return ComObject.For(devices[(int)index]);
        }

        /// <summary>
        /// The device of that handle, as the COM object (IOADevice), or null.
        /// </summary>
        public dynamic GetDevice(uint handle)
        {
            OADevice device = OlympusRmStandIn.Attached().FirstOrDefault(d => d.Handle == handle);
            return device == null ? null : ComObject.For(device);
        }
    }

    [Guid("AAE5618A-3875-4BF1-B3BD-287B9046B8D3")]
    public class OADevice : MarshalByRefObject
    {
        private static readonly Guid IID_IOARmSettings2 = new Guid("309E18E0-ABB3-4A7B-B14C-CA492CEBF4A8");
        private readonly RmSettings settings;

        internal OADevice(uint handle, string name)
        {
            Handle = handle;
            DeviceName = name;
            DeviceType = name.StartsWith("RS", StringComparison.OrdinalIgnoreCase) || name.StartsWith("FootSwitch", StringComparison.OrdinalIgnoreCase)
                ? oaDeviceType.OA_DEVICE_FS
                : name.StartsWith("RM", StringComparison.OrdinalIgnoreCase) ? oaDeviceType.OA_DEVICE_RM : oaDeviceType.OA_DEVICE_DVR;
            settings = new RmSettings(this);
        }

        public event OAButtonNotifyEventHandler OnButtonNotify;

        public string DeviceName { get; private set; }

        public uint Handle { get; private set; }

        public oaDeviceType DeviceType { get; private set; }

        public oaMicrophoneSensitivity MicrophoneSensitivity { get; set; }

        /// <summary>
        /// The beep and button click suppression the device holds since the last transfer.
        /// </summary>
        public oaBeepSounds BeepSound { get; internal set; }

        public bool ButtonClickSuppression { get; internal set; }

        public void QueryRmFunctionInterface(ref Guid riid, out IntPtr ppObject)
        {
            ppObject = riid == IID_IOARmSettings2 ? Marshal.GetIUnknownForObject(settings) : IntPtr.Zero;
        }

        internal void RaiseButtonNotify(oaButtonID buttonID, oaButtonEvent buttonEvent)
        {
            var handler = OnButtonNotify;
            if (handler != null)
            {
                handler(buttonID, oaFunctionID.OA_FUNCTIONID_NONE, buttonEvent);
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    internal class RmSettings : IOARmSettings2
    {
        private readonly OADevice device;

        internal RmSettings(OADevice device)
        {
            this.device = device;
        }

        public oaBeepSounds Basic_General_BeepSound { get; set; }

        public bool Basic_General_ButtonClickSuppression { get; set; }

        public void Transfer()
        {
            device.BeepSound = Basic_General_BeepSound;
            device.ButtonClickSuppression = Basic_General_ButtonClickSuppression;
        }
    }

    /// <summary>
    /// A device as the COM object a client sees: it can be cast to the device class and to any
    /// COM interface the client declares, and each call goes to the device member of that name.
    /// </summary>
    internal class ComObject : RealProxy, IRemotingTypeInfo
    {
        private readonly object target;

        private ComObject(object target)
            : base(target.GetType())
        {
            this.target = target;
        }

        public string TypeName
        {
            get { return target.GetType().FullName; }
            set { }
        }

        internal static object For(MarshalByRefObject target)
        {
            return new ComObject(target).GetTransparentProxy();
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsImport || fromType.IsInstanceOfType(target);
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            try
            {
                MethodInfo method = target.GetType().GetMethods()
                    .First(m => m.Name == call.MethodName && m.GetParameters().Length == args.Length);
                object result = method.Invoke(target, args);
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
        }
    }

    public static class OlympusRmStandIn
    {
        public const string DevicesVariable = "OLYMPUS_RM_DEVICES";

        private static readonly List<OADevice> devices = new List<OADevice>();
        private static string attachedSetting;

        /// <summary>
        /// The attached device of that model, to press its buttons or read its settings.
        /// </summary>
        public static OADevice Device(string model)
        {
            OADevice device = Attached().FirstOrDefault(d => d.DeviceName == model);
            if (device == null)
            {
                throw new InvalidOperationException("No attached Olympus RM device " + model);
            }
            return device;
        }

        public static void Press(string model, oaButtonID buttonID, oaButtonEvent buttonEvent)
        {
            Device(model).RaiseButtonNotify(buttonID, buttonEvent);
        }

        internal static List<OADevice> Attached()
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
                        devices.Add(new OADevice((uint)(devices.Count + 1), name));
                    }
                }
                return devices.ToList();
            }
        }
    }
}
