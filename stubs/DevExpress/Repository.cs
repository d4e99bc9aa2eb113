// Stand-in for DevExpress.XtraEditors.Repository / XtraEditors.Controls (not served here): editor settings (repository items), editor buttons, lookup columns and radio items, over System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Imitates DevExpress editor settings over WinForms. Each repository item stores editor
    /// properties, and every setter that calls Changed tells the owning BaseEdit through
    /// PropertiesChanged. The button, lookup column and radio item collections report their changes
    /// the same way, through NotifyingCollection.Changed, which the owning item wires to its own
    /// Changed.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinRight, SpinLeft, SpinUp, SpinDown, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, DropDown }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }

        internal string Glyph => !string.IsNullOrEmpty(Caption) ? Caption
            : Kind == ButtonPredefines.Delete || Kind == ButtonPredefines.Close || Kind == ButtonPredefines.Clear ? "×"
            : Kind == ButtonPredefines.Plus ? "+" : Kind == ButtonPredefines.Minus ? "-"
            : Kind == ButtonPredefines.SpinUp || Kind == ButtonPredefines.Up ? "^" : "...";
    }

    /// <summary>Collection that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal Action Changed;
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }
    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum TimeEditStyle { SpinButtons, TouchUI }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
    public class MaskSettings
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values go into a private dictionary that nothing here reads, so they have no effect on
        /// input, unlike DevExpress, where MaskSettings.Set configures the editor's mask.
        /// </summary>
        public void Set(string name, object value) => values[name] = value;
    }

    /// <summary>Settings of an editor; shared by a standalone editor and by grid columns (ColumnEdit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        string nullText = ""; bool readOnly;
        internal BaseEdit Owner;
        protected void Changed() => Owner?.PropertiesChanged();

        public string NullText { get => nullText; set { nullText = value; Changed(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed(); } }
        public bool AllowFocused { get; set; } = true;
        public bool BeepOnError { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public string Name { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public event EventHandler EditValueChanged;
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);

        /// <summary>The text a cell or editor shows for a value.</summary>
        public virtual string GetDisplayText(object value) => DataHelper.Format(value, DisplayFormat);
        internal virtual BaseEdit CreateEditor() => new TextEdit();
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so every setter still notifies the owner
        /// at once during initialization, unlike DevExpress, which holds those updates until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        char passwordChar;
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Changed(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit()
        {
            Buttons.Changed = Changed;
            if (!(this is RepositoryItemPopupBase) && !(this is RepositoryItemSpinEdit) && !(this is RepositoryItemTimeEdit))
                Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => style; set { style = value; Changed(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButton(object sender, EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }
        public override string GetDisplayText(object value) => TextEditStyle == TextEditStyles.Standard ? base.GetDisplayText(value) : "";
        internal override BaseEdit CreateEditor() => new ButtonEdit();
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public int DropDownRows { get; set; } = 7;
    }

    public class RepositoryItemCalcEdit : RepositoryItemPopupBase { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal inc = 1, min, max;
        public decimal Increment { get => inc; set { inc = value; Changed(); } }
        public decimal MinValue { get => min; set { min = value; Changed(); } }
        public decimal MaxValue { get => max; set { max = value; Changed(); } }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public override string GetDisplayText(object value) => DataHelper.Format(value, DisplayFormat);
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public TimeEditStyle TimeEditStyle { get; set; }
        public override string GetDisplayText(object value) =>
            value is DateTime d && string.IsNullOrEmpty(DisplayFormat.FormatString) ? d.ToString("t") : base.GetDisplayText(value);
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        public string Caption { get => caption; set { caption = value; Changed(); } }
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        string on = "On", off = "Off";
        public string OnText { get => on; set { on = value; Changed(); } }
        public string OffText { get => off; set { off = value; Changed(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode mode;
        public PictureSizeMode SizeMode { get => mode; set { mode = value; Changed(); } }
        public bool ShowMenu { get; set; } = true;
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.Changed = Changed; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public override string GetDisplayText(object value) =>
            Items.FirstOrDefault(i => DataHelper.ValuesEqual(i.Value, value))?.Description ?? "";
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public int MarqueeAnimationSpeed { get; set; } = 30;
    }

    /// <summary>Lookup settings: rows of DataSource, the value kept (ValueMember) and the text shown (DisplayMember).</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource; string valueMember = "", displayMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; OnDataSourceChanged(); Changed(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; Changed(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Changed(); } }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;

        protected virtual void OnDataSourceChanged() { }
        internal IList Rows() => DataHelper.ToList(DataSource);

        internal object ValueOf(object row) => string.IsNullOrEmpty(ValueMember) ? row : DataHelper.GetValue(row, ValueMember);
        internal virtual string TextOf(object row) =>
            string.IsNullOrEmpty(DisplayMember) ? Convert.ToString(row) : Convert.ToString(DataHelper.GetValue(row, DisplayMember));

        internal object RowOf(object value)
        {
            if (value == null) return null;
            foreach (object r in Rows()) if (DataHelper.ValuesEqual(ValueOf(r), value)) return r;
            return null;
        }

        public override string GetDisplayText(object value)
        {
            object row = RowOf(value);
            return row == null ? NullText : TextOf(row);
        }
        internal override BaseEdit CreateEditor() => new LookUpEdit();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit() { Columns.Changed = Changed; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>One column per field of the data source rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in DataHelper.Properties(Rows()))
                if (!DataHelper.IsDetailList(p.PropertyType)) Columns.Add(new LookUpColumnInfo(p.Name, p.Name));
        }

        /// <summary>The text of a row in the drop-down list: its visible columns, or the display member.</summary>
        internal string ListTextOf(object row)
        {
            // With two or more visible columns, the stub joins their values into one string with "
            // - " (a row with Name "A" and Code 7 gives "A - 7"), unlike DevExpress, whose
            // drop-down shows each column in its own grid column.
            var cols = Columns.Where(c => c.Visible).ToList();
            if (cols.Count < 2) return TextOf(row);
            return string.Join(" - ", cols.Select(c => Convert.ToString(DataHelper.GetValue(row, c.FieldName))));
        }
    }

    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        XtraTreeList.TreeList tree;
        public XtraTreeList.TreeList TreeList
        {
            get => tree ?? (TreeList = new XtraTreeList.TreeList());
            set { tree = value; if (value != null && DataSource != null) value.DataSource = DataSource; }
        }
        public bool AutoExpandAllNodes { get; set; }
        protected override void OnDataSourceChanged() => TreeList.DataSource = DataSource;
        internal override BaseEdit CreateEditor() => new TreeListLookUpEdit();
    }
}
