/*
 * Exposes one typist's settings to scripts through a wrapper that holds a single TypistSettings
 * object and answers most members by reading it. Code in this assembly builds the wrapper around
 * the settings, and scripts then read permissions, playback timings, window positions and
 * notification options. Each read fetches from whatever settings object is held at that moment, so
 * assigning TypistInfo changes what every later read returns. The folder and column display
 * members never touch the settings, and SendEmail converts its loosely typed arguments before
 * passing them on.
 */
using Drabetia.Dictation.Client;
using Drabetia.Dictation.Client.Client2;
using System;

namespace Drabetia.Dictation.Client.Scripts
{
    public class clsWsiTypist
    {
        /// <summary>
        /// The one shared state: every delegating member reads through this field, so a null here
        /// makes each of them throw NullReferenceException.
        /// </summary>
        private TypistSettings m_objTypist;


        /// <summary>
        /// Internal, so scripts cannot create one; they receive an instance built by the assembly
        /// with the settings it already holds.
        /// </summary>
        internal clsWsiTypist(TypistSettings settings)
        {
            m_objTypist = settings;
        }

        public TypistSettings TypistInfo
        {
            get { return m_objTypist; }
            // The old settings and the new value both go to ReleaseAndCleanObject, and whatever it
            // returns becomes the stored settings that all later reads use.
            set { m_objTypist = UpgradeHelpers.VB6.Utils.MemoryHelper.ReleaseAndCleanObject<TypistSettings>(m_objTypist, value); }
        }

        /// <summary>
        /// These expression-bodied properties have no cache: each read goes straight to the current
        /// settings object.
        /// </summary>
        public bool OnLine => m_objTypist.OnLine;

        public string DrabeTiaURL => m_objTypist.DrabeTiaURL;

        public string UploadURL => m_objTypist.UploadURL;

        public string UserName => m_objTypist.UserName;

        public string FacilityUserName => m_objTypist.FacilityUserName;

        public bool AllowedToEditSecurityCode => m_objTypist.AllowedToEditSecurityCode;

        public bool AllowedToEditJobs => m_objTypist.AllowedToEditJobs;

        public bool AllowedToAllocateToOtherTypists => m_objTypist.AllowedToAllocateToOtherTypists;

        public bool AllowedToRejectJobs => m_objTypist.AllowedToRejectJobs;

        public bool AllowedToAllocateToThemselves => m_objTypist.AllowedToAllocateToThemselves;

        public bool AllowedToSelectJobs => m_objTypist.AllowedToSelectJobs;

        public string WordProcessor => m_objTypist.WordProcessor;

        public bool ConfirmEndJobCommands => m_objTypist.ConfirmEndJobCommands;

        public bool AutoRefresh => m_objTypist.AutoRefresh;

        public string Language => m_objTypist.Language;

        public int PauseRewind => m_objTypist.PauseRewind;

        public int PreviewSeconds => m_objTypist.PreviewSeconds;

        public int FastRewind => m_objTypist.FastRewind;

        public int NormalRewind => m_objTypist.NormalRewind;

        public int Speed => m_objTypist.Speed;

        public int Volume => m_objTypist.Volume;

        public int RefreshInterval => m_objTypist.RefreshInterval;

        public string WorkingDirectory => m_objTypist.WorkingDirectory;

        public string UserWorkingDirectory => m_objTypist.UserWorkingDirectory;

        public bool NewWorkNotification => m_objTypist.NewWorkNotification;

        public int MainFormHeight => m_objTypist.MainFormHeight;

        public int MainFormWidth => m_objTypist.MainFormWidth;

        public int MainFormLeft => m_objTypist.MainFormLeft;

        public int MainformTop => m_objTypist.MainformTop;

        public int PlaybarLeft => m_objTypist.PlaybarLeft;

        public int PlaybarTop => m_objTypist.PlaybarTop;

        public string InternetUserName => m_objTypist.InternetUserName;

        public int UserId => m_objTypist.UserId;

        /// <summary>
        /// Passes through the settings' hWnd under this lower-case name.
        /// </summary>
        public int hwnd => m_objTypist.hWnd;

        /// <summary>
        /// Version and LicensedTo are method calls on the settings, run again on every read of
        /// these properties.
        /// </summary>
        public string Version => m_objTypist.Version();

        public string LicensedTo => m_objTypist.LicensedTo();

        public string FontType => m_objTypist.FontType;

        public string FontSize => m_objTypist.FontSize;

        public bool ReadingPaneDisplayed => m_objTypist.ReadingPaneDisplayed;

        public bool DisplayJobInfo => m_objTypist.DisplayJobInfo;

        public bool DisplayWordProcessor => m_objTypist.DisplayWordProcessor;

