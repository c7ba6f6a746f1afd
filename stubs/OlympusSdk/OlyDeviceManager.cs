// Stand-in for the Olympus device manager COM library (olydvmgr): the device manager, its devices
// and their function interfaces, with the members the device library calls.
//
// The devices named in the OLYMPUS_DEVICES environment variable (comma-separated model names, e.g.
// "DR-2000,RS-31") are attached, with handles 1001, 1002, ... in that order. Each is a version 3
// recorder with storage, HID buttons, DirectRec settings and an audio LED control; its settings
// hold what was written and flushed. It is attached in HID mode (4); switched to another mode (its
// Mode set, e.g. 1 storage), it leaves and connects again in that mode, as a recorder does, but at
// once: the device managers' sinks hear of both on the thread that switched it. Its storage is the
// folder OLYMPUS_STORAGE names (the files there are the recorder's; a wave file is handed over as it
// is, a DSS or DS2 recording as the DssSdk stand-in converts it).
// OlympusStandIn.Press raises a button change on the devices' advised button sinks, from any
// application domain of the process.
//
// The COM library's function interfaces are classes here: each is the stand-in device's own part
// (only the notification sinks the client implements stay interfaces). QueryFunctionInterface and
// QueryODIInterface hand out the part whose [Guid] is the IID asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace olydvmgr
{
    public interface IOLDMDeviceNotification
    {
        void OnDeviceErrorNotify(uint Param1, uint Param2, uint Param3);

        void OnDeviceNotify(uint Param1, uint Param2, uint Param3);

        void OnDeviceNotifyString(uint Param1, uint Param2, string Param3);
    }

    public interface IOLDMButtonNotification
    {
        void OnButtonChange(uint Param1, uint Param2, uint Param3);
    }

    public interface IOLDMFileProgressNotification
    {
        void OnProgressNotify(ulong totalFileSize, ulong totalBytesTransferred);
    }

    public class IOLDeviceManager
    {
        // The device managers of the domain are one service: each hears of every device.
        private static readonly Dictionary<uint, IOLDMDeviceNotification> sinks = new Dictionary<uint, IOLDMDeviceNotification>();
        private static uint lastCookie;

        public uint DeviceCount
        {
            get { return (uint)OlympusStandIn.Attached().Count; }
        }

        public void EnumDevices(out COLDMEnumDevice enumDevice)
        {
            enumDevice = new COLDMEnumDevice(OlympusStandIn.Attached());
        }

        public void GetDevice(uint deviceHandle, out COLDMDevice device)
        {
            device = OlympusStandIn.Attached().FirstOrDefault(d => d.DeviceHandle == deviceHandle);
            if (device == null)
            {
                throw new COMException("No device with handle " + deviceHandle);
            }
        }

        public void Advise(IOLDMDeviceNotification notification, out uint cookie)
        {
            sinks[cookie = ++lastCookie] = notification;
        }

        public void Unadvise(uint cookie)
        {
            sinks.Remove(cookie);
        }

        /// <summary>
        /// Tells the sinks that a device connected (1725) or left (1726): its handle, and whether
        /// it is a storage device (1, in storage mode) or a HID device (2).
        /// </summary>
        internal static void Notify(uint eventId, IOLDMDevice device)
        {
            foreach (var sink in sinks.Values.ToList())
            {
                sink.OnDeviceNotify(eventId, device.DeviceHandle, device.Mode == 1 ? 1u : 2u);
            }
        }
    }

    [Guid("BB5A6659-0AE4-4D24-9E84-9B01AA301863")]
    public class COLDeviceManager : IOLDeviceManager
    {
    }

    public class COLDMEnumDevice
    {
        private readonly List<COLDMDevice> devices;
        private int next;

        internal COLDMEnumDevice(List<COLDMDevice> devices)
        {
            this.devices = devices;
        }

        public uint DeviceCount
        {
            get { return (uint)devices.Count; }
        }

        public void Next(out COLDMDevice device)
        {
            device = next < devices.Count ? devices[next++] : null;
        }

        public void Reset()
        {
            next = 0;
        }
    }

    /// <summary>
    /// A device: its USB identity and the function interfaces it answers.
    /// </summary>
    public class IOLDMDevice
    {
        private readonly List<object> functions = new List<object>();

        internal IOLDMDevice(uint handle, string model)
        {
            DeviceHandle = handle;
            Product = model;
            Manufacture = "OLYMPUS";
            // The identity is made up from the handle here, whereas the library reports the
            // recorder's own USB data. Handle 1001 gives serial SN1001 and product ID 0x0200 +
            // 1001 % 0x100 = 0x0200 + 0xE9 = 0x02E9.
            SerialNumber = "SN" + handle;
            VenderID = 0x07B4;
            ProductID = 0x0200 + handle % 0x100;
            Version = 0x0300;
            DeviceType = 4;
            mode = 4;
            SupportMode = 7;
            Status = 1;

            // Both ProductIDMain and ProductIDSub take the same made-up product ID, and the other
            // core fields keep the constructor's fixed defaults rather than values read from a
            // recorder.
            var core = new IOLDMRecorderCoreInfo { ModelName = model, SerialNumber = SerialNumber, VenderID = (ushort)VenderID, ProductIDMain = (ushort)ProductID, ProductIDSub = (ushort)ProductID };
            var odi = new IOLDMOlympusDeviceInfo(functions);
            functions.AddRange(new object[]
            {
                core, odi, new IOLDMStorageOperation6(this), new IOLDMDVRConfiguration(odi) { SerialID = SerialNumber },
                new IOLDMHIDOperation(), new IOLDMDirectrecConfiguration2(), new IOLDMAudioControl2(),
                new IOLDMBasicGeneralSetting(), new IOLDMBasicPlaybackSetting(), new IOLDMBasicRecordingSetting(),
                new IOLDMBasicDisplaySetting(), new IOLDMAdvancedGeneralSetting(), new IOLDMAdvancedDisplaySetting(),
                new IOLDMSecuritySetting(), new IOLDMDictationSetting(), new IOLDMWorktypeList(), new IOLDMAuthorProfileList(),
                new IOLDMFolderPropertyList(), new IOLDMFunctionButtonSetting(), new IOLDMFootPedalSetting()
            });
        }

        public uint DeviceHandle { get; private set; }

        public uint DeviceType { get; private set; }

        public string Manufacture { get; private set; }

        private uint mode;

        /// <summary>
        /// Set, the recorder switches: it leaves the bus and connects again in the new mode, at
        /// once and on the calling thread.
        /// </summary>
        public uint Mode
        {
            get { return mode; }
            set
            {
                IOLDeviceManager.Notify(1726, this);
                mode = value;
                IOLDeviceManager.Notify(1725, this);
            }
        }

        public string Product { get; private set; }

        public uint ProductID { get; private set; }

        public string SerialNumber { get; private set; }

        public uint Status { get; private set; }

        public uint SupportMode { get; private set; }

        public uint VenderID { get; private set; }

        public uint Version { get; private set; }

        internal IOLDMHIDOperation Hid
        {
            get { return functions.OfType<IOLDMHIDOperation>().First(); }
        }

        public void QueryFunctionInterface(ref Guid riid, out IntPtr ppObject)
        {
            ppObject = OlympusStandIn.Query(functions, riid);
        }
    }

    public class COLDMDevice : IOLDMDevice
    {
        internal COLDMDevice(uint handle, string model)
            : base(handle, model)
        {
        }
    }

    /// <summary>
    /// The recorder's settings of one kind. Values written take effect on the device at Flush;
    /// Reset takes back those not flushed.
    /// </summary>
    public abstract class OdiSetting
    {
        private Dictionary<PropertyInfo, object> flushed;

        protected OdiSetting()
        {
            Version = 0x0300;
            Flush();
        }

        public uint Version { get; set; }

        public void Flush()
        {
            flushed = Properties().ToDictionary(p => p, p => p.GetValue(this, null));
        }

        public void Reset()
        {
            foreach (var value in flushed)
            {
                value.Key.SetValue(this, value.Value, null);
            }
        }

        private IEnumerable<PropertyInfo> Properties()
        {
            return GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }
    }

    /// <summary>
    /// Entries a setting holds by index (the COM library's indexed properties).
    /// </summary>
    public class OdiList<T>
    {
        private readonly Dictionary<uint, T> items = new Dictionary<uint, T>();

        public T this[uint index]
        {
            get
            {
                T value;
                return items.TryGetValue(index, out value) ? value : default(T);
            }
            set { items[index] = value; }
        }
    }

    [Guid("10D853BF-C87A-4607-A2E1-BE45188A2541")]
    public class IOLDMOlympusDeviceInfo
    {
        private readonly List<object> functions;

        internal IOLDMOlympusDeviceInfo(List<object> functions)
        {
            this.functions = functions;
        }

        public void QueryODIInterface(ref Guid riid, out IntPtr ppObject)
        {
            ppObject = OlympusStandIn.Query(functions, riid);
        }

        public void Reset()
        {
            foreach (var setting in functions.OfType<OdiSetting>())
            {
                setting.Reset();
            }
        }
    }

    [Guid("F0B4D2D1-3B2B-4AB7-9268-DAEDEE52F9CE")]
    public class IOLDMRecorderCoreInfo
    {
        public IOLDMRecorderCoreInfo()
        {
            Version = 0x0300;
            NumOfMaxFile = 200;
            NumOfMaxVoiceFolder = 5;
            MaxVolume = 30;
            MaxLCDContrast = 12;
            ButtonType = 1;
        }

        public uint Version { get; set; }
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public byte Country { get; set; }
        public ushort NumOfMaxFile { get; set; }
        public ushort NumOfMaxVoiceFolder { get; set; }
        public ushort NumOfMaxMusicFolder { get; set; }
        public byte MusicFuncInf { get; set; }
        public byte NumOfSupportMusicFolderTree { get; set; }
        public ushort VenderID { get; set; }
        public ushort ProductIDMain { get; set; }
        public ushort ProductIDSub { get; set; }
        public ushort USBClassInf { get; set; }
        public ushort EncoderFormat { get; set; }
        public ushort VoiceFolderForamt { get; set; }
        public ushort MusicFolderFormat { get; set; }
        public ushort ImageFormat { get; set; }
        public ushort OptionInf { get; set; }
        public byte EndianInf { get; set; }
        public byte MaxLCDContrast { get; set; }
        public byte MaxVolume { get; set; }
        public byte ExternalMicInf { get; set; }
        public ushort PowerSaveTimerSetting { get; set; }
        public ushort LanguageInf { get; set; }
        public ushort PodCastInf { get; set; }
        public byte ButtonType { get; set; }
        public byte SaveButton { get; set; }
        public ushort SupportSliderType { get; set; }
        public ushort SupportDSSMode { get; set; }
        public ushort SupportUSBMode { get; set; }
        public ushort SupportMediaChange { get; set; }
        public ushort SupportBeepEvent { get; set; }
        public byte SupportDownloadFileType { get; set; }
        public byte SupportPINPermissionTiming { get; set; }
        public byte NumOfMaxPINPermission { get; set; }
    }

    [Guid("86E8EB03-6A5E-4506-B416-AA75907E6BFB")]
    public class IOLDMDVRConfiguration
    {
        /// <summary>
        /// The name of a voice folder.
        /// </summary>
        public string this[uint folderNo]
        {
            get { return "DSS_FLD" + (char)('A' + folderNo); }
        }

        private readonly IOLDMOlympusDeviceInfo odi;

        internal IOLDMDVRConfiguration(IOLDMOlympusDeviceInfo odi)
        {
            this.odi = odi;
            UserID = "";
            DateAndTime = DateTime.Now;
        }

        public DateTime DateAndTime { get; set; }
        public byte DownloadProgress { get; set; }
        public uint JobNumber { get; set; }
        public string SerialID { get; set; }
        public string UserID { get; set; }

        public void QueryOlympusDeviceInfo(out IOLDMOlympusDeviceInfo info)
        {
            info = odi;
        }
    }

    [Guid("6D769846-4799-4F8C-8F4E-7034FC432530")]
    public class IOLDMHIDOperation
    {
        private readonly Dictionary<uint, IOLDMButtonNotification> sinks = new Dictionary<uint, IOLDMButtonNotification>();
        private uint lastCookie;

        public IOLDMHIDOperation()
        {
            ButtonType = 0;
        }

        public byte ButtonType { get; set; }

        public void Advise(IOLDMButtonNotification notification, out uint cookie, uint kind)
        {
            sinks[cookie = ++lastCookie] = notification;
        }

        public void Unadvise(uint cookie)
        {
            sinks.Remove(cookie);
        }

        internal void ButtonChange(uint button, uint pressType)
        {
            foreach (var sink in sinks.Values.ToList())
            {
                sink.OnButtonChange(button, pressType, 0);
            }
        }
    }

    [Guid("EC8FA9DA-F8F6-46D3-86B6-3968E812813B")]
    public class IOLDMDirectrecConfiguration2
    {
        /// <summary>
        /// 1 for a button that can be customized.
        /// </summary>
        public byte this[uint buttonID]
        {
            get { return (byte)(customizable.Contains((byte)buttonID) ? 1 : 0); }
        }

        private static readonly byte[] customizable = { 1, 2, 3, 4, 5 };
        private static readonly byte[] functions = { 0, 2, 4, 8, 9, 10, 11, 12, 13, 14, 15 };
        private readonly Dictionary<byte, byte> customButtons = new Dictionary<byte, byte>();

        public IOLDMDirectrecConfiguration2()
        {
            UserID = "";
        }

        public byte BeepSound { get; set; }
        public byte ButtonClickSuppression { get; set; }
        public string UserID { get; set; }

        public void GetCustomizableButtons(out object buttons, uint maxCount, out uint count)
        {
            buttons = customizable.Take((int)maxCount).ToArray();
            count = (uint)((byte[])buttons).Length;
        }

        public void GetSupportFunctions(out object supported, uint maxCount, out uint count)
        {
            supported = functions.Take((int)maxCount).ToArray();
            count = (uint)((byte[])supported).Length;
        }

        public byte get_CustomButtonID(byte buttonID)
        {
            byte function;
            return customButtons.TryGetValue(buttonID, out function) ? function : (byte)0;
        }

        public void set_CustomButtonID(byte buttonID, byte functionID)
        {
            customButtons[buttonID] = functionID;
        }
    }

    [Guid("62AAE7E4-02BF-46FD-9161-EC9B3017DD74")]
    public class IOLDMAudioControl2
    {
        public uint MicSense { get; set; }
        public uint LEDCtrlMode { get; set; }
        public uint LEDSwitch { get; set; }
        public uint DrInsertLED { get; set; }

        /// <summary>
        /// The record LED: colour (0 red, 1 green, 2 blue) and state (0 off, 1 and 2 blinking, 3 on).
        /// </summary>
        public uint DrRecLEDColor { get; private set; }

        public uint DrRecLED { get; private set; }

        public void SetDrRecLED(uint color, uint status)
        {
            DrRecLEDColor = color;
            DrRecLED = status;
        }
    }

    /// <summary>
    /// The recorder's files, in the storage folder. A file is handed over as wav when it is one.
    /// </summary>
    public class IOLDMStorageOperation4
    {
        /// <summary>
        /// The name of a volume of the storage.
        /// </summary>
        public string this[uint index]
        {
            get { return index < NumOfMaxVolume ? "VOLUME" + index : null; }
        }

        private readonly IOLDMDevice device;
        private readonly Dictionary<uint, string> open = new Dictionary<uint, string>();
        private uint lastHandle;
        private bool initialized;

        internal IOLDMStorageOperation4(IOLDMDevice device)
        {
            this.device = device;
            NumOfMaxVolume = 1;
            SupportFormat = 0x0001;
            CardStatus = 1;
        }

        public uint CardStatus { get; set; }
        public uint NumOfMaxVolume { get; set; }
        public uint SupportFormat { get; set; }

        public void FdInitialize()
        {
            // Only raises a flag for FdSelectDssFile to check; no session with a recorder is
            // opened.
            initialized = true;
        }

        public void FdUninitialize()
        {
            initialized = false;
            open.Clear();
        }

        public uint FdSelectDssFile(string path)
        {
            if (!initialized)
            {
                throw new COMException("The file downloader is not initialized.");
            }
            string file = Path.Combine(OlympusStandIn.Storage, path.Replace('\\', Path.DirectorySeparatorChar));
            if (!System.IO.File.Exists(file))
            {
                throw new COMException("No such file on the device: " + path);
            }
            open[++lastHandle] = file;
            return lastHandle;
        }

        public void FdCloseHandle(uint handle)
        {
            open.Remove(handle);
        }

        /// <summary>
        /// These header queries only check that the handle is open, then return a fixed 0 or ignore
        /// the value given (the password). The library reads or sets the recording's own header
        /// fields.
        /// </summary>
        public uint FdDssGetEncryptStatus(uint handle) { File(handle); return 0; }
        public uint FdDssGetVerbalCommentStatus(uint handle) { File(handle); return 0; }
        public void FdDssSetPassword(uint handle, string password) { File(handle); }
        public uint FdDssGetLicenseID(uint handle) { File(handle); return 0; }
        public uint FdDssGetCompressionMode(uint handle) { File(handle); return 0; }
        /// <summary>
        /// The author ID is always the device's model name (Product), not one stored in the
        /// recording.
        /// </summary>
        public string FdDssGetAuthorID(uint handle) { File(handle); return device.Product; }
        public uint FdDssGetJobNumber(uint handle) { File(handle); return 0; }
        public uint FdDssGetStatusWord(uint handle) { File(handle); return 0; }
        /// <summary>
        /// Both recording times come from the file system: start is the file's creation time, end
        /// its last write time, where the library takes them from the recording.
        /// </summary>
        public DateTime FdDssGetRecStartDateTime(uint handle) { return System.IO.File.GetCreationTime(File(handle)); }
        public DateTime FdDssGetRecEndDateTime(uint handle) { return System.IO.File.GetLastWriteTime(File(handle)); }
        /// <summary>
        /// Length is the file size divided by 16000, not a value read from the recording; a
        /// 160000-byte file gives 10 and anything under 16000 bytes gives 0.
        /// </summary>
        public uint FdDssGetRecTimeLength(uint handle) { return (uint)(new FileInfo(File(handle)).Length / 16000); }
        public uint FdDssGetPriorityLevel(uint handle) { File(handle); return 0; }
        public string FdDssGetTypistID(uint handle) { File(handle); return ""; }

        /// <summary>
        /// Writes the recording as a wav file, reporting the progress as it copies. A wave file is
        /// handed over as it is, a DSS or DS2 recording as DssSdk.DssFile converts it.
        /// </summary>
        public void FdSaveAsWavFile(uint handle, string newFileName, uint newAudioFormat, uint failIfExists, IOLDMFileProgressNotification notify)
        {
            // newAudioFormat is ignored: the output is the file's own bytes when they begin with a
            // RIFF/WAVE header, or else whatever DssFile.SaveAsWave writes, whichever format is
            // asked for.
            string file = File(handle);
            if (failIfExists != 0 && System.IO.File.Exists(newFileName))
            {
                throw new COMException("The file exists: " + newFileName);
            }
            byte[] data = System.IO.File.ReadAllBytes(file);
            if (data.Length < 12 || System.Text.Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || System.Text.Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                DssSdk.DssFile recording = DssSdk.DssFile.Read(file);
                if (recording == null)
                {
                    throw new COMException("The recording cannot be converted to wav: " + Path.GetFileName(file));
                }
                recording.SaveAsWave(newFileName);
                // A converted recording is read back and written again, so that both paths report
                // progress the same way: in 4096-byte steps with the full size as total. For 10000
                // bytes, the sink hears (10000, 4096), (10000, 8192) and then (10000, 10000).
                data = System.IO.File.ReadAllBytes(newFileName);
            }
            using (var output = new FileStream(newFileName, FileMode.Create, FileAccess.Write))
            {
                for (int offset = 0; offset < data.Length; offset += 4096)
                {
                    int count = Math.Min(4096, data.Length - offset);
                    output.Write(data, offset, count);
                    if (notify != null)
                    {
                        notify.OnProgressNotify((ulong)data.Length, (ulong)(offset + count));
                    }
                }
            }
        }

        public void FdSaveAsWavFileAndSeparateVerbalComment(uint handle, string newFileName1, string newFileName2, uint newAudioFormat, uint failIfExists, IOLDMFileProgressNotification notify)
        {
            // newFileName2 is ignored, so no separate verbal comment file is written; the whole
            // recording goes to newFileName1 as in FdSaveAsWavFile.
            FdSaveAsWavFile(handle, newFileName1, newAudioFormat, failIfExists, notify);
        }

        private string File(uint handle)
        {
            string file;
            if (!open.TryGetValue(handle, out file))
            {
                throw new COMException("The file handle is not open.");
            }
            return file;
        }
    }

    [Guid("C06F9D32-3D24-4E80-99CB-FC0C7E545FCD")]
    public class IOLDMStorageOperation6 : IOLDMStorageOperation4
    {
        internal IOLDMStorageOperation6(IOLDMDevice device)
            : base(device)
        {
        }
    }

    [Guid("BCD934DE-6893-4825-977E-6135F80DD675")]
    public class IOLDMBasicGeneralSetting : OdiSetting
    {
        public IOLDMBasicGeneralSetting() { AuthorID = "AUTHOR"; Clock = DateTime.Now; }
        public DateTime Clock { get; set; }
        public byte PriorityLevel { get; set; }
        public string AuthorID { get; set; }
        public byte USBModeSetting { get; set; }
        public byte USBModeLockSetting { get; set; }
        public byte ActiveMediaSetting { get; set; }
        public byte ActiveMediaLockSetting { get; set; }
        public byte BeepEnableSetting { get; set; }
        public byte BeepLockSetting { get; set; }
        public byte SleepModeSetting { get; set; }
        public byte SleepModeLockSetting { get; set; }
    }

    [Guid("3922C883-15BF-4096-B8FC-7C2264133EE0")]
    public class IOLDMBasicPlaybackSetting : OdiSetting
    {
        public byte Volume { get; set; }
        public byte PlaybackModeSetting { get; set; }
        public byte PlaybackModeLockSetting { get; set; }
        public byte SpeedModeSetting { get; set; }
        public byte SpeedModeLockSetting { get; set; }
        public byte SlowPlaybackSpeedSetting { get; set; }
        public byte FastPlaybackSpeedSetting { get; set; }
        public byte FastPlaybackSpeedLockSetting { get; set; }
        public ushort BackSkipSetting { get; set; }
        public byte BackSkipIndexSetting { get; set; }
        public byte BackSkipLockSetting { get; set; }
        public ushort ForwardSkipSetting { get; set; }
        public byte ForwardSkipIndexSetting { get; set; }
        public byte ForwardSkipLockSetting { get; set; }
    }

    [Guid("4C3494F9-E8F7-4FF4-9BCA-FE6FF1366E0F")]
    public class IOLDMBasicRecordingSetting : OdiSetting
    {
        public byte RecordingFormatSetting { get; set; }
        public byte RecordingFormatLockSetting { get; set; }
        public byte MicrophoneSensitivitySetting { get; set; }
        public byte MicrophoneSensitivityLockSetting { get; set; }
        public byte VCVAModeSetting { get; set; }
        public byte VCVAModeLockSetting { get; set; }
    }

    [Guid("707314F7-B351-4284-A0DF-219F3143A363")]
    public class IOLDMBasicDisplaySetting : OdiSetting
    {
        public byte BacklightSetting { get; set; }
        public byte BacklightLockSetting { get; set; }
        public byte LEDModeSetting { get; set; }
        public byte LEDModeLockSetting { get; set; }
        public byte ContrastSetting { get; set; }
        public byte ContrastLockSetting { get; set; }
        public byte DateFormatSetting { get; set; }
        public byte DateFormatLockSetting { get; set; }
        public byte TimeFormatSetting { get; set; }
        public byte TimeFormatLockSetting { get; set; }
        public byte LanguageSetting { get; set; }
        public byte LanguageLockSetting { get; set; }
    }

    [Guid("B8EAB8E4-CDF8-4A4F-B811-7A55EA7CEC6A")]
    public class IOLDMAdvancedGeneralSetting : OdiSetting
    {
        public IOLDMAdvancedGeneralSetting() { SplashMessage = ""; SplashMessageSize = 32; }
        public ushort BeepEventTypeSetting { get; set; }
        public byte BeepEventTypeLockSetting { get; set; }
        public byte SlideSwitchGuideSetting { get; set; }
        public byte SlideSwitchGuideLockSetting { get; set; }
        public byte PermissionLockSetting { get; set; }
        public byte FileDeletePermissionSetting { get; set; }
        public byte MenuSetPermissionSetting { get; set; }
        public byte SplashMessageSetting { get; set; }
        public byte SplashMessageLockSetting { get; set; }
        public ushort SplashMessageSize { get; set; }
        public string SplashMessage { get; set; }
    }

    [Guid("4A072D9F-740B-4CC9-BCB7-5B52E465710E")]
    public class IOLDMAdvancedDisplaySetting : OdiSetting
    {
        public byte UpperAreaSetting { get; set; }
        public byte UpperAreaLockSetting { get; set; }
        public byte LowerAreaSetting { get; set; }
        public byte LowerAreaLockSetting { get; set; }
    }

    [Guid("A6CACBB0-B117-432E-8C61-5CCED3366C31")]
    public class IOLDMSecuritySetting : OdiSetting
    {
        private string pinCode = "";

        public byte PINCodeLockSetting { get; set; }
        public byte AuthenticationLockSetting { get; set; }
        public byte SupportPINAuthentication { get; set; }
        public byte PINAuthenticationTiming { get; set; }
        public ushort PINAuthenticationPermissionCount { get; set; }
        public byte EnableUINUnlock { get; set; }

        public void ChangePINCode(string oldPinCode, string newPinCode)
        {
            if (oldPinCode != pinCode)
            {
                throw new COMException("The PIN code does not match.");
            }
            pinCode = newPinCode;
        }
    }

    [Guid("22CD5916-DF57-4272-A627-9CBDF208CA3E")]
    public class IOLDMDictationSetting : OdiSetting
    {
        public byte DSSModeSetting { get; set; }
        public byte DSSModeLockSetting { get; set; }
        public byte RecordingModeSetting { get; set; }
        public byte RecordingModeLockSetting { get; set; }
        public byte DownloadFileSetting { get; set; }
        public byte DownloadFileLockSetting { get; set; }
    }

    [Guid("FAC94433-5A9A-44C6-A9F1-EEE47466F9C3")]
    public class IOLDMWorktypeList : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        private readonly OdiList<byte> barcodeOption = new OdiList<byte>();
        private readonly Dictionary<Tuple<uint, uint, string>, object> optionItems = new Dictionary<Tuple<uint, uint, string>, object>();

        public IOLDMWorktypeList() { NumOfMaxWorktypeList = 10; }
        public byte Prompt { get; set; }
        public byte PromptLock { get; set; }
        public byte NumOfMaxWorktypeList { get; set; }
        public byte NumOfWorktypeListEntry { get; set; }
        public byte ActiveWorktypeList { get; set; }
        public byte WorktypeLockSetting { get; set; }

        public byte get_BarcodeOption(uint index) { return barcodeOption[index]; }
        public string get_OptionItemLabelName(uint workType, uint option) { return OptionItem(workType, option, "Label", ""); }
        public byte get_OptionItemInput(uint workType, uint option) { return OptionItem(workType, option, "Input", (byte)0); }
        public byte get_OptionItemInputButtonDefault(uint workType, uint option) { return OptionItem(workType, option, "Button", (byte)0); }
        public byte get_OptionItemBarcordeStartDigits(uint workType, uint option) { return OptionItem(workType, option, "Start", (byte)0); }
        public byte get_OptionItemBarcordeStopDigits(uint workType, uint option) { return OptionItem(workType, option, "Stop", (byte)0); }
        public string get_OptionItemDefault(uint workType, uint option) { return OptionItem(workType, option, "Default", ""); }
        public void set_OptionItemLabelName(uint workType, uint option, string value) { optionItems[Tuple.Create(workType, option, "Label")] = value; }
        public void set_OptionItemInput(uint workType, uint option, byte value) { optionItems[Tuple.Create(workType, option, "Input")] = value; }
        public void set_OptionItemInputButtonDefault(uint workType, uint option, byte value) { optionItems[Tuple.Create(workType, option, "Button")] = value; }
        public void set_OptionItemBarcordeStartDigits(uint workType, uint option, byte value) { optionItems[Tuple.Create(workType, option, "Start")] = value; }
        public void set_OptionItemBarcordeStopDigits(uint workType, uint option, byte value) { optionItems[Tuple.Create(workType, option, "Stop")] = value; }
        public void set_OptionItemDefault(uint workType, uint option, string value) { optionItems[Tuple.Create(workType, option, "Default")] = value; }

        private T OptionItem<T>(uint workType, uint option, string name, T none)
        {
            object value;
            return optionItems.TryGetValue(Tuple.Create(workType, option, name), out value) ? (T)value : none;
        }
    }

    [Guid("2AE6A693-055B-4DA7-AE0D-38120F3510A4")]
    public class IOLDMAuthorProfileList : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        private readonly OdiList<byte> priorityLevel = new OdiList<byte>();

        public IOLDMAuthorProfileList() { NumOfMaxAuthorProfileList = 10; }
        public byte PromptSetting { get; set; }
        public byte PromptLockSetting { get; set; }
        public byte NumOfMaxAuthorProfileList { get; set; }
        public byte NumOfAuthorProfileListEntry { get; set; }
        public byte ActiveAuthorProfileListEntry { get; set; }
        public byte AuthorProfileLockSetting { get; set; }

        /// <summary>
        /// Nothing writes priorityLevel, so every index gives 0 here rather than a profile's
        /// priority from the recorder.
        /// </summary>
        public byte get_PriorityLevel(uint index) { return priorityLevel[index]; }
    }

    [Guid("667039BC-C115-4E08-8A6B-8246D9E7ECD0")]
    public class IOLDMFolderPropertyList : OdiSetting
    {
        private readonly OdiList<byte> items = new OdiList<byte>();

        public byte this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public IOLDMFolderPropertyList() { NumOfEntry = 5; }
        public byte NumOfEntry { get; set; }

        /// <summary>
        /// These folder accessors return fixed values computed from the index alone (index 0 gives
        /// the name FolderA, 1 gives FolderB), not the recorder's folder properties.
        /// </summary>
        public byte get_FolderPropertyLockSetting(uint index) { return 0; }
        public string get_FolderName(uint index) { return "Folder" + (char)('A' + index); }
        public byte get_AssignedWorkType(uint index) { return 0; }
        public byte get_DeleteLockFlg(uint index) { return 0; }
        public byte get_EncryptionFlg(uint index) { return 0; }
    }

    [Guid("64317C91-9F3B-4AB5-8D86-513D2BA69D53")]
    public class IOLDMFunctionButtonSetting : OdiSetting
    {
        private readonly OdiList<byte> items = new OdiList<byte>();

        public byte this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public byte SlideButtonTypeSetting { get; set; }
        public byte SlideButtonTypeLockSetting { get; set; }
        public byte NumOfFunctionButton { get; set; }
        public byte FunctionButtonListLockSetting { get; set; }

        /// <summary>
        /// Every function assignment reads as 0 for any index, independent of the indexer's
        /// entries, where the library reports the buttons' functions.
        /// </summary>
        public byte get_FunctionAtNewMode(uint index) { return 0; }
        public byte get_FunctionAtStopMode(uint index) { return 0; }
        public byte get_FunctionAtRecMode(uint index) { return 0; }
        public byte get_FunctionAtPlayMode(uint index) { return 0; }
    }

    [Guid("6D5301A3-4B0E-4DAB-8E31-4B208CA45E0C")]
    public class IOLDMFootPedalSetting : OdiSetting
    {
        public byte FootPedalModeSetting { get; set; }
        public byte FootPedalModeLockSetting { get; set; }
        public byte FunctionAtFF { get; set; }
        public byte FunctionAtLISTEN { get; set; }
        public byte FunctionAtREW { get; set; }
    }
}
