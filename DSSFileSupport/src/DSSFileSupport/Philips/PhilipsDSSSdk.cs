/*
 * Reads dictation metadata from DSS/DS2 files through the Philips DPMControl COM component and
 * exposes it through the same members as the Olympus IDssSdk implementation. The dssSupported
 * getter creates and initializes the control, and ReadHeader needs that control to exist;
 * ReadHeader then stores the file info that every property reads, each falling back to a default
 * when disposed or with nothing loaded. Author, job type and typist are found by matching keyword
 * labels against multilingual word lists. Conversion to WAV branches on encryption and on a vendor
 * code read from the file itself, and playback opens the converted file in an external process.
 */
using PIA.DpmCtrlLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using DrabeTia.Client.Import.DSSFileSupport;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Import.DSSFileSupport.Philips
{
    internal partial class PhilipsDSSSdk : IDssSdk
    {
        private string deviceId = string.Empty;
        private string devicePassword = string.Empty;
        private string filePath = string.Empty;
        private const string authorKeywordList = "author,user,auteur,autor";
        /// <summary>
        /// keywordListSeparator is a const, so it can be used here although it is declared further
        /// down; each list splits into lowercase words, e.g. the job type list gives five entries,
        /// among them "job type".
        /// </summary>
        private static readonly IList<string> authorKeywords = authorKeywordList.Split(new[] { keywordListSeparator }, StringSplitOptions.RemoveEmptyEntries);
        private const string jobTypeKeywordList = "jobtype,job type,work type,type de travail,art der arbeit";
        private static readonly IList<string> jobTypeKeywords = jobTypeKeywordList.Split(new[] { keywordListSeparator }, StringSplitOptions.RemoveEmptyEntries);
        private const string keywordListSeparator = ",";
        private const string typistKeywordList = "typist,secretary,secrétaire";
        private static readonly IList<string> typistKeywords = typistKeywordList.Split(new[] { keywordListSeparator }, StringSplitOptions.RemoveEmptyEntries);
        private bool passwordFailed = false;
        /// <summary>
        /// Created by CreatePhilipsObject and stays null until dssSupported has been read.
        /// </summary>
        private DPMControl DPMControl;
        /// <summary>
        /// File info for the last file that ReadHeader loaded.
        /// </summary>
        private IDPMFileInfo DPMFileInfo;
        private bool isDisposed;
        private Process playbackProcess;

        public bool dssSupported
        {
            get
            {
                return !isDisposed && CreatePhilipsObject();
            }
        }

        public string Author
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return string.Empty;

                for (var index = 0; index < DPMFileInfo.KeywordUsageCount; index++)
                {
                    // The first keyword slot whose label names an author wins, and its content is
                    // cut at the first NUL, e.g. "AB12\0\0" gives "AB12"; a NUL at index 0 leaves
                    // the string unchanged because end must be positive.
                    if (KeywordUsageContainsKeyword(DPMFileInfo.KeywordUsageString[index], authorKeywords))
                    {
                        var keywordContent = DPMFileInfo.KeywordContentString[index];
                        var end = keywordContent.IndexOf('\0');
                        if (end > 0)
                            keywordContent = keywordContent.Substring(0, end);

                        return keywordContent;
                    }
                }
                // Without a matching label the file's own Author field is used, whereas JobType
                // and Typist fall back to empty.
                return DPMFileInfo.Author;
            }
        }

        public string JobType
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return string.Empty;

                for (var index = 0; index < DPMFileInfo.KeywordUsageCount; index++)
                {
                    // Same label search as in Author, but against the job type words.
                    if (KeywordUsageContainsKeyword(DPMFileInfo.KeywordUsageString[index], jobTypeKeywords))
                    {
                        var keywordContent = DPMFileInfo.KeywordContentString[index];
                        var end = keywordContent.IndexOf('\0');
                        if (end > 0)
                            keywordContent = keywordContent.Substring(0, end);

                        return keywordContent;
                    }
                }
                return string.Empty;
            }
        }

        public string Typist
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return string.Empty;

                for (var index = 0; index < DPMFileInfo.KeywordUsageCount; index++)
                {
                    // Same label search as in Author, but against the typist words.
                    if (KeywordUsageContainsKeyword(DPMFileInfo.KeywordUsageString[index], typistKeywords))
                    {
                        var keywordContent = DPMFileInfo.KeywordContentString[index];
                        var end = keywordContent.IndexOf('\0');
                        if (end > 0)
                            keywordContent = keywordContent.Substring(0, end);

                        return keywordContent;
                    }
                }
                return string.Empty;
            }
        }

        public int Priority
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return 1;

                const int prFlagCarriageReturn = 0;

                // Any nonzero flag yields 0 and zero yields 1, matching the Olympus mapping where
                // 0 marks a raised priority.
                return DPMFileInfo.Priority != prFlagCarriageReturn ? 0 : 1;
            }
        }

        public bool IsEncrypted
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return false;

                try
                {
                    return DPMFileInfo.IsEncrypted;
                }
                catch (Exception e)
                {
                    // A failure reading the flag is logged and treated as not encrypted.
                    Logger.Error("Error getting if file is encrypted using Philips DPMCtrl: " + e.Message, e);
                }

                return false;
            }
        }

        public string Notes
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return string.Empty;

                var noteStrings = string.Empty;
                // Each user string is followed by a space, so the strings "a" and "b" give "a b ";
                // with no strings the result is empty.
                for (var i = 0; i < DPMFileInfo.UserStringCount; i++)
                    noteStrings += DPMFileInfo.get_UserString(i) + " ";

                return noteStrings;
            }
        }

        public bool Completed
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return false;

                return DPMFileInfo.EOL;
            }
        }

        public string UserField
        {
            get
            {
                if (isDisposed || DPMFileInfo == null)
                    return string.Empty;

                return DPMFileInfo.BarcodeString;
            }
        }

        public int JobNumber
        {
            get
            {
                // Here 0 marks that no header is loaded, where the Olympus reader returns -1.
                if (isDisposed || DPMFileInfo == null)
                    return 0;

                return DPMFileInfo.JobNumber;
            }
        }

        private bool KeywordUsageContainsKeyword(string keywordUsageString, IList<string> keywords)
        {
            // The label is lowercased in the current UI culture and then matched by substring, so
            // "Author Name" matches "author", and a label such as "Username" also matches "user".
            keywordUsageString = keywordUsageString.ToLower(CultureInfo.CurrentUICulture);
            return keywords.Any(s => keywordUsageString.Contains(s));
        }

        #region IDssSdk members

        public event NeedPasswordEventHandler NeedPassword;

        protected virtual void OnNeedPassword(NeedPasswordEventArgs e)
        {
            if (NeedPassword != null)
                NeedPassword(this, e);
        }

        /// <summary>
        /// Creates and initializes the control once, and later calls return true straight away; a
        /// failure in construction or in Initialize is logged and gives false.
        /// </summary>
        private bool CreatePhilipsObject()
        {
            try
            {
                if (isDisposed)
                    return false;

                if (DPMControl != null)
                    return true;

                DPMControl = new DPMControlClass();

                DPMControl.Initialize(false);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Can't initialize Philips DPMControl: " + e.Message, e);
                return false;
            }
        }

        public bool ReadHeader(string FilePath)
        {
            try
            {
                // Needs dssSupported to have created the control first.
                if (isDisposed || DPMControl == null)
                    return false;

                DPMFileInfo = DPMControl.get_FileInfo(FilePath);
                Logger.Debug("DPMCompression mode = " + DPMFileInfo.CompressionMode);

                // filePath changes only when file info was obtained.
                if (DPMFileInfo != null)
                {
                    filePath = FilePath;
                    return true;
                }
                return false;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.PhilipsDSSSdk.ReadHeader", error);
            }

            return false;
        }

        public bool ConvertToWave(string TargetPath)
        {
            try
            {
                Logger.Debug("File path = " + filePath);

                // Only .wav targets are accepted, compared case-insensitively: "out.WAV" passes,
                // while "out.mp3" returns false.
                if (!Path.GetExtension(TargetPath).Equals(".wav", StringComparison.OrdinalIgnoreCase))
                    return false;

                // TargetPath is a local copy here, so any path Decrypt writes back does not reach
                // the caller.
                if (DPMFileInfo.IsEncrypted)
                    return Decrypt(ref TargetPath);

                // Vendor code 2 sends the file to HandleOlympusFiles; any other value, including 0
                // for a missing or non-DSS file, sends it to HandlePhilipsFiles.
                if (GetVendorCode(new FileInfo(filePath)) == 2)
                    HandleOlympusFiles(TargetPath);
                else
                    HandlePhilipsFiles(TargetPath);

                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.PhilipsDSSSdk.ConvertToWave", error);
                return false;
            }
        }

        internal static int GetVendorCode(FileInfo file)
        {
            // Returns 0 for a missing file or one without a .dss or .ds2 extension.
            if (!file.Exists ||
                (!file.Extension.Equals(".dss", StringComparison.OrdinalIgnoreCase)
                 && !file.Extension.Equals(".ds2", StringComparison.OrdinalIgnoreCase)))
                return 0;

            // Reads up to 44 bytes and takes the Int32 at offset 8 in machine byte order; bytes
            // the read does not fill stay zero.
            var buffer = new byte[44];
            using (var fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
                fs.Read(buffer, 0, 44);

            var vendorCode = BitConverter.ToInt32(buffer, 8);
            return vendorCode;
        }

        public bool StartPlay()
        {
            try
            {
                var outFileName = Path.GetTempFileName();
                outFileName = Path.ChangeExtension(outFileName, ".wav");

                // outFileName is passed by ref, so Decrypt can replace it before the process is
                // started.
                if (DPMFileInfo.IsEncrypted)
                {
                    if (!Decrypt(ref outFileName))
                        return false;
                }
                else if (!ConvertToWave(outFileName))
                {
                    return false;
                }

                // The handle is kept so that StopPlay can close the player.
                playbackProcess = Process.Start(outFileName);
                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.PhilipsDSSSdk.StartPlay", error);
            }

            return false;
        }

        public bool StopPlay()
        {
            try
            {
                // A running player is asked to close its window, and the handle is released either
                // way.
                if (playbackProcess != null)
                {
                    playbackProcess.Refresh();
                    if (!playbackProcess.HasExited) playbackProcess.CloseMainWindow();
                    playbackProcess.Dispose();
                    playbackProcess = null;
                }
                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.PhilipsDSSSdk.StopPlay", error);
            }

            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            // If Deinitialize throws, the error is logged and isDisposed stays false, so a later
            // Dispose tries again.
            try
            {
                if (disposing)
                {
                    if (DPMControl != null)
                    {
                        DPMControl.Deinitialize();
                        DPMControl = null;
                    }
                    filePath = string.Empty;
                }
                isDisposed = true;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in PhilipsDSSSdk.Dispose", e);
            }
        }

        /// <summary>
        /// Raises NeedPassword with the device id and passwordFailed. A non-empty reply is stored
        /// with that id and returned with true, while an empty reply gives false.
        /// </summary>
        private bool GetPassword(out string Password)
        {
            Password = string.Empty;
            string thisDeviceId;
            if (!GetDeviceId(out thisDeviceId))
                return false;

            var e = new NeedPasswordEventArgs(thisDeviceId, passwordFailed);
            OnNeedPassword(e);

            if (e.Password.Length > 0)
            {
                devicePassword = e.Password;
                deviceId = thisDeviceId;

                Password = devicePassword;
                return true;
            }
            return false;
        }

        public bool GetDeviceId(out string thisDeviceId)
        {
            try
            {
                // The first device's MACAddress is the id; any failure, including a null control,
                // is logged and falls back to "HDD", still returning true.
                var info = DPMControl.get_DPMDevice(0);
                thisDeviceId = info.MACAddress;

                return true;
            }
            catch (Exception error)
            {
                Logger.Error("Exception in PhilipsDSSSdk.GetDeviceId", error);
            }

            thisDeviceId = "HDD";
            return true;
        }
        #endregion
    }
}
