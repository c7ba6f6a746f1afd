/*
 * One DevExpress rule shared by the four split editors. Built with the model and the editors, it
 * creates the per-field rules from model.JobLength at that moment. Each Validate call picks a rule
 * by which editor is being validated and checks the model's current property, not the value
 * argument. For the start, child length and child count editors, it also runs the cross-field page
 * check. The first failure copies the inner rule's ErrorText and returns false.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    public class SplitAudioValidator : ValidationRule
    {
        #region Fields

        private SplitAudioSplitFromPositionTimeValidator splitAudioSplitFromPositionTimeValidator;
        private SplitAudioChildLengthValidator splitAudioChildLengthValidator;
        private SplitAudioOverlapValidator splitAudioOverlapValidator;
        private SplitAudioChildValidator splitAudioChildValidator;
        private SplitAudioPageValidator splitAudioPageValidator;

        private ISplitAudioModel model;
        private TimeEdit txtFromPosition;
        private TimeEdit txtChildLength;
        private SpinEdit txtNumChildren;
        private SpinEdit txtOverlapSec;

        #endregion

        /// <summary>
        /// The per-field rules capture JobLength now, so the model's length must be set first. A
        /// later change is seen only by the page check, which reads the model live.
        /// </summary>
        public SplitAudioValidator(ISplitAudioModel model, TimeEdit txtFromPosition, TimeEdit txtChildLength, SpinEdit txtNumChildren, SpinEdit txtOverlapSec)
        {
            splitAudioOverlapValidator = new SplitAudioOverlapValidator(model.JobLength);
            splitAudioSplitFromPositionTimeValidator = new SplitAudioSplitFromPositionTimeValidator(model.JobLength);
            splitAudioChildValidator = new SplitAudioChildValidator(model.JobLength);
            splitAudioChildLengthValidator = new SplitAudioChildLengthValidator(model.JobLength);
            splitAudioPageValidator = new SplitAudioPageValidator(model, txtFromPosition, txtChildLength, txtNumChildren);

            this.model = model;
            this.txtFromPosition = txtFromPosition;
            this.txtChildLength = txtChildLength;
            this.txtNumChildren = txtNumChildren;
            this.txtOverlapSec = txtOverlapSec;
        }

        public override bool Validate(Control control, object value)
        {
            // Each branch passes the stored editor itself so the inner rule's Enabled check
            // applies.
            if (control.Equals(txtOverlapSec) && !splitAudioOverlapValidator.Validate(txtOverlapSec, model.Overlap))
            {
                ErrorText = splitAudioOverlapValidator.ErrorText;
                return false;
            }
            if (control.Equals(txtFromPosition) && !splitAudioSplitFromPositionTimeValidator.Validate(txtFromPosition, model.NewStartSplitPositionDateTimeFormat))
            {
                ErrorText = splitAudioSplitFromPositionTimeValidator.ErrorText;
                return false;
            }

            if (control.Equals(txtNumChildren) && !splitAudioChildValidator.Validate(txtNumChildren, model.NumberOfChildren))
            {
                ErrorText = splitAudioChildValidator.ErrorText;
                return false;
            }
            if (control.Equals(txtChildLength) && !splitAudioChildLengthValidator.Validate(txtChildLength, model.ChildLengthDateTimeFormat))
            {
                ErrorText = splitAudioChildLengthValidator.ErrorText;
                return false;
            }
            // Overlap is left out here because the page check does not use it.
            if (control.Equals(txtChildLength) || control.Equals(txtNumChildren) || control.Equals(txtFromPosition))
            {
                if (!splitAudioPageValidator.Validate())
                {
                    ErrorText = splitAudioPageValidator.ErrorText;
                    return false;
                }
            }

            // Cleared so a message from an earlier failure is not left on an editor that is now
            // valid.
            ErrorText = "";
            return true;
        }
    }
}
