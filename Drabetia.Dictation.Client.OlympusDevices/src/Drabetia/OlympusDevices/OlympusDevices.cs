/*
 * Puts a COM-visible proxy in front of the shared OlympusDeviceManager singleton, forwards its
 * events, and turns nonzero device result codes into exceptions. Every proxy member reads the
 * static OlympusDeviceManager.Instance, so all proxies share one manager and its devices.
 * InitializeProxy must run first: it hooks the proxy's handlers onto the manager's events and then
 * starts the manager. Dispose stops the manager and unhooks the handlers. Proxy methods return
 * ResultCode or FileDownloadResult values unchanged, and callers can pass them to
 * ResultHelper.ProcessResult, which throws OlympusDeviceException for any nonzero code.
 */
using System;
using Drabetia.Hardware.Olympus;
using System.Runtime.Serialization;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Remoting;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.OlympusDevices.Remoting;
using Device = Drabetia.Hardware.Olympus.Device;

namespace Drabetia.OlympusDevices
{
  /// <summary>
  /// Carries the failing device result in OlympusApiErrorCode when built from a result code. The
  /// message-only and parameterless constructors leave that property null.
  /// </summary>
  [Serializable]
  public class OlympusDeviceException : Exception
  {
    public OlympusDeviceException()
      : base()
    {

    }

    public OlympusDeviceException(string message)
      : base(message)
    {

    }

    /// <summary>
    /// The message shows the enum in hex and by name. For example, an int-backed result with value
    /// 26 formats as "0000001A" followed by its name in parentheses, because the "x" format pads to
    /// the width of the underlying type.
    /// </summary>
    public OlympusDeviceException(Enum result)
      : base(string.Format("Olympus Device manager Error {0} ({1})", result.ToString("x"), result))
    {
      OlympusApiErrorCode = result;
    }

    /// <summary>
    /// A FileDownloadResult argument binds to this overload rather than the Enum one, since an
    /// exact type match is preferred. The "g" format gives the same name text as the default
    /// ToString.
    /// </summary>
    public OlympusDeviceException(FileDownloadResult result)
      : base(string.Format("Olympus Device manager Error {0} ({1})", result.ToString("x"), result.ToString("g")))
    {
      OlympusApiErrorCode = result;
    }

    /// <summary>
    /// This overload exists for the same reason as the FileDownloadResult one: a ResultCode binds
    /// here, and the stored code keeps its enum type behind the Enum property.
    /// </summary>
    public OlympusDeviceException(ResultCode result)
      : base(string.Format("Olympus Device manager Error {0} ({1})", result.ToString("x"), result.ToString("g")))
    {
      OlympusApiErrorCode = result;
    }

    /// <summary>
    /// Only the base exception data is read here. OlympusApiErrorCode is not restored, so it is
    /// null on a deserialized instance.
    /// </summary>
    protected OlympusDeviceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {

    }

    public OlympusDeviceException(string message, Exception innerException)
      : base(message, innerException)
    {

    }

    /// <summary>
    /// The private setter means only the result-code constructors assign it. Callers should
    /// null-check it before reading the code.
    /// </summary>
    public Enum OlympusApiErrorCode { get; private set; }
  }

