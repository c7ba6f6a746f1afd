// Stand-in for the DevExpress WinForms suite: appearance, tool tips, image collections, look and
// feel, skins and the data enums, as plain Windows Forms settings (no skinning).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum Locations { Default, Left, Top, Right, Bottom }

    /// <summary>Colours and font of a control or a grid part; a control owner takes them over at once.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Color backColor, foreColor;
        private Font font;

        public AppearanceObject() { }
        internal AppearanceObject(Control owner) { this.owner = owner; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }

        public Color BackColor
        {
            get { return backColor; }
            // Options.UseBackColor is never changed here, while DevExpress turns it on whenever
            // BackColor is set; in this stub an owner control takes the colour whatever that flag
            // says.
            set { backColor = value; if (owner != null && !value.IsEmpty) owner.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; if (owner != null && !value.IsEmpty) owner.ForeColor = value; }
        }

        public Font Font
        {
            get { return font ?? GetFont(); }
            set { font = value; if (owner != null && value != null) owner.Font = value; }
        }

        /// <summary>The font in use: the one set, else the owner's, else the default font.</summary>
        public Font GetFont()
        {
            // FontSizeDelta and FontStyleDelta are stored but not applied to this font, unlike
            // DevExpress, where they change the size and style of the font the appearance uses.
            return font ?? owner?.Font ?? Control.DefaultFont;
        }

        internal bool HasFont { get { return font != null; } }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    /// <summary>How a value is shown as text: a .NET format string for numbers or dates.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        internal string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType != FormatType.None && FormatString.Length > 0 && value is IFormattable f)
                return f.ToString(FormatString, null);
            return Convert.ToString(value);
        }
    }

    /// <summary>A list of images loaded from the designer's image stream.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList list = new ImageList();

        public ImageCollection(IContainer container) { container?.Add(this); }

        public ImageCollectionImages Images { get { return new ImageCollectionImages(list); } }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(list.ImageStream); }
            set { if (value?.Stream != null) list.ImageStream = value.Stream; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageCollectionImages
    {
        private readonly ImageList list;
        internal ImageCollectionImages(ImageList list) { this.list = list; }
        public Image this[int index] { get { return index >= 0 && index < list.Images.Count ? list.Images[index] : null; } }
    }

    [Serializable]
    public class ImageCollectionStreamer
    {
        internal readonly ImageListStreamer Stream;
        public ImageCollectionStreamer(ImageListStreamer stream) { Stream = stream; }
    }

    /// <summary>A tool tip of several lines; bar items show it as their tool tip text.</summary>
    public class SuperToolTip
    {
        internal event EventHandler Changed;

        public ToolTipItemCollection Items { get; }

        public SuperToolTip() { Items = new ToolTipItemCollection(this); }

        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text)) Items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text)) Items.Add(args.Contents);
        }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public override string ToString() { return string.Join(Environment.NewLine, Items.Select(i => i.Text)); }
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    public class ToolTipItem
    {
        public string Text { get; set; } = "";
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipItemCollection : List<ToolTipItem>
    {
        private readonly SuperToolTip owner;
        internal ToolTipItemCollection(SuperToolTip owner) { this.owner = owner; }

        public new void Add(ToolTipItem item) { base.Add(item); owner.OnChanged(); }
        public void Add(string text) { Add(new ToolTipTitleItem { Text = text }); }
        public new void Clear() { base.Clear(); owner.OnChanged(); }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public object Tag { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>The look and feel settings; no skin is drawn, the names are only kept.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        private string skinName;

        public string SkinName
        {
            get { return skinName ?? (this == Default ? "DevExpress Style" : Default.SkinName); }
            set { skinName = value; }
        }

        public string ActiveSkinName { get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : SkinName; } }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public Color SkinMaskColor { get; set; }
    }

    /// <summary>The component that holds the application-wide look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>Form skins are not drawn: forms keep their plain Windows Forms frame.</summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>The extra skins are names only; registering them draws nothing.</summary>
    public static class BonusSkins { public static void Register() { } }
    public static class OfficeSkins { public static void Register() { } }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs { }

    public static class CurrencyDataController
    {
        /// <summary>The grids here do not check which thread reads their data; the switch is only kept.</summary>
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

