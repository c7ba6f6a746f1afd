/*
 * Wraps a recorder's COM storage-operation and DVR-configuration interfaces in methods that report
 * failure through result codes, and relays the device's change notifications as .NET events.
 * Configuration calls (author ID, folders, volumes, job number, date) return ResultCode; some of
 * them also need the ODIDevice built in the constructor and its systemInfo.system3Info chain.
 * File-download calls return FileDownloadResult, turning a COMException's HRESULT directly into
 * that enum. Those calls take a handle from FdSelectFile, which FdCloseHandle releases.
 * FileDownloaderInitialized records whether FdInitialize last succeeded, but no method checks it.
 * Dispose disposes the ODIDevice and releases both interfaces, after which the interface-backed
 * methods return their missing-interface codes.
 */
using System;
using System.Collections.Generic;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.DeviceData;
using olydvmgr;
using System.Runtime.InteropServices;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Holds the two COM interfaces for its whole lifetime; Dispose must be called to release them,
    /// and afterwards only the null-guard results remain.
    /// </summary>
    public class StorageDevice : IDisposable
    {
        #region Field
        /// <summary>
        /// Source of volume count, volume names, format bits, card status and every Fd call; when
        /// null, those methods return ErrorNoData or FD_E_NO_INTERFACE, except SaveAsWavFile, which
        /// returns FD_E_FAIL.
        /// </summary>
        IOLDMStorageOperation4 storageOperationInterface = null;
        /// <summary>
        /// Source of author ID, serial ID, folder names, date, job number and download progress;
        /// when it is null, those methods return ErrorNoData before any other check.
        /// </summary>
        IOLDMDVRConfiguration dvrInterface = null;
        /// <summary>
        /// Created only when all three constructor arguments are non-null; its
        /// systemInfo.system3Info chain gates the active-volume, job-number and download-progress
        /// calls and the folder-count check in GetFolderName.
        /// </summary>
        ODIDevice odiDevClass = null;

        #region FD用の変数
        /// <summary>
        /// Set only when FdInitialize succeeds and cleared only when FdUninitialize succeeds, so a
        /// failed uninitialize leaves it true; the other Fd methods do not read it.
        /// </summary>
        bool _FileDownloaderInitialize = false;
        #endregion

        #endregion

        #region 短縮バージョン定義

        public const uint ODI_V3_FOLDER_NAME_LEN = 16;
        public const uint ODI_FOLDER_NAME_LEN = 12;
        public const uint DVR_FOLDER_NAME_LEN = 8;

        #endregion

        #region Property
        /// <summary>
        /// ファイル取得のInitializeが済んでいるかを返す
        /// </summary>
        public bool FileDownloaderInitialized { get { return _FileDownloaderInitialize; } }
        /// <summary>
        /// ODIDeviceのクラスを返す
        /// </summary>
        public ODIDevice odiDev { get { return odiDevClass; } }
        #endregion

        /// <summary>
        /// 転送プログレスバー更新のためのイベント
        /// </summary>
        public event ProgressUpdateDlg ProgressUpdateEvent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="storageInfo">IOLDMStorageOperation4のインスタンス</param>
        /// <param name="dvrInfo">IOLDMDVRConfigurationインスタンス</param>
        /// <param name="olympusInfo">IOLDMOlympusDeviceInfoのインスタンス</param>
        public StorageDevice(IOLDMStorageOperation4 storageInfo, IOLDMDVRConfiguration dvrInfo, IOLDMOlympusDeviceInfo olympusInfo)
        {
            // Both interfaces are stored even when the ODIDevice is not created, so calls that
            // need only an interface, such as GetAuthorID or the Fd methods, still run without it.
            this.storageOperationInterface = storageInfo;
            this.dvrInterface = dvrInfo;

            // If any argument is null, odiDevClass stays null and the device notifications are
            // never subscribed, so neither change event is relayed from the device; SetAuthorID
            // can still raise AuthorIDChangeNotify on its own.
            if (this.storageOperationInterface != null && this.dvrInterface != null && olympusInfo != null)
            {
                odiDevClass = new ODIDevice(olympusInfo);
                // The device notifications go through OnChangeAuthorID and OnChangeActiveMedia,
                // which fill in missing values and re-raise them with this instance as sender.
                odiDevClass.AuthorIDChangeNotify += new ODIDevice.DelegateAuthorIDChangeNotify(OnChangeAuthorID);
                odiDevClass.ActiveMediaChangeNotify += new ODIDevice.DelegateChangeActiveMedia(OnChangeActiveMedia);
            }
        }

        #region Event
        /// <summary>
        /// Raised only from OnChangeActiveMedia; subscribers receive this StorageDevice as sender,
        /// not the ODIDevice.
        /// </summary>
        public event DelegateChangeActiveMedia ActiveMediaChangeNotify;
        /// <summary>
        /// ActiveMediaの変更をレコーダから検知した時
        /// </summary>
        private void OnChangeActiveMedia(Object sender, ActiveMediaChangeEventArgs e)
        {
            // Without subscribers nothing is computed, so the device is not queried in that case.
            if (this.ActiveMediaChangeNotify != null)
            {
                // An index of -1 means the notification carries no index, so the current one is
                // read back through GetActiveVolumeIndex.
                if (e.activeMediaIndex == -1)
                {
                    int vidx = 0;
                    ResultCode rc = this.GetActiveVolumeIndex(out vidx);

                    // ErrorNoData (no ODIDevice chain, a failed media read or an UnSupport
                    // setting) drops the notification. Any other failure still raises the event
                    // with vidx left at -1. Example: with 2 volumes and media 2,
                    // GetActiveVolumeIndex returns Error and subscribers get index -1.
                    if (rc == ResultCode.ErrorNoData)
                    {
                        return;
                    }

                    // The original media setting is kept; only the index is replaced.
                    ActiveMediaChangeEventArgs args = new ActiveMediaChangeEventArgs(e.activeMediaSetting, vidx);
                    this.ActiveMediaChangeNotify(this, args);
                }
                else
                {
                    this.ActiveMediaChangeNotify(this, e);
                }
            }
        }

        /// <summary>
        /// Raised from OnChangeAuthorID for device notifications and from SetAuthorID after a write
        /// whose read-back matches.
        /// </summary>
        public event DelegateAuthorIDChangeNotify AuthorIDChangeNotify;
        /// <summary>
        /// Author IDの変更をダイレクトにレコーダから検知した時
        /// </summary>
        private void OnChangeAuthorID(Object sender, AuthorIDChangeEventArgs e)
        {
            if (this.AuthorIDChangeNotify != null)
            {
                // An empty ID in the notification is replaced by the recorder's current UserID
                // with trailing whitespace removed; if the DVR interface or its UserID is null,
                // the event carries an empty string.
                if (e.authorID == "")
                {
                    string authorID = "";
                    if (this.dvrInterface != null && this.dvrInterface.UserID != null)
                    {
                        authorID = this.dvrInterface.UserID;
                        if (authorID != null)
                        {
                            authorID = authorID.TrimEnd();
                        }
                        else
                        {
                            authorID = "";
                        }
                    }
                    AuthorIDChangeEventArgs args = new AuthorIDChangeEventArgs(authorID);
                    this.AuthorIDChangeNotify(this, args);
                }
                else
                {
                    // A non-empty ID is forwarded untrimmed, reusing the original event args
                    // object.
                    this.AuthorIDChangeNotify(this, e);
                }
            }
        }
        #endregion

        #region Method
        #region IOLDMDVRConfiguration

        /// <summary>
        /// AuthorIDを取得する
        /// </summary>
        /// <param name="authorID"></param>
        /// <returns></returns>
        public ResultCode GetAuthorID(out string authorID)
        {
            // authorID is empty on every failure path.
            authorID = "";

            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            // A null UserID is treated as no data rather than as an empty ID.
            if (this.dvrInterface.UserID == null)
            {
                return ResultCode.ErrorNoData;
            }

            // UserID is read a second time here and trailing whitespace is trimmed, so "AB  "
            // becomes "AB".
            authorID = this.dvrInterface.UserID;

            if (authorID != null)
            {
                authorID = authorID.TrimEnd();
            }
            else
            {
                authorID = "";
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// AuthorIDを設定する
        /// </summary>
        /// <param name="authorID"></param>
        /// <param name="flush"></param>
        /// <returns></returns>
        public ResultCode SetAuthorID(string authorID, bool flush)
        {
            // Validation is left to Device.CheckAuthorID; a false result returns
            // ErrorInvalidArgument before the interface is touched, so a rejected ID never reaches
            // the recorder.
            bool ret = Device.CheckAuthorID(authorID);

            if (!ret)
            {
                return ResultCode.ErrorInvalidArgument;
            }

            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            // A null UserID on read counts as no data, so the write is not attempted.
            if (this.dvrInterface.UserID == null)
            {
                return ResultCode.ErrorNoData;
            }

            ResultCode rc = ResultCode.Success;
            try
            {
                // Any exception from the property setter, COM or otherwise, becomes
                // ResultCode.Error.
                this.dvrInterface.UserID = authorID;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }

            // The value is read back and compared with trailing whitespace trimmed on both sides.
            // Writing "AB" and reading "AB   " passes, while a null, truncated or altered
            // read-back returns Error and raises no event.
            string writed = this.dvrInterface.UserID;
            if (writed != null)
            {
                writed = writed.TrimEnd();
            }

            if (writed != authorID.TrimEnd())
            {
                return ResultCode.Error;
            }

            // The event carries the trimmed read-back value, not the caller's string.
            if (this.AuthorIDChangeNotify != null)
            {
                AuthorIDChangeEventArgs args = new AuthorIDChangeEventArgs(writed);
                this.AuthorIDChangeNotify(this, args);
            }

            return rc;
        }
        /// <summary>
        /// 対応ファイル形式を取得する
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public ResultCode GetSupportFormat(out SupportStorageFormat format)
        {
            // Starts with no flags, so the missing-interface path returns an empty flag value.
            format = (SupportStorageFormat)0;
            if (this.storageOperationInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            // Each of the low four bits of SupportFormat adds one flag and other bits are ignored.
            // Example: SupportFormat 0x5 gives MP3 | AAC. The property is read once per test, up
            // to four interface reads.
            if ((this.storageOperationInterface.SupportFormat & 0x00000001) == 0x00000001)
                format |= SupportStorageFormat.MP3;
            if ((this.storageOperationInterface.SupportFormat & 0x00000002) == 0x00000002)
                format |= SupportStorageFormat.WMA;
            if ((this.storageOperationInterface.SupportFormat & 0x00000004) == 0x00000004)
                format |= SupportStorageFormat.AAC;
            if ((this.storageOperationInterface.SupportFormat & 0x00000008) == 0x00000008)
                format |= SupportStorageFormat.RealG2;

            return ResultCode.Success;
        }
        /// <summary>
        /// ボリュームの最大数を取得する
        /// </summary>
        /// <param name="volumeNum"></param>
        /// <returns></returns>
        public ResultCode GetVolumeNum(out uint volumeNum)
        {
            volumeNum = 0;

            if (this.storageOperationInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            // NumOfMaxVolume is the volume count; GetActiveVolumeIndex, SetActiveVolumeIndex and
            // GetVolumeName all treat 0 to this value minus 1 as the valid indices.
            volumeNum = this.storageOperationInterface.NumOfMaxVolume;

            return ResultCode.Success;
        }
        /// <summary>
        /// アクティブなボリュームインデックスを取得する
        /// </summary>
        /// <param name="activeIndex"></param>
        /// <returns></returns>
        public ResultCode GetActiveVolumeIndex(out int activeIndex)
        {
            // -1 is left on every failure path; OnChangeActiveMedia passes it on when a failure is
            // not ErrorNoData.
            activeIndex = -1;

            if (this.odiDev == null)
            {
                return ResultCode.ErrorNoData;
            }
            if (this.odiDev.systemInfo == null)
            {
                return ResultCode.ErrorNoData;
            }
            if (this.odiDev.systemInfo.system3Info == null)
            {
                return ResultCode.ErrorNoData; 
            }

            ResultCode rc;

            MediaSetting media;
            // The active media setting doubles as the volume index: its numeric value is used
            // directly.
            rc = odiDev.systemInfo.system3Info.GetActiveMedia(out media);
            // A failed read and an UnSupport setting both give ErrorNoData, which
            // OnChangeActiveMedia treats as a reason to suppress its event.
            if (rc != ResultCode.Success)
            {
                return ResultCode.ErrorNoData;
            }
            if (media == MediaSetting.UnSupport)
            {
                return ResultCode.ErrorNoData;
            }

            uint volm = 0;
            rc = this.GetVolumeNum(out volm);
            if (rc != ResultCode.Success)
            {
                return ResultCode.Error;
            }

            // The index must be below the volume count. Example: with 2 volumes, media values 0
            // and 1 pass and 2 returns Error.
            if (volm <= (uint)media)
            {
                return ResultCode.Error;
            }

            activeIndex = (int)media;

            return ResultCode.Success;
        }
        /// <summary>
        /// アクティブのボリュームインデックスを変更する
        /// </summary>
        /// <param name="activeIndex"></param>
        /// <returns></returns>
        public ResultCode SetActiveVolumeIndex(int activeIndex)
        {
            if (this.odiDev == null)
            {
                return ResultCode.ErrorNoData;
            }
            if (this.odiDev.systemInfo == null)
            {
                return ResultCode.ErrorNoData;
            }
            if (this.odiDev.systemInfo.system3Info == null)
            {
                return ResultCode.ErrorNoData;
            }
            ResultCode rc;

            uint volm = 0;
            rc = this.GetVolumeNum(out volm);
            if (rc != ResultCode.Success)
            {
                return ResultCode.Error;
            }

            // The sign check comes first because the next comparison mixes uint and int, which C#
            // evaluates as long, so that comparison bounds only the upper end. Example: with 2
            // volumes, 0 and 1 are accepted, and 2 or -1 return ErrorInvalidArgument.
            if (activeIndex < 0)
            {
                return ResultCode.ErrorInvalidArgument;
            }
            if (volm <= activeIndex)
            {
                return ResultCode.ErrorInvalidArgument;
            }

            // The index is cast back to MediaSetting, the inverse of GetActiveVolumeIndex, and the
            // device's result code is returned as is.
            MediaSetting media = (MediaSetting)activeIndex;
            rc = odiDev.systemInfo.system3Info.SetActiveMedia(media);

            return rc;
        }
        /// <summary>
        /// ボリューム名を取得する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ResultCode GetVolumeName(out string[] name)
        {
            name = null;

            // Zero volumes counts as no data, so a Success result always comes with at least one
            // entry.
            if (this.storageOperationInterface == null ||
                this.storageOperationInterface.NumOfMaxVolume == 0)
            {
                return ResultCode.ErrorNoData;
            }

            bool retFlag = false;

            uint count = this.storageOperationInterface.NumOfMaxVolume;
            List<string> volumeNameList = new List<string>();
            try
            {
                for (uint i = 0; i < count; i++)
                {
                    // Each volume name is read through the interface's indexer with the volume
                    // number.
                    string volumName = this.storageOperationInterface[i];

                    volumeNameList.Add(volumName);
                }
            }
            catch (Exception)
            {
                // An exception stops the loop, but the names read so far are still returned.
                // Example: three volumes where the second read throws give a one-element array and
                // ErrorGetAnyData.
                retFlag = true;
            }
            // name is non-null from here on, even after a partial failure.
            name = volumeNameList.ToArray();

            if (retFlag == true)
            {
                return ResultCode.ErrorGetAnyData;
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// フォルダ名を取得する
        /// </summary>
        /// <param name="folderNo">DeviceVoiceFolderNo型。配列ではない</param>
        /// <param name="name"></param>
        /// <returns></returns>
        public ResultCode GetFolderName(DeviceVoiceFolderNo folderNo, out string name)
        {
            name = "";

            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            // Folder numbers 1 to 7 are accepted; anything else is rejected before the device is
            // read.
            if ((int)folderNo < 1 || (int)folderNo > 7)
            {
                return ResultCode.ErrorInvalidArgument;
            }

            // When the ODIDevice chain is present, the device's folder count narrows the range
            // further. If the chain is missing or GetFolderPropertyList fails, only the 1 to 7
            // check applies. Example: numOfEntry 5 and folder 6 return ErrorInvalidArgument.
            if (this.odiDev != null &&
                this.odiDev.systemInfo != null &&
                this.odiDev.systemInfo.system3Info != null)
            {
                ResultCode rc;
                FolderPropertyList folderList = null;
                rc = this.odiDev.systemInfo.system3Info.GetFolderPropertyList(out folderList);
                if (rc == ResultCode.Success)
                {
                    if (folderList.numOfEntry < (byte)folderNo)
                    {
                        return ResultCode.ErrorInvalidArgument;
                    }
                }
            }

            try
            {
                // The DVR interface indexer takes the folder number as a byte; a null name becomes
                // empty, and trailing whitespace is removed.
                name = this.dvrInterface[(byte)folderNo];
                if (name == null)
                {
                    name = "";
                }
                name = name.TrimEnd();
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }

            // A blank or all-whitespace folder name is reported as Error, which
            // GetDVRConfiguration treats as a missing folder.
            if (name == "")
            {
                return ResultCode.Error;
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// オリンパス機器の日時を指定した日時にする
        /// </summary>
        /// <param name="pcDateTime"></param>
        /// <returns></returns>
        public ResultCode SetDate(DateTime pcDateTime)
        {
            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            try
            {
                // Any exception from the property setter becomes Error.
                this.dvrInterface.DateAndTime = pcDateTime;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }
        /// <summary>
        /// ジョブ番号を取得する
        /// </summary>
        /// <param name="jobNumber"></param>
        /// <returns></returns>
        public ResultCode GetJobNumber(out uint jobNumber)
        {
            // uint.MaxValue marks "no job number" and is left on every failure path.
            jobNumber = uint.MaxValue;
            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            // A missing ODIDevice chain is reported as ErrorNoSupport, unlike the ErrorNoData used
            // for a missing DVR interface, even though the number itself comes from the DVR
            // interface.
            if (this.odiDev == null)
            {
                return ResultCode.ErrorNoSupport;
            }
            if (this.odiDev.systemInfo == null)
            {
                return ResultCode.ErrorNoSupport;
            }
            if (this.odiDev.systemInfo.system3Info == null)
            {
                return ResultCode.ErrorNoSupport;
            }

            // This read is not inside a try/catch, so an exception from the property reaches the
            // caller.
            jobNumber = this.dvrInterface.JobNumber;

            return ResultCode.Success;
        }
        /// <summary>
        /// ジョブ番号を設定する
        /// </summary>
        /// <param name="jobNumber"></param>
        /// <returns></returns>
        public ResultCode SetJobNumber(uint jobNumber)
        {
            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            if (this.odiDev == null)
            {
                return ResultCode.ErrorNoSupport;
            }
            if (this.odiDev.systemInfo == null)
            {
                return ResultCode.ErrorNoSupport;
            }
            if (this.odiDev.systemInfo.system3Info == null)
            {
                return ResultCode.ErrorNoSupport;
            }

            try
            {
                // Any exception from the setter becomes Error.
                this.dvrInterface.JobNumber = jobNumber;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }
        /// <summary>
        /// ダウンロード完了通知を発行する
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        public ResultCode SetDownloadProgress(byte progress)
        {
            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }
            // Gated like SetJobNumber: ErrorNoData without the DVR interface, ErrorNoSupport
            // without the ODIDevice chain.
            if (this.odiDev == null)
            {
                return ResultCode.ErrorNoSupport;
            }
            if (this.odiDev.systemInfo == null)
            {
                return ResultCode.ErrorNoSupport;
            }
            if (this.odiDev.systemInfo.system3Info == null)
            {
                return ResultCode.ErrorNoSupport;
            }

            try
            {
                // The byte is written to DownloadProgress unchanged; no range check happens here.
                this.dvrInterface.DownloadProgress = progress;
            }
            catch (Exception)
            {
                return ResultCode.Error;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// ストレージ情報をまとめて取得する
        /// </summary>
        /// <param name="storageOpeInfo"></param>
        /// <returns></returns>
        public ResultCode GetStorageOperation(out StorageOperation storageOpeInfo)
        {
            // Null only on the missing-interface path; otherwise an object is always returned,
            // partly filled when some reads fail.
            storageOpeInfo = null;

            if (this.storageOperationInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            storageOpeInfo = new StorageOperation();
            bool retFlag = false;
            ResultCode rc;

            // MaxVolume
            {
                uint maxV;
                // A failed volume count stores 0 and marks partial failure, but the remaining
                // fields are still read.
                rc = this.GetVolumeNum(out maxV);
                if (rc != ResultCode.Success)
                {
                    storageOpeInfo.maxVolume = 0;
                    retFlag = true;
                }
                else
                {
                    storageOpeInfo.maxVolume = maxV;
                }
            }

            // NameList
            {
                string[] nameList;
                // On failure the partial names that GetVolumeName returns are discarded and the
                // list is set to null.
                rc = this.GetVolumeName(out nameList);
                if (rc != ResultCode.Success)
                {
                    storageOpeInfo.volumeNameList = null;
                    retFlag = true;
                }
                else
                {
                    storageOpeInfo.volumeNameList = nameList;
                }
            }

            // Format
            {
                // The raw SupportFormat bits are stored, not the SupportStorageFormat flags that
                // GetSupportFormat builds.
                storageOpeInfo.supportFormat = this.storageOperationInterface.SupportFormat;
            }

            // CardStatus
            {
                // CardStatus, like SupportFormat, is read without a try/catch, so an exception
                // here reaches the caller.
                storageOpeInfo.cardStat = this.storageOperationInterface.CardStatus;
            }

            // ErrorGetAnyData means the object is usable but some fields hold fallback values.
            if (retFlag == true)
            {
                return ResultCode.ErrorGetAnyData;
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// オリンパス機器の各情報をまとめて取得する
        /// </summary>
        /// <param name="dvrConfInfo"></param>
        /// <returns></returns>
        public ResultCode GetDVRConfiguration(out DVRConfiguration dvrConfInfo)
        {
            // Null only when the DVR interface is missing; otherwise a partly filled object is
            // returned on partial failure.
            dvrConfInfo = null;

            if (this.dvrInterface == null)
            {
                return ResultCode.ErrorNoData;
            }

            dvrConfInfo = new DVRConfiguration();
            ResultCode rc;
            bool retFlag = false;

            // AuthorID
            {
                string userID;
                // A failed author ID read stores an empty string and marks partial failure.
                rc = this.GetAuthorID(out userID);
                if (rc == ResultCode.Success)
                {
                    dvrConfInfo.userID = userID;
                }
                else
                {
                    dvrConfInfo.userID = "";
                    retFlag = true;
                }
            }
            // SerialID
            {
                // SerialID is copied without a null check or try/catch.
                dvrConfInfo.serialID = this.dvrInterface.SerialID;
            }
            // FolderNameList
            {
                List<string> folderNameList = new List<string>();
                string f;

                // Folders are read in order 1 to 7. Names are added until the first failure; after
                // that, each later success appends an empty placeholder, then its name, and marks
                // partial failure. Example: 1 and 2 succeed, 3 and 4 fail, 5 succeeds: [n1, n2,
                // "", n5]; if 7 also succeeds, "", n7 follow.
                bool serchFlag = true;
                for (int i = 1; i <= 7; i++)
                {
                    f = "";
                    rc = this.GetFolderName((DeviceVoiceFolderNo)i, out f);
                    if (serchFlag)
                    {
                        if (rc == ResultCode.Success)
                        {
                            folderNameList.Add(f);
                        }
                        else
                        {
                            serchFlag = false;
                        }
                    }
                    else
                    {
                        if (rc == ResultCode.Success)
                        {
                            folderNameList.Add("");
                            folderNameList.Add(f);
                            retFlag = true;
                        }
                    }
                }
                dvrConfInfo.folderNameList = folderNameList.ToArray();
            }
            // JobNumber
            {
                // uint.MaxValue stays when the ODIDevice chain is missing. The result code of
                // GetJobNumber is ignored, so a failed read leaves uint.MaxValue without marking
                // partial failure.
                dvrConfInfo.jobNumber = uint.MaxValue;
                if (this.odiDev != null && this.odiDev.systemInfo != null && this.odiDev.systemInfo.system3Info != null)
                {
                    rc = this.GetJobNumber(out dvrConfInfo.jobNumber);
                }
            }

            if (retFlag == true)
            {
                return ResultCode.ErrorGetAnyData;
            }

            return ResultCode.Success;
        }
        #endregion IOLDMDVRConfiguration

        /// <summary>
        /// Handler attached to each ProgressNotification created in SaveAsWavFile; it forwards
        /// every update to ProgressUpdateEvent and hands the subscriber's int back to the notifier,
        /// returning 0 when nobody subscribes.
        /// </summary>
        int progressNotify_UpdateProgressEvent(string toFile, string fromFile, string remind, string title, int notify, bool isEnd)
        {
            if (this.ProgressUpdateEvent != null)
            {
                // 転送進捗のイベントがセットされていたら、イベントを発火する
                return this.ProgressUpdateEvent(toFile, fromFile, remind, title, notify, isEnd);
            }
            return 0;
        }

        #region IOLDMStorageOperation

        /// <summary>
        /// ファイルダウンロード機能初期化
        /// </summary>
        /// <returns></returns>
        public FileDownloadResult FdInitialize()
        {
            // Each Fd method starts with this check and returns FD_E_NO_INTERFACE when the storage
            // interface is missing.
            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                this.storageOperationInterface.FdInitialize();
            }
            catch (COMException e)
            {
                // The COMException's HRESULT becomes a FileDownloadResult through Enum.ToObject,
                // which also accepts values that are not named members; any other exception
                // becomes FD_E_FAIL. The other Fd methods map errors the same way.
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }

            // The flag is set only after the call returns without an exception.
            this._FileDownloaderInitialize = true;
            return FileDownloadResult.FD_S_OK;
        }
        /// <summary>
        /// ファイルダウンロード機能終了
        /// </summary>
        /// <returns></returns>
        public FileDownloadResult FdUninitialize()
        {
            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                this.storageOperationInterface.FdUninitialize();
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }

            // Cleared only on success; after a failure FileDownloaderInitialized still reports
            // true.
            this._FileDownloaderInitialize = false;
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// 指定したファイルのハンドルを取得し、排他ロックを行う
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public FileDownloadResult FdSelectFile(out uint handle, string path)
        {
            // The handle is 0 on every failure path.
            handle = 0;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                // The returned handle is what the FdDss getters, FdDssSetPassword, SaveAsWavFile
                // and FdCloseHandle take.
                handle = this.storageOperationInterface.FdSelectDssFile(path);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }
        /// <summary>
        ///  指定したDSS/CPファイルのハンドルを開放する
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public FileDownloadResult FdCloseHandle(uint handle)
        {
            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                // Releases a handle obtained from FdSelectFile.
                this.storageOperationInterface.FdCloseHandle(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }


        /// <summary>
        /// 暗号化状態取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="encrypt"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetEncryptStatus(uint handle, out EncryptionStatus encrypt)
        {
            // NotEncrypted is what the caller sees when the call fails, so the result code must be
            // checked before trusting it.
            encrypt = EncryptionStatus.NotEncrypted;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                uint data = this.storageOperationInterface.FdDssGetEncryptStatus(handle);
                // Enum.ToObject lets a raw value with no named member through as a plain number
                // instead of failing.
                encrypt = (EncryptionStatus)Enum.ToObject(typeof(EncryptionStatus), data);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// VerbalComment有無取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="verbalStatus"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetVerbalCommentStatus(uint handle, out VerbalCommentStatus verbalStatus)
        {
            // NotIncluded is the fallback when the call fails.
            verbalStatus = VerbalCommentStatus.NotIncluded;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                uint data = this.storageOperationInterface.FdDssGetVerbalCommentStatus(handle);
                verbalStatus = (VerbalCommentStatus)Enum.ToObject(typeof(VerbalCommentStatus), data);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }

            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// パスワードを設定
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssSetPassword(uint handle, string password)
        {
            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                // The password goes straight to the interface for the given handle; nothing is
                // kept in this class.
                this.storageOperationInterface.FdDssSetPassword(handle, password);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }


        /// <summary>
        /// LicenseID情報取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="licenseID"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetLicenseID(uint handle, out LicenseID licenseID)
        {
            // Unknown is the fallback on failure; a raw value with no named member still becomes a
            // LicenseID number.
            licenseID = LicenseID.Unknown;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                uint data = this.storageOperationInterface.FdDssGetLicenseID(handle);
                licenseID = (LicenseID)Enum.ToObject(typeof(LicenseID), data);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }
        /// <summary>
        /// エンコード方法の取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="compression"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetCompressionMode(uint handle, out CompressionMode compression)
        {
            compression = CompressionMode.Unknown;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                uint data = this.storageOperationInterface.FdDssGetCompressionMode(handle);
                // Raw values come in pairs, each pair mapping to one mode: 0-1 SP, 2-3 LP, 4-5
                // mLP, 6-7 QP. Example: 3 gives LP, while 8 or above gives Unknown and FD_S_OK is
                // still returned.
                switch (data)
                {
                    case 0:
                    case 1:
                        compression = CompressionMode.SP;
                        break;
                    case 2:
                    case 3:
                        compression = CompressionMode.LP;
                        break;
                    case 4:
                    case 5:
                        compression = CompressionMode.mLP;
                        break;
                    case 6:
                    case 7:
                        compression = CompressionMode.QP;
                        break;
                    default:
                        compression = CompressionMode.Unknown;
                        break;
                }
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }


        /// <summary>
        /// AuthorID情報取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="authorID"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetAuthorID(uint handle, out string authorID)
        {
            authorID = "";

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                // The ID is returned as the interface gives it, without the trimming that
                // GetAuthorID applies.
                authorID = this.storageOperationInterface.FdDssGetAuthorID(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// JobNumber情報取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetJobNumber(uint handle, out uint number)
        {
            // 0 on failure, which cannot be told apart from a real job number 0 without the result
            // code.
            number = 0;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                number = this.storageOperationInterface.FdDssGetJobNumber(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// 新規参照ファイルステータス情報
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetStatusWord(uint handle, out StatusWord statusWord)
        {
            // NoStatus is the fallback on failure; the raw value maps to StatusWord through
            // Enum.ToObject.
            statusWord = StatusWord.NoStatus;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                uint data = this.storageOperationInterface.FdDssGetStatusWord(handle);
                statusWord = (StatusWord)Enum.ToObject(typeof(StatusWord), data);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// 録音開始日時情報
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetRecStartDateTime(uint handle, out DateTime time)
        {
            // DateTime.MinValue marks a failed read.
            time = DateTime.MinValue;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                time = this.storageOperationInterface.FdDssGetRecStartDateTime(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// 録音終了日時情報
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetRecEndDateTime(uint handle, out DateTime time)
        {
            // DateTime.MinValue marks a failed read, as in FdDssGetRecStartDateTime.
            time = DateTime.MinValue;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                time = this.storageOperationInterface.FdDssGetRecEndDateTime(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// 録音秒数情報
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetRecTimeLength(uint handle, out uint length)
        {
            // length stays 0 when the call fails.
            length = 0;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                length = this.storageOperationInterface.FdDssGetRecTimeLength(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// ファイルの優先順位情報取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetPriorityLevel(uint handle, out uint level)
        {
            // level stays 0 when the call fails.
            level = 0;

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                level = this.storageOperationInterface.FdDssGetPriorityLevel(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// TypistID情報取得
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="typistID"></param>
        /// <returns></returns>
        public FileDownloadResult FdDssGetTypistID(uint handle, out string typistID)
        {
            typistID = "";

            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_NO_INTERFACE;
            }

            try
            {
                // Returned untrimmed, like FdDssGetAuthorID.
                typistID = this.storageOperationInterface.FdDssGetTypistID(handle);
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }
            return FileDownloadResult.FD_S_OK;
        }

        /// <summary>
        /// WAVフォーマットでファイルセーブする
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="newFileName1"></param>
        /// <param name="newFileName2"></param>
        /// <param name="newAudioFormat"></param>
        /// <param name="failIfExists"></param>
        /// <returns></returns>
        public FileDownloadResult SaveAsWavFile(uint handle, string newFileName1, string newFileName2, uint newAudioFormat, uint failIfExists)
        {
            // A missing interface returns FD_E_FAIL here rather than FD_E_NO_INTERFACE.
            if (this.storageOperationInterface == null)
            {
                return FileDownloadResult.FD_E_FAIL;
            }

            // A new ProgressNotification is created for each call and passed to the COM call. Its
            // updates reach ProgressUpdateEvent through progressNotify_UpdateProgressEvent, with
            // ToFileName set to the first file name and a fixed title.
            ProgressNotification nofity = new ProgressNotification();
            nofity.UpdateProgressEvent += new ProgressNotification.UpdateProgressDelg(this.progressNotify_UpdateProgressEvent);
            nofity.ToFileName = newFileName1;
            nofity.Title = "Save as wav file";

            try
            {
                // Only an empty second name selects the single-file save. Any other value,
                // including null, takes the branch that writes the verbal comment separately to
                // newFileName2.
                if (newFileName2 == "")
                {
                    this.storageOperationInterface.FdSaveAsWavFile(handle, newFileName1, newAudioFormat, failIfExists, nofity);
                }
                else
                {
                    this.storageOperationInterface.FdSaveAsWavFileAndSeparateVerbalComment(handle, newFileName1, newFileName2, newAudioFormat, failIfExists, nofity);
                }
            }
            catch (COMException e)
            {
                return (FileDownloadResult)Enum.ToObject(typeof(FileDownloadResult), e.ErrorCode);
            }
            catch
            {
                return FileDownloadResult.FD_E_FAIL;
            }

            // FD_S_OK once the COM call returns; failures arrive only as exceptions and are mapped
            // as in the other Fd methods.
            return FileDownloadResult.FD_S_OK;
        }
        #endregion IOLDMStorageOperation

        #endregion

        #region Dispose
        /// <summary>
        /// 終了処理
        /// </summary>
        public void Dispose()
        {
            // デバイス解放
            if (this.odiDevClass != null)
            {
                // The ODIDevice is disposed before the COM interfaces are released.
                this.odiDevClass.Dispose();
                this.odiDevClass = null;
            }

            // interface class Release
            if (this.storageOperationInterface != null)
            {
                // Fields are set to null after release, so a second Dispose does nothing and later
                // calls take their missing-interface paths.
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.storageOperationInterface);
                this.storageOperationInterface = null;
            }
            if (this.dvrInterface != null)
            {
                DrabeTia.Client.Shared.ComTypes.ReleaseComObject(this.dvrInterface);
                this.dvrInterface = null;
            }
        }
        #endregion

        #region Nested types
        /// <summary>
        /// Named values for a raw status number, with 0 as NoStatus.
        /// </summary>
        public enum DSSStatus : uint
        {
            NoStatus = 0,
            AuthorDownload = 1,
            TypistDownload = 2,
            RemoteDictation = 3,
            AuthorImport = 4,
            TypistImport = 5,
            Send = 6,
        }

        /// <summary>
        /// Signature of AuthorIDChangeNotify; the sender passed is the StorageDevice.
        /// </summary>
        public delegate void DelegateAuthorIDChangeNotify(object sender, AuthorIDChangeEventArgs e);

        /// <summary>
        /// Signature of ActiveMediaChangeNotify; the sender passed is the StorageDevice.
        /// </summary>
        public delegate void DelegateChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e);

        /// <summary>
        /// Target type of FdDssGetLicenseID; Unknown doubles as its failure default.
        /// </summary>
        public enum LicenseID : uint
        {
            Unknown = 0,
            Olympus = 1,
            Philips = 2,
        }

        /// <summary>
        /// The int a subscriber returns is passed back through progressNotify_UpdateProgressEvent
        /// to the ProgressNotification.
        /// </summary>
        public delegate int ProgressUpdateDlg(string toFile, string fromFile, string Remaining, string title, int notify, bool isEnd);

        /// <summary>
        /// Target type of FdDssGetStatusWord; NoStatus doubles as its failure default.
        /// </summary>
        public enum StatusWord : uint
        {
            NoStatus = 0,
            Pending = 1,
            InProgress = 2,
            Interrupted = 3,
            Finished = 4,
        }
        #endregion
    }
}
