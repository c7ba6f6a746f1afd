/*
 * Converts a dialog-specific result type into the shared DialogResult.
 */
namespace DrabeTia.Client.Modules.Helpers
{
    using Drabetia.Dictation.Core.Views;

    public interface IDialogResultAdapter<in TDialogResult>
    {
        DialogResult Convert(TDialogResult input);
    }
}
