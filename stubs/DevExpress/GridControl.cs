// Stand-in for the DevExpress WinForms suite: the grid control, its columns and the filter
// criteria. The control hosts a DataGridView for grid and card views, a panel for the layout
// view's card of the focused record, with UseEmbeddedNavigator a record navigator, and the find
// panel (ShowFindPanel), whose text filters the view's rows (FindFilterText).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Turns a data source and filter text into shown rows. GridControl keeps a count of open
    /// updates, and changes to the bound list show the main view again only once that count falls
    /// to zero. Mouse, key and drag events of the inner grid and card panel are raised on the
    /// control itself, with mouse points moved into its own coordinates. Criteria parses a filter
    /// string once into nested functions that test one row at a time. Columns tell their view when
    /// caption, width, visibility, sort or filter change.
    /// </summary>
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>Shows the rows of DataSource through its MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, Visible = false };
        internal readonly Panel Card = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Visible = false };
        private readonly ControlNavigator navigator = new ControlNavigator();
        private readonly ToolStripLabel position = new ToolStripLabel();
        private readonly Panel findPanel = new Panel { Dock = DockStyle.Top, Height = 26, Visible = false };
        private readonly TextBox findBox = new TextBox { Dock = DockStyle.Fill };
        private object dataSource;
        private IBindingList boundList;
        private BaseView mainView;
        private bool useNavigator;
        private int updating;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            Controls.Add(Grid);
            Controls.Add(Card);
            Controls.Add(navigator);
            var close = new Button { Text = "Close", Dock = DockStyle.Right };
            findPanel.Controls.AddRange(new Control[] { findBox, close, new Label { Text = "Find", Dock = DockStyle.Left, AutoSize = true } });
            Controls.Add(findPanel);
            // The find text filters the view on every keystroke here, whereas DevExpress by
            // default waits a short delay after typing before it applies the text.
            findBox.TextChanged += (s, e) => { if (mainView is ColumnView view) view.FindFilterText = findBox.Text; };
            // Closing the panel clears its text, as DevExpress does by default.
            close.Click += (s, e) => { findBox.Text = ""; findPanel.Visible = false; };
            // This navigator has only first, previous, next and last buttons; the DevExpress
            // navigator also has page, append, remove, edit, end edit and cancel buttons.
            navigator.Items.Add("|<", null, (s, e) => Move(v => 0));
            navigator.Items.Add("<", null, (s, e) => Move(v => v.FocusedRowHandle - 1));
            navigator.Items.Add(position);
            navigator.Items.Add(">", null, (s, e) => Move(v => v.FocusedRowHandle + 1));
            navigator.Items.Add(">|", null, (s, e) => Move(v => v.RowCount - 1));
            foreach (Control child in new Control[] { Grid, Card })
            {
                child.MouseDown += (s, e) => OnMouseDown(Translate(child, e));
                child.MouseUp += (s, e) => OnMouseUp(Translate(child, e));
                child.MouseMove += (s, e) => OnMouseMove(Translate(child, e));
                child.DoubleClick += (s, e) => OnDoubleClick(e);
                child.KeyDown += (s, e) => OnKeyDown(e);
                child.DragEnter += (s, e) => OnDragEnter(e);
                child.DragOver += (s, e) => OnDragOver(e);
                child.DragDrop += (s, e) => OnDragDrop(e);
            }
        }

        private MouseEventArgs Translate(Control child, MouseEventArgs e)
        {
            var p = PointToClient(child.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        private void Move(Func<ColumnView, int> handle)
        {
            if (mainView is ColumnView view && view.RowCount > 0 && view.PostModifiedRow())
                view.FocusedRowHandle = Math.Max(0, Math.Min(view.RowCount - 1, handle(view)));
        }

        internal void ShowFindPanel(ColumnView view)
        {
            findBox.Text = view.FindFilterText;
            findPanel.Visible = true;
            findBox.Focus();
        }

        public ControlNavigator EmbeddedNavigator { get { return navigator; } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; }
        /// <summary>
        /// Always true in this stub; in DevExpress it depends on whether the printing library is
        /// available.
        /// </summary>
        public bool IsPrintingAvailable { get { return true; } }
        public BaseView DefaultView { get { return mainView; } }
        /// <summary>
        /// Always the main view here, while in DevExpress it can be a detail view that holds focus.
        /// </summary>
        public BaseView FocusedView { get { return mainView; } }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = Grid.AllowDrop = Card.AllowDrop = value; }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value == null) return;
                value.GridControl = this;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                ShowView();
            }
        }

        /// <summary>A DataTable, DataView, binding source or list; the views show its rows.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null) boundList.ListChanged -= OnListChanged;
                dataSource = value;
                boundList = List as IBindingList;
                if (boundList != null) boundList.ListChanged += OnListChanged;
                foreach (var view in ViewCollection.OfType<ColumnView>()) view.OnDataSourceChanged();
                ShowView();
            }
        }

        public bool UseEmbeddedNavigator
        {
            get { return useNavigator; }
            set { useNavigator = value; UpdateNavigator(); }
        }

        /// <summary>The rows the data source holds, in list order.</summary>
        internal IList List { get { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; } }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            foreach (var view in ViewCollection.OfType<ColumnView>()) view.OnDataChanged();
            if (updating == 0) ShowView();
        }

        public void BeginUpdate() { updating++; }

        public void EndUpdate()
        {
            if (updating > 0 && --updating == 0)
            {
                foreach (var view in ViewCollection.OfType<ColumnView>()) view.OnDataChanged();
                ShowView();
            }
        }

        public void RefreshDataSource()
        {
            foreach (var view in ViewCollection.OfType<ColumnView>()) view.OnDataChanged();
            ShowView();
        }

        internal bool Updating { get { return updating > 0; } }

        /// <summary>Shows the main view's rows again.</summary>
        internal void ShowView()
        {
            if (updating > 0 || !(mainView is ColumnView view)) return;
            view.Show();
            UpdateNavigator();
        }

        internal void UpdateNavigator()
        {
            var view = mainView as ColumnView;
            navigator.Visible = useNavigator && view != null;
            // The position reads "3 / 10" for the third of ten rows, or "0 / 0" for an empty view;
            // the DevExpress navigator shows "Record 3 of 10" by default.
            if (view != null) position.Text = string.Format("{0} / {1}", view.IsValidRowHandle(view.FocusedRowHandle) ? view.FocusedRowHandle + 1 : 0, view.RowCount);
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
    }

    public class ViewRepositoryCollection : List<BaseView>
    {
        private readonly GridControl grid;
        internal ViewRepositoryCollection(GridControl grid) { this.grid = grid; }

        public new void Add(BaseView view) { base.Add(view); view.GridControl = grid; }
        public void AddRange(BaseView[] views) { foreach (var view in views) if (!Contains(view)) Add(view); }
    }

    /// <summary>
    /// The filter criteria the views take (ActiveFilterString, column filters): [Field] compared with
    /// =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=, [NOT] LIKE (with % and _), [NOT] IN (...), IS [NOT] NULL and BETWEEN (a, b), the
    /// functions Contains, StartsWith, EndsWith and IsNullOrEmpty, joined by AND, OR, NOT and brackets;
    /// values are 'text', numbers, #dates#, True, False and null.
    /// </summary>
    internal sealed class Criteria
    {
        private readonly List<string> tokens = new List<string>();
        private int pos;

        private Criteria(string text)
        {
            foreach (Match m in Regex.Matches(text, @"\s*(\[[^\]]*\]|'(?:[^']|'')*'|#[^#]*#|-?\d+(?:\.\d+)?|<>|<=|>=|!=|==|[=<>(),!]|\w+)"))
                tokens.Add(m.Groups[1].Value);
        }

        /// <summary>A test of one row, given a way to read the row's fields.</summary>
        internal static Func<Func<string, object>, bool> Parse(string text)
        {
            var parser = new Criteria(text ?? "");
            if (parser.tokens.Count == 0) return row => true;
            var expression = parser.Or();
            if (parser.pos < parser.tokens.Count) throw new FormatException("Unexpected '" + parser.tokens[parser.pos] + "' in filter " + text);
            return row => IsTrue(expression(row));
        }

        private string Peek { get { return pos < tokens.Count ? tokens[pos] : ""; } }
        private bool Take(string word) { if (string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase)) { pos++; return true; } return false; }
        private void Expect(string word) { if (!Take(word)) throw new FormatException("Expected '" + word + "' in filter"); }

        private static bool IsTrue(object value) { return value is bool b && b; }

        private Func<Func<string, object>, object> Or()
        {
            var left = And();
            while (Take("OR")) { var l = left; var r = And(); left = row => IsTrue(l(row)) || IsTrue(r(row)); }
            return left;
        }

        private Func<Func<string, object>, object> And()
        {
            var left = Not();
            while (Take("AND")) { var l = left; var r = Not(); left = row => IsTrue(l(row)) && IsTrue(r(row)); }
            return left;
        }

        private Func<Func<string, object>, object> Not()
        {
            if (Take("NOT") || Take("!")) { var inner = Not(); return row => !IsTrue(inner(row)); }
            return Comparison();
        }

        private Func<Func<string, object>, object> Comparison()
        {
            var left = Operand();
            bool negate = Take("NOT");
            if (Take("LIKE"))
            {
                var pattern = Operand();
                return row =>
                {
                    var value = left(row);
                    var like = "^" + Regex.Escape(Convert.ToString(pattern(row))).Replace("%", ".*").Replace("_", ".") + "$";
                    return IsNull(value) ? false : Regex.IsMatch(Convert.ToString(value), like, RegexOptions.IgnoreCase | RegexOptions.Singleline) != negate;
                };
            }
            if (Take("IN"))
            {
                Expect("(");
                var list = new List<Func<Func<string, object>, object>> { Operand() };
                while (Take(",")) list.Add(Operand());
                Expect(")");
                return row => list.Any(item => Compare(left(row), item(row)) == 0) != negate;
            }
            if (negate) throw new FormatException("Expected LIKE or IN after NOT in filter");
            if (Take("IS"))
            {
                bool not = Take("NOT");
                Expect("NULL");
                return row => IsNull(left(row)) != not;
            }
            if (Take("BETWEEN"))
            {
                Expect("(");
                var low = Operand();
                Expect(",");
                var high = Operand();
                Expect(")");
                return row => Compare(left(row), low(row)) >= 0 && Compare(left(row), high(row)) <= 0;
            }
            var op = Peek;
            if (new[] { "=", "==", "<>", "!=", "<", ">", "<=", ">=" }.Contains(op))
            {
                pos++;
                var right = Operand();
                return row =>
                {
                    var a = left(row);
                    var b = right(row);
                    if (IsNull(a) || IsNull(b)) return (op == "<>" || op == "!=") ? IsNull(a) != IsNull(b) : (op == "=" || op == "==") && IsNull(a) && IsNull(b);
                    int c = Compare(a, b);
                    switch (op)
                    {
                        case "<>": case "!=": return c != 0;
                        case "<": return c < 0;
                        case ">": return c > 0;
                        case "<=": return c <= 0;
                        case ">=": return c >= 0;
                        default: return c == 0;
                    }
                };
            }
            return left;
        }

        private Func<Func<string, object>, object> Operand()
        {
            var token = Peek;
            pos++;
            if (token.StartsWith("[")) { var field = token.Substring(1, token.Length - 2); return row => row(field); }
            if (token.StartsWith("'")) { var text = token.Substring(1, token.Length - 2).Replace("''", "'"); return row => text; }
            if (token.StartsWith("#")) { var date = DateTime.Parse(token.Trim('#'), CultureInfo.InvariantCulture); return row => date; }
            if (token == "(") { var inner = Or(); Expect(")"); return inner; }
            if (token.Length > 0 && (char.IsDigit(token[0]) || token[0] == '-'))
            {
                var number = decimal.Parse(token, CultureInfo.InvariantCulture);
                return row => number;
            }
            if (token.Equals("True", StringComparison.OrdinalIgnoreCase)) return row => true;
            if (token.Equals("False", StringComparison.OrdinalIgnoreCase)) return row => false;
            if (token.Equals("null", StringComparison.OrdinalIgnoreCase)) return row => null;
            if (Take("("))
            {
                var args = new List<Func<Func<string, object>, object>>();
                if (!Take(")")) { do args.Add(Or()); while (Take(",")); Expect(")"); }
                return Function(token, args);
            }
            // A bare word that is not True, False, null or a function name followed by a bracket
            // ends parsing with this error, while the DevExpress criteria language reads a bare
            // identifier as a field name, as in Price > 10.
            throw new FormatException("Unexpected '" + token + "' in filter");
        }

        private static Func<Func<string, object>, object> Function(string name, List<Func<Func<string, object>, object>> args)
        {
            Func<Func<string, object>, int, string> text = (row, i) => Convert.ToString(args[i](row)) ?? "";
            // Only these four functions are known here; the DevExpress criteria language has many
            // more, such as Upper, Len or Substring, which throw here.
            switch (name.ToLowerInvariant())
            {
                case "contains": return row => text(row, 0).IndexOf(text(row, 1), StringComparison.OrdinalIgnoreCase) >= 0;
                case "startswith": return row => text(row, 0).StartsWith(text(row, 1), StringComparison.OrdinalIgnoreCase);
                case "endswith": return row => text(row, 0).EndsWith(text(row, 1), StringComparison.OrdinalIgnoreCase);
                case "isnullorempty": return row => text(row, 0).Length == 0;
                default: throw new FormatException("Unknown function " + name + " in filter");
            }
        }

        internal static bool IsNull(object value) { return value == null || value == DBNull.Value; }

        /// <summary>A value in the criteria language: a date between #, a number as it is, else a text in quotes.</summary>
        internal static string Literal(object value)
        {
            if (value is DateTime date) return "#" + date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "#";
            if (IsNumber(value)) return Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
            return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }

        /// <summary>Numbers by value, dates as dates, the rest as text (ignoring case).</summary>
        internal static int Compare(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) == IsNull(b) ? 0 : IsNull(a) ? -1 : 1;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime || b is DateTime)
            {
                try { return Convert.ToDateTime(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDateTime(b, CultureInfo.InvariantCulture)); }
                catch (FormatException) { }
            }
            if (a is bool || b is bool)
            {
                try { return Convert.ToBoolean(a).CompareTo(Convert.ToBoolean(b)); }
                catch (FormatException) { }
            }
            if (IsNumber(a) || IsNumber(b))
            {
                decimal x, y;
                if (decimal.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out x)
                    && decimal.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out y)) return x.CompareTo(y);
            }
            if (a is IComparable && a.GetType() == b.GetType() && !(a is string)) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float || value is uint || value is ulong || value is ushort || value is sbyte || value.GetType().IsEnum;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool TabStop { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? ""; }
        public string FilterString { get; }
    }

    /// <summary>A column of a view: the field it shows, its place, editor, format and sort order.</summary>
    public class GridColumn : Component
    {
        private string caption;
        private int visibleIndex = -1, width = 75;
        private ColumnSortOrder sortOrder;
        private RepositoryItem columnEdit;
        private ColumnFilterInfo filterInfo;
        private RepositoryItemTextEdit defaultEdit;

        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public object Tag { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnView View { get; internal set; }

        public string Caption { get { return caption ?? FieldName; } set { caption = value; View?.OnCaptionChanged(this); } }
        public int Width { get { return width; } set { width = value; View?.OnCaptionChanged(this); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }

        /// <summary>The editor the column uses: its ColumnEdit, else a text editor.</summary>
        public RepositoryItem RealColumnEdit { get { return columnEdit ?? (defaultEdit ?? (defaultEdit = new RepositoryItemTextEdit())); } }

        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value; View?.OnFilterChanged(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? int.MaxValue : -1;
                View?.OnColumnsChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                View?.OnColumnsChanged(this);
            }
        }

        internal void SetVisibleIndex(int index) { visibleIndex = index; }
        internal void SetWidth(int value) { width = value; }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (sortOrder == value) return;
                sortOrder = value;
                View?.OnSortChanged(this);
            }
        }

        internal void SetSortOrder(ColumnSortOrder order) { sortOrder = order; }

        private void Changed() { View?.OnColumnsChanged(); }

        public override string ToString() { return Caption; }
    }

    /// <summary>The columns of a view; the string indexer finds a column by field name, then by name.</summary>
    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? columns.FirstOrDefault(c => c.Name == fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return columns.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        public GridColumn Add(GridColumn column)
        {
            columns.Add(column);
            column.View = view;
            if (column.SortOrder != ColumnSortOrder.None) view.OnSortChanged(column);
            view.OnColumnsChanged();
            return column;
        }

        public void AddRange(GridColumn[] items) { foreach (var column in items) Add(column); }

        internal void Clear() { columns.Clear(); }

        public IEnumerator<GridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridColumnReadOnlyCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns;
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns) { this.columns = columns.ToList(); }

        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }
        public IEnumerator<GridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    /// <summary>The sort order of a view, first column first.</summary>
    public class GridColumnSortInfoCollection
    {
        private readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (var info in infos.Where(i => i.Column != null)) info.Column.SortOrder = info.SortOrder;
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            view.ClearSorting();
            AddRange(infos);
        }
    }
}