  /// <summary>
  /// The fixed Guid becomes the COM class id. ClassInterfaceType.None exposes only the implemented
  /// interfaces to COM clients. ComSourceInterfaces publishes the events below through
  /// IOlympusDeviceManagerProxyEvents as COM connection points.
  /// </summary>
  [Guid("1D922165-B50C-4506-93CE-479A55A36A6F")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(IOlympusDeviceManagerProxyEvents))]
  public class OlympusDeviceManagerProxy :

    MarshalByRefObjectSingleton, IOlympusDeviceManagerProxy, IDisposable
  {
    /// <summary>
    /// Makes Dispose(bool) run its unsubscribe step once, however many times it is called.
    /// </summary>
    bool disposed = false;

    /// <summary>
    /// This expression-bodied property re-reads Instance on every access rather than caching it.
    /// Code that runs after the singleton is disposed therefore sees whatever Instance returns at
    /// that moment.
    /// </summary>
    internal static OlympusDeviceManager ManagerInstance => OlympusDeviceManager.Instance;

    /// <summary>
    /// Forwards to the static manager and returns its result. It does not unhook this proxy's
    /// handlers or call DeInitialize; Dispose does those.
    /// </summary>
    [ComVisible(true)]
    public bool DisposeSingletonInstance()
    {
      Logger.Debug("Olympus DisposeSingletonInstance");

      return OlympusDeviceManager.DisposeSingletonInstance();
    }

    [ComVisible(true)]
    public bool InitializeProxy()
    {
      Logger.Debug("Olympus InitializeProxy events");

      // The handlers are attached before Initialize, so any event the manager raises while
      // initializing already has a subscriber.
      ManagerInstance.OnButtonPress += ManagerInstance_OnButtonPress;
      ManagerInstance.OnDeviceConnected += ManagerInstance_OnDeviceConnected;
      ManagerInstance.OnDeviceDisconnected += ManagerInstance_OnDeviceDisconnected;
      ManagerInstance.OnDeviceModeChanged += ManagerInstance_OnDeviceModeChanged;
      ManagerInstance.OnError += ManagerInstance_OnError;

      Logger.Debug("Olympus ManagerInstance.Initialize");
      ManagerInstance.Initialize();

      // Always returns true. Failures inside Initialize surface only as exceptions or through
      // OnError.
      return true;
    }

    [ComVisible(true)]
    public void Dispose()
    {
      Logger.Debug("Olympus Dispose");

      ManagerInstance.DeInitialize();
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    [ComVisible(true)]
    protected virtual void Dispose(bool disposing)
    {
      Logger.Debug("Olympus Dispose disposing=" + disposing);

      // A repeat call returns here, so the `-=` lines never run twice for the same proxy.
      if (disposed)
      {
        return;
      }

      // With disposing false, only the flag is set and the handlers stay attached to the manager.
      if (disposing)
      {
        Logger.Debug("Olympus Dispose disposing events");
        ManagerInstance.OnButtonPress -= ManagerInstance_OnButtonPress;
        ManagerInstance.OnDeviceConnected -= ManagerInstance_OnDeviceConnected;
        ManagerInstance.OnDeviceDisconnected -= ManagerInstance_OnDeviceDisconnected;
        ManagerInstance.OnDeviceModeChanged -= ManagerInstance_OnDeviceModeChanged;
        ManagerInstance.OnError -= ManagerInstance_OnError;
      }

      disposed = true;
    }

    /// <summary>
    /// The COM-visible events keep the manager's signature, so handles, buttons and press types
    /// cross as plain ints.
    /// </summary>
    [ComVisible(false)]
    public delegate void ButtonPressedDel(int uhandle, int enumButton, int enumPressType);
    public event ButtonPressedDel OnButtonPress;
    [ComVisible(false)]
    void ManagerInstance_OnButtonPress(int uhandle, int enumButton, int enumPressType)
    {
      Logger.Debug("ManagerInstance_OnButtonPress");
      if (OnButtonPress != null)
      {
        OnButtonPress(uhandle, enumButton, enumPressType);
      }
    }

    [ComVisible(false)]
    public delegate void DeviceModeChangedDel(int uhandle, int mode);
    public event DeviceModeChangedDel OnDeviceModeChanged;
    [ComVisible(false)]
    void ManagerInstance_OnDeviceModeChanged(int uhandle, int mode)
    {
      if (OnDeviceModeChanged != null)
      {
        OnDeviceModeChanged(uhandle, mode);
      }
    }

    [ComVisible(false)]
    public delegate void DeviceConnectedDel(int uhandle);
    public event DeviceConnectedDel OnDeviceConnected;
    /// <summary>
    /// Relays a connect event with the new device's handle. That handle can be passed to the
    /// per-device methods below.
    /// </summary>
    void ManagerInstance_OnDeviceConnected(int uhandle)
    {
      if (OnDeviceConnected != null)
      {
        OnDeviceConnected(uhandle);
      }
    }

    [ComVisible(false)]
    public delegate void DeviceDisconnectedDel(int uhandle);
    public event DeviceDisconnectedDel OnDeviceDisconnected;
    [ComVisible(false)]
    void ManagerInstance_OnDeviceDisconnected(int uhandle)
    {
      if (OnDeviceDisconnected != null)
      {
        OnDeviceDisconnected(uhandle);
      }
    }

    [ComVisible(false)]
    public delegate void ErrorDel(string errorMessage, int errorMessageNumber);
    public event ErrorDel OnError;
    [ComVisible(false)]
    void ManagerInstance_OnError(string errorMessage, int errorMessageNumber)
    {
      if (OnError != null)
      {
        OnError(errorMessage, errorMessageNumber);
      }
    }

    /// <summary>
    /// The device-object members are hidden from COM, so only .NET or remoting callers get
    /// ConnectedDevice instances. COM clients use the handle-based methods instead.
    /// </summary>
    [ComVisible(false)]
    public Device.ConnectedDevice PrimaryDevice
    {
      get { return ManagerInstance.PrimaryDevice; }
    }

    [ComVisible(false)]
    public Device.ConnectedDevice PrimaryStorageDevice
    {
      get { return ManagerInstance.PrimaryStorageDevice; }
    }

    [ComVisible(false)]
    public Device.ConnectedDevice PrimaryHIDDevice
    {
      get { return ManagerInstance.PrimaryHIDDevice; }
    }

    [ComVisible(false)]
    public Device.ConnectedDevice GetDeviceByHandel(uint handle)
    {
      return ManagerInstance.GetDeviceByHandel(handle);
    }

    [ComVisible(false)]
    public RemotableList<Device.ConnectedDevice> ConnectedDevices
    {
      get
      {
        return ManagerInstance.ConnectedDevices;
      }
    }

    /// <summary>
    /// Does the same work as DisposeSingletonInstance, but without logging and without needing a
    /// proxy instance.
    /// </summary>
    [ComVisible(true)]
    public static bool DisposeManagerInstance()
    {
      return OlympusDeviceManager.DisposeSingletonInstance();
    }

    [ComVisible(true)]
    public void StartEventView()
    {
      ManagerInstance.StartEventView();
    }

    [ComVisible(true)]
    public void StopEventView()
    {
      ManagerInstance.StopEventView();
    }

    [ComVisible(true)]
    public ResultCode SetHardwareCompatibilityMode(HardwareCompatibilityMode compatibilityMode, HardwareCompatibilityMethod method)
    {
      return ManagerInstance.SetHardwareCompatibilityMode(compatibilityMode, method);
    }

    [ComVisible(true)]
    public ResultCode CurrentAuthorState(int stateCode)
    {
      return ManagerInstance.CurrentAuthorState(stateCode);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceCount(out int count)
    {
      return ManagerInstance.GetDeviceCount(out count);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceHandelList(out int[] deviceList)
    {
      return ManagerInstance.GetDeviceHandelList(out deviceList);
    }

    [ComVisible(true)]
    public ResultCode GetPrimaryDeviceHandle(out int deviceHandel)
    {
      return ManagerInstance.GetPrimaryDeviceHandle(out deviceHandel);
    }

    [ComVisible(true)]
    public ResultCode GetPrimaryStorgeDeviceHandle(out int deviceHandel)
    {
      return ManagerInstance.GetPrimaryStorgeDeviceHandle(out deviceHandel);
    }

    [ComVisible(true)]
    public ResultCode GetPrimaryHIDDeviceHandle(out int deviceHandel)
    {
      return ManagerInstance.GetPrimaryHIDDeviceHandle(out deviceHandel);
    }

    [ComVisible(true)]
    public ResultCode GetModelName(int uhandle, out string ModelName)
    {
      return ManagerInstance.GetModelName(uhandle, out ModelName);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceManufacture(int uhandle, out string deviceManufacture)
    {
      return ManagerInstance.GetDeviceManufacture(uhandle, out deviceManufacture);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceProduct(int uhandle, out string deviceProduct)
    {
      return ManagerInstance.GetDeviceProduct(uhandle, out deviceProduct);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceProductId(int uhandle, out int deviceProductId)
    {
      return ManagerInstance.GetDeviceProductId(uhandle, out deviceProductId);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceSerialNumber(int uhandle, out string deviceSerialNumber)
    {
      return ManagerInstance.GetDeviceSerialNumber(uhandle, out deviceSerialNumber);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceVenderId(int uhandle, out int deviceVenderId)
    {
      return ManagerInstance.GetDeviceVenderId(uhandle, out deviceVenderId);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceVersion(int uhandle, out int deviceVersion)
    {
      return ManagerInstance.GetDeviceVersion(uhandle, out deviceVersion);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceStatus(int uhandle, out int deviceStatus)
    {
      return ManagerInstance.GetDeviceStatus(uhandle, out deviceStatus);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceMode(int uhandle, out int deviceMode)
    {
      return ManagerInstance.GetDeviceMode(uhandle, out deviceMode);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceButtonType(int uhandle, out ButtonType buttonType)
    {
      return ManagerInstance.GetDeviceButtonType(uhandle, out buttonType);
    }

    [ComVisible(true)]
    public ResultCode SetDeviceMode(int uhandle, int mode)
    {
      return ManagerInstance.SetDeviceMode(uhandle, mode);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceType(int uhandle, out DeviceTypeKind buttonType)
    {
      return ManagerInstance.GetDeviceType(uhandle, out buttonType);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceBasicDisplaySetting(int uhandle, out BasicDisplaySetting basicDisplaySetting)
    {
      return ManagerInstance.GetDeviceBasicDisplaySetting(uhandle, out basicDisplaySetting);
    }

    [ComVisible(true)]
    public ResultCode SetDeviceBasicDisplaySetting(int uhandle, BasicDisplaySetting basicDisplaySetting)
    {
      return ManagerInstance.SetDeviceBasicDisplaySetting(uhandle, basicDisplaySetting);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceBasicRecordingSetting(int uhandle, out BasicRecordingSetting basicRecordingSetting)
    {
      return ManagerInstance.GetDeviceBasicRecordingSetting(uhandle, out basicRecordingSetting);
    }

    [ComVisible(true)]
    public ResultCode SetDeviceBasicRecordingSetting(int uhandle, BasicRecordingSetting basicRecordingSetting)
    {
      return ManagerInstance.SetDeviceBasicRecordingSetting(uhandle, basicRecordingSetting);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceBasicGeneralSetting(int uhandle, out BasicGeneralSetting basicGeneralSetting)
    {
      return ManagerInstance.GetDeviceBasicGeneralSetting(uhandle, out basicGeneralSetting);
    }

    [ComVisible(true)]
    public ResultCode SetDeviceBasicGeneralSetting(int uhandle, BasicGeneralSetting basicGeneralSetting)
    {
      return ManagerInstance.SetDeviceBasicGeneralSetting(uhandle, basicGeneralSetting);
    }

    [ComVisible(true)]
    public ResultCode GetAuthorProfileList(int uhandle, out AuthorProfileList authorProfileList)
    {
      return ManagerInstance.GetAuthorProfileList(uhandle, out authorProfileList);
    }

    [ComVisible(true)]
    public ResultCode SetAuthorProfileList(int uhandle, AuthorProfileList authorProfileList)
    {
      return ManagerInstance.SetAuthorProfileList(uhandle, authorProfileList);
    }

    [ComVisible(true)]
    public ResultCode GetFunctionButtonSetting(int uhandle, out FunctionButtonSetting functionButtonSetting)
    {
      return ManagerInstance.GetFunctionButtonSetting(uhandle, out functionButtonSetting);
    }

    [ComVisible(true)]
    public ResultCode SetFunctionButtonSetting(int uhandle, FunctionButtonSetting functionButtonSetting)
    {
      return ManagerInstance.SetFunctionButtonSetting(uhandle, functionButtonSetting);
    }

    [ComVisible(true)]
    public ResultCode GetAdvancedDisplaySetting(int uhandle, out AdvancedDisplaySetting advancedDisplaySetting)
    {
      return ManagerInstance.GetAdvancedDisplaySetting(uhandle, out advancedDisplaySetting);
    }

    [ComVisible(true)]
    public ResultCode SetAdvancedDisplaySetting(int uhandle, AdvancedDisplaySetting advancedDisplaySetting)
    {
      return ManagerInstance.SetAdvancedDisplaySetting(uhandle, advancedDisplaySetting);
    }

    [ComVisible(true)]
    public ResultCode GetFolderPropertyList(int uhandle, out FolderPropertyList folderPropertyList)
    {
      return ManagerInstance.GetFolderPropertyList(uhandle, out folderPropertyList);
    }

    [ComVisible(true)]
    public ResultCode SetFolderPropertyList(int uhandle, FolderPropertyList folderPropertyList)
    {
      return ManagerInstance.SetFolderPropertyList(uhandle, folderPropertyList);
    }

    [ComVisible(true)]
    public ResultCode GetGeneralAdvancedSetting(int uhandle, out AdvancedGeneralSetting advancedGeneralSetting)
    {
      return ManagerInstance.GetGeneralAdvancedSetting(uhandle, out advancedGeneralSetting);
    }

    [ComVisible(true)]
    public ResultCode SetGeneralAdvancedSetting(int uhandle, AdvancedGeneralSetting advancedGeneralSetting)
    {
      return ManagerInstance.SetGeneralAdvancedSetting(uhandle, advancedGeneralSetting);
    }

    [ComVisible(true)]
    public ResultCode GetFootPedalSetting(int uhandle, out FootPedalSetting footPedalSetting)
    {
      return ManagerInstance.GetFootPedalSetting(uhandle, out footPedalSetting);
    }

    [ComVisible(true)]
    public ResultCode SetFootPedalSetting(int uhandle, FootPedalSetting footPedalSetting)
    {
      return ManagerInstance.SetFootPedalSetting(uhandle, footPedalSetting);
    }

    [ComVisible(true)]
    public ResultCode GetSecuritySetting(int uhandle, out SecuritySetting securitySetting)
    {
      return ManagerInstance.GetSecuritySetting(uhandle, out securitySetting);
    }

    [ComVisible(true)]
    public ResultCode SetSecuritySetting(int uhandle, SecuritySetting securitySetting)
    {
      return ManagerInstance.SetSecuritySetting(uhandle, securitySetting);
    }

    [ComVisible(true)]
    public ResultCode GetWorkTypeList(int uhandle, out WorkTypeList workTypeList)
    {
      return ManagerInstance.GetWorkTypeList(uhandle, out workTypeList);
    }

    [ComVisible(true)]
    public ResultCode SetWorkTypeList(int uhandle, WorkTypeList workTypeList)
    {
      return ManagerInstance.SetWorkTypeList(uhandle, workTypeList);
    }

    [ComVisible(true)]
    public ResultCode GetDirectrecConfigurationSetting(int uhandle, out DirectrecConfigurationSetting directrecConfigurationSetting)
    {
      return ManagerInstance.GetDirectrecConfigurationSetting(uhandle, out directrecConfigurationSetting);
    }

    [ComVisible(true)]
    public ResultCode SetDirectrecConfigurationSetting(int uhandle, DirectrecConfigurationSetting directrecConfigurationSetting)
    {
      return ManagerInstance.SetDirectrecConfigurationSetting(uhandle, directrecConfigurationSetting);
    }

    [ComVisible(true)]
    public ResultCode GetHardwareAudioSetting(int uhandle, out HardwareAudioSetting hardwareAudioSetting)
    {
      return ManagerInstance.GetHardwareAudioSetting(uhandle, out hardwareAudioSetting);
    }

    [ComVisible(true)]
    public ResultCode SetHardwareAudioSetting(int uhandle, HardwareAudioSetting directrecAudioSetting)
    {
      return ManagerInstance.SetHardwareAudioSetting(uhandle, directrecAudioSetting);
    }

    [ComVisible(true)]
    public ResultCode GetDeviceKeyPressMode(int uhandle, out KeyPressModifier keyPressModifier)
    {
      return ManagerInstance.GetDeviceKeyPressMode(uhandle, out keyPressModifier);
    }

    [ComVisible(true)]
    public ResultCode SetDeviceKeyPressMode(int uhandle, KeyPressModifier keyPressModifier)
    {
      return ManagerInstance.SetDeviceKeyPressMode(uhandle, keyPressModifier);
    }

    [ComVisible(true)]
    public bool FileDownloaderInitialized(int uhandle)
    {
      return ManagerInstance.FileDownloaderInitialized(uhandle);
    }

    [ComVisible(true)]
    public FileDownloadResult FileDownloaderInitialize(int uhandle)
    {
      return ManagerInstance.FileDownloaderInitialize(uhandle);
    }

    [ComVisible(true)]
    public FileDownloadResult FileDownloaderUninitialize(int uhandle)
    {
      return ManagerInstance.FileDownloaderUninitialize(uhandle);
    }

    [ComVisible(true)]
    public FileDownloadResult FileDownloaderExportToWav(int uhandle, string deviceFile, string destinationFile)
    {
      return ManagerInstance.FileDownloaderExportToWav(uhandle, deviceFile, destinationFile);
    }
  }

  /// <summary>
  /// Turns the device API's zero-means-success result convention into exceptions. Callers can then
  /// write ProcessResult(proxy.SetX(...)) and skip manual checks.
  /// </summary>
  public static class ResultHelper
  {
    public static void ProcessResult(Enum result)
    {
      // Convert.ToInt32 reads the enum's underlying value. A null argument converts to 0 and
      // returns without throwing. An underlying value outside the Int32 range raises
      // OverflowException instead of OlympusDeviceException.
      if (Convert.ToInt32(result) == 0)
      {
        return;
      }

      // Any nonzero code, for example 3, throws. The original enum is kept in OlympusApiErrorCode
      // for the caller to inspect.
      throw new OlympusDeviceException(result);
    }

    /// <summary>
    /// The typed overloads are chosen over the Enum one for these result types, so the exception is
    /// built with the matching typed constructor.
    /// </summary>
    public static void ProcessResult(FileDownloadResult result)
    {
      if (Convert.ToInt32(result) == 0)
      {
        return;
      }

      throw new OlympusDeviceException(result);
    }

    /// <summary>
    /// Works the same way as the other overloads: a zero code returns, and any nonzero code throws
    /// with the ResultCode stored on the exception.
    /// </summary>
    public static void ProcessResult(ResultCode result)
    {
      if (Convert.ToInt32(result) == 0)
      {
        return;
      }

      throw new OlympusDeviceException(result);
    }
  }
}
