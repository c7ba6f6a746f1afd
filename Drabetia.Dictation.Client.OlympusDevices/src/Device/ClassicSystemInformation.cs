/*
 * Wraps a set of COM settings interfaces from the olydvmgr library and gives each settings group a
 * Get, Set and Reset method that reports its outcome as Enums.ResultCode. The constructor stores
 * the device-info and general-menu interfaces and a RecorderInformation, then GetInterface asks
 * the device-info object for each remaining interface by IID; any that cannot be obtained stay
 * null, and that group's methods return ErrorNoData. Getters copy COM properties into plain
 * DeviceData objects through enum casts. Setters write the fields through a private ...Data helper
 * that keeps going after a failed field, and call Flush only when every field was written.
 * AuthorIDChangeNotify fires after successful general-menu, job-database and author-table changes,
 * and Dispose releases the settings interfaces and nulls their fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData;
using OLDM = olydvmgr;
using Enums = Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Class for system information
    /// </summary>
    public partial class ClassicSystemInformation : IDisposable
    {
        /// <summary>
        /// Delegate for event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

        /// <summary>
        /// Source of every other settings interface except the general menu one. GetInterface and
        /// GetInterfaceFromSDK both stop early when it is null, which leaves all queried fields
        /// null.
        /// </summary>
        private OLDM.IOLDMOlympusDeviceInfo olympusInterface;
        /// <summary>
        /// Supplied by the constructor rather than queried, so it can be present even when
        /// olympusInterface is null.
        /// </summary>
        private OLDM.IOLDMGeneralMenuInfo generalMenuInfoInterface;
        /// <summary>
        /// This field and the thirteen below it are filled only by GetInterface. Each one stays
        /// null when the device does not hand out that IID, and each Get, Set and Reset method for
        /// the group checks its field before doing anything else.
        /// </summary>
        private OLDM.IOLDMAlarmPlaybackInfo alarmPlaybackInfoInterface;
        private OLDM.IOLDMVoiceGuidanceInfo voiceGuidanceInfoInterface;
        private OLDM.IOLDMVoicePlaybackInfo voicePlaybackInfoInterface;
        private OLDM.IOLDMVoiceRecordInfo voiceRecordInfoInterface;
        private OLDM.IOLDMVoiceDispInfo voiceDispInfoInterface;
        private OLDM.IOLDMTimerRecordingInfo timerRecordingInfoInterface;
        private OLDM.IOLDMMusicPlaybackInfo musicPlaybackInfoInterface;
        private OLDM.IOLDMMusicDispPlayInfo musicDisplayInfoInterface;
        private OLDM.IOLDMCommentTableInfo commentTableInfoInterface;
        private OLDM.IOLDMFolderTableInfo folderTableInfoInterface;
        private OLDM.IOLDMJobDatabaseInfo jobDatabaseInfoInterface;
        private OLDM.IOLDMAuthorIDTable authorIDTableInterface;
        private OLDM.IOLDMWorktypeIDTable worktypeIDTableInterface;
        private OLDM.IOLDMOptionItemIDTable optionItemIDTableInterface;
        /// <summary>
        /// Supplies the capability data that SetVoicePlaybackInfoData uses to choose which skip
        /// fields to write, and the display support masks read by GetEnableDisplayModePlay and
        /// GetEnableDisplayModeRec.
        /// </summary>
        private RecorderInformation recorderInformationClass;

        /// <summary>
        /// The fields are assigned before GetInterface runs because GetInterface reads
        /// olympusInterface to query the other interfaces. A null recorderInformation is accepted
        /// here; the display-mode list methods then return false.
        /// </summary>
        internal ClassicSystemInformation(OLDM.IOLDMOlympusDeviceInfo olympusInfo, OLDM.IOLDMGeneralMenuInfo generalMenuInfo, RecorderInformation recorderInformation)
        {
            this.olympusInterface = olympusInfo;
            this.generalMenuInfoInterface = generalMenuInfo;
            this.recorderInformationClass = recorderInformation;

            this.GetInterface();
        }

        /// <summary>
        /// Runs fourteen independent queries in a fixed order. A failed query leaves only its own
        /// field null and the next query still runs, so the object can end up with any subset of
        /// interfaces available.
        /// </summary>
        private void GetInterface()
        {
            if (this.olympusInterface == null)
            {
                return;
            }

            // A single ptr is reused for every query; GetInterfaceFromSDK sets it to IntPtr.Zero
            // before each attempt, so a value left over from an earlier query is never cast.
            IntPtr ptr = new IntPtr();
            bool ret;
            // Both the bool and the pointer are tested. GetInterfaceFromSDK already returns false
            // for a zero pointer, so either test alone would block the cast.
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMAlarmPlaybackInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                // Marshal.GetObjectForIUnknown wraps the raw pointer in a runtime callable
                // wrapper. If the object does not implement the target interface, the cast throws
                // InvalidCastException, which nothing here catches, so it propagates out of the
                // constructor.
                this.alarmPlaybackInfoInterface = (OLDM.IOLDMAlarmPlaybackInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMVoiceGuidanceInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.voiceGuidanceInfoInterface = (OLDM.IOLDMVoiceGuidanceInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMVoicePlaybackInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.voicePlaybackInfoInterface = (OLDM.IOLDMVoicePlaybackInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMVoiceRecordInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.voiceRecordInfoInterface = (OLDM.IOLDMVoiceRecordInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMVoiceDispInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.voiceDispInfoInterface = (OLDM.IOLDMVoiceDispInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMTimerRecordingInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.timerRecordingInfoInterface = (OLDM.IOLDMTimerRecordingInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMMusicPlaybackInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.musicPlaybackInfoInterface = (OLDM.IOLDMMusicPlaybackInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMMusicDispPlayInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.musicDisplayInfoInterface = (OLDM.IOLDMMusicDispPlayInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMCommentTableInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.commentTableInfoInterface = (OLDM.IOLDMCommentTableInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMFolderTableInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.folderTableInfoInterface = (OLDM.IOLDMFolderTableInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMJobDatabaseInfo, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.jobDatabaseInfoInterface = (OLDM.IOLDMJobDatabaseInfo)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMAuthorIDTable, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.authorIDTableInterface = (OLDM.IOLDMAuthorIDTable)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMWorktypeIDTable, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.worktypeIDTableInterface = (OLDM.IOLDMWorktypeIDTable)Marshal.GetObjectForIUnknown(ptr);
            }
            ret = this.GetInterfaceFromSDK(Interfaces.DeviceManagerID.IID_IOLDMOptionItemIDTable, out ptr);
            if (ret == true && ptr != IntPtr.Zero)
            {
                this.optionItemIDTableInterface = (OLDM.IOLDMOptionItemIDTable)Marshal.GetObjectForIUnknown(ptr);
            }
        }

        /// <summary>
        /// Returns true only when QueryODIInterface neither throws nor yields a zero pointer. On
        /// every false return ptr is IntPtr.Zero, so callers can test either value.
        /// </summary>
        private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
        {
            // An out parameter has to be assigned before any return, including the early return
            // when olympusInterface is null.
            ptr = IntPtr.Zero;
            if (this.olympusInterface == null)
            {
                return false;
            }

            try
            {
                // The Guid is passed by ref because the COM method signature takes the IID by
                // reference. The local copy id is what gets passed, so the caller's Guid value is
                // not touched.
                this.olympusInterface.QueryODIInterface(ref id, out ptr);
                if (ptr == IntPtr.Zero)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Resets the pointer after an exception so that a value written before the failure
                // cannot reach the caller.
                ptr = IntPtr.Zero;
                return false;
            }

            return true;
        }

#region event

        /// <summary>
        /// Event for notify by AuthorID is changed
        /// </summary>
        internal event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

#endregion



#region get/set value function

        /// <summary>
        /// Get GenralMenu information
        /// </summary>
        /// <param name="generalMenu"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetGeneralMenuInfo(out GeneralMenuInfo generalMenu)
        {
            // Sets the out value first so that callers see null, not a partly filled object, when
            // ErrorNoData is returned.
            generalMenu = null;
            if (this.generalMenuInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // None of these property reads is wrapped in try, so a COM exception from any read
            // propagates to the caller instead of turning into a result code. This differs from
            // the alarm and timer getters.
            generalMenu = new GeneralMenuInfo();
            generalMenu.version = this.generalMenuInfoInterface.Version;
            // These byte-to-enum casts do no range check; a device value with no matching enum
            // member is kept as its raw number, and the setter writes it back unchanged.
            generalMenu.beepSetting = (Enums.OnOffSetting)this.generalMenuInfoInterface.BeepSetting;
            generalMenu.ledSetting = (Enums.OnOffSetting)this.generalMenuInfoInterface.LEDSetting;
            generalMenu.backlightSetting = (Enums.OnOffSetting)this.generalMenuInfoInterface.BacklightSetting;
            generalMenu.lcdContrastSetting = this.generalMenuInfoInterface.LcdContrastSettting;
            generalMenu.lcdDispLanguage = (Enums.LanguageSetting)this.generalMenuInfoInterface.LcdDispLanguage;
            generalMenu.dateDispMode = (Enums.DateFormat)this.generalMenuInfoInterface.DateDispMode;
            generalMenu.timeDispMode = (Enums.TimeFormat)this.generalMenuInfoInterface.TimeDispMode;
            generalMenu.volume = this.generalMenuInfoInterface.Volume;
            generalMenu.clockData = this.generalMenuInfoInterface.ClockData;
            generalMenu.usbClassSetting = (Enums.SetModeKind)this.generalMenuInfoInterface.UsbClassSetting;
            generalMenu.autoDownloadEnable = (Enums.OnOffSetting)this.generalMenuInfoInterface.AutoDownloadEnable;
            generalMenu.usbChargeEnable = (Enums.OnOffSetting)this.generalMenuInfoInterface.UsbChargeEnable;
            generalMenu.powerSaveTime = (Enums.PowerSaveTimer)this.generalMenuInfoInterface.PowerSaveTimerSetting;
            generalMenu.externalMic = (Enums.ExternalMicrophone)this.generalMenuInfoInterface.ExternalMic;
            generalMenu.authorIDSize = this.generalMenuInfoInterface.AuthorIDSize;
            // AuthorID is read from the COM object a second time inside the block, and that second
            // value is checked for null again. A null from either read turns into an empty string.
            if (this.generalMenuInfoInterface.AuthorID != null)
            {
                generalMenu.authorID = this.generalMenuInfoInterface.AuthorID;
                if (generalMenu.authorID != null)
                {
                    // TrimEnd(null) strips trailing white-space characters, so for example "AB12
                    // " becomes "AB12".
                    generalMenu.authorID = generalMenu.authorID.TrimEnd(null);
                }
                else
                {
                    generalMenu.authorID = "";
                }
            }
            else
            {
                generalMenu.authorID = "";
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set GenralMenu information
        /// </summary>
        /// <param name="generalMenu"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetGeneralMenuInfo(GeneralMenuInfo generalMenu)
        {
            // The null argument is checked before the interface, so a null argument reports
            // ErrorArgumentIsNull even when the interface is missing.
            if (generalMenu == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.generalMenuInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }
            // When any field write fails, Flush is not called and ErrorSetAnyData is returned. The
            // fields that were assigned before or after the failure are not rolled back here.
            bool result = this.SetGeneralMenuInfoData(generalMenu);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                // Flush is the step that commits the assigned properties. If it throws, ErrorFlush
                // is returned and the AuthorIDChangeNotify event is not raised.
                this.generalMenuInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            // The event is raised only after a successful flush, because the author ID is one of
            // the fields written. Its arguments are built from an empty string, so they do not
            // carry the new ID.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, e);
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Each property assignment has its own try block, so one rejected value does not stop the
        /// rest. The method returns false if any assignment threw or the author ID failed
        /// validation.
        /// </summary>
        private bool SetGeneralMenuInfoData(GeneralMenuInfo generalMenu)
        {
            bool error = false;

            try
            {
                // The enum-to-byte casts run in the default unchecked context, so an enum value
                // above 255 would be truncated to its low byte; for example 0x101 would be written
                // as 0x01.
                this.generalMenuInfoInterface.BeepSetting = (byte)generalMenu.beepSetting;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.LEDSetting = (byte)generalMenu.ledSetting;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.BacklightSetting = (byte)generalMenu.backlightSetting;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                // LcdContrastSettting, Volume and ClockData are assigned without a cast, so their
                // DeviceData types already match the COM property types.
                this.generalMenuInfoInterface.LcdContrastSettting = generalMenu.lcdContrastSetting;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.LcdDispLanguage = (byte)generalMenu.lcdDispLanguage;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.DateDispMode = (byte)generalMenu.dateDispMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.TimeDispMode = (byte)generalMenu.timeDispMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.Volume = generalMenu.volume;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.ClockData = generalMenu.clockData;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.UsbClassSetting = (byte)generalMenu.usbClassSetting;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.AutoDownloadEnable = (byte)generalMenu.autoDownloadEnable;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.UsbChargeEnable = (byte)generalMenu.usbChargeEnable;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.PowerSaveTimerSetting = (byte)generalMenu.powerSaveTime;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.generalMenuInfoInterface.ExternalMic = (byte)generalMenu.externalMic;
            }
            catch (Exception)
            {
                error = true;
            }
            // Device.CheckAuthorID validates the ID against the size reported by the device. That
            // size is read outside any try, so a COM failure on that read propagates instead of
            // setting error.
            bool result = Device.CheckAuthorID(generalMenu.authorID, this.generalMenuInfoInterface.AuthorIDSize);
            if (result == false)
            {
                // A rejected author ID is never assigned, but the fields written above keep their
                // new values; the caller gets false and, from SetGeneralMenuInfo, ErrorSetAnyData.
                error = true;
            }
            else
            {
                try
                {
                    this.generalMenuInfoInterface.AuthorID = generalMenu.authorID;
                }
                catch (Exception)
                {
                    error = true;
                }
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset GenralMenu information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetGeneralMenuInfo()
        {
            // Reset methods follow one pattern: check the interface, call Reset, and return the
            // generic Error code on an exception. None of them calls Flush afterwards.
            if (this.generalMenuInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                this.generalMenuInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            // Raised after a successful reset because resetting the general menu can change the
            // stored author ID; the arguments again carry an empty string.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, e);
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get AlarmPlayback information
        /// </summary>
        /// <param name="alarmInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetAlarmPlaybackInfo(out AlarmPlaybackInfo alarmInfo)
        {
            // Cleared first so that a missing interface reports null along with ErrorNoData.
            alarmInfo = null;
            if (this.alarmPlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            alarmInfo = new AlarmPlaybackInfo();
            // result is a failure flag: it becomes true when any of the eight collection loops
            // below throws, and it then selects ErrorGetAnyData.
            bool result = false;

            alarmInfo.version = this.alarmPlaybackInfoInterface.Version;
            // NumOfMaxAlarmSetup is the slot count used as the bound for all eight loops, so each
            // array has at most that many entries.
            alarmInfo.numOfAlarmSetup = this.alarmPlaybackInfoInterface.NumOfMaxAlarmSetup;
            ushort cntAlarm;
            List<Enums.OnOffSetting> enableList = new List<Enums.OnOffSetting>();
            try
            {
                // Each list is read in its own try. An exception ends only that list, so arrays
                // can differ in length; with numOfAlarmSetup = 3 and get_AlarmVolume(2) throwing,
                // volumeList has 2 entries, the other arrays have 3, and ErrorGetAnyData is
                // returned.
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    // The interface's indexer returns the enable byte for the slot given by
                    // cntAlarm.
                    Enums.OnOffSetting enable = (Enums.OnOffSetting)this.alarmPlaybackInfoInterface[cntAlarm];
                    enableList.Add(enable);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            // The array is stored even when its loop threw, so the caller receives partial data
            // together with ErrorGetAnyData, not a null array.
            alarmInfo.enableList = enableList.ToArray();
            List<Enums.Schedule> scheduleList = new List<Enums.Schedule>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    Enums.Schedule schedule = (Enums.Schedule)this.alarmPlaybackInfoInterface.get_AlarmSchedule(cntAlarm);
                    scheduleList.Add(schedule);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.scheduleList = scheduleList.ToArray();
            List<DateTime> setupDateList = new List<DateTime>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    DateTime setupDate = this.alarmPlaybackInfoInterface.get_AlarmSetupDate(cntAlarm);
                    setupDateList.Add(setupDate);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.setupDateList = setupDateList.ToArray();
            List<byte> volumeList = new List<byte>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    byte volume = this.alarmPlaybackInfoInterface.get_AlarmVolume(cntAlarm);
                    volumeList.Add(volume);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.volumeList = volumeList.ToArray();
            List<Enums.AlarmSoundKind> kindList = new List<Enums.AlarmSoundKind>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    Enums.AlarmSoundKind kind = (Enums.AlarmSoundKind)this.alarmPlaybackInfoInterface.get_AlarmKindOfSound(cntAlarm);
                    kindList.Add(kind);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.kindList = kindList.ToArray();
            List<Enums.DeviceVoiceFolderNo> playFolderList = new List<Enums.DeviceVoiceFolderNo>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    Enums.DeviceVoiceFolderNo playFolder = (Enums.DeviceVoiceFolderNo)this.alarmPlaybackInfoInterface.get_AlarmPlayFolderNo(cntAlarm);
                    playFolderList.Add(playFolder);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.playFolderList = playFolderList.ToArray();
            List<string> playFileNameList = new List<string>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    string playFileName = this.alarmPlaybackInfoInterface.get_AlarmPlayFileName(cntAlarm);
                    // File names are trimmed at both ends. A null name makes Trim throw
                    // NullReferenceException, which the catch turns into the end of that list and
                    // a failure flag.
                    playFileName = playFileName.Trim();
                    playFileNameList.Add(playFileName);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.playFileNameList = playFileNameList.ToArray();
            List<string> fileExtensionList = new List<string>();
            try
            {
                for (cntAlarm = 0; cntAlarm < alarmInfo.numOfAlarmSetup; cntAlarm++)
                {
                    string fileExtension = this.alarmPlaybackInfoInterface.get_AlarmPlayFileExtension(cntAlarm);
                    // Extensions are stored exactly as returned, without the trimming applied to
                    // file names.
                    fileExtensionList.Add(fileExtension);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            alarmInfo.fileExtensionList = fileExtensionList.ToArray();

            // One flag covers all eight loops, so the caller cannot tell from the result code
            // which list is short.
            if (result == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set AlarmPlayback information
        /// </summary>
        /// <param name="alarmInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetAlarmPlaybackInfo(AlarmPlaybackInfo alarmInfo)
        {
            if (alarmInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.alarmPlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // SetAlarmPlaybackInfoData's bool decides whether Flush runs; false maps to
            // ErrorSetAnyData and nothing is flushed.
            bool result = this.SetAlarmPlaybackInfoData(alarmInfo);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                // Committing the alarm settings happens only here; if the flush throws, ErrorFlush
                // is returned.
                this.alarmPlaybackInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Reset AlarmPlayback information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetAlarmPlaybackInfo()
        {
            if (this.alarmPlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated entirely to the COM object; an exception maps to the generic
                // Error code, not ErrorFlush.
                this.alarmPlaybackInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get VoiceGuidance information
        /// </summary>
        /// <param name="voiceGuidance"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetVoiceGuidanceInfo(out VoiceGuidanceInfo voiceGuidance)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            voiceGuidance = null;
            if (this.voiceGuidanceInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // These reads are not in try blocks, so a COM exception propagates to the caller.
            voiceGuidance = new VoiceGuidanceInfo();
            voiceGuidance.version = this.voiceGuidanceInfoInterface.Version;
            voiceGuidance.enable = (Enums.OnOffSetting)this.voiceGuidanceInfoInterface.VoiceGuidanceEnable;
            voiceGuidance.playMode = (Enums.PlaySpeedMode)this.voiceGuidanceInfoInterface.VoiceGuidancePlayMode;
            // The speed values are cast to PlaySpeed, and the setter casts them back to byte, so
            // raw device values pass through unchanged in both directions.
            voiceGuidance.slowPlaySpeed = (PlaySpeed)this.voiceGuidanceInfoInterface.VoiceGuidSlowPlaySpeed;
            voiceGuidance.fastPlaySpeed = (PlaySpeed)this.voiceGuidanceInfoInterface.VoiceGuidFastPlaySpeed;
            voiceGuidance.volumeLevel = (Enums.VoiceGuidVolume)this.voiceGuidanceInfoInterface.VoiceGuidVolumeLevel;

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set VoiceGuidance information
        /// </summary>
        /// <param name="voiceGuidance"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetVoiceGuidanceInfo(VoiceGuidanceInfo voiceGuidance)
        {
            if (voiceGuidance == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.voiceGuidanceInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed field write returns ErrorSetAnyData before Flush is attempted.
            bool result = this.SetVoiceGuidanceInfoData(voiceGuidance);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.voiceGuidanceInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Writes five properties, each in its own try block, and reports false if any of them
        /// threw; the remaining properties are still attempted.
        /// </summary>
        private bool SetVoiceGuidanceInfoData(VoiceGuidanceInfo voiceGuidance)
        {
            bool error = false;

            try
            {
                this.voiceGuidanceInfoInterface.VoiceGuidanceEnable = (byte)voiceGuidance.enable;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceGuidanceInfoInterface.VoiceGuidancePlayMode = (byte)voiceGuidance.playMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceGuidanceInfoInterface.VoiceGuidSlowPlaySpeed = (byte)voiceGuidance.slowPlaySpeed;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceGuidanceInfoInterface.VoiceGuidFastPlaySpeed = (byte)voiceGuidance.fastPlaySpeed;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceGuidanceInfoInterface.VoiceGuidVolumeLevel = (byte)voiceGuidance.volumeLevel;
            }
            catch (Exception)
            {
                error = true;
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset VoiceGuidance information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetVoiceGuidanceInfo()
        {
            if (this.voiceGuidanceInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.voiceGuidanceInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get VoicePlayback information
        /// </summary>
        /// <param name="voicePlayback"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetVoicePlaybackInfo(out VoicePlaybackInfo voicePlayback)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            voicePlayback = null;
            if (this.voicePlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            voicePlayback = new VoicePlaybackInfo();
            voicePlayback.version = this.voicePlaybackInfoInterface.Version;
            // PlayMode is read twice. The value 0xFAFA is mapped to PlayMode.UnSupport, and any
            // other value is cast directly; SetVoicePlaybackInfoData maps UnSupport back to
            // 0xFAFA, so a round trip keeps the raw value.
            if (this.voicePlaybackInfoInterface.PlayMode == 0xfaFA)
            {
                voicePlayback.voicePlayMode = Enums.PlayMode.UnSupport;
            }
            else
            {
                voicePlayback.voicePlayMode = (Enums.PlayMode)this.voicePlaybackInfoInterface.PlayMode;
            }
            voicePlayback.playSpeedMode = (Enums.PlaySpeedMode)this.voicePlaybackInfoInterface.PlaySpeedMode;
            voicePlayback.slowPlayMode = (PlaySpeed)this.voicePlaybackInfoInterface.SlowPlayMode;
            voicePlayback.fastPlayMode = (PlaySpeed)this.voicePlaybackInfoInterface.FastPlayMode;
            // Both the back-skip interval and the rew mode are read here, but
            // SetVoicePlaybackInfoData writes at most one of them, chosen by the recorder's
            // backSkipSetting.
            voicePlayback.backSkipInterval = this.voicePlaybackInfoInterface.BackSkipInterval;
            voicePlayback.setRewMode = (Enums.RewMode)this.voicePlaybackInfoInterface.RewMode;
            voicePlayback.forwardSkipInterval = this.voicePlaybackInfoInterface.ForwardSkipInterval;
            voicePlayback.maxSkipInterval = this.voicePlaybackInfoInterface.MaxSkipInterval;
            voicePlayback.skipIntervalMode = (Enums.SkipInterval)this.voicePlaybackInfoInterface.SkipIntervalMode;
            voicePlayback.noiseCancel = (Enums.NoiseCancelMode)this.voicePlaybackInfoInterface.NoiseCancelMode;
            voicePlayback.voiceFilter = (Enums.OnOffSetting)this.voicePlaybackInfoInterface.VoiceFilter;

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set VoicePlayback information
        /// </summary>
        /// <param name="voicePlayback"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetVoicePlaybackInfo(VoicePlaybackInfo voicePlayback)
        {
            if (voicePlayback == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.voicePlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // False from the data helper, including the case where the playback support info could
            // not be fetched, maps to ErrorSetAnyData without a flush.
            bool result = this.SetVoicePlaybackInfoData(voicePlayback);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.voicePlaybackInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Fetches playback support info first, then writes play mode, speeds, the skip settings
        /// the recorder reports as writable, noise cancel and voice filter. Each write has its own
        /// try, and any failure makes the result false.
        /// </summary>
        private bool SetVoicePlaybackInfoData(VoicePlaybackInfo voicePlayback)
        {
            bool error = false;

            PlaybackSupportInfo playbackSupportInfo = null;
            // Both skip branches below dereference playbackSupportInfo, so nothing is written
            // unless the recorder information call fills it in.
            Enums.ResultCode supportResult = this.recorderInformationClass.GetPlaybackSupportInfo(out playbackSupportInfo);
            // A failed support lookup returns before any property is written, so the device
            // settings stay as they were.
            if (supportResult != Enums.ResultCode.Success)
            {
                return false;
            }

            try
            {
                // This reverses the getter's mapping: UnSupport is written as 0xFAFA and any other
                // mode as its numeric value.
                if (voicePlayback.voicePlayMode == Enums.PlayMode.UnSupport)
                {
                    this.voicePlaybackInfoInterface.PlayMode = 0xfaFA;
                }
                else
                {
                    this.voicePlaybackInfoInterface.PlayMode = (ushort)voicePlayback.voicePlayMode;
                }

            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voicePlaybackInfoInterface.PlaySpeedMode = (byte)voicePlayback.playSpeedMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voicePlaybackInfoInterface.SlowPlayMode = (byte)voicePlayback.slowPlayMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voicePlaybackInfoInterface.FastPlayMode = (byte)voicePlayback.fastPlayMode;
            }
            catch (Exception)
            {
                error = true;
            }
            // backSkipSetting picks the field: 0xFAFA writes RewMode, 0xFA writes nothing, and any
            // other value writes BackSkipInterval. For example, a setting of 5 writes
            // backSkipInterval and ignores setRewMode.
            if (playbackSupportInfo.backSkipSetting == 0xfaFA)
            {
                try
                {
                    this.voicePlaybackInfoInterface.RewMode = (byte)voicePlayback.setRewMode;
                }
                catch (Exception)
                {
                    error = true;
                }
            }
            else if (playbackSupportInfo.backSkipSetting != 0xfa)
            {
                try
                {
                    this.voicePlaybackInfoInterface.BackSkipInterval = voicePlayback.backSkipInterval;
                }
                catch (Exception)
                {
                    error = true;
                }
            }
            // The same three-way choice for forward skip: 0xFAFA writes SkipIntervalMode, 0xFA
            // writes nothing, and any other value writes ForwardSkipInterval.
            if (playbackSupportInfo.forwardSkipSetting == 0xfaFA)
            {
                try
                {
                    this.voicePlaybackInfoInterface.SkipIntervalMode = (byte)voicePlayback.skipIntervalMode;
                }
                catch (Exception)
                {
                    error = true;
                }
            }
            else if (playbackSupportInfo.forwardSkipSetting != 0xfa)
            {
                try
                {
                    this.voicePlaybackInfoInterface.ForwardSkipInterval = voicePlayback.forwardSkipInterval;
                }
                catch (Exception)
                {
                    error = true;
                }
            }
            try
            {
                this.voicePlaybackInfoInterface.NoiseCancelMode = (byte)voicePlayback.noiseCancel;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voicePlaybackInfoInterface.VoiceFilter = (byte)voicePlayback.voiceFilter;
            }
            catch (Exception)
            {
                error = true;
            }

            // Returns false when any field threw, so the caller skips Flush.
            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset VoicePlayback information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetVoicePlaybackInfo()
        {
            if (this.voicePlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.voicePlaybackInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get VoiceRecord information
        /// </summary>
        /// <param name="voiceRecord"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetVoiceRecordInfo(out VoiceRecordInfo voiceRecord)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            voiceRecord = null;
            if (this.voiceRecordInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            voiceRecord = new VoiceRecordInfo();

            voiceRecord.version = this.voiceRecordInfoInterface.Version;
            voiceRecord.voiceRecMode = (Enums.RecMode)this.voiceRecordInfoInterface.RecMode;
            voiceRecord.recSensitivity = (Enums.RecSensitivity)this.voiceRecordInfoInterface.RecSensitivity;
            voiceRecord.vcvaMode = (Enums.OnOffSetting)this.voiceRecordInfoInterface.VcvaMode;
            voiceRecord.windFilter = (Enums.OnOffSetting)this.voiceRecordInfoInterface.WindFilter;
            // DvmSetting is read whatever the version, while SetVoiceRecordInfoData writes it only
            // from version 210 up.
            voiceRecord.dvm = (Enums.DVMSetting)this.voiceRecordInfoInterface.DvmSetting;

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set VoiceRecord information
        /// </summary>
        /// <param name="voiceRecord"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetVoiceRecordInfo(VoiceRecordInfo voiceRecord)
        {
            if (voiceRecord == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.voiceRecordInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // Any failed field write returns ErrorSetAnyData before Flush.
            bool result = this.SetVoiceRecordInfoData(voiceRecord);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.voiceRecordInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Writes the record settings one try block each, so a rejected value does not stop the
        /// later ones.
        /// </summary>
        private bool SetVoiceRecordInfoData(VoiceRecordInfo voiceRecord)
        {
            bool error = false;

            try
            {
                this.voiceRecordInfoInterface.RecMode = (byte)voiceRecord.voiceRecMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceRecordInfoInterface.RecSensitivity = (byte)voiceRecord.recSensitivity;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceRecordInfoInterface.VcvaMode = (byte)voiceRecord.vcvaMode;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.voiceRecordInfoInterface.WindFilter = (byte)voiceRecord.windFilter;
            }
            catch (Exception)
            {
                error = true;
            }
            // The version is read outside any try. Below 210 the dvm value is ignored without
            // raising an error; for example, with version 200 the four other fields are written
            // and the method can still return true.
            if (this.voiceRecordInfoInterface.Version >= 210)
            {
                try
                {
                    this.voiceRecordInfoInterface.DvmSetting = (byte)voiceRecord.dvm;
                }
                catch (Exception)
                {
                    error = true;
                }
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset VoiceRecord information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetVoiceRecordInfo()
        {
            if (this.voiceRecordInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.voiceRecordInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get VoiceDisplay information
        /// </summary>
        /// <param name="voiceDisplay"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetVoiceDisplayInfo(out VoiceDisplayInfo voiceDisplay)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            voiceDisplay = null;
            if (this.voiceDispInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // The two display modes are cast straight from device bytes; SetVoiceDisplayInfoData
            // is where they are checked against the recorder's support list.
            voiceDisplay = new VoiceDisplayInfo();

            voiceDisplay.version = this.voiceDispInfoInterface.Version;
            voiceDisplay.modePlay = (Enums.DispModePlay)this.voiceDispInfoInterface.DispModePlay;
            voiceDisplay.modeRec = (Enums.DispModeRec)this.voiceDispInfoInterface.DispModeRec;

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set VoiceDisplay information
        /// </summary>
        /// <param name="voiceDisplay"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetVoiceDisplayInfo(VoiceDisplayInfo voiceDisplay)
        {
            if (voiceDisplay == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.voiceDispInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A mode rejected by the support check, or a failed write, both return ErrorSetAnyData
            // before Flush.
            bool result = this.SetVoiceDisplayInfoData(voiceDisplay);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.voiceDispInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Validates each mode against the list built from the recorder's display support info
        /// before writing it. The play and rec modes are handled independently, so a rejected play
        /// mode still lets the rec mode be written.
        /// </summary>
        private bool SetVoiceDisplayInfoData(VoiceDisplayInfo voiceDisplay)
        {
            bool error = false;

            Enums.DispModePlay[] displayModePlayList = null;
            // When the support list is available, the requested mode must appear in it. For
            // example, with the list {Comment, FileLength}, a modePlay of RecDate is not written
            // and sets error.
            bool enableGetVal = this.GetEnableDisplayModePlay(out displayModePlayList);
            if (enableGetVal == true)
            {
                enableGetVal = this.FindDisplayModePlay(displayModePlayList, voiceDisplay.modePlay);
            }
            else
            {
                // When the list cannot be built (missing interface, missing RecorderInformation or
                // failed lookup), the check is skipped and the value is written unvalidated.
                enableGetVal = true;
            }
            if (enableGetVal == true)
            {
                try
                {
                    this.voiceDispInfoInterface.DispModePlay = (byte)voiceDisplay.modePlay;
                }
                catch (Exception)
                {
                    error = true;
                }
            }
            else
            {
                // A mode absent from the support list counts as a failure even though nothing was
                // sent to the device.
                error = true;
            }

            Enums.DispModeRec[] displayModeRecList = null;
            // GetEnableDisplayModeRec calls GetDisplaySupportInfo again, so one set operation
            // fetches the support info twice.
            enableGetVal = this.GetEnableDisplayModeRec(out displayModeRecList);
            if (enableGetVal == true)
            {
                enableGetVal = this.FindDisplayModeRec(displayModeRecList, voiceDisplay.modeRec);
            }
            else
            {
                enableGetVal = true;
            }
            if (enableGetVal == true)
            {
                try
                {
                    this.voiceDispInfoInterface.DispModeRec = (byte)voiceDisplay.modeRec;
                }
                catch (Exception)
                {
                    error = true;
                }
            }
            else
            {
                error = true;
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Linear search returning true on the first match. A null list returns false, but
        /// SetVoiceDisplayInfoData calls this only after GetEnableDisplayModePlay returned true,
        /// and that path leaves a non-null array.
        /// </summary>
        private bool FindDisplayModePlay(Enums.DispModePlay[] displayModePlayList, Enums.DispModePlay modePlay)
        {
            if (displayModePlayList == null)
            {
                return false;
            }

            bool ret = false;
            for (int cnt = 0; cnt < displayModePlayList.Length; cnt++)
            {
                if (displayModePlayList[cnt] == modePlay)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Same linear search for record display modes; a null list returns false.
        /// </summary>
        private bool FindDisplayModeRec(Enums.DispModeRec[] displayModeRecList, Enums.DispModeRec modeRec)
        {
            if (displayModeRecList == null)
            {
                return false;
            }

            bool ret = false;
            for (int cnt = 0; cnt < displayModeRecList.Length; cnt++)
            {
                if (displayModeRecList[cnt] == modeRec)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Get enable DisplayModePlay list
        /// </summary>
        /// <param name="displayModePlayList"></param>
        /// <returns></returns>
        internal bool GetEnableDisplayModePlay(out Enums.DispModePlay[] displayModePlayList)
        {
            // Returns false with a null list when the display interface, the RecorderInformation
            // or the support lookup is unavailable; SetVoiceDisplayInfoData treats that false as
            // "no restriction".
            displayModePlayList = null;

            if (this.voiceDispInfoInterface == null)
            {
                return false;
            }
            if (this.recorderInformationClass == null)
            {
                return false;
            }

            DisplaySupportInfo displaySupportInfo = null;
            Enums.ResultCode result = this.recorderInformationClass.GetDisplaySupportInfo(out displaySupportInfo);
            if (result != Enums.ResultCode.Success)
            {
                return false;
            }

            List<Enums.DispModePlay> mode = new List<Enums.DispModePlay>();
            // A zero mask yields the single entry UnSupport, so SetVoiceDisplayInfoData then
            // accepts only UnSupport as the play mode.
            if (displaySupportInfo.voicePlay == 0)
            {
                mode.Add(Enums.DispModePlay.UnSupport);
            }
            else
            {
                bool isSupportDown = false;
                // Bit 0x8000 adds a Down variant right after each base mode. For example,
                // voicePlay 0x8101 gives Comment, DownComment, PlaybackTime, DownPlaybackTime.
                if ((displaySupportInfo.voicePlay & 0x8000) > 0)
                {
                    isSupportDown = true;
                }

                // The list order follows the order of these checks, not the bit order: 0x0100
                // comes first and 0x0001 fourth. Bits 0x1000, 0x2000 and 0x4000 are not checked.
                if ((displaySupportInfo.voicePlay & 0x0100) > 0)
                {
                    mode.Add(Enums.DispModePlay.Comment);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownComment);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0004) > 0)
                {
                    mode.Add(Enums.DispModePlay.FileLength);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownFileLength);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0008) > 0)
                {
                    mode.Add(Enums.DispModePlay.FileName);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownFileName);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0001) > 0)
                {
                    mode.Add(Enums.DispModePlay.PlaybackTime);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownPlaybackTime);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0020) > 0)
                {
                    mode.Add(Enums.DispModePlay.RecDate);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownRecDate);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0080) > 0)
                {
                    mode.Add(Enums.DispModePlay.RecDateTime);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownRecDateTime);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0040) > 0)
                {
                    mode.Add(Enums.DispModePlay.RecTime);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownRecTime);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0200) > 0)
                {
                    mode.Add(Enums.DispModePlay.RemainingRecordingTime);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownRemainingRecordingTime);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0002) > 0)
                {
                    mode.Add(Enums.DispModePlay.SeekBar);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownSeekBar);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0010) > 0)
                {
                    mode.Add(Enums.DispModePlay.TagInfo);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownTagInfo);
                    }
                }
                // A mask holding only unchecked bits, such as 0x8000 alone, is non-zero but adds
                // nothing, which gives an empty array; every requested play mode is then rejected.
                if ((displaySupportInfo.voicePlay & 0x0800) > 0)
                {
                    mode.Add(Enums.DispModePlay.TIME);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownTIME);
                    }
                }
                if ((displaySupportInfo.voicePlay & 0x0400) > 0)
                {
                    mode.Add(Enums.DispModePlay.Worktype);
                    if (isSupportDown == true)
                    {
                        mode.Add(Enums.DispModePlay.DownWorktype);
                    }
                }
            }

            // Returns true with the built array even when it is empty.
            displayModePlayList = mode.ToArray();

            return true;
        }

        /// <summary>
        /// Get enable DisplayModeRec list
        /// </summary>
        /// <param name="displayModeRecList"></param>
        /// <returns></returns>
        internal bool GetEnableDisplayModeRec(out Enums.DispModeRec[] displayModeRecList)
        {
            // Same guard and fallback rules as GetEnableDisplayModePlay: a false return leaves the
            // list null, and the caller skips validation.
            displayModeRecList = null;

            if (this.voiceDispInfoInterface == null)
            {
                return false;
            }
            if (this.recorderInformationClass == null)
            {
                return false;
            }

            DisplaySupportInfo displaySupportInfo = null;
            Enums.ResultCode result = this.recorderInformationClass.GetDisplaySupportInfo(out displaySupportInfo);
            if (result != Enums.ResultCode.Success)
            {
                return false;
            }

            List<Enums.DispModeRec> mode = new List<Enums.DispModeRec>();
            // A zero record mask yields the single entry UnSupport.
            if (displaySupportInfo.voiceRec == 0)
            {
                mode.Add(Enums.DispModeRec.UnSupport);
            }
            else
            {
                // Only the four low bits are mapped, one mode each and with no Down variants. For
                // example, voiceRec 0x000A gives MemoryBar, RemainingRecordingTime, while 0x0010
                // alone gives an empty list.
                if ((displaySupportInfo.voiceRec & 0x0001) > 0)
                {
                    mode.Add(Enums.DispModeRec.LevelMeter);
                }
                if ((displaySupportInfo.voiceRec & 0x0002) > 0)
                {
                    mode.Add(Enums.DispModeRec.MemoryBar);
                }
                if ((displaySupportInfo.voiceRec & 0x0004) > 0)
                {
                    mode.Add(Enums.DispModeRec.RecordingTime);
                }
                if ((displaySupportInfo.voiceRec & 0x0008) > 0)
                {
                    mode.Add(Enums.DispModeRec.RemainingRecordingTime);
                }
            }

            displayModeRecList = mode.ToArray();

            return true;
        }

        /// <summary>
        /// Reset VoiceDisplay information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetVoiceDisplayInfo()
        {
            if (this.voiceDispInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.voiceDispInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get TimerRecording information
        /// </summary>
        /// <param name="timerRecord"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetTimerRecordingInfo(out TimerRecordingInfo timerRecord)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            timerRecord = null;
            if (this.timerRecordingInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            timerRecord = new TimerRecordingInfo();

            // Failure flag shared by the seven collection loops below; any loop that throws sets
            // it and leads to ErrorGetAnyData.
            bool result = false;
            timerRecord.version = this.timerRecordingInfoInterface.Version;
            // NumOfMaxTimerRecSetup bounds every loop, so each array has at most that many
            // entries.
            timerRecord.maxTimer = this.timerRecordingInfoInterface.NumOfMaxTimerRecSetup;
            ushort cntTimer;
            List<Enums.OnOffSetting> enableList = new List<Enums.OnOffSetting>();
            try
            {
                // As with the alarm getter, an exception ends only the current list, so arrays can
                // be shorter than maxTimer and differ in length from each other.
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    Enums.OnOffSetting enable = (Enums.OnOffSetting)this.timerRecordingInfoInterface[cntTimer];
                    enableList.Add(enable);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            // The partial array is stored even after a failure, so the caller receives what was
            // read alongside the error code.
            timerRecord.enableList = enableList.ToArray();
            List<Enums.Schedule> timerScheduleList = new List<Enums.Schedule>();
            try
            {
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    Enums.Schedule timerSchedule = (Enums.Schedule)this.timerRecordingInfoInterface.get_TimerSchedule(cntTimer);
                    timerScheduleList.Add(timerSchedule);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            timerRecord.timerScheduleList = timerScheduleList.ToArray();
            List<DateTime> startTimeList = new List<DateTime>();
            try
            {
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    DateTime startTime = this.timerRecordingInfoInterface.get_RecordStartTime(cntTimer);
                    startTimeList.Add(startTime);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            timerRecord.startTimeList = startTimeList.ToArray();
            List<DateTime> stopTimeList = new List<DateTime>();
            try
            {
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    DateTime stopTime = this.timerRecordingInfoInterface.get_RecordStopTime(cntTimer);
                    stopTimeList.Add(stopTime);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            timerRecord.stopTimeList = stopTimeList.ToArray();
            List<Enums.RecMode> recordModeList = new List<Enums.RecMode>();
            try
            {
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    Enums.RecMode recordMode = (Enums.RecMode)this.timerRecordingInfoInterface.get_RecordMode(cntTimer);
                    recordModeList.Add(recordMode);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            timerRecord.recordModeList = recordModeList.ToArray();
            List<Enums.RecSensitivity> recSensitivityList = new List<Enums.RecSensitivity>();
            try
            {
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    Enums.RecSensitivity recSensitivity = (Enums.RecSensitivity)this.timerRecordingInfoInterface.get_RecordSensitivity(cntTimer);
                    recSensitivityList.Add(recSensitivity);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            timerRecord.recSensitivityList = recSensitivityList.ToArray();
            List<Enums.DeviceVoiceFolderNo> folderNoList = new List<Enums.DeviceVoiceFolderNo>();
            try
            {
                for (cntTimer = 0; cntTimer < timerRecord.maxTimer; cntTimer++)
                {
                    Enums.DeviceVoiceFolderNo folderNo = (Enums.DeviceVoiceFolderNo)this.timerRecordingInfoInterface.get_TimerRecFolderNo(cntTimer);
                    folderNoList.Add(folderNo);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            timerRecord.folderNoList = folderNoList.ToArray();

            // The single flag does not show which list is short.
            if (result == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set TimerRecording information
        /// </summary>
        /// <param name="timerRecord"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetTimerRecordingInfo(TimerRecordingInfo timerRecord)
        {
            if (timerRecord == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.timerRecordingInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // The SetTimerRecordingInfoData result alone decides whether Flush runs.
            bool result = this.SetTimerRecordingInfoData(timerRecord);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.timerRecordingInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset TimerRecording information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetTimerRecordingInfo()
        {
            if (this.timerRecordingInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.timerRecordingInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get MusicPlayback information
        /// </summary>
        /// <param name="musicPlayback"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetMusicPlaybackInfo(out MusicPlaybackInfo musicPlayback)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            musicPlayback = null;
            if (this.musicPlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            musicPlayback = new MusicPlaybackInfo();
            musicPlayback.version = this.musicPlaybackInfoInterface.Version;
            // Uses the same 0xFAFA to UnSupport mapping as the voice playback getter.
            if (this.musicPlaybackInfoInterface.PlayMode == 0xfaFA)
            {
                musicPlayback.musicPlayMode = Enums.PlayMode.UnSupport;
            }
            else
            {
                musicPlayback.musicPlayMode = (Enums.PlayMode)this.musicPlaybackInfoInterface.PlayMode;
            }
            musicPlayback.randomMode = (Enums.OnOffSetting)this.musicPlaybackInfoInterface.RandomMode;
            musicPlayback.equalizerMode = (Enums.EqualizerMode)this.musicPlaybackInfoInterface.EqualizerMode;
            // The loop bound comes from the equalizerSettingList array that new
            // MusicPlaybackInfo() already holds, not from the device. These reads are not in try
            // blocks, so a COM exception propagates and there is no ErrorGetAnyData path.
            for (uint cnt = 0; cnt < musicPlayback.equalizerSettingList.Length; cnt++)
            {
                byte setting = this.musicPlaybackInfoInterface[cnt];
                musicPlayback.equalizerSettingList[cnt] = setting;
            }
            // wowParamList is likewise pre-sized by the MusicPlaybackInfo object, and each slot is
            // filled by index through get_WowParameter.
            for (uint cnt = 0; cnt < musicPlayback.wowParamList.Length; cnt++)
            {
                Enums.WowParameter param = (Enums.WowParameter)this.musicPlaybackInfoInterface.get_WowParameter(cnt);
                musicPlayback.wowParamList[cnt] = param;
            }
            musicPlayback.euphony = (Enums.EuphonySetting)this.musicPlaybackInfoInterface.EuphonySetting;

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set MusicPlayback information
        /// </summary>
        /// <param name="musicPlayback"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetMusicPlaybackInfo(MusicPlaybackInfo musicPlayback)
        {
            if (musicPlayback == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.musicPlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed field write returns ErrorSetAnyData without flushing.
            bool result = this.SetMusicPlaybackInfoData(musicPlayback);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.musicPlaybackInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset MusicPlayback information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetMusicPlaybackInfo()
        {
            if (this.musicPlaybackInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.musicPlaybackInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get MusicDisplay information
        /// </summary>
        /// <param name="musicDisplay"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetMusicDisplayInfo(out MusicDisplayInfo musicDisplay)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            musicDisplay = null;
            if (this.musicDisplayInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            musicDisplay = new MusicDisplayInfo();

            musicDisplay.version = this.musicDisplayInfoInterface.Version;
            musicDisplay.modePlay = (Enums.DispModePlay)this.musicDisplayInfoInterface.DispModePlay;

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set MusicDisplay information
        /// </summary>
        /// <param name="musicDisplay"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetMusicDisplayInfo(MusicDisplayInfo musicDisplay)
        {
            if (musicDisplay == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.musicDisplayInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed write returns ErrorSetAnyData without flushing.
            bool result = this.SetMusicDisplayInfoData(musicDisplay);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.musicDisplayInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Writes the play display mode without the support-list check that SetVoiceDisplayInfoData
        /// applies to voice display modes.
        /// </summary>
        private bool SetMusicDisplayInfoData(MusicDisplayInfo musicDisplay)
        {
            bool error = false;

            try
            {
                this.musicDisplayInfoInterface.DispModePlay = (byte)musicDisplay.modePlay;
            }
            catch (Exception)
            {
                error = true;
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset MusicDisplay information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetMusicDisplayInfo()
        {
            if (this.musicDisplayInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.musicDisplayInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get CommentTable information
        /// </summary>
        /// <param name="commentTable"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetCommentTableInfo(out CommentTableInfo commentTable)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            commentTable = null;
            if (this.commentTableInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // Failure flag; set when the comment loop throws, and it selects ErrorGetAnyData.
            bool result = false;

            commentTable = new CommentTableInfo();
            commentTable.version = this.commentTableInfoInterface.Version;
            commentTable.maxComment = this.commentTableInfoInterface.NumOfMaxCommentList;
            commentTable.size = this.commentTableInfoInterface.CommentSize;
            commentTable.commentEntry = this.commentTableInfoInterface.NumOfCommentEntry;
            List<string> commentList = new List<string>();
            try
            {
                // Bounded by both the table capacity and the entry count. With maxComment 10 and
                // commentEntry 4, four comments are read; with commentEntry 12, only ten are read.
                for (ushort cnt = 0; cnt < commentTable.maxComment && cnt < commentTable.commentEntry; cnt++)
                {
                    string comment = this.commentTableInfoInterface[cnt];
                    // A null entry becomes an empty string so that TrimEnd cannot throw and the
                    // list keeps one item per slot read.
                    if (comment == null)
                    {
                        comment = "";
                    }
                    comment = comment.TrimEnd(null);
                    commentList.Add(comment);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            // Entries read before an exception are kept, so the array can be shorter than the
            // entry count.
            commentTable.commentList = commentList.ToArray();

            if (result == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set CommentTable information
        /// </summary>
        /// <param name="commentTable"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetCommentTableInfo(CommentTableInfo commentTable)
        {
            if (commentTable == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.commentTableInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed field write returns ErrorSetAnyData before Flush.
            bool result = this.SetCommentTableInfoData(commentTable);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                this.commentTableInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset CommentTable information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetCommentTableInfo()
        {
            if (this.commentTableInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.commentTableInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get FolderTable information
        /// </summary>
        /// <param name="folderTable"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetFolderTableInfo(out FolderTableInfo folderTable)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            folderTable = null;
            if (this.folderTableInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            folderTable = new FolderTableInfo();
            folderTable.version = this.folderTableInfoInterface.Version;
            folderTable.maxFolderNameTemplate = this.folderTableInfoInterface.NumOfMaxFolderNameTemplate;
            folderTable.folderNameSize = this.folderTableInfoInterface.FolderNameSize;
            folderTable.folderTemplateEntry = this.folderTableInfoInterface.NumOfFolderTemplateEntry;
            List<string> folderTemplateList = new List<string>();
            // Bounded only by folderTemplateEntry, not by maxFolderNameTemplate. Unlike the
            // comment table, there is no try here, so a failing read propagates an exception and
            // this method never returns ErrorGetAnyData.
            for (ushort cnt = 0; cnt < folderTable.folderTemplateEntry; cnt++)
            {
                string folderTemplate = this.folderTableInfoInterface[cnt];
                // Null entries become empty strings before trailing white space is trimmed.
                if (folderTemplate == null)
                {
                    folderTemplate = "";
                }
                folderTemplate = folderTemplate.TrimEnd(null);
                folderTemplateList.Add(folderTemplate);
            }
            folderTable.folderTemplateList = folderTemplateList.ToArray();

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set FolderTable information
        /// </summary>
        /// <param name="folderTable"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetFolderTableInfo(FolderTableInfo folderTable)
        {
            if (folderTable == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.folderTableInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed field write returns ErrorSetAnyData before Flush.
            bool result = this.SetFolderTableInfoData(folderTable);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }
            try
            {
                this.folderTableInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset FolderTable information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetFolderTableInfo()
        {
            if (this.folderTableInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.folderTableInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get JobDatabase information
        /// </summary>
        /// <param name="jobDataInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetJobDatabaseInfo(out JobDatabaseInfo jobDataInfo)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            jobDataInfo = null;
            if (this.jobDatabaseInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            jobDataInfo = new JobDatabaseInfo();
            jobDataInfo.version = this.jobDatabaseInfoInterface.Version;
            jobDataInfo.priorityLevel = this.jobDatabaseInfoInterface.PriorityLevel;
            jobDataInfo.authorIDNumber = this.jobDatabaseInfoInterface.AuthorIDNumber;
            jobDataInfo.workTypeIDNumber = this.jobDatabaseInfoInterface.WorkTypeIDNumber;
            jobDataInfo.workTypeIDSize = this.jobDatabaseInfoInterface.WorkTypeIDSize;
            // WorkTypeID is read twice, with the same double null check and trailing white-space
            // trim used for the general menu author ID.
            if (this.jobDatabaseInfoInterface.WorkTypeID != null)
            {
                jobDataInfo.workTypeID = this.jobDatabaseInfoInterface.WorkTypeID;
                if (jobDataInfo.workTypeID != null)
                {
                    jobDataInfo.workTypeID = jobDataInfo.workTypeID.TrimEnd(null);
                }
                else
                {
                    jobDataInfo.workTypeID = "";
                }
            }
            else
            {
                jobDataInfo.workTypeID = "";
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set JobDatabase information
        /// </summary>
        /// <param name="jobDataInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetJobDatabaseInfo(JobDatabaseInfo jobDataInfo)
        {
            if (jobDataInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.jobDatabaseInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed field write, including a work type ID longer than the device allows,
            // returns ErrorSetAnyData before Flush.
            bool result = this.SetJobDatabaseInfoData(jobDataInfo);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }
            try
            {
                this.jobDatabaseInfoInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            // Raised after a successful flush because the job database holds the author ID number;
            // the arguments carry an empty string.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, e);
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Writes priority, author ID number and work type ID number, each in its own try, then
        /// checks the work type ID's byte length before writing it. Any failure makes the result
        /// false.
        /// </summary>
        private bool SetJobDatabaseInfoData(JobDatabaseInfo jobDataInfo)
        {
            bool error = false;

            ushort cntCharac = 0;

            try
            {
                this.jobDatabaseInfoInterface.PriorityLevel = jobDataInfo.priorityLevel;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.jobDatabaseInfoInterface.AuthorIDNumber = jobDataInfo.authorIDNumber;
            }
            catch (Exception)
            {
                error = true;
            }
            try
            {
                this.jobDatabaseInfoInterface.WorkTypeIDNumber = jobDataInfo.workTypeIDNumber;
            }
            catch (Exception)
            {
                error = true;
            }

            // The size limit is read from the device outside any try, so a COM failure on this
            // read propagates.
            cntCharac = this.jobDatabaseInfoInterface.WorkTypeIDSize;
            // The length is measured in bytes of System.Text.Encoding.Default, not in characters.
            // With a size of 8, "ABCDEFGHI" gives 9 bytes, so it is not written. A null workTypeID
            // makes GetBytes throw ArgumentNullException, which propagates.
            byte[] charBytes = System.Text.Encoding.Default.GetBytes(jobDataInfo.workTypeID);
            if (charBytes.Length > cntCharac)
            {
                error = true;
            }
            else
            {
                try
                {
                    this.jobDatabaseInfoInterface.WorkTypeID = jobDataInfo.workTypeID;
                }
                catch (Exception)
                {
                    error = true;
                }
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset JobDatabase information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetJobDatabaseInfo()
        {
            if (this.jobDatabaseInfoInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.jobDatabaseInfoInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            // Raised after a successful reset, since resetting can change the stored author ID
            // number.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, e);
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get AuthorIDTable information
        /// </summary>
        /// <param name="authorIDInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetAuthorIDTable(out AuthorIDTable authorIDInfo)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            authorIDInfo = null;
            if (this.authorIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool result = false;

            authorIDInfo = new AuthorIDTable();
            authorIDInfo.version = this.authorIDTableInterface.Version;
            authorIDInfo.maxAuthorID = this.authorIDTableInterface.NumOfMaxAuthorID;
            authorIDInfo.authorIDSize = this.authorIDTableInterface.AuthorIDSize;
            authorIDInfo.authorIDEntry = this.authorIDTableInterface.NumOfAuthorEntry;
            List<string> authorIDList = new List<string>();
            try
            {
                // Bounded only by the entry count reported by the device, not by maxAuthorID. An
                // exception keeps the IDs read so far and sets the failure flag.
                for (ushort cnt = 0; cnt < authorIDInfo.authorIDEntry; cnt++)
                {
                    string authorID = this.authorIDTableInterface[cnt];
                    // Null entries become empty strings, so the array keeps one item for each slot
                    // read.
                    if (authorID == null)
                    {
                        authorID = "";
                    }
                    authorID = authorID.TrimEnd(null);
                    authorIDList.Add(authorID);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            authorIDInfo.authorIDList = authorIDList.ToArray();

            if (result == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set AuthorIDTable information
        /// </summary>
        /// <param name="authorIDInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetAuthorIDTable(AuthorIDTable authorIDInfo)
        {
            if (authorIDInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.authorIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed table write returns ErrorSetAnyData; neither Flush nor the event then runs.
            bool result = this.SetAuthorIDTableData(authorIDInfo);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }
            try
            {
                this.authorIDTableInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            // Raised only after a successful flush of the author table; the arguments carry an
            // empty string.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, e);
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset AuthorIDTable information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetAuthorIDTable()
        {
            if (this.authorIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                this.authorIDTableInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            // A successful table reset also raises the event, so listeners hear about a cleared
            // table as well as an edited one.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs("");
                this.AuthorIDChangeNotify(this, e);
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get WorkTypeIDTable information
        /// </summary>
        /// <param name="workTypeIDInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetWorkTypeIDTable(out WorkTypeIDTable workTypeIDInfo)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            workTypeIDInfo = null;
            if (this.worktypeIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool result = false;

            workTypeIDInfo = new WorkTypeIDTable();
            workTypeIDInfo.version = this.worktypeIDTableInterface.Version;
            workTypeIDInfo.maxWorkTypeID = this.worktypeIDTableInterface.NumOfMaxWorktypeID;
            workTypeIDInfo.workTypeIDSize = this.worktypeIDTableInterface.WorkTypeIDSize;
            workTypeIDInfo.workTypeIDEntry = this.worktypeIDTableInterface.NumOfWorktypeIDEntry;
            List<string> workTypeIDList = new List<string>();
            try
            {
                // Bounded only by the reported entry count. On an exception the IDs read so far
                // are kept and ErrorGetAnyData is returned.
                for (ushort cnt = 0; cnt < workTypeIDInfo.workTypeIDEntry; cnt++)
                {
                    string workTypeID = this.worktypeIDTableInterface[cnt];
                    if (workTypeID == null)
                    {
                        workTypeID = "";
                    }
                    workTypeID = workTypeID.TrimEnd(null);
                    workTypeIDList.Add(workTypeID);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            workTypeIDInfo.workTypeIDList = workTypeIDList.ToArray();

            if (result == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set WorkTypeIDTable information
        /// </summary>
        /// <param name="workTypeIDInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetWorkTypeIDTable(WorkTypeIDTable workTypeIDInfo)
        {
            if (workTypeIDInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.worktypeIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed table write returns ErrorSetAnyData before Flush; unlike the author table,
            // success here raises no event.
            bool result = this.SetWorkTypeIDTableData(workTypeIDInfo);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }
            try
            {
                this.worktypeIDTableInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset WorkTypeIDTable information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetWorkTypeIDTable()
        {
            if (this.worktypeIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error, and no event
                // is raised.
                this.worktypeIDTableInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }



        /// <summary>
        /// Get OptionItemIDTable information
        /// </summary>
        /// <param name="optionItemInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode GetOptionItemIDTable(out OptionItemIDTable optionItemInfo)
        {
            // Cleared first so that callers get null along with ErrorNoData.
            optionItemInfo = null;
            if (this.optionItemIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool result = false;

            optionItemInfo = new OptionItemIDTable();
            optionItemInfo.version = this.optionItemIDTableInterface.Version;
            optionItemInfo.maxOptionItem = this.optionItemIDTableInterface.NumOfMaxOptionItemID;
            optionItemInfo.optionItemSize = this.optionItemIDTableInterface.OptionItemIDSize;
            optionItemInfo.optionItemEntry = this.optionItemIDTableInterface.NumOfOptionItemEntry;
            List<string> optionItemIDList = new List<string>();
            try
            {
                // Bounded only by optionItemEntry. Null entries become empty strings, and an
                // exception keeps the entries read so far.
                for (ushort cnt = 0; cnt < optionItemInfo.optionItemEntry; cnt++)
                {
                    string optionItemID = this.optionItemIDTableInterface[cnt];
                    if (optionItemID == null)
                    {
                        optionItemID = "";
                    }
                    optionItemID = optionItemID.TrimEnd(null);
                    optionItemIDList.Add(optionItemID);
                }
            }
            catch (Exception)
            {
                result = true;
            }
            optionItemInfo.optionItemIDList = optionItemIDList.ToArray();

            if (result == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }


        /// <summary>
        /// Set OptionItemIDTable information
        /// </summary>
        /// <param name="optionItemInfo"></param>
        /// <returns></returns>
        internal Enums.ResultCode SetOptionItemIDTable(OptionItemIDTable optionItemInfo)
        {
            if (optionItemInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }
            if (this.optionItemIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed table write returns ErrorSetAnyData before Flush.
            bool result = this.SetOptionItemIDTableData(optionItemInfo);
            if (result == false)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }
            try
            {
                this.optionItemIDTableInterface.Flush();
            }
            catch (Exception)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Reset OptionItemIDTable information
        /// </summary>
        /// <returns></returns>
        internal Enums.ResultCode ResetOptionItemIDTable()
        {
            if (this.optionItemIDTableInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try
            {
                // Reset is delegated to the COM object; an exception maps to Error.
                this.optionItemIDTableInterface.Reset();
            }
            catch (Exception)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

#endregion

        /// <summary>
        /// Object disposal
        /// </summary>
        public void Dispose()
        {
            // Each settings field is released and then set to null, so a second Dispose call skips
            // it. Afterwards the group methods see null fields and return ErrorNoData or false.
            if (this.generalMenuInfoInterface != null)
            {
                // Release goes through the shared ComTypes helper; nulling the field right after
                // stops later calls from reaching a released wrapper.
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.generalMenuInfoInterface);
                this.generalMenuInfoInterface = null;
            }
            if (this.alarmPlaybackInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.alarmPlaybackInfoInterface);
                this.alarmPlaybackInfoInterface = null;
            }
            if (this.voiceGuidanceInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.voiceGuidanceInfoInterface);
                this.voiceGuidanceInfoInterface = null;
            }
            if (this.voicePlaybackInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.voicePlaybackInfoInterface);
                this.voicePlaybackInfoInterface = null;
            }
            if (this.voiceRecordInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.voiceRecordInfoInterface);
                this.voiceRecordInfoInterface = null;
            }
            if (this.voiceDispInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.voiceDispInfoInterface);
                this.voiceDispInfoInterface = null;
            }
            if (this.timerRecordingInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.timerRecordingInfoInterface);
                this.timerRecordingInfoInterface = null;
            }
            if (this.musicPlaybackInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.musicPlaybackInfoInterface);
                this.musicPlaybackInfoInterface = null;
            }
            if (this.musicDisplayInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.musicDisplayInfoInterface);
                this.musicDisplayInfoInterface = null;
            }
            if (this.commentTableInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.commentTableInfoInterface);
                this.commentTableInfoInterface = null;
            }
            if (this.folderTableInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.folderTableInfoInterface);
                this.folderTableInfoInterface = null;
            }
            if (this.jobDatabaseInfoInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.jobDatabaseInfoInterface);
                this.jobDatabaseInfoInterface = null;
            }
            if (this.authorIDTableInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.authorIDTableInterface);
                this.authorIDTableInterface = null;
            }
            if (this.worktypeIDTableInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.worktypeIDTableInterface);
                this.worktypeIDTableInterface = null;
            }
            // This is the last of the fifteen settings interfaces released here. olympusInterface
            // and recorderInformationClass are not touched by Dispose.
            if (this.optionItemIDTableInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.optionItemIDTableInterface);
                this.optionItemIDTableInterface = null;
            }
        }
    }
}
