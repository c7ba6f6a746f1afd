/*
 * Declares the typist client's settings as read-write properties covering playback, notifications,
 * word processing, refresh, window layout, transport buttons, typist scripts and speech
 * recognition correction display. Several members match IUserConfiguration in both name and type,
 * including DrabeTiaURL, Volume, Speed, NormalRewind, FastRewind and Language. The two interfaces
 * do not inherit from each other, so a class that implements both satisfies each of these shared
 * members with a single property.
 */
using System;
using Microsoft.Win32;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    public interface ITypistConfiguration
    {
        int PauseRewind { get; set; }

        int PreviewSeconds { get; set; }

        bool ShowCountdownTimer { get; set; }

        /// <summary>
        /// The six notification settings cover the user's own jobs and other jobs, each split into
        /// general, priority and overdue. Because NotificationOption is a flags enum, each setting
        /// can hold None, Desktop, Email or both.
        /// </summary>
        NotificationOption NotificationMyJobs { get; set; }

        NotificationOption NotificationMyPriorityJobs { get; set; }

        NotificationOption NotificationMyOverdueJobs { get; set; }

        NotificationOption NotificationOtherJobs { get; set; }

        NotificationOption NotificationOtherPriorityJobs { get; set; }

        NotificationOption NotificationOtherOverdueJobs { get; set; }

        bool NotifyReminder { get; set; }

        int NotifyReminderInterval { get; set; }

        String NotifyDepartments { get; set; }

        String NotifyAuthors { get; set; }

        WordProcessor WordProcessor { get; set; }

        WordTemplates WordTemplate { get; set; }

        String ClientFolderStorageLocation { get; set; }

        bool AutoRefresh { get; set; }

        int RefreshInterval { get; set; }

        bool UseJobScrollbar { get; set; }

        bool ReadingPaneDisplayed { get; set; }

        bool MinimizeToTaskbar { get; set; }

        bool AutoHideProperties { get; set; }

        bool WindowMaximised { get; set; }

        ClientSkins TypistSkin { get; set; }

        string DrabeTiaURL { get; set; }

        int JobRecordsDownloadDays { get; set; }

        int Volume { get; set; }

        int Speed { get; set; }

        int NormalRewind { get; set; }

        int FastRewind { get; set; }

        bool ConfirmEndJobCommands { get; set; }

        Languages Language { get; set; }

        int InactivityMins { get; set; }

        int MainFormWidth { get; set; }

        int MainFormHeight { get; set; }

        int NextSequenceNumber { get; set; }

        bool AllowDocumentSaveWarning { get; set; }

        /// <summary>
        /// Each of the five transport buttons (Stop, FastForward, Rewind, Record and Play) has the
        /// same three settings in the same order: a ButtonBehavior, a SupportedActions action and a
        /// complementary SupportedActions action.
        /// </summary>
        ButtonBehavior StopBehavior { get; set; }

        SupportedActions StopAction { get; set; }

        SupportedActions StopComplementaryAction { get; set; }

        ButtonBehavior FastForwardBehavior { get; set; }

        SupportedActions FastForwardAction { get; set; }

        SupportedActions FastForwardComplementaryAction { get; set; }

        ButtonBehavior RewindBehavior { get; set; }

        SupportedActions RewindAction { get; set; }

        SupportedActions RewindComplementaryAction { get; set; }

        ButtonBehavior RecordBehavior { get; set; }

        SupportedActions RecordAction { get; set; }

        SupportedActions RecordComplementaryAction { get; set; }

        ButtonBehavior PlayBehavior { get; set; }

        SupportedActions PlayAction { get; set; }

        SupportedActions PlayComplementaryAction { get; set; }

        String TypistScripts { get; set; }

        bool TypistScriptsOverwrite { get; set; }

        bool DisplaySRForm { get; set; }

        bool SpellAutoCheck { get; set; }

        bool SpeechRecognitionCorrectionSyncAudio { get; set; }

        string SpeechRecognitionCorrectionFont { get; set; }

        /// <summary>
        /// This font size uses the FontSize enum, so only its listed point sizes are valid.
        /// IUserConfiguration.FontSize, by contrast, is a string.
        /// </summary>
        FontSize SpeechRecognitionCorrectionFontSize { get; set; }

        /// <summary>
        /// The highlight colours are plain strings, and this interface imposes no format on them.
        /// </summary>
        string SpeechRecognitionCorrectionHighlightBackground { get; set; }

        string SpeechRecognitionCorrectionHighlightForeground { get; set; }

        bool SpeechRecognitionCorrectionHighlighting { get; set; }
    }
}
