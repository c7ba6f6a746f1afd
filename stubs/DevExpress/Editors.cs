// Stand-in for the DevExpress WinForms suite: forms, containers and editors, each on the plain
// Windows Forms control it stands for (TextEdit on a TextBox, SpinEdit on a NumericUpDown, ...),
// with EditValue, EditValueChanged and the Properties object the code sets.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }

    /// <summary>What can style editors: the layout control.</summary>
    public interface IStyleController { }

    /// <summary>What every editor here shares: its value, its change event and its settings.</summary>
    internal interface IEdit
    {
        object EditValue { get; set; }
        RepositoryItem Item { get; }
    }

    public class XtraForm : Form
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
    }

    public class XtraUserControl : UserControl
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// Any value but NoBorder becomes a single line in this stub, and reading it back gives
        /// only NoBorder or Default. DevExpress draws each BorderStyles value its own way and
        /// returns the value that was set.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A label. It draws its text in its bounds as DevExpress does, clipped where the font's line is
    /// higher than the label: Mono's Label lays out whole lines only, so it drew none there.
    /// </summary>
    public class LabelControl : Label
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
        /// <summary>
        /// A style controller set here changes nothing in this stub. In DevExpress, a label's
        /// StyleController supplies its appearance.
        /// </summary>
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// LineLocation and LineOrientation are only stored in this stub, and the line is always
        /// drawn as the border. DevExpress uses these two properties to place and orient the
        /// label's line.
        /// </summary>
        public LineLocation LineLocation { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }

        /// <summary>A line beside the text is shown as the label's border.</summary>
        public bool LineVisible
        {
            get { return BorderStyle != System.Windows.Forms.BorderStyle.None; }
            set { BorderStyle = value ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.WordBreak);
        }
    }

    /// <summary>A push button; as a Button it is an IButtonControl, so it can be a form's Accept or Cancel button.</summary>
    public class SimpleButton : Button
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
        public IStyleController StyleController { get; set; }
    }

    public class TextEdit : TextBox, IEdit
    {
        private readonly RepositoryItemTextEdit properties;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            properties.Attach(this, Apply);
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }
        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// This stub keeps the value only as text, so reading EditValue gives a string rather than
        /// the object that was set, and null reads back as an empty string. DevExpress's TextEdit
        /// keeps the object it was given, null included.
        /// </summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            properties.RaiseClick(this);
        }

        private void Apply()
        {
            // A MaxLength of zero or less falls back to the TextBox limit of 32767 characters
            // here. DevExpress treats zero as no limit.
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            ReadOnly = properties.ReadOnly;
            UseSystemPasswordChar = properties.UseSystemPasswordChar;
            PasswordChar = properties.PasswordChar;
            HideSelection = properties.HideSelection;
            if (properties is RepositoryItemMemoEdit memo)
            {
                Multiline = true;
                WordWrap = memo.WordWrap;
                ScrollBars = ScrollBars.Vertical;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { }
        internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties) { }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    public class SpinEdit : NumericUpDown, IEdit
    {
        private readonly RepositoryItemSpinEdit properties;

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }

        internal SpinEdit(RepositoryItemSpinEdit properties)
        {
            this.properties = properties;
            Maximum = decimal.MaxValue;
            Minimum = decimal.MinValue;
            properties.Attach(this, Apply);
        }

        public RepositoryItemSpinEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            // Null or DBNull becomes 0 in this stub. A DevExpress SpinEdit can hold null as its
            // EditValue and shows an empty box for it.
            set { Value = value == null || value == DBNull.Value ? 0 : Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }

        // Leaving the box makes its typed text its value within Minimum and Maximum, as DevExpress
        // validates: Mono's NumericUpDown takes a typed text for its own after it rewrote the same text.
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ValidateEditText();
        }

        private void Apply()
        {
            // A zero range means no limit, as in the designer's default.
            if (properties.MinValue != 0 || properties.MaxValue != 0)
            {
                Minimum = properties.MinValue;
                Maximum = properties.MaxValue;
            }
            DecimalPlaces = properties.IsFloatValue ? 2 : 0;
            ReadOnly = properties.ReadOnly;
        }
    }

    public class CheckEdit : CheckBox, IEdit
    {
        private readonly RepositoryItemCheckEdit properties;

        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }

        internal CheckEdit(RepositoryItemCheckEdit properties)
        {
            this.properties = properties;
            properties.Attach(this, () => { if (properties.Caption != null) Text = properties.Caption; AutoCheck = !properties.ReadOnly; });
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }
        public IStyleController StyleController { get; set; }
        public object MenuManager { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>A group of radio buttons, one per item of Properties.Items, laid out top to bottom.</summary>
    public class RadioGroup : Panel, IEdit
    {
        private readonly RepositoryItemRadioGroup properties;
        private int selectedIndex = -1;

        public RadioGroup() : this(new RepositoryItemRadioGroup()) { }

        internal RadioGroup(RepositoryItemRadioGroup properties)
        {
            this.properties = properties;
            properties.Attach(this, Rebuild);
        }

        public RepositoryItemRadioGroup Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= properties.Items.Count || value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                properties.RaiseEditValueChanged(this);
            }
        }

        public object EditValue
        {
            get { return selectedIndex >= 0 ? properties.Items[selectedIndex].Value : null; }
            set { SelectedIndex = properties.Items.FindIndex(i => Equals(i.Value, value)); }
        }

        private void Rebuild()
        {
            SuspendLayout();
            Controls.Clear();
            int top = 0;
            for (int i = 0; i < properties.Items.Count; i++)
            {
                var item = properties.Items[i];
                int index = i;
                var button = new RadioButton { Text = item.Description, Enabled = item.Enabled, Checked = i == selectedIndex, Left = 2, Top = top, AutoSize = true };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                item.Changed = () => button.Enabled = item.Enabled;
                Controls.Add(button);
                top += button.PreferredSize.Height + 2;
            }
            ResumeLayout();
        }
    }

    public class ComboBoxEdit : ComboBox, IEdit
    {
        private readonly RepositoryItemComboBox properties;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox properties)
        {
            this.properties = properties;
            properties.Attach(this, Apply);
        }

        public RepositoryItemComboBox Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            set { SelectedItem = value; if (SelectedItem == null) Text = Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }

        private void Apply()
        {
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Sorted = properties.Sorted;
            var text = Text;
            Items.Clear();
            Items.AddRange(properties.Items.ToArray());
            Text = text;
        }
    }

    /// <summary>A drop-down list of the rows of Properties.DataSource, showing DisplayMember, valued by ValueMember.</summary>
    public class LookUpEdit : ComboBox, IEdit
    {
        private readonly RepositoryItemLookUpEdit properties;
        private object editValue;
        private bool filling;

        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }

        internal LookUpEdit(RepositoryItemLookUpEdit properties)
        {
            this.properties = properties;
            DropDownStyle = ComboBoxStyle.DropDownList;
            properties.Attach(this, Fill);
        }

        public RepositoryItemLookUpEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }
        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                Select(value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                properties.RaiseEditValueChanged(this);
            }
        }

        private void Select(object value)
        {
            filling = true;
            SelectedIndex = Items.Cast<LookUpEntry>().ToList().FindIndex(i => Equals(i.Value, value));
            filling = false;
        }

        private void Fill()
        {
            filling = true;
            Items.Clear();
            foreach (var entry in properties.Entries()) Items.Add(new LookUpEntry(entry.Key, entry.Value));
            filling = false;
            Select(editValue);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!filling && SelectedItem is LookUpEntry entry) EditValue = entry.Value;
        }

        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            base.OnFormat(e);
            if (e.ListItem is LookUpEntry entry && CustomDisplayText != null)
            {
                var args = new CustomDisplayTextEventArgs(entry.Value, entry.Text);
                CustomDisplayText(this, args);
                e.Value = args.DisplayText;
            }
        }

        private sealed class LookUpEntry
        {
            public readonly object Value;
            public readonly string Text;
            public LookUpEntry(object value, string text) { Value = value; Text = text; }
            public override string ToString() { return Text; }
        }
    }

    /// <summary>A drop-down list of ImageComboBoxItems, valued by the chosen item's Value.</summary>
    public class ImageComboBoxEdit : ComboBox, IEdit
    {
        private readonly RepositoryItemImageComboBox properties;
        private object editValue;
        private bool filling;

        public ImageComboBoxEdit() : this(new RepositoryItemImageComboBox()) { }

        internal ImageComboBoxEdit(RepositoryItemImageComboBox properties)
        {
            this.properties = properties;
            DropDownStyle = ComboBoxStyle.DropDownList;
            properties.Attach(this, Fill);
        }

        public RepositoryItemImageComboBox Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }
        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged;

        /// <summary>The value, kept while the list of items changes (a value no item has shows no item).</summary>
        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; SelectedIndex = IndexOf(value); }
        }

        private int IndexOf(object value)
        {
            return properties.Items.FindIndex(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.Equals(ConvertTo(value, i.Value.GetType()))));
        }

        private static object ConvertTo(object value, Type type)
        {
            try { return Convert.ChangeType(value, type); } catch { return null; }
        }

        private void Fill()
        {
            filling = true;
            Items.Clear();
            Items.AddRange(properties.Items.ToArray());
            SelectedIndex = IndexOf(editValue);
            filling = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (filling) return;
            if (SelectedItem is ImageComboBoxItem item) editValue = item.Value;
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    public class DateEdit : DateTimePicker, IEdit
    {
        private readonly RepositoryItemDateEdit properties;

        public DateEdit() : this(new RepositoryItemDateEdit()) { }

        internal DateEdit(RepositoryItemDateEdit properties)
        {
            this.properties = properties;
            // ReadOnly disables the whole picker in this stub. A read-only DevExpress DateEdit
            // stays enabled and only refuses edits.
            properties.Attach(this, () => Enabled = !properties.ReadOnly);
        }

        public RepositoryItemDateEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            // Anything that is not a DateTime, null included, is ignored here and the old date
            // stays. DevExpress's DateEdit accepts null and shows an empty box.
            set { if (value is DateTime d) Value = d; }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>A time of day picked with up and down buttons.</summary>
    public class TimeEdit : DateTimePicker, IEdit
    {
        private readonly RepositoryItemTimeEdit properties;

        public TimeEdit() : this(new RepositoryItemTimeEdit()) { }

        internal TimeEdit(RepositoryItemTimeEdit properties)
        {
            this.properties = properties;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "HH:mm:ss";
            ShowUpDown = true;
            properties.Attach(this, () => { if (!string.IsNullOrEmpty(properties.Mask.EditMask)) CustomFormat = properties.Mask.EditMask; });
        }

        public RepositoryItemTimeEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            // As in DateEdit, any value that is not a DateTime leaves the shown time unchanged.
            // DevExpress's TimeEdit can hold null.
            set { if (value is DateTime d) Value = d; }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    public class PictureEdit : PictureBox, IEdit
    {
        private readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
        public RepositoryItemPictureEdit Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public object EditValue
        {
            get { return Image; }
            set { Image = value as Image ?? (value is byte[] bytes && bytes.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(bytes)) : null); }
        }
    }

    public class ProgressBarControl : ProgressBar, IEdit
    {
        private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

        public ProgressBarControl() { properties.Attach(this, () => Maximum = properties.Maximum); }

        public RepositoryItemProgressBar Properties { get { return properties; } }
        RepositoryItem IEdit.Item { get { return properties; } }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemMarqueeProgressBar properties = new RepositoryItemMarqueeProgressBar();

        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            properties.Attach(this, () => MarqueeAnimationSpeed = properties.MarqueeAnimationSpeed);
        }

        public RepositoryItemMarqueeProgressBar Properties { get { return properties; } }
    }

    public class TrackBarControl : TrackBar, IEdit
    {
        private readonly RepositoryItemTrackBar properties;

        internal TrackBarControl(RepositoryItemTrackBar properties)
        {
            this.properties = properties;
            // Mono's TrackBar raises ValueChanged without calling OnValueChanged.
            ValueChanged += (s, e) => properties.RaiseEditValueChanged(this);
            AutoSize = false;
            Height = 24;
            properties.Attach(this, () => { Maximum = properties.Maximum; TickFrequency = Math.Max(1, properties.TickFrequency); });
        }

        RepositoryItem IEdit.Item { get { return properties; } }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
        }
    }

    /// <summary>A track bar whose Middle value sits at its centre.</summary>
    public class ZoomTrackBarControl : TrackBar, IEdit
    {
        private readonly RepositoryItemZoomTrackBar properties;

        internal ZoomTrackBarControl(RepositoryItemZoomTrackBar properties)
        {
            this.properties = properties;
            // Mono's TrackBar raises ValueChanged without calling OnValueChanged.
            ValueChanged += (s, e) => properties.RaiseEditValueChanged(this);
            AutoSize = false;
            Height = 24;
            properties.Attach(this, () => { if (properties.Maximum > 0) Maximum = properties.Maximum; });
        }

        RepositoryItem IEdit.Item { get { return properties; } }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
        }
    }

    public class ColorPickEdit : Button, IEdit
    {
        private readonly RepositoryItemColorPickEdit properties;
        private Color color;

        internal ColorPickEdit(RepositoryItemColorPickEdit properties)
        {
            this.properties = properties;
            color = properties.AutomaticColor;
            BackColor = color;
        }

        RepositoryItem IEdit.Item { get { return properties; } }

        public object EditValue
        {
            get { return color; }
            set { color = value is Color c ? c : properties.AutomaticColor; BackColor = color; properties.RaiseEditValueChanged(this); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click opens the system colour dialog in this stub. DevExpress's ColorPickEdit
            // opens its own drop-down palette.
            using (var dialog = new ColorDialog { Color = color })
                if (dialog.ShowDialog(this) == DialogResult.OK) EditValue = dialog.Color;
        }
    }

    /// <summary>A grid's record navigator: first, previous, position, next, last.</summary>
    public class ControlNavigator : ToolStrip
    {
        /// <summary>
        /// The navigator here has no buttons and starts hidden, and its tool-tip and text-location
        /// settings are only stored. DevExpress's ControlNavigator shows its record buttons.
        /// </summary>
        public ControlNavigator() { Dock = DockStyle.Bottom; GripStyle = ToolStripGripStyle.Hidden; Visible = false; }

        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
    }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
}
