using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    /// <summary>The split audio wizard as its controller drives it.</summary>
    public interface ISplitAudioView
    {
        ISplitAudioModel Model { get; set; }

        void Initialize();

        void SetupValidators();

        void ShowDialog();
    }

    /// <summary>The pages of a wizard.</summary>
    public interface IWizardView
    {
        int SelectedPageIndex { get; set; }
        string HelpText { get; set; }
        bool HelpVisible { get; set; }
        void NextPage(bool isCancelled);
        void PrevPage(bool isCancelled);
        string NextText { get; set; }
    }
}
