/*
 * Defines fourteen author script events, each with a fixed number from 11 to 25 (no member has 20)
 * and an English description. The type converter and the Resources attribute tie the conversion of
 * these values to display text to this assembly's Resources class.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    [TypeConverter(typeof(LocalizableEnumConverter))]
    [Resources(typeof(Resources))]
    public enum AuthorScriptEvents
    {
        /// <summary>
        /// Members are listed alphabetically rather than by number, and every number is set
        /// explicitly, so reordering or inserting members leaves existing values unchanged.
        /// </summary>
        [Description("Author Event")]
        AuthorEvent = 18,
        [Description("Discard Job")]
        DiscardJob = 21,
        [Description("Finished Job")]
        FinishedJob = 11,
        [Description("Incomplete Job")]
        IncompleteJob = 12,
        [Description("Logged Off")]
        LoggedOff = 13,
        [Description("Logged On")]
        LoggedOn = 14,
        [Description("Main Dictation Started")]
        MainDictationStarted = 22,
        [Description("Off Line")]
        OffLine = 15,
        [Description("On Line")]
        OnLine = 16,
        [Description("Review Job")]
        ReviewJob = 23,
        [Description("Speech Recognition")]
        SpeechRecognition = 19,
        [Description("Start Job")]
        StartJob = 17,
        [Description("User Field Entered")]
        UserFieldEntered = 24,
        [Description("User Field Exited")]
        UserFieldExited = 25
    }
}
