/*
 * Builds an options page of six spin editors and one check box for the playback options, and
 * copies their values to and from a TypistSettings object. InitializeControlValues must be called
 * before SaveSettings, since it stores the settings object that SaveSettings writes back into. It
 * also clears the dirty flag and only then hooks the page's Changed event to the dialog's Apply
 * button.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the playback options: the rewinds after a pause and when
    /// winding, the speed and volume a job starts with, the preview length and the countdown timer.
    /// </summary>
    public class PlaybackSettings : XtraOptionsPane
    {
        private TypistSettings typistSettings;
        private readonly SpinEdit spinPauseRewind;
        private readonly SpinEdit spinNormalRewind;
        private readonly SpinEdit spinFastRewind;
        private readonly SpinEdit spinSpeed;
        private readonly SpinEdit spinVolume;
        private readonly SpinEdit spinPreviewSeconds;
        private readonly CheckEdit checkCountdownTimer;

        public PlaybackSettings()
        {
            spinPauseRewind = AddSetting("Rewind after a pause (seconds)", new SpinEdit { Name = "spinPauseRewind" });
            spinNormalRewind = AddSetting("Rewind (seconds)", new SpinEdit { Name = "spinNormalRewind" });
            spinFastRewind = AddSetting("Fast rewind (seconds)", new SpinEdit { Name = "spinFastRewind" });
            spinSpeed = AddSetting("Speed", new SpinEdit { Name = "spinSpeed" });
            spinVolume = AddSetting("Volume", new SpinEdit { Name = "spinVolume" });
            spinPreviewSeconds = AddSetting("Preview (seconds)", new SpinEdit { Name = "spinPreviewSeconds" });
            checkCountdownTimer = AddSetting("Show the countdown timer", new CheckEdit { Name = "checkCountdownTimer" });
        }

        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog)
        {
            this.typistSettings = typistSettings;
            // The settings hold whole numbers (SaveSettings casts back to int); each is widened to
            // the spin editor's decimal Value.
            spinPauseRewind.Value = typistSettings.PauseRewind;
            spinNormalRewind.Value = typistSettings.NormalRewind;
            spinFastRewind.Value = typistSettings.FastRewind;
            spinSpeed.Value = typistSettings.Speed;
            spinVolume.Value = typistSettings.Volume;
            spinPreviewSeconds.Value = typistSettings.PreviewSeconds;
            checkCountdownTimer.Checked = typistSettings.CountdownTimer;
            // Cleared once loading is done, so the loaded values count as unchanged; because the
            // handler below is attached afterwards, loading never enables Apply.
            IsDirty = false;
            Changed += (sender, e) => dialog.EnableApplyButton(true);
            return true;
        }

        public bool SaveSettings()
        {
            // Each spin value is truncated toward zero when stored: a speed of 3.6 is saved as 3.
            typistSettings.PauseRewind = (int)spinPauseRewind.Value;
            typistSettings.NormalRewind = (int)spinNormalRewind.Value;
            typistSettings.FastRewind = (int)spinFastRewind.Value;
            typistSettings.Speed = (int)spinSpeed.Value;
            typistSettings.Volume = (int)spinVolume.Value;
            typistSettings.PreviewSeconds = (int)spinPreviewSeconds.Value;
            typistSettings.CountdownTimer = checkCountdownTimer.Checked;
            // Reset after writing back, so the page counts as saved until the next edit.
            IsDirty = false;
            return true;
        }
    }
}
