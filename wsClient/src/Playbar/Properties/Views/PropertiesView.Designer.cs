using System;

namespace DrabeTia.Client.Playbar.Properties.Views
{
    public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, Drabetia.Client.Bookmarks.views.IBookmarksView
    {

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal void PlayVoiceNoteStart(Drabetia.Client.Bookmarks.Models.IJobBookmark bookmark)
        {
            try
            {
                DrabeTia.Libraries.Diagnostics.Logger.Debug($"PlayVoiceNoteStart");
                if (bookmark == null || bookmarksBindingSource.DataSource == null)
                {
                    if (bookmark != null)
                    {
                        DrabeTia.Libraries.Diagnostics.Logger.Warning("Attempting to play a bookmark voice note while model is null, Attempt will be ignored");
                        bookmark = null;
                    }
                    // Not initialised at the moment
                    return;
                }

                // Get Filename of bookmark audio, and play it
                string filename = GetVoiceNoteFilename(bookmark.Id);
                if (string.IsNullOrEmpty(filename))
                {
                    return;
                }
                DrabeTia.Libraries.Diagnostics.Logger.Debug($"PlayVoiceNoteStart filename={filename}");
                if (voiceNotes != null)
                    voiceNotes.StoppedPlaying -= voiceNotes_StoppedPlaying;
                voiceNotes = null;
                voiceNotes = new DrabeTia.Client.Bookmarks.VoiceNotes(filename);
                voiceNotes.StoppedPlaying += voiceNotes_StoppedPlaying;

                // set button caption
                btnVoiceNote.Caption = DrabeTia.Client.Resources.LangStrings.ButtonStopVoiceNote;
                // play voice note
                voiceNotes.StartPlaying();
            }
            catch (Exception ex)
            {
                currentJob.MainForm.ShowErrorMessage(ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
            }
        }
        private void voiceNotes_StoppedPlaying(object sender, EventArgs e)
        {
            // Change the button caption when voicenote realy stopped
            DrabeTia.Libraries.Diagnostics.Logger.Debug($"voiceNotes_StoppedPlaying event");
            btnVoiceNote.Caption = DrabeTia.Client.Resources.LangStrings.ButtonPlayVoiceNote;

        }

        internal void PlayVoiceNoteStop()
        {
            try
            {
                DrabeTia.Libraries.Diagnostics.Logger.Debug($"PlayVoiceNoteStop");
                if (bookmarksBindingSource.DataSource == null)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Warning("Attempting to stop playing a bookmark voice note while model is null, Attempt will be ignored");
                    return;
                }
                if (voiceNotes == null || (!VoiceNotePlaying()))
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Debug($"PlayVoiceNoteStop failed");
                    return;
                }
                // set button caption
                btnVoiceNote.Caption = DrabeTia.Client.Resources.LangStrings.ButtonPlayVoiceNote;

                voiceNotes.StopPlaying(false);
            }
            catch (Exception ex)
            {
                currentJob.MainForm.ShowErrorMessage(ex.Message, System.Windows.Forms.MessageBoxButtons.OK, null);
            }
        }

    }
}
