// Stand-in for the DevExpress WinForms suite: bar manager, bars and bar items. Each link of an
// item shows as a ToolStrip item (a button or label on a tool bar, a menu item in a menu); a
// click, or BarItem.PerformClick(), raises ItemClick. Items follow Caption, Enabled, Visibility,
// Checked, Glyph and SuperTip; ItemShortcut keys work on the form that holds the bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarLinkUserDefines { None = 0, Caption = 1, Width = 32 }
    public enum BarStaticItemSize { None, Content, Spring }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public override string ToString() { return new KeysConverter().ConvertToString(Key); }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get { return owner.Glyph; } set { owner.Glyph = value; } }
    }

    /// <summary>A command shown by its links; its state is copied to every link's ToolStrip item.</summary>
    public abstract class BarItem : Component
    {
        private string caption = "", hint, description, shortcutText;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private Image glyph;
        private BarItemPaintStyle paintStyle;
        private SuperToolTip superTip;
        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        protected BarItem() { ImageOptions = new BarItemImageOptions(this); }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public Image LargeGlyph { get; set; }
        public int ImageIndex { get; set; } = -1;
        public BarItemImageOptions ImageOptions { get; }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; Update(); } }
        public BarShortcut ItemShortcut { get; set; }
        public BarManager Manager { get; set; }
        internal RibbonControl Ribbon { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? ""; Update(); } }
        public string Description { get { return description; } set { description = value; Update(); } }
        public string Hint { get { return hint; } set { hint = value; Update(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Update(); } }

        public string ShortcutKeyDisplayString
        {
            get { return shortcutText ?? (ItemShortcut != null ? ItemShortcut.ToString() : ""); }
            set { shortcutText = value; Update(); }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                if (superTip != null) superTip.Changed -= SuperTipChanged;
                superTip = value;
                if (superTip != null) superTip.Changed += SuperTipChanged;
                Update();
            }
        }

        private void SuperTipChanged(object sender, EventArgs e) { Update(); }

        internal string ToolTipText { get { return superTip != null ? superTip.ToString() : hint ?? description; } }

        /// <summary>Does what a click on the item does.</summary>
        public void PerformClick() { OnClick(Links.FirstOrDefault()); }

        internal virtual void OnClick(BarItemLink link)
        {
            if (!enabled) return;
            if (link != null) link.LastUse = ++BarItemLink.UseCounter;
            var args = new ItemClickEventArgs(this, link);
            // In this stub both events are raised on the same click, ItemPress first; in
            // DevExpress, ItemPress comes when the mouse button goes down and ItemClick when it is
            // released over the item.
            ItemPress?.Invoke(this, args);
            ItemClick?.Invoke(this, args);
            Ribbon?.RaiseItemClick(args);
        }

        protected void Update() { foreach (var link in Links) link.Refresh(); }

        internal abstract ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu);

        /// <summary>Copies the item's state to one of its ToolStrip items.</summary>
        internal virtual void Refresh(ToolStripItem target, BarItemLink link)
        {
            target.Text = caption;
            target.Image = glyph;
            target.Enabled = enabled;
            // Only Never hides an item in this stub, so an item whose Visibility is
            // OnlyInCustomizing still shows at run time; in DevExpress such an item shows only
            // while the bars are being customized.
            target.Visible = link.Visible && visibility != BarItemVisibility.Never;
            target.ToolTipText = ToolTipText;
            target.Name = Name;
            if (target is ToolStripMenuItem menuItem) menuItem.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            // PaintStyle Caption gives image and text on a tool bar here; in DevExpress, Caption
            // shows the item's caption without its glyph.
            if (target is ToolStripButton || target is ToolStripDropDownButton)
                target.DisplayStyle = glyph != null && PaintStyle != BarItemPaintStyle.CaptionGlyph && PaintStyle != BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
        }
    }

    public class BarButtonItem : BarItem
    {
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => OnClick(link);
            return item;
        }
    }

    /// <summary>A button that stays down while checked; a click toggles it.</summary>
    public class BarCheckItem : BarButtonItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Update();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Links.FirstOrDefault()));
            }
        }

        public bool Down { get { return Checked; } set { Checked = value; } }

        internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void Refresh(ToolStripItem target, BarItemLink link)
        {
            base.Refresh(target, link);
            if (target is ToolStripButton button) button.Checked = isChecked;
            if (target is ToolStripMenuItem menuItem) menuItem.Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var label = new ToolStripLabel();
            label.Click += (s, e) => OnClick(link);
            return label;
        }
    }

    /// <summary>A drop-down of its own links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(() => { foreach (var link in Links) Fill(link); });
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
        public void ClearLinks() { ItemLinks.Clear(); }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
        }

        internal override void Refresh(ToolStripItem target, BarItemLink link)
        {
            base.Refresh(target, link);
            if (link.Target == target) Fill(link);
        }

        private void Fill(BarItemLink link)
        {
            if (link.Target is ToolStripDropDownItem dropDown) ItemLinks.Render(dropDown.DropDownItems, true);
        }
    }

    /// <summary>An item hosting the editor its repository item (Edit) makes, valued by EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;
        private int width = 100;

        public event EventHandler EditValueChanged;

        public int EditHeight { get; set; }
        public HorzAlignment CaptionAlignment { get; set; }

        public RepositoryItem Edit { get { return edit; } set { edit = value; Recreate(); } }
        /// <summary>Links shown before the editor was set get the editor in place of their text box.</summary>
        private void Recreate()
        {
            foreach (var link in Links)
            {
                var old = link.Target;
                var items = old?.Owner?.Items;
                if (items == null) continue;
                var index = items.IndexOf(old);
                link.Target = CreateToolStripItem(link, false);
                items.RemoveAt(index);
                items.Insert(index, link.Target);
                old.Dispose();
            }
            Update();
        }
        public int Width { get { return width; } set { width = value; Update(); } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var link in Links)
                    if ((link.Target as ToolStripControlHost)?.Control is IEdit editor && !Equals(editor.EditValue, value)) editor.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var control = edit != null ? edit.CreateEditor() : new TextBox();
            var editor = control as IEdit;
            if (editor != null)
            {
                if (editValue != null) editor.EditValue = editValue;
                edit.EditValueChanged += (s, e) => { if (s == control) EditValue = editor.EditValue; };
            }
            return new ToolStripControlHost(control);
        }

        internal override void Refresh(ToolStripItem target, BarItemLink link)
        {
            var text = target.Text;
            base.Refresh(target, link);
            target.Text = text;
            target.AutoSize = false;
            target.Width = link.Width > 0 ? link.Width : width;
        }
    }

    /// <summary>A group of buttons; with no links of its own it shows as a separator.</summary>
    public class BarButtonGroup : BarItem
    {
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu) { return new ToolStripSeparator(); }
        internal override void Refresh(ToolStripItem target, BarItemLink link) { target.Visible = link.Visible && Visibility != BarItemVisibility.Never; }
    }

    /// <summary>A drop-down of strings.</summary>
    public class BarListItem : BarItem
    {
        public BarListStrings Strings { get; } = new BarListStrings();

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                foreach (var text in Strings) item.DropDownItems.Add(Convert.ToString(text));
            };
            return item;
        }
    }

    public class BarListStrings : List<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    /// <summary>One place where an item shows; Target is the ToolStrip item made for it.</summary>
    public class BarItemLink
    {
        internal static long UseCounter;
        private bool visible = true;

        internal BarItemLink(BarItem item) { Item = item; }

        public BarItem Item { get; }
        internal ToolStripItem Target;
        internal bool BeginGroup;
        internal int Width;
        internal long LastUse;

        public bool Visible { get { return visible; } set { visible = value; Refresh(); } }

        internal void Refresh() { if (Target != null) Item.Refresh(Target, this); }
    }

    /// <summary>The links of a bar, menu or group; a change re-renders the container's ToolStrip items.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly Action changed;

        internal BarItemLinkCollection(Action changed) { this.changed = changed; }

        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }

        /// <summary>The links, the most recently clicked first.</summary>
        public int RecentLinkCount { get { return links.Count; } }
        public BarItemLink GetRecentLink(int index) { return links.OrderByDescending(l => l.LastUse).ElementAt(index); }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        /// <summary>
        /// This stub ignores keyTip and dropDownKeyTip; in DevExpress they are the key tips shown
        /// for the link in a ribbon.
        /// </summary>
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool visible)
        {
            var link = Add(item, beginGroup);
            link.Visible = visible;
            return link;
        }

        internal BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item) { BeginGroup = beginGroup };
            item.Links.Add(link);
            links.Add(link);
            changed();
            return link;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
            {
                var link = new BarItemLink(item);
                item.Links.Add(link);
                links.Add(link);
            }
            changed();
        }

        public void Remove(BarItemLink link)
        {
            link.Item.Links.Remove(link);
            links.Remove(link);
            changed();
        }

        public void Clear()
        {
            foreach (var link in links) link.Item.Links.Remove(link);
            links.Clear();
            changed();
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>Makes the ToolStrip items of these links in a tool bar or menu.</summary>
        internal void Render(ToolStripItemCollection target, bool inMenu)
        {
            target.Clear();
            foreach (var link in links)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                // An editor's host made by an earlier layout goes now, not in a finalizer after the display closed.
                (link.Target as ToolStripControlHost)?.Dispose();
                link.Target = link.Item.CreateToolStripItem(link, inMenu);
                link.Refresh();
                target.Add(link.Target);
            }
        }
    }

    /// <summary>How a link is stored by the designer: the item and its link settings.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; Visible = true; }

        public LinkPersistInfo(BarLinkUserDefines userDefines, bool visible, BarItem item, bool beginGroup)
        {
            Item = item; Visible = visible; BeginGroup = beginGroup;
        }

        /// <summary>
        /// This stub ignores caption and mostRecentlyUsed, so even with BarLinkUserDefines.Caption
        /// the link shows its item's caption; in DevExpress that flag gives the link its own
        /// caption.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
        {
            Item = item; Visible = visible; BeginGroup = beginGroup;
            if ((userDefines & BarLinkUserDefines.Width) != 0) Width = width;
        }

        public BarItem Item { get; }
        public BarItemLink Link { get; internal set; }
        internal readonly bool Visible, BeginGroup;
        internal readonly int Width;
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }

        public new void AddRange(IEnumerable<LinkPersistInfo> infos)
        {
            foreach (var info in infos)
            {
                Add(info);
                info.Link = links.Add(info.Item, info.BeginGroup);
                info.Link.Width = info.Width;
                info.Link.Visible = info.Visible;
            }
        }
    }

    public class BarOptions
    {
        private bool allowQuickCustomization = true;
        internal Action Changed;

        /// <summary>The bar's drop-down at its end listing its links to show or hide (by default).</summary>
        public bool AllowQuickCustomization { get { return allowQuickCustomization; } set { allowQuickCustomization = value; Changed?.Invoke(); } }
        /// <summary>
        /// In this stub UseWholeRow, DrawDragBorder, DisableCustomization and MultiLine are only
        /// stored, and every bar's strip stretches across its row; in DevExpress only a bar with
        /// UseWholeRow takes its whole row.
        /// </summary>
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DisableCustomization { get; set; }
        public bool MultiLine { get; set; }
    }

    /// <summary>
    /// A tool bar: a ToolStrip placed in the manager's dock control of its DockStyle, or in its
    /// StandaloneBarDockControl. Its quick customization is a drop-down at its end that lists its
    /// links with a tick each; a click shows or hides the link (BarItemLink.Visible).
    /// </summary>
    public class Bar : Component
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
        private readonly ToolStripDropDownButton customize = new ToolStripDropDownButton { Name = "QuickCustomization", Alignment = ToolStripItemAlignment.Right };
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private StandaloneBarDockControl standalone;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(() =>
            {
                ItemLinks.Render(strip.Items, false);
                strip.Items.Add(customize);
            });
            LinksPersistInfo = new LinksInfo(ItemLinks);
            strip.Items.Add(customize);
            OptionsBar.Changed = () => customize.Visible = OptionsBar.AllowQuickCustomization;
            customize.DropDownOpening += (s, e) =>
            {
                customize.DropDownItems.Clear();
                foreach (var link in ItemLinks.Where(l => l.Item.Visibility != BarItemVisibility.Never))
                {
                    var entry = new ToolStripMenuItem(link.Item.Caption) { Checked = link.Visible };
                    entry.Click += (o, a) => link.Visible = !link.Visible;
                    customize.DropDownItems.Add(entry);
                }
            };
        }

        public event EventHandler DockChanged;

        internal BarManager Manager { get; set; }
        internal BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string BarName { get; set; }
        /// <summary>
        /// In this stub DockCol, DockRow, FloatLocation and FloatSize are only stored, and bars
        /// line up in their dock control in the order they are placed; in DevExpress they set the
        /// bar's column and row in its dock control and where and how large it floats.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        /// <summary>
        /// In this stub CanDockStyle is only stored and limits nothing; in DevExpress it sets where
        /// the user may dock the bar.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }
        public string Text { get { return strip.Text; } set { strip.Text = value; } }
        /// <summary>
        /// This reads the ToolStrip's Visible, which WinForms reports as false while the strip or
        /// any parent is hidden, so a bar set visible reads false until its form shows; in
        /// DevExpress Bar.Visible gives back the value set.
        /// </summary>
        public bool Visible { get { return strip.Visible; } set { strip.Visible = value; } }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; Place(); DockChanged?.Invoke(this, EventArgs.Empty); }
        }

        public StandaloneBarDockControl StandaloneBarDockControl
        {
            get { return standalone; }
            set { standalone = value; Place(); }
        }

        internal void Place()
        {
            // A DockStyle of None falls to the top dock control here, so such a bar docks at the
            // top; in DevExpress a bar with DockStyle None floats.
            Control target = dockStyle == BarDockStyle.Standalone ? standalone : Manager?.DockControlFor(dockStyle);
            if (target != null && strip.Parent != target) target.Controls.Add(strip);
        }
    }

    /// <summary>The strip along a form edge that holds the manager's bars.</summary>
    public class BarDockControl : Panel
    {
        private AppearanceObject appearance;

        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }

        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
        public BarManager Manager { get; set; }
    }

    /// <summary>A panel anywhere on the form that holds the bars docked to it.</summary>
    public class StandaloneBarDockControl : Panel
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(this)); } }
    }

    public class Bars : List<Bar>
    {
        private readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public new void AddRange(IEnumerable<Bar> bars) { foreach (var bar in bars) { Add(bar); bar.Manager = manager; bar.Place(); } }
    }

    public class BarDockControls : List<Control>
    {
        private readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }

        public void Add(BarDockControl control)
        {
            // The four edge controls come in the order top, bottom, left, right.
            var edges = new[] { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            int edge = this.OfType<BarDockControl>().Count();
            if (control.Dock == DockStyle.None && edge < edges.Length) control.Dock = edges[edge];
            control.Manager = manager;
            base.Add(control);
            foreach (var bar in manager.Bars) bar.Place();
        }

        public void Add(StandaloneBarDockControl control) { base.Add(control); }
    }

    public class BarItems : List<BarItem>
    {
        private readonly BarManager manager;
        private readonly RibbonControl ribbon;
        internal BarItems(BarManager manager, RibbonControl ribbon) { this.manager = manager; this.ribbon = ribbon; }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
            {
                Add(item);
                if (manager != null) item.Manager = manager;
                item.Ribbon = ribbon;
            }
        }

        /// <summary>Disposes the editors' hosts of the items' links, those of hidden or removed links too, while the display is open.</summary>
        internal void DisposeEditors()
        {
            foreach (var link in this.SelectMany(item => item.Links)) (link.Target as ToolStripControlHost)?.Dispose();
        }
    }

    /// <summary>Holds the bars and items of a form and runs the items' shortcut keys there.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;

        public BarManager() { Bars = new Bars(this); DockControls = new BarDockControls(this); Items = new BarItems(this, null); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Items.DisposeEditors();
            base.Dispose(disposing);
        }

        public Bars Bars { get; }
        public BarDockControls DockControls { get; }
        public BarItems Items { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// In this stub AllowCustomization is only stored, and no customization window exists; each
        /// bar's quick customization drop-down follows OptionsBar.AllowQuickCustomization alone.
        /// </summary>
        public bool AllowCustomization { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                Shortcuts.Attach(form, () => Items);
            }
        }

        internal Control DockControlFor(BarDockStyle style)
        {
            var dock = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            return DockControls.OfType<BarDockControl>().FirstOrDefault(c => c.Dock == dock);
        }

        public void BeginInit() { }
        public void EndInit() { foreach (var bar in Bars) bar.Place(); }
    }

    /// <summary>A context menu of links.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(() => ItemLinks.Render(menu.Items, true));
            LinksPersistInfo = new LinksInfo(ItemLinks);
            menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
        }

        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public event EventHandler CloseUp;

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        /// <summary>Shows the menu at a point of the screen.</summary>
        public void ShowPopup(Point screenPoint) { menu.Show(screenPoint); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Runs the shortcut keys of bar items on the form that holds them.</summary>
    internal static class Shortcuts
    {
        internal static void Attach(Control control, Func<IEnumerable<BarItem>> items)
        {
            if (!(control is Form form)) return;
            form.KeyPreview = true;
            form.KeyDown += (s, e) =>
            {
                if (e.Handled) return;
                var item = items().FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == e.KeyData && i.Enabled && i.Visibility != BarItemVisibility.Never);
                if (item == null) return;
                item.PerformClick();
                e.Handled = true;
            };
        }
    }
}

