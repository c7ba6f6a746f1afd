using System;
using System.Text;
using Drabetia.Hardware.Logging;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    //*****************************************************************************************
    // This is Device super class for manage olympus device.
    //*****************************************************************************************
    public class Device : IDisposable
    {
        #region mOLyDS_field
        // device manager COM interface
        private olydvmgr.IOLDMDevice dmDeviceInterface;
        // storage operation class
        private StorageDevice storageDevClass;
        // hid operation class
        private HIDDevice hidDevClass;
        // audio operation class
        private AudioDevice audioDevClass;
        // cached device parameters
        private KeepDataClass keepData;
        // status of recording
        private bool _DeviceSetToRecord;
        // status of playback
        private bool _DeviceSetToPlayBack;

        //*************************************************************************** constant
        // constant to author id max length
        //   16byte is odi and directrec max length.
        private const uint AUTHORID_MAX_LEN = 16;

        #endregion //mOLyDS_field

        #region mOLyDS_property
        //****************************************************************** public
        // ***************************************************************** public
        // Record Insert Mode. true : insert,false overwrite
        // RecInsertMode is used at the time of recording a voice with Eikon, or timing of commencing the recording.
        public bool RecInsertMode
        {
            get;
            set;
        }

        public bool DeviceNotPlayingOrRecording
        {
            get
            {
                if (this._DeviceSetToRecord == true || this._DeviceSetToPlayBack == true)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    this._DeviceSetToRecord = false;
                    this._DeviceSetToPlayBack = false;
                }
            }
        }

        public bool DeviceIsRecording
        {
            get
            {
                return _DeviceSetToRecord;
            }
            set
            {
                this._DeviceSetToRecord = value;
            }
        }

        public bool DeviceIsPlaying
        {
            get
            {
                return _DeviceSetToPlayBack;
            }
            set
            {
                this._DeviceSetToPlayBack = value;
            }
        }

        public bool DeviceSetToPlayBack
        {
            get
            {
                return _DeviceSetToPlayBack;
            }

        }

        public bool DeviceSetToRecord
        {
            get
            {
                return _DeviceSetToRecord;
            }
        }
        // KeyPressMode is used when the work started by button event at the time of DSS Player compatibility. 
        //   - non track
        //   - track move
        //   - when work is started from Windows while DSSPlayer work
        public KeyPressModifier KeyPressMode
        {
            get;
            set;
        }
        // ***************************************************************** readonly
        // storage class property
        public StorageDevice storageDev
        {
            get
            {
                return this.storageDevClass;
            }
        }
        // hid class property
        public HIDDevice hidDev
        {
            get
            {
                return this.hidDevClass;
            }
        }
        // audio class property
        public AudioDevice audioDev
        {
            get
            {
                return this.audioDevClass;
            }
        }
        #endregion //mOLyDS_property

        #region mOLyDS_event
        // mode change fanction call back handler delegate
        public delegate void DelegateModeChangeNotify(object sender, ModeChangeEventArgs e);
        public event DelegateModeChangeNotify ModeChangeNotify;

        // change author id fanction call back handler, pass throu Directrec and Storage Class
        public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);
        public event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        private void OnChangeAuthorID(Object sender, AuthorIDChangeEventArgs e)
        {
            this.keepData.authorID = e.authorID;
            if (AuthorIDChangeNotify != null)
                AuthorIDChangeNotify(this, e);
        }

        //--------------------------------------------------------
        // button operation event call back handler
        public delegate void DelegateButtonEventNotify(object sender, ButtonEventArgs e);
        public event DelegateButtonEventNotify ButtonEventNotify;


        /// <summary>
        /// Turns raw HID button reports into one consistent record/playback state and then forwards
        /// the event. The state flags are updated before ButtonEventNotify fires, so handlers
        /// already see the new state. StatusNotify and NoChange reports are dropped before anything
        /// else runs.
        /// </summary>
        private void OnButtonEventNotify(Object sender, ButtonEventArgs e)
        {
            // exception
            if (e.ButtonPressed == DeviceButton.StatusNotify)
                return;
            if (e.ButtonPressType == ButtonPressType.NoChange)
                return;

            // Button events reach subscribers only when notification is on and at least one bit of
            // buttonNotifyMode matches the current deviceMode. With the default mask of 14 and a
            // Storage-only mode, nothing is forwarded.
            if (ButtonEventNotify != null && keepData.buttonNotify == true && (keepData.buttonNotifyMode & keepData.deviceMode) > 0)
            {
                // Save the pressed state. If both Rec and Play are pressed at the same time, this will reset the state.
                ButtonPressType bType = e.ButtonPressType;

                if (e.ButtonPressed == DeviceButton.ButtonFF     //  press fast forwad button
                    || e.ButtonPressed == DeviceButton.ButtonRew //  press rewind button
                    || e.ButtonPressed == DeviceButton.ButtonFootSwitchFF //when Footswitch pressed
                    || e.ButtonPressed == DeviceButton.ButtonFootSwitchRew //when Footswitch pressed
                    )
                {
                    // Wind buttons are ignored while recording, so FF/REW can neither clear the
                    // record flag nor reach subscribers during a recording.
                    if (this._DeviceSetToRecord == true)
                        return;
                }

                // In toggle mode a press flips the state and the device's release report is
                // discarded. Without the rewrite to ReleaseButton, a second press could never stop
                // playback or recording.
                if (KeyPressMode == KeyPressModifier.ToggelMode)
                {
                    // Start 000079: button event, in case of record mode and playback mode
                    if (e.ButtonPressed == DeviceButton.ButtonPlay || e.ButtonPressed == DeviceButton.ButtonRec || e.ButtonPressed == DeviceButton.ButtonFootSwitchListen)
                    {
                        // press in case of release button notice ignores( Toggle press )
                        if (e.ButtonPressType == ButtonPressType.ReleaseButton)
                            return;

                        // changed to a reverse state in case of 000 stage cue button
                        if (e.ButtonPressed == DeviceButton.ButtonPlay || e.ButtonPressed == DeviceButton.ButtonFootSwitchListen)
                        {
                            if (this._DeviceSetToPlayBack == true)
                                bType = ButtonPressType.ReleaseButton;    // change to release button
                        }
                        if (e.ButtonPressed == DeviceButton.ButtonRec)
                        {
                            if (this._DeviceSetToRecord == true)
                                bType = ButtonPressType.ReleaseButton;    // change to release button
                        }
                    }

                }
                // In slide mode the position itself carries the state, so release reports for
                // Play, Rec and Listen are dropped here too.
                if (KeyPressMode == KeyPressModifier.SlideMode)
                {
                    // press in case of release button notice ignores( Slide press )
                    if ((e.ButtonPressed == DeviceButton.ButtonPlay || e.ButtonPressed == DeviceButton.ButtonRec || e.ButtonPressed == DeviceButton.ButtonFootSwitchListen)
                        && e.ButtonPressType == ButtonPressType.ReleaseButton)
                        return;
                    // play stop is ignored in the recording
                    if (e.ButtonPressed == DeviceButton.ButtonStop && this._DeviceSetToRecord == true && this._DeviceSetToPlayBack == true)
                        return;
                }
                // End 000079

                // start
                //   suppresses the sending of the message which is unnecessary while recording
                if (e.ButtonPressed == DeviceButton.ButtonPlay || e.ButtonPressed == DeviceButton.ButtonFootSwitchListen)
                {
                    // Starting playback clears the record flag, so both flags are never set
                    // together by button handling.
                    switch (bType)
                    {
                        case ButtonPressType.PushButton:
                            this._DeviceSetToPlayBack = true;
                            this._DeviceSetToRecord = false;
                            break;
                        case ButtonPressType.ReleaseButton:
                            this._DeviceSetToPlayBack = false;
                            break;
                    }
                }
                if (e.ButtonPressed == DeviceButton.ButtonRec)
                {
                    // Starting a recording clears the playback flag, the mirror of the Play
                    // branch.
                    switch (bType)
                    {
                        case ButtonPressType.PushButton:
                            this._DeviceSetToRecord = true;
                            this._DeviceSetToPlayBack = false;
                            break;
                        case ButtonPressType.ReleaseButton:
                            this._DeviceSetToRecord = false;
                            break;
                    }
                }
                // Stop clears both flags whatever the press type.
                if (e.ButtonPressed == DeviceButton.ButtonStop)
                {
                    this._DeviceSetToRecord = false;
                    this._DeviceSetToPlayBack = false;
                }
                if (e.ButtonPressed == DeviceButton.ButtonFF
                    || e.ButtonPressed == DeviceButton.ButtonRew
                    || e.ButtonPressed == DeviceButton.ButtonFootSwitchFF
                    || e.ButtonPressed == DeviceButton.ButtonFootSwitchRew
                    )
                {
                    // Only the record flag is cleared here. Playback may continue through winding,
                    // and toggle mode handles it after the event has been sent.
                    this._DeviceSetToRecord = false;
                }
                // end

                // 000197: Message Is Not Display To Press Record During Playback
                ButtonEventNotify(this, new ButtonEventArgs(e.ButtonPressed, bType));

                if (KeyPressMode == KeyPressModifier.ToggelMode)
                {
                    // Start 000079: After FF/REW buttons are pushed while Playing, stop the playback
                    if (e.ButtonPressed == DeviceButton.ButtonFF || e.ButtonPressed == DeviceButton.ButtonRew
                        || e.ButtonPressed == DeviceButton.ButtonFootSwitchFF || e.ButtonPressed == DeviceButton.ButtonFootSwitchRew)
                    {
                        // A wind release during toggle-mode playback stops playback. The flag is
                        // cleared first, so the synthetic Play push that follows reaches
                        // subscribers. It then sets playback back to true through the Play branch,
                        // because the toggle rewrite sees the flag as false.
                        if (bType == ButtonPressType.ReleaseButton && this._DeviceSetToPlayBack)
                        {
                            // Playback stop
                            this._DeviceSetToPlayBack = false;
                            // This recursive call goes through all of the filters again, including
                            // the notify-mode check.
                            OnButtonEventNotify(this, new ButtonEventArgs(DeviceButton.ButtonPlay, ButtonPressType.PushButton));
                        }
                    }
                    // End 000079
                }
            }
        }
        #endregion //mOLyDS_event

        #region SetCtrl
        /// <summary>
        /// Only Directrec devices support this call. Other types get ErrorNoSupport, and
        /// ErrorNoData is returned when no HID interface was obtained.
        /// </summary>
        public ResultCode SetButtonNotifyKind(bool customizeButton)
        {
            if (this.keepData.deviceType != DeviceTypeKind.OlympusDirectrec)
            {
                return ResultCode.ErrorNoSupport;
            }

            if (this.hidDev == null)
            {
                return ResultCode.ErrorNoData;
            }

            ResultCode retVal = this.hidDev.SetButtonNotifyKind(customizeButton);

            return retVal;
        }
        #endregion

        #region mOLyDS_noneStatic_method
        /*****************************************************************************
        * Function    : void Device ( )
        * Description : Constructor
        *               COM function I/F is acquired.
        * Arguments   : IOLDMDevice deviceInfo
        * Return      : none
        ******************************************************************************/
        public Device(olydvmgr.IOLDMDevice deviceInfo)
        {
            // keep ComInterface
            this.dmDeviceInterface = deviceInfo;
            // storage class create
            this.CreateStorageClass();
            // hid class create
            this.CreateHIDClass();
            // set parameter
            this.SetKeepData();
            // audio operation class create 
            this.CreateAudioClass();
        }

        /*****************************************************************************
        * Function    : void ResetDeviceInfo ( Object deviceInfo )
        * Description : class information initialization
        *                   Recreates the operation classes for the new IOLDMDevice interface after a mode change.
        * Arguments   : IOLDMDevice deviceInfo
        * Return      : none
        * Common resources :
        *              the delegate of notice function while mode changing
        ******************************************************************************/
        public void ResetDeviceInfo(olydvmgr.IOLDMDevice deviceInfo)
        {
            if (deviceInfo == null)
            {
                //Exception Control
                return;
            }
            // keep ComInterface
            this.dmDeviceInterface = deviceInfo;
            // dispose operation class
            if (this.storageDevClass != null)
            {
                this.storageDevClass.Dispose();
                this.storageDevClass = null;

            }
            if (this.hidDevClass != null)
            {
                this.hidDevClass.Dispose();
                this.hidDevClass = null;
            }
            if (this.audioDevClass != null)
            {
                this.audioDevClass.Dispose();
                this.audioDevClass = null;
            }
            // storage class create
            this.CreateStorageClass();
            // hid class create
            this.CreateHIDClass();
            // set parameter
            this.SetKeepData();
            // audio operation class create 
            this.CreateAudioClass();

            // notice mode change
            if (ModeChangeNotify != null)
            {
                ModeChangeEventArgs notify = new ModeChangeEventArgs(this.keepData.deviceMode);
                ModeChangeNotify(this, notify);
            }
        }

        /*****************************************************************************
        * Function    : void DeleteStorageInformation ( void )
        * Description : Delete Storage Class
        * Arguments   : none
        * Return      : none
        * Note        : mode of notice function invocation at the time of mode changing being delayed is 
        *              supported.
        ******************************************************************************/
        public void DeleteStorageInformation()
        {
            // The storage class is dropped without Dispose, and only bit 0 of the cached mode is
            // cleared. Any HID or audio bits stay set.
            this.storageDevClass = null;
            // for the ResetDeviceInfo at mode changing
            this.keepData.deviceMode &= ~(uint)(1 << 0);
            // notice mode change
            if (ModeChangeNotify != null)
            {
                ModeChangeEventArgs notify = new ModeChangeEventArgs(this.keepData.deviceMode);
                ModeChangeNotify(this, notify);
            }
        }

        /*****************************************************************************
        * Function    : void SetKeepData ( void )
        * Description : Device parameter cache
        * Arguments   : none
        * Return      : none
        ******************************************************************************/
        private void SetKeepData()
        {
            // Without a COM interface the cache keeps its defaults or previous values. On first
            // construction keepData then stays null, and every member that reads it would throw.
            if (this.dmDeviceInterface == null)
            {
                return;
            }
            // key hold
            this.SetCoreKeepData();

            this.SetModeKeepData();
        }

        private void SetCoreKeepData()
        {
            // key hold
            if (this.keepData == null)
            {
                this.keepData = new KeepDataClass();
            }

            if (this.keepData == null)
            {
                return;
            }
            this.keepData.deviceHandle = this.dmDeviceInterface.DeviceHandle;
            if (dmDeviceInterface.Product != null)
            {
                // Product names can carry trailing blanks, and the cached name is stored trimmed.
                this.keepData.productName = dmDeviceInterface.Product.TrimEnd();
            }
            else
            {
                this.keepData.productName = "";
            }
            this.keepData.venderID = this.dmDeviceInterface.VenderID;
            this.keepData.productID = this.dmDeviceInterface.ProductID;
            this.keepData.supportMode = this.dmDeviceInterface.SupportMode;
            // The COM device type is cast through int, so a value outside DeviceTypeKind is stored
            // as is.
            this.keepData.deviceType = (DeviceTypeKind)((int)this.dmDeviceInterface.DeviceType);
            // mode keep
            if (this.dmDeviceInterface.Mode == (uint)Drabetia.Hardware.Olympus.DeviceData.Enums.SetModeKind.Storage)
            {
                this.keepData.deviceMode = (uint)DeviceModeKind.HasStorageFunction;
                this.keepData.supportChangeMode = (uint)ChangeModeKind.Storage;
            }
            else if (this.dmDeviceInterface.Mode == (uint)Drabetia.Hardware.Olympus.DeviceData.Enums.SetModeKind.HIDAudio)
            {
                this.keepData.deviceMode = (uint)(DeviceModeKind.HasHidFunction | DeviceModeKind.AudiolFunction);
                this.keepData.supportChangeMode = (uint)ChangeModeKind.HID;
            }
            else if (this.dmDeviceInterface.Mode == (uint)Drabetia.Hardware.Olympus.DeviceData.Enums.SetModeKind.Composite)
            {
                // Composite sets a raw 4 rather than a DeviceModeKind combination.
                this.keepData.deviceMode = 4u;
                this.keepData.supportChangeMode = (uint)ChangeModeKind.Composite;
            }
            else if (this.dmDeviceInterface.Mode == (uint)Drabetia.Hardware.Olympus.DeviceData.Enums.SetModeKind.USBMassStorage)
            {
                // USBMassStorage reports every function flag at once.
                this.keepData.deviceMode = (uint)(DeviceModeKind.HasStorageFunction | DeviceModeKind.HasHidFunction | DeviceModeKind.HasCompositeFunction | DeviceModeKind.AudiolFunction);
                this.keepData.supportChangeMode = (uint)ChangeModeKind.USBMassStorage;
            }
            else
            {
                // An unknown mode caches 0. With 0, the notify-mode test in OnButtonEventNotify
                // never passes, so no button events are forwarded.
                this.keepData.deviceMode = 0;
            }

        }

        /// <summary>
        /// Must run after SetCoreKeepData. It depends on deviceMode and on the storage and HID
        /// classes already existing.
        /// </summary>
        private void SetModeKeepData()
        {
            if (this.keepData == null)
            {
                return;
            }

            // 000113: NGS3非対応機種でファイルが作れない場合がある-2部:出力モードがODIの場合は全てのODI「出力モードからストレージを選択」可能に
            if (this.keepData.deviceType == default(DeviceTypeKind))
            {
                if (this.storageDev != null && this.storageDev.odiDev != null)
                {
                    this.keepData.deviceType = DeviceTypeKind.OlympusODI;
                }
                if ((this.keepData.deviceMode & 6u) > 0)
                {
                    this.keepData.deviceType = DeviceTypeKind.OlympusODI;
                }
            }
            // model name keep
            this.keepData.modelName = GetModelName();
            // authorID keep
            string authorID = GetAuthorID();
            // An empty result, for example while mode-changing or when no interface answers, keeps
            // the previous cached author ID instead of blanking it.
            if (authorID != "")
            {
                // no mode change && state is published,authorID keep
                this.keepData.authorID = authorID;
            }
            // only ODI is OK Start　49:Get the ProductID
            if (this.keepData.deviceType == DeviceTypeKind.OlympusODI)
                KeepOlympusDeviceData();
            // End 49
        }
        /// <summary>
        /// Fills supportChangeMode and the two product IDs for ODI devices. The recorder's own core
        /// info takes priority over the supportMode flags.
        /// </summary>
        private void KeepOlympusDeviceData()
        {
            //Define Const CompositeMode
            uint compositeMode = 7u;

            // Bit 8 wins over the composite check. A device with both gets Storage plus
            // USBMassStorage, not Storage plus HID.
            if ((this.keepData.supportMode & 8u) > 0) // support UsbMassStorage Mode
            {
                this.keepData.supportChangeMode = (uint)(ChangeModeKind.Storage | ChangeModeKind.USBMassStorage);
            }
            else if ((this.keepData.supportMode & compositeMode) == compositeMode) // support Eikon
            {
                this.keepData.supportChangeMode = (uint)(ChangeModeKind.Storage | ChangeModeKind.HID);
            }

            //Odi
            bool getRecorderCoreInfo = false;
            if (this.storageDev != null && this.storageDev.odiDev != null)
            {
                // odi interface, RecorderCoreInfo update
                // RecorderCoreInfo create
                if (this.storageDev.odiDev.recorderInfo != null)
                {
                    Drabetia.Hardware.Olympus.Device.RecorderCoreInfo recorderCoreInfo = null;
                    ResultCode retVal = this.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out recorderCoreInfo);
                    if (retVal == ResultCode.Success)
                    {
                        // product id keep
                        this.keepData.productID1 = recorderCoreInfo.productIDMain;
                        this.keepData.productID2 = recorderCoreInfo.productIDSub;
                        this.keepData.saveButton = recorderCoreInfo.saveButton;
                        // supportUSB overrides the mode list only when it is neither 0 nor 64250.
                        // Otherwise the value from supportMode stays.
                        if (recorderCoreInfo.supportUSB != 64250
                            && recorderCoreInfo.supportUSB != 0)
                        {
                            this.keepData.supportChangeMode = recorderCoreInfo.supportUSB;
                        }
                        getRecorderCoreInfo = true;
                    }
                }
            } 
            // This fallback is used when the recorder info is not reachable: the single USB
            // product ID is copied into the slot for the active interface.
            if(!getRecorderCoreInfo)
            {
                // Eikon support ( Composite or Device Recording )
                if ((this.keepData.deviceMode & ((uint)DeviceModeKind.HasHidFunction)) == ((uint)DeviceModeKind.HasHidFunction)
                    && this.hidDev != null)
                {
                    // because OLYMPUS own modification
                    // driver of winusb, product field is stored not with the pID of storage, but the pID of directrec
                    this.keepData.productID2 = this.keepData.productID;
                    return;
                }

                // Storage support (Standard or USB Mass Storage)
                if ((this.keepData.deviceMode & ((uint)DeviceModeKind.HasStorageFunction)) == ((uint)DeviceModeKind.HasStorageFunction)
                    && this.storageDev != null)
                {
                    this.keepData.productID1 = this.keepData.productID;
                }
            }
        }
        /*****************************************************************************
        * Function    : void CreateStorageClass(void)
        * Description : create Storage Class
        * Arguments   : void
        * Return      : none
        ******************************************************************************/
        private void CreateStorageClass()
        {
            IntPtr ptr = new IntPtr();
            bool result = false;

            // DLL initialization
            // storage mode Interface acquision
            olydvmgr.IOLDMStorageOperation6 storageIF = null;
            // get odi interface
            result = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMStorageOperation6, out ptr);
            if (result && ptr != (System.IntPtr)0)
            {
                storageIF = (olydvmgr.IOLDMStorageOperation6)(System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ptr));
            }
            else
            {
                HardwareLogger.Debug("Was unable to get IOLDMStorageOperation6 Interface From API, interface is not supported by this device");
            }
            // get ecs dvr interface
            olydvmgr.IOLDMDVRConfiguration dvrIF = null;
            result = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMDVRConfiguration, out ptr);
            if (result && ptr != (System.IntPtr)0)
            {
                dvrIF = (olydvmgr.IOLDMDVRConfiguration)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ptr);
            }
            else
            {
                HardwareLogger.Debug("Was unable to get IID_IOLDMDVRConfiguration Interface From API, interface is not supported by this device");
            }

            if (storageIF != null && dvrIF != null)
            {
                // olydsinterface
                olydvmgr.IOLDMOlympusDeviceInfo olyInterface = null; //                                                           default value setting
                try
                {
                    // olydsinterface(DLLから呼ばれることがあるため)
                    dvrIF.QueryOlympusDeviceInfo(out olyInterface);
                }
                catch (Exception e)
                {
                    HardwareLogger.Error("Error creating CreateStorageClass", e);
                    olyInterface = null;
                }
                this.storageDevClass = new StorageDevice(storageIF, dvrIF, olyInterface);
                // Author ID changes reported by storage update the cache through OnChangeAuthorID.
                storageDev.AuthorIDChangeNotify += new StorageDevice.DelegateAuthorIDChangeNotify(OnChangeAuthorID);               
            }
        }

        /*****************************************************************************
        * Function    : void CreateHIDClass(void)
        * Description : create HID Class
        * Arguments   : void
        * Return      : none
        ******************************************************************************/
        private void CreateHIDClass()
        {
            IntPtr ptr = IntPtr.Zero;
            bool result = false;

            // DLL initialization
            // HID operation Interface acquision
            olydvmgr.IOLDMHIDOperation hidIF = null;
            // get odihid interface
            result = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMHIDOperation, out ptr);
            if (result && ptr != (System.IntPtr)0)
            {
                hidIF = (olydvmgr.IOLDMHIDOperation)(System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ptr));
            }
            else
            {
                HardwareLogger.Debug("Was unable to get IID_IOLDMHIDOperation Interface From API, interface is not supported by this device");
            }

            if (hidIF != null)
            {
                // get directrec interface
                olydvmgr.IOLDMDirectrecConfiguration2 directrecIF = null;
                result = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMDirectrecConfiguration2, out ptr);
                if (result && ptr != (System.IntPtr)0)
                {
                    directrecIF = (olydvmgr.IOLDMDirectrecConfiguration2)(System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ptr));
                }
                else
                {
                    HardwareLogger.Debug("Was unable to get IID_IOLDMDirectrecConfiguration2 Interface From API, interface is not supported by this device");
                }
                // HID operation Interface acquision
                this.hidDevClass = new HIDDevice(hidIF, directrecIF);
                if (this.hidDevClass != null)
                {
                    this.hidDevClass.AuthorIDChangeNotify += new HIDDevice.DelegateAuthorIDChangeNotify(OnChangeAuthorID);
                }
            }

            // The button handler is attached separately from creation. Each rebuild produces a new
            // HIDDevice, so the handler is attached once per instance.
            if (this.hidDev != null)
            {
                this.hidDev.ButtonEventNotify += new HIDDevice.DelegateButtonEventNotification(OnButtonEventNotify);
            }

        }
        /*****************************************************************************
        * Function    : CreateAudioClass( void ) 
        * Description : create audioControl Class
        * Arguments   : void
        * Return      : none
        ******************************************************************************/
        private void CreateAudioClass()
        {
            // DLL初期化
            IntPtr ptr = (System.IntPtr)0;
            bool result = false;
            // Audio操作I/Fを取得
            olydvmgr.IOLDMAudioControl2 audioIF = null;
            result = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMAudioControl2, out ptr);
            if (result && ptr != (System.IntPtr)0)
            {
                audioIF = (olydvmgr.IOLDMAudioControl2)(System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ptr));
            }
            else
            {
                HardwareLogger.Debug("Was unable to get IID_IOLDMAudioControl2 Interface From API, interface is not supported by this device");
            }
            if (audioIF != null)
            {
                // create audio class
                this.audioDevClass = new AudioDevice(audioIF, this.keepData.deviceType);
            }
        }
        /*****************************************************************************
        * Function    : GetInterfaceFromSDK(Guid id, out IntPtr ptr)
        * Description : COM関数I/Fを取得する
        * Arguments   : id
        *              ptr
        * Return      : true :Success
        *              false:Failure
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
        {
            ptr = (System.IntPtr)0;
            if (this.dmDeviceInterface == null)
            {
                return false;
            }
            try
            {
                this.dmDeviceInterface.QueryFunctionInterface(ref id, out ptr);
                if (ptr == (System.IntPtr)0)
                {
                    return false;
                }
            }
            catch (InvalidCastException)
            {
                ptr = (System.IntPtr)0;
                HardwareLogger.Debug("Was unable to get Interface " + id.ToString() + " From API for this device");
                return false;
            }
            catch (Exception e)
            {
                ptr = (System.IntPtr)0;
                HardwareLogger.Error("Error getting Interface " + id.ToString() + " From API for this device", e);
                return false;
            }
            return true;
        }
        /*****************************************************************************
        * Function    : GetModelName(void)
        * Description : モデル名称(例:DVRbhjrme)をデバイスから取得する
        * Arguments   : void
        * Return      : モデル名称
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        private string GetModelName()
        {
            string retStr = "";

            // check OK.State is published 
            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return retStr;
            }
            // get ecs information in case of odi
            if (this.keepData.deviceType == DeviceTypeKind.OlympusODI
                && this.storageDev != null && this.storageDev.odiDev != null
                && this.storageDev.odiDev.recorderInfo != null)
            {
                string getName = "";
                Drabetia.Hardware.Olympus.DeviceData.Enums.ResultCode retVal = this.storageDev.odiDev.recorderInfo.GetModelName(out getName);
                if (retVal == ResultCode.Success)
                {
                    retStr = getName;
                }
            }
            // Falls back to the USB product string when the ODI recorder info gives nothing.
            if (retStr == "" && dmDeviceInterface != null && dmDeviceInterface.Product != null)
            {
                retStr = dmDeviceInterface.Product;
                if (retStr != null)
                {
                    // cut off the last blank
                    retStr = retStr.TrimEnd(null);
                }
                else
                {
                    retStr = "";
                }
            }
            // cut off the last blank
            retStr = retStr.TrimEnd(null);

            return retStr;
        }
        /*****************************************************************************
        * Function    : GetAuthorID(void)
        * Description : authorIDをデバイスから取得する
        * Arguments   : void
        * Return      : authorID
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        private string GetAuthorID()
        {
            string retStr = "";
            string getAID = "";
            ResultCode retVal = ResultCode.Error;
            // State check published
            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return retStr;
            }
            // 000113: NGS3非対応機種でファイルが作れない場合がある-2 Make「output mode ODI selects storage from」possible for all ODI 
            if (this.keepData.deviceType == DeviceTypeKind.OlympusODI
                || this.keepData.deviceType == default(DeviceTypeKind))
            {
                if (this.storageDev != null)
                {
                    retVal = this.storageDev.GetAuthorID(out getAID);                 
                    if (retVal == ResultCode.Success)
                    {
                        retStr = getAID;
                    }
                }
            }
            else if (this.keepData.deviceType == DeviceTypeKind.OlympusDirectrec
                && this.hidDev != null
                && this.hidDev.directrecDev != null)
            {
                retVal = this.hidDev.directrecDev.GetAuthorID(out getAID);
                if (retVal == ResultCode.Success)
                {
                    retStr = getAID;
                }
            }
            if (retStr != "")
            {
                retStr = retStr.TrimEnd(null);
            }
            return retStr;
        }
        /*****************************************************************************
        * Function    : SetAuthorIDToDevice(String authorID)
        * Description : デバイスにauthorID設定する
        * Arguments   : authorID
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        private ResultCode SetAuthorIDToDevice(string authorID, bool flush)
        {
            ResultCode retValue = ResultCode.Error;
            // argument check
            bool chkResult = CheckAuthorID(authorID);
            if (chkResult == false)
            {
                return ResultCode.ErrorInvalidArgument;
            }
            // State check published
            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return ResultCode.Error;
            }
            // 000113: NGS3非対応機種でファイルが作れない場合がある-2 Make「output mode ODI selects storage from」possible for all ODI 
            if (this.keepData.deviceType == DeviceTypeKind.OlympusODI
                || this.keepData.deviceType == default(DeviceTypeKind))
            {
                if (this.storageDev != null)
                {
                    retValue = this.storageDev.SetAuthorID(authorID, flush);                    
                }
            }
            else if (this.keepData.deviceType == DeviceTypeKind.OlympusDirectrec)
            {
                if (this.hidDev != null
                    && this.hidDev.directrecDev != null)
                {
                    retValue = this.hidDev.directrecDev.SetAuthorID(authorID);
                }
            }
            else
            {
                retValue = ResultCode.ErrorNoSupport;
            }
            return retValue;
        }

        /// <summary>
        /// Same rule as the single-argument form, with a caller-supplied limit. The length is
        /// counted in bytes of the system default code page, not in characters.
        /// </summary>
        public static Boolean CheckAuthorID(String authorID, int maxLength)
        {
            if (authorID == null)
            {
                return false;
            }
            Byte[] bytes = Encoding.Default.GetBytes(authorID);
            if (bytes.Length == 0 || bytes.Length > maxLength)
            { return false; }
            return true;
        }
        /*****************************************************************************
        * Function    : CheckAuthorID(String authorID)
        * Description : auhorIDチェック
        * Arguments   : authorID
        * Return      : auhorIDチェック結果
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public static Boolean CheckAuthorID(String authorID)
        {
            if (authorID == null)
            {
                return false;
            }
            // Byte count in the default ANSI code page. On a single-byte code page 16 characters
            // fit, and on a double-byte one a string of wide characters may fail at 9.
            Byte[] bytes = Encoding.Default.GetBytes(authorID);
            if (bytes.Length == 0 || bytes.Length > AUTHORID_MAX_LEN)
            { return false; }
            return true;
        }
        #endregion

        #region mOLyDS_method
        //****************************************************************** public
        // ***************************************************************** public
        /*****************************************************************************
        * Function    : GetODIStorageProductID( void )
        * Description : IOLyDevice Interface GetODIStorageProductID method
        *              ODI product IDパラメータの取得
        * Arguments   : void
        * Return      : productID
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public uint GetODIStorageProductID()
        {
            return this.keepData.productID1;
        }

        /*****************************************************************************
        * Function    : GetODIHIDProductID()
        * Description : get odi hid product IDパラメータの取得
        * Arguments   : none
        * Return      : productID
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public uint GetODIHIDProductID()
        {
            return this.keepData.productID2;
        }
        /*****************************************************************************
        * Function    : GetVenderID()
        * Description : vender ID parameter get
        * Arguments   : none
        * Return      : venderID
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public uint GetVenderID()
        {
            return this.keepData.venderID;
        }
        /*****************************************************************************
        * Function    : GetDeviceHandle()
        * Description : device handle parameter get
        * Arguments   : none
        * Return      : deviceHandle
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public uint GetDeviceHandle()
        {
            return this.keepData.deviceHandle;
        }
        /*****************************************************************************
        * Function    : SetButtonEventControl( bool sendEvent, uint sendMode)
        * Description : 処理状態に関係なく、デバイス上のボタン操作イベント通知可否を制御する。
        * Arguments   : sendEvent ボタン操作イベント通知可否
        *              sendMode    ボタン操作イベント送信制御モード
        * Return      : void
        * Note        : none
        ******************************************************************************/
        public void SetButtonEventControl(bool sendEvent, uint sendMode)
        {
            // The bit 16 test here, when matched, removes the ModeChanging flag from the mask.
            this.keepData.buttonNotify = sendEvent;
            this.keepData.buttonNotifyMode = sendMode;
            if ((this.keepData.buttonNotifyMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                this.keepData.buttonNotifyMode &= ~((uint)DeviceModeKind.ModeChanging);
            }
        }
        /*****************************************************************************
        * Function    : GetSupportSetMode(out uint supportSetMode)
        * Description : デバイスのサポートしている切替可能モード情報の取得
        * Arguments   : supportSetMode
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetSupportSetMode(out UInt32 supportSetMode)
        {
            supportSetMode = this.keepData.supportChangeMode;
            return ResultCode.Success;
        }
        /*****************************************************************************
        * Function    : GetSupportMode(out uint supportMode)
        * Description : デバイスの対応モードを取得(対応モードとは制御可能/不可に関わらず全モードを含む)
        * Arguments   : supportMode
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetSupportMode(out UInt32 supportMode)
        {
            supportMode = this.keepData.supportMode;
            return ResultCode.Success;
        }
        /*****************************************************************************
        * Function    : GetMode(out uint deviceMode)
        * Description : デバイスのデバイスモード取得
        * Arguments   : deviceMode
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetMode(out UInt32 deviceMode)
        {
            deviceMode = this.keepData.deviceMode;
            return ResultCode.Success;
        }
        /*****************************************************************************
        * Function    : SetMode(uint deviceMode)
        * Description : デバイスに対するデバイスモード設定
        * Arguments   : deviceMode
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode SetMode(SetModeKind deviceMode)
        {
            // dssプレイヤーの場合はモード変更不可
            if (this.keepData.deviceType != DeviceTypeKind.OlympusODI)
            {
                return ResultCode.ErrorNoSupport;
            }
            // State check published
            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return ResultCode.ErrorModeChanging;
            }
            // check response for mode
            if (deviceMode == SetModeKind.Storage)
            {
               // The requested mode is checked against supportChangeMode, which
               // KeepOlympusDeviceData may have replaced with the recorder's supportUSB value.
               if ((this.keepData.supportChangeMode & (uint)DeviceModeKind.HasStorageFunction) == 0)
                {// compatible mode check
                    return ResultCode.ErrorInvalidArgument;
                }
            }
            else if (deviceMode == SetModeKind.HIDAudio)
            {
                if ((this.keepData.supportChangeMode & 2u) == 0)
                {// compatible mode check
                    return ResultCode.ErrorInvalidArgument;
                }
            }
            else if (deviceMode == SetModeKind.Composite)
            {
                if ((this.keepData.supportChangeMode & ((uint)DeviceModeKind.HasCompositeFunction)) == 0)
                {// compatible mode check
                    return ResultCode.ErrorInvalidArgument;
                }
            }
            else
            {
                return ResultCode.ErrorInvalidArgument;
            }
            if (this.dmDeviceInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            // init for mode change
            if (this.storageDevClass != null)
            {
                this.storageDevClass.Dispose();
                this.storageDevClass = null;
            }
            if (this.hidDevClass != null)
            {
                this.hidDevClass.Dispose();
                this.hidDevClass = null;
            }
            if (this.audioDevClass != null)
            {
                this.audioDevClass.Dispose();
                this.audioDevClass = null;
            }

            // mode change method call
            this.dmDeviceInterface.Mode = (uint)deviceMode;
            //button operation status of recording
            //  because it is necessary to prohibit send, change to ModeChanging state
            this.keepData.deviceMode |= ((uint)DeviceModeKind.ModeChanging);
            return ResultCode.Success;

        }
        /*****************************************************************************
        * Function    : GetModelName (out string name)
        * Description : モデル名称(例:DVRbhjrme)を取得する
        * Arguments   : void
        * Return      : モデル名称
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetModelName(out string name)
        {
            name = GetModelName();

            if (name == "")
            {
                name = this.keepData.modelName;
            }
            return ResultCode.Success;
        }
        /*****************************************************************************
        * Function    : GetAuthorID(out string authorIDString)
        * Description : get author id
        * Arguments   : authorIDString
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetAuthorID(out string authorIDString)
        {
            // update hold information for having volume label changed in case of storage
            string getID = GetAuthorID();

            if (getID != this.keepData.authorID && getID != "")
            {
                // no mode change && state is published,authorID keep
                this.keepData.authorID = getID;
            }

            // keep information
            authorIDString = this.keepData.authorID;

            return ResultCode.Success;
        }
        /*****************************************************************************
        * Function    : SetAuthorID(string authorIDString)
        * Description : set author id to the device
        * Arguments   : authorIDString
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode SetAuthorID(string authorIDString)
        {
            // State check published
            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return ResultCode.ErrorModeChanging;
            }
            // authorId set to device
            ResultCode retVal = SetAuthorIDToDevice(authorIDString, true);
            if (retVal == ResultCode.Success)
            {
                // cache update
                this.keepData.authorID = authorIDString;
            }

            return retVal;
        }
        /*****************************************************************************
        * Function    : GetButtonType(out ButtonType type)
        * Description : デバイスから使用しているプッシュボタンのタイプを取得
        * Arguments   : type  ボタンの種類
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetButtonType(out ButtonType type)
        {
            type = ButtonType.UnKnown;

            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return ResultCode.ErrorModeChanging;
            }

            // HID is asked first. ODI recorder info is tried only when HID gives UnKnown, and a
            // result still UnKnown maps to Error.
            type = GetButtonType();

            if (type == ButtonType.UnKnown)
            {
                return ResultCode.Error;
            }
            else
            {
                return ResultCode.Success;
            }

        }

        /*****************************************************************************
        * Function    : GetButtonType()
        * Description : デバイスから使用しているプッシュボタンのタイプを取得
        * Arguments   : none
        * Return      : ボタン種別情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        private ButtonType GetButtonType()
        {
            ButtonType retValue = ButtonType.UnKnown;

            // acquire by HID interface
            if (this.hidDev != null)
            {
                HIDOperation pHIDOpe = null;
                ResultCode retVal = hidDev.GetHIDOperation(out pHIDOpe);
                if (retVal == ResultCode.Success)
                {
                    retValue = pHIDOpe.buttonType;
                }
            }
            // reacquire through ODI-I/F if it cannot be acquired
            if (retValue == ButtonType.UnKnown
                && this.keepData.deviceType == DeviceTypeKind.OlympusODI
                && storageDev != null && storageDev.odiDev != null
                && storageDev.odiDev.recorderInfo != null)
            {
                RecorderCoreInfo pRecCore = null;
                ResultCode retVal = storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out pRecCore);
                if (retVal == ResultCode.Success)
                {
                    retValue = pRecCore.buttonType;
                }
            }
            return retValue;
        }
        /*****************************************************************************
        * Function    : GetType(out uint type)
        * Description : デバイスのデバイス種別取得
        * Arguments   : type
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetType(out DeviceTypeKind type)
        {
            type = this.keepData.deviceType;
            return ResultCode.Success;
        }
        /*****************************************************************************
        * Function    : GetDeviceInformation(out DeviceInfo devInfo)
        * Description : 当クラスから取得できるデバイス情報を取得
        * Arguments   : devInfo 情報格納用ポインタ
        * Return      : エラー情報
        * Common resources : none
        * Note        : none
        ******************************************************************************/
        public ResultCode GetDeviceInformation(out DeviceInfo devInfo)
        {
            devInfo = null;
            // If it is during the mode change, then return Error
            if ((this.keepData.deviceMode & (uint)DeviceModeKind.ModeChanging) > 0)
            {
                return ResultCode.ErrorModeChanging;
            }
            // return error if there is no information
            if (dmDeviceInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            //cache update
            devInfo = new DeviceInfo();
            // update cache for mode change
            devInfo.manufacture = dmDeviceInterface.Manufacture;
            if (dmDeviceInterface.Product != null)
            {
                devInfo.product = dmDeviceInterface.Product;
                if (devInfo.product != null)
                {
                    //cut off the last blank
                    devInfo.product = devInfo.product.TrimEnd(null);
                }
                else
                {
                    devInfo.product = "";
                }
            }
            else
            {
                devInfo.product = "";
            }
            devInfo.venderID = this.dmDeviceInterface.VenderID;
            devInfo.productID = this.dmDeviceInterface.ProductID;
            devInfo.serialNumber = this.dmDeviceInterface.SerialNumber;
            devInfo.version = this.dmDeviceInterface.Version;
            devInfo.status = (DeviceStatus)((int)this.dmDeviceInterface.Status);
            // set device handle
            devInfo.deviceHandle = this.dmDeviceInterface.DeviceHandle;
            return ResultCode.Success;
        }

        /// <summary>
        /// Gets the save button indicator of the device.
        /// </summary>
        /// <returns>Save button indicator</returns>
        public SaveButton GetSaveButton()
        {
            
            return keepData.saveButton;
        }
        #endregion //mOLyDS_method

        #region mOLyDS_Notification
        /// <summary>
        /// Change Device Setting call back handler delegate
        /// </summary>
        /// <param name="sender">sender Object</param>
        /// <param name="e">ChangeDeviceSettingEventArgs</param>
        public delegate void DelegateChangeDeviceSetting(object sender, ChangeDeviceSettingEventArgs e);

        /// <summary>
        /// An event that can be fired when notifying configuration changes
        /// </summary>
        public event DelegateChangeDeviceSetting ChangeDeviceSetting;

        /// <summary>
        /// Forwards a setting-change notice only when this device has the interface concerned. Some
        /// items refresh the cache before forwarding. Unknown large items pass straight through to
        /// subscribers.
        /// </summary>
        public void NotificationChangeDeviceSetting(
            DeviceSettingChangeLargeItem changeLargeItem,
            UInt16 changeSmallItem)
        {
            switch (changeLargeItem)
            {
                case DeviceSettingChangeLargeItem.ChangeDVR:
                    // Judged whether there is no dvrInterface because the device class does not have information required for CS Ith 
                    if (this.storageDev == null)
                    {
                        return;
                    }
                    DeviceSettingChangeDVRItem dvrItem = (DeviceSettingChangeDVRItem)changeSmallItem;
                    // Changes to these DVR items are absorbed and never raised.
                    if (dvrItem == DeviceSettingChangeDVRItem.RecorderCoreInfo
                        || dvrItem == DeviceSettingChangeDVRItem.DisplaySupportInfo
                        || dvrItem == DeviceSettingChangeDVRItem.PlaybackSupportInfo
                        || dvrItem == DeviceSettingChangeDVRItem.RecordSupportInfo
                        || dvrItem == DeviceSettingChangeDVRItem.RecordVoiceGuidance
                        || dvrItem == DeviceSettingChangeDVRItem.RecordIconData)
                    {
                        // these items are not notified
                        return;
                    }
                    else if (dvrItem == DeviceSettingChangeDVRItem.GeneralMenuInfo)
                    {// ライティングオプションSerialNumber problem is responded to
                        // Refreshed before forwarding so handlers read the new ID. An empty read
                        // blanks the cache here, unlike in SetModeKeepData.
                        keepData.authorID = this.GetAuthorID();
                    }
                    break;
                case DeviceSettingChangeLargeItem.ChangeStorage:
                    // Judged whether there is no storageInterface because the device class does not have information required for CS Ith 
                    if (this.storageDev == null)
                    {
                        return;
                    }
                    break;
                case DeviceSettingChangeLargeItem.ChangeHID:
                    // Judged whether there is no hidInterface because the device class does not have information required for CS Ith 
                    if (this.hidDev == null)
                    {
                        return;
                    }
                    break;
                case DeviceSettingChangeLargeItem.ChangeDirectrec:
                    // passes since there is none if not the product specified
                    if (this.keepData.deviceType != DeviceTypeKind.OlympusDirectrec)
                    {
                        return;
                    }
                    DeviceSettingChangeDirectrecItem direcRecItem = (DeviceSettingChangeDirectrecItem)changeSmallItem;
                    // cache value update when change in product name is
                    if (direcRecItem == DeviceSettingChangeDirectrecItem.ProductName)
                    {
                        // update cache for mode change
                        if (dmDeviceInterface != null && dmDeviceInterface.Product != null)
                        {
                            this.keepData.productName = dmDeviceInterface.Product;
                            if (this.keepData.productName != null)
                            {
                                //cut off the last blank
                                this.keepData.productName = this.keepData.productName.TrimEnd(null);
                            }
                            else
                            {
                                this.keepData.productName = "";
                            }
                            // After a Directrec product name change the model name follows the
                            // product name.
                            this.keepData.modelName = this.keepData.productName;
                        }
                    }
                    else if (direcRecItem == DeviceSettingChangeDirectrecItem.UserID)
                    {// cache value update when change in author ID is
                        this.keepData.authorID = GetAuthorID();
                    }
                    break;
                case DeviceSettingChangeLargeItem.ChangeAudioControl:
                    // passes since audioInterface-less in case of composite mode
                    if (this.audioDev == null)
                    {
                        return;
                    }
                    break;
            }
            if (ChangeDeviceSetting != null)
            {
                ChangeDeviceSettingEventArgs e = new Device.ChangeDeviceSettingEventArgs(changeLargeItem, changeSmallItem);
                ChangeDeviceSetting(this, e);
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// The operation classes are disposed before the COM interface they were queried from is
        /// released. The COM object is released once and the field is cleared, so a second Dispose
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.hidDevClass != null)
            {
                this.hidDevClass.Dispose();
                this.hidDevClass = null;
            }
            if (this.storageDevClass != null)
            {
                this.storageDevClass.Dispose();
                this.storageDevClass = null;
            }
            if (this.audioDevClass != null)
            {
                this.audioDevClass.Dispose();
                this.audioDevClass = null;
            }
            // release ComInterface
            if (this.dmDeviceInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.dmDeviceInterface);
                this.dmDeviceInterface = null;
            }
        }
        #endregion

        #region mOLyDS_dllClass
        //***************************************************************************
        // Mode Change Notify event arg class
        public class ModeChangeEventArgs : System.EventArgs
        {
            private uint nowMode;

            public ModeChangeEventArgs(uint mode)
            {
                this.nowMode = mode;
            }

            public uint deviceMode
            {
                get
                {
                    return nowMode;
                }
            }
        }

        public class ChangeDeviceSettingEventArgs : System.EventArgs
        {
            private DeviceSettingChangeLargeItem largeItem;
            private UInt16 smallItem;

            public ChangeDeviceSettingEventArgs( DeviceSettingChangeLargeItem changeLargeItem, UInt16 changeSmallItem)
            {
                this.largeItem = changeLargeItem;
                this.smallItem = changeSmallItem;
            }
            public DeviceSettingChangeLargeItem changeLargeItem
            {
                get
                {
                    return largeItem;
                }
            }
            public UInt16 changeSmallItem
            {
                get
                {
                    return smallItem;
                }
            }
        }



        //***************************************************************************
        // collection class of private parameter which device info has
        private class KeepDataClass
        {
            #region mOLyDS_field
            // devicehandle
            public uint deviceHandle;
            // product name
            public string productName = "";
            // model name
            public string modelName = "";
            // vender id
            public uint venderID;
            // product id 
            public uint productID;
            // product id( storage interface )
            public uint productID1;
            // product id( hid interface )
            public uint productID2;
            // support mode
            public uint supportMode;
            // device mode
            public uint deviceMode;
            // support change mode
            public uint supportChangeMode;
            // device type
            public DeviceTypeKind deviceType;
            // author id
            public string authorID = "";
            // button operation notification flag
            public bool buttonNotify = true;
            // button operation notification mode
            public uint buttonNotifyMode = 14u;

            /// <summary>
            /// Stays at this default unless ODI recorder core info is read successfully.
            /// </summary>
            public SaveButton saveButton = SaveButton.NewOrFolder;
            #endregion //mOLyDS_field
        }
        #endregion

    }
}
