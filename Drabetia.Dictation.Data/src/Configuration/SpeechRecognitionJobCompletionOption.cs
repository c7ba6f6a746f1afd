/*
 * Job completion layout options for speech recognition, localized through
 * LocalizableEnumConverter. FourButtons is 0, so it is the default value.
 */
using System.ComponentModel;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    [Resources(typeof(Resources))]
    [TypeConverter(typeof(LocalizableEnumConverter))]
    public enum SpeechRecognitionJobCompletionOption
    {
        FourButtons,
        TwoButtonsComplete,
        TwoButtonsSignAndComplete
    }
}