        /// <summary>
        /// Ignores both arguments and returns 0 for every folder, so a script gets the same answer
        /// whatever it asks.
        /// </summary>
        public int FolderDisplay(object lngFolder, object blnRegistry)
        {
            return 0;
        }
        /// <summary>
        /// Any call throws NotSupportedException, unlike FolderDisplay above, so scripts must use
        /// the plain form.
        /// </summary>
        public int GetFolderdisplay(object lngFolder, object blnRegistry)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ignores its arguments and returns an empty string for every folder.
        /// </summary>
        public string FolderNameDisplay(object lngFolder, object blnRegistry)
        {
            return string.Empty;
        }
        public string GetFoldernamedisplay(object lngFolder, object blnRegistry)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like FolderDisplay, ignores grid, column and flag and returns 0; its Get counterpart
        /// below always throws.
        /// </summary>
        public int ColumnDisplay(object lngGrid, object lngColumn, object blnRegistry)
        {
            return 0;
        }
        public int GetColumndisplay(object lngGrid, object lngColumn, object blnRegistry)
        {
            throw new NotSupportedException();
        }

        public string ColumnNameDisplay(object lngGrid, object lngColumn, object blnRegistry)
        {
            return string.Empty;
        }
        public string GetColumnnamedisplay(object lngGrid, object lngColumn, object blnRegistry)
        {
            throw new NotSupportedException();
        }

        public bool NotifyMyJobs => m_objTypist.NotifyMyJobs;

        public int NotifyMyJobsMethod => m_objTypist.NotifyMyJobsMethod;

        public bool NotifyMyPriorityJobs => m_objTypist.NotifyMyPriorityJobs;

        public int NotifyMyPriorityJobsMethod => m_objTypist.NotifyMyPriorityJobsMethod;

        public bool NotifyMyOverdueJobs => m_objTypist.NotifyMyOverdueJobs;

        public int NotifyMyOverdueJobsMethod => m_objTypist.NotifyMyOverdueJobsMethod;

        public bool NotifyOtherJobs => m_objTypist.NotifyOtherJobs;

        public int NotifyOtherJobsMethod => m_objTypist.NotifyOtherJobsMethod;

        public bool NotifyOtherPriorityJobs => m_objTypist.NotifyOtherPriorityJobs;

        public int NotifyOtherPriorityJobsMethod => m_objTypist.NotifyOtherPriorityJobsMethod;

        public bool NotifyOtherOverdueJobs => m_objTypist.NotifyOtherOverdueJobs;

        public int NotifyOtherOverdueJobsMethod => m_objTypist.NotifyOtherOverdueJobsMethod;

        /// <summary>
        /// Index is passed on by value, so the caller's variable is never changed despite the ref
        /// parameter.
        /// </summary>
        public string NotifySoundPath(ref int Index)
        {
            return m_objTypist.GetNotifysoundpath(Index);
        }
        /// <summary>
        /// Does exactly the same as NotifySoundPath, reading the sound path for Index from the
        /// settings.
        /// </summary>
        public string GetNotifysoundpath(ref int Index)
        {
            return m_objTypist.GetNotifysoundpath(Index);
        }

        public bool NotifyReminder => m_objTypist.NotifyReminder;

        public string NotifyReminderInterval => m_objTypist.NotifyReminderInterval;

        public string GetFacilityName => m_objTypist.GetFacilityName;

        public string WordTemplate => m_objTypist.WordTemplate;

        public bool AllowDocumentSaveWarning => m_objTypist.AllowDocumentSaveWarning;

        public bool UseJobScrollbar => m_objTypist.UseJobScrollbar;

        public string TypistSkin => m_objTypist.TypistSkin;

        /// <summary>
        /// Parameters are typed object so scripts can pass loosely typed values; they are converted
        /// before the call.
        /// </summary>
        public void SendEmail(object strEmailFrom, object strEmailTo, object strSubject, object strBody, object lngEmailToId, object blnTypist)
        {
            // Each argument goes through GetPrimitiveValue with the type the settings' SendEmail
            // expects: four strings, then an int for the recipient id and a bool for the typist
            // flag. A value that cannot be converted stops the call here, before anything is sent.
            m_objTypist.SendEmail(UpgradeHelpers.VB6.Utils.ReflectionHelper.GetPrimitiveValue<string>(strEmailFrom),
                                  UpgradeHelpers.VB6.Utils.ReflectionHelper.GetPrimitiveValue<string>(strEmailTo),
                                  UpgradeHelpers.VB6.Utils.ReflectionHelper.GetPrimitiveValue<string>(strSubject),
                                  UpgradeHelpers.VB6.Utils.ReflectionHelper.GetPrimitiveValue<string>(strBody),
                                  UpgradeHelpers.VB6.Utils.ReflectionHelper.GetPrimitiveValue<int>(lngEmailToId),
                                  UpgradeHelpers.VB6.Utils.ReflectionHelper.GetPrimitiveValue<bool>(blnTypist));
        }
    }

}
