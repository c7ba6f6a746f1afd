namespace DrabeTia.Client.Modules.Helpers
{
    using Drabetia.Dictation.Core.Views;

    /// <summary>
    /// Maps a Windows Forms dialog result onto the shared DialogResult, whose numbers are the same.
    /// </summary>
    public class DialogResultAdapter : IDialogResultAdapter<System.Windows.Forms.DialogResult>
    {
        public DialogResult Convert(System.Windows.Forms.DialogResult input)
        {
            return (DialogResult)(int)input;
        }
    }
}
