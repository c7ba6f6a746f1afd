// Stand-in for the DevExpress WinForms suite: containers. The layout control places each item's
// control (with its caption label) at the item's location and size, inside its groups; tab
// pages are TabPages; the navigation bar stacks its groups' header buttons around the active
// group's panel; the wizard shows one page at a time with Back/Next/Finish/Cancel/Help buttons;
// the validation provider runs each control's rule and shows its error text on an ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, CustomSize, AutoSize }
    public enum MoveFocusDirection { AcrossThenDown, DownThenAcross }

    public class OptionsFocus
    {
        public bool EnableAutoTabOrder { get; set; }
        public MoveFocusDirection MoveFocusDirection { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsItemText
    {
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text = "";
        internal LayoutControlGroup Parent;

        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public Padding Padding { get; set; } = new Padding(2, 2, 2, 2);

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Owner?.PerformLayout(); }
        }

        internal LayoutControl Owner { get { return Parent != null ? Parent.Owner : (this as LayoutControlGroup)?.Control; } }

        /// <summary>Where the item's content starts on the layout control.</summary>
        internal Point Origin { get { var p = Parent != null ? Parent.ContentOrigin : Point.Empty; return new Point(p.X + Location.X, p.Y + Location.Y); } }

        public void BeginInit() { }
        public void EndInit() { Owner?.PerformLayout(); }
    }

    /// <summary>An item showing a control, with its caption on the left.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are only stored here. OnLayout gives the
        /// control the item's Size less padding and caption, while DevExpress keeps a
        /// Custom-constrained item between MinSize and MaxSize.
        /// </summary>
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public bool FillControlToClientArea { get; set; }
        public int ImageToTextDistance { get; set; }
        /// <summary>
        /// TextLocation is only stored, and OnLayout always puts the caption to the left of the
        /// control. DevExpress places it at the top, left, right or bottom, as this property says.
        /// </summary>
        public Locations TextLocation { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public bool AllowHotTrack { get; set; }
    }

    /// <summary>An item that is only its caption.</summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    }

    /// <summary>A group of items; with its caption shown, its items start below the caption.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        internal LayoutControl Control;

        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); }

        public LayoutGroupItemCollection Items { get; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();

        internal Point ContentOrigin
        {
            // The 6-pixel border and 22-pixel caption band are fixed here, while DevExpress takes
            // a group's border and caption height from its skin and caption font.
            get { var o = Origin; return TextVisible ? new Point(o.X + 6, o.Y + 22) : new Point(o.X + 6, o.Y + 6); }
        }
    }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;
        internal LayoutGroupItemCollection(LayoutControlGroup group) { this.group = group; }

        public new void AddRange(IEnumerable<BaseLayoutItem> items)
        {
            foreach (var item in items) { Add(item); item.Parent = group; }
            group.Owner?.PerformLayout();
        }
    }

    /// <summary>A panel that places its items' controls and captions where the items say.</summary>
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        private LayoutControlGroup root;
        private readonly Dictionary<BaseLayoutItem, Label> labels = new Dictionary<BaseLayoutItem, Label>();

        public LayoutControl() { AutoScroll = true; }

        /// <summary>
        /// Only stored: this panel offers no customization form or drag-and-drop rearranging, which
        /// DevExpress gives the user when AllowCustomization is true.
        /// </summary>
        public bool AllowCustomization { get; set; }
        /// <summary>
        /// Nothing here reads these options or sets the controls' tab order, while DevExpress
        /// orders focus by the items' positions when EnableAutoTabOrder is on.
        /// </summary>
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; if (value != null) value.Control = this; PerformLayout(); }
        }

        private IEnumerable<BaseLayoutItem> AllItems(LayoutControlGroup group)
        {
            foreach (var item in group.Items)
            {
                yield return item;
                if (item is LayoutControlGroup inner) foreach (var child in AllItems(inner)) yield return child;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (root == null) return;
            foreach (var item in AllItems(root))
            {
                var origin = item.Origin;
                var bounds = new Rectangle(origin.X + item.Padding.Left, origin.Y + item.Padding.Top,
                    Math.Max(0, item.Size.Width - item.Padding.Horizontal), Math.Max(0, item.Size.Height - item.Padding.Vertical));
                bool captioned = item.TextVisible && item.Text.Length > 0 && !(item is EmptySpaceItem);
                int captionWidth = 0;
                if (captioned)
                {
                    if (!labels.TryGetValue(item, out var label))
                    {
                        label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                        labels[item] = label;
                        Controls.Add(label);
                    }
                    captionWidth = item is SimpleLabelItem || item is LayoutControlGroup ? bounds.Width : TextWidth(item) + 4;
                    if (item is SimpleLabelItem simple && simple.AppearanceItemCaption.HasFont) label.Font = simple.AppearanceItemCaption.Font;
                    label.Text = item.Text;
                    // A caption is at least as high as its text, as DevExpress sizes a text region to its font.
                    label.Bounds = item is LayoutControlGroup ? new Rectangle(origin.X, origin.Y, item.Size.Width, 18) : new Rectangle(bounds.X, bounds.Y, captionWidth, Math.Max(bounds.Height, TextRenderer.MeasureText(item.Text, label.Font).Height));
                }
                else if (labels.TryGetValue(item, out var hidden))
                {
                    hidden.Text = "";
                }
                if (item is LayoutControlItem withControl && withControl.Control != null)
                    withControl.Control.Bounds = new Rectangle(bounds.X + captionWidth, bounds.Y, Math.Max(0, bounds.Width - captionWidth), bounds.Height);
            }
        }

        /// <summary>
        /// The item's caption width: in a group that aligns its captions (AlignLocal), the widest caption
        /// of the group as the font draws it, as DevExpress measures them; else the item's TextSize.
        /// </summary>
        private int TextWidth(BaseLayoutItem item)
        {
            // Every mode but AlignLocal, AutoSize and UseParentOptions included, takes the stored
            // TextSize width. DevExpress sizes AutoSize captions to their own text, and with
            // UseParentOptions an item follows its parent group's mode.
            if (item.Parent?.OptionsItemText.TextAlignMode != TextAlignModeGroup.AlignLocal) return Math.Max(item.TextSize.Width, 0);
            return item.Parent.Items.Where(other => other is LayoutControlItem && other.TextVisible).Max(other => Math.Max(other.TextSize.Width, TextRenderer.MeasureText(other.Text, Font).Width));
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>Space around an item's content.</summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
        public int Horizontal { get { return Left + Right; } }
        public int Vertical { get { return Top + Bottom; } }
    }
}


namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A tab page; hiding it takes it out of its tab control, showing it puts it back in its place.</summary>
    public class XtraTabPage : TabPage
    {
        private TabControl owner;
        private int index;

        /// <summary>
        /// Hiding removes the page from its tab control's TabPages, and showing reinserts it at its
        /// old index, capped at the current count. DevExpress keeps a hidden page in TabPages and
        /// hides only its header, so here the indexes of later pages, and SelectedTabPageIndex,
        /// shift while a page is hidden. A page never added to a tab control counts as visible.
        /// </summary>
        public bool PageVisible
        {
            get { return Parent != null || owner == null; }
            set
            {
                if (value == PageVisible) return;
                if (!value)
                {
                    owner = (TabControl)Parent;
                    index = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else
                {
                    owner.TabPages.Insert(Math.Min(index, owner.TabPages.Count), this);
                    owner = null;
                }
            }
        }
    }
}

namespace DevExpress.XtraNavBar
{
    public class ComponentCollectionItem : Component
    {
        public string Name { get; set; }
    }

    /// <summary>The panel a group shows when it is the active group.</summary>
    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : ComponentCollectionItem
    {
        private bool visible = true;
        private string caption = "";
        private NavBarGroupControlContainer container;
        internal NavBarControl NavBar;
        internal readonly Button Header = new Button { Dock = DockStyle.Top, FlatStyle = FlatStyle.Flat, Height = 26, TextAlign = ContentAlignment.MiddleLeft };

        public NavBarGroup() { Header.Click += (s, e) => { if (NavBar != null) NavBar.ActiveGroup = this; }; }

        public string Caption { get { return caption; } set { caption = value ?? ""; Header.Text = caption; } }
        public NavBarGroupControlContainer ControlContainer { get { return container; } set { container = value; NavBar?.Arrange(); } }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; NavBar?.Arrange(); }
        }

        /// <summary>The active group is the expanded one.</summary>
        public bool Expanded { get { return NavBar != null && NavBar.ActiveGroup == this; } }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        private readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public new void AddRange(IEnumerable<NavBarGroup> groups) { foreach (var group in groups) { Add(group); group.NavBar = owner; } owner.Arrange(); }
    }

    /// <summary>Group header buttons, the active group's panel under its header, the later headers at the bottom.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        private NavBarGroup active;

        public NavBarControl() { Groups = new NavBarGroupCollection(this); }

        public NavBarGroupCollection Groups { get; }

        public NavBarGroup ActiveGroup
        {
            get { return active != null && active.Visible ? active : Groups.FirstOrDefault(g => g.Visible); }
            set
            {
                if (value == active) return;
                active = value;
                Arrange();
            }
        }

        public string ActiveGroupName { get { return ActiveGroup?.Name; } }

        internal void Arrange()
        {
            SuspendLayout();
            var shown = ActiveGroup;
            Controls.Clear();
            bool below = false;
            foreach (var group in Groups)
            {
                group.Header.Visible = group.Visible;
                group.Header.Dock = below ? DockStyle.Bottom : DockStyle.Top;
                if (group.ControlContainer != null)
                {
                    group.ControlContainer.Dock = DockStyle.Fill;
                    group.ControlContainer.Visible = group == shown;
                }
                if (group == shown) below = true;
            }
            // Docking places the last control added first: fill panel, then bottom headers in reverse, then top headers.
            foreach (var group in Groups.Where(g => g.ControlContainer != null)) Controls.Add(group.ControlContainer);
            foreach (var group in Groups.Where(g => g.Header.Dock == DockStyle.Bottom)) Controls.Add(group.Header);
            foreach (var group in Groups.Where(g => g.Header.Dock == DockStyle.Top).Reverse()) Controls.Add(group.Header);
            ResumeLayout();
        }

        public void BeginInit() { }
        public void EndInit() { Arrange(); }
    }
}

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    public delegate void WizardButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardButtonClickEventArgs : EventArgs { }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class WizardAppearanceCollection
    {
        internal WizardAppearanceCollection(Control title) { PageTitle = new AppearanceObject(title); }
        public AppearanceObject PageTitle { get; }
    }

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; }
    }

    public class WizardPage : BaseWizardPage { }
    public class WelcomeWizardPage : BaseWizardPage { }
    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageCollection : List<BaseWizardPage>
    {
        private readonly WizardControl wizard;
        internal WizardPageCollection(WizardControl wizard) { this.wizard = wizard; }
        public new void AddRange(IEnumerable<BaseWizardPage> pages) { base.AddRange(pages); wizard.ShowPage(); }
    }

    /// <summary>
    /// One page at a time, the wizard's Text as title. Next raises NextClick and, unless handled,
    /// goes on (on the last page it raises FinishClick); Back likewise with PrevClick.
    /// </summary>
    public class WizardControl : Panel, ISupportInitialize
    {
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Control.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button cancel = new Button { Text = "Cancel", AutoSize = true };
        /// <summary>
        /// This button keeps its text on the last page, where DevExpress shows its Finish text
        /// instead.
        /// </summary>
        private readonly Button next = new Button { Text = "Next >", AutoSize = true };
        private readonly Button back = new Button { Text = "< Back", AutoSize = true };
        private readonly Button help = new Button { Text = "Help", AutoSize = true };
        private int selected;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Appearance = new WizardAppearanceCollection(title);
            buttons.Controls.AddRange(new Control[] { cancel, next, back, help });
            Controls.Add(title);
            Controls.Add(buttons);
            next.Click += (s, e) => Next();
            back.Click += (s, e) => Back();
            help.Click += (s, e) => HelpClick?.Invoke(this, new WizardButtonClickEventArgs());
            cancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs());
        }

        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event WizardButtonClickEventHandler HelpClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public WizardPageCollection Pages { get; }
        public WizardAppearanceCollection Appearance { get; }
        /// <summary>
        /// Only stored: every style shows the same title label, page and right-to-left button row,
        /// with no Wizard97 or Aero look.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public string NextText { get { return next.Text; } set { next.Text = value; } }
        public string HelpText { get { return help.Text; } set { help.Text = value; } }
        public bool HelpVisible { get { return help.Visible; } set { help.Visible = value; } }

        public override string Text { get { return title.Text; } set { title.Text = value; } }

        private BaseWizardPage SelectedPage { get { return selected >= 0 && selected < Pages.Count ? Pages[selected] : null; } }

        public int SelectedPageIndex
        {
            get { return selected; }
            set { selected = value; ShowPage(); }
        }

        internal void ShowPage()
        {
            SuspendLayout();
            foreach (var page in Pages)
            {
                if (page.Parent != this) Controls.Add(page);
                page.Visible = page == SelectedPage;
            }
            SelectedPage?.BringToFront();
            back.Enabled = selected > 0;
            ResumeLayout();
        }

        private void Next()
        {
            var args = new WizardCommandButtonClickEventArgs();
            NextClick?.Invoke(this, args);
            if (args.Handled) return;
            // On the last page, Next raises NextClick and then FinishClick, since there is no
            // separate Finish button. The CancelEventArgs passed to FinishClick is not read
            // afterwards, so setting Cancel changes nothing here.
            if (selected < Pages.Count - 1) SelectedPageIndex = selected + 1;
            else FinishClick?.Invoke(this, new CancelEventArgs());
        }

        private void Back()
        {
            var args = new WizardCommandButtonClickEventArgs();
            PrevClick?.Invoke(this, args);
            if (!args.Handled && selected > 0) SelectedPageIndex = selected - 1;
        }

        public void BeginInit() { }
        public void EndInit() { ShowPage(); }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode { Auto, Manual }

    /// <summary>A check of one control's value; a failing check sets ErrorText.</summary>
    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }
        public abstract bool Validate(Control control, object value);
    }

    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider(IContainer container) : base(container) { }
    }

    /// <summary>Runs the rules set for controls and shows each failing rule's ErrorText by its control.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        private readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public DXValidationProvider(IContainer container) { container?.Add(this); }

        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (!rules.ContainsKey(control)) control.Validating += (s, e) => { if (ValidationMode == ValidationMode.Auto) Validate(control); };
            rules[control] = rule;
        }

        public bool Validate(Control control)
        {
            if (!rules.TryGetValue(control, out var rule)) return true;
            bool valid = rule.Validate(control, control is IEdit edit ? edit.EditValue : control.Text);
            errors.SetError(control, valid ? "" : rule.ErrorText ?? "");
            return valid;
        }

        public bool Validate()
        {
            bool valid = true;
            foreach (var control in rules.Keys.ToList()) valid &= Validate(control);
            return valid;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) errors.Dispose();
            base.Dispose(disposing);
        }
    }
}
