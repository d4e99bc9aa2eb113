/*
 * Defines per-profile user settings and the helpers that display and validate them in DevExpress
 * editors. UserSettingTemplate passes one profile ID to three groups of read-only settings
 * (general, sales, purchase), and every getter looks up its own value by name through
 * GetPropertyValue and FromByte. PropCaption and PropControl turn the same property names into an
 * Arabic caption and a ready-to-use editor, so a settings screen can be built from the names
 * alone. Validate holds extension methods that check editor input and set its error text, and
 * methods that bind lookups, tree lookups and grid columns to data sources.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GymNote.Class;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static GymNote.Class.Commands;
using static GymNote.Class.Session;
using RepositoryItem = DevExpress.XtraEditors.Repository.RepositoryItem;
using Store = GymNote.DAL.Branch;
using SalesPoint = GymNote.DAL.Branch;
using Customer = GymNote.DAL.CustomerAndVendor;
using Vendor = GymNote.DAL.CustomerAndVendor;
using Drawer = GymNote.DAL.Drawer;

namespace GymNote.Class
{
    /// <summary>
    /// Groups one profile's settings into three sections that share the same ProfileID, which is
    /// fixed when the object is built.
    /// </summary>
    public class UserSettingTemplate
    {
        int ProfileID { get; set; }
        /// <summary>
        /// The three groups are built with the same ID, so every getter under this template reads
        /// values for the same profile.
        /// </summary>
        public UserSettingTemplate(int profileid)
        {
            ProfileID = profileid;
            General = new GeneralSettings(ProfileID);
            Sales = new SalesSettings(ProfileID);
            Purchase = new PurchaseSettings(ProfileID);
        }
        public GeneralSettings General { get; set; }
        public SalesSettings Sales { get; set; }
        public PurchaseSettings Purchase { get; set; }
        /// <summary>
        /// Maps a bare property name to its Arabic caption. nameof keeps only the last identifier,
        /// so nameof(Sales.CanSellCredit) is just "CanSellCredit", and group names and setting
        /// names share one set of keys. Two groups therefore cannot use the same property name,
        /// because the switch would then hold duplicate case labels and fail to compile.
        /// </summary>
        public static string PropCaption(string PropName)
        {
            switch (PropName)
            {
                case nameof(General):
                    return "اعدادات عامة";
                case nameof(Sales):
                    return "اعدادات المبيعات";
                case nameof(Purchase):
                    return "اعدادات المشتريات";
                case nameof(General.DefaultStore):
                    return "الفرع الافتراضي";
                case nameof(General.DefaultDrawer):
                    return "الخزينه الافتراضية";
                case nameof(General.DefaultVendor):
                    return "المورد الافتراضي";
                case nameof(General.DefaultCustomer):
                    return "العميل الافتراضي";
                case nameof(General.CanChangeStore):
                    return "السماح بتغيير الفرع";
                case nameof(General.CanChangeDrawer):
                    return "السماح بتغيير الخزينه";

                case nameof(General.ShowSideBar):
                    return "اظهار الشريط الجانبي";
                case nameof(General.ShowWatch):
                    return "اظهار الساعة";
                case nameof(General.ShowChart):
                    return "اظهار تحلسل المشتركين";


                case nameof(General.CanEditProduct):
                    return "السماح بتعديل الاصناف";
                case nameof(General.CanAddProduct):
                    return "السماح باضافة صنف جديد";
                case nameof(General.CanOpenProductList):
                    return "السماح بفتح قائمة الاصناف";
                case nameof(General.CanEditSavedInvoice):
                    return "السماح بتعديل الفواتير";
                case nameof(General.CanOpenPurchaseInvoice):
                    return "السماح بعمل فاتورة مشتريات";
                case nameof(Sales.CanSellCredit):
                    return "السماح بالبيع الاجل";
                case nameof(Sales.CanDelayPostToStore):
                    return "السماح بتاجيل التسليم";
                case nameof(Sales.CanChangeSalesDate):
                    return "السماح بتغيير تاريخ البيع";
                case nameof(Sales.CanChangeSalesPrice):
                    return "السماح بتغيير سعر";
                case nameof(Sales.HideCostInSales):
                    return "اخفاء سعر التكلفة في المبيعات";
                case nameof(Sales.MaxDiscountPerItem):
                    return "اقصى نسبة خصم على السلعة";
                case nameof(Sales.MaxDiscountInInvoice):
                    return "اقصى نسبة خصم على الفاتورة";
                case nameof(Sales.WarningIfExeedCredit):
                    return "تجاوز حد ائتمان العميل";
                case nameof(Sales.WarningIfSellLowerThanItemCost):
                    return "اذا كان السعر اقل من سعر التكلفة";
                case nameof(Purchase.CanChangePurchasePrice):
                    return "السماح بتغيير سعر الشراء";
                case nameof(Purchase.CanChangePurchaseDate):
                    return "السماح بتغيير تاريخ الشراء";
            }
            // A name with no caption comes back wrapped in dollar signs, so "Foo" shows as "$Foo$"
            // and a missing caption is easy to spot on screen.
            return "$" + PropName + "$";
        }
        /// <summary>
        /// Builds the editor that fits a setting's type and fills it with PropValue. A name it does
        /// not handle gets null, and its name, null text and value are left unset, so callers must
        /// check for null. The editor's Name is set to PropName, which lets a caller match the
        /// control back to the setting it edits.
        /// </summary>
        public static BaseEdit PropControl(string PropName, object PropValue)
        {
            BaseEdit ret = null;
            switch (PropName)
            {
                case nameof(General.DefaultStore):
                    // Lookup of branches from Session.Branch, keyed by ID and showing Name_AR; the
                    // other default lookups below follow the same pattern with their own Session
                    // lists.
                    ret = new LookUpEdit();
                    ((LookUpEdit)ret).IntializeData(Session.Branch
                        , nameof(Store.ID)
                        , nameof(SalesPoint.Name_AR));
                    ((LookUpEdit)ret).Properties.ShowHeader = false;
                    ((LookUpEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(General.DefaultDrawer):
                    ret = new LookUpEdit();
                    ((LookUpEdit)ret).IntializeData(Session.Drawer
                        , nameof(Drawer.ID)
                        , nameof(Drawer.Name));
                    ((LookUpEdit)ret).Properties.ShowHeader = false;
                    ((LookUpEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(General.DefaultCustomer):
                    ret = new LookUpEdit();
                    ((LookUpEdit)ret).IntializeData(Session.Customer
                        , nameof(Customer.ID)
                        , nameof(Customer.Name_AR));
                    ((LookUpEdit)ret).Properties.ShowHeader = false;
                    ((LookUpEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(General.DefaultVendor):
                    ret = new LookUpEdit();
                    ((LookUpEdit)ret).IntializeData(Session.Vendor
                        , nameof(Vendor.ID)
                        , nameof(Vendor.Name_AR));
                    ((LookUpEdit)ret).Properties.ShowHeader = false;
                    ((LookUpEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(Sales.MaxDiscountPerItem):
                case nameof(Sales.MaxDiscountInInvoice):
                    // Discounts are stored as fractions: the "p" mask shows 0.15 as 15%, the 0.01
                    // step moves by one percent, and MaxValue 1 caps the value at 100%.
                    ret = new SpinEdit();
                    ((SpinEdit)ret).Properties.Increment = .01m;
                    ((SpinEdit)ret).Properties.Mask.EditMask = "p";
                    ((SpinEdit)ret).Properties.Mask.UseMaskAsDisplayFormat = true;
                    ((SpinEdit)ret).Properties.MaxValue = 1;
                    ((SpinEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(Sales.WarningIfExeedCredit):
                    // The drop-down is given one row per entry in WarningList, so every choice
                    // shows without scrolling.
                    ret = new LookUpEdit();
                    ((LookUpEdit)ret).IntializeData(Lists.WarningList
                        , nameof(Lists.ValueAndID.ID)
                        , nameof(Lists.ValueAndID.Name));
                    ((LookUpEdit)ret).Properties.ShowHeader = false;
                    ((LookUpEdit)ret).Properties.DropDownRows = Lists.WarningList.Count();
                    ((LookUpEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(Sales.WarningIfSellLowerThanItemCost):
                    ret = new LookUpEdit();
                    ((LookUpEdit)ret).IntializeData(Lists.WarningList
                        , nameof(Lists.ValueAndID.ID)
                        , nameof(Lists.ValueAndID.Name));
                    ((LookUpEdit)ret).Properties.ShowHeader = false;
                    ((LookUpEdit)ret).Properties.DropDownRows = Lists.WarningList.Count();
                    ((LookUpEdit)ret).MaximumSize = new Size(220, 25);
                    break;
                case nameof(General.CanChangeStore):
                case nameof(General.CanChangeDrawer):
                case nameof(General.ShowWatch):
                case nameof(General.ShowChart):
                case nameof(General.ShowSideBar):
                case nameof(General.CanEditProduct):
                case nameof(General.CanAddProduct):
                case nameof(General.CanOpenProductList):
                case nameof(General.CanEditSavedInvoice):
                case nameof(General.CanOpenPurchaseInvoice):
                case nameof(Sales.CanSellCredit):
                case nameof(Sales.CanDelayPostToStore):
                case nameof(Sales.CanChangeSalesDate):
                case nameof(Sales.CanChangeSalesPrice):
                case nameof(Sales.HideCostInSales):
                case nameof(Purchase.CanChangePurchasePrice):
                case nameof(Purchase.CanChangePurchaseDate):
                    // Every boolean setting, in any of the three groups, gets a yes/no toggle.
                    ret = new ToggleSwitch();
                    ((ToggleSwitch)ret).Properties.OnText = "نعم";
                    ((ToggleSwitch)ret).Properties.OffText = "لا";
                    break;
            }
            if (ret != null)
            {
                ret.Name = PropName;
                // An empty NullText makes a null value show as a blank editor instead of
                // placeholder text.
                ret.Properties.NullText = "";
                ret.EditValue = PropValue;
            }
            return ret;
        }
    }
    /// <summary>
    /// Read-only general settings for one profile. Every read calls GetPropertyValue again and
    /// converts the result with FromByte; this class caches nothing, so a value changed in storage
    /// is seen on the next read.
    /// </summary>
    public class GeneralSettings
    {
        int ProfileID { get; set; }
        public GeneralSettings(int profileid)
        {
            ProfileID = profileid;
        }
        /// <summary>
        /// Holds the ID of a branch row from Session.Branch; PropControl edits it with a lookup
        /// whose value member is ID.
        /// </summary>
        public int DefaultStore
        {
            get
            {
                // Each getter's storage key is its own property name, the caller name that
                // GetCallerName() receives.
                return FromByte<int>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        /// <summary>
        /// A property name here must match the case labels in PropCaption and PropControl, or the
        /// setting shows with a "$Name$" caption and no editor.
        /// </summary>
        public bool CanChangeStore
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public int DefaultDrawer
        {
            get
            {
                return FromByte<int>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanChangeDrawer
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public int DefaultCustomer
        {
            get
            {
                return FromByte<int>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public int DefaultVendor
        {
            get
            {
                return FromByte<int>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanEditProduct
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanAddProduct
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanOpenProductList
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanEditSavedInvoice
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanOpenPurchaseInvoice
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool ShowSideBar
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool ShowWatch
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool ShowChart
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
    }
    /// <summary>
    /// Sales settings for one profile, read on demand in the same way as GeneralSettings.
    /// </summary>
    public class SalesSettings
    {
        int ProfileID { get; set; }
        public SalesSettings(int profileid)
        {
            ProfileID = profileid;
        }

        public bool CanSellCredit
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }

        public bool CanDelayPostToStore
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }

        public bool CanChangeSalesDate
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }

        public bool CanChangeSalesPrice
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        /// <summary>
        /// Converted to the Lists.Warning type and edited through a lookup over WarningList, whose
        /// ID values are the stored choices.
        /// </summary>
        public Lists.Warning WarningIfExeedCredit
        {
            get
            {
                return FromByte<Lists.Warning>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public Lists.Warning WarningIfSellLowerThanItemCost
        {
            get
            {
                return FromByte<Lists.Warning>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }

        /// <summary>
        /// A fraction where 1 means 100%, matching the range of the SpinEdit that PropControl
        /// builds for it.
        /// </summary>
        public decimal MaxDiscountPerItem
        {
            get
            {
                return FromByte<decimal>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }

        public decimal MaxDiscountInInvoice
        {
            get
            {
                return FromByte<decimal>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }

        public bool HideCostInSales
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
    }
    /// <summary>
    /// Purchase settings for one profile, read on demand in the same way as the other groups.
    /// </summary>
    public class PurchaseSettings
    {
        int ProfileID { get; set; }
        public PurchaseSettings(int profileid)
        {
            ProfileID = profileid;
        }

        public bool CanChangePurchasePrice
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
        public bool CanChangePurchaseDate
        {
            get
            {
                return FromByte<bool>(GetPropertyValue(GetCallerName(), ProfileID));
            }
        }
    }


    /// <summary>
    /// Extension methods that validate DevExpress editors and bind them to data. Each check that
    /// fails sets the editor's ErrorText, so the editor shows the message itself, and returns
    /// false.
    /// </summary>
    public static class Validate
    {
        /// <summary>
        /// The text is trimmed first, so a value of only spaces fails in the same way as an empty
        /// one.
        /// </summary>
        public static bool IsStringValid(this TextEdit txt)
        {
            if (txt.Text.Trim() == string.Empty)
            {
                txt.ErrorText = "هذا الحقل مطلوب";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only a boxed int or byte passes. Null, long, decimal or a numeric string all fail, so a
        /// lookup whose value member has another type always reads as empty.
        /// </summary>
        public static bool IsEditValueOfTypeInt(this LookUpEditBase edit)
        {
            var val = edit.EditValue;
            return val is int || val is byte;
        }
        /// <summary>
        /// Both branches give the same result; ShowError only decides whether the editor's error
        /// text is set when the value is not an int or byte.
        /// </summary>
        public static bool IsEditValueValid(this LookUpEditBase lkp, bool ShowError = true)
        {
            if (ShowError)
            {
                if (!lkp.IsEditValueOfTypeInt())
                {
                    lkp.ErrorText = "هذا الحقل مطلوب";
                    return false;
                }
            }
            else
            {
                if (!lkp.IsEditValueOfTypeInt())
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Zero and negative values both fail, so the field needs a strictly positive number.
        /// </summary>
        public static bool ISValueValid(this SpinEdit spin)
        {
            if (spin.Value <= 0)
            {
                spin.ErrorText = "هذا الحقل مطلوب";
                return false;
            }
            return true;
        }
        /// <summary>
        /// The short-circuit || means Convert.ToInt32 only runs on a value already known to be an
        /// int or byte. An ID of 0 is also treated as "nothing chosen".
        /// </summary>
        public static bool IsEditValueValidAndNotZero(this LookUpEditBase lkp)
        {
            if (!lkp.IsEditValueOfTypeInt() || Convert.ToInt32(lkp.EditValue) == 0)
            {
                lkp.ErrorText = "هذا الحقل مطلوب";
                return false;
            }
            return true;
        }
        /// <summary>
        /// A year before 1950 fails. This catches an unset DateTime.MinValue, whose year is 1.
        /// </summary>
        public static bool IsDateVailde(this DateEdit dt)
        {
            if (dt.DateTime.Year < 1950)
            {
                dt.ErrorText = "خطاء في التاريخ";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Also rejects any time after the present moment. DateTime.Now includes the time of day,
        /// so today at midnight passes but a value later today fails.
        /// </summary>
        public static bool IsInvDateVailde(this DateEdit dt)
        {
            if (dt.DateTime.Year < 1950 || dt.DateTime > DateTime.Now)
            {
                dt.ErrorText = "خطاء في التاريخ";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses "Name" as the display member and "ID" as the value member.
        /// </summary>
        public static void IntializeData(this RepositoryItemLookUpEditBase repo
            , object dataSource
            , GridColumn column
            , GridControl grid)
        {
            IntializeData(repo, dataSource, column, grid, "Name", "ID");
        }
        /// <summary>
        /// When repo is null a new item is created, but the caller's variable is not changed
        /// because the reference is passed by value; the new item is reachable only through
        /// column.ColumnEdit. With a null grid the item is attached to the column but not added to
        /// the grid's RepositoryItems.
        /// </summary>
        public static void IntializeData(this RepositoryItemLookUpEditBase repo
            , object dataSource
            , GridColumn column
            , GridControl grid
            , string displayMember, string valueMember)
        {
            if (repo == null)
                repo = new RepositoryItemLookUpEdit();
            repo.DataSource = dataSource;
            repo.DisplayMember = displayMember;
            repo.ValueMember = valueMember;
            repo.NullText = "";
            column.ColumnEdit = repo;
            if (grid != null)
                grid.RepositoryItems.Add(repo);
        }
        /// <summary>
        /// Value is the value member and Display is the display member, which is the reverse of the
        /// argument order in the repository overload. With no cols, one headerless column shows the
        /// display field; otherwise each entry is "Field-Caption".
        /// </summary>
        public static void IntializeData(this LookUpEdit LUE, object DataSource, string Value, string Display, string[] cols = null)
        {
            LUE.Properties.DataSource = DataSource;
            LUE.Properties.ValueMember = Value;
            LUE.Properties.DisplayMember = Display;
            if (cols == null)
            {
                LUE.Properties.Columns.Clear();
                LUE.Properties.Columns.Add(new LookUpColumnInfo { FieldName = Display });
                LUE.Properties.ShowHeader = false;
            }
            else
            {
                LUE.Properties.Columns.Clear();
                var i = 0;
                foreach (string item in cols)
                {
                    // An entry must contain a dash: "Phone-Mobile" gives the field Phone with the
                    // caption Mobile, while "Phone" alone throws when fields[1] is read. Anything
                    // after a second dash is dropped.
                    string[] fields = item.Split('-');
                    LUE.Properties.Columns.Add(new LookUpColumnInfo { FieldName = fields[0] });
                    LUE.Properties.Columns[i].Caption = fields[1];
                    i++;
                }
            }
        }
        /// <summary>
        /// PFN names the parent-ID field and KFN the key field that together build the tree; nodes
        /// start collapsed.
        /// </summary>
        public static void IntializeTreeListLKP(this TreeListLookUpEdit treeListLook
            , object DataSource, string Value, string Display, string PFN, string KFN)
        {
            treeListLook.Properties.DataSource = DataSource;
            treeListLook.Properties.ValueMember = Value;
            treeListLook.Properties.DisplayMember = Display;
            treeListLook.Properties.TreeList.ParentFieldName = PFN;
            treeListLook.Properties.TreeList.KeyFieldName = KFN;
            treeListLook.Properties.AutoExpandAllNodes = false;
        }
        /// <summary>
        /// Adds a delete button that clears the value to null. Each call adds another button and
        /// another handler, so it should run once per editor.
        /// </summary>
        public static void AddClearButtToLKP(this PopupBaseEdit edit)
        {
            edit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            edit.ButtonPressed += (sender, e) =>
            {
                if (e.Button.Kind == ButtonPredefines.Delete)
                    ((PopupBaseEdit)sender).EditValue = null;
            };
        }
        /// <summary>
        /// Scans handles 0 to RowCount-1 and returns the first one whose row object Equals the
        /// given row. A null row, or one not found, gives int.MinValue, so callers must test for
        /// that value before using the handle.
        /// </summary>
        public static int getrowhandle(this GridView grid, object row)
        {
            if (row != null)
            {
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (row.Equals(grid.GetRow(i)))
                        return i;
                }
            }

            return int.MinValue;
        }
    }
}
