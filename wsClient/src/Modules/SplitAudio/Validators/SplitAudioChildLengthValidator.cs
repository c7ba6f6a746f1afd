/*
 * A DevExpress validation rule for the child length editor. The value is converted to a DateTime
 * and then to seconds. It must be at least 1 second and at most two seconds less than the job
 * length captured at construction. A disabled editor always passes.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    using Resources = DrabeTia.Client.Properties.Resources;

    internal class SplitAudioChildLengthValidator : ValidationRule
    {
        private readonly int jobLength;

        public SplitAudioChildLengthValidator(int jobLength)
        {
            this.jobLength = jobLength;
        }

        public override bool Validate(Control control, object value)
        {
            try
            {
                var valid = true;

                // Disabled editors pass without their value being read.
                if (!control.Enabled)
                {
                    return true;
                }

                // Convert.ToDateTime throws FormatException on bad text, which is caught below;
                // other conversion exceptions are not caught here.
                var valueInSeconds = TimeHelperMethods.GetSecondsFromDateTime(Convert.ToDateTime(value));
                // A negative result from the helper is reported as a format error.
                if (valueInSeconds < 0)
                {
                    valid = false;
                    ErrorText = Resources.TimeTextIncorrectFormat;
                }
                else if (valueInSeconds < 1)
                {
                    valid = false;
                    ErrorText = Resources.ChildLengthLessThanOne;
                }
                else if (valueInSeconds > jobLength - 2)
                {
                    // For example, a job length of 600 allows up to 598 seconds.
                    valid = false;
                    ErrorText = Resources.ValueTooHigh;
                }
                return valid;
            }
            catch (FormatException)
            {
                ErrorText = Resources.TimeTextIncorrectFormat;
                return false;
            }
        }
    }
}
