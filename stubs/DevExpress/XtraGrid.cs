// Stand-in for DevExpress.XtraGrid (not served here): GridControl with a GridView (columns by field name, lookups and buttons in cells, new-item row, row validation, footer sums, sorting, a master-detail level, hit info, menus) over a virtual-mode System.Windows.Forms.DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view) { View = view; }
        public BaseView View { get; }
    }
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class RepositoryItemCollection : List<RepositoryItem> { }

    /// <summary>Hosts the grid of its MainView, the footer and, for a master view, the detail grid of the focused row.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        internal readonly GridCore Core = new GridCore();
        internal readonly Panel Footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false, BorderStyle = BorderStyle.FixedSingle };
        internal GridControl DetailGrid;
        BaseView main;
        object dataSource;
        ButtonEdit buttonHost;

        public GridControl()
        {
            Footer.Paint += (s, e) => (main as GridView)?.PaintFooter(e.Graphics);
            Core.Synced += () => Footer.Invalidate();
            Core.ColumnWidthChanged += (s, e) => Footer.Invalidate();
            Core.Scroll += (s, e) => Footer.Invalidate();
            Controls.Add(Core);
            Controls.Add(Footer);
            Size = new Size(400, 200);
        }

        public BaseView MainView
        {
            get => main ?? (MainView = new GridView());
            set
            {
                main = value;
                Core.Owner = value as IGridCoreOwner;
                if (value == null) return;
                value.GridControl = this;
                if (value is GridView gv) { gv.SetSource(dataSource); gv.LayoutChanged(); }
            }
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (MainView as GridView)?.SetSource(value); }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public event ViewOperationEventHandler ViewRegistered;
        public void RefreshDataSource() => (MainView as GridView)?.RefreshData();
        /// <summary>
        /// Both calls are empty in this stub, so nothing is deferred between them and each property
        /// set takes effect at once; DevExpress holds back layout and data updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        internal void RaiseViewRegistered(BaseView view) => ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));

        /// <summary>The hidden ButtonEdit that stands as sender of a cell button's click.</summary>
        internal ButtonEdit ButtonHost
        {
            get
            {
                if (buttonHost == null) { buttonHost = new ButtonEdit { Visible = false }; Controls.Add(buttonHost); }
                return buttonHost;
            }
        }

        /// <summary>
        /// The detail level appears as one separate grid docked below the master, behind a
        /// splitter, and shows the focused row's list only. DevExpress instead expands detail views
        /// inline beneath each master row.
        /// </summary>
        internal GridControl EnsureDetail(string level)
        {
            if (DetailGrid != null) return DetailGrid;
            var view = new GridView { LevelName = level };
            DetailGrid = new GridControl { Dock = DockStyle.Bottom, Height = Math.Max(100, Height * 2 / 5), RightToLeft = RightToLeft };
            DetailGrid.MainView = view;
            Controls.Add(new Splitter { Dock = DockStyle.Bottom });
            Controls.Add(DetailGrid);
            return DetailGrid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) (main as GridView)?.SetSource(null);
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : ColumnBase
    {
        public GridColumn() { Summary = new GridColumnSummaryItemCollection(this); }
        public GridColumnSummaryItemCollection Summary { get; }
        public GridView View => (Owner as GridColumnCollection)?.View;
    }

    public class GridColumnCollection : ColumnCollectionBase<GridColumn>
    {
        internal GridView View;
    }

    /// <summary>A footer total of one column.</summary>
    public class GridColumnSummaryItem
    {
        internal GridColumn Column;
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }

        public object SummaryValue
        {
            get
            {
                var view = Column?.View;
                if (view == null) return null;
                var values = Enumerable.Range(0, view.RowCount).Select(h => view.GetRowCellValue(h, FieldName ?? Column.FieldName)).Where(v => v != null && !(v is DBNull)).ToList();
                switch (SummaryType)
                {
                    case SummaryItemType.Count: return view.RowCount;
                    case SummaryItemType.Sum: return values.Sum(v => Convert.ToDecimal(v));
                    case SummaryItemType.Average: return values.Count == 0 ? 0m : values.Average(v => Convert.ToDecimal(v));
                    case SummaryItemType.Min: return values.Count == 0 ? null : values.Min();
                    case SummaryItemType.Max: return values.Count == 0 ? null : values.Max();
                    default: return null;
                }
            }
        }

        public string GetDisplayText() =>
            SummaryValue == null ? "" : string.Format(string.IsNullOrEmpty(DisplayFormat) ? "{0:#,0.##}" : DisplayFormat, SummaryValue);
    }

    public class GridColumnSummaryItemCollection : List<GridColumnSummaryItem>
    {
        readonly GridColumn column;
        internal GridColumnSummaryItemCollection(GridColumn c) { column = c; }
        public GridColumnSummaryItem Add(SummaryItemType type, string fieldName, string displayFormat = null)
        {
            var item = new GridColumnSummaryItem(type, fieldName, displayFormat);
            Add(item);
            return item;
        }
        public new void Add(GridColumnSummaryItem item) { item.Column = column; base.Add(item); }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public virtual GridControl GridControl { get; set; }
        public string Name { get; set; }
        public string LevelName { get; internal set; } = "";
        public virtual void RefreshData() { }
        /// <summary>
        /// Empty here, so option changes made between BeginInit and EndInit are applied one by one
        /// rather than batched as in DevExpress.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "Invalid row";
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class InvalidRowExceptionEventArgs : RowObjectEventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, int rowHandle, object row) : base(rowHandle, row) { ErrorText = errorText; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "خطأ";
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        { Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
        /// <summary>
        /// Always false, since this stub has no grouping. In DevExpress it is true when the text is
        /// requested for a group row.
        /// </summary>
        public bool IsForGroupRow => false;
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, ColumnEdge, ColumnPanel, Row, RowCell, RowIndicator, RowDetail, EmptyRow, Footer, GroupPanel }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public Point HitPoint { get; internal set; }
        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridMenuType { User, Summary, Column, Group, Row }

    public abstract class ViewOptions
    {
        internal Action Changed;
        protected void Set<T>(ref T field, T value) { field = value; Changed?.Invoke(); }
    }

    public class GridOptionsView : ViewOptions
    {
        bool footer; NewItemRowPosition newRow;
        public bool ShowFooter { get => footer; set => Set(ref footer, value); }
        public NewItemRowPosition NewItemRowPosition { get => newRow; set => Set(ref newRow, value); }
        /// <summary>
        /// Only stored; no group panel is ever drawn. In DevExpress, true shows the panel above the
        /// column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsBehavior : ViewOptions
    {
        bool editable = true, readOnly;
        public bool Editable { get => editable; set => Set(ref editable, value); }
        public bool ReadOnly { get => readOnly; set => Set(ref readOnly, value); }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multi;
        public bool MultiSelect { get => multi; set => Set(ref multi, value); }
        /// <summary>
        /// Stored but never read, and setting it raises no layout change, so selection is always by
        /// whole rows. DevExpress honours CellSelect and CheckBoxRowSelect.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsDetail : ViewOptions
    {
        /// <summary>
        /// Stored but never read; the stub shows no detail tabs at all. In DevExpress, true shows a
        /// tab header above the detail view.
        /// </summary>
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue, RepositoryItem item)
        { RowHandle = rowHandle; Column = column; CellValue = cellValue; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridViewMenu menu, GridHitInfo hitInfo, GridMenuType type, Point point)
        { Menu = menu; HitInfo = hitInfo; MenuType = type; Point = point; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public GridMenuType MenuType { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// Rows of the bound list in view order (row handles 0..RowCount-1, sorted by a clicked header),
    /// the new-item row (handle GridControl.NewItemRowHandle) and the DevExpress row and cell API.
    /// </summary>
    public class GridView : BaseView, IGridCoreOwner
    {
        object source;
        IList list = new ArrayList();
        PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
        List<int> order = new List<int>();
        IBindingList watched;
        object newRow;
        bool registered;
        int dirtyRow = GridControl.InvalidRowHandle;
        int focused = GridControl.InvalidRowHandle, leftRow = -1;
        GridColumn sortColumn;
        bool sortDesc;
        string detailField;
        GridControl grid;

        public GridView()
        {
            Columns.View = this;
            Columns.Changed = LayoutChanged;
            OptionsView.Changed = OptionsBehavior.Changed = OptionsSelection.Changed = LayoutChanged;
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        public override GridControl GridControl
        {
            get => grid;
            set
            {
                if (grid == value) return;
                grid = value;
                if (value == null) return;
                value.Core.CurrentCellChanged += (s, e) => { if (Core != null && Core.CurrentCell != null) FocusChanged(HandleOf(Core.CurrentCell.RowIndex)); };
                value.Core.RowValidating += OnRowValidating;
                value.Core.RowLeave += OnRowLeave;
                value.Core.Leave += (s, e) => { if (Core?.CurrentCell != null) ValidateRowAt(Core.CurrentCell.RowIndex); };
                value.Core.MouseDoubleClick += (s, e) => { if (Core != null) DoubleClick?.Invoke(this, new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta)); };
                value.Core.MouseUp += (s, e) => { if (Core != null && e.Button == MouseButtons.Right) ShowMenu(e.Location); };
                value.Core.ColumnHeaderMouseClick += (s, e) => { if (Core != null) SortBy(Core.Col(e.ColumnIndex) as GridColumn); };
                value.Core.RowPostPaint += PaintNewItemRow;
            }
        }

        internal GridCore Core => grid != null && grid.MainView == this ? grid.Core : null;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public string NewItemRowText { get; set; } = "";
        public object DataSource => source;

        public event EventHandler DoubleClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        #region data
        internal void SetSource(object ds)
        {
            if (watched != null) watched.ListChanged -= OnListChanged;
            watched = null;
            source = ds;
            newRow = null;
            dirtyRow = GridControl.InvalidRowHandle;
            Load();
            if (ds == null) return;
            watched = list as IBindingList;
            if (watched != null) watched.ListChanged += OnListChanged;
            detailField = null;
            foreach (PropertyDescriptor p in props)
            {
                if (DataHelper.IsDetailList(p.PropertyType)) detailField = detailField ?? p.Name;
                else if (Columns.ColumnByFieldName(p.Name) == null) Columns.Add(new GridColumn { FieldName = p.Name, Name = "col" + p.Name, Visible = true });
            }
            focused = order.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            Core?.Request(false);
            UpdateDetail();
        }

        void Load()
        {
            list = DataHelper.ToList(source);
            props = DataHelper.Properties(list);
            BuildOrder();
        }

        void BuildOrder()
        {
            var idx = Enumerable.Range(0, list.Count);
            if (sortColumn != null)
            {
                var keys = idx.ToDictionary(i => i, i => CellValue(list[i], i, sortColumn));
                idx = sortDesc ? idx.OrderByDescending(i => keys[i], ValueComparer.Instance) : idx.OrderBy(i => keys[i], ValueComparer.Instance);
            }
            order = idx.ToList();
            if (focused != GridControl.NewItemRowHandle && focused >= order.Count) focused = order.Count - 1;
            if (focused < 0 && focused != GridControl.NewItemRowHandle) focused = order.Count > 0 ? 0 : GridControl.InvalidRowHandle;
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            var core = Core;
            if (core != null && core.IsHandleCreated && core.InvokeRequired) { core.Request(false, true); return; }
            BuildOrder();
            core?.Request(false);
        }

        void IGridCoreOwner.Reload() { BuildOrder(); UpdateDetail(); }

        public override void RefreshData()
        {
            if (!(source is IList) && !(source is IListSource)) Load(); else BuildOrder();
            Core?.Request(false);
            UpdateDetail();
        }

        bool IsBound(GridColumn c) => c.UnboundType == UnboundColumnType.Bound && props.Find(c.FieldName, false) != null;

        object CellValue(object row, int listIndex, GridColumn c)
        {
            if (row == null || c == null) return null;
            if (IsBound(c) || (listIndex < 0 && c.UnboundType == UnboundColumnType.Bound)) return DataHelper.GetValue(row, c.FieldName);
            if (listIndex < 0 || CustomUnboundColumnData == null) return null;
            var e = new CustomColumnDataEventArgs(c, listIndex, row, null, true);
            CustomUnboundColumnData(this, e);
            return e.Value;
        }
        #endregion

        #region rows
        Type ItemType => list.GetType().GetGenericArguments().FirstOrDefault() ?? list.GetType().GetElementType();
        bool HasNewRow => OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && source != null
            && !list.IsFixedSize && !list.IsReadOnly && ItemType?.GetConstructor(Type.EmptyTypes) != null;
        bool NewOnTop => OptionsView.NewItemRowPosition == NewItemRowPosition.Top;

        int HandleOf(int r)
        {
            if (!HasNewRow) return r;
            if (NewOnTop) return r == 0 ? GridControl.NewItemRowHandle : r - 1;
            return r == order.Count ? GridControl.NewItemRowHandle : r;
        }

        int RowOf(int handle)
        {
            if (handle == GridControl.NewItemRowHandle) return HasNewRow ? (NewOnTop ? 0 : order.Count) : -1;
            if (handle < 0 || handle >= order.Count) return -1;
            return HasNewRow && NewOnTop ? handle + 1 : handle;
        }

        int ListIndex(int handle) => handle >= 0 && handle < order.Count ? order[handle] : -1;

        public int RowCount => order.Count;
        public int DataRowCount => order.Count;
        public int GetVisibleRowHandle(int listSourceRowIndex) { int h = order.IndexOf(listSourceRowIndex); return h < 0 ? GridControl.InvalidRowHandle : h; }

        public object GetRow(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle) return newRow;
            int i = ListIndex(rowHandle);
            return i < 0 ? null : list[i];
        }

        public int FocusedRowHandle
        {
            get => focused;
            set
            {
                FocusChanged(value);
                Core?.SelectRow(RowOf(value));
            }
        }

        void FocusChanged(int handle)
        {
            if (handle == focused) return;
            focused = handle;
            UpdateDetail();
        }

        public int[] GetSelectedRows()
        {
            var core = Core;
            if (OptionsSelection.MultiSelect && core != null && core.SelectedRows.Count > 0)
                return core.SelectedRows.Cast<DataGridViewRow>().Select(r => HandleOf(r.Index)).Where(h => h >= 0).OrderBy(h => h).ToArray();
            return focused >= 0 ? new[] { focused } : new int[0];
        }

        public void DeleteSelectedRows()
        {
            foreach (int i in GetSelectedRows().Select(ListIndex).Where(i => i >= 0).OrderByDescending(i => i).ToList())
                try { list.RemoveAt(i); } catch (NotSupportedException) { }
            dirtyRow = GridControl.InvalidRowHandle;
            if (!(list is IBindingList)) { BuildOrder(); Core?.Request(false); }
        }

        public object GetRowCellValue(int rowHandle, string fieldName) =>
            GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });

        public object GetRowCellValue(int rowHandle, GridColumn column) => CellValue(GetRow(rowHandle), ListIndex(rowHandle), column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(focused, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(focused, column);

        public void SetRowCellValue(int rowHandle, string fieldName, object value) =>
            SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = rowHandle == GridControl.NewItemRowHandle ? (newRow ?? (newRow = Activator.CreateInstance(ItemType))) : GetRow(rowHandle);
            if (row == null || column == null) return;
            if (IsBound(column) || rowHandle == GridControl.NewItemRowHandle) DataHelper.SetValue(row, column.FieldName, value);
            else CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, ListIndex(rowHandle), row, value, false));
            var core = Core;
            int r = RowOf(rowHandle);
            if (core != null && r >= 0 && r < core.RowCount) core.InvalidateRow(r);
            grid?.Footer.Invalidate();
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) =>
            GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            var edit = column.ColumnEdit;
            string text = edit != null && (edit is RepositoryItemLookUpEditBase || string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                ? edit.GetDisplayText(v) : DataHelper.Format(v, column.DisplayFormat);
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(column, v, text, ListIndex(rowHandle));
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        /// <summary>Shows an error icon in the focused row's cell of the column (the row's indicator when column is null).</summary>
        public void SetColumnError(GridColumn column, string errorText)
        {
            var core = Core;
            int r = RowOf(focused);
            if (core == null || r < 0 || r >= core.RowCount) return;
            var dc = column == null ? null : core.ColumnOf(column);
            if (dc != null) core.Rows[r].Cells[dc.Index].ErrorText = errorText ?? "";
            else core.Rows[r].ErrorText = errorText ?? "";
        }

        void ClearErrors(int r)
        {
            var core = Core;
            if (core == null || r < 0 || r >= core.RowCount) return;
            core.Rows[r].ErrorText = "";
            foreach (DataGridViewCell cell in core.Rows[r].Cells) cell.ErrorText = "";
        }

        void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e) { if (!ValidateRowAt(e.RowIndex)) e.Cancel = true; }

        /// <summary>Mono's DataGridView raises no RowValidating: a left row is validated once the move is done, and focus goes back to it when invalid.</summary>
        void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            var core = Core;
            if (core == null || !core.IsHandleCreated || leftRow >= 0) return;
            leftRow = e.RowIndex;
            core.BeginInvoke((Action)(() =>
            {
                int r = leftRow;
                leftRow = -1;
                if (Core == core && core.CurrentCell?.RowIndex != r && !ValidateRowAt(r)) core.SelectRow(r);
            }));
        }

        /// <summary>Raises ValidateRow for an edited row (and adds a valid new-item row to the list); false keeps the row focused.</summary>
        bool ValidateRowAt(int rowIndex)
        {
            if (Core == null || rowIndex < 0 || rowIndex >= ((IGridCoreOwner)this).RowTotal) return true;
            int h = HandleOf(rowIndex);
            bool isNew = h == GridControl.NewItemRowHandle;
            if (isNew ? newRow == null : dirtyRow != h) return true;
            var args = new ValidateRowEventArgs(h, GetRow(h));
            int current = focused;
            focused = h;
            try { ValidateRow?.Invoke(this, args); } finally { focused = current; }
            if (!args.Valid)
            {
                var x = new InvalidRowExceptionEventArgs(args.ErrorText, h, args.Row);
                InvalidRowException?.Invoke(this, x);
                // ThrowException only shows the message box here, the same as DisplayError.
                // DevExpress throws an exception for that mode instead.
                if (x.ExceptionMode == ExceptionMode.DisplayError || x.ExceptionMode == ExceptionMode.ThrowException)
                    MessageBox.Show(x.ErrorText, x.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (x.ExceptionMode != ExceptionMode.Ignore) return false;
            }
            ClearErrors(rowIndex);
            dirtyRow = GridControl.InvalidRowHandle;
            if (!isNew) return true;
            object item = newRow;
            newRow = null;
            list.Add(item);
            if (!(list is IBindingList)) BuildOrder();
            Core.Request(false);
            return true;
        }
        #endregion

        #region IGridCoreOwner
        IList<ColumnBase> IGridCoreOwner.ShownColumns => Columns.Shown.Cast<ColumnBase>().ToList();
        int IGridCoreOwner.RowTotal => order.Count + (HasNewRow ? 1 : 0);
        int IGridCoreOwner.FocusedRow => RowOf(focused);
        object IGridCoreOwner.RawValue(int row, ColumnBase c) => GetRowCellValue(HandleOf(row), (GridColumn)c);

        string IGridCoreOwner.DisplayText(int row, ColumnBase c)
        {
            int h = HandleOf(row);
            return h == GridControl.NewItemRowHandle && newRow == null ? "" : GetRowCellDisplayText(h, (GridColumn)c);
        }

        Type IGridCoreOwner.FieldType(ColumnBase c) => c.UnboundType == UnboundColumnType.Bound ? props.Find(c.FieldName, false)?.PropertyType : null;

        bool IGridCoreOwner.Editable(int row, ColumnBase c)
        {
            var p = props.Find(c.FieldName, false);
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && !c.OptionsColumn.ReadOnly
                && c.UnboundType == UnboundColumnType.Bound && p != null && !p.IsReadOnly;
        }

        void IGridCoreOwner.PushValue(int row, ColumnBase c, object value)
        {
            try { SetRowCellValue(HandleOf(row), (GridColumn)c, value); dirtyRow = HandleOf(row); }
            catch (Exception) { }
        }

        void IGridCoreOwner.CellButton(int row, ColumnBase c)
        {
            if (!(c.ColumnEdit is RepositoryItemButtonEdit be)) return;
            FocusChanged(HandleOf(row));
            be.RaiseButton(grid.ButtonHost, be.Buttons.FirstOrDefault(b => b.Visible) ?? new EditorButton());
        }

        RepositoryItem IGridCoreOwner.CellEditor(int row, ColumnBase c)
        {
            int h = HandleOf(row);
            var repo = c.ColumnEdit;
            if (CustomRowCellEditForEditing == null) return repo;
            var e = new CustomRowCellEditEventArgs(h, (GridColumn)c, GetRowCellValue(h, (GridColumn)c), repo);
            CustomRowCellEditForEditing(this, e);
            return e.RepositoryItem;
        }
        #endregion

        #region view
        internal void LayoutChanged()
        {
            var core = Core;
            if (core == null) return;
            grid.Footer.Visible = OptionsView.ShowFooter;
            core.MultiSelect = OptionsSelection.MultiSelect;
            core.Request(true);
        }

        void SortBy(GridColumn c)
        {
            if (c == null || (c.ColumnEdit is RepositoryItemButtonEdit be && be.TextEditStyle != TextEditStyles.Standard)) return;
            sortDesc = sortColumn == c && !sortDesc;
            sortColumn = c;
            BuildOrder();
            foreach (DataGridViewColumn dc in Core.Columns)
                dc.HeaderCell.SortGlyphDirection = dc.Tag == c ? (sortDesc ? SortOrder.Descending : SortOrder.Ascending) : SortOrder.None;
            Core.Request(false);
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { HitPoint = pt };
            var core = Core;
            if (core == null) return hi;
            var t = core.HitTest(pt.X, pt.Y);
            switch (t.Type)
            {
                case DataGridViewHitTestType.Cell:
                    hi.HitTest = GridHitTest.RowCell; hi.RowHandle = HandleOf(t.RowIndex); hi.Column = core.Col(t.ColumnIndex) as GridColumn; break;
                case DataGridViewHitTestType.RowHeader:
                    hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = HandleOf(t.RowIndex); break;
                case DataGridViewHitTestType.ColumnHeader:
                    hi.HitTest = GridHitTest.Column; hi.Column = core.Col(t.ColumnIndex) as GridColumn; break;
                // Only cells, row indicators, column headers and the empty area are told apart.
                // This stub never reports ColumnEdge, Footer or GroupPanel, while DevExpress does.
                default:
                    hi.HitTest = core.ClientRectangle.Contains(pt) ? GridHitTest.EmptyRow : GridHitTest.None; break;
            }
            return hi;
        }

        void ShowMenu(Point pt)
        {
            var hi = CalcHitInfo(pt);
            var type = hi.InColumn ? GridMenuType.Column : hi.InRow ? GridMenuType.Row : GridMenuType.User;
            // The menu is always null here, so nothing appears unless a handler assigns one;
            // DevExpress supplies its built-in column header menu for Column hits. MenuType is
            // also never Summary or Group in this stub.
            var e = new PopupMenuShowingEventArgs(null, hi, type, pt);
            PopupMenuShowing?.Invoke(this, e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0) e.Menu.ShowPopup(Core, pt);
        }

        void PaintNewItemRow(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (HandleOf(e.RowIndex) != GridControl.NewItemRowHandle || newRow != null || string.IsNullOrEmpty(NewItemRowText)) return;
            var core = Core;
            var r = new Rectangle(e.RowBounds.X + core.RowHeadersWidth, e.RowBounds.Y, e.RowBounds.Width - core.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, NewItemRowText, core.Font, r, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        internal void PaintFooter(Graphics g)
        {
            var core = Core;
            if (core == null) return;
            foreach (DataGridViewColumn dc in core.Columns)
            {
                if (!(dc.Tag is GridColumn c) || c.Summary.Count == 0) continue;
                var r = core.GetColumnDisplayRectangle(dc.Index, false);
                if (r.Width <= 0) continue;
                string text = string.Join(" ", c.Summary.Select(s => s.GetDisplayText()));
                TextRenderer.DrawText(g, text, core.Font, new Rectangle(r.X, 2, r.Width, grid.Footer.Height - 6), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>Shows the list-valued field of the focused row (the detail level) in the detail grid.</summary>
        void UpdateDetail()
        {
            if (detailField == null || grid == null || grid.MainView != this) return;
            object row = GetRow(focused);
            object data = row == null ? null : DataHelper.GetValue(row, detailField);
            if (data == null && grid.DetailGrid == null) return;
            var dg = grid.EnsureDetail(detailField);
            dg.DataSource = data;
            var view = (GridView)dg.MainView;
            if (!registered && view.Columns.Count > 0) { registered = true; grid.RaiseViewRegistered(view); }
        }
        #endregion

        sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object x, object y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                if (x.GetType() == y.GetType() && x is IComparable cx) return cx.CompareTo(y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }
    }
}
