// Stand-in for the DevExpress WinForms suite: the tree list, on a TreeView. Nodes keep one value
// per column (GetValue/SetValue by column index); the tree shows the value of the first visible
// column (column 0 when there are no columns). Hidden nodes stay in Nodes but are not shown.
// Focus follows the TreeView's selected node and raises BeforeFocusNode (which may refuse it),
// FocusedNodeChanged and AfterFocusNode; node styles come from NodeCellStyle/CustomDrawNodeCell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Keeps TreeListNode objects as the model and mirrors the visible ones into TreeView nodes
    /// whose Tag points back to them. Rebuild remakes the whole mirror, while AppendNode, expansion
    /// and label edits patch it in place. The syncing flag marks changes the code makes to the
    /// TreeView itself, so the select, check and expand overrides don't treat them as user actions.
    /// The updating counter from the Begin/End pairs holds Rebuild back until the last End call.
    /// </summary>
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }

    public class BeforeFocusNodeEventArgs : FocusedNodeChangedEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(oldNode, node) { }
        public bool CanFocus { get; set; } = true;
    }

    /// <summary>
    /// There is no CanExpand here, so a BeforeExpand handler cannot stop the expansion, unlike
    /// DevExpress, whose BeforeExpandEventArgs has CanExpand.
    /// </summary>
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
    }

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { }
        public bool CanDrag { get; set; } = true;
    }

    public class ValidateNodeEventArgs : NodeEventArgs
    {
        public ValidateNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Valid { get; set; } = true;
    }

    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class GetCustomNodeCellStyleEventArgs : CustomDrawNodeCellEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node, column, appearance) { }
    }

    public class TreeListHitInfo
    {
        public TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class TreeListOptionsView
    {
        private readonly TreeView tree;
        internal TreeListOptionsView(TreeView tree) { this.tree = tree; }

        /// <summary>A tick box before each node; a tick sets the node's Checked.</summary>
        public bool ShowCheckBoxes { get { return tree.CheckBoxes; } set { tree.CheckBoxes = value; } }
        /// <summary>
        /// These four are only stored and change nothing on screen in this stub, unlike DevExpress,
        /// where they show or hide column headers, grid lines and the row indicator.
        /// </summary>
        public bool ShowColumns { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeListOptionsSelection
    {
        /// <summary>
        /// Only stored, with no effect in this stub, unlike DevExpress, where it decides whether
        /// the focused cell is drawn with its own appearance.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        /// <summary>
        /// Row and SelectedRow are never read in this stub, unlike DevExpress, where they style the
        /// rows; only Empty is used, and only its opaque BackColor, as the control's background in
        /// Rebuild.
        /// </summary>
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    /// <summary>The selected nodes; the indexer gives null past the end.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> Nodes = new List<TreeListNode>();

        public int Count { get { return Nodes.Count; } }
        public TreeListNode this[int index] { get { return index >= 0 && index < Nodes.Count ? Nodes[index] : null; } }
        public void Add(TreeListNode node) { if (node != null && !Nodes.Contains(node)) Nodes.Add(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return Nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Runs an operation on every node, parents before children, hidden ones too.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList tree;
        internal TreeListNodesIterator(TreeList tree) { this.tree = tree; }

        public void DoOperation(TreeListOperation operation) { Visit(tree.Nodes, operation); }

        private static void Visit(TreeListNodes nodes, TreeListOperation operation)
        {
            foreach (var node in nodes.ToList())
            {
                operation.Execute(node);
                Visit(node.Nodes, operation);
            }
        }
    }

    /// <summary>
    /// Derives from the WinForms TreeView here, unlike DevExpress, whose TreeList is a control that
    /// draws itself, so TreeView members such as SelectedNode, CheckBoxes and LabelEdit are
    /// reachable too.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private TreeListNode focused;
        private int updating, nextId;
        private bool syncing;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            NodesIterator = new TreeListNodesIterator(this);
            OptionsView = new TreeListOptionsView(this);
            HideSelection = false;
        }

        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event NodeEventHandler AfterCheckNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event ValidateNodeEventHandler ValidateNode;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public new TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListOptionsView OptionsView { get; }
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        /// <summary>
        /// Only stored in this stub and never read, unlike DevExpress, where it moves the focused
        /// cell.
        /// </summary>
        public TreeListColumn FocusedColumn { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            // Every style but NoBorder becomes Fixed3D and reads back as Default, unlike
            // DevExpress, which keeps the BorderStyles value that was set.
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        /// <summary>The column whose value a node shows.</summary>
        internal int DisplayColumn
        {
            get
            {
                var column = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
                return column != null ? column.AbsoluteIndex : 0;
            }
        }

        // ---- nodes ----

        /// <summary>Adds a node with the given column values under the node with parentNodeId (-1: the root).</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId, -1, -1, -1);
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            var parent = parentNodeId < 0 ? null : FindNodeByID(parentNodeId);
            var node = new TreeListNode(this, nextId++, nodeData as object[] ?? new[] { nodeData })
            {
                ImageIndex = imageIndex, SelectImageIndex = selectImageIndex
            };
            node.SetStateImage(stateImageIndex);
            (parent != null ? parent.Nodes : Nodes).Add(node);
            if (updating == 0 && (parent == null || parent.View != null) && node.Visible)
            {
                syncing = true;
                try
                {
                    var target = parent == null ? base.Nodes : parent.View.Nodes;
                    if (parent != null && target.Count == 1 && target[0].Tag == null) target.Clear();
                    target.Add(MakeView(node));
                }
                finally { syncing = false; }
                // The first node added to an empty tree (outside a load) takes the focus.
                if (focused == null && parent == null) SetFocus(node);
            }
            return node;
        }

        public TreeListNode FindNodeByID(int nodeId) { return AllNodes(Nodes).FirstOrDefault(n => n.Id == nodeId); }

        internal static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.Nodes)) yield return child;
            }
        }

        public void ClearNodes()
        {
            Nodes.Clear();
            Selection.Nodes.Clear();
            SetFocus(null);
            Rebuild();
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null) return;
            (node.ParentNode != null ? node.ParentNode.Nodes : Nodes).Remove(node);
            if (focused != null && (focused == node || AllNodes(node.Nodes).Contains(focused))) SetFocus(null);
            Selection.Nodes.Remove(node);
            Rebuild();
        }

        /// <summary>Moves a node to another place among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            var siblings = node.ParentNode != null ? node.ParentNode.Nodes : Nodes;
            siblings.Remove(node);
            siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), node);
            Rebuild();
        }

        /// <summary>The nodes shown: visible, under expanded visible parents.</summary>
        public int VisibleNodesCount { get { return CountVisible(Nodes); } }

        private static int CountVisible(TreeListNodes nodes)
        {
            return nodes.Where(n => n.Visible).Sum(n => 1 + (n.Expanded ? CountVisible(n.Nodes) : 0));
        }

        public new void ExpandAll() { foreach (var node in AllNodes(Nodes)) node.Expanded = true; }

        public void BeginUnboundLoad() { updating++; }
        public void EndUnboundLoad() { if (updating > 0 && --updating == 0) Rebuild(); }
        public new void BeginUpdate() { updating++; }
        public new void EndUpdate() { if (updating > 0 && --updating == 0) Rebuild(); }
        public void BeginInit() { updating++; }
        public void EndInit() { if (updating > 0 && --updating == 0) Rebuild(); }

        // ---- focus ----

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set { SetFocusedNode(value); }
        }

        /// <summary>Focuses a node unless a BeforeFocusNode handler refuses; raises FocusedNodeChanged and AfterFocusNode.</summary>
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == focused) return;
            var before = new BeforeFocusNodeEventArgs(focused, node);
            BeforeFocusNode?.Invoke(this, before);
            if (!before.CanFocus) { ShowFocus(); return; }
            SetFocus(node);
        }

        private void SetFocus(TreeListNode node)
        {
            var old = focused;
            focused = node;
            Selection.Nodes.Clear();
            if (node != null) Selection.Nodes.Add(node);
            ShowFocus();
            if (old == node) return;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            if (node != null) AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }

        private void ShowFocus()
        {
            syncing = true;
            try
            {
                var view = focused?.View;
                if (view != null) view.EnsureVisible();
                if (SelectedNode != view) SelectedNode = view;
            }
            finally { syncing = false; }
        }

        internal void OnHidden(TreeListNode node)
        {
            Selection.Nodes.Remove(node);
            if (focused == node) SetFocus(null);
        }

        public TreeListHitInfo CalcHitInfo(Point point) { return new TreeListHitInfo(GetNodeAt(point)?.Tag as TreeListNode); }

        // ---- the TreeView's nodes ----

        /// <summary>Makes the TreeView's nodes again from the visible nodes.</summary>
        internal void Rebuild()
        {
            if (updating > 0) return;
            syncing = true;
            try
            {
                base.BeginUpdate();
                foreach (var node in AllNodes(Nodes)) node.View = null;
                base.Nodes.Clear();
                base.Nodes.AddRange(Nodes.Where(n => n.Visible).Select(MakeView).ToArray());
                foreach (var node in AllNodes(Nodes).Where(n => n.View != null && n.Expanded)) node.View.Expand();
                if (!Appearance.Empty.BackColor.IsEmpty && Appearance.Empty.BackColor.A == 255) BackColor = Appearance.Empty.BackColor;
                base.EndUpdate();
            }
            finally { syncing = false; }
            ShowFocus();
        }

        private TreeNode MakeView(TreeListNode node)
        {
            var view = new TreeNode { Tag = node };
            node.View = view;
            node.UpdateView();
            view.Nodes.AddRange(node.Nodes.Where(n => n.Visible).Select(MakeView).ToArray());
            if (view.Nodes.Count == 0 && node.HasChildren) view.Nodes.Add(new TreeNode());
            return view;
        }

        /// <summary>The text, check, images and style of a node's TreeView node.</summary>
        internal void UpdateView(TreeListNode node, TreeNode view)
        {
            bool wasSyncing = syncing;
            syncing = true;
            try
            {
                view.Text = Convert.ToString(node.GetValue(DisplayColumn));
                view.Checked = node.Checked;
                view.ImageIndex = node.ImageIndex;
                view.SelectedImageIndex = node.SelectImageIndex;
                view.StateImageIndex = node.StateImageIndex;
                var appearance = new AppearanceObject();
                var column = Columns.Count > 0 ? Columns[DisplayColumn] : null;
                NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
                CustomDrawNodeCell?.Invoke(this, new CustomDrawNodeCellEventArgs(node, column, appearance));
                view.NodeFont = appearance.HasFont ? appearance.Font : null;
                view.ForeColor = appearance.ForeColor.A == 255 ? appearance.ForeColor : Color.Empty;
                view.BackColor = appearance.BackColor.A == 255 ? appearance.BackColor : Color.Empty;
            }
            finally { syncing = wasSyncing; }
        }

        internal void AfterCheck(TreeListNode node) { AfterCheckNode?.Invoke(this, new NodeEventArgs(node)); }

        /// <summary>Styles every node again.</summary>
        public override void Refresh()
        {
            foreach (var node in AllNodes(Nodes).Where(n => n.View != null)) node.UpdateView();
            base.Refresh();
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (syncing) return;
            var node = e.Node?.Tag as TreeListNode;
            var before = new BeforeFocusNodeEventArgs(focused, node);
            BeforeFocusNode?.Invoke(this, before);
            e.Cancel = !before.CanFocus;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (!syncing && e.Node?.Tag is TreeListNode node) SetFocus(node);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (!(e.Node.Tag is TreeListNode node)) return;
            node.SetExpanded(true);
            if (syncing) return;
            BeforeExpand?.Invoke(this, new BeforeExpandEventArgs(node));
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null && node.Nodes.Count > 0)
            {
                syncing = true;
                e.Node.Nodes.Clear();
                e.Node.Nodes.AddRange(node.Nodes.Where(n => n.Visible).Select(MakeView).ToArray());
                syncing = false;
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            (e.Node.Tag as TreeListNode)?.SetExpanded(false);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!syncing && e.Node.Tag is TreeListNode node) node.Checked = e.Node.Checked;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!((e.Item as TreeNode)?.Tag is TreeListNode node)) return;
            var args = new BeforeDragNodeEventArgs(node);
            BeforeDragNode?.Invoke(this, args);
            if (args.CanDrag) DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
        }

        /// <summary>Enter opens the focused node's text for editing when column 0 allows editing.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && !e.Handled && Columns.Count > 0 && Columns[DisplayColumn].OptionsColumn.AllowEdit && focused?.View != null)
            {
                LabelEdit = true;
                focused.View.BeginEdit();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The key up of the Enter that ends a label edit comes after the edit's end, as with
        /// DevExpress's editor, which closes on the key down (Mono's edit lets it through first).
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (LabelEdit) keyUpInEdit = e;
            else base.OnKeyUp(e);
        }

        private KeyEventArgs keyUpInEdit;

        /// <summary>A finished edit stores the text in the node and raises ValidateNode.</summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            LabelEdit = false;
            if (!(e.Node.Tag is TreeListNode node)) return;
            if (e.Label != null) node.SetValue(DisplayColumn, e.Label);
            // Valid is never read after the handlers run: the new text is kept and focus can leave
            // even when a handler sets it false, unlike DevExpress, where an invalid node keeps
            // the focus.
            var args = new ValidateNodeEventArgs(node);
            ValidateNode?.Invoke(this, args);
            e.CancelEdit = true;
            node.UpdateView();
            if (keyUpInEdit != null) base.OnKeyUp(keyUpInEdit);
            keyUpInEdit = null;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its column values, Tag, children and state.</summary>
    public class TreeListNode
    {
        private object[] values;
        private bool isChecked, visible = true, expanded, hasChildren;
        private int stateImageIndex = -1;
        internal TreeNode View;

        internal TreeListNode(TreeList tree, int id, object[] values)
        {
            TreeList = tree;
            Id = id;
            this.values = values;
            Nodes = new TreeListNodes(tree, this);
        }

        public TreeList TreeList { get; }
        public int Id { get; }
        public object Tag { get; set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        internal int ImageIndex = -1, SelectImageIndex = -1;

        public object GetValue(int columnIndex) { return columnIndex >= 0 && columnIndex < values.Length ? values[columnIndex] : null; }

        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex >= values.Length) Array.Resize(ref values, columnIndex + 1);
            values[columnIndex] = value;
            UpdateView();
        }

        public object this[int columnIndex] { get { return GetValue(columnIndex); } set { SetValue(columnIndex, value); } }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateView();
                TreeList.AfterCheck(this);
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (!value) TreeList.OnHidden(this);
                TreeList.Rebuild();
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (View == null) { expanded = value; return; }
                if (value) View.Expand(); else View.Collapse();
            }
        }

        internal void SetExpanded(bool value) { expanded = value; }

        /// <summary>Shows an expand button before the children are loaded (BeforeExpand loads them).</summary>
        public bool HasChildren
        {
            get { return hasChildren || Nodes.Count > 0; }
            set
            {
                hasChildren = value;
                if (View != null && value && View.Nodes.Count == 0) View.Nodes.Add(new TreeNode());
            }
        }

        public bool Selected
        {
            get { return TreeList.Selection.Nodes.Contains(this); }
            set { if (value) TreeList.Selection.Add(this); else TreeList.Selection.Nodes.Remove(this); }
        }

        public bool Focused { get { return TreeList.FocusedNode == this; } }

        public int StateImageIndex { get { return stateImageIndex; } set { stateImageIndex = value; UpdateView(); } }
        internal void SetStateImage(int index) { stateImageIndex = index; }

        internal void UpdateView() { if (View != null) TreeList.UpdateView(this, View); }
    }

    /// <summary>The child nodes of a node, or the tree's top nodes.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeList tree;
        private readonly TreeListNode parent;

        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; this.parent = parent; }

        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }

        public void Clear()
        {
            nodes.Clear();
            tree.Rebuild();
        }

        internal void Add(TreeListNode node) { Insert(nodes.Count, node); }
        internal void Insert(int index, TreeListNode node) { node.ParentNode = parent; nodes.Insert(index, node); }
        internal void Remove(TreeListNode node) { nodes.Remove(node); }

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>Work done on each node by TreeList.NodesIterator.DoOperation.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        private int visibleIndex = -1;
        private string caption;

        public string Name { get; set; }
        public string FieldName { get; set; }
        /// <summary>
        /// MinWidth and Width are only stored; no column cells are drawn, so they change nothing,
        /// unlike DevExpress, where they size the column.
        /// </summary>
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        internal TreeList TreeList { get; set; }

        /// <summary>The column's place in the tree's Columns, which is the index of its node values.</summary>
        public int AbsoluteIndex { get { return TreeList != null ? TreeList.Columns.IndexOf(this) : -1; } }

        public string Caption { get { return caption ?? FieldName; } set { caption = value; } }
        public bool Visible { get { return visibleIndex >= 0; } set { visibleIndex = value ? Math.Max(visibleIndex, 0) : -1; TreeList?.Refresh(); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; TreeList?.Refresh(); } }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        private readonly TreeList tree;

        internal TreeListColumnCollection(TreeList tree) { this.tree = tree; }

        public int Count { get { return columns.Count; } }
        public TreeListColumn this[int index] { get { return columns[index]; } }
        public int IndexOf(TreeListColumn column) { return columns.IndexOf(column); }

        public void AddRange(TreeListColumn[] items)
        {
            foreach (var column in items) { columns.Add(column); column.TreeList = tree; }
        }

        public IEnumerator<TreeListColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
