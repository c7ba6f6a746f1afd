/*
 * Manages dictation devices reported by a device controller and keeps a single manager in a named
 * AppDomain, which callers in any domain find through the CLR host and that domain's data store.
 * Initialize subscribes to connect notifications. Each added device may first be forced into the
 * pending compatibility mode; otherwise it is wrapped in a ConnectedDevice, listed, and its button
 * and mode events are forwarded as int-based events. Callers address devices by int handle: most
 * getters read stored settings or query the hardware and turn exceptions into ResultCode values,
 * while setters given -1 recurse over every listed device. DeInitialize or Dispose stops
 * notifications and releases the controller.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Policy;
using System.Windows.Forms;
using Drabetia.Hardware.Logging;
using Drabetia.Hardware.Olympus.Device;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Author.JobActions;
using System.Threading;
using Drabetia.Remoting;
using Drabetia.OlympusDevices;
using Drabetia.OlympusDevices.Remoting;

namespace Drabetia.Hardware.Olympus
{
    /// <summary>
    /// One instance is shared through the Instance property. When Instance creates it, the
    /// constructor runs inside the dedicated AppDomain, and other domains reach it through the
    /// reference stored in that domain's data. All device work goes through ConnectedDevices, which
    /// only OnDeviceConnectNotify adds to, and which is emptied by its disconnect branch or by
    /// Dispose.
    /// </summary>
    public class OlympusDeviceManager : MarshalByRefObjectSingleton, IDisposable
    {
        /// <summary>
        /// Set by Initialize from DeviceController.GetInstance. DeInitialize and Dispose clear it
        /// after StopDeviceNotify. While set, it is the only object this manager subscribes to for
        /// connect and disconnect events.
        /// </summary>
        private DeviceController DevController;

        /// <summary>
        /// Mode numbers are compared against GetMode results and DeviceCurrentMode.
        /// PrintDeviceSummary maps them to the names it logs, and ForceDeviceToCompatibilityMode
        /// uses them to skip a SetMode call when the device already reports the target mode.
        /// </summary>
        private const int Mode1Storage = 1;
        private const int Mode2AudioHID = 6;
        private const int Mode3HID = 4;
        private const int Mode4Composite = 15;

        /// <summary>
        /// Checked at the start of Dispose(bool) and reported by IsDisposed.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Set by Initialize only after StartDeviceNotify returns, and cleared by DeInitialize and
        /// Dispose. Initialize returns early while it is true, and SetHardwareCompatibilityMode
        /// skips forcing devices while it is false.
        /// </summary>
        private bool _Initialized;

        /// <summary>
        /// When true, each Set...Setting call pushes the stored value to the hardware through the
        /// matching Apply method right after storing it. It starts true and this class does not
        /// assign it again.
        /// </summary>
        private bool _settingsSynchronization = true;

        #region Singleton Implementation
        //Friendly name of the AppDomain that hosts the singleton
        private static readonly string AppDomainName = "Drabetia Olympus Device Manager Singleton AppDomain";

        //Instance of the singleton we return
        private static OlympusDeviceManager _instance;

        // Lock for generating the singleton
        private static readonly object padlock = new object();

        /// <summary>
        /// Accesses the AppDomain singleton OlympusDeviceManager. 
        /// </summary>
        internal static OlympusDeviceManager Instance
        {
            // Resolution order: the cached _instance for this domain, then an existing named
            // AppDomain, then the instance registered in that domain's data. The domain and the
            // instance are created only when each is absent. Repeated calls from one domain
            // therefore walk the process's domains through COM only once.
            get
            {
                // padlock is static, so like _instance it exists once per AppDomain and serializes
                // callers only within the calling domain.
                lock (padlock)
                {
                    //If we have already registered the instance... just return it
                    if (_instance == null)
                    {
                        //Check to see if the OlympusDeviceManagerDomain is already present...
                        AppDomain OlympusDeviceManagerDomain = GetAppDomain(AppDomainName);

                        // A null result means no domain with this exact friendly name exists in
                        // the process yet.
                        if (OlympusDeviceManagerDomain == null)
                        {
                            //Need to create the domain and make the data location
                            var inheritedPermissionSet = PolicyLevel.CreateAppDomainLevel().GetNamedPermissionSet("FullTrust");
                            // The new domain copies the caller's evidence and setup information,
                            // so it resolves assemblies from the same application base and
                            // CreateInstanceAndUnwrap below can load this assembly. It is given
                            // the FullTrust named set from a fresh AppDomain-level policy and an
                            // empty list of fully trusted strong names.
                            OlympusDeviceManagerDomain = AppDomain.CreateDomain(
                              AppDomainName, 
                              AppDomain.CurrentDomain.Evidence,
                              AppDomain.CurrentDomain.SetupInformation,
                              inheritedPermissionSet,
                              Array.Empty<StrongName>()
                            );
                        }

                        //Need to only make the OlympusDeviceManager once
                        var instanceType = typeof(OlympusDeviceManager);
                        // The domain data store, keyed by the type's full name, is what lets a
                        // second calling domain find the instance a first caller created. A static
                        // field would not do this, since statics are separate per domain.
                        var returnInstance = (OlympusDeviceManager)OlympusDeviceManagerDomain.GetData(instanceType.FullName);
                        // Creation happens only when the data slot is empty.
                        // CreateInstanceAndUnwrap runs the public constructor inside the singleton
                        // domain.
                        if (returnInstance == null)
                        {
                            //Register OlympusDeviceManager in AppDomain's data store
                            returnInstance = (OlympusDeviceManager)
                                OlympusDeviceManagerDomain.CreateInstanceAndUnwrap(instanceType.Assembly.FullName, instanceType.FullName);

                            // Stored right after creation so that later GetData lookups from any
                            // domain, including the one in DisposeSingletonInstance, get this same
                            // instance.
                            OlympusDeviceManagerDomain.SetData(instanceType.FullName, returnInstance);
                        }

                        // Cached for this domain only; later calls here skip both the domain walk
                        // and the data lookup.
                        _instance = returnInstance;
                    }                    

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Walks the process's AppDomains through the COM runtime host created from the given class
        /// id. It returns the first domain whose FriendlyName equals friendlyName, or null once the
        /// enumeration ends.
        /// </summary>
        private static AppDomain GetAppDomain(string friendlyName)
        {
            IntPtr enumHandle = IntPtr.Zero;
            mscoree.CorRuntimeHost host = (mscoree.CorRuntimeHost)
                Activator.CreateInstance(DrabeTia.Client.Shared.ComTypes.GetTypeFromCLSID(new Guid("CB2F6723-AB3A-11D2-9C40-00C04FA30A3E")));
            try
            {
                // EnumDomains yields an enumeration handle that NextDomain advances; a null domain
                // from NextDomain marks the end.
                host.EnumDomains(out enumHandle);
                object domain = null;
                while (true)
                {
                    host.NextDomain(enumHandle, out domain);
                    if (domain == null)
                        return null;

                    AppDomain retVal = (AppDomain)domain;
                    // string.Equals(string) compares ordinally, so a name that differs only in
                    // letter case does not match.
                    if (retVal.FriendlyName.Equals(friendlyName))
                        return retVal;
                }
            }
            finally
            {
                // The finally runs on both return paths, so each call closes its enumeration and
                // releases the host COM object.
                host.CloseEnum(enumHandle);
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(host);
                host = null;
            }
        }
        #endregion

        /// <summary>
        /// Finalizer path. It runs the same Dispose(bool) body as Dispose(), since the disposing
        /// flag is used only in the log message.
        /// </summary>
        ~OlympusDeviceManager()
        {
            HardwareLogger.Debug("OlympusDeviceManager Destructor");
            Dispose(false);
        }

        ///<summary>
        /// Returns once the singleton has been disposed
        ///</summary>

        public void Dispose()
        {
            HardwareLogger.Debug("OlympusDeviceManager Dispose");
            Dispose(true);
            // Suppressing finalization keeps the finalizer from running the same cleanup again on
            // this object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns true after disposing the singleton, false when there was nothing to dispose.
        /// </summary>
        internal static bool DisposeSingletonInstance()
        {
            HardwareLogger.Debug("OlympusDeviceManager DisposeSingletonInstance");
            lock (padlock)
            {
                //If we have already registered the instance... just return it
                if (_instance == null)
                {
                    //Check to see if the OlympusDeviceManagerDomain is already present...
                    AppDomain OlympusDeviceManagerDomain = GetAppDomain(AppDomainName);

                    // If this domain never cached an instance, the named domain and its data slot
                    // are consulted. When either is absent, the method returns false without
                    // disposing anything.
                    if (OlympusDeviceManagerDomain == null)
                        return false;

                    //Check to see if the OlympusDeviceManager are already registered...
                    var instanceType = typeof(OlympusDeviceManager);
                    _instance = (OlympusDeviceManager)OlympusDeviceManagerDomain.GetData(instanceType.FullName);
                    if (_instance == null)
                        return false;
                }

                // _instance is cleared after Dispose, so the next Instance call in this domain
                // repeats the lookup.
                _instance.Dispose();
                _instance = null;
                return true;
            }
        }

        ///<summary>
        /// Returns once the singleton has been disposed
        ///</summary>
        ///            
        protected virtual void Dispose(bool disposing)
        {
            // Each cleanup stage has its own try/catch: device unsubscribe, controller shutdown,
            // debug viewer and a second controller dispose. A failure in one stage is logged and
            // the next still runs, while the outer catch and finally cover anything else.
            try
            {
                HardwareLogger.Debug("OlympusDeviceManager Dispose=" + disposing);

                if (!isDisposed)
                {
                    //Release unmanaged resources. If disposing is false, only the following code is executed. 
                    try
                    {
                        // The per-device try lets one failing device be skipped while the rest are
                        // still unsubscribed. Entries with no hardware object are passed over.
                        foreach (var device in ConnectedDevices)
                        {
                            try
                            {
                                if (device.DeviceHardware == null)
                                    continue;

                                HardwareLogger.Debug("Unsubscribing from device events of device handle " + device.DeviceHandel);

                                device.DeviceHardware.ModeChangeNotify -= OnChangeMode;
                                device.DeviceHardware.ButtonEventNotify -= OnButtonEventNotify;

                                // unsubscribed events
                            }
                            catch (Exception exp)
                            {
                                HardwareLogger.Warning("Error unsubscribing from device events, attempting to continue ", exp);
                            }
                        }
                        // After ConnectedDevices is set to null, methods that read it throw. Those
                        // wrapped in try/catch report this as Error or ErrorNoDevice, while
                        // GetDeviceMode, SetDeviceMode, GetDeviceButtonType and GetDeviceType let
                        // the exception reach the caller.
                        ConnectedDevices.Clear();
                        ConnectedDevices = null;
                    }
                    catch (Exception exp)
                    {
                        HardwareLogger.Warning("Error enumerating connected device list , attempting to continue ", exp);
                    }

                    HardwareLogger.Debug("Disposing Device Manager");

                    
                    try
                    {
                        HardwareLogger.Debug("Unsubscribing Device Interface events");
                        if (DevController == null)
                        {
                            HardwareLogger.Error("Was unable to get instance of the device controller");
                        }
                        else
                        {
                            HardwareLogger.Debug("Stopping device notifier");
                            // The order matches DeInitialize: stop notifications, detach
                            // OnDeviceConnectNotify, dispose and drop the controller, then clear
                            // _Initialized.
                            DevController.StopDeviceNotify();
                            DevController.DeviceConnectionNotify -= OnDeviceConnectNotify;
                            DevController.Dispose();
                            DevController = null;
                            _Initialized = false;
                        }

                    }
                    catch (Exception exp)
                    {
                        HardwareLogger.Error("Error unsubscribing  Device Interface events, attempting to continue ", exp);
                    }

                    try
                    {
                        HardwareLogger.StopDebugViewer();
                    }
                    catch (Exception exp)
                    {
                        HardwareLogger.Error("Error closing event viewer ", exp);
                    }

                    try
                    {
                        // The controller is still non-null here only when the block above threw
                        // before clearing it, so this gives the controller a second dispose
                        // attempt.
                        if (DevController != null)
                        {

                            DevController.Dispose();
                            DevController = null;
                        }
                    }
                    catch (Exception exp)
                    {
                        HardwareLogger.Warning("Error disposing device controller, attempting to continue ", exp);
                    }
                }
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in Dispose(bool disposing)", exp);
            }
            finally
            {
                // Disconnect is called in finally, so it runs even when every cleanup stage above
                // failed.
                Disconnect();
    
            }
        }

        /// <summary>
        /// These delegates carry device handles, buttons and modes as plain ints. ComVisible(false)
        /// keeps them out of the COM-visible surface.
        /// </summary>
        [ComVisible(false)]
        public delegate void ButtonPressedDel(int uhandle, int enumButton, int enumPressType);

        [ComVisible(false)]
        public delegate void DeviceModeChangedDel(int uhandle, int mode);

        [ComVisible(false)]
        public delegate void DeviceConnectedDel(int uhandle);

        [ComVisible(false)]
        public delegate void DeviceDisconnectedDel(int uhandle);

        [ComVisible(false)]
        public delegate void ErrorDel(string errorMessage, int errorMessageNumber);

        /// <summary>
        /// Raised from OnButtonEventNotify with the sending device's handle, and with the button
        /// and press type cast to int.
        /// </summary>
        public event ButtonPressedDel OnButtonPress;

        /// <summary>
        /// Raised from OnChangeMode with the sender's handle and the mode value carried by the
        /// device event.
        /// </summary>
        public event DeviceModeChangedDel OnDeviceModeChanged;

        /// <summary>
        /// Raised after the device is added to ConnectedDevices and before its button and mode
        /// events are attached, so a subscriber can already look it up by handle.
        /// </summary>
        public event DeviceConnectedDel OnDeviceConnected;

        /// <summary>
        /// Raised while the device is still in ConnectedDevices, just before it is removed.
        /// </summary>
        public event DeviceDisconnectedDel OnDeviceDisconnected;

        /// <summary>
        /// Raised with a DrabetiaDevicesErrors code: by Initialize when it fails, and by the
        /// connect handler when adding a device throws.
        /// </summary>
        public event ErrorDel OnError;

        /// <summary>
        /// Displays the debug console for viewing inter-olympus events
        /// </summary>
        internal void StartEventView()
        {
            HardwareLogger.StartDebugViewer();
        }

        /// <summary>
        /// Closes the debug console for viewing inter-olympus events and logging data
        /// </summary>
        internal void StopEventView()
        {
            HardwareLogger.StopDebugViewer();
        }

        ///<summary>
        ///Gets whether the singleton has been disposed
        ///</summary>
        internal bool IsDisposed
        {
            get { return isDisposed; }
        }

        /// <summary>
        /// Returns the handle of the earliest-connected device still listed. PrimaryDevice throws
        /// on an empty list, and any exception here, including that one, becomes ErrorNoDevice with
        /// handle 0.
        /// </summary>
        internal ResultCode GetPrimaryDeviceHandle(out int deviceHandel)
        {           
            try
            {
                deviceHandel = (int)PrimaryDevice.DeviceHandel;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetPrimaryDeviceHandel()", exp);
                deviceHandel = 0;
                return ResultCode.ErrorNoDevice;
            }
            
        }

        /// <summary>
        /// Returns the deviceHandel to a connected device that supports storageMode. If more than one device is connected,
        /// The device to be returned is undefined. If no devices that support StorageMode are connected, 
        /// ErrorNoDevice is returned.  
        /// As a general rule, if you are trying to do something that 
        /// Is related to storageMode, you probably should use this member as opposed to GetPrimaryDeviceHandle()
        /// </summary>
        /// <returns>Returns a deviceHandel to the primary storage device</returns>
        internal ResultCode GetPrimaryStorgeDeviceHandle(out int deviceHandel)
        {
            try
            {
                // The device is chosen by PrimaryStorageDevice from its type and current mode. The
                // exception it throws when no device qualifies becomes ErrorNoDevice with handle
                // 0.
                deviceHandel = (int)PrimaryStorageDevice.DeviceHandel;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetPrimaryStorgeDeviceHandle()", exp);
                deviceHandel = 0;
                return ResultCode.ErrorNoDevice;
            }
        }

        /// <summary>
        /// Returns the deviceHandel to a connected device that supports HID or Audio HID mode. If more than one device is connected,
        /// The device to be returned is undefined. If no devices that support HID or AudioHID are connected, 
        /// ErrorNoDevice is returned.  
        /// As a general rule, if you are trying to do something that 
        /// Is related to HID or Audio Hid such as footpedal events , you probably should use this member as opposed to GetPrimaryDeviceHandle()
        /// </summary>
        /// <returns>Returns a deviceHandel to the primary HID device</returns>
        internal ResultCode GetPrimaryHIDDeviceHandle(out int deviceHandel)
        {
            try
            {
                // The device is chosen by PrimaryHIDDevice. When no device is in an AudioHID, HID
                // or composite mode, the result is ErrorNoDevice with handle 0.
                deviceHandel = (int)PrimaryHIDDevice.DeviceHandel;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetPrimaryHIDDeviceHandle()", exp);
                deviceHandel = 0;
                return ResultCode.ErrorNoDevice;
            }
        }

        /// <summary>
        /// Builds the handle array in list order, so index 0 is the same ConnectedDevice as
        /// PrimaryDevice. An empty list gives an empty array and Success; any exception gives a
        /// null array and Error.
        /// </summary>
        public ResultCode GetDeviceHandelList(out int[] deviceList)
        {
            try
            {
                int[] deviceListBuffer = new int[ConnectedDevices.Count];
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    // Each handle is read live from the hardware object and cast from uint to int
                    // for the caller.
                    deviceListBuffer[i] = (int)ConnectedDevices[i].DeviceHardware.GetDeviceHandle();
                }
                deviceList = deviceListBuffer; 
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceHandelList()", exp);
                deviceList = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// The count covers only devices that passed the connect handler, so a device that was just
        /// forced into another mode is not counted.
        /// </summary>
        public ResultCode GetDeviceCount(out int count)
        {
            try
            {
                count = ConnectedDevices.Count;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceCount()", exp);
                count = 0;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// stateCode is cast to AuthorAction without a range check; a value with no named member is
        /// logged as its number. GETTING_RECORDING only changes the mode stored for devices that
        /// connect later. SENDING_RECORDING switches the already connected devices to
        /// HumanInterface without changing the stored mode. In every case each listed device is
        /// then told the state.
        /// </summary>
        internal ResultCode CurrentAuthorState(int stateCode)
        {
            try
            {
                try
                {
                    HardwareLogger.Debug("Author sent Current Author State as " + ((AuthorAction)stateCode).ToString("g"));

                    if (stateCode == (int)AuthorAction.GETTING_RECORDING)
                    {
                        SetHardwareCompatibilityMode(HardwareCompatibilityMode.StorageMode, HardwareCompatibilityMethod.UpdateNewDeivcesOnly);
                    }
                    if (stateCode == (int)AuthorAction.SENDING_RECORDING)
                    {
                        SetHardwareCompatibilityMode(HardwareCompatibilityMode.HumanInterface, HardwareCompatibilityMethod.UpdateCurrentDevicesOnly);
                    }


                    foreach (var device in ConnectedDevices)
                    {

                        // The loop stops at the first device that throws, so later devices are not
                        // informed and Error is returned.
                        device.InformApplicationState((AuthorAction)stateCode);

                    }
                    return ResultCode.Success;
                }
                catch (Exception exp)
                {
                    HardwareLogger.Error("Error in CurrentAuthorState(int stateCode) - A device failed to update against the latest Author Action State, attempting to continue.", exp);
                    return ResultCode.Error;
                }
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in CurrentAuthorState(int stateCode)", exp);
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Worked cases: UpdateNewDeivcesOnly stores the mode and returns. UpdateCurrentDevicesOnly
        /// leaves CompatibilityMode unchanged but forces the listed devices. Any other method both
        /// stores and forces. Forcing is skipped before Initialize, and each device's bool result
        /// is ignored. Success is reported unless an exception escapes
        /// ForceDeviceToCompatibilityMode, which is not caught here.
        /// </summary>
        internal ResultCode SetHardwareCompatibilityMode(HardwareCompatibilityMode compatibilityMode, HardwareCompatibilityMethod method)
        {
            ResultCode Result = ResultCode.Success;

            if (method != HardwareCompatibilityMethod.UpdateCurrentDevicesOnly)
                CompatibilityMode = compatibilityMode;

            if (method == HardwareCompatibilityMethod.UpdateNewDeivcesOnly)
                return Result;

            if (!_Initialized)
                return Result;

            for (var i = 0; i < ConnectedDevices.Count; i++)
            {
                // Only these two device types are forced here, whereas the connect handler forces
                // new devices of any type.
                if (ConnectedDevices[i].DeviceType == DeviceTypeKind.NotOlympus || ConnectedDevices[i].DeviceType == DeviceTypeKind.OlympusODI)
                {
                    ForceDeviceToCompatibilityMode(compatibilityMode, ConnectedDevices[i].DeviceHardware);
                }
            }


            return Result;
        }


        /// <summary>
        /// The mode that new connections are forced into. StorageMode, the constructor's default,
        /// means no forcing happens on connect.
        /// </summary>
        public HardwareCompatibilityMode CompatibilityMode { get; private set; }

        /// <summary>
        /// The handle is cast to uint, so in the default unchecked context -1 becomes 4294967295
        /// and is not treated as "all devices" by any getter. A handle that is not listed makes the
        /// lookup throw, which is reported as Error with "Unknown".
        /// </summary>
        public ResultCode GetModelName(int uhandle, out string modelName)
        {
            try
            {
                string modelNameString;
                ConnectedDevice device = GetDeviceByHandel((uint)uhandle);
                device.DeviceHardware.GetModelName(out modelNameString);
                modelName = modelNameString;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetModelName(long uhandle)", exp);
                modelName = "Unknown";
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Each of these information getters queries the hardware through
        /// GetDeviceInformationByHandle on every call. An unlisted handle, or a field read that
        /// throws, ends in the catch, which returns Error with a fixed fallback value.
        /// </summary>
        internal ResultCode GetDeviceManufacture(int uhandle, out string deviceManufacture)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceManufacture = model.manufacture;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceManufacture(long uhandle)", exp);
                deviceManufacture = "Unknown";
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceProduct(int uhandle, out string deviceProduct)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceProduct = model.product;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceProduct(long uhandle)", exp);
                deviceProduct = "Unknown";
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceProductId(int uhandle, out int deviceProductId)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceProductId = (int)model.productID;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceProductId(long uhandle)", exp);
                deviceProductId = 0;
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceSerialNumber(int uhandle, out string deviceSerialNumber)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceSerialNumber = model.serialNumber;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceSerialNumber(long uhandle)", exp);
                deviceSerialNumber = "";
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceVenderId(int uhandle, out int deviceVenderId)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceVenderId = (int)model.venderID;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceVenderId(long uhandle)", exp);
                deviceVenderId = 0;
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceVersion(int uhandle, out int deviceVersion)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceVersion = (int)model.version;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceVersion(long uhandle)", exp);
                deviceVersion = 0;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// The status fallback is -1, while the other numeric information getters fall back to 0.
        /// </summary>
        internal ResultCode GetDeviceStatus(int uhandle, out int deviceStatus)
        {
            try
            {
                var model = GetDeviceInformationByHandle((uint)uhandle);
                deviceStatus = (int)model.status;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceStatus(long uhandle)", exp);
                deviceStatus = -1;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// There is no try/catch, so the exception for an unlisted handle reaches the caller. The
        /// hardware's GetMode ResultCode is passed through, and the mode is cast from uint to int
        /// even when that code is not Success.
        /// </summary>
        internal ResultCode GetDeviceMode(int uhandle, out int deviceMode)
        {
            ConnectedDevice device = GetDeviceByHandel((uint)uhandle);
            uint devMode;

            ResultCode getResult = device.DeviceHardware.GetMode(out devMode);
            deviceMode = (int)devMode;
            return getResult;
        }

        /// <summary>
        /// A handle of -1 means all connected devices. After that loop the call returns Success
        /// without a further lookup.
        /// </summary>
        internal ResultCode SetDeviceMode(int uhandle, int mode)
        {
            if (uhandle == -1)
            {
                foreach (var device in ConnectedDevices)
                {
                    // Each recursive call's ResultCode is discarded. An exception from any device
                    // stops the loop and escapes, since this method has no try/catch.
                    SetDeviceMode((int)device.DeviceHardware.GetDeviceHandle(), mode);
                }
                return ResultCode.Success;
            }
            ConnectedDevice XDevice = GetDeviceByHandel((uint)uhandle);
            // The int is cast straight to SetModeKind; no range check is made here.
            return XDevice.DeviceHardware.SetMode((SetModeKind)mode);
        }

        internal ResultCode GetDeviceButtonType(int uhandle, out ButtonType buttonType)
        {
            ConnectedDevice XDevice = GetDeviceByHandel((uint)uhandle);
            return XDevice.DeviceHardware.GetButtonType(out buttonType);
        }

        /// <summary>
        /// Returns the type held on the ConnectedDevice rather than querying the hardware again.
        /// Like GetDeviceButtonType, it has no try/catch.
        /// </summary>
        internal ResultCode GetDeviceType(int uhandle, out DeviceTypeKind buttonType)
        {
            ConnectedDevice XDevice = GetDeviceByHandel((uint)uhandle);
            buttonType = XDevice.DeviceType;
            return ResultCode.Success;
        }

        /// <summary>
        /// The settings getters return whatever the ConnectedDevice holds for that setting. An
        /// unlisted handle throws in the lookup and is reported as Error with a null value.
        /// </summary>
        internal ResultCode GetDeviceBasicDisplaySetting(int uhandle, out BasicDisplaySetting basicDisplaySetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                basicDisplaySetting = connectedDevice.DeviceBasicDisplaySetting;
                return ResultCode.Success;
                
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceBasicDisplaySetting(long uhandle)", exp);
                basicDisplaySetting = null;
                return ResultCode.Error;
            }
        }

        internal ResultCode SetDeviceBasicDisplaySetting(int uhandle, BasicDisplaySetting basicDisplaySetting)
        {
            try
            {
                // With -1 the recursive calls update each device, and the call then returns
                // Success.
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        // Each recursive call catches its own failures, so a device that rejects
                        // the setting still leaves this outer call returning Success.
                        SetDeviceBasicDisplaySetting((int)device.DeviceHardware.GetDeviceHandle(), basicDisplaySetting);
                    }
                    return ResultCode.Success;
                }
                // Single-device path: the value is stored on the ConnectedDevice first, then
                // applied to the hardware when _settingsSynchronization is on. A
                // NotSupportedException maps to ErrorNoSupport, and other exceptions map to Error.
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceBasicDisplaySetting = basicDisplaySetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyBasicDisplaySettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetDeviceBasicDisplaySetting(int uhandle, BasicDisplaySetting basicDisplaySetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceBasicRecordingSetting(int uhandle, out BasicRecordingSetting basicRecordingSetting)
        {
            try
            {
                HardwareLogger.Debug("Attempting to get settings");
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                basicRecordingSetting = connectedDevice.DeviceBasicRecordingSetting;
                return ResultCode.Success;

            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceBasicRecordingSetting(int uhandle)", exp);
                basicRecordingSetting = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Same pattern as the display setter: -1 recurses over every listed device and returns
        /// Success whatever their results; otherwise the value is stored, applied if
        /// synchronization is on, and NotSupportedException becomes ErrorNoSupport.
        /// </summary>
        internal ResultCode SetDeviceBasicRecordingSetting(int uhandle, BasicRecordingSetting basicRecordingSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetDeviceBasicRecordingSetting((int)device.DeviceHardware.GetDeviceHandle(), basicRecordingSetting);
                    }
                    return ResultCode.Success;
                }
                HardwareLogger.Debug("Attempting to set settings");
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                // If storing succeeds but the Apply step throws, the new value stays on the
                // ConnectedDevice while the call returns an error code, so the stored and hardware
                // values can differ afterwards.
                connectedDevice.DeviceBasicRecordingSetting = basicRecordingSetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyBasicRecordingSettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetDeviceBasicRecordingSetting(int uhandle, BasicRecordingSetting basicRecordingSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceBasicGeneralSetting(int uhandle, out BasicGeneralSetting basicGeneralSetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                basicGeneralSetting = connectedDevice.DeviceBasicGeneralSetting;
                return ResultCode.Success;

            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceBasicGeneralSetting(int uhandle)", exp);
                basicGeneralSetting = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Follows the same store-then-apply sequence and the same -1 fan-out as the other setters.
        /// </summary>
        internal ResultCode SetDeviceBasicGeneralSetting(int uhandle, BasicGeneralSetting basicGeneralSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetDeviceBasicGeneralSetting((int)device.DeviceHardware.GetDeviceHandle(), basicGeneralSetting);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceBasicGeneralSetting = basicGeneralSetting;

                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyBasicGeneralSettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetDeviceBasicRecordingSetting(int uhandle, BasicGeneralSetting basicGeneralSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetAuthorProfileList(int uhandle, out AuthorProfileList authorProfileList)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                authorProfileList = connectedDevice.DeviceAuthorProfileList;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetAuthorProfileList(int uhandle)", exp);
                authorProfileList = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// For -1 every listed device receives the same list object, each storing and optionally
        /// applying it in turn.
        /// </summary>
        internal ResultCode SetAuthorProfileList(int uhandle, AuthorProfileList authorProfileList)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetAuthorProfileList((int)device.DeviceHardware.GetDeviceHandle(), authorProfileList);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceAuthorProfileList = authorProfileList;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyAuthorProfileList();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetAuthorProfileList(int uhandle, AuthorProfileList authorProfileList)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetFunctionButtonSetting(int uhandle, out FunctionButtonSetting functionButtonSetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                functionButtonSetting = connectedDevice.DeviceFunctionButtonSetting;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetFunctionButtonSetting(int uhandle)", exp);
                functionButtonSetting = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Function button settings use the same NotSupportedException-to-ErrorNoSupport mapping as
        /// the other setters.
        /// </summary>
        internal ResultCode SetFunctionButtonSetting(int uhandle, FunctionButtonSetting functionButtonSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetFunctionButtonSetting((int)device.DeviceHardware.GetDeviceHandle(), functionButtonSetting);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceFunctionButtonSetting = functionButtonSetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyFunctionButtonSettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetFunctionButtonSetting(int uhandle, FunctionButtonSetting functionButtonSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetAdvancedDisplaySetting(int uhandle, out AdvancedDisplaySetting advancedDisplaySetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                advancedDisplaySetting = connectedDevice.DeviceAdvancedDisplaySetting;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetAdvancedDisplaySetting(int uhandle)", exp);
                advancedDisplaySetting = null;
                return ResultCode.Error;
            }
        }

        internal ResultCode SetAdvancedDisplaySetting(int uhandle, AdvancedDisplaySetting advancedDisplaySetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetAdvancedDisplaySetting((int)device.DeviceHardware.GetDeviceHandle(), advancedDisplaySetting);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceAdvancedDisplaySetting = advancedDisplaySetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyAdvancedDisplaySettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetAdvancedDisplaySetting(int uhandle, AdvancedDisplaySetting advancedDisplaySetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetFolderPropertyList(int uhandle, out FolderPropertyList folderPropertyList)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                folderPropertyList = connectedDevice.DeviceFolderPropertyList;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetFolderPropertyList(int uhandle)", exp);
                folderPropertyList = null;
                return ResultCode.Error;
            }
        }

        internal ResultCode SetFolderPropertyList(int uhandle, FolderPropertyList folderPropertyList)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetFolderPropertyList((int)device.DeviceHardware.GetDeviceHandle(), folderPropertyList);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceFolderPropertyList = folderPropertyList;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyFolderPropertyList();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetAdvancedDisplaySetting(int uhandle, FolderPropertyList folderPropertyList)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetGeneralAdvancedSetting(int uhandle, out AdvancedGeneralSetting advancedGeneralSetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                advancedGeneralSetting = connectedDevice.DeviceAdvancedGeneralSetting;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetGeneralAdvancedSetting(int uhandle)", exp);
                advancedGeneralSetting = null;
                return ResultCode.Error;
            }
        }

        internal ResultCode SetGeneralAdvancedSetting(int uhandle, AdvancedGeneralSetting advancedGeneralSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetGeneralAdvancedSetting((int)device.DeviceHardware.GetDeviceHandle(), advancedGeneralSetting);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceAdvancedGeneralSetting = advancedGeneralSetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyAdvancedGeneralSetting();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetGeneralAdvancedSetting(int uhandle, AdvancedGeneralSetting advancedGeneralSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetFootPedalSetting(int uhandle, out FootPedalSetting footPedalSetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                footPedalSetting = connectedDevice.DeviceFootPedalSetting;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetFootPedalSetting(int uhandle)", exp);
                footPedalSetting = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// The foot pedal setting is stored on each ConnectedDevice and applied by
        /// ApplyFootPedalSettings when synchronization is on.
        /// </summary>
        internal ResultCode SetFootPedalSetting(int uhandle, FootPedalSetting footPedalSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetFootPedalSetting((int)device.DeviceHardware.GetDeviceHandle(), footPedalSetting);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceFootPedalSetting = footPedalSetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyFootPedalSettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetFootPedalSetting(int uhandle, FootPedalSetting footPedalSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetSecuritySetting(int uhandle, out SecuritySetting securitySetting)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                securitySetting = connectedDevice.DeviceSecuritySetting;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetSecuritySetting(int uhandle)", exp);
                securitySetting = null;
                return ResultCode.Error;
            }
        }

        internal ResultCode SetSecuritySetting(int uhandle, SecuritySetting securitySetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetSecuritySetting((int)device.DeviceHardware.GetDeviceHandle(), securitySetting);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceSecuritySetting = securitySetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplySecuritySettings();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetSecuritySetting(int uhandle, SecuritySetting securitySetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetWorkTypeList(int uhandle, out WorkTypeList workTypeList)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                workTypeList = connectedDevice.DeviceWorkTypeList;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetWorkTypeList(int uhandle)", exp);
                workTypeList = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// With -1 the loop visits the devices in connection order; a failure on one device does
        /// not stop the others.
        /// </summary>
        internal ResultCode SetWorkTypeList(int uhandle, WorkTypeList workTypeList)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetWorkTypeList((int)device.DeviceHardware.GetDeviceHandle(), workTypeList);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceWorkTypeList = workTypeList;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyWorkTypeList();
                }
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetWorkTypeList(int uhandle, WorkTypeList workTypeList)", exp);
                return ResultCode.Error;
            }
        }

        public ResultCode GetDirectrecConfigurationSetting(int uhandle, out DirectrecConfigurationSetting directrecConfigurationSetting)
        {
            try
            {
                HardwareLogger.Debug("Attempting to get Directrec Configuration Settings");
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                directrecConfigurationSetting = connectedDevice.DeviceDirectrecConfigurationSetting;
                HardwareLogger.Debug("Success getting Directrec Configuration Settings");
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDirectrecConfigurationSetting(int uhandle)", exp);
                directrecConfigurationSetting = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// The debug messages bracket only the single-device path; the -1 branch logs once per
        /// device through the recursive calls.
        /// </summary>
        internal ResultCode SetDirectrecConfigurationSetting(int uhandle, DirectrecConfigurationSetting directrecConfigurationSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetDirectrecConfigurationSetting((int)device.DeviceHardware.GetDeviceHandle(), directrecConfigurationSetting);
                    }
                    return ResultCode.Success;
                }
                HardwareLogger.Debug("Attempting to set Configuration Settings");
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceDirectrecConfigurationSetting = directrecConfigurationSetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyDirectrecConfigurationSettings();
                }
                HardwareLogger.Debug("Success setting Configuration Settings");
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetDirectrecConfigurationSetting(int uhandle, DirectrecConfigurationSetting directrecConfigurationSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetHardwareAudioSetting(int uhandle, out HardwareAudioSetting hardwareAudioSetting)
        {
            try
            {
                HardwareLogger.Debug("Attempting to get Audio Settings");
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                hardwareAudioSetting = connectedDevice.DeviceDirectrecAudioSetting;
                HardwareLogger.Debug("Success getting Audio Settings");
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDirectrecAudioSetting(int uhandle)", exp);
                hardwareAudioSetting = null;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// The value is stored in DeviceDirectrecAudioSetting and pushed to the hardware through
        /// ApplyAudioSettings.
        /// </summary>
        internal ResultCode SetHardwareAudioSetting(int uhandle, HardwareAudioSetting directrecAudioSetting)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetHardwareAudioSetting((int)device.DeviceHardware.GetDeviceHandle(), directrecAudioSetting);
                    }
                    return ResultCode.Success;
                }
                HardwareLogger.Debug("Attempting to set Audio Settings");
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                connectedDevice.DeviceDirectrecAudioSetting = directrecAudioSetting;
                if (_settingsSynchronization)
                {
                    connectedDevice.ApplyAudioSettings();
                }
                HardwareLogger.Debug("Success setting Audio Settings");
                return ResultCode.Success;
            }
            catch (NotSupportedException)
            {
                HardwareLogger.Warning("Warring This Device does not support this type of settings");
                return ResultCode.ErrorNoSupport;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetDirectrecAudioSetting(int uhandle, DirectrecAudioSetting directrecAudioSetting)", exp);
                return ResultCode.Error;
            }
        }

        internal ResultCode GetDeviceKeyPressMode(int uhandle, out KeyPressModifier keyPressModifier)
        {
            try
            {
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                keyPressModifier = connectedDevice.KeyPressMode;
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in GetDeviceKeyPressMode(int uhandle)", exp);
                // KeyPressModifier.Unknown is the fallback when the lookup throws.
                keyPressModifier = KeyPressModifier.Unknown;
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Unlike the other setters, this only stores KeyPressMode on the ConnectedDevice. There is
        /// no Apply step, no _settingsSynchronization check and no ErrorNoSupport case.
        /// </summary>
        internal ResultCode SetDeviceKeyPressMode(int uhandle, KeyPressModifier keyPressModifier)
        {
            try
            {
                if (uhandle == -1)
                {
                    foreach (var device in ConnectedDevices)
                    {
                        SetDeviceKeyPressMode((int)device.DeviceHardware.GetDeviceHandle(), keyPressModifier);
                    }
                    return ResultCode.Success;
                }
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                GetDeviceByHandel((uint)uhandle).KeyPressMode = keyPressModifier; 
                return ResultCode.Success;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in SetDirectrecAudioSetting(int uhandle, DirectrecAudioSetting directrecAudioSetting)", exp);
                return ResultCode.Error;
            }
        }

        /// <summary>
        /// Reports the storage downloader state of a listed device. An unlisted handle is reported
        /// as false, the same as "not initialized".
        /// </summary>
        internal bool FileDownloaderInitialized(int uhandle)
        {
            try
            {
                var device = GetDeviceByHandel((uint)uhandle);
                return device.Storage.FileDownloaderInitialized;
            }
            catch (Exception exp)
            {

                HardwareLogger.Error("Error in FileDownloaderIsInitialize(int uhandle)", exp);
                return false;
            }
            
        }

        /// <summary>
        /// FdInitialize's result is returned as is; only an exception, such as an unlisted handle,
        /// becomes FD_E_FAIL.
        /// </summary>
        internal FileDownloadResult FileDownloaderInitialize(int uhandle)
        {
            try
            {
                HardwareLogger.Debug("Attempting to Initialize File Downloader on Device " + uhandle);
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                var result = connectedDevice.Storage.FdInitialize();
                return result;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in FileDownloaderInitialize(int uhandle)", exp);
                return FileDownloadResult.FD_E_FAIL;
            }
        }

        /// <summary>
        /// Mirrors FileDownloaderInitialize, calling FdUninitialize on the same Storage object.
        /// </summary>
        internal FileDownloadResult FileDownloaderUninitialize(int uhandle)
        {
            try
            {
                HardwareLogger.Debug("Attempting to Uninitialize File Downloader on Device " + uhandle);
                ConnectedDevice connectedDevice = GetDeviceByHandel((uint)uhandle);
                var result = connectedDevice.Storage.FdUninitialize();
                return result;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in FileDownloaderUninitialize(int uhandle)", exp);
                return FileDownloadResult.FD_E_FAIL;
            }
        }

        /// <summary>
        /// Sequence: select the device file to get a handle, save it as WAV with fixed type and
        /// data flags, then close the handle. A failed select returns its code before any handle
        /// exists to close. A failed close is only logged, and the caller receives the save result.
        /// </summary>
        internal FileDownloadResult FileDownloaderExportToWav(int uhandle, string deviceFile, string destinationFile)
        {
            try
            {
                HardwareLogger.Debug("Attempting to Export Device file " + deviceFile + " from device " + uhandle + " to " + destinationFile);

                ConnectedDevice connectedDevice = GetDeviceByHandel((uint) uhandle);

                var fileResult = connectedDevice.Storage.FdSelectFile(out uint fileHandle, deviceFile);
                if (fileResult != FileDownloadResult.OK)
                {
                    HardwareLogger.Error("Export failed, unable to select file " + deviceFile);
                    return fileResult;
                }

                const uint fileTypeWav = 0;
                const UInt32 allData = 1;

                FileDownloadResult saveResult = connectedDevice.Storage.SaveAsWavFile(fileHandle, destinationFile, "", fileTypeWav, allData);
                // The handle is closed through DeviceHardware.storageDev, while selection and
                // saving went through Storage.
                FileDownloadResult closeResult = connectedDevice.DeviceHardware.storageDev.FdCloseHandle(fileHandle);
                if (closeResult != FileDownloadResult.OK)
                    HardwareLogger.Error("Failed to close file handle " + deviceFile);
                HardwareLogger.Debug("Exporting Device file complete ");
                return saveResult;
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in FileDownloaderExportToWav(int uhandle, string deviceFile, string destinationFile)", exp);
                return FileDownloadResult.FD_E_FAIL;
            }
        }

        #region Internal Params

        /// <summary>
        /// The list is in connection order: new devices are appended and removed ones are taken out
        /// by index, so index 0 is the earliest-connected device still present. Dispose sets the
        /// list to null.
        /// </summary>
        internal RemotableList<ConnectedDevice> ConnectedDevices { get; private set; }

        #endregion

        #region Constructors
        /// <summary>
        /// When Instance creates the manager, this runs inside the singleton domain. No device work
        /// starts here; Initialize must be called before any device can appear in ConnectedDevices.
        /// </summary>
        public OlympusDeviceManager()
        {
            //Initialize internal params
            ConnectedDevices = new RemotableList<ConnectedDevice>();
            CompatibilityMode = HardwareCompatibilityMode.StorageMode;
        }
        #endregion
        /// <summary>
        /// Stops connect notifications, which reports each connected device as gone and so drops
        /// it from the connected list with its event handlers, and releases the controller.
        /// Calling it when not initialized does nothing.
        /// </summary>
        public void DeInitialize()
        {
            HardwareLogger.Debug("OlympusDeviceManager DeInitialize");
            // Returns before touching the controller when not initialized. The catch only writes a
            // debug log, so failures here are never reported to the caller.
            if (!_Initialized)
                return;
            try
            {
                if (DevController != null)
                {
                    HardwareLogger.Debug("Stop device notifier");
                    DevController.StopDeviceNotify();
                    DevController.DeviceConnectionNotify -= OnDeviceConnectNotify;
                    DevController.Dispose();
                    DevController = null;
                }
                _Initialized = false;
            }
            catch (Exception exp)
            {
                HardwareLogger.Debug("OlympusDeviceManager DeInitialize error " + exp.ToString());
            }
        }

        /// <summary>
        /// Returns Success at once while _Initialized is true. On failure, the controller reference
        /// obtained here is kept, so a later call reuses it instead of calling GetInstance again.
        /// The error is reported through the log, OnError and the Error result.
        /// </summary>
        public ResultCode Initialize()
        {
            HardwareLogger.Debug("OlympusDeviceManager Initialize");
            if (_Initialized)
                return ResultCode.Success;
            try
            {
                HardwareLogger.Debug("Initializing Device Interface");
                if (DevController == null)
                {
                    HardwareLogger.Debug("DevController == null");
                    DevController = DeviceController.GetInstance();
                    if (DevController == null)
                    {
                        throw new Exception("Was unable to get instance of the device controller");
                    }
                }
                try
                {
                    // The handler is attached before StartDeviceNotify so that connection events
                    // raised as soon as notification starts reach it. _Initialized is set only
                    // after the start succeeds.
                    DevController.DeviceConnectionNotify += OnDeviceConnectNotify;
                    HardwareLogger.Debug("Starting device notifier");
                    DevController.StartDeviceNotify();
                    _Initialized = true;
                }
                catch (Exception)
                {
                    // Rolls back the subscription and the notifier before rethrowing to the outer
                    // catch, so a failed start leaves no handler attached.
                    DevController.DeviceConnectionNotify -= OnDeviceConnectNotify;
                    DevController.StopDeviceNotify();
                    throw;
                }

            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in DeviceManager.Initialize()", exp);
                if (OnError != null)
                {
                    OnError.Invoke("Error Initializing Olympus Device Interface", (int)DrabetiaDevicesErrors.OLYMPUSDEVICE_INITIALIZATION_ERROR);
                }
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Handles one controller event by kind: add, removal or composite. Every exception ends in
        /// the outer catch and is logged, so nothing is thrown back to the controller.
        /// </summary>
        private void OnDeviceConnectNotify(object sender, DeviceController.DeviceConnectEventArgs e)
        {
            try
            {
                HardwareLogger.Debug("OnDeviceConnectNotify Event occurred");
                if (e.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection)
                {
                    try
                    {
                        // PrintDeviceSummary also sets the hardware's KeyPressMode from its button
                        // type, so that value is already in place when the ConnectedDevice wrapper
                        // is built below.
                        PrintDeviceSummary(e);

                        uint deviceMode;
                        uint devSupportMode;
                        DeviceTypeKind devType;

                        ResultCode mode = e.targetDevice.GetMode(out deviceMode);
                        if (e.targetDevice.GetMode(out deviceMode) != ResultCode.Success)
                        {
                            deviceMode = 1;
                        }
                        if (e.targetDevice.GetSupportMode(out devSupportMode) != ResultCode.Success)
                        {
                            devSupportMode = 8;
                        }
                        if (e.targetDevice.GetType(out devType) != ResultCode.Success)
                        {
                            devType = DeviceTypeKind.NotOlympus;
                        }

                        Application.DoEvents(); //part of the necessary workaround for a Windows 10 device-mode change bug


                        // When a non-storage mode is pending, the device is forced first. A true
                        // result means a SetMode call went through; the handler then returns
                        // without listing the device, raising OnDeviceConnected or attaching its
                        // events. The device is listed only by an add event in which no mode
                        // change is made. With the default StorageMode, no forcing happens here.
                        if(CompatibilityMode != HardwareCompatibilityMode.StorageMode)
                        {
                            if (ForceDeviceToCompatibilityMode(CompatibilityMode, e.targetDevice))
                            {
                                return;
                            }
                        }
                        HardwareLogger.Debug("Added Device to device list");
                        ConnectedDevice newDevice = new ConnectedDevice(e.targetDevice);
                        ConnectedDevices.Add(newDevice);
                        // AutomaticLEDSync is read from the new wrapper only to log which LED
                        // method the device uses.
                        if (newDevice.AutomaticLEDSync)
                        {
                            HardwareLogger.Debug("Device is using audio Duplex for LED functionality ");
                        }
                        else
                        {
                            HardwareLogger.Debug("Device is using application syncing for LED functionality ");
                        }
                        if (OnDeviceConnected != null)
                        {
                            HardwareLogger.Debug("Invoke OnDeviceConnected Event");
                            OnDeviceConnected((int)e.targetDevice.GetDeviceHandle());
                        }

                        HardwareLogger.Debug("Attaching device Events");
                        // Events are attached last, after OnDeviceConnected has returned, so
                        // button and mode events for this device are forwarded only from this
                        // point on.
                        e.targetDevice.ModeChangeNotify += OnChangeMode;
                        e.targetDevice.ButtonEventNotify += OnButtonEventNotify;
                    }
                    catch (Exception exp)
                    {
                        // OnError is raised with the connect error code before the exception is
                        // logged and passed to the outer catch, which logs it again.
                        if (OnError != null)
                        {
                            OnError.Invoke("Error Connecting to Olympus device", (int)DrabetiaDevicesErrors.OLYMPUSDEVICE_CONNECT_ERROR);
                        }
                        HardwareLogger.Error("Error Connecting to device", exp);
                        throw exp;
                    }
                }
                else if (e.connectEvent == DeviceController.DeviceConnectEvent.EventDisConnection)
                {
                    try
                    {
                        HardwareLogger.Debug("A Olympus device has been removed");
                        // Matches by Equals on the hardware object rather than by handle. A device
                        // that is not listed, such as one forced into a new mode and never added,
                        // is ignored.
                        for (int i = 0; i < ConnectedDevices.Count; i++)
                        {
                            if (ConnectedDevices[i].DeviceHardware.Equals(e.targetDevice))
                            {
                                HardwareLogger.Debug("Removing device Events");
                                e.targetDevice.ModeChangeNotify -= OnChangeMode;
                                e.targetDevice.ButtonEventNotify -= OnButtonEventNotify;
                                if (OnDeviceDisconnected != null)
                                {
                                    OnDeviceDisconnected((int)e.targetDevice.GetDeviceHandle());
                                }
                                HardwareLogger.Debug("Removing Device from device list");
                                ConnectedDevices.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        HardwareLogger.Error("Error disconnecting from device", exp);
                        throw exp;
                    }
                }
                else if (e.connectEvent == DeviceController.DeviceConnectEvent.EventComposite)
                {
                    // Composite events are only logged; the list is not changed.
                    HardwareLogger.Debug("Composite event captured");
                }
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in DeviceManager.OnDeviceConnectNotify(object sender, DeviceConnectEventArgs e)", exp);
            }
        }

        /// <summary>
        /// Gathers the device's name, information, mode, button type and device type for one Info
        /// log entry, substituting a logged fallback for each query that fails. It then sets the
        /// hardware's KeyPressMode from the button type.
        /// </summary>
        private void PrintDeviceSummary(DeviceController.DeviceConnectEventArgs e)
        {
            string tempName;
            uint tempHandle;
            uint mode;
            string modeName = null;
            DeviceInfo DeviceModuleInfo = null;
            tempHandle = e.targetDevice.GetDeviceHandle();

            e.targetDevice.GetModelName(out tempName);
            if (string.IsNullOrEmpty(tempName))
            {
                HardwareLogger.Debug("Was unable to get device model name, setting device name as \"Unknown Device\"");
                tempName = "Unknown Device";
            }
            ResultCode infoResult = e.targetDevice.GetDeviceInformation(out DeviceModuleInfo);
            if (infoResult != ResultCode.Success)
            {
                HardwareLogger.Debug("Was unable to get device Info, Olympus error code {0}", infoResult.ToString("g"));
            }
                
            ResultCode modeResult = e.targetDevice.GetMode(out mode);
            if (modeResult != ResultCode.Success)
            {
                HardwareLogger.Debug("Was unable to get device current mode, Olympus error code {0}", modeResult.ToString("g"));
                // On failure the mode is reported as storage.
                mode = Mode1Storage;
                modeName = "Mode1Storage";
            }
            else
            {
                // Example: a device reporting 6 is logged as "Mode2AudioHID"; a value with no
                // constant, such as 9, is logged as "Unknown mode(9)".
                switch (mode)
                {
                    case Mode1Storage: modeName = "Mode1Storage"; break;
                    case Mode2AudioHID: modeName = "Mode2AudioHID"; break;
                    case Mode3HID: modeName = "Mode3HID"; break;
                    case Mode4Composite: modeName = "Mode4Composite"; break;
                    default: modeName = "Unknown mode(" + mode + ")"; break;
                }
            }

            ButtonType tempBType;
            ResultCode buttonTypeResult = e.targetDevice.GetButtonType(out tempBType);
            if (buttonTypeResult != ResultCode.Success)
            {
                HardwareLogger.Debug("Was unable to get device button configuration, Olympus error code {0}", buttonTypeResult.ToString("g"));
                tempBType = ButtonType.UnKnown;
            }
                

            DeviceTypeKind devType;
            ResultCode typeResult = e.targetDevice.GetType(out devType);
            if (typeResult != ResultCode.Success)
            {
                HardwareLogger.Debug("Was unable to get device type, Olympus error code {0}", typeResult.ToString("g"));
                devType = DeviceTypeKind.NotOlympus;
            }

            // The summary is logged only when GetDeviceInformation produced an information object;
            // otherwise only the earlier debug messages record the device.
            if(DeviceModuleInfo != null)
            {
                HardwareLogger.Info("\nOlympus {0} device detected \nDevice Handel: {1} \nCurrent Mode: {2} \nButton Configuration: {3} \nDevice Type: {4} \nmanufacture: {5} \nserialNumber: {6} \nproductID: {7} \nProduct: {8} \n"
                                    , tempName, tempHandle, modeName, tempBType.ToString("g"), devType.ToString("g")
                                    , DeviceModuleInfo.manufacture, DeviceModuleInfo.serialNumber, DeviceModuleInfo.productID, DeviceModuleInfo.product);
            }

            // The button style chooses the key handling: ButtonType gives ToggelMode, SliderType
            // gives SlideMode, and UnKnown (including a failed query) gives PressMode. Any other
            // value leaves KeyPressMode as it was.
            switch (tempBType)
            {
                case ButtonType.ButtonType:
                    e.targetDevice.KeyPressMode = KeyPressModifier.ToggelMode;
                    HardwareLogger.Debug("Device was auto detected as a ButtonType key style device");
                    break;
                case ButtonType.SliderType:
                    e.targetDevice.KeyPressMode = KeyPressModifier.SlideMode;
                    HardwareLogger.Debug("Device was auto detected as a SliderType key style device");
                    break;
                case ButtonType.UnKnown:
                    e.targetDevice.KeyPressMode = KeyPressModifier.PressMode;
                    HardwareLogger.Debug("Device was auto detected as a UnKnown key style device");
                    break;
            }
        }

        /// <summary>
        /// Turns a device button event into OnButtonPress using the sender's handle; the sender is
        /// cast to Device.Device. Exceptions, including those thrown by subscribers, are caught and
        /// logged so they do not return to the device layer.
        /// </summary>
        private void OnButtonEventNotify(object sender, ButtonEventArgs e)
        {
            try
            {
                uint devHandle = ((Device.Device)sender).GetDeviceHandle();
                if (OnButtonPress != null)
                {
                    OnButtonPress((int)devHandle, (int)e.ButtonPressed, (int)e.ButtonPressType);
                }
                HardwareLogger.Debug(String.Format("OnButtonEventNotify Event occurred ({0}), press Type {1}",e.ButtonPressed.ToString("g"), e.ButtonPressType.ToString("g")));

            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in DeviceManager.OnButtonEventNotify(object sender, ButtonEventArgs e)", exp);
            }
        }

        /// <summary>
        /// Forwards a device mode change as OnDeviceModeChanged with the sender's handle and the
        /// new mode. ConnectedDevices is not changed here.
        /// </summary>
        private void OnChangeMode(object sender, Device.Device.ModeChangeEventArgs e)
        {
            try
            {
                HardwareLogger.Error("OnChangeMode Event occurred");
                uint mode = e.deviceMode;
                uint devHandle = ((Device.Device)sender).GetDeviceHandle();
                if (OnDeviceModeChanged != null)
                {
                    OnDeviceModeChanged((int)devHandle, (int)mode);
                }
            }
            catch (Exception exp)
            {
                HardwareLogger.Error("Error in DeviceManager.OnChangeMode(object sender, ModeChangeEventArgs e)", exp);
            }
        }

        /// <summary>
        /// The first connected device that was added to the OlympusConnectedDevices List
        /// </summary>
        internal ConnectedDevice PrimaryDevice
        {
            // Index 0 is the earliest-connected device still listed. An empty list throws
            // OlympusDeviceException, which GetPrimaryDeviceHandle turns into ErrorNoDevice.
            get
            {
                if (ConnectedDevices.Count < 1)
                {
                    throw new OlympusDeviceException("No devices are currently connected, no handle to return");
                }
                else
                {
                    return ConnectedDevices[0];
                }
            }
        }

        /// <summary>
        /// The first connected device that is capable of providing storage services.
        /// </summary>
        internal ConnectedDevice PrimaryStorageDevice
        {
            // Example: with [OtherAudio in mode 1, OlympusODI in mode 6, NotOlympus in mode 15],
            // the third entry is returned. The first has the wrong type, and the second is in
            // neither mode 1 nor mode 15. If nothing matches, OlympusDeviceException is thrown.
            get
            {
                for (int i = 0; i < ConnectedDevices.Count; ++i)
                {
                    if (ConnectedDevices[i].DeviceType == DeviceTypeKind.OlympusODI || ConnectedDevices[i].DeviceType == DeviceTypeKind.NotOlympus)
                    {
                        var currentMode = ConnectedDevices[i].DeviceCurrentMode;
                        if (currentMode == Mode1Storage || currentMode == Mode4Composite)
                            return ConnectedDevices[i];
                    }
                }
                throw new OlympusDeviceException("No storage devices are currently connected, no handle to return");
            }
        }

        /// <summary>
        /// The first connected device that is capable of providing Audio-HID or HID services.
        /// </summary>
        internal ConnectedDevice PrimaryHIDDevice
        {
            // Returns the first non-OtherAudio device in AudioHID, HID or composite mode.
            get
            {
                // Example: with [OtherAudio in mode 6, NotOlympus in mode 1, OlympusODI in mode
                // 4], the OlympusODI entry is returned. A device in mode 15 can be both the
                // storage device and the HID device.
                for (int i = 0; i < ConnectedDevices.Count; ++i)
                {
                    if (ConnectedDevices[i].DeviceType != DeviceTypeKind.OtherAudio)
                    {
                        var currentMode = ConnectedDevices[i].DeviceCurrentMode;
                        if (currentMode == Mode2AudioHID || currentMode == Mode3HID || currentMode == Mode4Composite)
                            return ConnectedDevices[i];
                    }
                }
                throw new OlympusDeviceException("No HID devices are currently connected, no handle to return");
            }
        }

        ///<summary>
        ///Gets a ConnectedDevice off of its handle
        ///</summary>
        public ConnectedDevice GetDeviceByHandel(uint handle)
        {
            // The query is lazy, so each SingleOrDefault call reruns it and reads every listed
            // device's handle from the hardware. No match throws with the handle in the message.
            // Two devices reporting the same handle make SingleOrDefault throw
            // InvalidOperationException.
            var connectedDevices = from d in ConnectedDevices where d.DeviceHardware.GetDeviceHandle() == handle select d;
            if (connectedDevices.SingleOrDefault() == null)
            {
                throw new Exception("Device with handle " + handle + " is not currently connected");
            }
            return connectedDevices.SingleOrDefault();
        }

        /// <summary>
        /// Returns the information object from the hardware for a listed device. The ResultCode of
        /// GetDeviceInformation is not examined, so callers rely on their own catch blocks if
        /// reading the information fails.
        /// </summary>
        internal DeviceInfo GetDeviceInformationByHandle(uint handle)
        {
            DeviceInfo info;
            var returnDevice = GetDeviceByHandel(handle);
            returnDevice.DeviceHardware.GetDeviceInformation(out info);
            return info;
        }

        /// <summary>
        /// Returns true only when a storage or HID SetMode call completes without an exception.
        /// False covers these cases: the device is already in composite mode or already in the
        /// target mode, the target bit is absent from supportedModes, or every attempt throws.
        /// currentMode is read once at the start and is not read again after the composite attempt.
        /// </summary>
        internal bool ForceDeviceToCompatibilityMode(HardwareCompatibilityMode compatibilityMode, Device.Device device)
        {
            // ResultHelper.ProcessResult is applied to both reads. These are outside any try, so
            // an exception from them reaches the caller.
            ResultHelper.ProcessResult(device.GetMode(out uint currentMode));
            ResultHelper.ProcessResult(device.GetSupportMode(out uint supportedModes));

            // A device already reporting mode 15 is left untouched and false is returned, whatever
            // compatibilityMode asks for.
            if ((int)currentMode == Mode4Composite)
                return false;

            //Set the device to composite

            try
            {
                HardwareLogger.Debug("Attempting to change device to Mode4(Composite)");
                // The outcome of the composite attempt does not decide the result: on success or
                // failure, execution continues to the storage or HID step below.
                ResultHelper.ProcessResult(device.SetMode(SetModeKind.Composite));
            }
            catch (Exception)
            {
                HardwareLogger.Debug("Mode4(Composite) Not Supported by this device");
            }


            //Set device to storage mode or hid
            if (compatibilityMode == HardwareCompatibilityMode.StorageMode)
            {
                // supportedModes is tested as a bit set, and StorageMode proceeds only when the
                // bit with value 1 is set. Example: supportedModes 5 passes both this check and
                // the HID check below, while 4 passes only the HID check.
                if ((supportedModes & 1u) == 0)
                {
                    return false;
                }
                try
                {
                    if ((int)currentMode == Mode1Storage)
                        return false;

                    HardwareLogger.Debug("Attempting to change device to Mode1(Storage)");
                    ResultHelper.ProcessResult(device.SetMode(SetModeKind.Storage));
                    return true;
                }
                catch (Exception)
                {
                    HardwareLogger.Debug("Mode1(Storage) Not Supported");
                }
                // When the storage SetMode throws, execution falls past the HID block, whose
                // condition is false, and the method returns false.
                HardwareLogger.Debug("Device Not Supported in Storage mode");
            }
            if (compatibilityMode == HardwareCompatibilityMode.HumanInterface)
            {
                if ((supportedModes & 4u) == 0)
                {
                    return false;
                }
                try
                {
                    // HID order: AudioHID is tried first, and plain HID only if that SetMode
                    // throws. Example: a device in mode 4 asked for HumanInterface gets
                    // SetMode(HIDAudio). If that throws, the mode-4 check returns false without
                    // trying HID.
                    if ((int)currentMode == Mode2AudioHID)
                        return false;

                    HardwareLogger.Debug("Attempting to change device to Mode2(AudioHID)");
                    ResultHelper.ProcessResult(device.SetMode(SetModeKind.HIDAudio));
                    return true;

                }
                catch (Exception)
                {
                    HardwareLogger.Debug("Mode2(AudioHID) Not Supported");
                }
                try
                {

                    if ((int)currentMode == Mode3HID)
                        return false;

                    HardwareLogger.Debug("Attempting to change device to Mode3(HID)");
                    ResultHelper.ProcessResult(device.SetMode(SetModeKind.HID));
                    return true;
                }
                catch (Exception)
                {
                    HardwareLogger.Debug("Mode3(HID) Not Supported");
                }
                HardwareLogger.Debug("Device Not Supported in HID mode");
            }

            return false;
        }

    }
}
