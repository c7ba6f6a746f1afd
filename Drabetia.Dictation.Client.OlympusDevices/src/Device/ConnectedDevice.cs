/*
 * Wraps one connected dictation hardware unit and keeps a cached copy of its identity and
 * settings. The constructor reads the unit's handle, serial number, model name and device kind,
 * and any failure there aborts construction. The kind then decides which settings blocks the
 * constructor tries to read, and it records a support flag for each read that succeeds. Callers
 * edit the cached setting objects and push them back through the matching Apply method, which
 * refuses any block whose read did not succeed. While the application runs, InformApplicationState
 * turns author actions into LED commands and recording-state flags on the device, but the LED part
 * runs only when the application, not the device, drives the LEDs, as AutomaticLEDSync reports. A
 * WAV export routine and the standard dispose pattern complete the wrapper, and disposing it also
 * disposes the wrapped device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabetia.Author.JobActions;
using Drabetia.Dictation.Core.Services.Logging;
using Drabetia.Hardware.Logging;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.OlympusDevices;
using Drabetia.OlympusDevices.Remoting;
using Drabetia.Remoting;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Holds the wrapped device and a snapshot of its identity and settings taken once in the
    /// constructor; after that, the only internal change to the snapshot is the AutomaticLEDSync
    /// setter updating the cached LED mode, while mode and device information are queried live on
    /// each read.
    /// </summary>
    public class ConnectedDevice : MarshalByRefObjectSingleton, IDisposable
    {

        #region CLASS MEMBERS

        /// <summary>
        /// All hardware access in this class goes through this object, directly, through
        /// DeviceHardware, or through the constructor parameter it is copied from; Dispose(true)
        /// disposes it.
        /// </summary>
        private Device _device = null;
        /// <summary>
        /// Set once in the constructor from GetDeviceHandle and also used to tag the export
        /// routine's log lines.
        /// </summary>
        private uint _DeviceHandel = 0;
        /// <summary>
        /// Receives the model name through GetModelName's out parameter and is put into every log
        /// message for a failed optional settings read.
        /// </summary>
        private string _modeName = "";
        private string _serialNumber = "";
        /// <summary>
        /// Stays Undefined until GetType succeeds in the constructor; the resulting kind selects
        /// which settings branch runs.
        /// </summary>
        private DeviceTypeKind _devKind = DeviceTypeKind.Undefined;
        /// <summary>
        /// Each support flag from here down starts false and becomes true only when the
        /// constructor's read of the matching block returns status 0 without throwing; the Apply
        /// methods check these flags before writing anything back.
        /// </summary>
        private bool _DeviceSupportsDictationSetting = false;
        private bool _DeviceSupportsBasicDisplaySetting = false;
        private bool _DeviceSupportsBasicGeneralSetting = false;
        private bool _DeviceSupportsAuthorProfileList = false;
        private bool _DeviceSupportsFunctionButtonSetting = false;
        private bool _DeviceSupportsAdvancedDisplaySetting = false;
        private bool _DeviceSupportsFolderPropertyList = false;
        private bool _DeviceSupportsAdvancedGeneralSetting = false;
        private bool _DeviceSupportsSecuritySetting = false;
        private bool _DeviceSupportsWorkTypeList = false;
        private bool _DeviceSupportsBasicRecordingSetting = false;
        private bool _DeviceSupportsDeviceFootPedalSetting = false;
        private bool _DeviceSupportsDeviceDirectrecConfigurationSetting = false;
        private bool _DeviceSupportsDeviceDirectrecAudioSetting = false;
        /// <summary>
        /// Guards Dispose(bool) so the wrapped device is disposed at most once.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region CLASS PROPERTIES

        public Device DeviceHardware
        {
            get { return _device; }
        }

        /// <summary>
        /// Shortcut to the storage side of the device, which the export routine uses for its file
        /// downloader calls.
        /// </summary>
        internal StorageDevice Storage
        {
            get { return DeviceHardware.storageDev; }
        }

        internal HIDDevice HID
        {
            get { return DeviceHardware.hidDev; }
        }

        public DeviceTypeKind DeviceType
        {
            get { return _devKind; }
        }

        /// <summary>
        /// Hardware Recorder Number
        /// </summary>
        public uint DeviceHandel
        {
            get { return _DeviceHandel; }
        }

        /// <summary>
        /// Hardware Recorder Mode Indicator Device Current Mode
        /// </summary>
        public uint DeviceCurrentMode
        {
            // Queried from the hardware on every read rather than cached; the status from GetMode
            // goes to ResultHelper.ProcessResult and the out value, which starts at 0, is
            // returned.
            get
            {
                uint deviceMode = 0;
                ResultHelper.ProcessResult(_device.GetMode(out deviceMode));
                return deviceMode;
            }
        }

        public uint DeviceSupportedModes
        {
            // Like DeviceCurrentMode, this is a live query on every read, with GetSupportMode's
            // status handed to ResultHelper.ProcessResult.
            get
            {
                uint supportMode = 0;
                ResultHelper.ProcessResult(_device.GetSupportMode(out supportMode));
                return supportMode;
            }
        }

        public string ModelName
        {
            get { return _modeName; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public DeviceInfo DeviceInformation
        {
            // Unlike SerialNumber, which is captured once during construction, this reads a fresh
            // DeviceInfo from the hardware on each access.
            get
            {
                DeviceInfo info;
                ResultHelper.ProcessResult(_device.GetDeviceInformation(out info));
                return info;
            }
        }

        public KeyPressModifier KeyPressMode
        {
            get
            {
                return _device.KeyPressMode;
            }
            set
            {
                // Writes the new mode unless both the current and the requested mode are
                // SlideMode: SlideMode to ToggelMode and ToggelMode to SlideMode are written, as
                // is ToggelMode to ToggelMode, while SlideMode to SlideMode leaves the device
                // untouched.
                if (_device.KeyPressMode != KeyPressModifier.SlideMode || value !=KeyPressModifier.SlideMode)
                {
                    _device.KeyPressMode = value;
                }
            }
        }

        /// <summary>
        /// True means the device drives its own LEDs (LEDControlMode.Device); false means the
        /// application drives them (Command), and only then does InformApplicationState send LED
        /// commands.
        /// </summary>
        public bool AutomaticLEDSync
        {
            set
            {
                // Does nothing when no audio setting was read, so on such devices the property
                // keeps reporting true whatever is assigned.
                if (_DeviceSupportsDeviceDirectrecAudioSetting && DeviceDirectrecAudioSetting != null)
                {
                    if (value == true)
                    {
                        // The cached LedMode is updated only when the hardware accepts the change
                        // with status 0, so a rejected switch leaves the getter reporting the
                        // previous mode.
                        uint result = (uint)_device.audioDev.SetLEDControlMode(LEDControlMode.Device);
                        if (0 == result)
                        {
                            DeviceDirectrecAudioSetting.LedMode = LEDControlMode.Device;
                        }
                    }
                    else
                    {
                        uint result = (uint)_device.audioDev.SetLEDControlMode(LEDControlMode.Command);
                        if (0 == result)
                        {
                            DeviceDirectrecAudioSetting.LedMode = LEDControlMode.Command;
                        }
                    }
                }
            }
            get
            {
                // Devices without a readable audio setting report true, so InformApplicationState
                // never sends them LED commands; a false result therefore also means
                // DeviceDirectrecAudioSetting is non-null and in a mode other than Device.
                if (_DeviceSupportsDeviceDirectrecAudioSetting && DeviceDirectrecAudioSetting != null)
                {
                    if (DeviceDirectrecAudioSetting.LedMode == LEDControlMode.Device)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Both the Directrec branch and the recorder branch of the constructor store their
        /// GetAudioSetting result here; its LedMode backs AutomaticLEDSync and ApplyAudioSettings
        /// writes it back.
        /// </summary>
        public HardwareAudioSetting DeviceDirectrecAudioSetting { get; set; }

        public DirectrecConfigurationSetting DeviceDirectrecConfigurationSetting { get; set; }

        public FootPedalSetting DeviceFootPedalSetting { get; set; }

        /// <summary>
        /// Each setting object in this group is filled by the constructor only when its read
        /// succeeds and is otherwise left unset; callers change it and then call the matching Apply
        /// method to write it to the device.
        /// </summary>
        public DictationSetting DeviceDictationSetting { get; set; }

        public BasicDisplaySetting DeviceBasicDisplaySetting { get; set; }

        public BasicGeneralSetting DeviceBasicGeneralSetting { get; set; }

        public AuthorProfileList DeviceAuthorProfileList { get; set; }

        public FunctionButtonSetting DeviceFunctionButtonSetting { get; set; }

        public AdvancedDisplaySetting DeviceAdvancedDisplaySetting { get; set; }

        public FolderPropertyList DeviceFolderPropertyList { get; set; }

        public AdvancedGeneralSetting DeviceAdvancedGeneralSetting { get; set; }

        public SecuritySetting DeviceSecuritySetting { get; set; }

        public WorkTypeList DeviceWorkTypeList { get; set; }

        public BasicRecordingSetting DeviceBasicRecordingSetting { get; set; }

        public bool DeviceSupportsDictationSetting { get { return _DeviceSupportsDictationSetting; } }

        public bool DeviceSupportsBasicDisplaySetting { get { return _DeviceSupportsBasicDisplaySetting; } }

        public bool DeviceSupportsBasicGeneralSetting { get { return _DeviceSupportsBasicGeneralSetting; } }

        public bool DeviceSupportsAuthorProfileList { get { return _DeviceSupportsAuthorProfileList; } }

        public bool DeviceSupportsFunctionButtonSetting { get { return _DeviceSupportsFunctionButtonSetting; } }

        public bool DeviceSupportsAdvancedDisplaySetting { get { return _DeviceSupportsAdvancedDisplaySetting; } }

        /// <summary>
        /// Reports the folder property list flag; ApplyFolderPropertyList checks it under this
        /// name.
        /// </summary>
        public bool DeviceSupportsPropertyList { get { return _DeviceSupportsFolderPropertyList; } }

        public bool DeviceSupportsAdvancedGeneralSetting { get { return _DeviceSupportsAdvancedGeneralSetting; } }

        public bool DeviceSupportsSecuritySetting { get { return _DeviceSupportsSecuritySetting; } }

        public bool DeviceSupportsWorkTypeList { get { return _DeviceSupportsWorkTypeList; } }

        public bool DeviceSupportsBasicRecordingSetting { get { return _DeviceSupportsBasicRecordingSetting; } }

        public bool DeviceSupportsDeviceFootPedalSetting { get { return _DeviceSupportsDeviceFootPedalSetting; } }

        public bool DeviceSupportsDeviceDirectrecConfigurationSetting { get { return _DeviceSupportsDeviceDirectrecConfigurationSetting; } }

        public bool DeviceSupportsDeviceDirectrecAudioSetting { get { return _DeviceSupportsDeviceDirectrecAudioSetting; } }

        #endregion


        #region CONSTRUCTOR

        /// <summary>
        /// Field initializers run before the constructor body, so this logger is ready for the
        /// constructor's error and debug messages.
        /// </summary>
        private Dictation.Core.Services.Logging.ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// Connects in two phases: the identity reads (handle, serial number, model name, kind)
        /// must all succeed or the constructor throws, while the settings reads that follow are
        /// each optional and, on failure, are only logged at Debug.
        /// </summary>
        public ConnectedDevice(Device device)
        {
            _device = device;
            _modeName = "";
            _serialNumber = "";

            #region CONNECT TO DEVICE

            #region Get Device Handel

            try
            {
                // A failure here, as with the serial number and model name reads below, is logged
                // as an error and rethrown, so no instance is produced for that device.
                _DeviceHandel = _device.GetDeviceHandle();
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to get device name, device may not be supported. Connecting to device will not continue", ex);
                throw ex;

            }

            #endregion

            #region Get Device Serial Number

            try
            {
                DeviceInfo info = new DeviceInfo();
                _device.GetDeviceInformation(out info);
                // Cached for the SerialNumber property, while DeviceInformation re-queries the
                // hardware instead.
                _serialNumber = info.serialNumber;
            }
            catch (Exception ex)
            {
                //Error Getting Device Serial Number
                Logger.Error("Failed to get device serial number, device may not be supported. Connecting to device will not continue", ex);
                throw ex;

            }

            #endregion

            #region GET DEVICE NAME

            try
            {
                _device.GetModelName(out _modeName);
            }
            catch (Exception ex)
            {

                //Error getting device name
                Logger.Error("Failed to get device name, device may not be supported. Connecting to device will not continue", ex);
                throw ex;

            }

            #endregion

            #region GET DEVICE TYPE

            // A nonzero status from GetType aborts construction, because the kind decides every
            // branch that follows.
            uint setDevType = (uint)_device.GetType(out _devKind);
            if (setDevType != 0)
            {
                throw new Exception("Error resolving device type");
            }

            #endregion

            #region DIRECTREC CONFIGURATION

            // Directrec devices read their configuration from the HID side and their audio
            // settings from the audio side, then switch to application-driven LEDs; any kind not
            // named in the three branches here reads no settings, leaving every support flag
            // false.
            if (_devKind == DeviceTypeKind.OlympusDirectrec)
            {
                #region GET DEVICE DIRECTREC CONFIGURATION

                try
                {
                    DirectrecConfigurationSetting fSetting;
                    // A nonzero status is turned into an exception so the catch below handles it
                    // the same way as a thrown error: the flag stays false and construction
                    // carries on.
                    uint setDevAudio = (uint)device.hidDev.directrecDev.GetDirectrecConfigurationSetting(out fSetting);
                    if (setDevAudio != 0)
                    {
                        throw new Exception("Error resolving  directrec Configuration Setting");
                    }

                    DeviceDirectrecConfigurationSetting = fSetting;

                    Logger.Info("Success receiving directrec Configuration Setting");
                    _DeviceSupportsDeviceDirectrecConfigurationSetting = true;

                }
                catch (Exception ex)
                {
                    // Logged at Debug and swallowed; with the flag still false,
                    // ApplyDirectrecConfigurationSettings will refuse to run for this device.
                    Logger.Debug("Error retrieving directrec Configuration Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE DIRECTREC AUDIO

                try
                {
                    HardwareAudioSetting fSetting;
                    // If this read fails, the audio flag stays false, which also makes the
                    // AutomaticLEDSync assignment below do nothing.
                    uint setDevAudio = (uint)device.audioDev.GetAudioSetting(out fSetting);
                    if (setDevAudio != 0)
                    {
                        throw new Exception("Error resolving Directrec Audio Settings");
                    }

                    DeviceDirectrecAudioSetting = fSetting;

                    Logger.Info("Success receiving Basic Recording Setting");
                    _DeviceSupportsDeviceDirectrecAudioSetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving Directrec Audio Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                // Must run after the audio read, because the setter only acts when that read
                // succeeded; it asks for Command LED mode, and if the device accepts,
                // AutomaticLEDSync reads false and InformApplicationState drives the Directrec
                // LEDs.
                AutomaticLEDSync = false;
            }

            #endregion

            #region ODI FOOTPEDALS

            else if (_devKind == DeviceTypeKind.OlympusFootSwitch || _devKind == DeviceTypeKind.OtherFootPedal)
            {

                #region GET DEVICE FOOT PEDAL SETTINGS

                // Foot pedals, Olympus or other, only have their foot pedal block read, so every
                // other support flag stays false for them.
                try
                {
                    FootPedalSetting footPedalSetting;
                    // Read through the storage side's system information, the same path
                    // ApplyFootPedalSettings writes to.
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out footPedalSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Foot Pedal Settings");
                    }

                    DeviceFootPedalSetting = footPedalSetting;

                    Logger.Info("Success receiving device Foot Pedal Settings");
                    _DeviceSupportsDeviceFootPedalSetting = true;

                }
                catch (Exception)
                {
                    Logger.Debug("Error retrieving device Foot Pedal Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ");
                }

                #endregion

            }

            #endregion

            #region ODI RECORDER

            else if (_devKind == DeviceTypeKind.Undefined || _devKind == DeviceTypeKind.OlympusODI || _devKind == DeviceTypeKind.NotOlympus)
            {

                #region GET DEVICE BASIC AUDIO

                // Undefined, ODI and non-Olympus kinds are treated as recorders: audio settings
                // are read first, then eleven settings blocks through the storage side's system
                // information, each in its own try so one failure does not stop the rest.
                try
                {
                    HardwareAudioSetting fSetting;
                    uint setDevAudio = (uint)device.audioDev.GetAudioSetting(out fSetting);
                    if (setDevAudio != 0)
                    {
                        throw new Exception("Error resolving Directrec Audio Settings");
                    }

                    // Stored in the same property the Directrec branch uses, so AutomaticLEDSync
                    // and ApplyAudioSettings behave the same way for these devices.
                    DeviceDirectrecAudioSetting = fSetting;

                    Logger.Info("Success receiving Basic Recording Setting");
                    _DeviceSupportsDeviceDirectrecAudioSetting = true;

                }
                catch (Exception)
                {
                    Logger.Debug("Error retrieving Directrec Audio Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ");
                }

                #endregion

                #region GET DEVICE BASIC GENERAL SETTINGS

                try
                {
                    BasicGeneralSetting fSetting;
                    // Each block in this branch has the same shape: a nonzero status becomes an
                    // exception, the catch logs at Debug with the model name, and only a success
                    // stores the object and sets its flag.
                    uint setDevAudio = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out fSetting);
                    if (setDevAudio != 0)
                    {
                        throw new Exception("Error resolving device Basic General Settings");
                    }

                    DeviceBasicGeneralSetting = fSetting;

                    Logger.Info("Success receiving device Basic General Settings");
                    _DeviceSupportsBasicGeneralSetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Basic General Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE BASIC RECORDING SETTING

                try
                {
                    BasicRecordingSetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving Basic Recording Setting");
                    }

                    DeviceBasicRecordingSetting = fSetting;

                    Logger.Info("Success receiving Basic Recording Setting");
                    _DeviceSupportsBasicRecordingSetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving Basic Recording Setting, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE AUTHOR PROFILE LIST

                try
                {
                    AuthorProfileList fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving Author Profile List");
                    }

                    DeviceAuthorProfileList = fSetting;

                    Logger.Info("Success receiving device Author Profile List");
                    _DeviceSupportsAuthorProfileList = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Author Profile List, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE FUNCTION BUTTON SETTING

                try
                {
                    FunctionButtonSetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Function Button Settings");
                    }

                    DeviceFunctionButtonSetting = fSetting;

                    Logger.Info("Success receiving device Function Button Settings");
                    _DeviceSupportsFunctionButtonSetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Function Button Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE ADVANCED DISPLAY SETTING

                try
                {
                    AdvancedDisplaySetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Advanced Display Settings");
                    }

                    DeviceAdvancedDisplaySetting = fSetting;

                    Logger.Info("Success receiving device Advanced Display Settings");
                    _DeviceSupportsAdvancedDisplaySetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Advanced Display Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE FOLDER PROPERTY LIST

                try
                {
                    FolderPropertyList fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Folder Property List");
                    }

                    DeviceFolderPropertyList = fSetting;

                    Logger.Info("Success receiving device Folder Property List");
                    _DeviceSupportsFolderPropertyList = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Folder Property List, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE ADVANCED GENERAL SETTING

                try
                {
                    AdvancedGeneralSetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Advanced General Setting");
                    }

                    DeviceAdvancedGeneralSetting = fSetting;

                    Logger.Info("Success receiving device Advanced General Setting");
                    _DeviceSupportsAdvancedGeneralSetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Advanced General Setting, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE SECURITY SETTING

                try
                {
                    SecuritySetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Security Setting");
                    }

                    DeviceSecuritySetting = fSetting;

                    Logger.Info("Success receiving device Security Setting");
                    _DeviceSupportsSecuritySetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving Security Setting, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE WORK TYPE LIST

                try
                {
                    WorkTypeList fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device Work Type List");
                    }

                    DeviceWorkTypeList = fSetting;

                    Logger.Info("Success receiving device Work Type List");
                    _DeviceSupportsWorkTypeList = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device Work Type List, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE DICTATION SETTING

                try
                {
                    DictationSetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device dictation settings");
                    }

                    DeviceDictationSetting = fSetting;

                    Logger.Info("Success receiving device dictation Settings");
                    _DeviceSupportsDictationSetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device dictation Settings, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                #region GET DEVICE BASIC DISPLAY SETTING

                try
                {
                    BasicDisplaySetting fSetting;
                    uint result = (uint)device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out fSetting);
                    if (result != 0)
                    {
                        throw new Exception("Error resolving device basic Display settings");
                    }

                    DeviceBasicDisplaySetting = fSetting;

                    Logger.Info("Success receiving device Basic display Setting");
                    _DeviceSupportsBasicDisplaySetting = true;

                }
                catch (Exception ex)
                {
                    Logger.Debug("Error retrieving device basic display Setting, " + _modeName + " may not be supported attempting to continue, some device functionality may be reduced ", ex);
                }

                #endregion

                // Asks for Device LED mode so the recorder drives its own LEDs; if the audio read
                // failed, the setter does nothing and the getter still reports true, with the same
                // outcome.
                AutomaticLEDSync = true;
            }

            #endregion

            #endregion
        }

        #endregion

        #region Apply State

        /// <summary>
        /// Mirrors an author action onto the hardware: LED commands are sent only while
        /// AutomaticLEDSync is false, and the playing and recording flags on the device are set
        /// only in toggle key mode; actions that reach the default case change nothing.
        /// </summary>
        internal void InformApplicationState(AuthorAction applicationState)
        {
            switch (applicationState)
            {
                case AuthorAction.Play:
                    if (!AutomaticLEDSync)
                    {
                        // Play lights the record LED green and leaves the insert LED as it was.
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.On);
                    }
                    break;
                case AuthorAction.Stop:
                    if (!AutomaticLEDSync)
                    {
                        // Restores the insert LED to match the stored insert or overwrite mode;
                        // for example, after an InsertMode action set RecInsertMode to true, a
                        // Stop turns the insert LED back on, and after OverwriteMode it stays off.
                        if (!DeviceHardware.RecInsertMode)
                        {
                            DeviceHardware.audioDev.SetDrInsertLED(DrLEDSwitchStatus.Off);
                        }
                        else
                        {
                            DeviceHardware.audioDev.SetDrInsertLED(DrLEDSwitchStatus.On);
                        }
                        // DeviceDirectrecAudioSetting is non-null here, because the
                        // AutomaticLEDSync getter only returns false when that setting exists.
                        if (DeviceDirectrecAudioSetting.LedMode == LEDControlMode.Command)
                        {
                            DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.Off);
                        }
                    }
                    // In toggle key mode, Stop, like Rewind, Forward, NextJob and CompleteJob
                    // below, tells the device it is neither playing nor recording.
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        DeviceHardware.DeviceNotPlayingOrRecording = true;
                    }
                    break;
                // Rewind and Forward turn the green LED off and, in toggle mode, clear the play
                // and record state the same way Stop does.
                case AuthorAction.Rewind:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.Off);

                    }
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        DeviceHardware.DeviceNotPlayingOrRecording = true;
                    }
                    break;
                case AuthorAction.Forward:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.Off);

                    }
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        DeviceHardware.DeviceNotPlayingOrRecording = true;
                    }
                    break;
                // Overwrite recording shows a red record LED with the insert LED off; RecordInsert
                // below differs only in switching the insert LED on.
                case AuthorAction.RecordOverwrite:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Red, DrLEDSwitchStatus.On);
                        DeviceHardware.audioDev.SetDrInsertLED(DrLEDSwitchStatus.Off);
                    }
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        // Toggle mode marks the device as recording for both record variants.
                        DeviceHardware.DeviceIsRecording = true;
                    }
                    break;
                case AuthorAction.RecordInsert:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Red, DrLEDSwitchStatus.On);
                        DeviceHardware.audioDev.SetDrInsertLED(DrLEDSwitchStatus.On);
                    }
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        DeviceHardware.DeviceIsRecording = true;
                    }
                    break;
                // RecInsertMode is only updated while the application drives the LEDs, so with
                // automatic LED sync this action leaves the stored mode unchanged and a later Stop
                // does not consult it.
                case  AuthorAction.InsertMode:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.RecInsertMode = true;
                        DeviceHardware.audioDev.SetDrInsertLED(DrLEDSwitchStatus.On);
                    }
                    break;
                case AuthorAction.OverwriteMode:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.RecInsertMode = false;
                        DeviceHardware.audioDev.SetDrInsertLED(DrLEDSwitchStatus.Off);

                    }
                    break;
                // RewindPlay lights green like Play, while RewindStop and ForwardStop turn the
                // green LED off without touching the insert LED or the toggle flags.
                case AuthorAction.RewindPlay:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.On);
                    }
                    break;
                case AuthorAction.RewindStop:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.Off);
                    }
                    break;
                case AuthorAction.ForwardStop:
                    if (!AutomaticLEDSync)
                    {
                        DeviceHardware.audioDev.SetDrRecLED(DrLEDColor.Green, DrLEDSwitchStatus.Off);

                    }
                    break;
                // Job changes only affect the toggle-mode flag and leave the LEDs as they are.
                case AuthorAction.NextJob:
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        DeviceHardware.DeviceNotPlayingOrRecording = true;
                    }
                    break;
                case AuthorAction.CompleteJob:
                    if (KeyPressMode == KeyPressModifier.ToggelMode)
                    {
                        DeviceHardware.DeviceNotPlayingOrRecording = true;
                    }
                    break;
                default:
                    //  Other Actions do nothing
                    break;
            }
        }


        #endregion

        #region DEVICE FUNCTIONS

        #region FILE DOWNLOADER

        #region Export

        /// <summary>
        /// Export from the Device to the library
        /// </summary>
        /// <param name="deviceFile">The file on the device</param>
        /// <param name="destinationFile">The destination on the pc to save the file to</param>
        public void FileDownloaderExportToWav(string deviceFile, string destinationFile)
        {
            HardwareLogger.Debug("Attempting to Export Device file "+deviceFile+" from device "+this.DeviceHandel+" to "+destinationFile,null);
            // The downloader is initialised on the first export and reused afterwards, as
            // Storage.FileDownloaderInitialized reports.
            if (!Storage.FileDownloaderInitialized)
            {
                HardwareLogger.Debug("Attempting to Initialize File Downloader on Device " + this.DeviceHandel,null);
                ResultHelper.ProcessResult(Storage.FdInitialize());
            }

            
            // Receives the handle from FdSelectFile, which SaveAsWavFile and FdCloseHandle both
            // need, so the select, save and close steps must run in that order; the flags are
            // passed unchanged to SaveAsWavFile.
            uint outDeviceHandle = 0;
            uint optFlag = 0;
            uint resFlag = 1; // Original

            //--- Open file ---
            ResultHelper.ProcessResult(Storage.FdSelectFile(out outDeviceHandle, deviceFile));

            //--- Convert and save as wav file ---
            ResultHelper.ProcessResult(Storage.SaveAsWavFile(outDeviceHandle, destinationFile, "", optFlag, resFlag));
            
            //--- Close file ---
            ResultHelper.ProcessResult(Storage.FdCloseHandle(outDeviceHandle));

            HardwareLogger.Debug("Exporting Device file complete ",null);
        }

        #endregion

        #endregion

        /// <summary>
        /// Writes the cached DeviceDictationSetting back to the device. The support check comes
        /// first, so a device whose dictation read failed or was never tried gets a
        /// NotSupportedException instead of a hardware call, and a nonzero status becomes a plain
        /// Exception. The other Apply methods below follow the same check, write and status
        /// pattern.
        /// </summary>
        public void ApplyDictationSettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsDictationSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(DeviceDictationSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device dictation settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the basic display block back through the storage side; the flag is set only for
        /// recorder-branch devices whose read succeeded.
        /// </summary>
        public void ApplyBasicDisplaySettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsBasicDisplaySetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(DeviceBasicDisplaySetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device basic Display settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the basic recording block back, with the same support check and status handling.
        /// </summary>
        public void ApplyBasicRecordingSettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsBasicRecordingSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(DeviceBasicRecordingSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Apply Basic Recording Settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the basic general block back, with the same support check and status handling.
        /// </summary>
        public void ApplyBasicGeneralSettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsBasicGeneralSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting( DeviceBasicGeneralSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Basic General Settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the author profile list back; reading and writing both go through the storage
        /// side's system information.
        /// </summary>
        public void ApplyAuthorProfileList()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsAuthorProfileList)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(DeviceAuthorProfileList);
            if (result != 0)
            {
                throw new Exception("Error Setting device Author Profile List");
            }

            #endregion
        }

        /// <summary>
        /// Writes the function button block back, with the same support check and status handling.
        /// </summary>
        public void ApplyFunctionButtonSettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsFunctionButtonSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(DeviceFunctionButtonSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Function Button Settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the advanced display block back, with the same support check and status handling.
        /// </summary>
        public void ApplyAdvancedDisplaySettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsAdvancedDisplaySetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(DeviceAdvancedDisplaySetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Advanced Display Settings");
            }

            #endregion
        }

        /// <summary>
        /// Guarded by DeviceSupportsPropertyList, which reports the folder property list flag.
        /// </summary>
        public void ApplyFolderPropertyList()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsPropertyList)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(DeviceFolderPropertyList);
            if (result != 0)
            {
                throw new Exception("Error Setting device Folder Property List");
            }

            #endregion
        }

        /// <summary>
        /// Writes the advanced general block back, with the same support check and status handling.
        /// </summary>
        public void ApplyAdvancedGeneralSetting()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsAdvancedGeneralSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(DeviceAdvancedGeneralSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Advanced General Settings");
            }

            #endregion
        }

        /// <summary>
        /// The flag can only be set for the two foot pedal kinds, so recorder and Directrec devices
        /// get a NotSupportedException here.
        /// </summary>
        public void ApplyFootPedalSettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsDeviceFootPedalSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(DeviceFootPedalSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Foot Pedal Settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the security block back, with the same support check and status handling.
        /// </summary>
        public void ApplySecuritySettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsSecuritySetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(DeviceSecuritySetting);
            if (result != 0)
            {
                throw new Exception("Error Setting device Security Settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes the work type list back, with the same support check and status handling.
        /// </summary>
        public void ApplyWorkTypeList()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsWorkTypeList)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(DeviceWorkTypeList);
            if (result != 0)
            {
                throw new Exception("Error Setting device Apply Work Type List");
            }

            #endregion
        }

        /// <summary>
        /// Unlike the storage-side blocks, Directrec configuration is written through the HID side,
        /// where the constructor read it, and only Directrec devices can have this flag set.
        /// </summary>
        public void ApplyDirectrecConfigurationSettings()
        {
            #region APPLY DICTATION SETTINGS

            if (!DeviceSupportsDeviceDirectrecConfigurationSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.hidDev.directrecDev.SetDirectrecConfigurationSetting(DeviceDirectrecConfigurationSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting Directrec Configuration Settings");
            }

            #endregion
        }

        /// <summary>
        /// Writes DeviceDirectrecAudioSetting through the audio side, for Directrec and
        /// recorder-branch devices whose audio read succeeded; the AutomaticLEDSync setter changes
        /// LED mode through its own call instead of this method.
        /// </summary>
        public void ApplyAudioSettings()
        {
            #region APPLY SETTINGS

            if (!DeviceSupportsDeviceDirectrecAudioSetting)
            {
                throw new NotSupportedException("Can not set this type of settings to this device");
            }

            var result = _device.audioDev.SetAudioSetting(DeviceDirectrecAudioSetting);
            if (result != 0)
            {
                throw new Exception("Error Setting Device Audio Settings");
            }

            #endregion
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Disposes the wrapped device and then suppresses finalization, since the finalizer would
        /// have nothing left to do.
        /// </summary>
        public void Dispose()
        {
            #region IDISPOSABLE

            Dispose(true);
            GC.SuppressFinalize(this);

            #endregion
        }

        protected virtual void Dispose(bool disposing)
        {
            #region IDISPOSABLE

            // The disposed flag makes repeated calls harmless, because after the first call
            // nothing runs again.
            if (!disposed)
            {
                // Only an explicit Dispose touches _device; when called from the finalizer, the
                // wrapped object may already have been finalized, so it is left alone.
                if (disposing)
                {
                    //Shutdown DEVICE!
                    _device.Dispose();
                }

                disposed = true;
            }

            #endregion
        }

        /// <summary>
        /// Runs only if Dispose was never called, and then it only marks the instance as disposed.
        /// </summary>
        ~ConnectedDevice()
        {
            #region IDISPOSABLE

            Dispose(false);

            #endregion
        }

        #endregion
    }
}
