// Stands in for the DevExpress WinForms suite (not served): the DevExpress.XtraGrid names (GridControl, GridView,
// columns, sorting, grouping, the view menu) that the ImportExport window and the Winforms.Core helpers call.
// GridControl hosts a DataGridView; GridView reads the rows of the control's DataSource, filters, sorts and
// groups them, and fills the DataGridView with the visible columns. Row handles are indexes into that sorted list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridGroupSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class ControlNavigator
    {
        readonly GridControl grid;
        string textStringFormat = "Record {0} of {1}";

        internal ControlNavigator(GridControl grid) { this.grid = grid; }

        /// <summary>{0} is the focused record (from 1), {1} the number of records.</summary>
        public string TextStringFormat
        {
            get { return textStringFormat; }
            set { textStringFormat = value; (grid.MainView as GridView)?.ApplyOptions(); }
        }
    }

    public class GridControl : Panel, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            AutoGenerateColumns = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            BackgroundColor = SystemColors.Window
        };
        /// <summary>
        /// The group panel in this stub is a plain label that only shows the grouped columns'
        /// captions or GroupPanelText. It accepts no dragged column headers, unlike the DevExpress
        /// group panel, where dropping a header groups by that column.
        /// </summary>
        readonly Label groupPanel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark };
        /// <summary>
        /// The embedded navigator in this stub is a label that shows only the TextStringFormat
        /// text. It has none of the record navigation buttons that the DevExpress navigator shows.
        /// </summary>
        readonly Label navigator = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
        object dataSource;
        BaseView mainView;
        bool useEmbeddedNavigator;

        public GridControl()
        {
            EmbeddedNavigator = new ControlNavigator(this);
            Controls.Add(navigator);
            Controls.Add(groupPanel);
            Controls.Add(Grid);
            Grid.BringToFront();
            Grid.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) View?.ShowMenu(e.Location); };
            Grid.ColumnHeaderMouseClick += (s, e) => { if (e.Button == MouseButtons.Left) View?.SortBy(e.ColumnIndex); };
            Grid.CellDoubleClick += (s, e) => View?.ToggleGroup(e.RowIndex);
            Grid.CurrentCellChanged += (s, e) => View?.FocusChanged();
            Grid.ColumnWidthChanged += (s, e) => View?.WidthChanged(e.Column);
            Grid.CellValidating += (s, e) => { if (Grid.IsCurrentCellDirty && View != null && !View.SetCellText(e.RowIndex, e.ColumnIndex, e.FormattedValue as string)) e.Cancel = true; };
            Grid.CellFormatting += (s, e) => View?.FormatCell(e);
            Grid.CellPainting += (s, e) => View?.PaintCell(e);
            Grid.RowPostPaint += (s, e) => View?.PaintGroupRow(e);
        }

        GridView View { get { return mainView as GridView; } }

        /// <summary>A list, a BindingSource or a DataTable; an IBindingList is followed as it changes.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList old) old.ListChanged -= OnListChanged;
                dataSource = value;
                if (value is IBindingList list) list.ListChanged += OnListChanged;
                View?.Populate();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }

        /// <summary>
        /// The bar manager set here is stored but never read by this stub. DevExpress uses the
        /// grid's MenuManager for the menus of its editors.
        /// </summary>
        public BarManager MenuManager { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public ControlNavigator EmbeddedNavigator { get; }

        public bool UseEmbeddedNavigator
        {
            get { return useEmbeddedNavigator; }
            set { useEmbeddedNavigator = navigator.Visible = value; }
        }

        /// <summary>
        /// This stub always reports true. DevExpress reports whether its printing library can be
        /// loaded.
        /// </summary>
        public bool IsPrintingAvailable { get { return true; } }

        public void RefreshDataSource() { View?.Populate(); }

        public void Print()
        {
            using (var document = GridExporter.CreatePrintDocument(View)) document.Print();
        }

        public void ShowPrintPreview()
        {
            using (var document = GridExporter.CreatePrintDocument(View))
            using (var dialog = new PrintPreviewDialog { Document = document })
                dialog.ShowDialog(FindForm());
        }

        public void BeginInit() { }
        public void EndInit() { View?.Populate(); }

        internal void ShowState(bool showGroupPanel, string groupPanelText, int focused, int count)
        {
            groupPanel.Visible = showGroupPanel;
            groupPanel.Text = groupPanelText;
            navigator.Text = string.Format(EmbeddedNavigator.TextStringFormat, focused + 1, count);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (IsHandleCreated && InvokeRequired) BeginInvoke((Action)RefreshDataSource);
            else RefreshDataSource();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        /// <summary>False keeps the column out of the column chooser.</summary>
        public bool AllowShowHide { get; set; } = true;
    }

    /// <summary>One column: FieldName is a property path of the row (dots go through nested objects).</summary>
    public class GridColumn : Component
    {
        string caption, fieldName;
        int visibleIndex = -1;
        RepositoryItem columnEdit;
        internal GridView View;
        internal int Width { get; set; } = 75;

        public string Name { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public string Caption
        {
            get { return caption; }
            set { caption = value; View?.Populate(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; View?.Populate(); }
        }

        /// <summary>An image combo shows the description of the value; a progress bar draws the value as a bar.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; View?.Populate(); }
        }

        /// <summary>Columns show in VisibleIndex order; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; View?.Populate(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = !value ? -1 : View == null ? 0 : View.Columns.Select(c => c.visibleIndex).DefaultIfEmpty(-1).Max() + 1;
            }
        }

        internal string GetCaption() { return (string.IsNullOrEmpty(caption) ? fieldName : caption) ?? string.Empty; }

        internal void SetLayout(int visibleIndex, int width) { this.visibleIndex = visibleIndex; Width = width; }

        public override string ToString() { return GetCaption(); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns) { column.View = view; Items.Add(column); }
            view.Populate();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
            view.Populate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.Populate();
        }
    }

    public class GridColumnSortInfo
    {
        internal readonly GridColumn Column;
        internal readonly ColumnSortOrder SortOrder;

        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
    }

    /// <summary>The sorts of a view, the first GroupCount of them grouping the rows.</summary>
    public class GridColumnSortInfoCollection
    {
        readonly GridView view;
        internal readonly List<GridColumnSortInfo> Items = new List<GridColumnSortInfo>();
        internal int GroupCount;

        internal GridColumnSortInfoCollection(GridView view) { this.view = view; }

        /// <summary>Drops the sorts that do not group.</summary>
        public void ClearSorting()
        {
            Items.RemoveRange(GroupCount, Items.Count - GroupCount);
            view.Populate();
        }

        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos) { ClearAndAddRange(sortInfos, 0); }

        /// <summary>Replaces all sorts and groups; the first groupCount sorts group the rows.</summary>
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos, int groupCount)
        {
            Items.Clear();
            Items.AddRange(sortInfos.Where(s => s.Column != null));
            GroupCount = Math.Min(groupCount, Items.Count);
            view.Populate();
        }

        internal GridColumnSortInfo Find(GridColumn column) { return Items.Find(s => s.Column == column); }

        /// <summary>A header click: sorts by that column alone (groups stay), ascending first, then flips.</summary>
        internal void Toggle(GridColumn column)
        {
            int i = Items.FindIndex(s => s.Column == column);
            var order = i >= 0 && Items[i].SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            if (i >= 0 && i < GroupCount) Items[i] = new GridColumnSortInfo(column, order);
            else
            {
                Items.RemoveRange(GroupCount, Items.Count - GroupCount);
                Items.Add(new GridColumnSortInfo(column, order));
            }
            view.Populate();
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        /// <summary>
        /// This stub ignores the view and leaves the menu empty. The DevExpress GridViewMenu keeps
        /// the view as its View and is built for that view.
        /// </summary>
        public GridViewMenu(GridView view) { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        internal int InitCount;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set { gridControl = value; if (value != null && value.MainView != this) value.MainView = this; Populate(); }
        }

        public void BeginInit() { InitCount++; }
        public void EndInit() { if (InitCount > 0 && --InitCount == 0) Populate(); }

        internal virtual void Populate() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridHitInfo
    {
        internal GridHitInfo(GridColumn column) { Column = column; }

        /// <summary>The column under the mouse, or null.</summary>
        public GridColumn Column { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridHitInfo hitInfo) { HitInfo = hitInfo; }

        public GridHitInfo HitInfo { get; }

        /// <summary>The menu shown once the handlers have run; none when it stays null.</summary>
        public GridViewMenu Menu { get; set; }
    }

    public class ViewOptions
    {
        internal Action Changed;
        protected void Set(ref bool field, bool value) { field = value; Changed?.Invoke(); }
    }

    public class GridOptionsView : ViewOptions
    {
        bool columnAutoWidth = true, enableAppearanceEvenRow, enableAppearanceOddRow, showFooter, showGroupPanel = true;
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { Set(ref columnAutoWidth, value); } }
        public bool EnableAppearanceEvenRow { get { return enableAppearanceEvenRow; } set { Set(ref enableAppearanceEvenRow, value); } }
        public bool EnableAppearanceOddRow { get { return enableAppearanceOddRow; } set { Set(ref enableAppearanceOddRow, value); } }
        public bool ShowFooter { get { return showFooter; } set { Set(ref showFooter, value); } }
        public bool ShowGroupPanel { get { return showGroupPanel; } set { Set(ref showGroupPanel, value); } }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        bool editable = true;
        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multiSelect;
        public bool MultiSelect { get { return multiSelect; } set { Set(ref multiSelect, value); } }
    }

    /// <summary>Read by the exports and printing.</summary>
    public class GridOptionsPrint
    {
        public bool PrintSelectedRowsOnly { get; set; }
        public bool PrintFooter { get; set; } = true;
        /// <summary>True squeezes the columns into the page width; false keeps them and continues on further pages.</summary>
        public bool AutoWidth { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
    }

    public class GridView : BaseView
    {
        /// <summary>A line of the DataGridView: a data row (Handle >= 0) or a group row.</summary>
        class Entry
        {
            internal int Handle = -1;
            internal string Key, Text;
        }

        List<object> rows = new List<object>();
        readonly List<Entry> display = new List<Entry>();
        readonly HashSet<string> toggledGroups = new HashSet<string>();
        readonly Dictionary<GridColumn, string> filters = new Dictionary<GridColumn, string>();
        bool groupsExpanded = true, populating;
        int focused = -1;
        string groupPanelText = "Drag a column header here to group by that column";

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsView.Changed = OptionsBehavior.Changed = OptionsSelection.Changed = ApplyOptions;
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public List<GridGroupSummaryItem> GroupSummary { get; } = new List<GridGroupSummaryItem>();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public Form CustomizationForm { get; private set; }

        /// <summary>Shown in the group panel while nothing is grouped.</summary>
        public string GroupPanelText
        {
            get { return groupPanelText; }
            set { groupPanelText = value; ApplyOptions(); }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        internal List<GridColumn> VisibleColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }

        DataGridView Grid { get { return GridControl?.Grid; } }

        #region Rows

        public object GetRow(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null; }

        public object GetFocusedRow() { return GetRow(focused); }

        /// <summary>The selected data rows in order; the focused row when none is selected.</summary>
        public int[] GetSelectedRows()
        {
            var selected = new List<int>();
            if (Grid != null)
                foreach (DataGridViewRow row in Grid.SelectedRows)
                    if (row.Tag is Entry e && e.Handle >= 0) selected.Add(e.Handle);
            if (selected.Count == 0 && focused >= 0 && focused < rows.Count) selected.Add(focused);
            selected.Sort();
            return selected.ToArray();
        }

        internal int[] PrintedRows()
        {
            return OptionsPrint.PrintSelectedRowsOnly ? GetSelectedRows() : Enumerable.Range(0, rows.Count).ToArray();
        }

        internal object GetCellValue(int rowHandle, GridColumn column) { return GetValue(rows[rowHandle], column.FieldName); }

        internal string GetCellText(int rowHandle, GridColumn column) { return CellText(rows[rowHandle], column); }

        static string CellText(object row, GridColumn column)
        {
            object value = GetValue(row, column.FieldName);
            return column.ColumnEdit is RepositoryItemImageComboBox combo ? combo.GetDescription(value) : column.DisplayFormat.Format(value);
        }

        static object GetValue(object row, string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            foreach (string part in path.Split('.'))
            {
                PropertyDescriptor property = row == null ? null : TypeDescriptor.GetProperties(row).Find(part, true);
                if (property == null) return null;
                row = property.GetValue(row);
            }
            return row;
        }

        static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is IComparable c && a.GetType() == b.GetType()) return c.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        /// <summary>Reads the data source again, then filters, sorts, groups and shows the rows.</summary>
        internal override void Populate()
        {
            if (InitCount > 0) return;
            object focusedRow = GetFocusedRow();
            rows = new List<object>();
            object source = GridControl?.DataSource;
            if (source != null && ListBindingHelper.GetList(source) is IEnumerable list)
                foreach (object row in list) rows.Add(row);
            foreach (var filter in filters)
                rows.RemoveAll(r => CellText(r, filter.Key).IndexOf(filter.Value, StringComparison.CurrentCultureIgnoreCase) < 0);
            IOrderedEnumerable<object> sorted = null;
            IComparer<object> comparer = Comparer<object>.Create(Compare);
            foreach (GridColumnSortInfo sort in SortInfo.Items)
            {
                Func<object, object> key = r => GetValue(r, sort.Column.FieldName);
                bool descending = sort.SortOrder == ColumnSortOrder.Descending;
                sorted = sorted == null
                    ? (descending ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                    : (descending ? sorted.ThenByDescending(key, comparer) : sorted.ThenBy(key, comparer));
            }
            if (sorted != null) rows = sorted.ToList();
            focused = focusedRow != null && rows.Contains(focusedRow) ? rows.IndexOf(focusedRow) : Math.Min(Math.Max(focused, 0), rows.Count - 1);
            Refill();
        }

        void Refill()
        {
            display.Clear();
            AddGroup(Enumerable.Range(0, rows.Count).ToList(), 0, string.Empty);
            Fill();
        }

        void AddGroup(List<int> handles, int level, string path)
        {
            if (level >= SortInfo.GroupCount)
            {
                display.AddRange(handles.Select(h => new Entry { Handle = h }));
                return;
            }
            GridColumn column = SortInfo.Items[level].Column;
            foreach (var group in handles.GroupBy(h => CellText(rows[h], column)))
            {
                string key = path + "\u001f" + group.Key;
                bool expanded = groupsExpanded != toggledGroups.Contains(key);
                // Only Count summaries appear in the group row text here. Other summary types are
                // dropped, while DevExpress also computes sums, averages, minimums and maximums
                // for group summaries.
                string summary = string.Concat(GroupSummary.Where(s => s.SummaryType == SummaryItemType.Count)
                    .Select(s => " " + string.Format(s.DisplayFormat ?? "{0}", group.Count())));
                display.Add(new Entry { Key = key, Text = new string(' ', level * 4) + (expanded ? "- " : "+ ") + column.GetCaption() + ": " + group.Key + summary });
                if (expanded) AddGroup(group.ToList(), level + 1, key);
            }
        }

        void Fill()
        {
            DataGridView grid = Grid;
            if (grid == null) return;
            populating = true;
            grid.Rows.Clear();
            grid.Columns.Clear();
            List<GridColumn> columns = VisibleColumns;
            foreach (GridColumn column in columns)
            {
                var col = new DataGridViewTextBoxColumn { Name = column.Name ?? column.FieldName, HeaderText = column.GetCaption(), Tag = column, Width = column.Width, SortMode = DataGridViewColumnSortMode.Programmatic };
                GridColumnSortInfo sort = SortInfo.Find(column);
                if (sort != null) col.HeaderCell.SortGlyphDirection = sort.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                grid.Columns.Add(col);
            }
            if (columns.Count > 0)
                foreach (Entry entry in display)
                {
                    object[] cells = entry.Handle < 0 ? new object[] { entry.Text } : columns.Select(c => (object)CellText(rows[entry.Handle], c)).ToArray();
                    DataGridViewRow row = grid.Rows[grid.Rows.Add(cells)];
                    row.Tag = entry;
                    row.ReadOnly = entry.Handle < 0;
                }
            int current = display.FindIndex(e => e.Handle == focused);
            if (current >= 0 && grid.IsHandleCreated) grid.CurrentCell = grid.Rows[current].Cells[0];
            populating = false;
            ApplyOptions();
        }

        internal void ApplyOptions()
        {
            DataGridView grid = Grid;
            if (grid == null) return;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            string groups = string.Join(" > ", SortInfo.Items.Take(SortInfo.GroupCount).Select(s => s.Column.GetCaption()));
            GridControl.ShowState(OptionsView.ShowGroupPanel, groups.Length > 0 ? groups : GroupPanelText, focused, rows.Count);
        }

        #endregion

        #region Commands

        public void BestFitColumns()
        {
            if (Grid != null && !OptionsView.ColumnAutoWidth) Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public void CollapseAllGroups() { groupsExpanded = false; toggledGroups.Clear(); Refill(); }

        public void ExpandAllGroups() { groupsExpanded = true; toggledGroups.Clear(); Refill(); }

        /// <summary>Ungroups; the columns stay sorted.</summary>
        public void ClearGrouping() { SortInfo.GroupCount = 0; Populate(); }

        /// <summary>Copies the selected rows as tab-separated text.</summary>
        public void CopyToClipboard()
        {
            List<GridColumn> columns = VisibleColumns;
            string text = string.Join(Environment.NewLine, GetSelectedRows().Select(h => string.Join("\t", columns.Select(c => GetCellText(h, c)))));
            if (text.Length > 0) Clipboard.SetText(text);
        }

        /// <summary>Opens the column chooser: a check per column that may be shown or hidden.</summary>
        public void ColumnsCustomization()
        {
            if (CustomizationForm == null || CustomizationForm.IsDisposed)
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (GridColumn column in Columns)
                    if (column.OptionsColumn.AllowShowHide) list.Items.Add(column, column.Visible);
                list.ItemCheck += (s, e) => ((GridColumn)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
                CustomizationForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, Size = new Size(220, 300) };
                CustomizationForm.Controls.Add(list);
            }
            CustomizationForm.Owner = GridControl?.FindForm();
            CustomizationForm.Show();
        }

        /// <summary>Asks for a column and a text; only rows whose cell contains the text stay (an empty text removes the filter).</summary>
        public void ShowFilterEditor(GridColumn column)
        {
            // This stub's filter editor is a column list and a text box, and it keeps rows whose
            // shown cell text contains the text, ignoring case. DevExpress opens a filter editor
            // that builds filter criteria with operators and values.
            using (var form = new Form { Text = "Filter", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(330, 70) })
            {
                var columns = new ComboBox { Left = 8, Top = 8, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
                columns.Items.AddRange(Columns.Cast<object>().ToArray());
                columns.SelectedItem = column;
                var text = new TextBox { Left = 166, Top = 8, Width = 156, Text = filters.TryGetValue(column, out string old) ? old : string.Empty };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 166, Top = 38 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 247, Top = 38 };
                form.Controls.AddRange(new Control[] { columns, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(GridControl?.FindForm()) != DialogResult.OK || !(columns.SelectedItem is GridColumn chosen)) return;
                if (text.Text.Length == 0) filters.Remove(chosen);
                else filters[chosen] = text.Text;
                Populate();
            }
        }

        #endregion

        #region Layout and export

        /// <summary>Writes each column's place and width, and the sorts and groups, to an XML file.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // The file written here uses this stub's own Layout, Column and Sort elements. Layout
            // files saved by the DevExpress serializer have a different structure, so
            // RestoreLayoutFromXml here does not read them.
            var document = new XmlDocument();
            XmlElement root = document.CreateElement("Layout");
            document.AppendChild(root);
            root.SetAttribute("GroupCount", SortInfo.GroupCount.ToString());
            foreach (GridColumn column in Columns)
            {
                XmlElement element = document.CreateElement("Column");
                element.SetAttribute("Name", column.Name);
                element.SetAttribute("VisibleIndex", column.VisibleIndex.ToString());
                element.SetAttribute("Width", column.Width.ToString());
                root.AppendChild(element);
            }
            foreach (GridColumnSortInfo sort in SortInfo.Items)
            {
                XmlElement element = document.CreateElement("Sort");
                element.SetAttribute("Column", sort.Column.Name);
                element.SetAttribute("Order", sort.SortOrder.ToString());
                root.AppendChild(element);
            }
            document.Save(xmlFile);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            var document = new XmlDocument();
            document.Load(xmlFile);
            XmlElement root = document.DocumentElement;
            foreach (XmlElement element in root.SelectNodes("Column"))
                Columns.FirstOrDefault(c => c.Name == element.GetAttribute("Name"))?.SetLayout(int.Parse(element.GetAttribute("VisibleIndex")), int.Parse(element.GetAttribute("Width")));
            var sorts = new List<GridColumnSortInfo>();
            foreach (XmlElement element in root.SelectNodes("Sort"))
                sorts.Add(new GridColumnSortInfo(Columns.FirstOrDefault(c => c.Name == element.GetAttribute("Column")), (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), element.GetAttribute("Order"))));
            SortInfo.ClearAndAddRange(sorts.ToArray(), int.Parse(root.GetAttribute("GroupCount")));
        }

        public void ExportToXls(string filePath) { GridExporter.ToXls(this, filePath); }
        public void ExportToPdf(string filePath) { GridExporter.ToPdf(this, filePath); }
        public void ExportToHtml(string filePath) { GridExporter.ToHtml(this, filePath); }
        public void ExportToRtf(string filePath) { GridExporter.ToRtf(this, filePath); }
        public void ExportToText(string filePath) { GridExporter.ToText(this, filePath); }

        #endregion

        #region DataGridView events

        internal void ShowMenu(Point location)
        {
            DataGridView.HitTestInfo hit = Grid.HitTest(location.X, location.Y);
            var args = new PopupMenuShowingEventArgs(new GridHitInfo(hit.ColumnIndex >= 0 ? Grid.Columns[hit.ColumnIndex].Tag as GridColumn : null));
            PopupMenuShowing?.Invoke(this, args);
            // The menu appears only when a handler sets Menu, since the arguments start with it
            // null. In DevExpress the arguments arrive holding the built-in column header menu,
            // which shows unless a handler removes it.
            args.Menu?.Show(Grid, location);
        }

        internal void SortBy(int columnIndex)
        {
            if (columnIndex >= 0 && Grid.Columns[columnIndex].Tag is GridColumn column) SortInfo.Toggle(column);
        }

        internal void ToggleGroup(int rowIndex)
        {
            if (rowIndex < 0 || !(Grid.Rows[rowIndex].Tag is Entry entry) || entry.Handle >= 0) return;
            if (!toggledGroups.Remove(entry.Key)) toggledGroups.Add(entry.Key);
            Refill();
        }

        internal void FocusChanged()
        {
            if (populating || !(Grid.CurrentRow?.Tag is Entry entry) || entry.Handle < 0) return;
            focused = entry.Handle;
            ApplyOptions();
        }

        internal void WidthChanged(DataGridViewColumn column)
        {
            if (!populating && column.Tag is GridColumn gridColumn) gridColumn.Width = column.Width;
        }

        /// <summary>Writes an edited cell back to the row's property; refuses text the property cannot take.</summary>
        internal bool SetCellText(int rowIndex, int columnIndex, string text)
        {
            if (!(Grid.Rows[rowIndex].Tag is Entry entry) || entry.Handle < 0 || !(Grid.Columns[columnIndex].Tag is GridColumn column)) return true;
            int dot = column.FieldName.LastIndexOf('.');
            object owner = dot < 0 ? rows[entry.Handle] : GetValue(rows[entry.Handle], column.FieldName.Substring(0, dot));
            PropertyDescriptor property = owner == null ? null : TypeDescriptor.GetProperties(owner).Find(column.FieldName.Substring(dot + 1), true);
            if (property == null || property.IsReadOnly || !property.Converter.IsValid(text)) return false;
            property.SetValue(owner, property.Converter.ConvertFromString(text));
            return true;
        }

        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            bool odd = e.RowIndex % 2 == 1;
            Color color = (odd ? Appearance.OddRow : Appearance.EvenRow).BackColor;
            if ((odd ? OptionsView.EnableAppearanceOddRow : OptionsView.EnableAppearanceEvenRow) && !color.IsEmpty) e.CellStyle.BackColor = color;
        }

        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(Grid.Columns[e.ColumnIndex].Tag is GridColumn column) || !(column.ColumnEdit is RepositoryItemProgressBar)
                || !(Grid.Rows[e.RowIndex].Tag is Entry entry) || entry.Handle < 0) return;
            object value = GetCellValue(entry.Handle, column);
            double percent = value is IConvertible ? Convert.ToDouble(value) : 0;
            e.PaintBackground(e.CellBounds, true);
            Rectangle bar = e.CellBounds;
            bar.Inflate(-2, -3);
            bar.Width = (int)(bar.Width * Math.Max(0, Math.Min(100, percent)) / 100);
            e.Graphics.FillRectangle(Brushes.SteelBlue, bar);
            e.PaintContent(e.CellBounds);
            e.Handled = true;
        }

        internal void PaintGroupRow(DataGridViewRowPostPaintEventArgs e)
        {
            if (!(Grid.Rows[e.RowIndex].Tag is Entry entry) || entry.Handle >= 0) return;
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, e.RowBounds);
            TextRenderer.DrawText(e.Graphics, entry.Text, Grid.Font, e.RowBounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        #endregion
    }
}
