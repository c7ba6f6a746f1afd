using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.Device;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// This class controls HID device.
    /// </summary>
    public class HIDDevice : IDisposable
    {
        //IOLDMHIDOperation interface and IOLDMDirectrecConfiguration2 interface
        private olydvmgr.IOLDMHIDOperation hidInterface;

        //Definition of Directrec class
        private DirectrecDevice directrecDevClass;

        //ButtonNotification class for advise interface
        private ButtonNotification buttonNotify;
        /// <summary>
        /// Holds the advise registration; it is overwritten on each re-Advise and used by Unadvise,
        /// so only one registration is tracked at a time.
        /// </summary>
        private uint cookieAdvise;

        /// <summary>
        /// The numeric values are passed to Advise as the notification kind and must match what the
        /// device manager expects.
        /// </summary>
        private enum AdviseKind
        {
            PhysicalEvent = 0,
            CustomizeEvent = 1,
        }

        #region HIDDevice explorer
        //----- HIDDevice explorer -----

        /// <summary>
        /// This property extracts instance of directrecDev.
        /// </summary>
        public DirectrecDevice directrecDev
        {
            get 
            {
                return this.directrecDevClass;
            }
        }
        #endregion
        #region ButtonEvent

        /// <summary>
        /// This is the agent of a button event notice event.
        /// </summary>
        /// <param name="sender">Source of button event.</param>
        /// <param name="e">Sent argument.</param>
        /// <remarks>
        /// An argument can be used because ButtonEventArgs.buttonID is a physics button of recorder.
        /// And ButtonEventArgs.pressType is the type of a press across on the map of button event.
        ///   pressType                   : Cooperation map
        ///   PressEvent_Start    (0)     : Whether button push began
        ///   PressEvent_Repeat   (1)     : Whether it is the repetition event of the push when it appears as continuation of the push whether it is single-track with the repetition of the push as for and for how long it continues to be automatically present with the push
        ///   PressEvent_End      (2)     : That is the push end of the Whether push
        ///   
        /// buttonID of ButtonNotifyEventArgs is value like the enumerated type HIDButtonID defined.
        ///   VOL_UP     (32)             : VOL+ key
        ///   VOL_DWON   (33)             : VOL- key
        /// </remarks>
        public delegate void DelegateButtonEventNotification(object sender, ButtonEventArgs e);

        /// <summary>
        /// It notifies a button event to application software.
        /// </summary>
        public event DelegateButtonEventNotification ButtonEventNotify;

        /// <summary>
        /// This is a function for connecting so that it may notify the application of a button event of ButtonNotification.
        /// </summary>
        /// <param name="sender">Source of button event.</param>
        /// <param name="e">Button event notice information.</param>
        private void OnButtonEventNotify(object sender, ButtonEventArgs e)
        {
            //cancel error
            if (this.ButtonEventNotify != null)
            {
                // Re-raised with this HIDDevice as sender so subscribers see the wrapper, not the
                // inner notifier.
                this.ButtonEventNotify(this, e);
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
        /// <param name="sender">Source of AutherId Change event.</param>
        /// <param name="e">AutherId Change event notice information.</param>
        public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

        /// <summary>
        /// This is a function for connecting with DirectrecConfiguration.AuthorIDChangeNotify in order to
        /// notify AuthorID in the input field directly apply program, when it is possible that AuthorID
        /// was changed because the button was pressed.
        /// </summary>
        /// <param name="hidInfo">AuthorID information that exchanges.</param>
        private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
        {
            //cancel error
            if (this.AuthorIDChangeNotify != null)
            {
                // Re-raised with this HIDDevice as sender.
                this.AuthorIDChangeNotify(this, e);
            }
        }

        #endregion
        #region Constructors

        //----- Constructors -----
        /// <summary>
        /// Constructor. Called to initialize the HIDDevice class.
        /// </summary>
        /// <param name="hidInfo">IOLDMHIDOperation interface inputted</param>
        public HIDDevice(olydvmgr.IOLDMHIDOperation hidInfo, olydvmgr.IOLDMDirectrecConfiguration2 directrecInfo)
        {
            //save IOLDMHIDOperation interface and IOLDMDirectrecConfiguration2 interface
            hidInterface = hidInfo;
            // The Directrec wrapper exists only when both interfaces are present; otherwise
            // directrecDev stays null and callers must check it.
            if (this.hidInterface != null && directrecInfo != null) 
            {
                this.directrecDevClass = new DirectrecDevice(directrecInfo);
                this.directrecDevClass.AuthorIDChangeNotify += new DirectrecDevice.DelegateAuthorIDChangeNotify(this.OnChangeAuthorID);
            }

            //For ButtonEventNotification from recorder
            this.buttonNotify = new ButtonNotification();
            this.buttonNotify.ButtonEventNotify += new ButtonNotification.DelegateButtonEventNotification(this.OnButtonEventNotify);
            try
            {
                if (hidInterface != null)
                {
                    // Registers for physical button events by default; a failure is swallowed so
                    // construction still succeeds without button notifications.
                    hidInterface.Advise(buttonNotify, out cookieAdvise, (uint)HIDDevice.AdviseKind.PhysicalEvent);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        #region Destructors

        /// <summary>
        /// Unadvise must run before the COM release, since the cookie belongs to the interface
        /// being released; an Unadvise failure does not stop the release.
        /// </summary>
        private void ReleaseProcess()
        {
            //Release of IOLDMHIDOperation interface and IOLDMDirectrecConfiguration2 interface
            if (hidInterface != null)
            {
                //Cancel button notification from recorder
                if (this.buttonNotify != null)
                {
                    try
                    {
                        this.hidInterface.Unadvise(this.cookieAdvise);
                    }
                    catch (Exception)
                    {
                    }
                }

                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(hidInterface);

                hidInterface = null;
            }
        }

        #endregion

        #region HIDDevice methods
        //----- HIDDevice methods -----

        /// <summary>
        /// ButtonType can be acquired from the recorder.
        /// </summary>
        /// <param name="hidOpeInfo">Acquired acquiring information</param>
        /// <returns>Return code</returns>
        public ResultCode GetHIDOperation(out HIDOperation hidOpeInfo)
        {
            //initialize variables
            hidOpeInfo = null;

            //check future
            if (hidInterface == null)
            {
                //device manager interface is not supported
                return ResultCode.ErrorNoData;
            }

            //generate acquired data eventually
            hidOpeInfo = new HIDOperation();

            // The raw device value is cast without range checking, so unknown values pass through
            // as undefined enum members.
            hidOpeInfo.buttonType = (ButtonType)hidInterface.ButtonType;

            return ResultCode.Success;

        }

        /// <summary>
        /// To set if ButtonNotify is to notify to CustomizeButton button event, you set by Advise().
        /// </summary>
        /// <param name="customizeButton">True : To notify to CustomizeButton button event/False : To notify to Physical button event</param>
        /// <returns>Return code</returns>
        public ResultCode SetButtonNotifyKind(bool customizeButton)
        {
            //check future
            if (hidInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            
            if (this.buttonNotify == null)
            {
                return ResultCode.Error;
            }

            //Cancellation note
            try
            {
                // Unadvises the old cookie first so events are not delivered twice; if re-Advise
                // then fails, no notifications are registered until this is called again.
                hidInterface.Unadvise(this.cookieAdvise);

                if (customizeButton == true)
                {
                    hidInterface.Advise(buttonNotify, out cookieAdvise, (uint)HIDDevice.AdviseKind.CustomizeEvent);
                }
                else
                {
                    hidInterface.Advise(buttonNotify, out cookieAdvise, (uint)HIDDevice.AdviseKind.PhysicalEvent);
                }
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }
        #endregion
        #region IDisposable method
        //----- IDisposable method -----
        public void Dispose()
        {
            if (this.directrecDevClass != null)
            {
                this.directrecDevClass.Dispose();
                // The Directrec wrapper is disposed before the HID interface is released.
                this.directrecDevClass = null;
            }
            ReleaseProcess();
        }
        #endregion

        #region ButtonNotification class for advise interface
        //----- ButtonNotification class for advise interface -----
        private class ButtonNotification : olydvmgr.IOLDMButtonNotification
        {
            #region ButtonNotification explorer

            private Control invokeControl;

            private enum ButtonNotifyStartEndKind
            {
                Start = 1,
                End = 2,
            }

            public delegate void DelegateButtonEventNotification(object sender, ButtonEventArgs e);

            public event DelegateButtonEventNotification ButtonEventNotify;
            #endregion

            #region ButtonNotification methods

            public ButtonNotification()
            {
                // Created on the constructing thread, so events are marshalled to that thread; the
                // HIDDevice must therefore be built on the UI thread.
                this.invokeControl = new Control();
                // Forces the window handle to exist now; Invoke needs a handle and would otherwise
                // fail when called from the device thread.
                this.invokeControl.CreateControl();
            }

            void olydvmgr.IOLDMButtonNotification.OnButtonChange(uint Param1, uint Param2, uint Param3)
            {
                try
                {
                    if (this.ButtonEventNotify != null && this.invokeControl != null)
                    {
                        //notify to main thread because it is called by thha another thread. 
                        ButtonEventArgs e = new ButtonEventArgs((DeviceButton)Param1, (ButtonPressType)Param2);
                        // Invoke blocks the device thread until handlers finish; exceptions from
                        // handlers are swallowed by the catch below.
                        this.invokeControl.Invoke((MethodInvoker)delegate()
                        {
                            this.ButtonEventNotify(this, e);
                        });
                    }
                }
                catch (Exception)
                {
                }
            }
            #endregion
        }
        #endregion
    }
}
