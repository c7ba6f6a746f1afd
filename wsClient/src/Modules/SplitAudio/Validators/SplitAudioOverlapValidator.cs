/*
 * Validation rule for overlap seconds: an enabled editor's integer value must be 0 to 30 and less
 * than the job length.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    using Resources = DrabeTia.Client.Properties.Resources;

    public class SplitAudioOverlapValidator : ValidationRule
    {
        private int jobLength;
        public SplitAudioOverlapValidator(int jobLength)
        {
            this.jobLength = jobLength;
        }
        
        public override bool Validate(Control control, object value)
        {
            try
            {
                if (!control.Enabled)
                {
                    return true;
                }

                var valueInInt = Convert.ToInt32(value);

                var valid = true;
                // Checks run in order and the first failure wins. A 100-second job with 40 fails
                // the 30 cap, while a 20-second job with 25 passes the cap but fails the
                // job-length limit of 19.
                if (valueInInt < 0)
                {
                    valid = false;
                    ErrorText = Resources.ValueNotNegative;
                }
                else if (valueInInt > 30)
                {
                    valid = false;
                    ErrorText = Resources.ValueNotGreaterThan30;
                }
                else if (valueInInt > jobLength - 1)
                {
                    valid = false;
                    ErrorText = Resources.ValueNotGreaterThanJobLength;
                }

                return valid;
            }
            catch (FormatException)
            {
                // Non-numeric text fails with the general format message.
                ErrorText = Resources.TextIncorrectFormat;
                return false;
            }
        }
    }
}
