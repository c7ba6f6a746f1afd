using System;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Class to manage System Information of Olympus Digital voice recorder
    /// </summary>
    /// <remarks>
    /// Manages System Information depending on a recorder's firmware version.
    /// So, this class may have one or more sytem information class which is difference
    ///
    ///  System Information on a recorder is managed by two classes under OM-SDK Ver2.x
    ///     System Information(general item) and  Sorting Information
    /// and System Information on a recorder is managed by one class since Ver3.0.
    /// Therefore, managing system information class is not one but two.
    /// </remarks>
    public class SystemInformation : IDisposable
    {

        #region Methods and Constructers

        /// <summary>
        /// A constructor
        /// </summary>
        /// <param name="olympusInfo">olydvmgr.IOLDMOlympusDeviceInfo instance</param>
        /// <param name="recorderInformation">Class including information of device himsef as Serial No., Model No., Supported Function of this model, and Device Handle.</param>
        public SystemInformation(olydvmgr.IOLDMOlympusDeviceInfo olympusInfo, RecorderInformation recorderInformation)
        {
            olympusInterface = olympusInfo;
            recorderInformationClass = recorderInformation;
            // Both are attempted. Either one, both or neither may be created, depending on which
            // interfaces the recorder's SDK returns, so callers must null-check classicSystemInfo
            // and system3Info.
            CreateClassicSystemInfo();
            CreateSystem3Info();
        }

        /// <summary>
        /// Create instance to manage system information for version 2.x Firmware of Olympus Digital Voice Recorder.
        /// </summary>
        private void CreateClassicSystemInfo()
        {
            // Without the device interface nothing is created, and classicSystemInfo stays null.
            if (olympusInterface == null)
            {
                return;
            }

            IntPtr pUnknown = (IntPtr)0;
            bool Status = false;
            olydvmgr.IOLDMGeneralMenuInfo GeneralMenuInfo = null;
            Status = GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMGeneralMenuInfo, out pUnknown);
            // A false status or a zero pointer leaves the classic information unset instead of
            // throwing.
            if (Status && pUnknown != IntPtr.Zero)
            {
                GeneralMenuInfo = (olydvmgr.IOLDMGeneralMenuInfo)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pUnknown);
            }
            if (GeneralMenuInfo != null)
            {
                classicSystemInfoClass = new ClassicSystemInformation(olympusInterface, GeneralMenuInfo, recorderInformationClass);
            }
            /*=========Have ChangeAuthorIDNotify event=========*/
            if (classicSystemInfo != null)
            {
                // The property returns the field set just above, so the handler is attached only
                // when creation succeeded. Author ID changes are re-raised through this object.
                classicSystemInfo.AuthorIDChangeNotify += new ClassicSystemInformation.DelegateAuthorIDChangeNotify(OnChangeAuthorID);
            }

        }

        /// <summary>
        /// Creates instance to manage system information for version 3.x firmware of Olympus Digital Voice Recorder.
        /// </summary>
        private void CreateSystem3Info()
        {
            // Without the device interface nothing is created, and system3Info stays null.
            if (olympusInterface == null)
            {
                return;
            }
            IntPtr pUnknown = (IntPtr)0;
            bool Status = false;
            olydvmgr.IOLDMBasicGeneralSetting BasicGeneralSettingInfo = null;
            Status = GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMBasicGeneralSetting, out pUnknown);
            if (Status && pUnknown != IntPtr.Zero)
            {
                BasicGeneralSettingInfo = (olydvmgr.IOLDMBasicGeneralSetting)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pUnknown);
            }
            if (BasicGeneralSettingInfo != null)
            {
                // This is created independently of the classic information. A failure here does
                // not undo the classic instance.
                system3InfoClass = new SystemInformationSinceVer3(olympusInterface, BasicGeneralSettingInfo, recorderInformationClass);
            }
            /*=========Have ChangeAuthorIDNotify event=========*/
            if (system3Info != null)
            {
                system3Info.AuthorIDChangeNotify += new SystemInformationSinceVer3.DelegateAuthorIDChangeNotify(OnChangeAuthorID);
            }
            /*=========Have ActiveMediaChangeNotify event=========*/
            if (system3Info != null)
            {
                // Active media changes are hooked only for the version 3 settings. The classic
                // information has no such subscription here.
                system3Info.ActiveMediaChangeNotify += new SystemInformationSinceVer3.DelegateChangeActiveMedia(OnChangeActiveMedia);
            }

        }

        /// <summary>
        /// Gets the COM interface of Olympus SDK which is depend on input argument by warping SDK function.
        /// </summary>
        /// <param name="id">COM interface ID</param>
        /// <param name="ptr">Address of " IUnknown" object for requested COM object corresponded with Id</param>
        /// <returns>Success → true , Failed  → false</returns>
        private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
        {
            ptr = (IntPtr)0;

            if (olympusInterface == null)
            {
                return false;
            }

            try
            {
                // The SDK may report failure by throwing a COM exception or by leaving the pointer
                // zero. Both cases end as false.
                olympusInterface.QueryODIInterface(ref id, out ptr);
                if (ptr == (IntPtr)0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception )
            {
                // The pointer is reset so the out value is zero on every failure path.
                ptr = (IntPtr)0;
                return false;
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Returns instance to manage system information for version 2.x firmware of Olympus Digital Voice Recorder
        /// </summary>
        public ClassicSystemInformation classicSystemInfo
        {
            get
            {
                return classicSystemInfoClass;
            }
        }
        /// <summary>
        /// Returns instance to manage system information for version 3.x firmware of Olympus Digital Voice Recorder
        /// </summary>
        public SystemInformationSinceVer3 system3Info
        {
            get
            {
                return system3InfoClass;
            }
        }

        #endregion


        #region  Events and delegate

        /// <summary>
        /// A delegate that notifies author ID was changed
        /// </summary>
        /// <param name="sender">Object that occurs this event</param>
        /// <param name="e">Argumet of event</param>
        public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

        /// <summary>
        /// An event that notifies author ID was changed
        /// </summary>
        public event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;
        
        /// <summary>
        /// Notify author ID was changed
        /// </summary>
        /// <param name="sender">Object that occurs this event</param>
        /// <param name="e">Argumet of event</param>
        private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
        {
            // send an event to caller (UI)
            if (AuthorIDChangeNotify != null)
            {
                // The sender is replaced by this object, so subscribers see the SystemInformation
                // instance rather than the inner per-version class.
                AuthorIDChangeNotify(this, e);
            }
        }

        /// <summary>
        /// A delegate that notifies "active" state was changed.
        /// </summary>
        /// <param name="sender">Object that occurs this event</param>
        /// <param name="e">Argumet of event</param>
        public delegate void DelegateChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e);
        /// <summary>
        /// An event that notifies "active" state was changed.
        /// </summary>
        public event DelegateChangeActiveMedia ActiveMediaChangeNotify;
        /// <summary>
        /// Notify "active" state was changed to caller
        /// </summary>
        /// <param name="sender">Object that occurs this event</param>
        /// <param name="e">Argumet of event</param>
        private void OnChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e)
        {
            // send an event to caller (UI)
            if (ActiveMediaChangeNotify != null)
            {
                // The sender is replaced by this object here as well.
                ActiveMediaChangeNotify(this, e);
            }
        }

        #endregion


        #region IDisposable メンバ

        /// <summary>
        /// Disposes instances
        /// </summary>
        public void Dispose()
        {
            if (classicSystemInfoClass != null)
            {
                // Each field is set to null after disposing, so a second Dispose call does
                // nothing.
                classicSystemInfoClass.Dispose();
                classicSystemInfoClass = null;
            }

            if (system3InfoClass != null)
            {
                system3InfoClass.Dispose();
                system3InfoClass = null;
            }
        }

        #endregion

        #region member variables
        /// <summary>
        /// Instance to manage system information for version 2.x firmware of Olympus Digital Voice Recorder
        /// </summary>
        private ClassicSystemInformation classicSystemInfoClass;

        /// <summary>
        /// Instance to manage system information for version 3.x firmware of Olympus Digital Voice Recorder
        /// </summary>
        private SystemInformationSinceVer3 system3InfoClass;

        /// <summary>
        /// interface for Olympus SDK
        /// </summary>
        private olydvmgr.IOLDMOlympusDeviceInfo olympusInterface;

        /// <summary>
        /// Class of recorders identification
        /// </summary>
        /// <remarks>
        /// TargetClass manages models of recorders, serial number, feasible functions 
        /// and handle of recorder for controling device by SDK and user
        /// </remarks>
        private RecorderInformation recorderInformationClass;
        #endregion
    }
}
