// Stand-in for the DevExpress WinForms suite: grid views. A view shows the rows of its grid
// control's data source, filtered (ActiveFilterString, column filters, FindFilterText) and sorted
// (SortInfo, column SortOrder, a click on a column header). A row handle is the row's position in
// that filtered and sorted order (0, 1, ...); GetDataSourceRowIndex gives its index in the data
// source list and GetRowHandle the way back. Focus and selection are kept per data row, so they
// survive re-sorting; FocusedRowHandle, SelectRow, SelectRange and ClearSelection set them from
// code as a click does. GridView and CardView show the rows in a DataGridView, LayoutView shows
// the focused row's fields as a card of editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ScrollVisibility { Never, Always, Auto }
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText) { Column = column; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    /// <summary>
    /// Carries only a handle, a column and an appearance, with no graphics surface, bounds or
    /// Handled flag as DevExpress's draw args have. Cell is a fresh GridCellInfo whose
    /// CellButtonRect stays empty, not the info of a cell being drawn.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object Cell { get; } = new GridCellInfo();
    }

    /// <summary>For drawing a group row; the views here do not group, so no group row is drawn.</summary>
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(object info) { Info = info; }
        public object Info { get; }
    }

    /// <summary>
    /// Empty in this stub, unlike DevExpress's RowObjectEventArgs, which gives the row's handle and
    /// row object, so a RowUpdated handler here cannot tell from its arguments which row was
    /// updated.
    /// </summary>
    public class RowObjectEventArgs : EventArgs { }

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(object row) { Row = row; }
        public object Row { get; }
        public bool Valid { get; set; } = true;
    }

    /// <summary>
    /// None of these options is read here: SaveLayoutToXml and RestoreLayoutFromXml write and read
    /// the same fields whatever they are set to. DevExpress uses OptionsLayout to choose what a
    /// saved layout holds and how restored columns are merged with the view's own.
    /// </summary>
    public class OptionsLayoutGrid
    {
        public OptionsLayoutColumn Columns { get; } = new OptionsLayoutColumn();
    }

    public class OptionsLayoutColumn
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreLayout { get; set; } = true;
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { (this as ColumnView)?.OnColumnsChanged(); }
    }

    /// <summary>What grid, card and layout views share: rows, handles, columns, focus, selection, filter, sort and editing.</summary>
    public abstract class ColumnView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal const int NewItemRowHandle = int.MinValue + 1;

        private readonly List<GridColumn> sortColumns = new List<GridColumn>();
        private List<int> rows;
        private PropertyDescriptorCollection properties;
        private IList propertiesList;
        private Dictionary<object, int> handles;
        private object focused;
        private readonly HashSet<object> selected = new HashSet<object>();
        private string activeFilter = "", findFilterText = "";
        private int dataUpdating;
        private int pendingNew = -1;
        private GridColumn focusedColumn;
        private object editingValue;
        private bool editing;
        private bool posting;
        private bool rowModified;
        protected bool Syncing;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowObjectEventHandler RowUpdated;
        public event ValidateRowEventHandler ValidateRow;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler DataSourceChanged;

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }

        /// <summary>The data source's rows as a list (a DataTable's DefaultView, for one).</summary>
        public object DataSource { get { return List; } }

        internal IList List { get { return GridControl?.List; } }

        internal bool AutoPopulate = true;
        internal bool MultiSelect;
        internal bool Editable = true;

        // ---- rows and handles ----

        private List<int> Rows
        {
            get
            {
                if (rows == null)
                {
                    rows = BuildRows();
                    handles = new Dictionary<object, int>();
                    for (int h = 0; h < rows.Count; h++) handles[Key(rows[h])] = h;
                }
                return rows;
            }
        }

        /// <summary>What stays the same for a data row while the list changes: a table's DataRow, else the row object.</summary>
        private object Key(int listIndex)
        {
            var item = List[listIndex];
            return (item as DataRowView)?.Row ?? item;
        }

        private int HandleOf(object key)
        {
            var rowList = Rows;
            return key != null && handles.TryGetValue(key, out var handle) ? handle : InvalidRowHandle;
        }

        private List<int> BuildRows()
        {
            var list = List;
            if (list == null) return new List<int>();
            if (AutoPopulate && Columns.Count == 0) Populate();
            var all = Enumerable.Range(0, list.Count).ToList();
            var filters = new[] { activeFilter }.Concat(Columns.Where(c => c.FilterInfo != null).Select(c => c.FilterInfo.FilterString))
                .Where(f => !string.IsNullOrWhiteSpace(f)).Select(Criteria.Parse).ToList();
            var find = findFilterText.Trim();
            var result = all.Where(i => filters.All(f => f(field => FieldValue(i, field)))
                && (find.Length == 0 || VisibleColumns.Any(c => DisplayText(i, c).IndexOf(find, StringComparison.OrdinalIgnoreCase) >= 0))).ToList();
            if (sortColumns.Count > 0)
            {
                var keys = result.ToDictionary(i => i, i => sortColumns.Select(c => ListValue(i, c)).ToArray());
                result.Sort((a, b) =>
                {
                    for (int k = 0; k < sortColumns.Count; k++)
                    {
                        int c = Criteria.Compare(keys[a][k], keys[b][k]);
                        if (c != 0) return sortColumns[k].SortOrder == ColumnSortOrder.Descending ? -c : c;
                    }
                    return a.CompareTo(b);
                });
            }
            return result;
        }

        /// <summary>Makes a column for each field of the rows when the view has none.</summary>
        private void Populate()
        {
            var props = Properties;
            if (props == null || props.Count == 0) return;
            int index = 0;
            foreach (PropertyDescriptor p in props)
                if (!typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(byte[]))
                    Columns.Add(new GridColumn { FieldName = p.Name, Name = "col" + p.Name, Caption = p.DisplayName, VisibleIndex = index++ });
        }

        private PropertyDescriptorCollection Properties
        {
            get
            {
                var list = List;
                if (list == null) return null;
                if (properties == null || propertiesList != list)
                {
                    properties = ListBindingHelper.GetListItemProperties(list);
                    propertiesList = list;
                }
                return properties;
            }
        }

        public int RowCount { get { return Rows.Count; } }
        public int DataRowCount { get { return Rows.Count; } }

        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? Rows[rowHandle] : -1; }

        public int GetRowHandle(int dataSourceIndex)
        {
            int handle = Rows.IndexOf(dataSourceIndex);
            return handle >= 0 ? handle : InvalidRowHandle;
        }

        public int GetVisibleRowHandle(int visibleIndex) { return IsValidRowHandle(visibleIndex) ? visibleIndex : InvalidRowHandle; }
        public int GetVisibleIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < Rows.Count; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == NewItemRowHandle; }
        public bool IsFirstRow { get { return FocusedRowHandle == 0; } }
        public bool IsLastRow { get { return FocusedRowHandle == Rows.Count - 1; } }

        /// <summary>The data source's row object (a DataRowView for a table) for a handle.</summary>
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? List[Rows[rowHandle]] : null; }
        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column != null && IsValidRowHandle(rowHandle) ? ListValue(Rows[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return IsValidRowHandle(rowHandle) ? FieldValue(Rows[rowHandle], fieldName) : null;
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }

        /// <summary>A column's value in a data source row; an unbound column asks CustomUnboundColumnData.</summary>
        internal object ListValue(int listIndex, GridColumn column)
        {
            if (column.UnboundType == UnboundColumnType.Bound)
                return FieldValue(listIndex, column.FieldName);
            var args = new CustomColumnDataEventArgs(column, listIndex, List[listIndex], null, true);
            CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }

        private object FieldValue(int listIndex, string fieldName)
        {
            var property = Properties?.Find(fieldName, true);
            if (property != null) return property.GetValue(List[listIndex]);
            var column = Columns.ColumnByFieldName(fieldName);
            return column != null && column.UnboundType != UnboundColumnType.Bound ? ListValue(listIndex, column) : null;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            // A value set on the cell whose editor is open (not the editor's own post) shows in
            // that editor: EditingValue is then this value.
            if (editing && !posting && column == focusedColumn && rowHandle == FocusedRowHandle) editingValue = value;
            posting = false;
            if (column == null || !IsValidRowHandle(rowHandle)) return;
            int listIndex = Rows[rowHandle];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, List[listIndex], value, false));
            }
            else
            {
                var property = Properties?.Find(column.FieldName, true);
                if (property == null || property.IsReadOnly) return;
                property.SetValue(List[listIndex], ConvertValue(value, property.PropertyType));
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value); }

        /// <summary>Writes the open editor's value to its cell (SetRowCellValue, CellValueChanged); false, writing nothing, for a value its field cannot take.</summary>
        internal bool PostEditor(int rowHandle, GridColumn column, object value)
        {
            var property = column.UnboundType == UnboundColumnType.Bound ? Properties?.Find(column.FieldName, true) : null;
            try { if (property != null) ConvertValue(value, property.PropertyType); }
            catch (Exception) { return false; }
            posting = true;
            rowModified = true;
            SetRowCellValue(rowHandle, column, value);
            return true;
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || value == DBNull.Value) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? (type == typeof(object) ? value : DBNull.Value) : null;
            if (type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text && target != typeof(string)) return TypeDescriptor.GetConverter(target).ConvertFromString(null, CultureInfo.CurrentCulture, text);
            return target.IsEnum ? Enum.ToObject(target, value) : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        /// <summary>The text a cell shows: the column's format or editor, then CustomColumnDisplayText.</summary>
        internal string DisplayText(int listIndex, GridColumn column)
        {
            var value = ListValue(listIndex, column);
            var text = column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : column.DisplayFormat.Format(value);
            if (CustomColumnDisplayText == null) return text;
            var args = new CustomColumnDisplayTextEventArgs(column, value, text);
            CustomColumnDisplayText(this, args);
            return args.DisplayText;
        }

        // ---- columns, filter and sort ----

        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(OrderedVisibleColumns()); } }
        public GridColumnReadOnlyCollection SortedColumns { get { return new GridColumnReadOnlyCollection(sortColumns); } }

        private IEnumerable<GridColumn> OrderedVisibleColumns()
        {
            return Columns.Where(c => c.Visible).Select((c, i) => new { c, i }).OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c);
        }

        /// <summary>Numbers the visible columns 0, 1, ... in their order; the column just moved takes its place.</summary>
        internal void OnColumnsChanged(GridColumn moved = null)
        {
            var ordered = OrderedVisibleColumns().ToList();
            if (moved != null && moved.Visible)
            {
                int target = Math.Min(moved.VisibleIndex, ordered.Count - 1);
                ordered.Remove(moved);
                ordered.Insert(Math.Max(0, target), moved);
            }
            for (int i = 0; i < ordered.Count; i++) ordered[i].SetVisibleIndex(i);
            LayoutChanged();
        }

        /// <summary>Shows a column's new caption and width without showing the rows again.</summary>
        internal void OnCaptionChanged(GridColumn column)
        {
            if (!IsShown) return;
            foreach (DataGridViewColumn shown in GridControl.Grid.Columns)
                if (shown.Tag == column) { shown.HeaderText = column.Caption; shown.Width = column.Width; }
            foreach (var label in GridControl.Card.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Where(c => c.Tag == column))
                label.Text = column.Caption;
        }

        internal void OnSortChanged(GridColumn column)
        {
            sortColumns.Remove(column);
            if (column.SortOrder != ColumnSortOrder.None) sortColumns.Add(column);
            OnDataChanged();
            LayoutChanged();
        }

        public void ClearSorting()
        {
            foreach (var column in sortColumns) column.SetSortOrder(ColumnSortOrder.None);
            sortColumns.Clear();
            OnDataChanged();
            LayoutChanged();
        }

        internal void OnFilterChanged() { OnDataChanged(); LayoutChanged(); }

        /// <summary>The filter in the criteria language (see the grid's Criteria); empty shows every row.</summary>
        public string ActiveFilterString
        {
            get { return activeFilter; }
            set { activeFilter = value ?? ""; OnFilterChanged(); }
        }

        /// <summary>Text that a visible cell of each shown row must contain.</summary>
        public string FindFilterText
        {
            get { return findFilterText; }
            set { findFilterText = value ?? ""; OnFilterChanged(); }
        }

        /// <summary>Shows the grid control's find panel, holding FindFilterText, for the user to type in.</summary>
        public void ShowFindPanel() { GridControl?.ShowFindPanel(this); }

        // ---- focus and selection ----

        public int FocusedRowHandle
        {
            get { return HandleOf(focused); }
            set { Focus(IsValidRowHandle(value) ? Key(Rows[value]) : null); }
        }

        private void Focus(object key)
        {
            int previous = FocusedRowHandle;
            var before = selected.ToList();
            focused = key;
            selected.Clear();
            if (key != null) selected.Add(key);
            ShowState();
            if (previous != FocusedRowHandle) OnFocusedRowChanged(previous, FocusedRowHandle);
            if (!before.SequenceEqual(selected)) RaiseSelectionChanged();
        }

        protected virtual void OnFocusedRowChanged(int previous, int current)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, current));
            GridControl?.UpdateNavigator();
        }

        private void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); }

        public void MoveFirst() { FocusedRowHandle = 0; }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set { focusedColumn = value; ShowState(); }
        }

        /// <summary>The selected rows' handles in order; without multi-select, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            var keys = MultiSelect ? selected : new HashSet<object>(focused != null ? new[] { focused } : new object[0]);
            return keys.Select(HandleOf).Where(h => h != InvalidRowHandle).OrderBy(h => h).ToArray();
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!MultiSelect) { FocusedRowHandle = rowHandle; return; }
            if (selected.Add(Key(Rows[rowHandle]))) { ShowState(); RaiseSelectionChanged(); }
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            if (!MultiSelect) { FocusedRowHandle = endRowHandle; return; }
            bool changed = false;
            for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++)
                if (IsValidRowHandle(h)) changed |= selected.Add(Key(Rows[h]));
            if (changed) { ShowState(); RaiseSelectionChanged(); }
        }

        public void ClearSelection()
        {
            if (selected.Count == 0) return;
            selected.Clear();
            ShowState();
            RaiseSelectionChanged();
        }

        /// <summary>Takes focus and selection from the screen (a click) and raises the events.</summary>
        internal void SetFromScreen(int focusedHandle, IEnumerable<int> selectedHandles)
        {
            if (Syncing) return;
            int previous = FocusedRowHandle;
            var before = selected.ToList();
            focused = IsValidRowHandle(focusedHandle) ? Key(Rows[focusedHandle]) : null;
            selected.Clear();
            foreach (var h in selectedHandles.Where(IsValidRowHandle)) selected.Add(Key(Rows[h]));
            if (previous != FocusedRowHandle) OnFocusedRowChanged(previous, FocusedRowHandle);
            if (!before.SequenceEqual(selected)) RaiseSelectionChanged();
        }


        // ---- data changes and editing ----

        public void BeginDataUpdate() { dataUpdating++; }

        public void EndDataUpdate()
        {
            if (dataUpdating > 0 && --dataUpdating == 0) RefreshData();
        }

        public void RefreshData()
        {
            OnDataChanged();
            LayoutChanged();
        }

        /// <summary>The rows changed: filter and sort again, keep focus on the same row or else the first.</summary>
        internal void OnDataChanged()
        {
            int previous = rows != null ? HandleOf(focused) : InvalidRowHandle;
            properties = null;
            rows = null;
            if (List == null) { focused = null; selected.Clear(); return; }
            selected.RemoveWhere(k => HandleOf(k) == InvalidRowHandle);
            if (HandleOf(focused) == InvalidRowHandle)
            {
                focused = Rows.Count > 0 ? Key(Rows[0]) : null;
                if (!MultiSelect || selected.Count == 0) { selected.Clear(); if (focused != null) selected.Add(focused); }
                // A view the grid does not show (not its MainView) is not bound to the data, so it
                // raises no focus change for it, as DevExpress's views do.
                if (FocusedRowHandle != previous && dataUpdating == 0 && (GridControl == null || GridControl.MainView == this)) OnFocusedRowChanged(previous, FocusedRowHandle);
            }
        }

        internal void OnDataSourceChanged()
        {
            focused = null;
            selected.Clear();
            OnDataChanged();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Adds a row through the data source's AddNew, focuses it and raises InitNewRow.</summary>
        public void AddNewRow()
        {
            if (!(List is IBindingList list) || !list.AllowNew) return;
            var row = list.AddNew();
            pendingNew = list.IndexOf(row);
            OnDataChanged();
            Focus((row as DataRowView)?.Row ?? row);
            // InitNewRow gets the new row's ordinary handle here, and IsNewItemRow is false for
            // it. In DevExpress the added row is the new item row, and its handle is
            // NewItemRowHandle until the row is ended.
            OnInitNewRow(FocusedRowHandle);
            LayoutChanged();
        }

        internal virtual void OnInitNewRow(int rowHandle) { }

        /// <summary>Ends a pending new row and raises RowUpdated; false when ValidateRow refuses the row.</summary>
        public bool UpdateCurrentRow()
        {
            CloseEditor();
            rowModified = false;
            int handle = FocusedRowHandle;
            var row = GetRow(handle);
            var validate = new ValidateRowEventArgs(row);
            ValidateRow?.Invoke(this, validate);
            if (!validate.Valid) return false;
            if (pendingNew >= 0 && List is ICancelAddNew addNew) addNew.EndNew(pendingNew);
            pendingNew = -1;
            (row as IEditableObject)?.EndEdit();
            RowUpdated?.Invoke(this, new RowObjectEventArgs());
            return true;
        }

        /// <summary>Before the focus leaves a row its editors changed, the row is ended (UpdateCurrentRow); false when refused.</summary>
        internal bool PostModifiedRow()
        {
            CloseEditor();
            return !rowModified || UpdateCurrentRow();
        }

        /// <summary>Drops a pending new row.</summary>
        public void CancelUpdateCurrentRow()
        {
            if (pendingNew >= 0 && List is ICancelAddNew addNew) addNew.CancelNew(pendingNew);
            pendingNew = -1;
            RefreshData();
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            List.RemoveAt(Rows[rowHandle]);
            RefreshData();
        }

        /// <summary>The value the edited cell had when its editor opened (or was set to since); null with no editor open.</summary>
        public object EditingValue { get { return editing ? editingValue : null; } }

        /// <summary>An editor is open (shown and not yet closed).</summary>
        internal bool Editing { get { return editing; } }

        internal void EditorShown(int rowHandle, GridColumn column)
        {
            editing = true;
            focusedColumn = column;
            editingValue = GetRowCellValue(rowHandle, column);
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A value typed in an editor: CellValueChanging, then (when posted) the row is written.</summary>
        internal void EditorValueChanging(int rowHandle, GridColumn column, object value)
        {
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal void EditorHidden()
        {
            if (!editing) return;
            editing = false;
            editingValue = null;
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Posts the open editor's value and closes it.</summary>
        public virtual void CloseEditor() { }

        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }

        internal bool IsReadOnly(GridColumn column)
        {
            return !Editable || column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit || column.RealColumnEdit.ReadOnly || column.UnboundType != UnboundColumnType.Bound && CustomUnboundColumnData == null;
        }

        // ---- showing ----

        internal bool IsShown { get { return GridControl != null && GridControl.MainView == this && !GridControl.Updating && dataUpdating == 0; } }

        /// <summary>Shows the rows again when this view is on screen.</summary>
        internal void LayoutChanged() { if (IsShown) GridControl.ShowView(); }

        internal abstract void Show();

        /// <summary>Shows focus and selection on screen.</summary>
        internal abstract void ShowState();

        internal virtual GridHitInfo HitInfo(Point point) { return new GridHitInfo(point, InvalidRowHandle); }

        public GridHitInfo CalcHitInfo(Point point) { return HitInfo(point); }
        public GridHitInfo CalcHitInfo(int x, int y) { return HitInfo(new Point(x, y)); }

        // ---- layout files and export ----

        /// <summary>Writes the columns' order, width and sorting and the filter to an XML file.</summary>
        public void SaveLayoutToXml(string path)
        {
            // Writes this stub's own small XML, not the layout format DevExpress writes, which
            // holds many more of the view's settings, so layout files do not carry over between
            // the two.
            new XElement("GridLayout", new XAttribute("Filter", activeFilter),
                Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName),
                    new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    new XAttribute("SortOrder", c.SortOrder), new XAttribute("SortIndex", sortColumns.IndexOf(c))))).Save(path);
        }

        /// <summary>Reads a file SaveLayoutToXml wrote; columns it does not name keep their settings.</summary>
        public void RestoreLayoutFromXml(string path)
        {
            // A file in DevExpress's layout format has no Column elements or Filter attribute at
            // its root. Restoring one here changes no column, clears all sorting and empties the
            // filter.
            var root = XElement.Load(path);
            var saved = root.Elements("Column").Select(e => new
            {
                Column = Columns.FirstOrDefault(c => c.Name == (string)e.Attribute("Name") && !string.IsNullOrEmpty(c.Name)) ?? Columns.ColumnByFieldName((string)e.Attribute("FieldName") ?? ""),
                VisibleIndex = (int?)e.Attribute("VisibleIndex") ?? -1,
                Width = (int?)e.Attribute("Width"),
                SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)e.Attribute("SortOrder") ?? "None"),
                SortIndex = (int?)e.Attribute("SortIndex") ?? -1
            }).Where(x => x.Column != null).ToList();
            foreach (var x in saved)
            {
                x.Column.SetVisibleIndex(x.VisibleIndex);
                if (x.Width.HasValue) x.Column.Width = x.Width.Value;
            }
            ClearSorting();
            foreach (var x in saved.Where(s => s.SortIndex >= 0).OrderBy(s => s.SortIndex)) x.Column.SortOrder = x.SortOrder;
            activeFilter = (string)root.Attribute("Filter") ?? "";
            OnDataChanged();
            OnColumnsChanged();
        }

        /// <summary>The visible columns' captions and each shown row's cell texts.</summary>
        internal IEnumerable<string[]> TextRows()
        {
            var columns = OrderedVisibleColumns().ToList();
            yield return columns.Select(c => c.Caption).ToArray();
            foreach (var listIndex in Rows) yield return columns.Select(c => DisplayText(listIndex, c)).ToArray();
        }

        /// <summary>Writes the shown rows as tab-separated text, which spreadsheet programs open.</summary>
        public void ExportToXls(string path)
        {
            // DevExpress's ExportToXls writes an Excel workbook, while this stub writes plain
            // tab-separated text under the given path, whatever its extension.
            File.WriteAllLines(path, TextRows().Select(r => string.Join("\t", r.Select(t => (t ?? "").Replace('\t', ' ').Replace("\r", " ").Replace("\n", " ")))));
        }

        // ---- the DataGridView that grid and card views show rows in ----

        private GridColumn[] shownColumns = new GridColumn[0];

        internal void ShowInGrid(DataGridView grid, bool rowHeaders, bool autoWidth)
        {
            var control = GridControl;
            control.Card.Visible = false;
            grid.Visible = true;
            Hook(grid);
            Syncing = true;
            try
            {
                grid.SuspendLayout();
                grid.Rows.Clear();
                grid.Columns.Clear();
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.MultiSelect = MultiSelect;
                grid.RowHeadersVisible = rowHeaders;
                grid.AutoSizeColumnsMode = autoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                grid.ReadOnly = !Editable;
                shownColumns = OrderedVisibleColumns().ToArray();
                foreach (var column in shownColumns) grid.Columns.Add(MakeColumn(column));
                var list = List;
                if (list != null && shownColumns.Length > 0)
                    foreach (var listIndex in Rows)
                        grid.Rows.Add(shownColumns.Select(c => CellValue(listIndex, c)).ToArray());
                grid.ResumeLayout();
            }
            finally { Syncing = false; }
            ShowState();
        }

        /// <summary>A cell holds the raw value, or for a list editor the text of the value's entry.</summary>
        private object CellValue(int listIndex, GridColumn column)
        {
            var value = ListValue(listIndex, column);
            if (column.ColumnEdit?.Entries() != null) return column.ColumnEdit.GetDisplayText(value);
            return value == DBNull.Value ? null : value;
        }

        private DataGridViewColumn MakeColumn(GridColumn column)
        {
            DataGridViewColumn result;
            var edit = column.ColumnEdit;
            var entries = edit?.Entries();
            if (edit is RepositoryItemCheckEdit || edit == null && Properties?.Find(column.FieldName, true)?.PropertyType == typeof(bool))
                result = new DataGridViewCheckBoxColumn();
            else if (entries != null)
            {
                var combo = new DataGridViewComboBoxColumn { FlatStyle = FlatStyle.Flat };
                combo.Items.AddRange(entries.Select(e => (object)e.Value).Distinct().ToArray());
                result = combo;
            }
            else
                result = new DataGridViewTextBoxColumn();
            result.Tag = column;
            result.Name = column.Name ?? column.FieldName;
            result.HeaderText = column.Caption;
            result.Width = column.Width;
            if (column.MinWidth > 0) result.MinimumWidth = column.MinWidth;
            result.ReadOnly = IsReadOnly(column);
            result.SortMode = DataGridViewColumnSortMode.Programmatic;
            result.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            result.HeaderCell.ContextMenuStrip = ColumnMenu();
            Apply(column.AppearanceCell, result.DefaultCellStyle);
            Apply(column.AppearanceHeader, result.HeaderCell.Style);
            return result;
        }

        private static void Apply(AppearanceObject appearance, DataGridViewCellStyle style)
        {
            if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
            if (appearance.HasFont) style.Font = appearance.Font;
        }

        private DataGridView hooked;

        private void Hook(DataGridView grid)
        {
            if (hooked == grid) return;
            hooked = grid;
            // The DataGridView picks a current row by itself when shown; only the user's choice counts.
            grid.HandleCreated += (s, e) => grid.BeginInvoke((Action)(() => { if (IsShown) ShowState(); }));
            // The user's choice: a change made in the grid while it has the keyboard, or the row clicked.
            Action chosen = () =>
            {
                if (Syncing || !IsShown) return;
                SetFromScreen(grid.CurrentCell != null ? grid.CurrentCell.RowIndex : -1, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
                if (grid.CurrentCell != null) focusedColumn = (GridColumn)grid.Columns[grid.CurrentCell.ColumnIndex].Tag;
            };
            grid.SelectionChanged += (s, e) => { if (grid.ContainsFocus) chosen(); };
            grid.CellMouseClick += (s, e) => chosen();
            grid.CellFormatting += (s, e) =>
            {
                if (!IsShown || e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Rows.Count) return;
                var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
                if (grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
                {
                    e.Value = DisplayText(Rows[e.RowIndex], column);
                    e.FormattingApplied = true;
                }
                var appearance = new AppearanceObject();
                FormatCell(e.RowIndex, column, appearance);
                Apply(appearance, e.CellStyle);
            };
            grid.CellParsing += (s, e) =>
            {
                var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
                var property = Properties?.Find(column.FieldName, true);
                if (property == null || !(e.Value is string)) return;
                try { e.Value = ConvertValue(e.Value, property.PropertyType); e.ParsingApplied = true; }
                catch (Exception) { }
            };
            grid.CellBeginEdit += (s, e) => EditorShown(e.RowIndex, (GridColumn)grid.Columns[e.ColumnIndex].Tag);
            grid.CellEndEdit += (s, e) => EditorHidden();
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.IsCurrentCellDirty && !(grid.CurrentCell is DataGridViewTextBoxCell)) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.CellValueChanged += (s, e) =>
            {
                if (Syncing || e.RowIndex < 0 || !IsShown) return;
                var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
                var value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                var entries = column.ColumnEdit?.Entries();
                if (entries != null) value = entries.FirstOrDefault(x => x.Value == (string)value).Key;
                Syncing = true;
                try
                {
                    EditorValueChanging(e.RowIndex, column, value);
                    if (!Equals(GetRowCellValue(e.RowIndex, column), value)) PostEditor(e.RowIndex, column, value);
                }
                finally { Syncing = false; }
            };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.ColumnHeaderMouseClick += (s, e) =>
            {
                var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
                // Mono's DataGridView does not show a header cell's menu by itself.
                if (e.Button == MouseButtons.Right) { MenuColumn = column; grid.Columns[e.ColumnIndex].HeaderCell.ContextMenuStrip?.Show(Cursor.Position); }
                if (!AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False || e.Button != MouseButtons.Left) return;
                var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                if ((Control.ModifierKeys & Keys.Shift) == 0)
                    foreach (var other in sortColumns.Where(c => c != column).ToList()) other.SortOrder = ColumnSortOrder.None;
                column.SortOrder = order;
            };
            grid.ColumnWidthChanged += (s, e) => { if (!Syncing && e.Column.Tag is GridColumn column) column.SetWidth(e.Column.Width); };
            grid.KeyDown += (s, e) => { if (IsShown) RaiseKeyDown(e); };
            grid.DoubleClick += (s, e) => { if (IsShown) RaiseDoubleClick(); };
        }

        internal virtual bool AllowSort { get { return true; } }

        /// <summary>The column whose header was right-clicked last (its menu's column).</summary>
        protected GridColumn MenuColumn;

        /// <summary>The menu of a column header; none but the grid view's.</summary>
        internal virtual ContextMenuStrip ColumnMenu() { return null; }

        /// <summary>Lets the view style one cell (RowStyle, CustomDrawCell on a grid view).</summary>
        internal virtual void FormatCell(int rowHandle, GridColumn column, AppearanceObject appearance) { }

        internal void ShowGridState(DataGridView grid)
        {
            Syncing = true;
            try
            {
                int focused = FocusedRowHandle;
                grid.ClearSelection();
                if (IsValidRowHandle(focused) && focused < grid.Rows.Count && grid.Columns.Count > 0)
                {
                    int column = Math.Max(0, Array.IndexOf(shownColumns, focusedColumn));
                    grid.CurrentCell = grid.Rows[focused].Cells[column];
                }
                foreach (var handle in GetSelectedRows())
                    if (handle < grid.Rows.Count) grid.Rows[handle].Selected = true;
            }
            finally { Syncing = false; }
        }

        internal GridHitInfo GridHit(DataGridView grid, Point point)
        {
            var p = grid.PointToClient(GridControl.PointToScreen(point));
            var hit = grid.HitTest(p.X, p.Y);
            return new GridHitInfo(point, hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader ? hit.RowIndex : InvalidRowHandle);
        }

        internal void CloseGridEditor(DataGridView grid)
        {
            if (grid.IsCurrentCellInEditMode) grid.EndEdit();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public delegate void GridMenuItemClickEventHandler(object sender, GridMenuItemClickEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    /// <summary>A click in a view's menu (the grid view's column header menu).</summary>
    public class GridMenuItemClickEventArgs : EventArgs
    {
        public GridMenuItemClickEventArgs(GridMenuType menuType, DevExpress.Utils.Menu.DXMenuItem item) { MenuType = menuType; DXMenuItem = item; }
        public GridMenuType MenuType { get; }
        public DevExpress.Utils.Menu.DXMenuItem DXMenuItem { get; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Only ColumnAutoWidth, ShowIndicator and ShowVerticalLines change what is shown; the other
    /// options are only stored. No group panel, filter panel, preview, even-row colour, automatic
    /// row height or new item row appears, as they would in DevExpress.
    /// </summary>
    public class GridOptionsView
    {
        private readonly ColumnView view;
        private bool columnAutoWidth = true, showIndicator = true;
        private DefaultBoolean showVerticalLines = DefaultBoolean.Default;
        internal GridOptionsView(ColumnView view) { this.view = view; }

        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; view.LayoutChanged(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; view.LayoutChanged(); } }
        public DefaultBoolean ShowVerticalLines { get { return showVerticalLines; } set { showVerticalLines = value; view.LayoutChanged(); } }
        public bool ShowGroupPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowPreview { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool ShowDateTimeGroupIntervalItems { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; }
    }

    public class GridOptionsSelection
    {
        private readonly ColumnView view;
        internal GridOptionsSelection(ColumnView view) { this.view = view; }

        public bool MultiSelect { get { return view.MultiSelect; } set { view.MultiSelect = value; view.LayoutChanged(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; }
    }

    public class GridOptionsBehavior
    {
        private readonly ColumnView view;
        internal GridOptionsBehavior(ColumnView view) { this.view = view; }

        public bool Editable { get { return view.Editable; } set { view.Editable = value; view.LayoutChanged(); } }
        public bool ReadOnly { get { return !view.Editable; } set { Editable = !value; } }
        public bool AutoPopulateColumns { get { return view.AutoPopulate; } set { view.AutoPopulate = value; } }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool KeepGroupExpandedOnSorting { get; set; }
    }

    public class GridOptionsFilter { public bool AllowMRUFilterList { get; set; } }
    public class GridOptionsPrint { public bool ExpandAllDetails { get; set; } }

    /// <summary>Rows in a table: one DataGridView row per row handle, one column per visible column.</summary>
    public class GridView : ColumnView
    {
        public GridView()
        {
            OptionsView = new GridOptionsView(this);
            OptionsSelection = new GridOptionsSelection(this);
            OptionsBehavior = new GridOptionsBehavior(this);
        }

        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event InitNewRowEventHandler InitNewRow;
        public event GridMenuItemClickEventHandler GridMenuItemClick;

        public GridOptionsView OptionsView { get; }
        public GridOptionsSelection OptionsSelection { get; }
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public object Images { get; set; }

        internal override bool AllowSort { get { return OptionsCustomization.AllowSort; } }

        private ContextMenuStrip columnMenu;

        /// <summary>
        /// A column header's menu: Clear Sorting, unless a GridMenuItemClick handler handles the
        /// click; with AllowFilter, Clear Filter and the column's values, each once, choosing one
        /// filtering the rows to that value (ActiveFilterString).
        /// </summary>
        internal override ContextMenuStrip ColumnMenu()
        {
            // DevExpress's column menu also offers sorting in either direction, grouping by the
            // column, the column chooser and best fit, while this menu has only the items built
            // below.
            if (!OptionsMenu.EnableColumnMenu) return null;
            if (columnMenu != null) return columnMenu;
            columnMenu = new ContextMenuStrip();
            columnMenu.Items.Add("Clear Sorting", null, (s, e) =>
            {
                var args = new GridMenuItemClickEventArgs(GridMenuType.Column, new DevExpress.Utils.Menu.DXMenuItem { Tag = "MenuColumnClearSorting" });
                GridMenuItemClick?.Invoke(this, args);
                if (!args.Handled) ClearSorting();
            });
            if (!OptionsCustomization.AllowFilter) return columnMenu;
            columnMenu.Items.Add("Clear Filter", null, (s, e) => ActiveFilterString = "");
            columnMenu.Items.Add(new ToolStripSeparator());
            columnMenu.Opening += (s, e) =>
            {
                var column = MenuColumn;
                while (columnMenu.Items.Count > 3) columnMenu.Items.RemoveAt(3);
                foreach (var value in Enumerable.Range(0, List?.Count ?? 0).GroupBy(i => ListValue(i, column)).Where(g => !Criteria.IsNull(g.Key)).OrderBy(g => g.Key, Comparer<object>.Create(Criteria.Compare)))
                    columnMenu.Items.Add(DisplayText(value.First(), column), null, (s2, e2) => ActiveFilterString = "[" + column.FieldName + "] = " + Criteria.Literal(value.Key));
            };
            return columnMenu;
        }

        internal override void Show()
        {
            var grid = GridControl.Grid;
            ShowInGrid(grid, OptionsView.ShowIndicator, OptionsView.ColumnAutoWidth);
            grid.CellBorderStyle = OptionsView.ShowVerticalLines != DefaultBoolean.False ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
        }

        internal override void ShowState() { if (IsShown) ShowGridState(GridControl.Grid); }

        internal override GridHitInfo HitInfo(Point point) { return IsShown ? GridHit(GridControl.Grid, point) : base.HitInfo(point); }

        public override void CloseEditor() { if (IsShown) CloseGridEditor(GridControl.Grid); }

        internal override void OnInitNewRow(int rowHandle) { InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle)); }

        internal override void FormatCell(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            // RowStyle is raised here once for each cell as it is formatted, not once per row as
            // in DevExpress, and each raise gets a fresh appearance. CustomDrawCell can only
            // change that appearance, because its handler gets nothing to draw on.
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, appearance));
            CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(rowHandle, column, appearance));
        }

        /// <summary>Detail views are not shown, so a row has no detail rows.</summary>
        public bool IsMasterRowEmpty(int rowHandle) { return true; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Has only a point and a row handle. DevExpress's GridHitInfo also tells which column and
    /// which kind of element was hit (HitTest, InColumn and the like).
    /// </summary>
    public class GridHitInfo
    {
        public GridHitInfo(Point hitPoint, int rowHandle) { HitPoint = hitPoint; RowHandle = rowHandle; }
        public Point HitPoint { get; }
        public int RowHandle { get; }
        public bool InRow { get { return RowHandle != Base.ColumnView.InvalidRowHandle; } }
    }

    public class GridCellInfo
    {
        public Rectangle CellButtonRect { get; set; }
    }

    public class GridGroupRowInfo
    {
        public string GroupText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    using DevExpress.XtraGrid.Views.Base;

    public class CardOptionsBehavior
    {
        public bool AllowExpandCollapse { get; set; }
        public bool AutoHorzWidth { get; set; }
        public bool FieldAutoHeight { get; set; }
    }

    public class CardOptionsView
    {
        public GridAnimationType AnimationType { get; set; }
        public bool ShowCardExpandButton { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowHorzScrollBar { get; set; }
        public bool ShowLines { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
    }

    public class CardViewAppearances
    {
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject CardCaption { get; } = new AppearanceObject();
    }

    /// <summary>Cards of records; each card (record) shows as a row of the grid.</summary>
    public class CardView : ColumnView
    {
        /// <summary>
        /// The card options, appearances, sizes and counts below are only stored. The rows show as
        /// ordinary grid rows, where DevExpress lays out cards from these settings.
        /// </summary>
        public CardOptionsBehavior OptionsBehavior { get; } = new CardOptionsBehavior();
        public CardOptionsView OptionsView { get; } = new CardOptionsView();
        public CardViewAppearances Appearance { get; } = new CardViewAppearances();
        public BorderStyles BorderStyle { get; set; }
        public int CardWidth { get; set; }
        public int FocusedCardTopFieldIndex { get; set; }
        public int MaximumCardColumns { get; set; }
        public int MaximumCardRows { get; set; }
        public string PaintStyleName { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }

        public string GetCardCaption(int rowHandle) { return "Record " + (rowHandle + 1); }

        internal override void Show() { ShowInGrid(GridControl.Grid, true, true); }
        internal override void ShowState() { if (IsShown) ShowGridState(GridControl.Grid); }
        internal override GridHitInfo HitInfo(Point point) { return IsShown ? GridHit(GridControl.Grid, point) : base.HitInfo(point); }
        public override void CloseEditor() { if (IsShown) CloseGridEditor(GridControl.Grid); }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public delegate void LayoutViewVisibleRecordIndexChangedEventHandler(object sender, LayoutViewVisibleRecordIndexChangedEventArgs e);

    /// <summary>
    /// Empty here, where DevExpress's arguments give the previous and the new visible record index.
    /// </summary>
    public class LayoutViewVisibleRecordIndexChangedEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Layout.Events;

    /// <summary>
    /// One record at a time: a card with a caption and an editor (from the column's editor) for each
    /// visible column of the focused row. Focusing an editor shows it (EditingValue is the cell's
    /// value then); a change raises CellValueChanging; leaving it posts the value (SetRowCellValue,
    /// CellValueChanged) and hides it. The grid's navigator moves between records.
    /// </summary>
    public class LayoutView : ColumnView
    {
        private readonly Dictionary<GridColumn, Control> editors = new Dictionary<GridColumn, Control>();
        private GridColumn[] cardColumns = new GridColumn[0];

        public event LayoutViewVisibleRecordIndexChangedEventHandler VisibleRecordIndexChanged;

        /// <summary>The record shown, which is the focused row.</summary>
        public int VisibleRecordIndex
        {
            get { return FocusedRowHandle; }
            set { FocusedRowHandle = value; }
        }

        protected override void OnFocusedRowChanged(int previous, int current)
        {
            base.OnFocusedRowChanged(previous, current);
            VisibleRecordIndexChanged?.Invoke(this, new LayoutViewVisibleRecordIndexChangedEventArgs());
        }

        internal override void Show()
        {
            var card = GridControl.Card;
            GridControl.Grid.Visible = false;
            card.Visible = true;
            var columns = VisibleColumns.ToArray();
            if (!columns.SequenceEqual(cardColumns) || card.Controls.Count == 0)
            {
                cardColumns = columns;
                card.SuspendLayout();
                foreach (Control old in card.Controls.Cast<Control>().ToList()) old.Dispose();
                card.Controls.Clear();
                editors.Clear();
                var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6) };
                table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                foreach (var column in columns)
                {
                    var editor = column.RealColumnEdit.CreateEditor();
                    editor.Dock = DockStyle.Fill;
                    Wire(column, editor);
                    editors[column] = editor;
                    table.Controls.Add(new Label { Text = column.Caption, AutoSize = true, Anchor = AnchorStyles.Left, Tag = column });
                    table.Controls.Add(editor);
                }
                card.Controls.Add(table);
                card.ResumeLayout();
            }
            ShowState();
        }

        private void Wire(GridColumn column, Control editor)
        {
            editor.Enter += (s, e) => { if (!Syncing) EditorShown(FocusedRowHandle, column); };
            column.RealColumnEdit.EditValueChanged += (s, e) =>
            {
                if (s != editor || Syncing) return;
                // Typing in the focused editor after its value was posted (the navigator moved on) opens it again.
                if (!Editing && editor.ContainsFocus) EditorShown(FocusedRowHandle, column);
                EditorValueChanging(FocusedRowHandle, column, ((IEdit)editor).EditValue);
            };
            editor.Leave += (s, e) =>
            {
                if (Syncing) return;
                var value = ((IEdit)editor).EditValue;
                if (!Equals(Convert.ToString(GetFocusedRowCellValue(column)), Convert.ToString(value)) && !PostEditor(FocusedRowHandle, column, value)) return;
                EditorHidden();
            };
        }

        /// <summary>Fills the editors with the focused row's values.</summary>
        internal override void ShowState()
        {
            if (!IsShown) return;
            Syncing = true;
            try
            {
                int handle = FocusedRowHandle;
                foreach (var pair in editors)
                {
                    if (Editing && (pair.Value.Focused || pair.Value.ContainsFocus)) continue;
                    var value = GetRowCellValue(handle, pair.Key);
                    var edit = (IEdit)pair.Value;
                    var item = edit.Item;
                    item.Silent++;
                    try
                    {
                        edit.EditValue = value == DBNull.Value ? null : value;
                        pair.Value.Enabled = IsValidRowHandle(handle) && !IsReadOnly(pair.Key);
                    }
                    catch (Exception) { }
                    finally { item.Silent--; }
                }
            }
            finally { Syncing = false; }
            GridControl.UpdateNavigator();
        }

        internal override GridHitInfo HitInfo(Point point)
        {
            return IsShown && GridControl.Card.Bounds.Contains(point) ? new GridHitInfo(point, FocusedRowHandle) : base.HitInfo(point);
        }

        /// <summary>Posts the focused editor's value.</summary>
        public override void CloseEditor()
        {
            foreach (var pair in editors.Where(p => p.Value.ContainsFocus))
            {
                var value = ((IEdit)pair.Value).EditValue;
                if (!Equals(Convert.ToString(GetFocusedRowCellValue(pair.Key)), Convert.ToString(value)) && !PostEditor(FocusedRowHandle, pair.Key, value)) return;
            }
            EditorHidden();
        }
    }
}

