/*
 * Validation rule for the number of children: when the editor is enabled, the integer value must
 * lie between 2 and the job length minus 2.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    using Resources = DrabeTia.Client.Properties.Resources;

    internal class SplitAudioChildValidator : ValidationRule
    {
        private readonly int jobLength;

        public SplitAudioChildValidator(int jobLength)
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
                // A job length of 10 accepts 2 to 8. A 3-second job accepts no value, since the
                // upper bound of 1 is below 2.
                if (valueInInt < 2)
                {
                    valid = false;
                    ErrorText = Resources.ValueLessThanTwo;
                }
                else if (valueInInt > jobLength - 2)
                {
                    valid = false;
                    ErrorText = Resources.NumberOfChildrenTooManyForLength;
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
