// Stand-in for DevExpress.XtraBars (not served here): BarManager, Bar and BarButtonItem as a ToolStrip of buttons on the manager's form, over System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Puts each Bar of a BarManager on the manager's Form as a docked ToolStrip of buttons that
    /// raise ItemClick. A Standalone bar gets no docking here, whereas DevExpress places such a bar
    /// in a StandaloneBarDockControl.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarManager : Component
    {
        Control form;
        public BarManager() { Bars = new Bars(this); }
        public Bars Bars { get; }

        /// <summary>The control that shows the bars.</summary>
        public Control Form
        {
            get => form;
            set { form = value; foreach (var b in Bars) b.Attach(); }
        }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager manager;
        internal Bars(BarManager m) { manager = m; }
        public new void Add(Bar bar) { if (!Contains(bar)) base.Add(bar); }
        protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = manager; item.Attach(); }
        protected override void RemoveItem(int index) { this[index].Strip.Parent?.Controls.Remove(this[index].Strip); base.RemoveItem(index); }
    }

    public class Bar
    {
        BarDockStyle dock = BarDockStyle.Top;
        internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

        public Bar() { }
        public Bar(BarManager manager, string name) { Manager = manager; Strip.Name = name; }
        public BarManager Manager { get; internal set; }

        public BarDockStyle DockStyle
        {
            get => dock;
            set
            {
                dock = value;
                Strip.Dock = value == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : value == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                    : value == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : value == BarDockStyle.Top ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.None;
            }
        }

        internal void Attach()
        {
            var form = Manager?.Form;
            if (form != null && Strip.Parent != form && Manager.Bars.Contains(this)) form.Controls.Add(Strip);
        }

        public void AddItem(BarItem item) => Strip.Items.Add(item.ToolItem);
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
    }

    public abstract class BarItem : Component
    {
        BarItemVisibility visibility;
        internal readonly ToolStripItem ToolItem;

        protected BarItem()
        {
            ToolItem = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            ToolItem.Click += (s, e) => OnClick();
        }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get => ToolItem.Text; set => ToolItem.Text = value; }
        public bool Enabled { get => ToolItem.Enabled; set => ToolItem.Enabled = value; }

        public BarItemVisibility Visibility
        {
            get => visibility;
            set { visibility = value; ToolItem.Visible = value == BarItemVisibility.Always || value == BarItemVisibility.OnlyInRuntime; }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Clicks the item as the user would: nothing happens while it is disabled.</summary>
        public void PerformClick() { if (Enabled) OnClick(); }

        void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; }
    }
}
