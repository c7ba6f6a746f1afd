using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrabeTia.Client
{
    /// <summary>
    /// Shows the corrected text of a speech-recognised job (its RTF file), with OK and Copy.
    /// </summary>
    public class FormCorrectedText : XtraForm
    {
        private readonly RichTextBox richText = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Button buttonOk = new Button { Dock = DockStyle.Right, DialogResult = DialogResult.OK };
        private readonly Button buttonCopy = new Button { Dock = DockStyle.Right };

        public FormCorrectedText()
        {
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(buttonCopy);
            buttons.Controls.Add(buttonOk);
            Controls.Add(richText);
            Controls.Add(buttons);
            buttonOk.Click += (sender, e) => HideMe();
            buttonCopy.Click += (sender, e) => Clipboard.SetText(richText.Text);
        }

        /// <summary>Loads the RTF file; the captions are the window's and the buttons'.</summary>
        public void LoadRTF(string fileName, string caption, string okText, string copyText)
        {
            Text = caption;
            buttonOk.Text = okText;
            buttonCopy.Text = copyText;
            if (File.Exists(fileName)) richText.LoadFile(fileName, RichTextBoxStreamType.RichText);
        }

        public void HideMe()
        {
            Hide();
        }
    }
}
