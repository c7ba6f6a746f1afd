/*
 * Cross-field check run alongside the single-field rules. Using the model's current values, it
 * makes sure the start plus the child length, or the start plus the child count, stays below the
 * job length, so the split yields more than one job. The controls are read only for their Enabled
 * state, and the message is exposed through the public ErrorText field.
 */
using System;
using System.Windows.Forms;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    using Resources = DrabeTia.Client.Properties.Resources;

    public class SplitAudioPageValidator
    {
        private readonly ISplitAudioModel splitAudioModel;
        private readonly Control startPositionControl;
        private readonly Control childLengthControl;
        private readonly Control numberOfChildrenControl; 
        public string ErrorText;
        
        public SplitAudioPageValidator(ISplitAudioModel splitAudioModel, Control startPositionControl, Control childLengthControl, Control numberOfChildrenControl)
        {
            this.splitAudioModel = splitAudioModel;
            this.startPositionControl = startPositionControl;
            this.childLengthControl = childLengthControl;
            this.numberOfChildrenControl = numberOfChildrenControl;
            ErrorText = "";
        }

        public bool Validate()
        {
            try
            {
                
                // With the start position disabled, the whole check is skipped.
                if (!startPositionControl.Enabled)
                {
                    return true;
                }
                // With neither child length nor child count enabled, there is nothing to compare.
                if (!childLengthControl.Enabled && !numberOfChildrenControl.Enabled)
                {
                    return true;
                }

                // Child length takes precedence when enabled. The count branch runs only when
                // length is disabled and count is enabled.
                if (childLengthControl.Enabled)
                {
                    // For example, with JobLength 600, a start of 500 and a child length of 100,
                    // 600 >= 600 fails.
                    if (splitAudioModel.NewStartSplitPosition + splitAudioModel.ChildLength >= splitAudioModel.JobLength)
                    {
                        ErrorText = Resources.SplitJobOnlyOneJobCreatedError;
                        return false;
                    }
                }
                else if (splitAudioModel.NewStartSplitPosition + splitAudioModel.NumberOfChildren >= splitAudioModel.JobLength)
                {
                    // Reached when the start seconds plus the child count reach the job length,
                    // for example a start of 595 with 5 children on a 600-second job.
                    ErrorText = Resources.NumberOfChildrenTooManyForLength;
                    return false;
                }

                return true;
            }
            catch (FormatException)
            {
                // A FormatException from the model's time conversions is reported as bad input
                // rather than thrown.
                ErrorText = Resources.TextIncorrectFormat;
                return false;
            }
        }
    }
}
