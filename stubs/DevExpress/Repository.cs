// Stand-in for the DevExpress WinForms suite: repository items (the settings of an editor, which
// grids and bar items also use to make their editors), editor buttons, list items and masks.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; the editor that owns them applies each change at once.</summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        private Control owner;
        private Action apply;
        private AppearanceObject appearance;
        private bool readOnly;
        private int updating;

        public event EventHandler EditValueChanged;
        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool AutoHeight { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(owner)); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed(); } }

        /// <summary>While above zero, editors change their value without raising EditValueChanged.</summary>
        internal int Silent;

        internal void Attach(Control owner, Action apply)
        {
            if (this.owner == null) this.owner = owner;
            this.apply += apply;
            owner.Disposed += (s, e) => this.apply -= apply;
            apply();
        }

        protected void Changed()
        {
            if (updating == 0) apply?.Invoke();
        }

        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (--updating == 0) Changed(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        internal void RaiseEditValueChanged(object editor) { if (Silent == 0) EditValueChanged?.Invoke(editor, EventArgs.Empty); }
        internal void RaiseClick(object editor) { Click?.Invoke(editor, EventArgs.Empty); }

        /// <summary>A new editor control working with these settings.</summary>
        internal abstract Control CreateEditor();

        /// <summary>The text a value shows in this editor.</summary>
        internal virtual string GetDisplayText(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }

        /// <summary>The values and texts a drop-down editor offers, or null for a free editor.</summary>
        internal virtual IEnumerable<KeyValuePair<object, string>> Entries() { return null; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private bool useSystemPasswordChar;
        private char passwordChar;

        public MaskProperties Mask { get; } = new MaskProperties();
        public bool HideSelection { get; set; } = true;
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public int MaxLength { get { return maxLength; } set { maxLength = value; Changed(); } }
        public bool UseSystemPasswordChar { get { return useSystemPasswordChar; } set { useSystemPasswordChar = value; Changed(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; Changed(); } }

        internal override Control CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public BorderStyles BorderStyle { get; set; }
        public int LinesCount { get; set; }
        public bool WordWrap { get; set; } = true;

        internal override Control CreateEditor() { return new MemoEdit(this); }
    }

    /// <summary>
    /// With no CreateEditor override this makes a MemoEdit, which edits the text in place.
    /// DevExpress's MemoExEdit instead shows a one-line box that opens a drop-down memo.
    /// </summary>
    public class RepositoryItemMemoExEdit : RepositoryItemMemoEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    /// <summary>
    /// With no CreateEditor override, a button edit makes the TextEdit that RepositoryItemTextEdit
    /// makes, where DevExpress makes a ButtonEdit showing the Buttons.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue, maxValue;
        private bool isFloatValue = true;

        public decimal MinValue { get { return minValue; } set { minValue = value; Changed(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; Changed(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; Changed(); } }
        public bool ValidateOnEnterKey { get; set; }

        internal override Control CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeSpinEdit VistaTimeProperties { get; } = new RepositoryItemTimeSpinEdit();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public ShowDropDown ShowDropDown { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }

        internal override Control CreateEditor() { return new DateEdit(this); }

        internal override string GetDisplayText(object value) { return value is DateTime ? DisplayFormat.Format(value) : base.GetDisplayText(value); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        internal override Control CreateEditor() { return new TimeEdit(this); }
    }

    public class RepositoryItemTimeSpinEdit : RepositoryItemSpinEdit
    {
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;
        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public HorzAlignment GlyphAlignment { get; set; }

        internal override Control CreateEditor() { return new CheckEdit(this); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioItemCollection(Changed); }

        public RadioItemCollection Items { get; }
        public BorderStyles BorderStyle { get; set; }

        internal override Control CreateEditor() { return new RadioGroup(this); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private bool sorted;

        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(Changed); }

        public ComboBoxItemCollection Items { get; }
        public bool Sorted { get { return sorted; } set { sorted = value; Changed(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public bool AutoComplete { get; set; }

        public event CustomDisplayTextEventHandler CustomDisplayText;

        internal override Control CreateEditor() { return new ComboBoxEdit(this); }

        internal override string GetDisplayText(object value)
        {
            var args = new CustomDisplayTextEventArgs(value, base.GetDisplayText(value));
            CustomDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        internal override IEnumerable<KeyValuePair<object, string>> Entries()
        {
            return Items.Select(i => new KeyValuePair<object, string>(i, GetDisplayText(i)));
        }
    }

    /// <summary>The font names installed, in a combo box.</summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit() { Items.AddRange(FontFamily.Families.Select(f => (object)f.Name).ToArray()); }
    }

    /// <summary>A list of rows of DataSource, shown by DisplayMember and valued by ValueMember.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        /// <summary>
        /// nullText starts empty here, while DevExpress's default NullText for a lookup is the text
        /// "[EditValue is null]".
        /// </summary>
        private string displayMember = "", valueMember = "", nullText = "";

        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }

        public object DataSource { get { return dataSource; } set { dataSource = value; Changed(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; Changed(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; Changed(); } }
        public string NullText { get { return nullText; } set { nullText = value; Changed(); } }
        public LookUpColumnInfoCollection Columns { get; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; }
        public int DropDownRows { get; set; }
        public bool PopupSizeable { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public int PopupWidth { get; set; }

        internal override Control CreateEditor() { return new LookUpEdit(this); }

        internal override IEnumerable<KeyValuePair<object, string>> Entries()
        {
            var list = ListBindingHelper.GetList(dataSource) as System.Collections.IList;
            if (list == null) yield break;
            var properties = ListBindingHelper.GetListItemProperties(list);
            var value = valueMember.Length > 0 ? properties.Find(valueMember, true) : null;
            var display = displayMember.Length > 0 ? properties.Find(displayMember, true) : null;
            foreach (var row in list.Cast<object>().ToList())
                yield return new KeyValuePair<object, string>(value != null ? value.GetValue(row) : row, Convert.ToString(display != null ? display.GetValue(row) : row));
        }

        internal override string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return NullText;
            foreach (var entry in Entries())
                if (Equals(entry.Key, value)) return entry.Value;
            return NullText;
        }
    }

    /// <summary>A list of ImageComboBoxItems; a value shows as its item's description.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox() { Items = new ImageComboBoxItemCollection(Changed); }

        public ImageComboBoxItemCollection Items { get; }
        public object SmallImages { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }

        internal override Control CreateEditor() { return new ImageComboBoxEdit(this); }

        internal override IEnumerable<KeyValuePair<object, string>> Entries()
        {
            return Items.Select(i => new KeyValuePair<object, string>(i.Value, i.Description));
        }

        internal override string GetDisplayText(object value)
        {
            // Besides Equals, values match when their Convert.ToString texts agree. So an item
            // whose Value is the int 1 is found for the string "1" or the long 1L, where
            // DevExpress finds an item only when the value equals it, type included.
            var item = Items.FirstOrDefault(i => Equals(i.Value, value) || (i.Value != null && value != null && Convert.ToString(i.Value) == Convert.ToString(value)));
            return item != null ? item.Description : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemColorPickEdit : RepositoryItemButtonEdit
    {
        public Color AutomaticColor { get; set; } = Color.Black;
        internal override Control CreateEditor() { return new ColorPickEdit(this); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        internal override Control CreateEditor() { return new PictureEdit(); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100;
        public int Maximum { get { return maximum; } set { maximum = value; Changed(); } }
        internal override Control CreateEditor() { return new ProgressBarControl(); }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        private int speed = 100;
        public int MarqueeAnimationSpeed { get { return speed; } set { speed = value; Changed(); } }
        internal override Control CreateEditor() { return new MarqueeProgressBarControl(); }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int maximum = 10, tickFrequency = 1;
        public int Maximum { get { return maximum; } set { maximum = value; Changed(); } }
        public int TickFrequency { get { return tickFrequency; } set { tickFrequency = value; Changed(); } }
        internal override Control CreateEditor() { return new TrackBarControl(this); }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        private int maximum;
        public int Maximum { get { return maximum; } set { maximum = value; Changed(); } }
        public int Middle { get; set; }
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        internal override Control CreateEditor() { return new ZoomTrackBarControl(this); }
    }

    public enum ScrollThumbStyle { Default, ArrowDownRight }

    /// <summary>The repository items a grid, bar manager or ribbon holds for its editors.</summary>
    public class RepositoryItemCollection : List<RepositoryItem> { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Minus, Plus, OK, Delete, Undo, Redo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() { return Description; }
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// formatType, formatString and alignment are dropped, and the overload below drops
        /// sortOrder too. DevExpress keeps each of these as a property of the column.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName; Caption = caption; Width = width; Visible = visible;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment) { }

        public string FieldName { get; }
        public string Caption { get; }
        public int Width { get; }
        public bool Visible { get; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }

    public class RadioGroupItem
    {
        private bool enabled = true;
        internal Action Changed;

        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { this.enabled = enabled; }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed?.Invoke(); } }
    }

    /// <summary>A list that tells its repository item when it changes.</summary>
    public class ItemCollection<T> : List<T>
    {
        private readonly Action changed;
        internal ItemCollection(Action changed) { this.changed = changed; }

        /// <summary>
        /// Only Add, AddRange and Clear notify the repository item. Remove, Insert, the indexer and
        /// any call made through a List&lt;T&gt; reference change the items without the item
        /// applying the change, unlike DevExpress collections, which report every change.
        /// </summary>
        public new void Add(T item) { base.Add(item); changed(); }
        public new void AddRange(IEnumerable<T> items) { base.AddRange(items); changed(); }
        public new void Clear() { base.Clear(); changed(); }
    }

    public class RadioItemCollection : ItemCollection<RadioGroupItem> { internal RadioItemCollection(Action changed) : base(changed) { } }
    public class ImageComboBoxItemCollection : ItemCollection<ImageComboBoxItem> { internal ImageComboBoxItemCollection(Action changed) : base(changed) { } }

    public class ComboBoxItemCollection : ItemCollection<object>
    {
        internal ComboBoxItemCollection(Action changed) : base(changed) { }
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The input mask settings; the plain editors take text as typed.</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public MaskType MaskType { get; set; }
        public char PlaceHolder { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
