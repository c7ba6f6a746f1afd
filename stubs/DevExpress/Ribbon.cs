// Stand-in for the DevExpress WinForms suite: the ribbon, as a MenuStrip. The application menu is
// its first menu, the quick access toolbar's links follow as buttons, then one menu per visible
// page holding its visible groups' links (separated), flowing onto a further row where the form is
// too narrow (Mono's MenuStrip has no overflow); the status bar is a StatusStrip. Alert windows are
// small top-most forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; MainMenuStrip = value; }
        }

        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonControl : MenuStrip, ISupportInitialize
    {
        private readonly ToolStripMenuItem applicationButton = new ToolStripMenuItem { DoubleClickEnabled = true };
        private ApplicationMenu applicationMenu;
        private string applicationCaption = "", documentCaption;
        private int initializing;

        public RibbonControl()
        {
            LayoutStyle = ToolStripLayoutStyle.Flow;
            Items = new BarItems(null, this);
            Pages = new RibbonPageCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem", Visibility = BarItemVisibility.Never };
            applicationButton.DoubleClick += (s, e) => ApplicationButtonDoubleClick?.Invoke(this, e);
        }

        public event ItemClickEventHandler ItemClick;
        public event EventHandler ApplicationButtonDoubleClick;

        protected override void Dispose(bool disposing)
        {
            if (disposing) Items.DisposeEditors();
            base.Dispose(disposing);
        }

        public new BarItems Items { get; }
        public RibbonPageCollection Pages { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public BarButtonItem ExpandCollapseItem { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public RibbonStatusBar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public ApplicationMenu ApplicationButtonDropDownControl
        {
            get { return applicationMenu; }
            set { applicationMenu = value; if (value != null) value.Ribbon = this; Rebuild(); }
        }

        public string ApplicationCaption
        {
            get { return applicationCaption; }
            set { applicationCaption = value ?? ""; ShowCaption(); }
        }

        /// <summary>Shown before the application caption in the form's title.</summary>
        public string ApplicationDocumentCaption
        {
            get { return documentCaption; }
            set { documentCaption = value; ShowCaption(); }
        }

        private void ShowCaption()
        {
            var form = FindForm();
            if (form != null && !string.IsNullOrEmpty(documentCaption))
                form.Text = applicationCaption.Length > 0 ? documentCaption + " - " + applicationCaption : documentCaption;
        }

        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }

        internal ToolStripMenuItem ApplicationButton { get { return applicationButton; } }

        /// <summary>Lays the menus out again: application menu, quick access links, then the pages.</summary>
        internal void Rebuild()
        {
            if (initializing > 0) return;
            SuspendLayout();
            base.Items.Clear();
            if (applicationMenu != null)
            {
                applicationButton.Text = applicationCaption.Length > 0 ? applicationCaption : "\u2261";
                base.Items.Add(applicationButton);
                applicationMenu.ItemLinks.Render(applicationButton.DropDownItems, true);
            }
            var toolbarItems = new ToolStrip().Items;
            Toolbar.ItemLinks.Render(toolbarItems, false);
            base.Items.AddRange(toolbarItems.Cast<ToolStripItem>().ToArray());
            foreach (var page in Pages)
            {
                page.MenuItem.Text = page.Text;
                page.Render();
                base.Items.Add(page.MenuItem);
            }
            ResumeLayout();
        }

        private Form shortcutForm;

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            var form = FindForm();
            if (form != null && form != shortcutForm) Shortcuts.Attach(shortcutForm = form, () => Items);
            ShowCaption();
        }

        public void BeginInit() { initializing++; }
        public void EndInit() { if (--initializing == 0) Rebuild(); }
    }

    /// <summary>The ribbon's application menu, shown as its first menu.</summary>
    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container)
        {
            container?.Add(this);
            ItemLinks = new BarItemLinkCollection(() => Ribbon?.Rebuild());
        }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }

        public void HidePopup() { Ribbon?.ApplicationButton.HideDropDown(); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The links shown as buttons beside the application menu; the layout file keeps their item names.</summary>
    public class RibbonQuickAccessToolbar
    {
        private readonly RibbonControl ribbon;

        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            ItemLinks = new BarItemLinkCollection(ribbon.Rebuild);
        }

        public BarItemLinkCollection ItemLinks { get; }

        public void SaveLayoutToXml(string path)
        {
            new XElement("QuickAccessToolbar", ItemLinks.Select(l => new XElement("Link", l.Item.Name))).Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            var names = XElement.Load(path).Elements("Link").Select(e => e.Value).ToList();
            var items = names.Select(n => ribbon.Items.FirstOrDefault(i => i.Name == n)).Where(i => i != null).ToArray();
            ItemLinks.Clear();
            ItemLinks.AddRange(items);
        }
    }

    public class RibbonPage : Component
    {
        internal readonly ToolStripMenuItem MenuItem = new ToolStripMenuItem();

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }

        public string Name { get; set; }
        public string Text { get; set; }
        public RibbonPageGroupCollection Groups { get; }
        internal RibbonControl Ribbon { get; set; }

        /// <summary>The visible groups' links, a separator between groups.</summary>
        internal void Render()
        {
            MenuItem.DropDownItems.Clear();
            foreach (var group in Groups.Where(g => g.Visible))
            {
                if (MenuItem.DropDownItems.Count > 0) MenuItem.DropDownItems.Add(new ToolStripSeparator());
                var items = new ToolStrip().Items;
                group.ItemLinks.Render(items, true);
                MenuItem.DropDownItems.AddRange(items.Cast<ToolStripItem>().ToArray());
            }
        }
    }

    public class RibbonPageGroup : Component
    {
        private bool visible = true;

        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(() => Page?.Render()); }

        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Only stored here. Nothing draws a caption button for the group, whereas DevExpress shows
        /// one in the group's caption when this is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        internal RibbonPage Page { get; set; }

        public bool Visible { get { return visible; } set { visible = value; Page?.Render(); } }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        /// <summary>
        /// Only this AddRange sets each page's Ribbon and rebuilds the menus. A plain Add,
        /// inherited from List, does neither, so the page does not show until some later Rebuild,
        /// whereas in DevExpress a page added either way shows at once.
        /// </summary>
        public new void AddRange(IEnumerable<RibbonPage> pages) { foreach (var page in pages) { Add(page); page.Ribbon = ribbon; } ribbon.Rebuild(); }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        private readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        /// <summary>
        /// Only this AddRange sets each group's Page and renders the page again. A plain Add,
        /// inherited from List, leaves the group unlinked, so changes to its links or visibility do
        /// not re-render the page, unlike DevExpress.
        /// </summary>
        public new void AddRange(IEnumerable<RibbonPageGroup> groups) { foreach (var group in groups) { Add(group); group.Page = page; } page.Render(); }
    }

    /// <summary>The status bar under a ribbon form, showing its links.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks = new BarItemLinkCollection(() => ItemLinks.Render(base.Items, false)); }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
    }
}


namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);
    public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);

    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public string Caption { get; }
        public string Text { get; }
    }

    /// <summary>A small borderless top-most window near the lower right corner of the screen.</summary>
    public class AlertForm : Form
    {
        internal AlertForm(AlertInfo info)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 110);
            Text = info.Caption;
            Controls.Add(new Label { Text = info.Text, Dock = DockStyle.Fill, Padding = new Padding(8) });
            var area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
        }

        /// <summary>The window's opacity, 0 (clear) to 1 (solid).</summary>
        public double OpacityLevel { get { return Opacity; } set { Opacity = value; } }
    }

    public class AlertFormEventArgs : EventArgs
    {
        public AlertFormEventArgs(AlertForm form) { AlertForm = form; }
        public AlertForm AlertForm { get; }
    }

    public class AlertFormClosingEventArgs : EventArgs { }

    /// <summary>Shows alert windows; each closes by itself after AutoFormDelay milliseconds.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }

        public event AlertFormEventHandler BeforeFormShow;
        public event AlertFormClosingEventHandler FormClosing;

        public int AutoFormDelay { get; set; } = 7000;

        public void Show(Form owner, AlertInfo info)
        {
            var form = new AlertForm(info);
            var timer = new Timer { Interval = Math.Max(1, AutoFormDelay) };
            timer.Tick += (s, e) => { timer.Dispose(); if (!form.IsDisposed) form.Close(); };
            form.FormClosing += (s, e) => FormClosing?.Invoke(this, new AlertFormClosingEventArgs());
            form.FormClosed += (s, e) => { timer.Dispose(); form.Dispose(); };
            BeforeFormShow?.Invoke(this, new AlertFormEventArgs(form));
            form.Show(owner);
            timer.Start();
        }
    }
}
