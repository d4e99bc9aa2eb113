// Stand-in for DevExpress.XtraLayout (not served here): a LayoutControl that places each item's caption and control at the item's designed bounds (stretched to the control's width), or stacks items without bounds, over System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public Locations TextLocation { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutGroupItemCollection : List<BaseLayoutItem> { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        internal IEnumerable<LayoutControlItem> AllItems() =>
            Items.SelectMany(i => i is LayoutControlGroup g ? g.AllItems() : i is LayoutControlItem li ? new[] { li } : Enumerable.Empty<LayoutControlItem>());
    }

    public class LayoutOptionsView
    {
        public bool RightToLeftMirroringApplied { get; set; }
    }
    public class LayoutOptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        const int Pad = 10;
        readonly Dictionary<LayoutControlItem, Label> labels = new Dictionary<LayoutControlItem, Label>();

        public LayoutControlGroup Root { get; set; } = new LayoutControlGroup();
        public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();
        public LayoutOptionsCustomizationForm OptionsCustomizationForm { get; } = new LayoutOptionsCustomizationForm();
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Control = control, Name = control?.Name };
            Root.Items.Add(item);
            if (control != null) Controls.Add(control);
            PerformLayout();
            return item;
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            bool rtl = RightToLeft == RightToLeft.Yes;
            float sx = Root.Size.Width > 2 * Pad ? (ClientSize.Width - 2f * Pad) / (Root.Size.Width - 2 * Pad) : 1f;
            int y = Pad;
            foreach (var item in Root.AllItems())
            {
                if (item.Control == null) continue;
                bool top = item.TextLocation == Locations.Top;
                bool showText = item.TextVisible && !string.IsNullOrEmpty(item.Text);
                Rectangle r;
                if (!item.Size.IsEmpty)
                    r = new Rectangle(Pad + (int)(item.Location.X * sx), Pad + item.Location.Y, (int)(item.Size.Width * sx), item.Size.Height);
                else
                {
                    int h = item.Control.Height + (showText && top ? 18 : 0) + 4;
                    r = new Rectangle(Pad, y, ClientSize.Width - 2 * Pad, h);
                    y += h;
                }
                r.Inflate(-2, -2);
                if (!labels.TryGetValue(item, out var label))
                {
                    labels[item] = label = new Label { AutoEllipsis = true };
                    Controls.Add(label);
                }
                label.Visible = showText;
                if (showText)
                {
                    label.Text = item.Text;
                    if (top)
                    {
                        label.TextAlign = rtl ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                        label.Bounds = new Rectangle(r.X, r.Y, r.Width, 16);
                        r = new Rectangle(r.X, r.Y + 18, r.Width, r.Height - 18);
                    }
                    else
                    {
                        int tw = (item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width) + 6;
                        label.TextAlign = rtl ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
                        label.Bounds = rtl ? new Rectangle(r.Right - tw, r.Y + 3, tw, r.Height - 3) : new Rectangle(r.X, r.Y + 3, tw, r.Height - 3);
                        r = rtl ? new Rectangle(r.X, r.Y, r.Width - tw, r.Height) : new Rectangle(r.X + tw, r.Y, r.Width - tw, r.Height);
                    }
                }
                item.Control.Bounds = r;
            }
        }
    }
}
