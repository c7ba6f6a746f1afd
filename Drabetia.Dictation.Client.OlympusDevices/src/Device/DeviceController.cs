/*
 * Keeps one process-wide list of connected recorder devices in step with a COM device manager, and
 * republishes connect, disconnect and mode-switch changes through DeviceConnectionNotify.
 * GetInstance builds the single instance. Its constructor lists the devices already attached,
 * wraps each one in a Device and registers a notification sink with Advise. The sink,
 * DeviceNotifyInfo, decodes raw notifications and uses its own Control to run the Process*
 * handlers on the thread that built it, and those handlers update the list. Subscribers get events
 * only between StartDeviceNotify and StopDeviceNotify, which replay add or remove events for every
 * listed device, and Dispose tears everything down and clears the singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Hardware.Olympus.Device.Interfaces;
using System.Windows.Forms;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// DeviceManagerComponentのDeviceController
    /// </summary>
    public class DeviceController : IDisposable
    {

        #region フィールド
        //コントローラのインスタンス
        private static DeviceController devControllerInstance = null;

        //DeviceManagerのインスタンス
        private olydvmgr.IOLDeviceManager deviceManager =
            (olydvmgr.COLDeviceManager)Activator.CreateInstance(DrabeTia.Client.Shared.ComTypes.GetTypeFromCLSID(new Guid("BB5A6659-0AE4-4D24-9E84-9B01AA301863")));

        //デバイス接続通知のインターフェース
        private DeviceController.DeviceNotifyInfo deviceNotify = null;
        //デバイス接続の列挙のインターフェース
        private olydvmgr.COLDMEnumDevice enumDev = null;
        //デバイス接続通知発行のオブジェクトのID
        private uint cookieAdvise = 0;

        #region デバイスリスト
        //現在接続しているデバイスリスト
        private List<Drabetia.Hardware.Olympus.Device.Device> connectDeviceList = new List<Device>();
        #endregion
        //デバイス接続イベントの通知許可
        private bool startEvent = false;

        public const int WM_USER = 1024;
        #endregion

        #region コンストラクタ(静的)
        /// <summary>
        /// Private, so instances come only from GetInstance. The steps run in a fixed order: fill
        /// connectDeviceList from the enumerator, build the sink and wire its events, and only then
        /// Advise, so the handlers exist before any notification can arrive.
        /// </summary>
        private DeviceController()
        {
            Logger.Debug("DeviceController0");
            //コントローラの初期化で、DeviceManagerの生成,配下の接続デバイスの列挙,接続通知の発行要求を実行する
            if (deviceManager == null)
            {
                Logger.Debug("DeviceController1");
                //Device Managerが未生成の場合は生成を行う
                deviceManager =
                    (olydvmgr.COLDeviceManager)Activator.CreateInstance(DrabeTia.Client.Shared.ComTypes.GetTypeFromCLSID(new Guid("BB5A6659-0AE4-4D24-9E84-9B01AA301863")));
            }
            Logger.Debug("DeviceController DeviceCount=" + deviceManager.DeviceCount);

            //デバイスクラスのリストを初期化
            if (connectDeviceList == null)
            {
                connectDeviceList = new List<Device>();
            }

            //DeviceManagerから接続デバイスの列挙インスタンスを取得
            if (enumDev == null)
            {
                Logger.Debug("DeviceController2");
                if (deviceManager != null)
                {
                    Logger.Debug("DeviceController3");
                    // EnumDevices hands back the enumerator kept in enumDev, which ReleaseProcess
                    // releases later.
                    deviceManager.EnumDevices(out enumDev);
                }
            }
            if (enumDev != null)
            {
                Logger.Debug("DeviceController4");
                //列挙インスタンスから接続デバイスを順次取得してデバイスクラスを生成し、DeviceClassリストに登録

                olydvmgr.COLDMDevice dmDevice = null;
                // Reset moves the enumerator back to its start so that Next returns devices from
                // the first one.
                enumDev.Reset();
                Logger.Debug("DeviceController4 DeviceCount=" + enumDev.DeviceCount);
                // Walks at most DeviceCount entries and stops at the first null from Next, so an
                // enumerator that runs short just yields fewer Device objects.
                for (int i = 0; i < enumDev.DeviceCount; i++)
                {
                    dmDevice = null;
                    enumDev.Next(out dmDevice);
                    if (dmDevice == null)
                    {
                        break;
                    }
                    Drabetia.Hardware.Olympus.Device.Device item = new Device(dmDevice);
                    connectDeviceList.Add(item);
                }
            }

            //イベントハンドラの生成
            if (deviceNotify == null)
            {
                Logger.Debug("DeviceController5");
                // The sink must be built on the thread meant to run the handlers, because its
                // constructor creates the Control whose handle Invoke later uses.
                deviceNotify = new DeviceNotifyInfo();
                // Each raw notification kind maps to one Process* method of this controller, and
                // Dispose unhooks the same three.
                deviceNotify.AddConnectDevice += new DeviceNotifyInfo.DelegateAddConnectDevice(this.ProcessAddconnectDevice);
                deviceNotify.DisConnectDevice += new DeviceNotifyInfo.DelegateDisConnectDevice(this.ProcessDisConnectDevice);
                deviceNotify.ChangeDeviceSetting += new DeviceNotifyInfo.DelegateChangeDeviceSetting(this.ProcessChangeDeviceSetting);
            }
            if (deviceManager != null)
            {
                Logger.Debug("DeviceController6");
                if (deviceNotify != null)
                {
                    try
                    {
                        Logger.Debug("DeviceController7");
                        // Advise registers the sink and returns cookieAdvise. If it throws, the
                        // cookie stays 0 and ReleaseProcess skips Unadvise.
                        deviceManager.Advise(deviceNotify, out cookieAdvise);
                    }
                    catch (Exception ex)
                    {
                        //例外処理
                    }
                }
            }
        }

        #endregion


        #region 静的メソッド

        /// <summary>
        /// DeviceControllerのインスタンスを生成する
        /// </summary>
        public static DeviceController GetInstance()
        {
            Logger.Debug("GetInstance");
            // The first call builds and stores the instance, and later calls return it until
            // Dispose sets the field back to null, after which the next call builds a new
            // controller.
            if (DeviceController.devControllerInstance == null)
            {
                Logger.Debug("GetInstance new DeviceController");
                DeviceController.devControllerInstance = new DeviceController();
            }
            Logger.Debug("GetInstance return");
            return DeviceController.devControllerInstance;
        }

        #endregion

        #region 通知受信のイベントハンドラ

        #region デバイス通知受信のイベントハンドラ
        /// <summary>
        /// COM callback object passed to Advise. It turns raw (param1, param2, param3)
        /// notifications into typed events, with param2 forwarded as the device handle.
        /// </summary>
        private class DeviceNotifyInfo : olydvmgr.IOLDMDeviceNotification
        {
            #region デリゲートの宣言,,イベントの宣言
            
            //添付接続イベントのイベントハンドラ
            public delegate void DelegateAddConnectDevice(uint deviceHandle,DeviceController.EventDeviceType deviceType);
            public event DeviceController.DeviceNotifyInfo.DelegateAddConnectDevice AddConnectDevice;

            //切り離し接続イベントのイベントハンドラ
            public delegate void DelegateDisConnectDevice(uint deviceHandle, DeviceController.EventDeviceType deviceType);
            public event DeviceController.DeviceNotifyInfo.DelegateDisConnectDevice DisConnectDevice;

            //デバイス設定変更の通知
            public delegate void DelegateChangeDeviceSetting(uint deviceHandle, DeviceSettingChangeLargeItem changeLargeItem, ushort changeSmallItem);
            public event DeviceNotifyInfo.DelegateChangeDeviceSetting ChangeDeviceSetting;
            #endregion

            //通知イベント
            private enum DeviceEventID : int
            {
                  DeviceNotifyStart = 1724                    
                , DeviceConnect = 1725							
                , DeviceDisConnect = 1726						
                , DeviceSettingChange = 1729	
            
            };

            //Invokeのための、Controlのインスタンス
            private System.Windows.Forms.Control invokeControl;

            public DeviceNotifyInfo()
            {
                // The control belongs to the constructing thread. Invoke on it blocks the COM
                // callback thread until the handler has finished on that thread.
                this.invokeControl = new Control();
                //明示的にハンドルを作成しないと、Invokeで警告が上がる 
                this.invokeControl.CreateControl();
            }

            /// <summary>
            /// DeviceController.Dispose calls this after Unadvise. With invokeControl null,
            /// OnDeviceNotify no longer dispatches anything.
            /// </summary>
            public void Dispose()
            {
                this.invokeControl.Dispose();
                this.invokeControl = null;
            }


            #region ローカル関数(通知受信)

            void olydvmgr.IOLDMDeviceNotification.OnDeviceErrorNotify(uint Param1, uint Param2, uint Param3)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            void olydvmgr.IOLDMDeviceNotification.OnDeviceNotify(UInt32 param1, UInt32 param2, UInt32 param3)
            {
                // Dispatches on param1, and any value other than the three tested IDs is ignored.
                // For connect and disconnect, param3 is cast straight to EventDeviceType (1
                // storage, 2 HID).
                if (param1 == (uint)DeviceNotifyInfo.DeviceEventID.DeviceConnect)
                {
                    if (this.AddConnectDevice != null)
                    {
                        if (this.invokeControl != null)
                        {
                            try
                            {
                                //イベントハンドラ(デバイスコントローラのクラスのハンドラ)に通知をInvoke
                                this.invokeControl.Invoke((MethodInvoker)(() => this.AddConnectDevice(param2, (DeviceController.EventDeviceType)param3)));
                            }
                            catch (Exception ex)
                            {
                                //例外処理
                            }
                        }
                    }


                }
                else if (param1 == (uint)DeviceNotifyInfo.DeviceEventID.DeviceDisConnect)
                {
                    if (this.DisConnectDevice != null)
                    {
                        if (this.invokeControl != null)
                        {
                            try
                            {
                                //イベントハンドラ(デバイスコントローラのクラスのハンドラ)に通知をInvoke
                                this.invokeControl.Invoke((MethodInvoker)(() => this.DisConnectDevice(param2,(DeviceController.EventDeviceType) param3)));
                            }
                            catch (Exception ex)
                            {
                                //例外処理
                            }
                        }
                    }
                    
                }
                else if (param1 == (uint)DeviceNotifyInfo.DeviceEventID.DeviceSettingChange)
                {
                    // param3 packs two 16-bit fields. For example, 0x00020007 gives large item 2
                    // from the high half and small item 7 from the low half.
                    UInt16 largItem = (UInt16)((param3 & 0xFFFF0000) >> 16);
                    DeviceSettingChangeLargeItem largeItem = (DeviceSettingChangeLargeItem)largItem;
                    UInt16 smallItem = (UInt16)(param3 & 0x0000FFFF);
                    if (this.ChangeDeviceSetting != null)
                    {
                        if (this.invokeControl != null)
                        {
                            try
                            {
                                //イベントハンドラ(デバイスコントローラのクラスのハンドラ)に通知をInvoke
                                this.invokeControl.Invoke((MethodInvoker)(() => this.ChangeDeviceSetting(param2, largeItem, smallItem)));
                            }
                            catch (Exception ex)
                            {
                                //例外処理
                            }
                        }
                    }
                }
            }
            void olydvmgr.IOLDMDeviceNotification.OnDeviceNotifyString(UInt32 Param1, UInt32 Param2, String Param3)
            {
                throw new Exception("The method or operation is not implemented.");
            }
            #endregion
        }
        #endregion


        #region 通知受信処理
        /// <summary>
        /// Handles a connect in one of three ways. A handle already listed is refreshed and
        /// reported as EventComposite. A storage device matching a listed mode-changing device
        /// refreshes that entry without a report. Anything else becomes a new Device, is appended
        /// and is reported as EventAddConnection. Reports go out only after StartDeviceNotify.
        /// </summary>
        public void ProcessAddconnectDevice(uint deviceHandle, DeviceController.EventDeviceType deviceType)
        {
            Drabetia.Hardware.Olympus.Device.Device newDevice = null;

            DeviceConnectEventArgs e = null;

            olydvmgr.COLDMDevice notifyDevice = null;
            // Without a manager the handle can't be resolved, so the notification is dropped.
            if (deviceManager == null)
            {
                return;
            }
            try
            {
                //接続通知に添付されてるデバイスハンドラからデバイスクラスを作成
                deviceManager.GetDevice(deviceHandle, out notifyDevice);

                if (notifyDevice == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                //例外処理
                return;
            }

            //クラスのリストから、該当デバイスを検索
            bool hasDevice = FindDeviceClass(deviceHandle, out newDevice);
            //デバイスが見つかった場合は、デバイスハンドラなどを含めて、デバイスごとデータを更新(機能モードが変わっている可能性あり)
            if (hasDevice == true)
            {
                System.Diagnostics.Trace.WriteLine("Find Same Device.");
                // ResetDeviceInfo reloads the Device from the fresh COM object, and the same
                // Device instance stays in the list.
                newDevice.ResetDeviceInfo(notifyDevice);
                if (startEvent == true)
                {
                    if (DeviceConnectionNotify != null)
                    {
                        e = new DeviceConnectEventArgs(DeviceConnectEvent.EventComposite, newDevice);
                        DeviceConnectionNotify(this, e);
                    }
                }
            }
            else
            {
                //デバイスが見つからなかった場合
                //一度PCから切り離して接続したデバイスの場合、機能モードが変わっている場合、Vender&IDは同じでデバイスハンドラは変わるので、モード変更中のデバイスごと差し替え
                hasDevice = FindModeChangeDevice(notifyDevice, out newDevice);
                // A match by vendor and ODI product ID reuses the old entry with the new COM
                // object, so the list doesn't grow while the device switches mode.
                if (hasDevice == true)
                {
                    System.Diagnostics.Trace.WriteLine("Find Match Changing Device.");

                    //モードが変わったデバイスの場合は、ごとの差し替え
                    newDevice.ResetDeviceInfo(notifyDevice);
                    //モードを変更したデバイスの場合は、通知は行わない
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("New Device.");

                    //全く初めて接続したデバイスの場合
                    //デバイスクラスを初期化
                    newDevice = new Device(notifyDevice);
                    //デバイスリストに追加
                    connectDeviceList.Add(newDevice);
                    // New devices are listed even while notifications are stopped, and
                    // StartDeviceNotify later replays them as EventAddConnection.
                    if (startEvent == true)
                    {
                        if (DeviceConnectionNotify != null)
                        {
                            e = new DeviceConnectEventArgs(DeviceConnectEvent.EventAddConnection, newDevice);
                            //デバイスの通知
                            DeviceConnectionNotify(this, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DisConnectDevice受信時の処理
        /// </summary>
        public void ProcessDisConnectDevice(uint deviceHandle, DeviceController.EventDeviceType deviceType)
        {
            // The outcome depends on the listed device's mode bits. When the storage bit is set
            // and the event is a storage disconnect, the entry stays and only its storage data is
            // cleared. Otherwise a disconnect is reported if notifications are started, and then
            // the entry is removed and disposed.
            DeviceConnectEventArgs e = null;

            Drabetia.Hardware.Olympus.Device.Device discnDevice = null;


            ResultCode err;

            //クラスのリストから、該当デバイスを検索
            bool hasDevice = FindDeviceClass(deviceHandle, out discnDevice);
            // Unknown handles are ignored, for example a disconnect for a device that was never
            // listed or was already removed.
            if (hasDevice == false)
            {
                System.Diagnostics.Trace.WriteLine("No Find Match Device");
                return;
            }
            uint mode;
            err = discnDevice.GetMode(out mode);
            // If GetMode fails, the mode checks are skipped and the device is handled as fully
            // disconnected.
            if (err == ResultCode.Success)
            {
                // These nested checks only write trace output and change no state.
                if ((mode & (uint)DeviceMode.ModeChangingDevice) > 0)
                {
                    System.Diagnostics.Trace.WriteLine("DisConnect Device is Mode Change Device");

                    if ((mode & (uint)DeviceMode.AudioDevice)> 0 && deviceType == EventDeviceType.HidDevice)
                    {
                        System.Diagnostics.Trace.WriteLine("DisConnect Device is Audio Device");
                    }
                }

                // For example, a mode with the StorageDevice bit and a StorageDevice event keeps
                // the Device listed with its storage information cleared, and no event is raised.
                if ((mode & (uint)DeviceMode.StorageDevice) > 0 && deviceType == EventDeviceType.StorageDevice)
                {
                    System.Diagnostics.Trace.WriteLine("DisConnect Device is Now Support HID And DisConnect Storage");
                    discnDevice.DeleteStorageInformation();
                    return;
                }
            }

            //切り離しイベントを通知(ここで通知してるのは致し方なし)
            if (startEvent == true)
            {
                // The event fires before the removal and disposal below, so handlers still get a
                // listed Device that has not been disposed.
                if (DeviceConnectionNotify != null)
                {
                    e = new DeviceConnectEventArgs(DeviceConnectEvent.EventDisConnection, discnDevice);
                    DeviceConnectionNotify(this, e);
                }
            }
            uint supMode;
            err = discnDevice.GetSupportMode(out supMode);

            //デバイスリストから該当デバイスを除去
            connectDeviceList.Remove(discnDevice);
            //該当デバイスの内部リソースを破棄
            discnDevice.Dispose();
            
        }

        //デバイス設定変更
        public void ProcessChangeDeviceSetting(uint deviceHandle, DeviceSettingChangeLargeItem changeLargeItem, ushort changeSmallItem)
        {
            // Forwards a setting change to the listed Device with that handle, and drops changes
            // for unknown handles.
            Device changeSettingDevice;
            //クラスのリストから、該当デバイスを検索
            bool hasDevice = this.FindDeviceClass(deviceHandle, out changeSettingDevice);
            if (hasDevice == false)
            {
                return;
            }
            changeSettingDevice.NotificationChangeDeviceSetting(changeLargeItem, changeSmallItem);
        }
        #endregion

        #region ローカルメソッド(デバイス検索)
        
        /// <summary>
        /// DeviceHandleからデバイスクラスを検索する
        /// </summary>
        public bool FindDeviceClass(uint DeviceHandle, out Device devClass)
        {
            // Linear scan with no early exit, so if two entries share a handle the later one is
            // returned. With no match, including an empty list, the result is false and devClass
            // is null.
            bool bRet = false;
            devClass = null;
            for (int i = 0; i < connectDeviceList.Count; i++)
            {
                if (DeviceHandle == this.connectDeviceList[i].GetDeviceHandle())
                {
                    devClass = connectDeviceList[i];
                    bRet = true;
                }
            }
            return bRet;
        }
        
        #region 機能モードが変わったデバイスの場合
        /// <summary>
        /// 機能モードが変わったデバイスの場合の、モード変更中デバイスの該当デバイスを検索
        /// </summary>
        public bool FindModeChangeDevice(olydvmgr.IOLDMDevice dmDevice, out Device devClass)
        {

            // Only storage-type devices can match. The new device is identified by its vendor ID
            // plus a product ID, and it matches the first listed entry that has the
            // ModeChangingDevice bit and equal vendor and ODI product IDs.
            devClass = null;
            bool bRet = false;
            ResultCode rethr;
            if (dmDevice.DeviceType != (uint)DeviceType.Storage)
            {
                return false;
            }

            //接続通知に添付されているデバイスの情報を取得
            UInt32 NewVenderID = 0;
            UInt32 NewHIDHWPID = 0;
            NewVenderID = dmDevice.VenderID;

            // This is an equality test, not a bit test, so a mode with several bits set takes the
            // plain ProductID branch.
            if (dmDevice.Mode == (UInt32)DeviceMode.HidDevice || dmDevice.Mode == (uint)DeviceMode.StorageDevice)
            {
                bool ret = GetODIHIDProductID(dmDevice, out NewHIDHWPID);
                if (ret == false)
                {
                    //エラー処理
                    System.Diagnostics.Trace.WriteLine("Failed Get ODI Information.");

                    // Without the ODI product ID nothing can be compared, so no match is reported.
                    return false;

                }
            }
            else
            {
                NewHIDHWPID = dmDevice.ProductID;
            }
            
            string buf = "NEW VenderID:" + NewVenderID.ToString() + "HIDProductID:" + NewHIDHWPID.ToString();
            System.Diagnostics.Trace.WriteLine(buf);


            for (int i = 0; i < connectDeviceList.Count; i++)
            {
                UInt32 mode = 0;
                rethr = connectDeviceList[i].GetMode(out mode);
                // Only entries that currently carry the ModeChangingDevice bit are candidates.
                if ((mode & (uint)DeviceMode.ModeChangingDevice) > 0)
                {
                    System.Diagnostics.Trace.WriteLine("Find ModeChanging Device.");

                    UInt32 OldVenderID = connectDeviceList[i].GetVenderID();
                    UInt32 OldHIDHWPID = connectDeviceList[i].GetODIHIDProductID();

                    buf = "VenderID:" + OldVenderID.ToString() + "HIDProductID:" + OldHIDHWPID.ToString();
                    System.Diagnostics.Trace.WriteLine(buf);
                    // Both IDs must be equal, and the first such entry wins and ends the loop.
                    if ((NewVenderID == OldVenderID) && (NewHIDHWPID == OldHIDHWPID))
                    {
                        System.Diagnostics.Trace.WriteLine("Success Matching Device.");
                        devClass = connectDeviceList[i];
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// ModeChangingDeviceの判定に使用するオペレーティングソフトバージョン識別フィールドのためのProduct ID取得
        /// </summary>
        private bool GetODIHIDProductID(olydvmgr.IOLDMDevice dmDevice, out UInt32 hidProductID)
        {
            // Walks a chain of COM interfaces (function interface, DVR configuration, device info,
            // recorder core info) and then reads ProductIDSub. Any zero pointer, null wrapper or
            // exception returns false with hidProductID left at 0.
            hidProductID = 0;
            if (dmDevice.DeviceType != (uint)DeviceType.Storage)
            {
                return false;
            }
            try
            {
                IntPtr pCommon;
                olydvmgr.IOLDMDVRConfiguration CommonDevice = null;
                dmDevice.QueryFunctionInterface(ref DeviceManagerID.IID_IOLDMDVRConfiguration, out pCommon);
                // A zero pointer means the configuration interface isn't available, so the walk
                // stops here.
                if (pCommon == (IntPtr)0)
                {
                    return false;
                }
                // GetObjectForIUnknown wraps the raw interface pointer in a runtime callable
                // wrapper so its methods can be called.
                CommonDevice = (olydvmgr.IOLDMDVRConfiguration)Marshal.GetObjectForIUnknown(pCommon);
                if (CommonDevice == null)
                {
                    return false;
                }
                olydvmgr.IOLDMOlympusDeviceInfo OlyDev = null;
                CommonDevice.QueryOlympusDeviceInfo(out OlyDev);
                if (OlyDev == null)
                {
                    return false;
                }

                olydvmgr.IOLDMRecorderCoreInfo RecCore = null;
                // pCommon is reused for the second query and is checked for zero again before it
                // is wrapped.
                OlyDev.QueryODIInterface(ref DeviceManagerID.IID_IOLDMRecorderCoreInfo, out pCommon);
                if (pCommon == (IntPtr)0)
                {
                    return false;
                }
                RecCore = (olydvmgr.IOLDMRecorderCoreInfo)Marshal.GetObjectForIUnknown(pCommon);
                if (RecCore == null)
                {
                    return false;
                }
                hidProductID = RecCore.ProductIDSub;

            }
            catch(Exception e)
            {
                return false;
            }
            return true;
        }
        #endregion

        #endregion

        #region ローカルメソッド(リソースの破棄)
        //各種COMインスタンスAPI
        private void ReleaseProcess()
        {
            //デバイスの列挙
            if (enumDev != null)
            {
                // The enumerator is released first, and the manager is released afterwards in the
                // block below.
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(enumDev);
                enumDev = null;
            }

            if (deviceManager != null)
            {
                // Unadvise runs only when Advise produced a cookie, and it must come before the
                // manager is released. A failure is only traced, so the release still happens.
                if (deviceNotify != null && cookieAdvise != 0)
                {
                    try
                    {
                        //デバイス状態の通知受信
                        deviceManager.Unadvise(cookieAdvise);
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine("ERR! : Device Controller Unadvise");
                    }
                }
                // Nulling each field after its release makes a second ReleaseProcess call do
                // nothing.
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(deviceManager);
                deviceManager = null;
            }
        }

        #endregion



        /// <summary>
        /// 接続しているデバイスをデバイスクラスのリストで返す。
        /// </summary>
        public void GetDeviceList(out Drabetia.Hardware.Olympus.Device.Device[] deviceList)
        {
            // Returns a snapshot array, so later connects or disconnects don't change it.
            deviceList = connectDeviceList.ToArray();
        }


        /// <summary>
        /// 接続デバイスの通知を開始する。
        /// </summary>
        public void StartDeviceNotify()
        {
            Logger.Debug("StartDeviceNotify1");

            // A second call while notifications are started does nothing, so devices are not
            // replayed twice.
            if (this.startEvent == true)
            {
                return;
            }
            Logger.Debug("StartDeviceNotify2");
            startEvent = true;
            if (DeviceConnectionNotify != null)
            {
                //既存のデバイスの通知
                Logger.Debug("StartDeviceNotify3 count=" + connectDeviceList.Count);
                // Replays every device already in the list as EventAddConnection, so a subscriber
                // also learns of devices that connected before notifications started.
                for (int i = 0; i < connectDeviceList.Count; i++)
                {
                    DeviceConnectEventArgs e = new DeviceConnectEventArgs(DeviceConnectEvent.EventAddConnection, connectDeviceList[i]);
                    //デバイスの通知
                    DeviceConnectionNotify(this, e);
                }
            }
        }

        /// <summary>
        /// デバイスの通知を停止する。
        /// </summary>
        public void StopDeviceNotify()
        {
            Logger.Debug("StopDeviceNotify1");

            // Mirror of StartDeviceNotify: it reports each listed device as EventDisConnection but
            // leaves the list intact, so a later start announces them again.
            if (this.startEvent == false)
            {
                return;
            }
            Logger.Debug("StopDeviceNotify2");
            startEvent = false;
            if (DeviceConnectionNotify != null)
            {
                //現在接続しているデバイスの切り離し通知
                Logger.Debug("StopDeviceNotify3 count=" + connectDeviceList.Count);
                for (int i = 0; i < connectDeviceList.Count; i++)
                {
                    DeviceConnectEventArgs e = new DeviceConnectEventArgs(DeviceConnectEvent.EventDisConnection, connectDeviceList[i]);
                    //デバイスの通知
                    DeviceConnectionNotify(this, e);
                }
            }
        }

        #region IDisposableメンバ
        public void Dispose()
        {
            Logger.Debug("Dispose");

            this.Dispose(true);

            // The finalizer is suppressed because the teardown has already run.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            Logger.Debug("Dispose=" + disposing + " disposed=" + disposed);

            // The disposed flag makes repeated calls do nothing. The order is: stop notifications
            // while the devices are still alive, pump queued messages, unhook the handlers,
            // dispose the devices, release the COM objects, and then drop the sink and the
            // singleton.
            if (!this.disposed)
            {
                //デバイス通知を停止
                this.StopDeviceNotify();
                // DoEvents processes window messages already queued on this thread, which can
                // include Invoke requests from the sink, before the handlers are unhooked.
                Application.DoEvents();

                if (this.deviceNotify != null)
                {
                    //デバイス通知のイベントハンドラ開放
                    this.deviceNotify.AddConnectDevice -= new DeviceController.DeviceNotifyInfo.DelegateAddConnectDevice(this.ProcessAddconnectDevice);
                    this.deviceNotify.DisConnectDevice -= new DeviceController.DeviceNotifyInfo.DelegateDisConnectDevice(this.ProcessDisConnectDevice);
                    this.deviceNotify.ChangeDeviceSetting -= new DeviceNotifyInfo.DelegateChangeDeviceSetting(this.ProcessChangeDeviceSetting);
                }
                //管理デバイスの開放

                if (this.connectDeviceList != null)
                {
                    // Walks backwards and removes each entry before disposing it, so the indexes
                    // stay valid and no disposed Device stays listed.
                    for (int i= connectDeviceList.Count -1;i>=0; i--)
                    {
                        Device dev = connectDeviceList[i];
                        connectDeviceList.RemoveAt(i);
                        dev.Dispose();
                    }
                }

                //OLからのリソースを開放
                ReleaseProcess();

                connectDeviceList = null;

                if (this.deviceNotify != null)
                {
                    this.deviceNotify.Dispose();
                }
                this.deviceNotify = null;
                // Clearing the static field lets GetInstance create a fresh controller later.
                DeviceController.devControllerInstance = null;

                Logger.Debug("Disposed=True");

                disposed = true;
            }
        }
        /// <summary>
        /// Runs the same teardown if Dispose was never called.
        /// </summary>
        ~DeviceController()
        {
            this.Dispose(false);
        }

        private bool disposed = false;
        #endregion

        #endregion

        #region イベント処理

        #region イベントスタブ



        //デバイスコントローラの通知イベントの宣言
        #region デバイス接続通知に使用するイベント定義とそのイベント内容

        //デバイス変化の種類
        public enum DeviceConnectEvent
        {
            /// <summary>
            /// Sent in DeviceConnectEventArgs. EventComposite is used when a handle that is already
            /// listed connects again.
            /// </summary>
            EventAddConnection = 1, //デバイス接続
            EventDisConnection = 2, //デバイス切断
            EventComposite = 3      //デバイスコンポジットモード遷移
        }


        //デバイスのストレージモードか、オーディオモードの通知のときに使用するイベントのデバイスタイプ
        public enum EventDeviceType
        {
            /// <summary>
            /// Cast directly from param3 of connect and disconnect notifications.
            /// </summary>
            StorageDevice = 1,
            HidDevice = 2
        }

        #endregion
        //デバイス接続通知のイベント宣言

        public delegate void DelegateDeviceConnectionNotify(Object Sender, DeviceConnectEventArgs e);

        /// <summary>
        /// Raised synchronously by the Process* handlers while notifications are started, and by
        /// StartDeviceNotify and StopDeviceNotify for their replays.
        /// </summary>
        public event DelegateDeviceConnectionNotify DeviceConnectionNotify;
        #endregion

        //デバイス接続通知イベント引数
        public class DeviceConnectEventArgs : System.EventArgs
        {
            private DeviceController.DeviceConnectEvent myEvent;
            private Drabetia.Hardware.Olympus.Device.Device eventDevice;

            /// <summary>
            /// Pairs what happened with the Device it concerns, which is the same object held in
            /// the controller's list.
            /// </summary>
            public DeviceConnectEventArgs(DeviceController.DeviceConnectEvent DevEvent, Drabetia.Hardware.Olympus.Device.Device dev)
            {
                this.myEvent = DevEvent;
                this.eventDevice = dev;
            }

            public DeviceConnectEvent connectEvent
            {
                get
                {
                    return myEvent;
                }
            }

            public Drabetia.Hardware.Olympus.Device.Device targetDevice
            {
                get
                {
                    return eventDevice;
                }
            }

        }


        #endregion
    }
}
