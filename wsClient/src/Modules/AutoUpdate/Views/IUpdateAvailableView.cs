using System.Windows.Forms;
using DrabeTia.Client.Modules.AutoUpdate.Models;
using Drabetia.Dictation.Core.Views;

namespace DrabeTia.Client.Modules.AutoUpdate.Views
{
    /// <summary>Tells the typist that a newer version of the program is on the server.</summary>
    public interface IUpdateAvailableView : IDialogView<UpdateAvailableModel, IWin32Window>
    {
    }
}
