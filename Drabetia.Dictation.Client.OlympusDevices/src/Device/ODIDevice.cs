using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// This class controls ODI device.
    /// </summary>
    public class ODIDevice : IDisposable
    {
        //IOLDMOlympusDeviceInfo
        private olydvmgr.IOLDMOlympusDeviceInfo olympusDeviceInterface;

        //Recorder information and system information
        private RecorderInformation recorderInfoClass;
        /// <summary>
        /// Stays null when no device interface is given, as do recorderInfo and systemInfo.
        /// </summary>
        private SystemInformation systemInfoClass;

        //Definition of unsupport value;
        public const byte ODI_UNSUPPORT_BYTE_VALUE = 0xFA;
        /// <summary>
        /// Fields holding these sentinel values mean the recorder does not support that item, one
        /// per field width.
        /// </summary>
        public const ushort ODI_UNSUPPORT_USHORT_VALUE = 0xFAFA;
        public const uint ODI_UNSUPPORT_UINT_VALUE = 0xFAFAFAFA;

        #region ODIDevice explorer
        //----- ODIDevice explorer -----

        /// <summary>
        /// This property extracts instance of recorderInfo.
        /// </summary>
        public RecorderInformation recorderInfo
        {
            get
            {
                return this.recorderInfoClass;
            }
        }


        /// <summary>
        /// This property extracts instance of systemInfo.
        /// </summary>
        public SystemInformation systemInfo
        {
            get
            {
                return this.systemInfoClass;
            }
        }

        #endregion
        #region Constructors

        //----- Constructors -----

        /// <summary>
        /// Constructor. Called to initialize the ODIDevice class.
        /// </summary>
        /// <param name="olympusDeviceInfo">olympusDeviceInterface(IOLDMOlympusDeviceInfo interface) inputted </param>
        public ODIDevice(olydvmgr.IOLDMOlympusDeviceInfo olympusDeviceInfo)
        {
            //save IOLDMOlympusDeviceInfo interface
            olympusDeviceInterface = olympusDeviceInfo;

            //generate class of resultcode
            if (olympusDeviceInterface != null)
            {
                //generate recorder information class
                CreateRecorderInfo();

                //generate system information class
                CreateSystemInfo();
            }

            return;
        }

        /// <summary>
        /// generate recorder information class
        /// </summary>
        private void CreateRecorderInfo()
        {
            this.recorderInfoClass = new RecorderInformation(this.olympusDeviceInterface);
        }

        /// <summary>
        /// generate system information class
        /// </summary>
        private void CreateSystemInfo()
        {
            this.systemInfoClass = new SystemInformation(this.olympusDeviceInterface, this.recorderInfoClass);

            // Relays change events from SystemInformation so subscribers only need to listen on
            // ODIDevice.
            this.systemInfoClass.AuthorIDChangeNotify += new SystemInformation.DelegateAuthorIDChangeNotify(this.OnChangeAuthorID);
            this.systemInfoClass.ActiveMediaChangeNotify += new SystemInformation.DelegateChangeActiveMedia(this.OnChangeActiveMedia);

        }

        #endregion
        #region IOLDMOlympusDeviceInterface interface
        //----- IOLDMOlympusDeviceInfo interface -----

        /// <summary>
        /// Acquire each information interface of a recorder from IOLDMOlympusDeviceInfo interface.
        /// </summary>
        /// <param name="guid">It is the GUID which specifies each interface.</param>
        /// <param name="ptr">Acquired each information interface</param>
        /// <returns>Success : true/Failure(Each information interface is not acquired.) : false</returns>
        private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
        {
            //initialize variables
            ptr = IntPtr.Zero;

            //check future
            if (olympusDeviceInterface == null)
            {
                //device interface is not supported
                return false;
            }


            //acquire interface
            try
            {
                // A zero pointer with no exception means the recorder does not offer the requested
                // interface.
                olympusDeviceInterface.QueryODIInterface(ref id, out ptr);

                if (ptr == IntPtr.Zero)
                {
                    //Unsupport
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Reset so callers never receive a partly set pointer after a failure.
                ptr = IntPtr.Zero;
                return false;
            }

        }

        #endregion
        #region AuthorIDChange

        /// <summary>
        /// It requests change of AuthorID change to application software.
        /// </summary>
        public event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        /// <summary>
        /// This is the agent of a notice event of AuthorID change notification.
        /// </summary>
        /// <param name="directrecInfo">AuthorID information that exchanges.</param>
        public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

        /// <summary>
        /// This is a function for connecting with ODIDevice.AuthorIDChangeNotify in order to
        /// notify AuthorID in application the input field that can be directly applied at ODIDevice, when it is possible that AuthorID
        /// was changed because reset function of ODIDevice or SystemInformation.
        /// </summary>
        /// <param name="sender">Source of AutherId Change event.</param>
        /// <param name="e">AutherId Change event notice information.</param>
        private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
        {
            //cancel error
            if (this.AuthorIDChangeNotify != null)
            {
                this.AuthorIDChangeNotify(this, e);
            }
        }


        #endregion
        #region ActiveMediaChange

        /// <summary>
        /// Notify acriveMedia change event to interface.
        /// </summary>
        public event DelegateChangeActiveMedia ActiveMediaChangeNotify;

        /// <summary>
        /// This is the agent of a notice event of active medium change notification.
        /// </summary>
        /// <param name="sender">Source of button event.</param>
        /// <param name="e">Active medium information that exchanges.</param>
        public delegate void DelegateChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e);

        /// <summary>
        /// It is function to connect so that an active medium change event may be notified to application software from 
        ///   system information 3 interface.
        /// </summary>
        /// <param name="sender">Source of button event.</param>
        /// <param name="e">Active medium information that exchanges.</param>
        private void OnChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e)
        {
            //cancel error
            if (this.ActiveMediaChangeNotify != null)
            {
                this.ActiveMediaChangeNotify(this, e);
            }
        }

        #endregion

        #region ODIDevice methods
        //----- ODIDevice methods -----

        /// <summary>
        /// Initialization processing of all class information of recorder by DelegateAP that was input from an
        ///   application (Reset() of IOLDMOlympusDeviceInfo interface should be executed, otherwise an unexpected result may be obtained.)
        /// When it is not necessary  to return it on a recorder by change of AuthorID(function of StartDeviceInfoTransfer and DM_ResetOption), it is used.
        /// When an active medium is changed(DisableAutoSwitch, SelectMedia, Function to call Reset of System interface that is sub-method of SelectMedia), and the class must be initialized, it is used.
        /// </summary>
        /// <returns>Return code</returns>
        public ResultCode ResetAll()
        {
            //check future
            if (this.olympusDeviceInterface == null)
            {
                //device interface is not supported
                return ResultCode.ErrorNoData;
            }
            
            try
            {
                this.olympusDeviceInterface.Reset();
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }

            //In order to change AuthorID by ResetAll method, please receive event of AuthorChange.
            if (this.AuthorIDChangeNotify != null)
            {
                // An empty ID signals that the author may have changed without giving the new
                // value; receivers must read it again.
                AuthorIDChangeEventArgs eventArg = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, eventArg);
            }

            //In order to change ActiveMedia by ResetAll method, please receive event of ActiveMediaChangeNotify.
            if (this.ActiveMediaChangeNotify != null)
            {
                //Because ODIDevice is a method of member of systemInfo. You should get instance.
                MediaSetting media = MediaSetting.UnSupport;
                // If system information is missing, the event still fires with
                // MediaSetting.UnSupport.
                if (this.systemInfo != null && this.systemInfo.system3Info != null)
                {
                    this.systemInfo.system3Info.GetActiveMedia(out media);
                }

                ActiveMediaChangeEventArgs eventArgs = new ActiveMediaChangeEventArgs(media);

                this.ActiveMediaChangeNotify(this, eventArgs);
            }

            return ResultCode.Success;
        }
        #endregion
        #region IDisposable method
        //----- IDisposable method -----
        public void Dispose()
        {
            //Release of interface
            if (this.systemInfoClass != null)
            {
                // Sub-objects are disposed before the device interface they were built from is
                // released.
                this.systemInfoClass.Dispose();
                this.systemInfoClass = null;
            }
            if (this.recorderInfoClass != null)
            {
                this.recorderInfoClass.Dispose();
                this.recorderInfoClass = null;
            }
            if (this.olympusDeviceInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(olympusDeviceInterface);

                olympusDeviceInterface = null;
            }
        }
        #endregion
    }
}
