// Stand-in for DevExpress.XtraTreeList (not served here): a TreeList that nests the rows of its DataSource by KeyFieldName/ParentFieldName, with columns, expandable nodes, FocusedNode and button columns, over a virtual-mode System.Windows.Forms.DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : ColumnBase { }
    public class TreeListColumnCollection : ColumnCollectionBase<TreeListColumn> { }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        bool expanded;
        internal TreeListNode(TreeList tree, object row) { TreeList = tree; Row = row; }
        internal object Row { get; }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public List<TreeListNode> Nodes { get; } = new List<TreeListNode>();
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool Expanded { get => expanded; set { expanded = value; TreeList.NodesChanged(); } }
        internal void SetExpanded(bool value) => expanded = value;

        /// <summary>The value of a field (a field name or a TreeListColumn) of the node's row.</summary>
        public object GetValue(object column) =>
            DataHelper.GetValue(Row, column is TreeListColumn c ? c.FieldName : Convert.ToString(column));
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        public bool ShowIndentAsRowStyle { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    /// <summary>Rows of DataSource nested by ParentFieldName = KeyFieldName of another row; rows without a parent are roots.</summary>
    public class TreeList : Control, ISupportInitialize, IGridCoreOwner
    {
        const int Indent = 16;
        readonly GridCore core = new GridCore();
        object dataSource;
        string keyField = "ID", parentField = "ParentID";
        IList list = new ArrayList();
        PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
        IBindingList watched;
        List<TreeListNode> roots = new List<TreeListNode>(), visible = new List<TreeListNode>();
        TreeListNode focusedNode;
        ButtonEdit buttonHost;

        public TreeList()
        {
            core.Owner = this;
            core.RowHeadersVisible = false;
            core.CellPainting += PaintCell;
            core.CellMouseClick += (s, e) => { var n = Node(e.RowIndex); if (n != null && e.ColumnIndex >= 0 && core.Columns[e.ColumnIndex].DisplayIndex == 0 && e.X < (n.Level + 1) * Indent) Toggle(e.RowIndex); };
            core.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Toggle(e.RowIndex); };
            core.CurrentCellChanged += (s, e) => { if (core.CurrentCell != null) focusedNode = Node(core.CurrentCell.RowIndex); };
            Columns.Changed = () => core.Request(true);
            Controls.Add(core);
            Size = new Size(400, 200);
        }

        public object DataSource { get => dataSource; set { dataSource = value; Build(); } }
        public string KeyFieldName { get => keyField; set { keyField = value; Build(); } }
        public string ParentFieldName { get => parentField; set { parentField = value; Build(); } }
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public List<TreeListNode> Nodes => roots;

        public TreeListNode FocusedNode
        {
            get => focusedNode;
            set
            {
                for (var p = value?.ParentNode; p != null; p = p.ParentNode) p.SetExpanded(true);
                focusedNode = value;
                RefreshVisible();
                core.SelectRow(visible.IndexOf(value));
            }
        }

        internal IEnumerable<TreeListNode> AllNodes() => Walk(roots, false);
        public void BeginInit() { }
        public void EndInit() { }

        static IEnumerable<TreeListNode> Walk(IEnumerable<TreeListNode> nodes, bool onlyExpanded)
        {
            foreach (var n in nodes)
            {
                yield return n;
                if (!onlyExpanded || n.Expanded)
                    foreach (var c in Walk(n.Nodes, onlyExpanded)) yield return c;
            }
        }

        TreeListNode Node(int row) => row >= 0 && row < visible.Count ? visible[row] : null;

        void Build()
        {
            if (watched != null) watched.ListChanged -= OnListChanged;
            list = DataHelper.ToList(dataSource);
            props = DataHelper.Properties(list);
            watched = dataSource == null ? null : list as IBindingList;
            if (watched != null) watched.ListChanged += OnListChanged;

            var expanded = new HashSet<object>(AllNodes().Where(n => n.Expanded).Select(n => n.GetValue(keyField)).Where(k => k != null));
            object focusedKey = focusedNode?.GetValue(keyField);
            var nodes = list.Cast<object>().Select(r => new TreeListNode(this, r)).ToList();
            var byKey = new Dictionary<object, TreeListNode>();
            foreach (var n in nodes)
            {
                var k = n.GetValue(keyField);
                if (k != null && !byKey.ContainsKey(k)) byKey[k] = n;
                if (k != null && expanded.Contains(k)) n.SetExpanded(true);
            }
            roots = new List<TreeListNode>();
            foreach (var n in nodes)
            {
                var pk = n.GetValue(parentField);
                if (pk != null && byKey.TryGetValue(pk, out var parent) && !IsWithin(parent, n)) { parent.Nodes.Add(n); n.ParentNode = parent; }
                else roots.Add(n);
            }
            focusedNode = (focusedKey == null ? null : nodes.FirstOrDefault(n => Equals(n.GetValue(keyField), focusedKey))) ?? roots.FirstOrDefault();

            foreach (PropertyDescriptor p in props)
            {
                if (DataHelper.IsDetailList(p.PropertyType)) continue;
                var col = Columns.ColumnByFieldName(p.Name);
                bool service = p.Name == keyField || p.Name == parentField;
                if (service && col != null && col.Tag == (object)this) Columns.Remove(col);
                else if (!service && col == null) Columns.Add(new TreeListColumn { FieldName = p.Name, Name = "col" + p.Name, Visible = true, Tag = this });
            }
            NodesChanged();
        }

        static bool IsWithin(TreeListNode node, TreeListNode ancestor)
        {
            for (var p = node; p != null; p = p.ParentNode) if (p == ancestor) return true;
            return false;
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (core.IsHandleCreated && core.InvokeRequired) { core.Request(false, true); return; }
            Build();
        }

        void RefreshVisible() => visible = Walk(roots, true).ToList();

        internal void NodesChanged()
        {
            RefreshVisible();
            core.Request(false);
        }

        void Toggle(int row)
        {
            var n = Node(row);
            if (n == null || !n.HasChildren) return;
            n.Expanded = !n.Expanded;
        }

        void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || core.Columns[e.ColumnIndex].DisplayIndex != 0) return;
            var n = Node(e.RowIndex);
            if (n == null) return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            var b = e.CellBounds;
            using (var bg = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) e.Graphics.FillRectangle(bg, b);
            using (var pen = new Pen(core.GridColor)) e.Graphics.DrawLines(pen, new[] { new Point(b.X, b.Bottom - 1), new Point(b.Right - 1, b.Bottom - 1), new Point(b.Right - 1, b.Y) });
            int x = b.X + n.Level * Indent;
            Color fore = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            if (n.HasChildren)
                TextRenderer.DrawText(e.Graphics, n.Expanded ? "-" : "+", e.CellStyle.Font, new Rectangle(x, b.Y, Indent, b.Height), fore,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, new Rectangle(x + Indent, b.Y, Math.Max(0, b.Right - x - Indent), b.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && watched != null) watched.ListChanged -= OnListChanged;
            base.Dispose(disposing);
        }

        #region IGridCoreOwner
        IList<ColumnBase> IGridCoreOwner.ShownColumns => Columns.Shown.Cast<ColumnBase>().ToList();
        int IGridCoreOwner.RowTotal => visible.Count;
        int IGridCoreOwner.FocusedRow => focusedNode == null ? -1 : visible.IndexOf(focusedNode);
        object IGridCoreOwner.RawValue(int row, ColumnBase c) => props.Find(c.FieldName, false) == null ? null : Node(row)?.GetValue(c.FieldName);

        string IGridCoreOwner.DisplayText(int row, ColumnBase c)
        {
            object v = ((IGridCoreOwner)this).RawValue(row, c);
            return c.ColumnEdit != null ? c.ColumnEdit.GetDisplayText(v) : DataHelper.Format(v, c.DisplayFormat);
        }

        Type IGridCoreOwner.FieldType(ColumnBase c) => props.Find(c.FieldName, false)?.PropertyType;

        bool IGridCoreOwner.Editable(int row, ColumnBase c)
        {
            var p = props.Find(c.FieldName, false);
            return OptionsBehavior.Editable && !c.OptionsColumn.ReadOnly && p != null && !p.IsReadOnly;
        }

        void IGridCoreOwner.PushValue(int row, ColumnBase c, object value)
        {
            try { DataHelper.SetValue(Node(row)?.Row, c.FieldName, value); } catch (Exception) { }
        }

        void IGridCoreOwner.CellButton(int row, ColumnBase c)
        {
            if (!(c.ColumnEdit is RepositoryItemButtonEdit be)) return;
            focusedNode = Node(row);
            if (buttonHost == null) { buttonHost = new ButtonEdit { Visible = false }; Controls.Add(buttonHost); }
            be.RaiseButton(buttonHost, be.Buttons.FirstOrDefault(b => b.Visible) ?? new EditorButton());
        }

        RepositoryItem IGridCoreOwner.CellEditor(int row, ColumnBase c) => c.ColumnEdit;
        void IGridCoreOwner.Reload() => Build();
        #endregion
    }
}
