/*
 * Validation rule for the split start time: an enabled editor's time must convert to 0 or more
 * seconds and lie at most two seconds before the job end.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    using Resources = DrabeTia.Client.Properties.Resources;

    internal class SplitAudioSplitFromPositionTimeValidator : ValidationRule
    {
        private readonly int jobLength;

        public SplitAudioSplitFromPositionTimeValidator(int jobLength)
        {
            this.jobLength = jobLength;
        }

        public override bool Validate(Control control, object value)
        {
            try
            {
                var valid = true;

                if (!control.Enabled)
                {
                    return true;
                }

                var valueInSeconds = TimeHelperMethods.GetSecondsFromDateTime(Convert.ToDateTime(value));
                if (valueInSeconds < 0)
                {
                    valid = false;
                    ErrorText = Resources.TimeTextIncorrectFormat;
                }
                else if (valueInSeconds > jobLength - 2)
                {
                    // For example, a job length of 600 accepts 0 to 598. Zero is allowed here,
                    // unlike for child length.
                    valid = false;
                    ErrorText = Resources.ValueTooHigh;
                }
                return valid;
            }
            catch (FormatException)
            {
                // Unparsable time text fails with the time format message.
                ErrorText = Resources.TimeTextIncorrectFormat;
                return false;
            }
        }
    }
}
