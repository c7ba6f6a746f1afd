/*
 * Declares the COM contract for a device manager proxy and its event sink. Clients work with
 * devices through int handles: the count, list and primary-handle methods yield handles, and every
 * per-device method takes one as uhandle. Most methods return a ResultCode and deliver data
 * through out parameters. Settings are exposed as Get and Set pairs that exchange the same type.
 * Device changes and button input flow back through the events interface, whose callbacks carry
 * the same handles.
 */
using System;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus
{
    /// <summary>
    /// A dispatch-only interface, so late-bound COM clients can sink these callbacks by name
    /// through IDispatch.
    /// </summary>
    [ComVisible(true)]
    [Guid("711E8853-284F-4A4E-A855-C77A61E459C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOlympusDeviceManagerProxyEvents
    {
        /// <summary>
        /// The button and press type arrive as plain ints rather than enums, so receivers must map
        /// the codes themselves.
        /// </summary>
        void OnButtonPress(int uhandle, int button, int pressType);
        /// <summary>
        /// The mode int has the same type as the values exchanged by GetDeviceMode and
        /// SetDeviceMode.
        /// </summary>
        void OnDeviceModeChanged(int uhandle, int mode);
        /// <summary>
        /// Only the handle is passed, so a receiver that needs model or serial details must query
        /// them through the proxy's identification methods.
        /// </summary>
        void OnDeviceConnected(int uhandle);
        void OnDeviceDisconnected(int uhandle);
        /// <summary>
        /// Carries no device handle, so this signature alone cannot tie an error to a specific
        /// device.
        /// </summary>
        void OnError(string errorMessage, int errorMessageNumber);
    }

    /// <summary>
    /// Has no InterfaceType attribute, so COM interop exposes it as a dual interface by default,
    /// callable both early-bound and through IDispatch.
    /// </summary>
    [ComVisible(true)]
    [Guid("359961DE-F5A0-4906-AB98-053244D62CD5")]
    public interface IOlympusDeviceManagerProxy
    {
        #region Lifetime Region

        [ComVisible(true)]
        bool DisposeSingletonInstance();

        /// <summary>
        /// Lifetime calls report success as a bool rather than a ResultCode, unlike the device
        /// methods below.
        /// </summary>
        [ComVisible(true)]
        bool InitializeProxy();

        [ComVisible(true)]
        void Dispose();

        [ComVisible(true)]
        void StartEventView();
        
        [ComVisible(true)]
        void StopEventView();

        #endregion

        #region Device Collection Management Region

        [ComVisible(true)]
        ResultCode SetHardwareCompatibilityMode(HardwareCompatibilityMode compatibilityMode, HardwareCompatibilityMethod method);

        /// <summary>
        /// The state code is a plain int; no enum types it here.
        /// </summary>
        [ComVisible(true)]
        ResultCode CurrentAuthorState(int stateCode);

        [ComVisible(true)]
        ResultCode GetDeviceCount(out int count);

        /// <summary>
        /// Returns the handles in an int array through the out parameter, and each element can be
        /// passed as uhandle to the per-device methods.
        /// </summary>
        [ComVisible(true)]
        ResultCode GetDeviceHandelList(out int[] deviceList);

        /// <summary>
        /// Each primary getter returns one handle directly (general, storage or HID), so a caller
        /// does not have to walk the full list.
        /// </summary>
        [ComVisible(true)]
        ResultCode GetPrimaryDeviceHandle(out int deviceHandel);

        [ComVisible(true)]
        ResultCode GetPrimaryStorgeDeviceHandle(out int deviceHandel);

        [ComVisible(true)]
        ResultCode GetPrimaryHIDDeviceHandle(out int deviceHandel);

        #endregion

        #region Device Identification Region

        /// <summary>
        /// Each identification getter reads one property for the given handle. Product ID, vendor
        /// ID, version, status and mode come back as ints, and the other values come back as
        /// strings.
        /// </summary>
        [ComVisible(true)]
        ResultCode GetModelName(int uhandle, out string ModelName);

        [ComVisible(true)]
        ResultCode GetDeviceManufacture(int uhandle, out string deviceManufacture);

        [ComVisible(true)]
        ResultCode GetDeviceProduct(int uhandle, out string deviceProduct);

        [ComVisible(true)]
        ResultCode GetDeviceProductId(int uhandle, out int deviceProductId);

        [ComVisible(true)]
        ResultCode GetDeviceSerialNumber(int uhandle, out string deviceSerialNumber);

        [ComVisible(true)]
        ResultCode GetDeviceVenderId(int uhandle, out int deviceVenderId);

        [ComVisible(true)]
        ResultCode GetDeviceVersion(int uhandle, out int deviceVersion);

        [ComVisible(true)]
        ResultCode GetDeviceStatus(int uhandle, out int deviceStatus);

        [ComVisible(true)]
        ResultCode GetDeviceMode(int uhandle, out int deviceMode);

        [ComVisible(true)]
        ResultCode GetDeviceButtonType(int uhandle, out ButtonType buttonType);

        /// <summary>
        /// Writes the same int mode that GetDeviceMode reads and OnDeviceModeChanged reports.
        /// </summary>
        [ComVisible(true)]
        ResultCode SetDeviceMode(int uhandle, int mode);

        [ComVisible(true)]
        ResultCode GetDeviceType(int uhandle, out DeviceTypeKind buttonType);

        #endregion

        #region Basic Settings Management Region

        /// <summary>
        /// Each Set takes the exact type that its Get returns, so a caller can read a setting,
        /// change fields and write the same object back.
        /// </summary>
        [ComVisible(true)]
        ResultCode GetDeviceBasicDisplaySetting(int uhandle, out BasicDisplaySetting basicDisplaySetting);

        [ComVisible(true)]
        ResultCode SetDeviceBasicDisplaySetting(int uhandle, BasicDisplaySetting basicDisplaySetting);

        [ComVisible(true)]
        ResultCode GetDeviceBasicRecordingSetting(int uhandle, out BasicRecordingSetting basicRecordingSetting);

        [ComVisible(true)]
        ResultCode SetDeviceBasicRecordingSetting(int uhandle, BasicRecordingSetting basicRecordingSetting);

        [ComVisible(true)]
        ResultCode GetDeviceBasicGeneralSetting(int uhandle, out BasicGeneralSetting basicGeneralSetting);

        [ComVisible(true)]
        ResultCode SetDeviceBasicGeneralSetting(int uhandle, BasicGeneralSetting basicGeneralSetting);

        [ComVisible(true)]
        ResultCode GetAuthorProfileList(int uhandle, out AuthorProfileList authorProfileList);

        [ComVisible(true)]
        ResultCode SetAuthorProfileList(int uhandle, AuthorProfileList authorProfileList);

        #endregion

        #region Advanced Settings Management Region

        [ComVisible(true)]
        ResultCode GetFunctionButtonSetting(int uhandle, out FunctionButtonSetting functionButtonSetting);

        [ComVisible(true)]
        ResultCode SetFunctionButtonSetting(int uhandle, FunctionButtonSetting functionButtonSetting);

        [ComVisible(true)]
        ResultCode GetAdvancedDisplaySetting(int uhandle, out AdvancedDisplaySetting advancedDisplaySetting);

        [ComVisible(true)]
        ResultCode SetAdvancedDisplaySetting(int uhandle, AdvancedDisplaySetting advancedDisplaySetting);

        [ComVisible(true)]
        ResultCode GetFolderPropertyList(int uhandle, out FolderPropertyList folderPropertyList);

        [ComVisible(true)]
        ResultCode SetFolderPropertyList(int uhandle, FolderPropertyList folderPropertyList);

        [ComVisible(true)]
        ResultCode GetGeneralAdvancedSetting(int uhandle, out AdvancedGeneralSetting advancedGeneralSetting);

        [ComVisible(true)]
        ResultCode SetGeneralAdvancedSetting(int uhandle, AdvancedGeneralSetting advancedGeneralSetting);

        [ComVisible(true)]
        ResultCode GetFootPedalSetting(int uhandle, out FootPedalSetting footPedalSetting);

        [ComVisible(true)]
        ResultCode SetFootPedalSetting(int uhandle, FootPedalSetting footPedalSetting);

        [ComVisible(true)]
        ResultCode GetSecuritySetting(int uhandle, out SecuritySetting securitySetting);

        [ComVisible(true)]
        ResultCode SetSecuritySetting(int uhandle, SecuritySetting securitySetting);

        [ComVisible(true)]
        ResultCode GetWorkTypeList(int uhandle, out WorkTypeList workTypeList);

        [ComVisible(true)]
        ResultCode SetWorkTypeList(int uhandle, WorkTypeList workTypeList);

        [ComVisible(true)]
        ResultCode GetDirectrecConfigurationSetting(int uhandle, out DirectrecConfigurationSetting directrecConfigurationSetting);

        [ComVisible(true)]
        ResultCode SetDirectrecConfigurationSetting(int uhandle, DirectrecConfigurationSetting directrecConfigurationSetting);

        [ComVisible(true)]
        ResultCode GetHardwareAudioSetting(int uhandle, out HardwareAudioSetting hardwareAudioSetting);

        [ComVisible(true)]
        ResultCode SetHardwareAudioSetting(int uhandle, HardwareAudioSetting directrecAudioSetting);

        /// <summary>
        /// The key press mode is exchanged as a KeyPressModifier value in both directions.
        /// </summary>
        [ComVisible(true)]
        ResultCode GetDeviceKeyPressMode(int uhandle, out KeyPressModifier keyPressModifier);

        [ComVisible(true)]
        ResultCode SetDeviceKeyPressMode(int uhandle, KeyPressModifier keyPressModifier);
        #endregion

        #region File Downloader Management Region

        /// <summary>
        /// The downloader calls take a handle like the others, but they report through a bool and
        /// FileDownloadResult rather than ResultCode.
        /// </summary>
        bool FileDownloaderInitialized(int uhandle);
        FileDownloadResult FileDownloaderInitialize(int uhandle);
        FileDownloadResult FileDownloaderUninitialize(int uhandle);
        /// <summary>
        /// Takes a device-side file path and a destination path, both as strings, for the given
        /// handle.
        /// </summary>
        FileDownloadResult FileDownloaderExportToWav(int uhandle, string deviceFile, string destinationFile);
        #endregion
    }
}
