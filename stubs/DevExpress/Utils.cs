// Stand-in for DevExpress.Utils / DevExpress.Data (not served here): shared enums, appearance and format settings, DXMouseEventArgs, DX menus, FlyoutPanel and the list/value helpers the grid, tree and editors share, over System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Data
{
    /// <summary>
    /// Imitates shared DevExpress types: enums, format and appearance settings applied to WinForms
    /// controls, a FlyoutPanel placed over its owner, and a DX popup menu shown as a
    /// ContextMenuStrip. DataHelper turns any accepted data source into an IList, and reads,
    /// writes, converts, compares and formats field values through TypeDescriptor.
    /// </summary>
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    /// <summary>Reads the rows and fields of any data source the controls accept.</summary>
    internal static class DataHelper
    {
        public static IList ToList(object source)
        {
            if (source == null) return new ArrayList();
            if (source is IListSource ls) return ls.GetList();
            if (source is IList l) return l;
            if (source is IEnumerable e)
            {
                Type t = ElementType(source.GetType());
                if (t != null) return (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(t), e);
                return new ArrayList(e.Cast<object>().ToList());
            }
            return new ArrayList { source };
        }

        static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            var en = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return en?.GetGenericArguments()[0];
        }

        public static PropertyDescriptorCollection Properties(IList list)
        {
            if (list is ITypedList tl) return tl.GetItemProperties(null);
            Type t = ElementType(list.GetType());
            if ((t == null || t == typeof(object)) && list.Count > 0 && list[0] != null) t = list[0].GetType();
            return t == null ? new PropertyDescriptorCollection(null) : TypeDescriptor.GetProperties(t);
        }

        public static bool IsDetailList(Type t) =>
            t != typeof(string) && t != typeof(byte[]) && typeof(IEnumerable).IsAssignableFrom(t);

        public static PropertyDescriptor Find(object row, string field) =>
            row == null || string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(row).Find(field, false);

        public static object GetValue(object row, string field) => Find(row, field)?.GetValue(row);

        public static void SetValue(object row, string field, object value)
        {
            var pd = Find(row, field);
            if (pd != null && !pd.IsReadOnly) pd.SetValue(row, ChangeType(value, pd.PropertyType));
        }

        public static object ChangeType(object v, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (v == null || v is DBNull || (v is string s && s.Trim() == "" && u != typeof(string)))
                return t.IsValueType && u == t ? Activator.CreateInstance(t) : null;
            if (u.IsInstanceOfType(v)) return v;
            if (u.IsEnum) return Enum.ToObject(u, Convert.ToInt64(v));
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(v, u, CultureInfo.CurrentCulture);
            var conv = TypeDescriptor.GetConverter(u);
            return conv.CanConvertFrom(v.GetType()) ? conv.ConvertFrom(v) : v;
        }

        public static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a) == Convert.ToDecimal(b);
            return false;
        }

        static bool IsNumber(object o) => o is byte || o is short || o is int || o is long || o is decimal || o is double || o is float || o is sbyte || o is ushort || o is uint || o is ulong || o is Enum;

        public static string Format(object v, Utils.FormatInfo f)
        {
            if (v == null || v is DBNull) return "";
            string fmt = f?.FormatString;
            if (string.IsNullOrEmpty(fmt) && v is DateTime) fmt = "d";
            if (!string.IsNullOrEmpty(fmt))
                return fmt.Contains("{") ? string.Format(fmt, v) : v is IFormattable fo ? fo.ToString(fmt, null) : v.ToString();
            return Convert.ToString(v);
        }

        public static Image ToImage(object v)
        {
            if (v is Image img) return img;
            if (v is byte[] b && b.Length > 0)
                try { return Image.FromStream(new MemoryStream(b)); } catch { }
            return null;
        }
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum SvgImageColorizationMode { Default, None, CommonPalette, Full }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>Colours, font and alignment: stored; editors apply font, colours and horizontal alignment.</summary>
    public class AppearanceObject
    {
        Font font; Color back, fore;
        public Font Font { get => font; set { font = value; Options.UseFont = true; } }
        public Color BackColor { get => back; set { back = value; Options.UseBackColor = true; } }
        public Color ForeColor { get => fore; set { fore = value; Options.UseForeColor = true; } }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        internal void ApplyTo(Control c)
        {
            if (Options.UseFont && font != null) c.Font = font;
            if (Options.UseBackColor && back != Color.Empty && back != Color.Transparent) c.BackColor = back;
            if (Options.UseForeColor && fore != Color.Empty) c.ForeColor = fore;
            if (c is TextBox tb && Options.UseTextOptions && TextOptions.HAlignment != HorzAlignment.Default)
                tb.TextAlign = TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
                    : TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }

    public class FlyoutPanelOptions
    {
        public Win.PopupToolWindowAnchor AnchorType { get; set; }
        public bool CloseOnOuterClick { get; set; }
    }
    public class FlyoutPanelButtonOptions
    {
        public ContentAlignment ButtonPanelContentAlignment { get; set; }
    }

    /// <summary>A panel that stays hidden until ShowPopup places it over its OwnerControl.</summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        readonly HashSet<Control> hooked = new HashSet<Control>();
        public FlyoutPanel() { Visible = false; BorderStyle = BorderStyle.FixedSingle; }
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();
        public Control OwnerControl { get; set; }

        public void ShowPopup()
        {
            if (OwnerControl != null && Parent != null)
            {
                Rectangle o = Parent.RectangleToClient(OwnerControl.RectangleToScreen(OwnerControl.ClientRectangle));
                int x = o.Left, y = o.Top;
                switch (Options.AnchorType)
                {
                    case Win.PopupToolWindowAnchor.TopRight: x = o.Right - Width; break;
                    case Win.PopupToolWindowAnchor.Center: x = o.Left + (o.Width - Width) / 2; y = o.Top + (o.Height - Height) / 2; break;
                    case Win.PopupToolWindowAnchor.BottomCenter: x = o.Left + (o.Width - Width) / 2; y = o.Bottom - Height; break;
                    case Win.PopupToolWindowAnchor.BottomLeft: y = o.Bottom - Height; break;
                    case Win.PopupToolWindowAnchor.BottomRight: x = o.Right - Width; y = o.Bottom - Height; break;
                    case Win.PopupToolWindowAnchor.TopCenter: x = o.Left + (o.Width - Width) / 2; break;
                }
                Location = new Point(Math.Max(0, x), Math.Max(0, y));
                // Only the owner and the controls inside it at this moment get a MouseDown
                // handler, so a click elsewhere on the form leaves the panel open, unlike
                // DevExpress, where any click outside the panel closes it.
                if (Options.CloseOnOuterClick) Hook(OwnerControl);
            }
            Visible = true;
            BringToFront();
        }

        void Hook(Control c)
        {
            if (hooked.Add(c)) c.MouseDown += (s, e) => HidePopup();
            foreach (Control ch in c.Controls) Hook(ch);
        }

        public void HidePopup() => Visible = false;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class FlyoutPanelControl : Panel, ISupportInitialize
    {
        public FlyoutPanel FlyoutPanel { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Manual, TopLeft, TopCenter, TopRight, Left, Center, Right, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public event EventHandler Click;
        public void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXPopupMenu : DXMenuItem
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>Shows the items as a context menu at a point of the control.</summary>
        public void ShowPopup(Control control, Point pt)
        {
            var menu = new ContextMenuStrip { RightToLeft = control.RightToLeft };
            foreach (var it in Items)
            {
                var item = it;
                menu.Items.Add(new ToolStripMenuItem(item.Caption, null, (s, e) => item.OnClick()));
            }
            menu.Show(control, pt);
        }
    }
}
