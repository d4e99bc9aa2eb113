/*
 * Declares a fixed catalog of screen entries as public static ScreenProfiles fields and collects
 * them through reflection. Top-level pages pass null as the second constructor argument, groups
 * pass a page and carry an Actions list, and button entries pass a group plus "Button" and an
 * image file name. Because a field's initializer reads other fields, the declaration order
 * matters. GetScreens gathers every public static field whose value is exactly a ScreenProfiles,
 * so a new entry joins that list simply by being declared as one.
 */
using System;
using System.Collections.Generic;

namespace GymNote.Class
{
    public static class Screens
    {
        /// <summary>
        /// Builds a fresh list on each read by scanning this class's fields, so callers get a
        /// separate List each time and adding or removing items does not change the catalog's
        /// fields. Field order in the result follows whatever order reflection returns, which .NET
        /// does not guarantee to match declaration order, so callers needing a fixed order must
        /// sort.
        /// </summary>
        public static List<ScreenProfiles> GetScreens
        {
            get
            {
                Type me = typeof(Screens);

                // Public and Static together select the public static fields; a private or
                // non-public field would not be picked up even if it held a ScreenProfiles.
                System.Reflection.FieldInfo[] fieldInfos = me.GetFields(
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);


                List<ScreenProfiles> screenProfiles = new List<ScreenProfiles>();
                foreach (System.Reflection.FieldInfo fi in fieldInfos)
                {
                    // Static fields have no instance, so null is passed as the target object.
                    object val = fi.GetValue(null);
                    // A field that holds null is skipped. The type test is exact equality, so a
                    // value whose runtime type derives from ScreenProfiles would be left out, not
                    // just unrelated types.
                    if (val != null)
                        if (val.GetType() == typeof(ScreenProfiles))
                            screenProfiles.Add((ScreenProfiles)val);
                }


                // The returned list may be empty only if no matching field exists or all are null.
                return screenProfiles;
            }
        }


        #region Main Data
        /// <summary>
        /// A top-level page: null is passed as the second argument and Actions is set to an empty
        /// list, unlike the groups below, which list Show.
        /// </summary>
        public static ScreenProfiles MainData = new ScreenProfiles("Page_MainData", null, "", "")
        {
            ScreenText = "بيانات اساسية",
            Actions = new List<Lists.Actions>()
        };

