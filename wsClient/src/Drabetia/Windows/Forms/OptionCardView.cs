/*
 * Hosts a set of option pages. A tree list on the left holds one node for each enabled OptionView,
 * and the content panel on the right shows the page whose node has focus. EndInit builds the
 * nodes, subscribes to each view's Changed event and creates the OverlayForm over the content
 * panel. BeginInit clears the nodes and removes those handlers, so the two are used as a pair
 * around filling OptionViews. A focus change first passes BeforeFocusNode, which refuses it when
 * the current page fails validation; FocusedNodeChanged then swaps the page and rebuilds the
 * overlay highlights. Filter hides nodes whose title and page contents don't match a query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Automation.Peers;
using System.Windows.Forms;
using System.Xml.Linq;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Windows.Forms
{
    public class OptionCardView : DevExpress.XtraEditors.XtraUserControl, System.ComponentModel.ISupportInitialize
    {

        /// <summary>
        /// Raised by opt_Changed whenever a page's view raises its own Changed event; the sender is
        /// this control, not the page.
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Raised at the end of treeList1_FocusedNodeChanged, after the page has been shown and the
        /// overlay repainted.
        /// </summary>
        public event EventHandler SelectedCardChanged;
        protected virtual void OnSelectedCardChanged()
        {
            if (this.SelectedCardChanged != null)
            {
                Logger.Debug("Firing SelectedCardChanged event.");
                this.SelectedCardChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The page currently docked in contentPanel; while it is null, CanChangeOptionView allows
        /// any focus change.
        /// </summary>
        private UserControl _currentView = null;

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, long dwNewLong);

        [DllImport("user32.dll")]
        private static extern long GetWindowLong(IntPtr hWnd, int nIndex);

        private OverlayForm frmOverlay = null;

        /// <summary>
        /// Scans every entry in OptionViews, including disabled ones that have no node, and stops
        /// at the first view with unsaved edits.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                foreach (OptionView view in this.OptionViews)
                {
                    if (view.View.IsDirty)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Content serialization has the designer add items to the existing list, which the private
        /// setter requires.
        /// </summary>
        [
            System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
            System.ComponentModel.Editor("System.ComponentModel.Design.CollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)),
            System.ComponentModel.Category("Appearance"),
            System.ComponentModel.Description("The list of panes that will be visible in the options list.")
        ]
        public OptionViewList OptionViews { get; private set; }

        /// <summary>
        /// OptionViews starts empty here; nodes are built later in EndInit, after the host has
        /// filled the list.
        /// </summary>
        public OptionCardView(System.ComponentModel.IContainer container)
        {
            // required for Windows Form Designer support 
            container.Add(this);
            this.OptionViews = new OptionViewList();
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// ValidateChildren validates every child control of the shown page; a false result makes
        /// BeforeFocusNode refuse the move to another node.
        /// </summary>
        private bool CanChangeOptionView
        {
            get
            {
                return ((this._currentView == null || this._currentView.ValidateChildren()));
            }
        }

        /// <summary>
        /// Returns true only when the page was actually docked. Focus is moved to the view's node
        /// first, and the panel is left untouched if the tree kept the old node. A view whose View
        /// is not a UserControl also yields false.
        /// </summary>
        private bool ShowOptionView(OptionView view)
        {
            if (view == null)
            {
                return false;
            }

            // Nodes are matched by reference on Tag, which EndInit sets to the OptionView; a view
            // without a node skips this loop and is still shown.
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.treeList1.Nodes)
            {
                if (node.Tag == view)
                {
                    this.treeList1.FocusedNode = node;
                    // The BeforeFocusNode handler can refuse focus, which leaves the old node
                    // focused; this comparison detects that.
                    if (this.treeList1.FocusedNode != node)
                    {
                        return false;
                    }
                    node.Selected = true;
                    break;
                }
            }

            UserControl contentHost = view.View as System.Windows.Forms.UserControl;
            if (contentHost != null)
            {
                Logger.Debug("Suspending layout to ensure optimal performance.");
                // Suspending layout lets the clear and the add cause a single layout pass at
                // ResumeLayout.
                this.SuspendLayout();

                contentHost.Dock = DockStyle.Fill;
                Logger.Debug("Removing all content controls.");
                // Only one page is hosted at a time; Clear removes the previous page without
                // disposing it, so switching back re-adds the same instance with its edits.
                this.contentPanel.Controls.Clear();
                Logger.Debug("Adding the new OptionView ({0}) to the controls collection.", view.Text);
                this.contentPanel.Controls.Add(contentHost);

                Logger.Debug("Resuming layout");
                this.ResumeLayout();
                this._currentView = contentHost;

                return true;
            }

            return false;
        }

        /// <summary>
        /// When ShowOptionView fails, focus is put back on the old node. The overlay highlights are
        /// then rebuilt from the view's Matches list.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                Logger.Debug("Focused node has changed.");
                OptionView optionView = e.Node.Tag as OptionView;

                if (!this.ShowOptionView(optionView))
                {
                    Logger.Debug("Focused node was not allowed to be changed (to {0}), return value to old selection.", optionView.Text);
                    this.treeList1.FocusedNode = e.OldNode;
                }

                Logger.Debug("Resetting overlay form to perform no highlighting.");
                // Removes every highlight before adding back this view's Matches, so only controls
                // of this page stay cut out of the tint.
                this.frmOverlay.ResetControls();
                Logger.Debug("Adding {0} controls to OverlayForm.", optionView.View.Matches.Count);
                foreach (Control control in optionView.View.Matches)
                {
                    this.frmOverlay.HighlightControl(control);
                }
                Logger.Debug("Forcing overlay to repaint.");
                this.frmOverlay.OnPaintOverlay();
                
                this.OnSelectedCardChanged();
            }
        }

        /// <summary>
        /// Reads the Tag of the tree's first selected node. Setting goes through ShowOptionView,
        /// whose result is discarded, so validation can refuse the change without any signal.
        /// </summary>
        public OptionView SelectedCard
        {
            get
            {
                if (this.treeList1.Selection[0] == null)
                {
                    return null;
                }
                return this.treeList1.Selection[0].Tag as OptionView;
            }

            set
            {
                this.ShowOptionView(value);
            }
        }

        private void opt_Changed(object sender, EventArgs e)
        {
            // pass-through
            Logger.Debug("Fire the Changed event, to signify that an option has changed.");
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs());
            }
            // The refresh repaints the tree so that NodeCellStyle runs again and the edited page's
            // title turns bold.
            this.treeList1.Refresh();
        }

        /// <summary>
        /// Bold titles mark pages whose view reports IsDirty; nodes without an OptionView or a view
        /// keep their default style.
        /// </summary>
        private void treeList1_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            OptionView opt = e.Node.Tag as OptionView;
            if (opt == null)
            {
                return;
            }

            IOptionView view = opt.View;
            if (view == null)
            {
                return;
            }

            if (view.IsDirty)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
            else
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Applies only to nodes with a Tag; CanFocus depends solely on the page being left, not on
        /// the target node.
        /// </summary>
        private void treeList1_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                OptionView optionView = e.Node.Tag as OptionView;
                IOptionView optView = optionView.View;

                e.CanFocus = this.CanChangeOptionView;
            }
        }

        /// <summary>
        /// A node stays visible when its title contains the query, ignoring case, or else when its
        /// page's Filter reports a match; in that case the matched controls are highlighted on the
        /// overlay. For example, the query "proxy" keeps a node titled "Proxy settings" without
        /// searching the page, while a node titled "Network" stays only if its page matches. An
        /// empty query shows every node and passes the empty query to each page's Filter.
        /// </summary>
        public void Filter(string query)
        {
            this.frmOverlay.ResetControls();
            this.SuspendLayout();

            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = this.treeList1.FocusedNode;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.treeList1.Nodes)
            {
                string text = node[0].ToString();
                bool isFocused = node.Focused;

                bool visible = string.IsNullOrEmpty(query)
                    || text.IndexOf(query, 0, StringComparison.InvariantCultureIgnoreCase) > -1;

                OptionView optionView = node.Tag as OptionView;
                IOptionView view = optionView.View;
                if (!visible) //If the right hand side Title does not contain any instance of the string we are searching for
                {
                    visible = view.Filter(query);
                    if (visible)
                    {
                        foreach (Control control in view.Matches)
                        {
                            this.frmOverlay.HighlightControl(control);
                        }
                    }
                }
                else if (string.IsNullOrEmpty(query))
                {
                    // With a title match and a non-empty query, the page's Filter isn't called, so
                    // its Matches are left as they were.
                    view.Filter(query);
                }

                node.Visible = visible;
                // When the tree has no focused node, the first node found visible takes focus and
                // selection.
                if (node.Visible && this.treeList1.FocusedNode == null)
                {
                    this.treeList1.FocusedNode = node;
                    node.Selected = true;
                }
            }
            this.ResumeLayout();
            this.frmOverlay.OnPaintOverlay();

            // If nothing matches, the content panel is emptied, so no page is shown.
            if (this.treeList1.VisibleNodesCount == 0)
            {
                this.contentPanel.Controls.Clear();
                return;
            }

            // If the selection is empty, the first visible node is selected and focused.
            if (this.treeList1.Selection.Count == 0)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode firstNode = null;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.treeList1.Nodes)
                {
                    if (node.Visible)
                    {
                        firstNode = node;
                        break;
                    }
                }
                this.treeList1.Selection.Add(firstNode);
                this.treeList1.FocusedNode = firstNode;
            }

        }

        /// <summary>
        /// Represents a list of OptionView objects.
        /// </summary>
        public class OptionViewList : List<OptionView>
        {
            /// <summary>
            /// Gets the Option view associated with the name provided.
            /// </summary>
            /// <param name="name">The name to evaluate.</param>
            public OptionView this[string name]
            {
                get
                {
                    // Find returns null when no view has this Name; when names repeat, the first
                    // entry in the list wins.
                    return this.Find(view => view.Name == name);
                }
            }

            public OptionView this[Control viewControl]
            {
                get
                {
                    // Compares the page's view object by reference; null when no entry holds that
                    // control.
                    return this.Find(view => view.View == viewControl);
                }
            }
        }

        /// <summary>
        /// Undoes EndInit by removing the nodes and each view's Changed handler, so a later EndInit
        /// does not subscribe twice; removing a handler that was never added has no effect.
        /// </summary>
        public void BeginInit()
        {
            this.treeList1.ClearNodes();

            foreach (OptionView opt in this.OptionViews)
            {
                if (opt.View != null)
                {
                    opt.View.Changed -= new EventHandler(this.opt_Changed);
                }
            }
        }

        /// <summary>
        /// Does nothing in designer mode, so no overlay exists there. The OverlayForm constructor
        /// needs contentPanel to be inside a form already, so this must run after the control is
        /// placed on one. Disabled views get no node and no Changed handler.
        /// </summary>
        public void EndInit()
        {
            // this initializes the defaults

            // do not perform any initialization in the designer
            if (!this.DesignMode)
            {
                Logger.Debug("Constructing the OverlayForm.");
                this.frmOverlay = new OverlayForm(this.contentPanel);
                // The tint drawn by the overlay uses this color, so it matches the panel's white
                // background.
                this.frmOverlay.BackColor = this.contentPanel.Appearance.BackColor;

                Logger.Debug("Iterating through OptionsViews.");
                foreach (OptionView opt in this.OptionViews)
                {
                    if (opt.Enabled)
                    {
                        Logger.Debug("Constructing new instance of TreeListNode to represent OptionView {0}", opt.Text);
                        DevExpress.XtraTreeList.Nodes.TreeListNode newNode = this.treeList1.AppendNode(new object[] { opt.Text }, -1);

                        Logger.Debug("Associating view with tree-list node");
                        newNode.Tag = opt; //We initilize the node with the given optionView

                        Logger.Debug("Registering view event handler to detect changes with any of its edit controls.");
                        if (opt.View != null)
                        {
                            opt.View.Changed += new EventHandler(this.opt_Changed);
                        }

                        newNode.StateImageIndex = 0;
                    }
                }

                // set defaults
                if (this.treeList1.Nodes.Count > 0)
                {
                    // Shows the page of the tree's first selected node, so the panel is filled
                    // before the user picks a node.
                    OptionView opt = this.treeList1.Selection[0].Tag as OptionView;
                    Logger.Debug("OptionCardView has views, focusing the first one: {0}", opt.Text);
                    this.ShowOptionView(opt);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the validation provider. frmOverlay is not in it; it disposes
            // itself through its parent form's Disposed event.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary>
        /// This is the designer-based method; do not alter/modify the logic contained here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.Empty.Options.UseBackColor = true;
            this.treeList1.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.Row.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.treeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(30, 255, 255, 255);
            this.treeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.Options.UseFont = true;
            this.treeList1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeList1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeList1.Dock = DockStyle.Left;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Margin = new System.Windows.Forms.Padding(0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.Size = new System.Drawing.Size(204, 665);
            this.treeList1.TabIndex = 1;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList1_BeforeFocusNode);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 56;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowFocus = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowSize = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 172;
            // 
            // contentPanel
            // 
            this.contentPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.contentPanel.Appearance.Options.UseBackColor = true;
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(204, 0);
            this.contentPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.contentPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.contentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(859, 665);
            this.contentPanel.TabIndex = 2;
            // 
            // OptionCardView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.treeList1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OptionCardView";
            this.Size = new System.Drawing.Size(1063, 665);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.PanelControl contentPanel;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
    }
}
