using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.DeviceData.Enums.Extended;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// This class controls DirectrecDevice.
    /// </summary>
    public class DirectrecDevice : IDisposable
    {
        //IOLDMDirectrecConfiguration2 interface
        private olydvmgr.IOLDMDirectrecConfiguration2 directrecInterface;

        //Definition of Maximum Number of IDs
        private const uint MaxNumOfButtonIDs = 32;
        /// <summary>
        /// Both limits are passed to the COM list calls as the buffer capacity, so a device
        /// reporting more IDs than this is cut off at this count.
        /// </summary>
        private const uint MaxNumOfFunctionIDs = 64;

        #region Constructors
        //----- Constructors -----

        /// <summary>
        /// Constructor. Called to initialize the DirectrecDevice class.
        /// </summary>
        /// <param name="directrecInfo">IOLDMDirectrecConfiguration2 interface inputed</param>
        public DirectrecDevice(olydvmgr.IOLDMDirectrecConfiguration2 directrecInfo)
        {
            // The interface may be null; every method that touches it first checks for null and
            // returns ErrorNoData, except SetBeepSound and SetButtonClickSuppression.
            this.directrecInterface = directrecInfo;

            return;
        }

        #endregion
        #region Destructors

        /// <summary>
        /// Releases the COM reference once and nulls the field, so a second Dispose does nothing
        /// and later calls return ErrorNoData instead of touching a released object.
        /// </summary>
        private void ReleaseProcess()
        {
            //Release of IOLDMDirectrecConfiguration2 interface
            if (this.directrecInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.directrecInterface);
                
                this.directrecInterface = null;
            }

            return;
        }

        #endregion
        #region Device methods
        //----- Device methods -----

        /// <summary>
        /// AuthorID can be acquired from the recorder.
        /// </summary>
        /// <param name="authorID">Acquired AuthorID</param>
        /// <returns>Return code</returns>
        public ResultCode GetAuthorID(out string authorID)
        {
            //initialize variables
            authorID = "";

            //check future
            if (this.directrecInterface == null)
            {
                //direct recorder interface is not supported
                return ResultCode.ErrorNoData;
            }

            // A null UserID is treated as "author ID not supported by this recorder", not as an
            // empty ID.
            if (this.directrecInterface.UserID == null)
            {
                return ResultCode.ErrorNoData;
            }

            // The recorder pads the ID with trailing spaces, so it is trimmed; an ID of "AB  " is
            // returned as "AB".
            authorID = this.directrecInterface.UserID;

            if (authorID != null)
            {
                //delete space
                authorID = authorID.TrimEnd(null);
            }
            else
            {
                authorID = "";
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Set AuthorID in the recorder.
        /// </summary>
        /// <param name="authorID">AuthorID to set</param>
        /// <returns>Return code</returns>
        public ResultCode SetAuthorID(string authorID)
        {
            //check future
            //check length of AuthorID
            bool blRet = Device.CheckAuthorID(authorID);
            // Length is validated before the interface check, so a bad argument reports
            // ErrorInvalidArgument even when no recorder interface exists.
            if (blRet == false)
            {
                //parameter error
                return ResultCode.ErrorInvalidArgument;
            }

            if (this.directrecInterface == null)
            {
                //direct recorder interface is not supported
                return ResultCode.ErrorNoData;
            }

            // Writing is refused when the recorder reports no UserID, matching GetAuthorID's rule
            // that null means unsupported.
            if (this.directrecInterface.UserID == null)
            {
                return ResultCode.ErrorNoData;
            }

            //change AuthorID
            try
            {
                this.directrecInterface.UserID = authorID;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }

            // Reads the value back because the write can succeed without the recorder storing it;
            // both sides are trimmed so padding added by the recorder does not count as a
            // mismatch.
            string tmp = this.directrecInterface.UserID;
            if (tmp != null)
            {
                //delete space
                tmp = tmp.TrimEnd(null);
            }

            // Any difference after trimming, including the recorder truncating a long ID, is
            // reported as Error and no change event is raised.
            if (tmp != authorID.TrimEnd(null))
            {
                return ResultCode.Error;
            }

            //Send notice
            if (this.AuthorIDChangeNotify != null)
            {
                //make deligate and eventargs
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs(tmp);

                //invoke event AuthorIDChangeNotify
                this.AuthorIDChangeNotify(this, e);
            }

            return ResultCode.Success;
        }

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
        /// Configuration Information can be acquired from the recorder.
        /// </summary>
        /// <param name="directrecConf">Acquired Configuration Information</param>
        /// <returns>Return code</returns>
        public ResultCode GetDirectrecConfigurationSetting(out DirectrecConfigurationSetting directrecConf)
        {
            //initialize variables
            directrecConf = null;

            //check future
            if (this.directrecInterface == null)
            {
                //direct recorder interface is not supported
                return ResultCode.ErrorNoData;
            }

            // Set when any single button's function cannot be read; the rest of the configuration
            // is still filled in and ErrorGetAnyData is returned at the end.
            bool blRet = false;
            directrecConf = new DirectrecConfigurationSetting();

            //object of must support
            directrecConf.userID = this.directrecInterface.UserID;
            
            // The recorder reports options as 1 or 0; any value other than 1 is taken as off.
            if (this.directrecInterface.BeepSound == 1)
            {
                directrecConf.beepSound = true;
            }
            else
            {
                directrecConf.beepSound = false;
            }

            if (this.directrecInterface.ButtonClickSuppression == 1)
            {
                directrecConf.buttonClick = true;
            }
            else
            {
                directrecConf.buttonClick = false;
            }

            //object of custom button function list

            //It leads to the buttonID* list of CustomizeButton
            ButtonID[] idArray;
            // The return code is ignored; the interface is known to be non-null here so the call
            // always yields an array, possibly empty.
            GetButtonIDListForCustomizeButton(out idArray);

            List<CustomButtonID> fl = new List<CustomButtonID>();
            foreach (ButtonID item in idArray)
            {
                byte functionID;

                try
                {
                    functionID = this.directrecInterface.get_CustomButtonID((byte)item);
                }
                catch (Exception)
                {
                    blRet = true;

                    // A button whose function cannot be read is still listed, with function 0, so
                    // the list keeps one entry per customizable button.
                    functionID = (byte)0;
                }
                CustomButtonID cb = new CustomButtonID();
                cb.buttonID = item;
                cb.functionID = (DirectrecFunctionID)functionID;

                fl.Add(cb);
            }

            directrecConf.functionList = fl.ToArray();


            DirectrecButtonIDExtended[] customizableButtonArray;

            // Customizable buttons and supported functions are optional; on failure these fields
            // stay at their defaults and do not affect the return code.
            if(GetCustomizableButtons(out customizableButtonArray) == ResultCode.Success)
            {
                directrecConf.customizableButtons = customizableButtonArray;
            }

            DirectrecFunctionIDExtended[] supportFunctionArray;

            if (GetSupportFunctions(out supportFunctionArray) == ResultCode.Success)
            {
                directrecConf.SupportFunctions = supportFunctionArray;
            }


            if (blRet == true)
            {
                return ResultCode.ErrorGetAnyData;
            }

            return ResultCode.Success;

        }

        /// <summary>
        /// Transmit Direcrec configration  of HID Driver to recorder.
        /// </summary>
        /// <param name="msVariable">Transmission data</param>
        /// <returns>Return code</returns>
        public ResultCode SetDirectrecConfigurationSetting(DirectrecConfigurationSetting directrecConf)
        {
            //check future
            if (directrecConf == null)
            {
                return ResultCode.ErrorArgumentIsNull;
            }

            if (this.directrecInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            //Release of object of must support
            bool setDeviceErrCk = false;
            // The author ID is never written here; a non-empty userID marks the result as
            // ErrorSetAnyData so the caller uses SetAuthorID for it instead.
            if (directrecConf.userID != null && directrecConf.userID != "")
            {
                setDeviceErrCk = true;
            }

            // Each setting is attempted on its own so one failed write does not stop the others;
            // any failure yields ErrorSetAnyData.
            try
            {
                if (directrecConf.beepSound)
                {
                    this.directrecInterface.BeepSound = 1;
                }
                else
                {
                    this.directrecInterface.BeepSound = 0;
                }
            }
            catch (Exception)
            {
                setDeviceErrCk = true;
            }

            try
            {
                if (directrecConf.buttonClick)
                {
                    this.directrecInterface.ButtonClickSuppression = 1;
                }
                else
                {
                    this.directrecInterface.ButtonClickSuppression = 0;
                }
            }
            catch (Exception)
            {
                setDeviceErrCk = true;
            }

            //object of custom function list
            if (directrecConf.functionList != null && directrecConf.functionList.Length != 0)
            {
                //It leads to the buttonID* list of CustomizeButton
                ButtonID[] buttonIDArray;
                // Fetched once per call so each requested button can be checked against what the
                // recorder accepts before writing.
                GetButtonIDListForCustomizeButton(out buttonIDArray);

                for (int i = 0; i < directrecConf.functionList.Length; i++)
                {
                    //initialize
                    CustomButtonID customButtonFunc = null;

                    customButtonFunc = directrecConf.functionList[i];

                    //check valiable ordered ButtonID
                    if (IsButtonIDForList(customButtonFunc.buttonID, buttonIDArray) == false)
                    {
                        // A button the recorder does not allow to customize is skipped and flagged
                        // rather than sent to the device.
                        setDeviceErrCk = true;
                        continue;
                    }

                    try
                    {
                        this.directrecInterface.set_CustomButtonID((byte)customButtonFunc.buttonID, (byte)customButtonFunc.functionID);
                    }
                    catch (Exception)
                    {
                        setDeviceErrCk = true;
                    }
                }
            }

            if (setDeviceErrCk == true)
            {
                return ResultCode.ErrorSetAnyData;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// It acquires from the recorder which operates it because a function can be allocated among a custom button.
        /// </summary>
        /// <param name="buttonIDList">Button which the customized button ID can acquire</param>
        /// <returns>Return code</returns>
        public ResultCode GetButtonIDListForCustomizeButton(out ButtonID[] buttonIDList)
        {
            //initialize variables
            buttonIDList = null;

            //check future
            if (this.directrecInterface == null)
            {
                //direct recorder interface is not supported
                return ResultCode.ErrorNoData;
            }
            // Each index is queried separately; a query that throws or returns anything but 1
            // leaves that button out, so an empty list is still a success.
            List<ButtonID> buttonIDs = new List<ButtonID>();

            //ButonID is from 1 to 25.
            for (byte i = 1; i <= 25; i++)
            {
                byte ret;

                try
                {
                    ret = this.directrecInterface[i];
                }
                catch
                {
                    ret = 0;
                }

                if (ret == 1)
                {
                    buttonIDs.Add((ButtonID)i);
                }
            }

            buttonIDList = buttonIDs.ToArray();

            return ResultCode.Success;
        }

        /// <summary>
        /// This function checks if a buttonID is listed.
        /// </summary>
        /// <param name="buttonId"></param>
        /// <param name="buttonIDList"></param>
        /// <returns>If list contain button, 'true'</returns>
        private bool IsButtonIDForList(ButtonID buttonId, ButtonID[] buttonIDList)
        {
            // A null list contains nothing, so every button is rejected.
            if (buttonIDList == null)
            {
                return false;
            }

            bool retFlg = false;

            for (int i = 0; i < buttonIDList.Length; i++)
            {
                if (buttonId == buttonIDList[i])
                {
                    retFlg = true;
                    break;
                }
            }

            return retFlg;
        }

        /// <summary>
        /// Transmit BeepSound setting to recorder.
        /// </summary>
        /// <param name="BeepCangShow">BeepSound setting</param>
        /// <returns>Return code</returns>
        public ResultCode SetBeepSound(bool BeepCheck)
        {
            //set valuables

            try
            {
                // A null interface throws here and is caught, so this returns Error rather than
                // ErrorNoData.
                if (BeepCheck)
                {
                    this.directrecInterface.BeepSound = 1;
                }
                else
                {
                    this.directrecInterface.BeepSound = 0;
                }
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Transmit ButtonClickSuppression setting to recorder.
        /// </summary>
        /// <param name="BeepCangShow">ButtonClickSuppression setting</param>
        /// <returns>Return code</returns>
        public ResultCode SetButtonClickSuppression(bool ButtonClickCheck)
        {
            //set valuables

            try
            {
                // A null interface throws here and is caught, so this returns Error rather than
                // ErrorNoData.
                if (ButtonClickCheck)
                {
                    this.directrecInterface.ButtonClickSuppression = 1;
                }
                else
                {
                    this.directrecInterface.ButtonClickSuppression = 0;
                }
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// This function returns the list of buttons that can be customized
        /// </summary>
        /// <param name="buttonID"></param>
        /// <returns></returns>
        public ResultCode GetCustomizableButtons(out DirectrecButtonIDExtended[] buttonArray)
        {
            //initialize variables
            buttonArray = null;

            //check future
            if (this.directrecInterface == null)
            {
                //direct recorder interface is not supported
                return ResultCode.ErrorNoData;
            }

            Byte[] buttonList = new byte[MaxNumOfButtonIDs];
            object oButtonList;
            UInt32 arrayButtonNumber = 0;

            try
            {
                this.directrecInterface.GetCustomizableButtons(out oButtonList, MaxNumOfButtonIDs, out arrayButtonNumber);
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            // The initial buffer is replaced by the array returned through the COM call; only its
            // first arrayButtonNumber entries are converted.
            buttonList = (Byte[])oButtonList;

            buttonArray = new DirectrecButtonIDExtended[arrayButtonNumber];

            // Convert button array
            for (UInt32 index = 0; index < arrayButtonNumber; index++)
            {
                buttonArray[index] = (DirectrecButtonIDExtended)buttonList[index];
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// This function returns the list of functions that are supported
        /// </summary>
        /// <param name="buttonID"></param>
        /// <returns></returns>
        public ResultCode GetSupportFunctions(out DirectrecFunctionIDExtended[] functionArray)
        {
            //initialize variables
            functionArray = null;

            //check future
            if (this.directrecInterface == null)
            {
                //direct recorder interface is not supported
                return ResultCode.ErrorNoData;
            }

            Byte[] functionList = new byte[MaxNumOfFunctionIDs];
            object ofunctionList;
            UInt32 arrayFunctionNumber = 0;

            try
            {
                this.directrecInterface.GetSupportFunctions(out ofunctionList, MaxNumOfFunctionIDs, out arrayFunctionNumber);
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            // Only the first arrayFunctionNumber bytes are used; the rest of the returned array is
            // ignored.
            functionList = (Byte[])ofunctionList;

            try
            {
                // Get the list of functions supported by this version while looping

                // Declare a list of Extended Function ID (to support also new devices' functions
                List<DirectrecFunctionIDExtended> functions = new List<DirectrecFunctionIDExtended>();

                // Declare an array of the values of the standard enumeration
                Array vals = Enum.GetValues(typeof(DirectrecFunctionID));

                // Loop the functions returned by DLL
                for (UInt32 index = 0; index < arrayFunctionNumber; index++)
                {
                    // Check if among current list of standard functions supported by our software
                    if (Array.IndexOf(vals, (DirectrecFunctionID)functionList[index]) >= 0)
                    {
                        // Only IDs found in the standard function enumeration are kept, so device
                        // functions this software does not know are dropped; any exception in the
                        // lookup returns Error with functionArray null.
                        functions.Add((DirectrecFunctionIDExtended)functionList[index]);
                    }
                }

                functionArray = functions.ToArray();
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
            ReleaseProcess();
        }
        #endregion
    }

}
