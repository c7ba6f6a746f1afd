/*
 * Wraps a set of COM settings interfaces so recorder settings can be read, written and reset group
 * by group. The constructor stores the device-info and basic general objects, then queries the
 * device-info object for every other settings interface. A group whose interface is not obtained
 * stays null, and its Get, Set and Reset methods return ErrorNoData. Get methods copy device
 * properties into data objects, casting raw bytes to enums and trimming padded strings. Set
 * methods write each field in its own try block and call Flush only when every write succeeded.
 * Some Set and Reset methods then raise the two change events, and Dispose releases the
 * interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using olydvmgr;
using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.Device.Interfaces;
using Enums = Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    public partial class SystemInformationSinceVer3 : IDisposable
    {
        // Fields - Interface
        private IOLDMOlympusDeviceInfo olympusInterface;
        /// <summary>
        /// This is the only settings interface not obtained through GetInterface. It comes from the
        /// constructor, so it can be non-null even when olympusInterface is null, and Dispose still
        /// releases it.
        /// </summary>
        private IOLDMBasicGeneralSetting basicGeneralSettingInterface;
        /// <summary>
        /// These twelve fields are filled only by GetInterface, each from its own query, and are
        /// set back to null by Dispose. Each public Get, Set and Reset method of a group tests its
        /// field for null before it touches the device.
        /// </summary>
        private IOLDMBasicPlaybackSetting basicPlaybackSettingInterface;
        private IOLDMBasicRecordingSetting basicRecordingSettingInterface;
        private IOLDMBasicDisplaySetting basicDisplaySettingInterface;
        private IOLDMAdvancedGeneralSetting advancedGeneralSettingInterface;
        private IOLDMAdvancedDisplaySetting advancedDisplaySettingInterface;
        private IOLDMSecuritySetting securitySettingIngerface;
        private IOLDMDictationSetting dictationSettingInterface;
        private IOLDMWorktypeList worktypeListInterface;
        private IOLDMAuthorProfileList authorProfileListInterface;
        private IOLDMFolderPropertyList folderPropertyListInterface;
        private IOLDMFunctionButtonSetting functionButtonSettingInterface;
        private IOLDMFootPedalSetting footPedalSettingInterface;

        // Fields
        RecorderInformation recorderInformationClass;

        // Constants
        public const UInt16 WORKTYPE_LIST_OPTIONITEM_COUNT = 10;					// オプション項目設定個数
        public const UInt16 WORKTYPE_NAME_MAX_LEN = 16;                             // ワークタイプ名（ARで指定可能）の最大長
        /// <summary>
        /// Only the write path checks this limit. GetOptionItemData returns whatever default string
        /// the device holds, only trimmed, so a value read back is never refused on its length when
        /// it is read.
        /// </summary>
        public const UInt16 WORKTYPE_LIST_OPTIONITEM_DEFAULT_MAX_LEN = 20;          // オプション項目デフォルト値（ARで指定可能）の最大長
        /// <summary>
        /// SetBasicGeneralSettingData hands this limit and the ID to Device.CheckAuthorID. When
        /// that check returns false, the AuthorID property is not written and the whole set reports
        /// ErrorSetAnyData.
        /// </summary>
        public const UInt16 AUTHORID_MAX_LEN = 16;                                  // 個人認証ID（ARで指定可能）の最大長
        public const UInt16 PRIORITY_LEVEL_MIN = 0;                                 // プライオリティレベル最小値
        /// <summary>
        /// Together with PRIORITY_LEVEL_MIN this bounds a range of 16 levels, 0 to 15 inclusive.
        /// </summary>
        public const UInt16 PRIORITY_LEVEL_MAX = 15;                                // プライオリティレベル最大値
        public const UInt16 FOLDER_PROPERTY_ENCRYPTION_PASSWORD_MAX_LEN = 16;       // フォルダ属性の暗号化キー（ARで指定可能）の最大長

        #region constructor, GetInterface

        /// <summary>
        /// Interfaces are acquired at construction. If olympusInfo is null, only the basic general
        /// setting is available.
        /// </summary>
        public SystemInformationSinceVer3(IOLDMOlympusDeviceInfo olympusInfo, IOLDMBasicGeneralSetting basicGeneral, RecorderInformation recorderInformation)
        {
			// A null olympusInfo is accepted. GetInterface then returns before any query, so every
			// optional group stays null and only the basic general methods can reach the device.
			olympusInterface = olympusInfo;
			basicGeneralSettingInterface = basicGeneral;
			recorderInformationClass = recorderInformation;

            // This must run after the fields above are assigned, because GetInterface and
            // GetInterfaceFromSDK both read olympusInterface to decide whether to query at all.
            GetInterface();
        }

		/// <summary>
		/// Each optional settings interface is requested separately. Any one the device does not
		/// provide stays null, and its Get, Set and Reset methods then return ErrorNoData. The
		/// basic general interface is given to the constructor rather than requested here.
		/// </summary>
		private void GetInterface()
		{
			if (olympusInterface == null)
			{
				return;
			}
			// ptr is reused for every query. GetInterfaceFromSDK sets it to zero before each
			// attempt, so a failed query never leaves the previous interface's pointer behind to
			// be wrapped a second time.
			IntPtr ptr = System.IntPtr.Zero;
			bool bResult = false;

			//IOLDMBasicPlaybackSetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMBasicPlaybackSetting, out ptr);
			// GetInterfaceFromSDK already returns false for a zero pointer, so this pointer test
			// is a second guard. Both must pass before the pointer is turned into a managed
			// object.
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				// Marshal.GetObjectForIUnknown gives a runtime callable wrapper for the raw
				// pointer, and the cast asks the COM object for the interface. A failing cast is
				// not caught here and would leave the constructor with an exception.
				basicPlaybackSettingInterface = (IOLDMBasicPlaybackSetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMBasicRecordingSetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMBasicRecordingSetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				basicRecordingSettingInterface = (IOLDMBasicRecordingSetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMBasicDisplaySetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMBasicDisplaySetting, out ptr);
			// Each query stands alone, so one group that cannot be obtained leaves the groups
			// queried before and after it unaffected. The order of these blocks carries no
			// meaning.
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				basicDisplaySettingInterface = (IOLDMBasicDisplaySetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMAdvancedGeneralSetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMAdvancedGeneralSetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				advancedGeneralSettingInterface = (IOLDMAdvancedGeneralSetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMAdvancedDisplaySetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMAdvancedDisplaySetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				advancedDisplaySettingInterface = (IOLDMAdvancedDisplaySetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMSecuritySetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMSecuritySetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				securitySettingIngerface = (IOLDMSecuritySetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMDictationSetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMDictationSetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				dictationSettingInterface = (IOLDMDictationSetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMWorktypeList
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMWorktypeList, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				worktypeListInterface = (IOLDMWorktypeList)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMAuthorProfileList
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMAuthorProfileList, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				authorProfileListInterface = (IOLDMAuthorProfileList)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMFolderPropertyList
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMFolderPropertyList, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				folderPropertyListInterface = (IOLDMFolderPropertyList)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMFunctionButtonSetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMFunctionButtonSetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				functionButtonSettingInterface = (IOLDMFunctionButtonSetting)Marshal.GetObjectForIUnknown(ptr);
			}

			//IOLDMFootPedalSetting
			bResult = GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMFootPedalSetting, out ptr);
			if (bResult && (ptr != System.IntPtr.Zero))
			{
				footPedalSettingInterface = (IOLDMFootPedalSetting)Marshal.GetObjectForIUnknown(ptr);
			}
		}

		/// <summary>
		/// Returns true only when the SDK hands back a non-zero pointer. Any exception is swallowed
		/// and reported as false, with ptr set to zero.
		/// </summary>
		private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
		{
			// An out parameter must be assigned on every path, and zero here also covers the early
			// return just below.
			ptr = System.IntPtr.Zero;
			// This repeats the caller's check, so the helper returns false on its own when no
			// device-info object was supplied.
			if (olympusInterface == null)
			{
				return false;
			}
            try
            {
                // The interface id is passed by reference because the COM method takes it by
                // pointer. The requested interface pointer comes back through ptr.
                olympusInterface.QueryODIInterface(ref id, out ptr);
                if (ptr == System.IntPtr.Zero)
                {
                    // A call that completes without throwing but yields no pointer is treated the
                    // same as a thrown error.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The pointer is cleared again in case the call wrote a value before throwing, so
                // a caller never sees a nonzero pointer together with false.
                ptr = System.IntPtr.Zero;
                return false;
            }
			// This is reached only when the query returned without throwing and gave a nonzero
			// pointer.
			return true;
		}

        /// <summary>
        /// Every interface held by this object is released, including the basic general one passed
        /// to the constructor, so the caller must not use that object after Dispose.
        /// olympusInterface is not released here. Each field is set to null afterwards, so a second
        /// Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            // Each interface is handled on its own, so the release order does not matter. The
            // basic general interface is released too, even though this object did not query it.
            if (basicGeneralSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(basicGeneralSettingInterface);
                // Clearing the field right after release makes every later Get, Set or Reset on
                // this group return ErrorNoData instead of using a released object.
                basicGeneralSettingInterface = null;
            }
            if (basicPlaybackSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(basicPlaybackSettingInterface);
                basicPlaybackSettingInterface = null;
            }
            if (basicRecordingSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(basicRecordingSettingInterface);
                basicRecordingSettingInterface = null;
            }
            if (basicDisplaySettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(basicDisplaySettingInterface);
                basicDisplaySettingInterface = null;
            }
            if (advancedGeneralSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(advancedGeneralSettingInterface);
                advancedGeneralSettingInterface = null;
            }
            if (advancedDisplaySettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(advancedDisplaySettingInterface);
                advancedDisplaySettingInterface = null;
            }
            if (securitySettingIngerface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(securitySettingIngerface);
                securitySettingIngerface = null;
            }
            if (dictationSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(dictationSettingInterface);
                dictationSettingInterface = null;
            }
            if (worktypeListInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(worktypeListInterface);
                worktypeListInterface = null;
            }
            if (authorProfileListInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(authorProfileListInterface);
                authorProfileListInterface = null;
            }
            if (folderPropertyListInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(folderPropertyListInterface);
                folderPropertyListInterface = null;
            }
            if (functionButtonSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(functionButtonSettingInterface);
                functionButtonSettingInterface = null;
            }
            if (footPedalSettingInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(footPedalSettingInterface);
                footPedalSettingInterface = null;
            }
        }

        #endregion

        #region Common functions

        // Delegates
        public delegate void DelegateChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e);
        /// <summary>
        /// Handlers of either event run synchronously inside the Set or Reset call that raises
        /// them, after Flush or Reset has already succeeded. An exception from a handler therefore
        /// leaves that call even though the device change is done.
        /// </summary>
        public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

        // Events
        public event DelegateChangeActiveMedia ActiveMediaChangeNotify;
        /// <summary>
        /// This event is raised by SetBasicGeneralSetting, ResetBasicGeneralSetting,
        /// SetAuthorProfileList and ResetAuthorProfileList. ActiveMediaChangeNotify is raised by
        /// SetActiveMedia, SetBasicGeneralSetting and ResetBasicGeneralSetting.
        /// </summary>
        public event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        #endregion

        #region Basic General functions

        /// <summary>
        /// Only the active media property is read. It comes from the constructor-supplied
        /// interface, so this works even when no optional group was obtained.
        /// </summary>
        public Enums.ResultCode GetActiveMedia(out MediaSetting activeMedia)
        {
            // This is set first so the out value is defined when ErrorNoData is returned.
            activeMedia = MediaSetting.UnSupport;

            if (basicGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // This read is not inside a try block, so an exception from the device property
            // reaches the caller. The byte is cast without a range check, so a byte with no
            // matching MediaSetting member still becomes a MediaSetting value.
            activeMedia = (MediaSetting)(basicGeneralSettingInterface.ActiveMediaSetting);

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The method writes one property, flushes, and then notifies, in that order. Each failure
        /// returns before the later steps run.
        /// </summary>
        public Enums.ResultCode SetActiveMedia(MediaSetting activeMedia)
        {
            if (basicGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 主な記録メディアを設定
            try
            {
                basicGeneralSettingInterface.ActiveMediaSetting = (byte)activeMedia;
            }
            catch (Exception ex)
            {
                // This returns before Flush, so no event is raised. Error, rather than ErrorFlush,
                // tells the caller that the write itself failed.
                return Enums.ResultCode.Error;
            }

            // Flush commits the written value to the device. If it fails, no event is raised, and
            // the new value may not be stored on the device.
            try
            {
                basicGeneralSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            // The media is read back from the device after Flush, so subscribers get the stored
            // value rather than the requested one.
            if (ActiveMediaChangeNotify != null)
            {
                MediaSetting setMedia = (MediaSetting)(basicGeneralSettingInterface.ActiveMediaSetting);
                ActiveMediaChangeEventArgs eve = new ActiveMediaChangeEventArgs(setMedia);
                ActiveMediaChangeNotify(this, eve);
            }

            // This is reached only after Flush succeeded and any handlers returned.
            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// On success every field of a new BasicGeneralSetting is filled from the device. On
        /// ErrorNoData the out value is null.
        /// </summary>
        public Enums.ResultCode GetBasicGeneralSetting(out BasicGeneralSetting basicGeneral)
        {
            basicGeneral = null;

            if (basicGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 基本一般設定
            basicGeneral = new BasicGeneralSetting();
            // The reads below are not in try blocks. A property that throws ends the method with
            // an exception instead of a result code.
            basicGeneral.version = basicGeneralSettingInterface.Version;
            basicGeneral.clock = basicGeneralSettingInterface.Clock;
            // The priority level is copied as the device reports it, without a comparison against
            // PRIORITY_LEVEL_MIN or PRIORITY_LEVEL_MAX.
            basicGeneral.priorityLevel = basicGeneralSettingInterface.PriorityLevel;

            // AuthorID is read from the device twice, once for this test and once for the value,
            // so the inner null test guards the second read on its own.
            if ((basicGeneralSettingInterface.AuthorID) != null)
            {
                basicGeneral.authorID = basicGeneralSettingInterface.AuthorID;
                if ((basicGeneral.authorID) != null) // 個人認証ID
                {
                    // TrimEnd(null) strips trailing white space, which removes the padding from
                    // the fixed-length field on the device.
                    basicGeneral.authorID = basicGeneral.authorID.TrimEnd(null);
                }
                else
                {
                    basicGeneral.authorID = "";
                }
            }
            else
            {
                // Both null paths yield an empty string, so callers always get a non-null
                // authorID.
                basicGeneral.authorID = "";
            }

            // The device's USB mode value is one lower than SetModeKind. For example, a device
            // value 0 maps to enum value 1. The setter subtracts the 1 again.
            basicGeneral.usbModeSetting = (SetModeKind)(basicGeneralSettingInterface.USBModeSetting + 1);
            // Lock settings and the other enum fields here are raw bytes cast to their enum types,
            // with no range check.
            basicGeneral.usbModeLockSetting = (LockSetting)(basicGeneralSettingInterface.USBModeLockSetting);
            basicGeneral.activeMediaSetting = (MediaSetting)(basicGeneralSettingInterface.ActiveMediaSetting); // 主な記録メディア
            basicGeneral.activeMediaLockSetting = (LockSetting)(basicGeneralSettingInterface.ActiveMediaLockSetting);
            basicGeneral.beepEnableSetting = (OnOffSetting)(basicGeneralSettingInterface.BeepEnableSetting);
            basicGeneral.beepLockSetting = (LockSetting)(basicGeneralSettingInterface.BeepLockSetting);
            basicGeneral.sleepModeSetting = (SleepMode)(basicGeneralSettingInterface.SleepModeSetting);
            basicGeneral.sleepModeLockSetting = (LockSetting)(basicGeneralSettingInterface.SleepModeLockSetting);

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The argument is checked before the interface, so a null argument yields
        /// ErrorArgumentIsNull even on a device without this group.
        /// </summary>
        public Enums.ResultCode SetBasicGeneralSetting(BasicGeneralSetting basicGeneral)
        {
            if (basicGeneral == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (basicGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // When any field fails, Flush is skipped and neither event is raised. Fields that were
            // written before or after the failure are not undone by this method.
            bool ret = SetBasicGeneralSettingData(basicGeneral);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                basicGeneralSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            // Subscribers are told the author ID may have changed, with an empty ID. Handlers must
            // read the current ID themselves.
            if (AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs eve = new AuthorIDChangeEventArgs("");
                AuthorIDChangeNotify(this, eve);
            }

            // Both events fire after every successful set, whether or not either value actually
            // changed.
            if (ActiveMediaChangeNotify != null)
            {
                MediaSetting setMedia = (MediaSetting)(basicGeneralSettingInterface.ActiveMediaSetting);
                ActiveMediaChangeEventArgs eve = new ActiveMediaChangeEventArgs(setMedia);
                ActiveMediaChangeNotify(this, eve);
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Every field is written even after one has failed, so one bad value does not stop the
        /// rest. The single error flag makes the result true only when all of these writes
        /// succeeded.
        /// </summary>
        private bool SetBasicGeneralSettingData(BasicGeneralSetting basicGeneral)
        {
            bool error = false;

            // 現在時刻, 日時を設定
            try { basicGeneralSettingInterface.Clock = basicGeneral.clock; }
            catch (Exception ex) { error = true; }

            // プライオリティレベルを設定
            try { basicGeneralSettingInterface.PriorityLevel = basicGeneral.priorityLevel; }
            catch (Exception ex) { error = true; }

            // 個人認証IDを設定
            bool ret = Device.CheckAuthorID(basicGeneral.authorID, AUTHORID_MAX_LEN);
            // A rejected author ID skips only the AuthorID write. The later fields are still
            // written, and the whole set is marked as failed.
            if (ret == false)
            {
                error = true;
            }
            else
            {
                try { basicGeneralSettingInterface.AuthorID = basicGeneral.authorID; }
                catch (Exception ex) { error = true; }
            }

            // USBモード設定を設定
            try { basicGeneralSettingInterface.USBModeSetting = (byte)((int)basicGeneral.usbModeSetting - 1); }
            catch (Exception ex) { error = true; }

            // USBモード設定ロックを設定
            try { basicGeneralSettingInterface.USBModeLockSetting = (byte)basicGeneral.usbModeLockSetting; }
            catch (Exception ex) { error = true; }

            // 主な記録メディアを設定
            try { basicGeneralSettingInterface.ActiveMediaSetting = (byte)basicGeneral.activeMediaSetting; }
            catch (Exception ex) { error = true; }

            // 主な記録メディアロックを設定
            try { basicGeneralSettingInterface.ActiveMediaLockSetting = (byte)basicGeneral.activeMediaLockSetting; }
            catch (Exception ex) { error = true; }

            // ビープ設定を設定
            try { basicGeneralSettingInterface.BeepEnableSetting = (byte)basicGeneral.beepEnableSetting; }
            catch (Exception ex) { error = true; }

            // ビープロックを設定
            try { basicGeneralSettingInterface.BeepLockSetting = (byte)basicGeneral.beepLockSetting; }
            catch (Exception ex) { error = true; }

            // スリープ設定を設定
            try { basicGeneralSettingInterface.SleepModeSetting = (byte)basicGeneral.sleepModeSetting; }
            catch (Exception ex) { error = true; }

            // スリープロック設定
            try { basicGeneralSettingInterface.SleepModeLockSetting = (byte)basicGeneral.sleepModeLockSetting; }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset restores the whole basic general group on the device in one call. No Flush is
        /// issued afterwards in this method.
        /// </summary>
        public Enums.ResultCode ResetBasicGeneralSetting()
        {
            if (basicGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // A failed reset returns Error before either event, so subscribers are not notified.
            try { basicGeneralSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            // Reset can change the author ID and the active media, so both events are raised with
            // the values read back after the reset.
            if (AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs eve = new AuthorIDChangeEventArgs("");
                AuthorIDChangeNotify(this, eve);
            }

            if (ActiveMediaChangeNotify != null)
            {
                MediaSetting setMedia = (MediaSetting)(basicGeneralSettingInterface.ActiveMediaSetting);
                ActiveMediaChangeEventArgs eve = new ActiveMediaChangeEventArgs(setMedia);
                ActiveMediaChangeNotify(this, eve);
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Basic Playback functions

        /// <summary>
        /// The out object is created only after the interface check, so on ErrorNoData the caller
        /// receives null.
        /// </summary>
        public Enums.ResultCode GetBasicPlaybackSetting(out BasicPlaybackSetting basicPlayback)
        {
            basicPlayback = null;

            if (basicPlaybackSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 基本再生設定
            basicPlayback = new BasicPlaybackSetting();
            // Version is copied for the caller and is not used to choose how the fields below are
            // read.
            basicPlayback.version = basicPlaybackSettingInterface.Version;
            basicPlayback.volume = basicPlaybackSettingInterface.Volume;
            basicPlayback.playbackModeSetting = (PlayMode)(basicPlaybackSettingInterface.PlaybackModeSetting);
            basicPlayback.playbackModeLockSetting = (LockSetting)(basicPlaybackSettingInterface.PlaybackModeLockSetting);
            basicPlayback.speedModeSetting = (PlaySpeedMode)(basicPlaybackSettingInterface.SpeedModeSetting);
            basicPlayback.speedModeLockSetting = (LockSetting)(basicPlaybackSettingInterface.SpeedModeLockSetting);
            basicPlayback.slowPlaybackSpeed = (PlaySpeed)(basicPlaybackSettingInterface.SlowPlaybackSpeedSetting);
            // The slow playback lock is read from SpeedModeLockSetting, the same property as
            // speedModeLockSetting, so both fields carry the same value.
            basicPlayback.slowPlaybackSpeedLockSetting = (LockSetting)(basicPlaybackSettingInterface.SpeedModeLockSetting);
            basicPlayback.fastPlaybackSpeed = (PlaySpeed)(basicPlaybackSettingInterface.FastPlaybackSpeedSetting);
            basicPlayback.fastPlaybackSpeedLockSetting = (LockSetting)(basicPlaybackSettingInterface.FastPlaybackSpeedLockSetting);
            // The skip amounts are plain numbers, not enums, and are copied as ushort. The index
            // settings beside them are cast to RewMode and SkipInterval.
            basicPlayback.backSkipSetting = (ushort)(basicPlaybackSettingInterface.BackSkipSetting);
            basicPlayback.backSkipIndexSetting = (RewMode)(basicPlaybackSettingInterface.BackSkipIndexSetting);
            basicPlayback.backSkipLockSetting = (LockSetting)(basicPlaybackSettingInterface.BackSkipLockSetting);
            basicPlayback.forwardSkipSetting = (ushort)(basicPlaybackSettingInterface.ForwardSkipSetting);
            basicPlayback.forwardSkipIndexSetting = (SkipInterval)(basicPlaybackSettingInterface.ForwardSkipIndexSetting);
            basicPlayback.forwardSkipLockSetting = (LockSetting)(basicPlaybackSettingInterface.ForwardSkipLockSetting);

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Same sequence as the other Set methods: argument check, interface check, write all
        /// fields, then Flush only if every write succeeded. No event is raised for this group.
        /// </summary>
        public Enums.ResultCode SetBasicPlaybackSetting(BasicPlaybackSetting basicPlayback)
        {
            if (basicPlayback == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (basicPlaybackSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetBasicPlaybackSettingData(basicPlayback);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                basicPlaybackSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Each of the fifteen assignments below is tried on its own. The result is false if any of
        /// them threw.
        /// </summary>
        private bool SetBasicPlaybackSettingData(BasicPlaybackSetting basicPlayback)
        {
            bool error = false;

            // 音量を設定
            try { basicPlaybackSettingInterface.Volume = basicPlayback.volume; }
            catch (Exception ex) { error = true; }

            // 再生モード設定を設定
            try { basicPlaybackSettingInterface.PlaybackModeSetting = (byte)(basicPlayback.playbackModeSetting); }
            catch (Exception ex) { error = true; }

            // 再生モードロック設定を設定
            try { basicPlaybackSettingInterface.PlaybackModeLockSetting = (byte)(basicPlayback.playbackModeLockSetting); }
            catch (Exception ex) { error = true; }

            // 再生速度設定を設定
            try { basicPlaybackSettingInterface.SpeedModeSetting = (byte)(basicPlayback.speedModeSetting); }
            catch (Exception ex) { error = true; }

            // 再生速度ロック設定を設定
            try { basicPlaybackSettingInterface.SpeedModeLockSetting = (byte)(basicPlayback.speedModeLockSetting); }
            catch (Exception ex) { error = true; }

            // スロー再生速度設定を設定
            try { basicPlaybackSettingInterface.SlowPlaybackSpeedSetting = (byte)(basicPlayback.slowPlaybackSpeed); }
            catch (Exception ex) { error = true; }

            // スロー再生速度ロックを設定
            try { basicPlaybackSettingInterface.SpeedModeLockSetting = (byte)(basicPlayback.slowPlaybackSpeedLockSetting); }
            catch (Exception ex) { error = true; }

            // 高速再生速度を設定
            try { basicPlaybackSettingInterface.FastPlaybackSpeedSetting = (byte)(basicPlayback.fastPlaybackSpeed); }
            catch (Exception ex) { error = true; }

            // 高速再生速度ロックを設定
            try { basicPlaybackSettingInterface.FastPlaybackSpeedLockSetting = (byte)(basicPlayback.fastPlaybackSpeedLockSetting); }
            catch (Exception ex) { error = true; }

            // 巻戻し間隔を設定
            try { basicPlaybackSettingInterface.BackSkipSetting = basicPlayback.backSkipSetting; }
            catch (Exception ex) { error = true; }

            // 巻戻しスキップスピードを設定
            try { basicPlaybackSettingInterface.BackSkipIndexSetting = (byte)(basicPlayback.backSkipIndexSetting); }
            catch (Exception ex) { error = true; }

            // 巻戻し間隔ロックを設定
            try { basicPlaybackSettingInterface.BackSkipLockSetting = (byte)(basicPlayback.backSkipLockSetting); }
            catch (Exception ex) { error = true; }

            // 早送り間隔を設定
            try { basicPlaybackSettingInterface.ForwardSkipSetting = basicPlayback.forwardSkipSetting; }
            catch (Exception ex) { error = true; }

            // 早送りスキップスピードを設定
            try { basicPlaybackSettingInterface.ForwardSkipIndexSetting = (byte)(basicPlayback.forwardSkipIndexSetting); }
            catch (Exception ex) { error = true; }

            // 早送り間隔ロックを設定
            try { basicPlaybackSettingInterface.ForwardSkipLockSetting = (byte)(basicPlayback.forwardSkipLockSetting); }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// No Flush follows the reset here. None of the Reset methods in this class call Flush
        /// after Reset.
        /// </summary>
        public Enums.ResultCode ResetBasicPlaybackSetting()
        {
            if (basicPlaybackSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { basicPlaybackSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion
        
        #region Advanced Basic Recording functions

        /// <summary>
        /// Six setting and lock values plus the version are copied. As in the other simple getters,
        /// the reads are outside any try block.
        /// </summary>
        public Enums.ResultCode GetBasicRecordingSetting(out BasicRecordingSetting basicRecording)
        {
            basicRecording = null;

            if (basicRecordingSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 基本録音設定
            basicRecording = new BasicRecordingSetting();
            basicRecording.version = basicRecordingSettingInterface.Version;
            basicRecording.recordingFormatSetting = (RecMode)basicRecordingSettingInterface.RecordingFormatSetting;
            basicRecording.recordingFormatLockSetting = (LockSetting)basicRecordingSettingInterface.RecordingFormatLockSetting;
            basicRecording.microphoneSensitivitySetting = (RecSensitivity)basicRecordingSettingInterface.MicrophoneSensitivitySetting;
            basicRecording.microphoneSensitivityLockSetting = (LockSetting)basicRecordingSettingInterface.MicrophoneSensitivityLockSetting;
            basicRecording.vcvaModeSetting = (OnOffSetting)basicRecordingSettingInterface.VCVAModeSetting;
            basicRecording.vcvaModeLockSetting = (LockSetting)basicRecordingSettingInterface.VCVAModeLockSetting;

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetBasicRecordingSetting(BasicRecordingSetting basicRecording)
        {
            if (basicRecording == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (basicRecordingSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetBasicRecordingSettingData(basicRecording);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                basicRecordingSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Three setting and lock pairs are written, each attempted whatever happened to the ones
        /// before it.
        /// </summary>
        private bool SetBasicRecordingSettingData(BasicRecordingSetting basicRecording)
        {
            bool error = false;

            // 録音フォーマット設定を設定
            try { basicRecordingSettingInterface.RecordingFormatSetting = (byte)(basicRecording.recordingFormatSetting); }
            catch (Exception ex) { error = true; }

            // 録音フォーマットロック設定を設定
            try { basicRecordingSettingInterface.RecordingFormatLockSetting = (byte)(basicRecording.recordingFormatLockSetting); }
            catch (Exception ex) { error = true; }

            // マイク感度設定を設定
            try { basicRecordingSettingInterface.MicrophoneSensitivitySetting = (byte)(basicRecording.microphoneSensitivitySetting); }
            catch (Exception ex) { error = true; }

            // マイク感度ロック設定を設定
            try { basicRecordingSettingInterface.MicrophoneSensitivityLockSetting = (byte)(basicRecording.microphoneSensitivityLockSetting); }
            catch (Exception ex) { error = true; }

            // VCVAモード設定を設定
            try { basicRecordingSettingInterface.VCVAModeSetting = (byte)(basicRecording.vcvaModeSetting); }
            catch (Exception ex) { error = true; }

            // VCVAモードロック設定を設定
            try { basicRecordingSettingInterface.VCVAModeLockSetting = (byte)(basicRecording.vcvaModeLockSetting); }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        public Enums.ResultCode ResetBasicRecordingSetting()
        {
            if (basicRecordingSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { basicRecordingSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion
        
        #region Basic Display functions

        /// <summary>
        /// Twelve fields plus the version are copied into a new BasicDisplaySetting.
        /// </summary>
        public Enums.ResultCode GetBasicDisplaySetting(out BasicDisplaySetting basicDisplay)
        {
            basicDisplay = null;

            if (basicDisplaySettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 基本表示設定
            basicDisplay = new BasicDisplaySetting();
            basicDisplay.version = basicDisplaySettingInterface.Version;
            basicDisplay.backlightSetting = (OnOffSetting)(basicDisplaySettingInterface.BacklightSetting);
            basicDisplay.backlightLockSetting = (LockSetting)(basicDisplaySettingInterface.BacklightLockSetting);
            basicDisplay.ledModeSetting = (OnOffSetting)(basicDisplaySettingInterface.LEDModeSetting);
            basicDisplay.ledModeLockSetting = (LockSetting)(basicDisplaySettingInterface.LEDModeLockSetting);
            // Contrast is the one numeric field here. It is kept as a byte and written back
            // unchanged, while the others are enums cast from bytes.
            basicDisplay.contrastSetting = (byte)(basicDisplaySettingInterface.ContrastSetting);
            basicDisplay.contrastLockSetting = (LockSetting)(basicDisplaySettingInterface.ContrastLockSetting);
            basicDisplay.dateFormatSetting = (DateFormat)(basicDisplaySettingInterface.DateFormatSetting);
            basicDisplay.dateFormatLockSetting = (LockSetting)(basicDisplaySettingInterface.DateFormatLockSetting);
            basicDisplay.timeFormatSetting = (TimeFormat)(basicDisplaySettingInterface.TimeFormatSetting);
            basicDisplay.timeFormatLockSetting = (LockSetting)(basicDisplaySettingInterface.TimeFormatLockSetting);
            basicDisplay.language = (LanguageSetting)(basicDisplaySettingInterface.LanguageSetting);
            basicDisplay.languageLockSetting = (LockSetting)(basicDisplaySettingInterface.LanguageLockSetting);

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetBasicDisplaySetting(BasicDisplaySetting basicDisplay)
        {
            if (basicDisplay == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (basicDisplaySettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetBasicDisplaySettingData(basicDisplay);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                basicDisplaySettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Twelve independent writes follow. The contrast byte is written as is, and each other
        /// value is an enum narrowed to byte.
        /// </summary>
        private bool SetBasicDisplaySettingData(BasicDisplaySetting basicDisplay)
        {
            bool error = false;

            // バックライト設定を設定
            try { basicDisplaySettingInterface.BacklightSetting = (byte)(basicDisplay.backlightSetting); }
            catch (Exception ex) { error = true; }

            // バックライトロック設定を設定
            try { basicDisplaySettingInterface.BacklightLockSetting = (byte)(basicDisplay.backlightLockSetting); }
            catch (Exception ex) { error = true; }

            // LEDモード設定を設定
            try { basicDisplaySettingInterface.LEDModeSetting = (byte)(basicDisplay.ledModeSetting); }
            catch (Exception ex) { error = true; }

            // LEDモードロック設定を設定
            try { basicDisplaySettingInterface.LEDModeLockSetting = (byte)(basicDisplay.ledModeLockSetting); }
            catch (Exception ex) { error = true; }

            // コントラスト設定を設定
            try { basicDisplaySettingInterface.ContrastSetting = basicDisplay.contrastSetting; }
            catch (Exception ex) { error = true; }

            // コントラストロックを設定
            try { basicDisplaySettingInterface.ContrastLockSetting = (byte)(basicDisplay.contrastLockSetting); }
            catch (Exception ex) { error = true; }

            // 日付フォーマット設定を設定
            try { basicDisplaySettingInterface.DateFormatSetting = (byte)(basicDisplay.dateFormatSetting); }
            catch (Exception ex) { error = true; }

            // 日付フォーマットロックを設定
            try { basicDisplaySettingInterface.DateFormatLockSetting = (byte)(basicDisplay.dateFormatLockSetting); }
            catch (Exception ex) { error = true; }

            // 時刻フォーマット設定を設定
            try { basicDisplaySettingInterface.TimeFormatSetting = (byte)(basicDisplay.timeFormatSetting); }
            catch (Exception ex) { error = true; }

            // 時刻フォーマットロックを設定
            try { basicDisplaySettingInterface.TimeFormatLockSetting = (byte)(basicDisplay.timeFormatLockSetting); }
            catch (Exception ex) { error = true; }

            // 言語を設定
            try { basicDisplaySettingInterface.LanguageSetting = (byte)(basicDisplay.language); }
            catch (Exception ex) { error = true; }

            // 言語ロック設定を設定
            try { basicDisplaySettingInterface.LanguageLockSetting = (byte)(basicDisplay.languageLockSetting); }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        public Enums.ResultCode ResetBasicDisplaySetting()
        {
            if (basicDisplaySettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { basicDisplaySettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Advanced General functions

        public Enums.ResultCode GetAdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneral)
        {
            advancedGeneral = null;

            if (advancedGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 高度な一般設定
            advancedGeneral = new AdvancedGeneralSetting();
            advancedGeneral.version = advancedGeneralSettingInterface.Version;
            //(バグ修正対応)NR700_SDK_API 3.12.1(3/14) 0.25秒の場合の値
            if (advancedGeneralSettingInterface.BeepEventTypeSetting == 64250)
            {
                // Any other device value, including 250 itself, passes through unchanged, so a
                // device reading of either 64250 or 250 reaches the caller as 250.
                advancedGeneral.beepEventTypeSetting = (ushort)(250);
            }
            else
            {
                // The device property is read a second time here rather than reusing the value
                // tested above, and is cast to ushort.
                advancedGeneral.beepEventTypeSetting = (ushort)(advancedGeneralSettingInterface.BeepEventTypeSetting);
            }
            advancedGeneral.beepEventTypeLockSetting = (LockSetting)(advancedGeneralSettingInterface.BeepEventTypeLockSetting);
            advancedGeneral.slideSwitchGuideSetting = (OnOffSetting)(advancedGeneralSettingInterface.SlideSwitchGuideSetting);
            advancedGeneral.slideSwitchGuideLockSetting = (LockSetting)(advancedGeneralSettingInterface.SlideSwitchGuideLockSetting);
            advancedGeneral.permissionLockSetting = (LockSetting)(advancedGeneralSettingInterface.PermissionLockSetting);
            advancedGeneral.fileDeletePermissionSetting = (EditFlag)(advancedGeneralSettingInterface.FileDeletePermissionSetting);
            advancedGeneral.menuSetPermissionSetting = (EditFlag)(advancedGeneralSettingInterface.MenuSetPermissionSetting);
            advancedGeneral.splashMessageSetting = (SplashMessage)(advancedGeneralSettingInterface.SplashMessageSetting);
            advancedGeneral.splashMessageLockSetting = (LockSetting)(advancedGeneralSettingInterface.SplashMessageLockSetting);
            // The device's message capacity is passed to the caller as is.
            // SetAdvancedGeneralSettingData reads it again from the device rather than using this
            // field.
            advancedGeneral.splashMessageSize = (ushort)(advancedGeneralSettingInterface.SplashMessageSize);

            if ((advancedGeneralSettingInterface.SplashMessage) != null) // ユーザメッセージ
            {
                // SplashMessage is read twice, as AuthorID is in GetBasicGeneralSetting, so the
                // inner null test guards the second read. Either null path gives an empty string.
                advancedGeneral.splashMessageStr = advancedGeneralSettingInterface.SplashMessage;
                if ((advancedGeneral.splashMessageStr != null))
                {
                    advancedGeneral.splashMessageStr = advancedGeneral.splashMessageStr.TrimEnd(null);
                }
                else
                {
                    advancedGeneral.splashMessageStr = "";
                }
            }
            else
            {
                advancedGeneral.splashMessageStr = "";
            }

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetAdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneral)
        {
            if (advancedGeneral == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (advancedGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetAdvancedGeneralSettingData(advancedGeneral);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                advancedGeneralSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The beep, slide switch, permission and splash settings are written in turn. The message
        /// length is then checked against the size read live from the device before the message
        /// text is written.
        /// </summary>
        private bool SetAdvancedGeneralSettingData(AdvancedGeneralSetting advancedGeneral)
        {
            bool error = false;
            UInt16 splashMessageSize = 0;

            // ビープ音：イベントタイプ設定を設定
            //(バグ修正対応)NR700_SDK_API 3.12.1(3/14) 0.25秒の場合の値
            try { 
				// This mirrors the mapping in GetAdvancedGeneralSetting, where a caller value of
				// 250 is stored on the device as 64250.
				if (advancedGeneral.beepEventTypeSetting == 250)
				{
					advancedGeneralSettingInterface.BeepEventTypeSetting = (ushort)(64250);
				}
				else
				{
					advancedGeneralSettingInterface.BeepEventTypeSetting = (ushort)(advancedGeneral.beepEventTypeSetting); 
				}
			}
            catch (Exception ex) { error = true; }

            // ビープ音：イベントタイプ設定ロックを設定
            try { advancedGeneralSettingInterface.BeepEventTypeLockSetting = (byte)(advancedGeneral.beepEventTypeLockSetting); }
            catch (Exception ex) { error = true; }

            // スライドスイッチガイドを設定
            try { advancedGeneralSettingInterface.SlideSwitchGuideSetting = (byte)(advancedGeneral.slideSwitchGuideSetting); }
            catch (Exception ex) { error = true; }

            // スライドスイッチガイドロックを設定
            try { advancedGeneralSettingInterface.SlideSwitchGuideLockSetting = (byte)(advancedGeneral.slideSwitchGuideLockSetting); }
            catch (Exception ex) { error = true; }

            // 操作許可：許可設定ロックを設定
            try { advancedGeneralSettingInterface.PermissionLockSetting = (byte)(advancedGeneral.permissionLockSetting); }
            catch (Exception ex) { error = true; }

            // 操作許可：ファイル削除許可設定を設定
            try { advancedGeneralSettingInterface.FileDeletePermissionSetting = (byte)(advancedGeneral.fileDeletePermissionSetting); }
            catch (Exception ex) { error = true; }

            // 操作許可：メニュー設定許可設定を設定
            try { advancedGeneralSettingInterface.MenuSetPermissionSetting = (byte)(advancedGeneral.menuSetPermissionSetting); }
            catch (Exception ex) { error = true; }

            // ユーザメッセージ：ユーザメッセージ設定を設定
            try { advancedGeneralSettingInterface.SplashMessageSetting = (byte)(advancedGeneral.splashMessageSetting); }
            catch (Exception ex) { error = true; }

            // ユーザメッセージ：ユーザメッセージロック設定の取得および設定
            try { advancedGeneralSettingInterface.SplashMessageLockSetting = (byte)(advancedGeneral.splashMessageLockSetting); }
            catch (Exception ex) { error = true; }

            // ユーザメッセージ：ユーザメッセージ設定
            try { splashMessageSize = (UInt16)(advancedGeneralSettingInterface.SplashMessageSize); }
            catch (Exception ex) { error = true; }
            // The length is checked in bytes of the system ANSI code page, not in characters,
            // against the size the device reports. If reading the size failed, it stays 0, so any
            // non-empty message is refused. A null message string makes GetBytes throw here,
            // because this line is outside any try block.
            Byte[] data = Encoding.Default.GetBytes(advancedGeneral.splashMessageStr);
            // The test uses greater-than, so a message that exactly fills the reported size is
            // accepted. For example, with a size of 32, a 32-byte message is written and a 33-byte
            // message is refused without being written.
            if (data.Length > splashMessageSize)
            {
                error = true;
            }
            else
            {
                // This is reached only when the length fits, so an oversized message leaves the
                // message property unwritten by this call.
                try { advancedGeneralSettingInterface.SplashMessage = advancedGeneral.splashMessageStr; }
                catch (Exception ex) { error = true; }
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        public Enums.ResultCode ResetAdvancedGeneralSetting()
        {
            if (advancedGeneralSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { advancedGeneralSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Advanced Display Functions

        /// <summary>
        /// The two display area values and their locks are read. The area values are cast to
        /// DisplayAreaSetting without checking that the two differ.
        /// </summary>
        public Enums.ResultCode GetAdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplay)
        {
            advancedDisplay = null;

            if (advancedDisplaySettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 高度な表示設定
            advancedDisplay = new AdvancedDisplaySetting();
            advancedDisplay.version = advancedDisplaySettingInterface.Version;
            advancedDisplay.upperAreaSetting = (DisplayAreaSetting)(advancedDisplaySettingInterface.UpperAreaSetting);
            advancedDisplay.upperAreaLockSetting = (LockSetting)(advancedDisplaySettingInterface.UpperAreaLockSetting);
            advancedDisplay.lowerAreaSetting = (DisplayAreaSetting)(advancedDisplaySettingInterface.LowerAreaSetting);
            advancedDisplay.lowerAreaLockSetting = (LockSetting)(advancedDisplaySettingInterface.LowerAreaLockSetting);

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetAdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplay)
        {
            if (advancedDisplay == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (advancedDisplaySettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetAdvancedDisplaySettingData(advancedDisplay);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                advancedDisplaySettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The two area values must differ at every step, so the order of the two writes is chosen
        /// from how the request overlaps the values now on the device.
        /// </summary>
        private bool SetAdvancedDisplaySettingData(AdvancedDisplaySetting advancedDisplay)
        {
            bool error = false;

            // 上段と下段の設定が同一かどうかをチェック
            if (advancedDisplay.upperAreaSetting == advancedDisplay.lowerAreaSetting)
            {
                // Equal upper and lower values are refused here, and neither area is written. The
                // lock settings below are still written, and the method still reports failure.
                error = true; // 同一設定時のエラー
            }
            else
            {
                // Swapping the two areas directly would leave both areas briefly holding the same
                // value. When the requested pair is the current pair reversed, the lower area is
                // first moved to a spare value from 0 to 3 that neither area holds now. Example:
                // with upper 1 and lower 2, a request for upper 2 and lower 1 first sets lower to
                // 0, then upper to 2, then lower to 1.
                if (advancedDisplaySettingInterface.LowerAreaSetting == (byte)(advancedDisplay.upperAreaSetting))
                {
                    // This branch is reached when the new upper value is the current lower one.
                    // This inner test tells a full swap apart from a one-sided overlap.
                    if (advancedDisplaySettingInterface.UpperAreaSetting == (byte)(advancedDisplay.lowerAreaSetting))
                    {
                        // 新規設定上段と下段の設定値が現在の設定上段と下段の逆だった場合

                        // 設定値0x00〜0x03を現在値と異なる値から探索する
                        for (int data = 0; data < 4; data++)
                        {
                            // Upper and lower currently hold two different values, because they
                            // are the reverse of a request whose two values differ. At most two of
                            // the four candidates are excluded, so a spare is always found.
                            if (((byte)(data) != advancedDisplaySettingInterface.UpperAreaSetting) &&
                                ((byte)(data) != advancedDisplaySettingInterface.LowerAreaSetting))
                            {
                                // The temporary write's result is not checked. Whether the swap as
                                // a whole succeeded is judged by the two writes that follow.
                                SetAdvancedDisplaySettingLowerData((DisplayAreaSetting)(data));
                                break;
                            }
                        }

                        // 上段に新規設定を実施
                        if (!SetAdvancedDisplaySettingUpperData(advancedDisplay.upperAreaSetting))
                        {
                            error = true;
                        }

                        // 下段に新規設定を実施
                        if (!SetAdvancedDisplaySettingLowerData(advancedDisplay.lowerAreaSetting))
                        {
                            error = true;
                        }
                    }
                    else
                    {
                        // 下段の新規設定値が上段の現在の設定値と一致した場合

                        // 下段に新規設定を実施
                        if (!SetAdvancedDisplaySettingLowerData(advancedDisplay.lowerAreaSetting))
                        {
                            // Lower is written first so it leaves the value that upper is about to
                            // take. Example: with current upper 1 and lower 2, a request for upper
                            // 2 and lower 3 sets lower to 3, then upper to 2.
                            error = true;
                        }

                        // 上段に新規設定を実施
                        if (!SetAdvancedDisplaySettingUpperData(advancedDisplay.upperAreaSetting))
                        {
                            error = true;
                        }
                    }
                }
                else if (advancedDisplaySettingInterface.UpperAreaSetting == (byte)(advancedDisplay.lowerAreaSetting))
                {
                    // 上段の新規設定値が下段の現在の設定値と一致した場合

                    // 上段に新規設定を実施
                    if (!SetAdvancedDisplaySettingUpperData(advancedDisplay.upperAreaSetting))
                    {
                        error = true;
                    }

                    // 下段に新規設定を実施
                    if (!SetAdvancedDisplaySettingLowerData(advancedDisplay.lowerAreaSetting))
                    {
                        error = true;
                    }
                }
                else
                {
                    // 設定値0x00〜0x03をそれぞれ新規設定することになんの不具合もないケース

                    // 上段に新規設定を実施
                    if (!SetAdvancedDisplaySettingUpperData(advancedDisplay.upperAreaSetting))
                    {
                        // In this last branch neither requested value matches the other area's
                        // current value. Writing upper and then lower therefore never makes the
                        // two areas equal.
                        error = true;
                    }

                    // 下段に新規設定を実施
                    if (!SetAdvancedDisplaySettingLowerData(advancedDisplay.lowerAreaSetting))
                    {
                        error = true;
                    }
                }
            }

            // 上段ロックを設定
            try { advancedDisplaySettingInterface.UpperAreaLockSetting = (byte)(advancedDisplay.upperAreaLockSetting); }
            catch (Exception ex) { error = true; }

            // 下段ロックを設定
            try { advancedDisplaySettingInterface.LowerAreaLockSetting = (byte)(advancedDisplay.lowerAreaLockSetting); }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This returns false instead of throwing, so SetAdvancedDisplaySettingData can order the
        /// upper and lower writes freely and gather failures into one flag.
        /// </summary>
        private bool SetAdvancedDisplaySettingUpperData(DisplayAreaSetting upperAreaSetting)
        {
            try
            {
                advancedDisplaySettingInterface.UpperAreaSetting = (byte)(upperAreaSetting);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the counterpart for the lower area. It also writes the temporary spare value
        /// during a swap.
        /// </summary>
        private bool SetAdvancedDisplaySettingLowerData(DisplayAreaSetting lowerAreaSetting)
        {
            try
            {
                advancedDisplaySettingInterface.LowerAreaSetting = (byte)(lowerAreaSetting);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        public Enums.ResultCode ResetAdvancedDisplaySetting()
        {
            if (advancedDisplaySettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { advancedDisplaySettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Security Functions

        public Enums.ResultCode GetSecuritySetting(out SecuritySetting securityInfo)
        {
            securityInfo = null;

            if (securitySettingIngerface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // セキュリティ設定
            securityInfo = new SecuritySetting();
            securityInfo.version = securitySettingIngerface.Version;
            securityInfo.pinCodeLockSettng = (LockSetting)(securitySettingIngerface.PINCodeLockSetting);
            // PINs are never read back from the device. Both are left empty so that writing this
            // object back unchanged does not attempt a PIN change.
            securityInfo.pinCode = "";
            securityInfo.oldPinCode = "";
            securityInfo.authenticationLockSetting = (LockSetting)(securitySettingIngerface.AuthenticationLockSetting);
            securityInfo.supportPINAuthentication = (OnOffSetting)(securitySettingIngerface.SupportPINAuthentication);
            securityInfo.pinAuthenticationTiming = (Timing)(securitySettingIngerface.PINAuthenticationTiming);
            // The count is narrowed to byte without a check, so a device value above 255 would
            // wrap. For example, 300 becomes 44. The setter widens it back to ushort.
            securityInfo.pinAuthenticationCount = (byte)(securitySettingIngerface.PINAuthenticationPermissionCount);
            securityInfo.enableUINUnlock = (OnOffSetting)(securitySettingIngerface.EnableUINUnlock);

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Unlike SetSecuritySettingOnly, this commits the values with Flush once every field has
        /// been written.
        /// </summary>
        public Enums.ResultCode SetSecuritySetting(SecuritySetting securityInfo)
        {
            if (securityInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (securitySettingIngerface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetSecuritySettingData(securityInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                securitySettingIngerface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// This does the same as SetSecuritySetting but without Flush, so the values are not
        /// committed until some later Flush on this interface.
        /// </summary>
        public Enums.ResultCode SetSecuritySettingOnly(SecuritySetting securityInfo)
        {
            if (securityInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (securitySettingIngerface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // On failure this returns ErrorSetAnyData like the flushing version. No Flush is
            // called on either path.
            bool ret = SetSecuritySettingData(securityInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The PIN lock is written first, then the PIN change, then the authentication settings. A
        /// failed PIN change marks the set as failed but does not stop the later writes.
        /// </summary>
        private bool SetSecuritySettingData(SecuritySetting securityInfo)
        {
            bool error = false;

            // PINコードロック設定を設定
            try { securitySettingIngerface.PINCodeLockSetting = (byte)(securityInfo.pinCodeLockSettng); }
            catch (Exception ex) { error = true; }

            // パスワード（PINコード）を設定
            if (SetPinCode(securityInfo.oldPinCode, securityInfo.pinCode) != Enums.ResultCode.Success)
            {
                error = true;
            }

            // Device：認証ロック設定を設定
            try { securitySettingIngerface.AuthenticationLockSetting = (byte)(securityInfo.authenticationLockSetting); }
            catch (Exception ex) { error = true; }

            // PIN認証：サポート設定を設定
            try { securitySettingIngerface.SupportPINAuthentication = (byte)(securityInfo.supportPINAuthentication); }
            catch (Exception ex) { error = true; }

            // PIN認証：認証タイミングを設定
            try { securitySettingIngerface.PINAuthenticationTiming = (byte)(securityInfo.pinAuthenticationTiming); }
            catch (Exception ex) { error = true; }

            // PIN認証：認証回数を設定
            try { securitySettingIngerface.PINAuthenticationPermissionCount = (ushort)(securityInfo.pinAuthenticationCount); }
            catch (Exception ex) { error = true; }

            // Device：UINによるMouldのロック解除を設定
            try { securitySettingIngerface.EnableUINUnlock = (byte)(securityInfo.enableUINUnlock); }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is public, so callers can change the PIN alone. It does not call Flush itself.
        /// </summary>
        public Enums.ResultCode SetPinCode(string oldPinCode, string newPinCode)
        {
            if (securitySettingIngerface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }
            try
            {
                // The PIN is changed only when both the old and the new PIN are non-empty. If
                // either is empty the call does nothing and still reports success, which is why
                // SetSecuritySettingData can pass the empty strings that GetSecuritySetting fills
                // in. A null value does not equal "", so it is passed on to the device.
                if (((oldPinCode) != "") && ((newPinCode) != ""))
                {
                    // Any exception from ChangePINCode is reported as Error.
                    securitySettingIngerface.ChangePINCode(oldPinCode, newPinCode);
                }
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode ResetSecuritySetting()
        {
            if (securitySettingIngerface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { securitySettingIngerface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Dictation Functions

        /// <summary>
        /// Three setting and lock pairs plus the version are copied. The reads are outside any try
        /// block.
        /// </summary>
        public Enums.ResultCode GetDictationSetting(out DictationSetting dictationInfo)
        {
            dictationInfo = null;

            if (dictationSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // 口述設定
            dictationInfo = new DictationSetting();
            dictationInfo.version = dictationSettingInterface.Version;
            dictationInfo.dssModeSetting = (DSSMode)(dictationSettingInterface.DSSModeSetting);
            dictationInfo.dssModeLockSetting = (LockSetting)(dictationSettingInterface.DSSModeLockSetting);
            dictationInfo.recordingModeSetting = (RecFunction)(dictationSettingInterface.RecordingModeSetting);
            dictationInfo.recordingModeLockSetting = (LockSetting)(dictationSettingInterface.RecordingModeLockSetting);
            dictationInfo.downloadFileSetting = (DownloadSetting)(dictationSettingInterface.DownloadFileSetting);
            dictationInfo.downloadFileLockSetting = (LockSetting)(dictationSettingInterface.DownloadFileLockSetting);

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetDictationSetting(DictationSetting dictationInfo)
        {
            if (dictationInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (dictationSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetDictationSettingData(dictationInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                dictationSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The three pairs are written in the same order they are read, each in its own try block.
        /// </summary>
        private bool SetDictationSettingData(DictationSetting dictationInfo)
        {
            bool error = false;

            // DSSモード設定を設定
            try { dictationSettingInterface.DSSModeSetting = (byte)(dictationInfo.dssModeSetting); }
            catch (Exception ex) { error = true; }

            // DSSモードロック設定を設定
            try { dictationSettingInterface.DSSModeLockSetting = (byte)(dictationInfo.dssModeLockSetting); }
            catch (Exception ex) { error = true; }

            // 録音ボタン動作設定を設定
            try { dictationSettingInterface.RecordingModeSetting = (byte)(dictationInfo.recordingModeSetting); }
            catch (Exception ex) { error = true; }

            // 録音ボタン動作ロック設定を設定
            try { dictationSettingInterface.RecordingModeLockSetting = (byte)(dictationInfo.recordingModeLockSetting); }
            catch (Exception ex) { error = true; }

            // ファイルダウンロード設定を設定
            try { dictationSettingInterface.DownloadFileSetting = (byte)(dictationInfo.downloadFileSetting); }
            catch (Exception ex) { error = true; }

            // ファイルダウンロードロック設定を設定
            try { dictationSettingInterface.DownloadFileLockSetting = (byte)(dictationInfo.downloadFileLockSetting); }
            catch (Exception ex) { error = true; }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        public Enums.ResultCode ResetDictationSetting()
        {
            if (dictationSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { dictationSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Worktype List Functions

        /// <summary>
        /// Unlike the simple getters, this method records failures instead of stopping. Each pass
        /// has its own try block, and a failure anywhere gives ErrorGetAnyData with the partly
        /// filled object still returned.
        /// </summary>
        public Enums.ResultCode GetWorkTypeList(out WorkTypeList workTypeInfo)
        {
            workTypeInfo = null;

            if (worktypeListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool error = false;

            // ワークタイプ一覧
            workTypeInfo = new WorkTypeList();
            workTypeInfo.version = worktypeListInterface.Version;
            workTypeInfo.promptSetting = (OnOffSetting)(worktypeListInterface.Prompt);
            workTypeInfo.promptLockSetting = (LockSetting)(worktypeListInterface.PromptLock);
            // The maximum count, not the entry count, sizes every per-slot pass below.
            // workTypeListEntry and activeWorkTypeList are copied for the caller only.
            workTypeInfo.maxWorkTypeList = (ushort)(worktypeListInterface.NumOfMaxWorktypeList);
            workTypeInfo.workTypeListEntry = (ushort)(worktypeListInterface.NumOfWorktypeListEntry);
            workTypeInfo.activeWorkTypeList = (ushort)(worktypeListInterface.ActiveWorktypeList);
            workTypeInfo.workTypeLockSetting = (LockSetting)(worktypeListInterface.WorktypeLockSetting);

            // ワークタイプ設定
            List<string> workTypeNameList = new List<string>();
            try
            {
                // Names are read for every slot up to the maximum, so unused slots appear as empty
                // strings. A throw ends the loop, so the array may be shorter than
                // maxWorkTypeList.
                for (ushort i = 0; i < workTypeInfo.maxWorkTypeList; i++)
                {
                    // The indexer reads the name for slot i. A null name becomes empty before
                    // trimming, so the list never holds null.
                    string worktypeName = worktypeListInterface[i];
                    if ((worktypeName) == null) { worktypeName = ""; }
                    // TrimEnd(null) removes only trailing white space, so leading spaces in a name
                    // are kept.
                    worktypeName = worktypeName.TrimEnd(null);
                    workTypeNameList.Add(worktypeName);
                }
            }
            catch (Exception ex) { error = true; }
            // ToArray runs after the try block, so the array holds every name read before any
            // failure.
            workTypeInfo.workTypeNameList = workTypeNameList.ToArray();

            // オプション設定
            List<BarcodeOption> barcodeOptionList = new List<BarcodeOption>();
            try
            {
                for (ushort idx = 0; idx < workTypeInfo.maxWorkTypeList; idx++)
                {
                    // Barcode options are read in a separate pass over the same slot count, so a
                    // failure in the name pass does not stop this one.
                    BarcodeOption bcOption = (BarcodeOption)(worktypeListInterface.get_BarcodeOption(idx));
                    barcodeOptionList.Add(bcOption);
                }
            }
            catch (Exception ex) { error = true; }
            workTypeInfo.barcodeOptionList = barcodeOptionList.ToArray();

            // オプション項目設定
            List<OptionItemData> optionItemDataList = null;
            // Option items are read for every slot up to the device maximum, not only for the
            // entries in use.
            bool ret = GetOptionItemData(out optionItemDataList, workTypeInfo.maxWorkTypeList);
            if (!ret)
            {
                // A failure here sets the same flag as the name and barcode passes, so the caller
                // cannot tell from the result code which pass failed.
                error = true;
            }

            // GetOptionItemData always returns a list, possibly partly filled, so ToArray is
            // reached even when it fails.
            workTypeInfo.optionItemDataList = optionItemDataList.ToArray();

            if (error == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }

        private bool GetOptionItemData(out List<OptionItemData> optionItemDataList, ushort maxWorkTypeList)
        {
            // The list is created before the null check, so the out list is never null and
            // GetWorkTypeList can call ToArray without testing it.
            optionItemDataList = new List<OptionItemData>();

            if (worktypeListInterface == null)
            {
                return false;
            }

			bool error = false;

			// One try covers every work type, so the first failing call stops all further reading.
			// The list then holds only the work types completed before it.
			try
			{
				for (ushort workTypeNo = 0; workTypeNo < maxWorkTypeList; workTypeNo++)
				{
					OptionItemData optionItem = new OptionItemData();
					// Each work type has exactly WORKTYPE_LIST_OPTIONITEM_COUNT (10) option slots.
					// The arrays in OptionItemData must hold at least that many.
					for (ushort optionNo = 0; optionNo < WORKTYPE_LIST_OPTIONITEM_COUNT; optionNo++)
					{
						optionItem.labelList[optionNo] = worktypeListInterface.get_OptionItemLabelName(workTypeNo, optionNo);
						if ((optionItem.labelList[optionNo]) == null) { optionItem.labelList[optionNo] = ""; }
						optionItem.labelList[optionNo] = optionItem.labelList[optionNo].TrimEnd(null);

						// The input flag and button default are cast from bytes. The barcode digit
						// values are stored as the device returns them.
						optionItem.inputList[optionNo] = (OnOffSetting)(worktypeListInterface.get_OptionItemInput(workTypeNo, optionNo));
						optionItem.inputButtonDefaultList[optionNo] = (InputButtonDefault)(worktypeListInterface.get_OptionItemInputButtonDefault(workTypeNo, optionNo));
						optionItem.barcordStartDigitsList[optionNo] = worktypeListInterface.get_OptionItemBarcordeStartDigits(workTypeNo, optionNo);
						optionItem.barcordStopDigitsList[optionNo] = worktypeListInterface.get_OptionItemBarcordeStopDigits(workTypeNo, optionNo);

						// The default string is handled the same way as the label: null becomes
						// empty, then trailing white space is removed.
						optionItem.defaultList[optionNo] = worktypeListInterface.get_OptionItemDefault(workTypeNo, optionNo);
						if ((optionItem.defaultList[optionNo]) == null) { optionItem.defaultList[optionNo] = ""; }
						optionItem.defaultList[optionNo] = optionItem.defaultList[optionNo].TrimEnd(null);
					}

					// The item is added only after all ten of its options were read, so a partly
					// read work type is never in the list.
					optionItemDataList.Add(optionItem);
				}
			}
			catch (Exception ex)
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
        /// The list data is written by SetWorkTypeListData. If that reports failure, Flush is
        /// skipped and ErrorSetAnyData is returned.
        /// </summary>
        public Enums.ResultCode SetWorkTypeList(WorkTypeList workTypeInfo)
        {
            if (workTypeInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (worktypeListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetWorkTypeListData(workTypeInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                worktypeListInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// This writes the option items of each work type. maxWorkTypeList caps how many work types
        /// are written, and the length of optionItemDataList caps it too.
        /// </summary>
        private bool SetOptionItemData(WorkTypeList workTypeInfo, ushort maxWorkTypeList)
        {
            if (workTypeInfo == null)
            {
                return false;
            }

            if (worktypeListInterface == null)
            {
                return false;
            }
            if ((workTypeInfo.optionItemDataList) == null)
            {
                return true;
            }

            bool error = false;

            // Work types beyond the device maximum are flagged as an error, and the loop below
            // still writes the ones that fit.
            if (workTypeInfo.optionItemDataList.Length > maxWorkTypeList)
            {
                error = true;
            }

            // オプション項目設定
            for (ushort workTypeNo = 0; workTypeNo < maxWorkTypeList && (workTypeNo < workTypeInfo.optionItemDataList.Length); workTypeNo++)
            {
                // Example: with maxWorkTypeList 8 and 10 entries, the flag above is set and
                // entries 0 to 7 are written. With 5 entries, only 0 to 4 are written and no flag
                // is set.
                OptionItemData optionItem = workTypeInfo.optionItemDataList[workTypeNo];
                // A null entry is skipped without setting the error flag, so that work type's
                // options are not touched by this call.
                if ((optionItem) != null)
                {
                    // Oversized arrays are flagged but still walked. Only the first
                    // WORKTYPE_LIST_OPTIONITEM_COUNT entries are used. Shorter arrays throw an
                    // index error, which the catch records as a failure.
                    if (optionItem.labelList.Length > WORKTYPE_LIST_OPTIONITEM_COUNT ||
                        optionItem.inputList.Length > WORKTYPE_LIST_OPTIONITEM_COUNT ||
                        optionItem.inputButtonDefaultList.Length > WORKTYPE_LIST_OPTIONITEM_COUNT ||
                        optionItem.barcordStartDigitsList.Length > WORKTYPE_LIST_OPTIONITEM_COUNT ||
                        optionItem.barcordStopDigitsList.Length > WORKTYPE_LIST_OPTIONITEM_COUNT ||
                        optionItem.defaultList.Length > WORKTYPE_LIST_OPTIONITEM_COUNT)
                    {
						// The flag is raised before the loop below. That loop still writes the
						// first ten entries of each oversized array.
						error = true;
					}

					try
					{
						for (ushort optionNo = 0; optionNo < WORKTYPE_LIST_OPTIONITEM_COUNT; optionNo++)
						{
							// Options with an empty label are skipped entirely, so their input,
							// button and digit settings are not written. A null label throws, and
							// the catch below ends the rest of this work type.
							if ((optionItem.labelList[optionNo].Length) != 0)
							{
								// The label, input flag, button default and both barcode digit
								// values are written in this order before the default string's
								// length is checked.
								worktypeListInterface.set_OptionItemLabelName(workTypeNo, optionNo, optionItem.labelList[optionNo]);
								worktypeListInterface.set_OptionItemInput(workTypeNo, optionNo, (byte)(optionItem.inputList[optionNo]));
								worktypeListInterface.set_OptionItemInputButtonDefault(workTypeNo, optionNo, (byte)(optionItem.inputButtonDefaultList[optionNo]));
								worktypeListInterface.set_OptionItemBarcordeStartDigits(workTypeNo, optionNo, optionItem.barcordStartDigitsList[optionNo]);
								worktypeListInterface.set_OptionItemBarcordeStopDigits(workTypeNo, optionNo, optionItem.barcordStopDigitsList[optionNo]);

                                // デフォルト文字列長チェック
                                Byte[] data = Encoding.Default.GetBytes(optionItem.defaultList[optionNo]);
                                // The default string is limited to
                                // WORKTYPE_LIST_OPTIONITEM_DEFAULT_MAX_LEN (20) bytes in the
                                // system ANSI code page. A string that is too long is skipped, and
                                // the other fields of that option are already written by then.
                                if (data.Length > WORKTYPE_LIST_OPTIONITEM_DEFAULT_MAX_LEN)
                                {
                                    error = true;
                                }
                                else
                                {
                                    worktypeListInterface.set_OptionItemDefault(workTypeNo, optionNo, optionItem.defaultList[optionNo]);
                                }
							}
						}
					}
					catch (Exception ex)
					{
						error = true;
					}
				}
                
            }

            // This returns true when an error occurred, the reverse of the other ...Data helpers,
            // which return true on success.
            return error;
        }

        public Enums.ResultCode ResetWorkTypeList()
        {
            if (worktypeListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { worktypeListInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region AuthorProfile List Functions

        /// <summary>
        /// This has the same shape as GetWorkTypeList: the device counts first, then one pass per
        /// array over the maximum number of profiles, each pass with its own try block.
        /// </summary>
        public Enums.ResultCode GetAuthorProfileList(out AuthorProfileList authorProfileInfo)
        {
            authorProfileInfo = null;

            if (authorProfileListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool error = false;

            // 個人認証ID一覧
            authorProfileInfo = new AuthorProfileList();
            authorProfileInfo.version = authorProfileListInterface.Version;
            authorProfileInfo.promptSetting = (OnOffSetting)(authorProfileListInterface.PromptSetting);
            authorProfileInfo.promptLockSetting = (LockSetting)(authorProfileListInterface.PromptLockSetting);
            authorProfileInfo.numOfMaxAuthorProfileList = (ushort)(authorProfileListInterface.NumOfMaxAuthorProfileList);
            authorProfileInfo.numOfAuthorProfileList = (ushort)(authorProfileListInterface.NumOfAuthorProfileListEntry);
            // The entry count and active index are copied for the caller. They do not limit the
            // loops below.
            authorProfileInfo.activeAuthorProfileList = (ushort)(authorProfileListInterface.ActiveAuthorProfileListEntry);
            authorProfileInfo.authorProfileLockSetting = (LockSetting)(authorProfileListInterface.AuthorProfileLockSetting);

            List<string> authorIDList = new List<string>();
            try
            {
                for (ushort i = 0; i < authorProfileInfo.numOfMaxAuthorProfileList; i++)
                {
                    // The indexer gives the author ID of slot i. A null becomes empty and trailing
                    // padding is trimmed.
                    string authorID = authorProfileListInterface[i];
                    if ((authorID) == null) { authorID = ""; }
                    authorID = authorID.TrimEnd(null);
                    authorIDList.Add(authorID);
                }
            }
            catch (Exception ex) { error = true; }
            authorProfileInfo.authorIDList = authorIDList.ToArray();

            List<byte> priorityLevelList = new List<byte>();
            try
            {
                for (ushort i = 0; i < authorProfileInfo.numOfMaxAuthorProfileList; i++)
                {
                    // The priority is taken as a raw byte. The shown code does not check it
                    // against PRIORITY_LEVEL_MIN or PRIORITY_LEVEL_MAX.
                    byte priority = authorProfileListInterface.get_PriorityLevel(i);
                    priorityLevelList.Add(priority);
                }
            }
            catch (Exception ex) { error = true; }
            // authorIDList and priorityLevelList are parallel by slot index. If one pass fails
            // part way, the two arrays can differ in length.
            authorProfileInfo.priorityLevelList = priorityLevelList.ToArray();

            if (error == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetAuthorProfileList(AuthorProfileList authorProfileInfo)
        {
            if (authorProfileInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (authorProfileListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // If SetAuthorProfileListData reports failure, both Flush and the event are skipped.
            bool ret = SetAuthorProfileListData(authorProfileInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                authorProfileListInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            // Changing the author list can change the selectable author IDs, so subscribers are
            // notified with an empty ID.
            if (AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs eve = new AuthorIDChangeEventArgs("");
                AuthorIDChangeNotify(this, eve);
            }

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode ResetAuthorProfileList()
        {
            if (authorProfileListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { authorProfileListInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            // The reset list may no longer hold the current author ID, so subscribers are notified
            // the same way as after a set.
            if (AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs eve = new AuthorIDChangeEventArgs("");
                AuthorIDChangeNotify(this, eve);
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region FolderProperty List Functions

        /// <summary>
        /// Seven per-folder arrays are read, each sized by numOfEntry rather than by a maximum.
        /// Unlike the work type and author lists, only the entries in use are returned.
        /// </summary>
        public Enums.ResultCode GetFolderPropertyList(out FolderPropertyList folderPropertyInfo)
        {
            folderPropertyInfo = null;

            if (folderPropertyListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // The object is created before the reads, so a partial result can be returned together
            // with ErrorGetAnyData.
            folderPropertyInfo = new FolderPropertyList();
            bool error = false;

            // フォルダ属性設定
            folderPropertyInfo.version = folderPropertyListInterface.Version;
            // numOfEntry is read once and drives every loop below, so all arrays line up by folder
            // index when no read fails.
            folderPropertyInfo.numOfEntry = (ushort)(folderPropertyListInterface.NumOfEntry);

            List<EnableSetting> folderPropertyList = new List<EnableSetting>();
            // Each field has its own loop and try block, so one failing field leaves only that
            // array short and the others still complete.
            try
            {
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    // The indexer gives the enable setting for folder i, cast from its raw value.
                    EnableSetting eble = (EnableSetting)(folderPropertyListInterface[i]);
                    folderPropertyList.Add(eble);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.folderPropertyList = folderPropertyList.ToArray();

            List<LockSetting> folderPropertyLockSettingList = new List<LockSetting>();
            try
            {
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    LockSetting lockSet = (LockSetting)(folderPropertyListInterface.get_FolderPropertyLockSetting(i));
                    folderPropertyLockSettingList.Add(lockSet);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.folderPropertyLockSettingList = folderPropertyLockSettingList.ToArray();

            List<string> folderNameList = new List<string>();
            try
            {
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    string folderName = folderPropertyListInterface.get_FolderName(i);
                    if ((folderName) == null) { folderName = ""; }
                    folderName = folderName.TrimEnd(null);
                    folderNameList.Add(folderName);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.folderNameList = folderNameList.ToArray();

            List<byte> assignedWorkTypeList = new List<byte>();
            try
            {
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    // The assigned work type is kept as the raw byte the device returns.
                    byte assignedWorkType = folderPropertyListInterface.get_AssignedWorkType(i);
                    assignedWorkTypeList.Add(assignedWorkType);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.assignedWorkTypeList = assignedWorkTypeList.ToArray();

            List<LockSetting> deleteLockFlgList = new List<LockSetting>();
            try
            {
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    LockSetting lockSet = (LockSetting)(folderPropertyListInterface.get_DeleteLockFlg(i));
                    deleteLockFlgList.Add(lockSet);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.deleteLockFlgList = deleteLockFlgList.ToArray();

            List<OnOffSetting> encryptionflgList = new List<OnOffSetting>();
            try
            {
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    OnOffSetting encryptionFlg = (OnOffSetting)(folderPropertyListInterface.get_EncryptionFlg(i));
                    encryptionflgList.Add(encryptionFlg);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.encryptionflgList = encryptionflgList.ToArray();

            List<string> encryptionPasswardList = new List<string>();
            try
            {
                // Encryption passwords are never read from the device. Each entry is an empty
                // placeholder so that this array stays as long as the other per-folder arrays.
                for (ushort i = 0; i < folderPropertyInfo.numOfEntry; i++)
                {
                    string encryptionPassward = "";
                    encryptionPasswardList.Add(encryptionPassward);
                }
            }
            catch (Exception ex) { error = true; }
            folderPropertyInfo.encryptionPasswardList = encryptionPasswardList.ToArray();
            
            if (error == true)
            {
                // The partial arrays are still attached to the returned object, so callers must
                // check their lengths before pairing entries by index.
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// Flush runs only when SetFolderPropertyListData reports success. No event is raised for
        /// this group.
        /// </summary>
        public Enums.ResultCode SetFolderPropertyList(FolderPropertyList folderPropertyInfo)
        {
            if (folderPropertyInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (folderPropertyListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            bool ret = SetFolderPropertyListData(folderPropertyInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                folderPropertyListInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode ResetFolderPropertyList()
        {
            if (folderPropertyListInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { folderPropertyListInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Function Button functions

        /// <summary>
        /// The slider type, the button count and five per-button arrays are read. Each array has
        /// its own try block, so a failing read shortens only that array.
        /// </summary>
        public Enums.ResultCode GetFunctionButtonSetting(out FunctionButtonSetting functionButton)
        {
            functionButton = null;

            if (functionButtonSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            functionButton = new FunctionButtonSetting();
            bool error = false;

            // ファンクションボタン設定
            functionButton.version = functionButtonSettingInterface.Version;
            functionButton.slideButtonTypeSetting = (SliderType)(functionButtonSettingInterface.SlideButtonTypeSetting);
            functionButton.slideButtonTypeLockSetting = (LockSetting)(functionButtonSettingInterface.SlideButtonTypeLockSetting);
            // The count is a byte, so at most 255 buttons are read. The ushort loop counters below
            // cover that range.
            functionButton.numOfFunctionButton = (byte)(functionButtonSettingInterface.NumOfFunctionButton);
            functionButton.functionButtonListLockSetting = (LockSetting)(functionButtonSettingInterface.FunctionButtonListLockSetting);

            List<ButtonID> buttonIDList = new List<ButtonID>();
            // The button count comes from the device. A throw part way through leaves this array
            // shorter than numOfFunctionButton, and ErrorGetAnyData is returned.
            try
            {
                for (ushort i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    ButtonID btnID = (ButtonID)(functionButtonSettingInterface[i]);
                    buttonIDList.Add(btnID);
                }
            }
            catch (Exception ex) { error = true; }
            functionButton.buttonIDList = buttonIDList.ToArray();

            List<FunctionID> functionAtNewModeList = new List<FunctionID>();
            try
            {
                for (ushort i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    // The four mode lists and buttonIDList are parallel arrays indexed by the same
                    // i.
                    FunctionID funcID = (FunctionID)(functionButtonSettingInterface.get_FunctionAtNewMode(i));
                    functionAtNewModeList.Add(funcID);
                }
            }
            catch (Exception ex) { error = true; }
            functionButton.functionAtNewModeList = functionAtNewModeList.ToArray();

            List<FunctionID> functionAtStopModeList = new List<FunctionID>();
            try
            {
                for (ushort i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID funcID = (FunctionID)(functionButtonSettingInterface.get_FunctionAtStopMode(i));
                    functionAtStopModeList.Add(funcID);
                }
            }
            catch (Exception ex) { error = true; }
            functionButton.functionAtStopModeList = functionAtStopModeList.ToArray();

            List<FunctionID> functionAtRecModeList = new List<FunctionID>();
            try
            {
                for (ushort i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID funcID = (FunctionID)(functionButtonSettingInterface.get_FunctionAtRecMode(i));
                    functionAtRecModeList.Add(funcID);
                }
            }
            catch (Exception ex) { error = true; }
            functionButton.functionAtRecModeList = functionAtRecModeList.ToArray();

            List<FunctionID> functionAtPlayModeList = new List<FunctionID>();
            try
            {
                for (ushort i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID funcID = (FunctionID)(functionButtonSettingInterface.get_FunctionAtPlayMode(i));
                    functionAtPlayModeList.Add(funcID);
                }
            }
            catch (Exception ex) { error = true; }
            functionButton.functionAtPlayModeList = functionAtPlayModeList.ToArray();

            if (error == true)
            {
                return Enums.ResultCode.ErrorGetAnyData;
            }

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetFunctionButtonSetting(FunctionButtonSetting functionButton)
        {
            if (functionButton == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (functionButtonSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // If SetFunctionButtonSettingData reports failure, Flush is skipped and
            // ErrorSetAnyData is returned.
            bool ret = SetFunctionButtonSettingData(functionButton);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                functionButtonSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// This is a linear membership test. A null list counts as not allowed, so every check
        /// against it fails.
        /// </summary>
        private bool IsFunctionForList(FunctionID id, FunctionID[] idList)
        {
            if (idList == null)
            {
                return false;
            }

            bool retFlg = false;
            // The loop stops at the first match, so duplicates in the list make no difference.
            for (uint i = 0; i < idList.Length; i++)
            {
                if (id == idList[i])
                {
                    retFlg = true;
                    break;
                }
            }

            return retFlg;
        }

        /// <summary>
        /// These allowed lists are fixed in code for each recorder mode. They are not queried from
        /// the device.
        /// </summary>
        public void GetEnableFunctionIDListAtNewMode(out FunctionID[] functionIDList)
        {
            // A new list is built on every call, so a caller may change the returned array without
            // affecting later calls.
            List<FunctionID> list = new List<FunctionID>();
            list.Add(FunctionID.FolderButton);
            list.Add(FunctionID.PriorityMode);
            list.Add(FunctionID.Information);
            list.Add(FunctionID.RecordingMode);
            list.Add(FunctionID.MicSenseMode);
            list.Add(FunctionID.VCVAMode);
            // Each of the four mode lists includes Disable, while the foot pedal list does not.
            list.Add(FunctionID.Disable);

            functionIDList = list.ToArray();
        }

        /// <summary>
        /// Stop mode allows the most functions of the four mode lists, ten in all.
        /// </summary>
        public void GetEnableFunctionIDListAtStopMode(out FunctionID[] functionIDList)
        {
            List<FunctionID> list = new List<FunctionID>();
            list.Add(FunctionID.FolderButton);
            list.Add(FunctionID.PriorityMode);
            list.Add(FunctionID.Information);
            list.Add(FunctionID.PendingButton);
            list.Add(FunctionID.FileLock);
            list.Add(FunctionID.InsertRecMode);
            list.Add(FunctionID.MicSenseMode);
            list.Add(FunctionID.VCVAMode);
            list.Add(FunctionID.NewButton);
            list.Add(FunctionID.Disable);

            functionIDList = list.ToArray();
        }

        /// <summary>
        /// Recording mode allows only four IDs, Disable among them.
        /// </summary>
        public void GetEnableFunctionIDListAtRecMode(out FunctionID[] functionIDList)
        {
            List<FunctionID> list = new List<FunctionID>();
            list.Add(FunctionID.VerbalButton);
            list.Add(FunctionID.IndexButton);
            list.Add(FunctionID.DisplayButton);
            list.Add(FunctionID.Disable);

            functionIDList = list.ToArray();
        }

        public void GetEnableFunctionIDListAtPlayMode(out FunctionID[] functionIDList)
        {
            List<FunctionID> list = new List<FunctionID>();
            list.Add(FunctionID.InsertRecMode);
            list.Add(FunctionID.SpeedButton);
            list.Add(FunctionID.IndexButton);
            list.Add(FunctionID.PendingButton);
            list.Add(FunctionID.PriorityMode);
            list.Add(FunctionID.FileLock);
            list.Add(FunctionID.Disable);

            functionIDList = list.ToArray();
        }

        public Enums.ResultCode ResetFunctionButtonSetting()
        {
            if (functionButtonSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { functionButtonSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion

        #region Foot Pedal Functions

        public Enums.ResultCode GetFootPedalSetting(out FootPedalSetting footPedalInfo)
        {
            footPedalInfo = null;

            if (footPedalSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // The foot pedal mode is read into the FunctionID type, the same type used for the
            // per-switch functions.
            footPedalInfo = new FootPedalSetting();

            // フットペダル設定
            footPedalInfo.version = footPedalSettingInterface.Version;
            footPedalInfo.footPedalModeSetting = (FunctionID)(footPedalSettingInterface.FootPedalModeSetting);
            footPedalInfo.footPedalModeLockSetting = (LockSetting)(footPedalSettingInterface.FootPedalModeLockSetting);
            footPedalInfo.functionAtFF = (FunctionID)(footPedalSettingInterface.FunctionAtFF);
            footPedalInfo.functionAtListen = (FunctionID)(footPedalSettingInterface.FunctionAtLISTEN);
            footPedalInfo.functionAtREW = (FunctionID)(footPedalSettingInterface.FunctionAtREW);

            return Enums.ResultCode.Success;
        }

        public Enums.ResultCode SetFootPedalSetting(FootPedalSetting footPedalInfo)
        {
            if (footPedalInfo == null)
            {
                return Enums.ResultCode.ErrorArgumentIsNull;
            }

            if (footPedalSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            // Flush runs only when every write in SetFootPedalSettingData succeeded, including the
            // list checks of the three switches.
            bool ret = SetFootPedalSettingData(footPedalInfo);
            if (!ret)
            {
                return Enums.ResultCode.ErrorSetAnyData;
            }

            try
            {
                footPedalSettingInterface.Flush();
            }
            catch (Exception ex)
            {
                return Enums.ResultCode.ErrorFlush;
            }

            return Enums.ResultCode.Success;
        }

        /// <summary>
        /// The pedal mode and its lock are written without any list check. Only the three switch
        /// functions are checked against GetEnableFunctionIDListForFootPedal.
        /// </summary>
        private bool SetFootPedalSettingData(FootPedalSetting footPedalInfo)
        {
            bool error = false;

            // フットペダル：フットペダルモード設定を設定
            try { footPedalSettingInterface.FootPedalModeSetting = (byte)(footPedalInfo.footPedalModeSetting); }
            catch (Exception ex) { error = true; }

            // フットペダル：フットペダルモード設定ロックを設定
            try { footPedalSettingInterface.FootPedalModeLockSetting = (byte)(footPedalInfo.footPedalModeLockSetting); }
            catch (Exception ex) { error = true; }

            // The foot pedal switches accept only IDs from GetEnableFunctionIDListForFootPedal. An
            // ID outside that list is not written, and the method reports failure.
            FunctionID[] idList = null;
            // The allowed list is rebuilt on each call. It is never null here, so
            // IsFunctionForList returns false only for an ID outside it.
            GetEnableFunctionIDListForFootPedal(out idList);

            // フットペダル：フットペダルスイッチ機能（早送）を設定
            if (!IsFunctionForList(footPedalInfo.functionAtFF, idList))
            {
                // A rejected ID skips only this switch. The other switches are still checked and
                // written.
                error = true;
            }
            else
            {
                // The enum is narrowed to byte for the device property, as in the other setters.
                try { footPedalSettingInterface.FunctionAtFF = (byte)(footPedalInfo.functionAtFF); }
                catch (Exception ex) { error = true; }
            }

            // フットペダル：フットペダルスイッチ機能（再生）を設定
            if (!IsFunctionForList(footPedalInfo.functionAtListen, idList))
            {
                error = true;
            }
            else
            {
                try { footPedalSettingInterface.FunctionAtLISTEN = (byte)(footPedalInfo.functionAtListen); }
                catch (Exception ex) { error = true; }
            }

            // フットペダル：フットペダルスイッチ機能（巻戻）を設定
            if (!IsFunctionForList(footPedalInfo.functionAtREW, idList))
            {
                error = true;
            }
            else
            {
                try { footPedalSettingInterface.FunctionAtREW = (byte)(footPedalInfo.functionAtREW); }
                catch (Exception ex) { error = true; }
            }

            if (error == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Six pedal button IDs are allowed. None of the mode-list IDs appear here, so an ID taken
        /// from a function button list fails the pedal check.
        /// </summary>
        public void GetEnableFunctionIDListForFootPedal(out FunctionID[] functionIDList)
        {
            List<FunctionID> list = new List<FunctionID>();
            list.Add(FunctionID.FootSWRevButton);
            list.Add(FunctionID.FootSWPlayButton);
            list.Add(FunctionID.FootSWFfButton);
            list.Add(FunctionID.FootSWRecButton);
            list.Add(FunctionID.FootSWStopButton);
            list.Add(FunctionID.FootSWNewButton);
            functionIDList = list.ToArray();
        }

        public Enums.ResultCode ResetFootPedalSetting()
        {
            if (footPedalSettingInterface == null)
            {
                return Enums.ResultCode.ErrorNoData;
            }

            try { footPedalSettingInterface.Reset(); }
            catch (Exception ex)
            {
                return Enums.ResultCode.Error;
            }

            return Enums.ResultCode.Success;
        }

        #endregion
    }
}
