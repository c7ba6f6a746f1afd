// Stand-in for the Olympus device manager COM library (olydvmgr): the stand-in's side of the
// devices, which are attached (OLYMPUS_DEVICES), where their files are (OLYMPUS_STORAGE), and
// pressing their buttons. The device library may run the device manager in an application domain
// of its own; the domain holding the attached devices publishes a reference to itself in the
// process environment, so a press from any domain reaches them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace olydvmgr
{
    public static class OlympusStandIn
    {
        public const string DevicesVariable = "OLYMPUS_DEVICES";
        public const string StorageVariable = "OLYMPUS_STORAGE";
        private const string HubVariable = "OLYMPUS_STANDIN_HUB";

        private static readonly List<COLDMDevice> devices = new List<COLDMDevice>();
        private static string attachedSetting;
        private static DeviceHub hub;

        /// <summary>
        /// The folder holding the files of the attached recorder.
        /// </summary>
        public static string Storage
        {
            get { return Environment.GetEnvironmentVariable(StorageVariable) ?? ""; }
        }

        /// <summary>
        /// A button of the attached device of that model goes down (pressType 1) or up (2); the
        /// button is the device manager's button code.
        /// </summary>
        public static void Press(string modelName, int button, int pressType)
        {
            string published = Environment.GetEnvironmentVariable(HubVariable);
            DeviceHub target = hub;
            if (target == null && !string.IsNullOrEmpty(published))
            {
                target = (DeviceHub)new BinaryFormatter().Deserialize(new MemoryStream(Convert.FromBase64String(published)));
            }
            if (target == null)
            {
                throw new InvalidOperationException("No Olympus device manager has taken the devices yet.");
            }
            target.Press(modelName, button, pressType);
        }

        /// <summary>
        /// The attached devices, as the setting lists them now.
        /// </summary>
        internal static List<COLDMDevice> Attached()
        {
            lock (devices)
            {
                string setting = Environment.GetEnvironmentVariable(DevicesVariable) ?? "";
                if (setting != attachedSetting)
                {
                    attachedSetting = setting;
                    devices.Clear();
                    foreach (string model in setting.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
                    {
                        devices.Add(new COLDMDevice((uint)(1001 + devices.Count), model));
                    }
                }
                if (hub == null)
                {
                    hub = new DeviceHub();
                    var stream = new MemoryStream();
                    new BinaryFormatter().Serialize(stream, System.Runtime.Remoting.RemotingServices.Marshal(hub));
                    Environment.SetEnvironmentVariable(HubVariable, Convert.ToBase64String(stream.ToArray()));
                }
                return devices.ToList();
            }
        }

        /// <summary>
        /// The function interface of that IID among a device's, as a COM pointer; zero when the
        /// device has none.
        /// </summary>
        internal static IntPtr Query(List<object> functions, Guid iid)
        {
            object function = functions.FirstOrDefault(f => f.GetType().GUID == iid);
            return function == null ? IntPtr.Zero : Marshal.GetIUnknownForObject(function);
        }

        private class DeviceHub : MarshalByRefObject
        {
            public void Press(string modelName, int button, int pressType)
            {
                COLDMDevice device = Attached().FirstOrDefault(d => d.Product == modelName);
                if (device == null)
                {
                    throw new InvalidOperationException("No attached Olympus device " + modelName);
                }
                device.Hid.ButtonChange((uint)button, (uint)pressType);
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }
        }
    }
}
