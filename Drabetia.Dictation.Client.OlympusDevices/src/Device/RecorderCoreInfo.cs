/*
 * Holds a recorder's core details and option-support values as public fields with no logic. The
 * constructor is empty, so every field starts at its type's default except modelName and
 * serialNumber. Those two start as empty strings.
 */
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Target class of RecorderInformation class.
    /// </summary>
    public class RecorderCoreInfo
    {
        //----- RecorderCoreInfo class constructors -----
        public RecorderCoreInfo()
        {
        }

        #region RecorderCoreInfo class member method explorer
        //RecorderCore type
        public uint version;
        /// <summary>
        /// Code that reads these two strings before they are filled gets "" rather than null,
        /// unlike every other reference-typed field here.
        /// </summary>
        public string modelName = "";
        public string serialNumber = "";
        public Country recorderCountry;
        public ushort maxFile;
        public ushort maxVoiceFolder;
        public ushort maxMisicFolder;
        public byte musicFuncInc;
        public byte numOfMusicFolder;
        public ushort venderID;
        public ushort productIDMain;
        public ushort productIDSub;
        public ushort usbClassInf;
        public ushort EncoderFormat;
        public ushort voiceFolderFormat;
        public ushort musicFolderFormat;
        public ushort imageFormat;
        public ushort optionInf;
        public EndianInf endian;
        public byte maxLCDContrast;
        public byte maxVolume;
        public byte externalMic;
        public ushort saveTimer;
        public ushort language;
        public ushort podcast;
        /// <summary>
        /// This is the same ButtonType that HIDDevice.GetHIDOperation produces by casting the raw
        /// IOLDMHIDOperation.ButtonType value.
        /// </summary>
        public ButtonType buttonType;
        public SaveButton saveButton;

        //OptionSupport type
        public ushort supportSliderType;
        public ushort supportDSS;
        public ushort supportUSB;
        public ushort supportMediaChange;
        public ushort beepEvent;
        public byte supportDownloadFileType;
        public byte supportPinPermissionTiming;
        public byte maxPinPermission;
        #endregion
    }
}