        #region Products
        /// <summary>
        /// C# runs static field initializers in textual order, so MainData is already set here;
        /// moving this line above MainData would pass null instead.
        /// </summary>
        public static ScreenProfiles Products = new ScreenProfiles("Products", MainData, "", "")
        {
            ScreenText = "الاصناف",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        /// <summary>
        /// Button entries pass their group, the literal "Button" and an image file name, and set
        /// only ScreenText, leaving Actions as the constructor sets it.
        /// </summary>
        public static ScreenProfiles BtnCategories = new ScreenProfiles("Frm_Categories", Products, "Button", "Category.png")
        {
            ScreenText = "مجموعات الاصناف"
        };

        public static ScreenProfiles BtnUnits = new ScreenProfiles("Frm_Units", Products, "Button", "Units.png")
        {
            ScreenText = "وحدات الاصناف"
        };
        public static ScreenProfiles BtnProducts = new ScreenProfiles("Frm_Products", Products, "Button", "Products.png")
        {
            ScreenText = "الاصناف"
        };
        public static ScreenProfiles BtnProductList = new ScreenProfiles("Frm_ProductsList", Products, "Button", "ProductList.png")
        {
            ScreenText = "بيانات الاصناف"
        };
        #endregion

        #region CusAndVend
        /// <summary>
        /// Group under MainData, declared before its buttons so they receive a non-null CusAndVend.
        /// </summary>
        public static ScreenProfiles CusAndVend = new ScreenProfiles("CusAndVend", MainData, "", "")
        {
            ScreenText = "جهات التعامل",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        public static ScreenProfiles BtnCustomer = new ScreenProfiles("Frm_Customer", CusAndVend, "Button", "Customers.png")
        {
            ScreenText = "عميل"
        };
        public static ScreenProfiles BtnCustomerList = new ScreenProfiles("Frm_ShowCustomers", CusAndVend, "Button", "CustomerList.png")
        {
            ScreenText = "قائمة العملاء"
        };
        /// <summary>
        /// CustomerList.png is shared by BtnCustomerList, BtnCustomerReg and BtnCancelReg, so image
        /// names are not unique across entries.
        /// </summary>
        public static ScreenProfiles BtnCustomerReg = new ScreenProfiles("Frm_CustomerReg", CusAndVend, "Button", "CustomerList.png")
        {
            ScreenText = "تجديد اشتراك"
        };
        public static ScreenProfiles BtnCancelReg = new ScreenProfiles("Frm_Cancel", CusAndVend, "Button", "CustomerList.png")
        {
            ScreenText = "الغاء اشتراك"
        };
        public static ScreenProfiles BtnVendor = new ScreenProfiles("Frm_Vendor", CusAndVend, "Button", "Vendors.png")
        {
            ScreenText = "مورد"
        };
        public static ScreenProfiles BtnVendorList = new ScreenProfiles("Frm_ShowVendors", CusAndVend, "Button", "VendorList.png")
        {
            ScreenText = "قائمة الموردين"
        };
        #endregion

        #region Emp
        /// <summary>
        /// Another MainData group whose buttons follow it for the same initialization-order reason.
        /// </summary>
        public static ScreenProfiles Emp = new ScreenProfiles("Emp", MainData, "", "")
        {
            ScreenText = "الموارد البشرية",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        public static ScreenProfiles BtnEmp = new ScreenProfiles("Frm_Employees", Emp, "Button", "Emp.png")
        {
            ScreenText = "الموظفين"
        };

        /// <summary>
        /// The image idcard.png differs from the Emp.png pattern used by BtnEmp; only the string
        /// passed matters.
        /// </summary>
        public static ScreenProfiles BtnEmpList = new ScreenProfiles("Frm_EmployeesList", Emp, "Button", "idcard.png")
        {
            ScreenText = "قائمة الموظفين"
        };

        #endregion

        #region StoresAndDrawer
        /// <summary>
        /// The first argument is spelled "StorsAndDrawer", which differs from the field name;
        /// anything matching on that argument sees this spelling, not the field name.
        /// </summary>
        public static ScreenProfiles StoresAndDrawer = new ScreenProfiles("StorsAndDrawer", MainData, "", "")
        {
            ScreenText = "الفروع والمخازن",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        public static ScreenProfiles BtnBranch = new ScreenProfiles("Frm_Branch", StoresAndDrawer, "Button", "Branch.png")
        {
            ScreenText = "الفروع"
        };

        public static ScreenProfiles BtnBranchList = new ScreenProfiles("Frm_BranchList", StoresAndDrawer, "Button", "BranchList.png")
        {
            ScreenText = "دليل الفروع"
        };
        #endregion
        #endregion

        #region Main Setting
        /// <summary>
        /// Second top-level page, built like MainData with null and an empty Actions list.
        /// </summary>
        public static ScreenProfiles MainSetting = new ScreenProfiles("Page_MainSetting", null, "", "")
        {
            ScreenText = "اعدادات",
            Actions = new List<Lists.Actions>()
        };

        #region Settings
        /// <summary>
        /// This group's ScreenText matches MainSetting's, so text alone does not tell the page and
        /// the group apart; the first argument does.
        /// </summary>
        public static ScreenProfiles Settings = new ScreenProfiles("Settings", MainSetting, "", "")
        {
            ScreenText = "اعدادات",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        public static ScreenProfiles BtnCompanyInfo = new ScreenProfiles("Frm_CompanyInfo", Settings, "Button", "Company.png")
        {
            ScreenText = "بيانات الشركة"
        };

        public static ScreenProfiles BtnUserSetting = new ScreenProfiles("Frm_UserSetting", Settings, "Button", "Users.png")
        {
            ScreenText = "المستخدمين"
        };

        public static ScreenProfiles BtnAccessProfile = new ScreenProfiles("Frm_AccessProfile", Settings, "Button", "permission.png")
        {
            ScreenText = "صلاحيات المستخدمين"
        };

        public static ScreenProfiles BtnBakRestore = new ScreenProfiles("Frm_B_R_DBase", Settings, "Button", "backup.png")
        {
            ScreenText = "نسخ واستعادة  قاعدة البانات"
        };
        #endregion

        #region Update
        /// <summary>
        /// The trailing comma in the Actions initializer is allowed in C# and leaves a single Show
        /// entry.
        /// </summary>
        public static ScreenProfiles Update = new ScreenProfiles("Update", MainSetting, "", "")
        {
            ScreenText = "تحديث",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show,
            }
        };

        /// <summary>
        /// Passes Update, declared just above, so it must stay below that field.
        /// </summary>
        public static ScreenProfiles BtnUpdate = new ScreenProfiles("Frm_Update", Update, "Button", "Update.png")
        {
            ScreenText = "تحديث البرنامج"
        };
        #endregion
        #endregion

        #region Reports
        /// <summary>
        /// Third top-level page, again with null and an empty Actions list.
        /// </summary>
        public static ScreenProfiles Reports = new ScreenProfiles("Page_Reports", null, "", "")
        {
            ScreenText = "تقارير",
            Actions = new List<Lists.Actions>()
        };

        #region Accounting
        /// <summary>
        /// Group whose ScreenText also appears on Account further down.
        /// </summary>
        public static ScreenProfiles Accounting = new ScreenProfiles("Accounting", Reports, "", "")
        {
            ScreenText = "الحسابات",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };
        /// <summary>
        /// Passes Reports, not Accounting, so it is a sibling of Accounting despite sitting inside
        /// the Accounting region.
        /// </summary>
        public static ScreenProfiles Atendance = new ScreenProfiles("Atendance", Reports, "", "")
        {
            ScreenText = "حضور وانصراف",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        /// <summary>
        /// The field name and the first argument differ here (Frm_DailyIncome); code keyed on that
        /// argument uses it, not the field name.
        /// </summary>
        public static ScreenProfiles BtnFinancialJournal = new ScreenProfiles("Frm_DailyIncome", Accounting, "Button", "journal.png")
        {
            ScreenText = "ايرادات"
        };
        public static ScreenProfiles BtnIncomeSheet = new ScreenProfiles("Frm_IncomeReport", Accounting, "Button", "IncomeReport.png")
        {
            ScreenText = "قائمة الدخل"
        };

        /// <summary>
        /// Attaches to Atendance, declared above, rather than Accounting.
        /// </summary>
        public static ScreenProfiles BtnCustomerPart = new ScreenProfiles("Frm_CustomerPart", Atendance, "Button", "DAS.png")
        {
            ScreenText = "حضور المشتركين"
        };
        public static ScreenProfiles BtnEmpPart = new ScreenProfiles("Frm_EmpAtendance", Atendance, "Button", "CAS.png")
        {
            ScreenText = "حضور الموظفين"
        };
        #endregion

        #region PurchaseInfo
        /// <summary>
        /// Passes MainData even though it sits inside the Reports region; regions have no effect,
        /// only the argument decides the parent.
        /// </summary>
        public static ScreenProfiles PurchaseInfo = new ScreenProfiles("PurchaseInfo", MainData, "", "")
        {
            ScreenText = "المشتريات",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        /// <summary>
        /// Shares PurchaseInvo.png with BtnBuyInvoList and BtnPayTypes.
        /// </summary>
        public static ScreenProfiles BtnBuyInvo = new ScreenProfiles("Frm_PurchaseInvoices", PurchaseInfo, "Button", "PurchaseInvo.png")
        {
            ScreenText = "فاتورة مشتريات"
        };
        public static ScreenProfiles BtnBuyInvoList = new ScreenProfiles("Frm_PurchaseInvoicesList", PurchaseInfo, "Button", "PurchaseInvo.png")
        {
            ScreenText = "فواتير المشتريات"
        };
        public static ScreenProfiles BtnBuyReturn = new ScreenProfiles("Frm_PurchaseReturn", PurchaseInfo, "Button", "PurchaseReturn.png")
        {
            ScreenText = "مردود مشتريات"
        };
        public static ScreenProfiles BtnBuyReturnList = new ScreenProfiles("Frm_PurchaseReturnList", PurchaseInfo, "Button", "PurchaseReturn.png")
        {
            ScreenText = "مردودات المشتريات"
        };
        #endregion

        #region SalesInfo
        /// <summary>
        /// Also a MainData group despite its placement under Reports.
        /// </summary>
        public static ScreenProfiles SalesInfo = new ScreenProfiles("SalesInfo", MainData, "", "")
        {
            ScreenText = "المبيعات",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };
        /// <summary>
        /// Attached to SalesInfo but reuses the purchase invoice image.
        /// </summary>
        public static ScreenProfiles BtnPayTypes = new ScreenProfiles("Frm_PayTypes", SalesInfo, "Button", "PurchaseInvo.png")
        {
            ScreenText = "الاشتراكات واسعارها"
        };
        public static ScreenProfiles BtnSellInvo = new ScreenProfiles("Frm_SellInvoices", SalesInfo, "Button", "SalesInvo.png")
        {
            ScreenText = "فاتورة مبيعات"
        };
        public static ScreenProfiles BtnSellInvoList = new ScreenProfiles("Frm_SellInvoicesList", SalesInfo, "Button", "SalesInvo.png")
        {
            ScreenText = "فواتير المبيعات"
        };
        public static ScreenProfiles BtnSellReturn = new ScreenProfiles("Frm_SellReturn", SalesInfo, "Button", "SalesReturn.png")
        {
            ScreenText = "مردود مبيعات"
        };
        public static ScreenProfiles BtnSellReturnList = new ScreenProfiles("Frm_SellReturnList", SalesInfo, "Button", "SalesReturn.png")
        {
            ScreenText = "مردودات المبيعات"
        };
        #endregion

        #region CashInfo
        /// <summary>
        /// MainData group for the receipt and expense buttons below, which all pass CashInfo.
        /// </summary>
        public static ScreenProfiles CashInfo = new ScreenProfiles("CashInfo", MainData, "", "")
        {
            ScreenText = "ايصالات",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show
            }
        };

        public static ScreenProfiles BtnCashIn = new ScreenProfiles("Frm_CashNoteIn", CashInfo, "Button", "CashIn.png")
        {
            ScreenText = "ايصال قبض"
        };

        public static ScreenProfiles BtnCashInList = new ScreenProfiles("Frm_CashNotesInList", CashInfo, "Button", "CashInList.png")
        {
            ScreenText = "ايصالات القبض"
        };

        public static ScreenProfiles BtnCashOut = new ScreenProfiles("Frm_CashNoteOut", CashInfo, "Button", "CashOut.png")
        {
            ScreenText = "ايصال دفع"
        };

        public static ScreenProfiles BtnCashOutList = new ScreenProfiles("Frm_CashNotesOutList", CashInfo, "Button", "CashOutList.png")
        {
            ScreenText = "ايصالات الدفع"
        };

        /// <summary>
        /// Reuses CashOut.png, as BtnExpensesList reuses CashOutList.png.
        /// </summary>
        public static ScreenProfiles BtnExpenses = new ScreenProfiles("Frm_Expenses", CashInfo, "Button", "CashOut.png")
        {
            ScreenText = "مصروفات"
        };

        public static ScreenProfiles BtnExpensesList = new ScreenProfiles("Frm_ExpensesList", CashInfo, "Button", "CashOutList.png")
        {
            ScreenText = "المصروفات"
        };



        #endregion

        #region Account
        /// <summary>
        /// The ScreenText matches the Accounting group's; the name tells the two apart.
        /// </summary>
        public static ScreenProfiles Account = new ScreenProfiles("Account", MainData, "", "")
        {
            ScreenText = "الحسابات",
            Actions = new List<Lists.Actions>()
            {
                Lists.Actions.Show,

            }
        };
        /// <summary>
        /// Account is initialized just above, so this and BtnAccList receive it rather than null.
        /// </summary>
        public static ScreenProfiles BtnAddAcc = new ScreenProfiles("Frm_Account", Account, "Button", "Accounts.png")
        {
            ScreenText = "اضافة حساب"
        };
        public static ScreenProfiles BtnAccList = new ScreenProfiles("Frm_AccountList", Account, "Button", "AccTree.png")
        {
            ScreenText = "دليل الحسابات"
        };
        #endregion

        #endregion
    }
}
