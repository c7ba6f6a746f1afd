using System.Windows.Controls;
using System.Windows.Input;

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    /// <summary>
    /// What SpeechRecognitionCorrection.xaml declares, written as code (the XAML compiler is not
    /// part of this build): the undo and redo command bindings and the rich text box.
    /// </summary>
    public partial class SpeechRecognitionCorrection : UserControl
    {
        internal RichTextBox textBox;

        private void InitializeComponent()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, null, UndoCommandOnCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo, null, RedoCommandOnCanExecute));
            textBox = new RichTextBox { Name = "textBox" };
            Content = textBox;
        }
    }
}
