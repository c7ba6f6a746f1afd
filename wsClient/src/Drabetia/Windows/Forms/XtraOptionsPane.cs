using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrabeTia.Windows.Forms
{
    /// <summary>
    /// A page of the Options dialog: whether it has unsaved changes, and which of its controls
    /// match a search.
    /// </summary>
    public interface IOptionView
    {
        bool IsDirty { get; }

        /// <summary>The controls that matched the last Filter.</summary>
        List<Control> Matches { get; }

        /// <summary>Raised when a value on the page changes.</summary>
        event EventHandler Changed;

        /// <summary>Finds the page's controls whose text holds the query; true when there is one.</summary>
        bool Filter(string query);
    }

    /// <summary>
    /// The base of the Options dialog's pages: a user control that tracks unsaved changes and
    /// searches the text of its controls.
    /// </summary>
    public class XtraOptionsPane : XtraUserControl, IOptionView
    {
        private bool isDirty;

        public event EventHandler Changed;

        public List<Control> Matches { get; } = new List<Control>();

        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                isDirty = value;
                if (value) Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        private int nextTop = 8;

        /// <summary>
        /// Adds a setting's editor under the page's last one, with its caption (a check box takes
        /// it as its text); a change in the editor marks the page changed.
        /// </summary>
        protected T AddSetting<T>(string caption, T editor) where T : Control
        {
            if (editor is CheckBox)
            {
                editor.Text = caption;
                editor.SetBounds(8, nextTop, 400, editor.Height);
                ((CheckBox)(Control)editor).CheckedChanged += (sender, e) => IsDirty = true;
            }
            else
            {
                // The pages' numbers are whole numbers.
                if (editor is SpinEdit) ((SpinEdit)(Control)editor).Properties.IsFloatValue = false;
                Controls.Add(new LabelControl { Text = caption, Left = 8, Top = nextTop + 3, AutoSize = true });
                editor.SetBounds(220, nextTop, 200, editor.Height);
                editor.TextChanged += (sender, e) => IsDirty = true;
            }
            Controls.Add(editor);
            nextTop += editor.Height + 6;
            return editor;
        }

        public bool Filter(string query)
        {
            Matches.Clear();
            if (!string.IsNullOrEmpty(query)) Collect(this, query);
            return Matches.Count > 0;
        }

        private void Collect(Control parent, string query)
        {
            foreach (Control control in parent.Controls)
            {
                if (!string.IsNullOrEmpty(control.Text) && control.Text.IndexOf(query, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    Matches.Add(control);
                }
                Collect(control, query);
            }
        }
    }

    /// <summary>
    /// A text box for a search: EmptyText is the hint for it, SearchText what was typed.
    /// </summary>
    public class SearchTextEdit : TextEdit
    {
        public string EmptyText { get; set; }

        public string SearchText
        {
            get { return Text ?? string.Empty; }
            set { Text = value; }
        }
    }
}
