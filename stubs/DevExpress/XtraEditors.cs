// Stand-in for DevExpress.XtraEditors (not served here): XtraForm, XtraUserControl, XtraMessageBox, LabelControl, SimpleButton and the value editors (BaseEdit and its kinds) over System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor keeps its EditValue in BaseEdit and copies it into one hosted WinForms control
    /// through ShowValue, while a sync flag stops the control's own change events from writing that
    /// value back. Changes the user makes come back through FromInner, and each real change raises
    /// EditValueChanged, the repository item's event and a write to any EditValue binding. Unlike
    /// DevExpress, nothing here draws skins or reads an IStyleController, and StyleController is
    /// only stored.
    /// </summary>
    public interface IStyleController { }

    public class FormIconOptions
    {
        readonly Form form; Image image;
        internal FormIconOptions(Form f) { form = f; }
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                if (value != null) form.Icon = Icon.FromHandle(new Bitmap(value, 32, 32).GetHicon());
            }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }

        /// <summary>Called by Mono when the form closes: as .NET does, only the focused editor is validated.</summary>
        public override bool ValidateChildren()
        {
            for (var c = ActiveControl; c != null && c != this; c = c.Parent)
                if (c is BaseEdit edit) return edit.ValidateValue();
            return true;
        }
    }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Each overload hands off to the standard System.Windows.Forms MessageBox, so the dialog
        /// lacks the skinned look that XtraMessageBox draws in DevExpress.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    /// <summary>A label that grows to fit its text, keeping its right edge on right-to-left forms.</summary>
    public class LabelControl : Label
    {
        /// <summary>
        /// This is only stored and no border is drawn, unlike the LabelControl of DevExpress, which
        /// draws the chosen border around the label.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Appearance.ApplyTo(this); Fit(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (IsHandleCreated) Fit(); }

        void Fit()
        {
            bool rtl = RightToLeft == RightToLeft.Yes;
            TextAlign = rtl ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
            Size pref = GetPreferredSize(Size.Empty);
            if (pref.Width > Width) { if (rtl) Left -= pref.Width - Width; Width = pref.Width; }
            if (pref.Height > Height) Height = pref.Height;
        }
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// This is never applied to the button, unlike the SimpleButton of DevExpress, where
        /// Appearance sets the button's colors and font.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Base of the value editors: EditValue (raised through EditValueChanged and written back to
    /// "EditValue" data bindings), Text, ErrorText (shown by an error icon until the value changes)
    /// and the settings in Properties. Each kind hosts one WinForms control.
    /// </summary>
    public class BaseEdit : Control
    {
        static readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        RepositoryItem properties;
        object editValue;
        string errorText = "";
        bool sync, writing;
        internal readonly Control Inner;

        public BaseEdit()
        {
            properties = CreateProperties();
            properties.Owner = this;
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Size = new Size(100, 20);
            UpdateInner();
            // An empty editor writes null to its EditValue binding, as on .NET (Mono writes DBNull).
            DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding b && b.PropertyName == nameof(EditValue)) b.DataSourceNullValue = null; };
        }

        protected virtual RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        internal virtual Control CreateInner() => new TextBox();

        public RepositoryItem Properties => properties;
        public IStyleController StyleController { get; set; }
        public event EventHandler EditValueChanged;

        internal void UseProperties(RepositoryItem item)
        {
            if (properties.Owner == this) properties.Owner = null;
            properties = item;
            item.Owner = this;
            PropertiesChanged();
        }

        public object EditValue
        {
            get { FlushInner(); return editValue; }
            set
            {
                if (writing) return;
                value = Normalize(value);
                if (Equals(editValue, value)) { UpdateInner(); return; }
                editValue = value;
                ErrorText = "";
                UpdateInner();
                OnEditValueChanged();
            }
        }

        protected object RawValue => editValue;
        protected virtual object Normalize(object value) => value is DBNull ? null : value;
        protected virtual void FlushInner() { }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
            writing = true;
            try
            {
                foreach (Binding b in DataBindings)
                    if (b.PropertyName == nameof(EditValue))
                        try { b.WriteValue(); } catch { }
            }
            finally { writing = false; }
        }

        internal bool ValidateValue()
        {
            var e = new System.ComponentModel.CancelEventArgs();
            OnValidating(e);
            return !e.Cancel;
        }

        /// <summary>Called by the hosted control when the user changes it.</summary>
        protected void FromInner(object value) { if (!sync) EditValue = value; }

        internal void PropertiesChanged() { if (!IsDisposed) { UpdateInner(); UpdateButtons(); } }

        protected void UpdateInner()
        {
            if (Inner == null) return;
            sync = true;
            try { ShowValue(); } finally { sync = false; }
        }

        protected virtual void ShowValue() { }
        internal virtual void UpdateButtons() { }

        public override string Text { get => Properties.GetDisplayText(editValue) ?? ""; set => EditValue = value; }

        public string ErrorText
        {
            get => errorText;
            set
            {
                value = value ?? "";
                if (value == errorText) return;
                errorText = value;
                errors.SetIconAlignment(this, RightToLeft == RightToLeft.Yes ? ErrorIconAlignment.MiddleLeft : ErrorIconAlignment.MiddleRight);
                errors.SetError(this, value);
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner?.Focus(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); properties.Appearance.ApplyTo(Inner); }
        protected override void OnRightToLeftChanged(EventArgs e) { base.OnRightToLeftChanged(e); UpdateButtons(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && properties.Owner == this) properties.Owner = null;
            base.Dispose(disposing);
        }
    }

    public class TextEdit : BaseEdit
    {
        internal TextBox Box => Inner as TextBox;
        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        internal override Control CreateInner()
        {
            var tb = new TextBox();
            tb.TextChanged += (s, e) => FromInner(tb.Text);
            return tb;
        }

        protected override void ShowValue()
        {
            if (Box == null) return;
            string t = RawValue is string s ? s : DataHelper.Format(RawValue, Properties.DisplayFormat);
            if (Box.Text != t) Box.Text = t;
            Box.ReadOnly = Properties.ReadOnly;
            Box.PasswordChar = Properties.PasswordChar;
        }

        public override string Text { get => Box?.Text ?? base.Text; set => EditValue = value; }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        internal override Control CreateInner()
        {
            var tb = (TextBox)base.CreateInner();
            tb.Multiline = true; tb.AcceptsReturn = true; tb.ScrollBars = ScrollBars.Vertical;
            return tb;
        }

        // Mono keeps a multi-line box at its first height until the editor is resized once shown.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke(new Action(() => { var s = Size; Size = new Size(s.Width, s.Height + 1); Size = s; }));
        }
    }

    /// <summary>A text editor with buttons (Properties.Buttons) that raise ButtonPressed and ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        Panel strip;
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
        public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }

        protected override void ShowValue()
        {
            base.ShowValue();
            if (Box != null && Properties.TextEditStyle != TextEditStyles.Standard) Box.ReadOnly = true;
        }

        internal override void UpdateButtons()
        {
            var shown = Properties.Buttons.Where(b => b.Visible && b.Kind != ButtonPredefines.Combo).ToList();
            if (strip == null)
            {
                if (shown.Count == 0) return;
                strip = new Panel();
                Controls.Add(strip);
            }
            strip.Dock = RightToLeft == RightToLeft.Yes ? DockStyle.Left : DockStyle.Right;
            strip.Controls.Clear();
            foreach (var b in shown)
            {
                var btn = new Label { Text = b.Glyph, Width = 22, Dock = DockStyle.Left, Enabled = b.Enabled, BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Control };
                var button = b;
                btn.Click += (s, e) => Properties.RaiseButton(this, button);
                strip.Controls.Add(btn);
            }
            strip.Width = 22 * shown.Count;
            strip.Visible = shown.Count > 0;
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
    }

    /// <summary>
    /// Lookup over a drop-down list: the list shows the rows of Properties.DataSource, the box shows
    /// the display member of the chosen row and EditValue is its value member.
    /// </summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        internal sealed class Item
        {
            public object Value; public string Text;
            public override string ToString() => Text;
        }

        ComboBox Combo => (ComboBox)Inner;
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;

        internal override Control CreateInner()
        {
            var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.DropDown += (s, e) => UpdateInner();
            cb.SelectedIndexChanged += (s, e) => { if (cb.SelectedItem is Item it) FromInner(it.Value); };
            return cb;
        }

        internal virtual IEnumerable<Item> ListItems() =>
            Properties.Rows().Cast<object>().Select(r => new Item { Value = Properties.ValueOf(r), Text = Properties.TextOf(r) });

        protected override void ShowValue()
        {
            var cb = Combo;
            var items = ListItems().ToList();
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.AddRange(items.ToArray());
            cb.SelectedIndex = items.FindIndex(i => DataHelper.ValuesEqual(i.Value, RawValue));
            cb.EndUpdate();
            cb.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            cb.Enabled = !Properties.ReadOnly;
        }

        public override string Text
        {
            get => Properties.GetDisplayText(RawValue);
            set
            {
                var row = Properties.Rows().Cast<object>().FirstOrDefault(r => Properties.TextOf(r) == value);
                if (row != null) EditValue = Properties.ValueOf(row);
            }
        }

    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        internal override IEnumerable<Item> ListItems() =>
            Properties.Rows().Cast<object>().Select(r => new Item { Value = Properties.ValueOf(r), Text = Properties.ListTextOf(r) });
    }

    /// <summary>Lookup whose list is the tree of Properties.TreeList (KeyFieldName/ParentFieldName), children indented under their parents.</summary>
    public class TreeListLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemTreeListLookUpEdit();
        public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)base.Properties;
        internal override IEnumerable<Item> ListItems() =>
            Properties.TreeList.AllNodes().Select(n => new Item
            {
                Value = Properties.ValueOf(n.Row),
                Text = string.Concat(Enumerable.Repeat("· ", n.Level)) + Properties.TextOf(n.Row)
            });
    }

    public class SpinEdit : ButtonEdit
    {
        NumericUpDown Nud => (NumericUpDown)Inner;
        bool typing;
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        internal override Control CreateInner()
        {
            var n = new NumericUpDown { Minimum = -1000000000m, Maximum = 1000000000m, RightToLeft = RightToLeft.No };
            n.ValueChanged += (s, e) => FromInner(n.Value);
            // Mono reads a typed number only when the box is left: the value changes as it is typed, the text stays as typed.
            n.TextChanged += (s, e) =>
            {
                if (!n.ContainsFocus || !decimal.TryParse(n.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal v)) return;
                typing = true;
                try { FromInner(v); } finally { typing = false; }
            };
            return n;
        }

        protected override object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            try { return Convert.ToDecimal(value, CultureInfo.CurrentCulture); } catch { return null; }
        }

        public decimal Value { get => EditValue == null ? 0 : (decimal)EditValue; set => EditValue = value; }

        protected override void FlushInner() { if (Nud.Focused) { var _ = Nud.Value; } }

        static int Scale(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;

        protected override void ShowValue()
        {
            if (typing) return;
            var p = Properties;
            bool unlimited = p.MinValue == 0 && p.MaxValue == 0;
            // With no range set, the box is held to ±1,000,000,000 and a larger value is shown
            // clamped, while the SpinEdit of DevExpress then accepts any decimal.
            Nud.Minimum = unlimited ? -1000000000m : p.MinValue;
            Nud.Maximum = unlimited ? 1000000000m : p.MaxValue;
            Nud.Increment = p.Increment;
            decimal v = RawValue == null ? 0 : (decimal)RawValue;
            Nud.DecimalPlaces = Math.Min(4, Math.Max(Scale(p.Increment), Scale(v)));
            Nud.Value = Math.Max(Nud.Minimum, Math.Min(Nud.Maximum, v));
            Nud.ReadOnly = p.ReadOnly;
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        DateTimePicker Picker => (DateTimePicker)Inner;
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        internal override Control CreateInner()
        {
            // Mono's calendar draws no day whose text is taller than its cell, as at the default font size.
            var p = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = " ", CalendarFont = new Font(FontFamily.GenericSansSerif, 8f) };
            p.ValueChanged += (s, e) => FromInner(p.Value.Date);
            p.CloseUp += (s, e) => FromInner(p.Value.Date);
            return p;
        }

        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        protected override void ShowValue()
        {
            var p = Picker;
            if (RawValue is DateTime d && d >= p.MinDate && d <= p.MaxDate)
            {
                p.Value = d;
                p.CustomFormat = string.IsNullOrEmpty(Properties.DisplayFormat.FormatString)
                    ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : Properties.DisplayFormat.FormatString;
            }
            else p.CustomFormat = " ";
            p.Enabled = !Properties.ReadOnly;
        }
    }

    public class TimeEdit : ButtonEdit
    {
        DateTimePicker Picker => (DateTimePicker)Inner;
        protected override RepositoryItem CreateProperties() => new RepositoryItemTimeEdit();
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;

        internal override Control CreateInner()
        {
            var p = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = " ", ShowUpDown = true };
            p.ValueChanged += (s, e) => FromInner((RawValue is DateTime d ? d.Date : DateTime.Today) + p.Value.TimeOfDay);
            return p;
        }

        public DateTime Time { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        protected override void ShowValue()
        {
            if (RawValue is DateTime d)
            {
                Picker.Value = DateTime.Today + d.TimeOfDay;
                Picker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }
            else Picker.CustomFormat = " ";
            Picker.Enabled = !Properties.ReadOnly;
        }
    }

    public class CheckEdit : BaseEdit
    {
        CheckBox Box => (CheckBox)Inner;
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        internal override Control CreateInner()
        {
            var cb = new CheckBox();
            cb.CheckedChanged += (s, e) => FromInner(cb.Checked);
            return cb;
        }

        public bool Checked { get => EditValue is bool b && b; set => EditValue = value; }

        protected override void ShowValue()
        {
            Box.Checked = RawValue is bool b && b;
            Box.Text = Properties.Caption;
            Box.Enabled = !Properties.ReadOnly;
        }
    }

    public class ToggleSwitch : BaseEdit
    {
        CheckBox Box => (CheckBox)Inner;
        protected override RepositoryItem CreateProperties() => new RepositoryItemToggleSwitch();
        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;

        internal override Control CreateInner()
        {
            var cb = new CheckBox();
            cb.CheckedChanged += (s, e) => FromInner(cb.Checked);
            return cb;
        }

        public bool IsOn { get => EditValue is bool b && b; set => EditValue = value; }

        protected override void ShowValue()
        {
            bool on = RawValue is bool b && b;
            Box.Checked = on;
            Box.Text = on ? Properties.OnText : Properties.OffText;
            Box.Enabled = !Properties.ReadOnly;
        }
    }

    /// <summary>Shows EditValue (an Image or image bytes); its menu loads a picture from a file or clears it.</summary>
    public class PictureEdit : BaseEdit
    {
        object imageOf; Image image;
        PictureBox Box => (PictureBox)Inner;
        protected override RepositoryItem CreateProperties() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        internal override Control CreateInner() => new PictureBox { BorderStyle = BorderStyle.FixedSingle };

        public Image Image
        {
            get
            {
                if (!ReferenceEquals(imageOf, RawValue)) { imageOf = RawValue; image = DataHelper.ToImage(RawValue); }
                return image;
            }
            set => EditValue = value;
        }

        protected override void ShowValue()
        {
            var p = Properties;
            Box.Image = Image;
            Box.SizeMode = p.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage
                : p.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
            if (p.ShowMenu && Box.ContextMenuStrip == null && !p.ReadOnly)
            {
                var menu = new ContextMenuStrip();
                // The menu offers only these two commands, load and clear, while the PictureEdit
                // menu of DevExpress also offers cut, copy, paste and save.
                menu.Items.Add("تحميل صورة", null, (s, e) => LoadImage());
                menu.Items.Add("مسح", null, (s, e) => EditValue = null);
                Box.ContextMenuStrip = menu;
            }
        }

        void LoadImage()
        {
            using (var dlg = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif|*.*|*.*" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                using (var img = Image.FromFile(dlg.FileName)) EditValue = new Bitmap(img);
            }
        }
    }

    public class RadioGroup : BaseEdit
    {
        FlowLayoutPanel Panel => (FlowLayoutPanel)Inner;
        protected override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        internal override Control CreateInner() => new FlowLayoutPanel { WrapContents = true };

        public int SelectedIndex
        {
            get
            {
                var items = Properties.Items;
                for (int i = 0; i < items.Count; i++) if (DataHelper.ValuesEqual(items[i].Value, EditValue)) return i;
                return -1;
            }
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected override void ShowValue()
        {
            var items = Properties.Items;
            if (Panel.Controls.Count != items.Count)
            {
                Panel.Controls.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    var rb = new RadioButton { Text = items[i].Description, AutoSize = true };
                    var item = items[i];
                    rb.CheckedChanged += (s, e) => { if (rb.Checked) FromInner(item.Value); };
                    Panel.Controls.Add(rb);
                }
            }
            for (int i = 0; i < items.Count; i++)
                ((RadioButton)Panel.Controls[i]).Checked = DataHelper.ValuesEqual(items[i].Value, RawValue);
            Panel.Enabled = !Properties.ReadOnly;
        }
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemMarqueeProgressBar();
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        /// <summary>
        /// Properties are never read here, so the bar always animates at this fixed speed and its
        /// DevExpress settings have no effect.
        /// </summary>
        internal override Control CreateInner() => new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
    }
}
