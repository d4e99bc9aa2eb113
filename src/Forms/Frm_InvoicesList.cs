/*
 * Lists the invoice headers of one invoice type in the inherited grid and narrows them with a
 * flyout panel of filters: date range, party, branch, employee and product. The constructor stores
 * the type and wires the grid events. Load then sets the title, window name, editor screen name
 * and party list for that type, fills the lookups, wires search, clear and the context menu, and
 * captions the columns. RefreshData runs a single query whose per-invoice product list appears as
 * a "products" detail level, captioned when that level's view registers. Double click opens the
 * focused invoice in the editor, and the context menu prints the selected rows.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using static GymNote.Class.Lists;
using GymNote.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.Entity.Core.Objects;
using DevExpress.XtraTreeList.Columns;

namespace GymNote.Forms
{
    public partial class Frm_InvoicesList : Frm_ParentList
    {
        /// <summary>
        /// Fixed at construction. It filters the query and picks the captions, and it is passed on
        /// to the invoice editor and to printing.
        /// </summary>
        InvoiceType Type;
        /// <summary>
        /// Screen name handed to FormOpen when an invoice is opened. It is set per type in Load and
        /// stays empty for a type the switch does not name.
        /// </summary>
        string formScreenName = "";
        public Frm_InvoicesList(InvoiceType _Type)
        {
            InitializeComponent();
            // Both dates default to today, so a refresh with untouched filters shows only today's
            // invoices.
            FromDate.EditValue = DateTime.Now.Date;
            ToDate.EditValue = DateTime.Now.Date;
            this.Type = _Type;
            this.Load += Frm_InvoicesList_Load;
            DGV_List.DoubleClick += DGV_List_DoubleClick;
            DGC_List.ViewRegistered += DGC_List_ViewRegistered;

            // The nested products list is shown as a detail level without tabs. The footer is
            // turned on so the sums added in TranslateColumns can appear.
            DGV_List.OptionsDetail.ShowDetailTabs = false;
            DGV_List.OptionsView.ShowFooter = true;
        }
        void Frm_InvoicesList_Load(object sender, EventArgs e)
        {
            using DB db = new DB();
            // Name is reassigned here, and PrintBtn_Click later passes Name to printing, so the
            // per-type name also reaches the printout. The default case leaves the title, the
            // screen name and the ClientName lookup unset.
            switch (Type)
            {
                case InvoiceType.Purchase:
                    this.Text = "فواتير المشتريات";
                    this.Name = "Frm_PurchaseInvoicesList";
                    formScreenName = "Frm_PurchaseInvoices";
                    // Purchases and purchase returns pick from vendors, and sales and sales
                    // returns pick from customers. Every case keys the list by ID and shows
                    // Name_AR.
                    Class.Validate.IntializeData(ClientName, Class.Session.Vendor, "ID", "Name_AR");
                    break;
                case InvoiceType.Sales:
                    this.Text = "فواتير المبيعات";
                    this.Name = "Frm_SellInvoicesList";
                    formScreenName = "Frm_SellInvoices";
                    Class.Validate.IntializeData(ClientName, Class.Session.Customer, "ID", "Name_AR");
                    break;
                case InvoiceType.PurchaseReturn:
                    this.Text = "مردودات المشتريات";
                    this.Name = "Frm_PurchaseReturnList";
                    formScreenName = "Frm_PurchaseReturn";
                    Class.Validate.IntializeData(ClientName, Class.Session.Vendor, "ID", "Name_AR");

                    break;
                case InvoiceType.SalesReturn:
                    this.Text = "مردودات المبيعات";
                    this.Name = "Frm_SellReturnList";
                    formScreenName = "Frm_SellReturn";
                    Class.Validate.IntializeData(ClientName, Class.Session.Customer, "ID", "Name_AR");
                    break;
                default:
                    break;
            }
            Class.Validate.IntializeData(BranchName, Class.Session.Branch, "ID", "Name_AR");
            // This filter lists employees straight from the database, while the grid's employee
            // column in RefreshData resolves names from Class.Session.Employee.
            Class.Validate.IntializeData(UserName, db.Emps.ToList(), "ID", "NameAr");

            // Each entry pairs a field name with a caption, in the form this IntializeData
            // overload takes.
            string[] Pros = { "ID-اي دي", "Name-الاسم" };
            Class.Validate.IntializeData(Products, Class.Session.Products, "ID", "Name", Pros);
            Class.Validate.AddClearButtToLKP(ClientName);
            Class.Validate.AddClearButtToLKP(BranchName);
            Class.Validate.AddClearButtToLKP(UserName);
            Class.Validate.AddClearButtToLKP(Products);

            DGV_List.PopupMenuShowing += DGV_List_PopupMenuShowing;
            // Row multi-select lets PrintBtn_Click collect several invoice IDs in one print.
            DGV_List.OptionsSelection.MultiSelect = true;
            DGV_List.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            Search.Click += Search_Click;
            Clear.Click += Clear_Click;

            // Expects the grid to already hold columns named after RefreshData's projected fields,
            // because every caption is set by column name.
            TranslateColumns();
        }

        /// <summary>
        /// Runs when a detail view is created. Only the level named "products", which matches the
        /// nested list's property name, gets captions, and the column keys are that list's
        /// projected field names.
        /// </summary>
        private void DGC_List_ViewRegistered(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e)
        {
            if (e.View is GridView details)
            {
                if (details.LevelName == "products")
                {
                    details.Columns["PriID"].Caption = "كود";
                    details.Columns["Product"].Caption = "الصنف";
                    details.Columns["Unit"].Caption = "الوحدة";
                    details.Columns["Price"].Caption = "السعر";
                    details.Columns["ItemQty"].Caption = "الكمية";
                    details.Columns["DiscountValue"].Caption = "الخصم";
                    details.Columns["TotalPrice"].Caption = "اجمالي";
                }
                
            }
        }

        /// <summary>
        /// Opens the invoice only when the double click lands on a row or cell, which keeps header
        /// and empty-area clicks out. The focused row's ID must parse to a positive int; a group
        /// row has none.
        /// </summary>
        private void DGV_List_DoubleClick(object sender, EventArgs e)
        {
            Class.Commands c = new Class.Commands();
            DevExpress.Utils.DXMouseEventArgs mouseEventArgs = e as DevExpress.Utils.DXMouseEventArgs;
            GridView view = sender as GridView;
            GridHitInfo hitInfo = view.CalcHitInfo(mouseEventArgs.Location);
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                int id = 0;
                if (int.TryParse(DGV_List.GetFocusedRowCellValue("ID")?.ToString(), out id) && id > 0)
                {
                    c.FormOpen(new Frm_Invoices(Type, id), false, formScreenName);
                }
            }
        }
        /// <summary>
        /// Builds one query, stacks the active filters on it, runs it once into the grid, then
        /// attaches lookup editors so the ID columns show names.
        /// </summary>
        public override void RefreshData()
        {
            using (DB db = new DB())
            {
                // CustomerName repeats PartID so that one column can carry the party lookup and
                // show the name, while PartID keeps the raw code. For PayStatus: Remain 50 with
                // Paid 30 gives the first label, Remain 50 with Paid 0 gives the second, and
                // Remain 0 gives the third. Any other mix, such as a positive Remain with a
                // negative Paid, also falls to the third. The product lines use left joins through
                // DefaultIfEmpty, so a line whose product or unit row is missing still appears,
                // with empty product and unit fields. Only an empty Notes is replaced by generated
                // text of the party name plus the same pay-status label; any other value is shown
                // as stored. Because the query is already filtered by Type, every row carries the
                // same invoiceType label.
                var Invoices = db.InvoiceHeaders.Where(x => x.InvoiceType == (byte)Type).Select(inv => new {
                    inv.ID,
                    inv.Code,
                    inv.Date,
                    inv.PartID,
                    CustomerName = inv.PartID,
                    ProductsCount = db.InvoiceDetails.Where(x => x.InvoiceID == inv.ID).Count(),
                    received = !inv.DelayPost,
                    inv.Total,
                    inv.DiscountRation,
                    inv.DiscountValue,
                    inv.Tax,
                    inv.TaxValue,
                    inv.Expences,
                    inv.Net,
                    inv.Paid,
                    inv.Remain,
                    inv.Branch,
                    inv.Drawer,
                    inv.EmpID,
                    PayStatus = inv.Remain > 0 && inv.Paid > 0 ? "نصف اجلة" : inv.Remain > 0 && inv.Paid == 0 ? "اجلة" : "مسددة",
                    products = (from itm in db.InvoiceDetails
                               where itm.InvoiceID == inv.ID
                               from pr in db.Products.Where(x => x.ID == itm.ItemID).DefaultIfEmpty()
                               from unt in db.Units.Where(x => x.ID == itm.ItemUnitID).DefaultIfEmpty()
                               select new { PriID = pr.ID, Product = pr.Name, Unit = unt.UnitName, itm.ItemQty, itm.Price, itm.DiscountValue, itm.TotalPrice }).ToList(),
                    notes = inv.Notes == String.Empty ?
                    "فاتورة ل " + db.CustomersAndVendor.FirstOrDefault(x => x.ID == inv.PartID).Name_AR + " - " + (inv.Remain > 0 && inv.Paid > 0 ? "نصف اجلة" : inv.Remain > 0 && inv.Paid == 0 ? "اجلة" : "مسددة") : inv.Notes,
                    invoiceType = inv.InvoiceType == (byte)InvoiceType.Purchase ? "تقرير بفواتير المشتريات" : inv.InvoiceType == (byte)InvoiceType.Sales ? "تقرير بفواتير المبيعات" : inv.InvoiceType == (byte)InvoiceType.PurchaseReturn ? "تقرير بفواتير مردودات المشتريات" : inv.InvoiceType == (byte)InvoiceType.SalesReturn ? "تقرير بفواتير مردودات المبيعات" : "تقرير بفواتير غير معروفة"
                });


                // TruncateTime compares dates only, so both bounds include whole days. For
                // example, From = To = today keeps an invoice stamped at 23:59 today. The filters
                // still compose into the same database query, because nothing has run yet.
                Invoices = Invoices.Where(x => EntityFunctions.TruncateTime(x.Date) >= FromDate.DateTime.Date);
                Invoices = Invoices.Where(x => EntityFunctions.TruncateTime(x.Date) <= ToDate.DateTime.Date);
                // A cleared lookup gives null, and Convert.ToInt32(null) is 0, so 0 means no party
                // filter. This check differs from the IsEditValueValid checks used for the other
                // lookups.
                int clintIdF = Convert.ToInt32(ClientName.EditValue);
                if (clintIdF != 0)
                    Invoices = Invoices.Where(x => x.PartID == clintIdF);
                if (Class.Validate.IsEditValueValid(BranchName))
                {
                    int branchIDF = Convert.ToInt32(BranchName.EditValue);
                    Invoices = Invoices.Where(x => x.Branch == branchIDF);
                }
                if (Class.Validate.IsEditValueValid(UserName))
                {
                    int userIdF = Convert.ToInt32(UserName.EditValue);
                    Invoices = Invoices.Where(x => x.EmpID == userIdF);
                }
                if (Class.Validate.IsEditValueValid(Products))
                {
                    int productIdF = Convert.ToInt32(Products.EditValue);
                    // Keeps invoices that have at least one line with the chosen product, testing
                    // the nested product list.
                    Invoices = Invoices.Where(x => x.products.Any(p => p.PriID == productIdF));
                }
                // ToList runs the query while the context is still open, before the using block
                // disposes it.
                DGC_List.DataSource = Invoices.ToList();
                // Customers and vendors are merged so a single lookup can name the party on any
                // invoice type.
                var Parts = new List<CustomerAndVendor>();
                Parts.AddRange(Class.Session.Customer);
                Parts.AddRange(Class.Session.Vendor);
                Class.Validate.IntializeData(repobranch, Class.Session.Branch, DGV_List.Columns["Branch"], DGC_List, "Name_AR", "ID");
                Class.Validate.IntializeData(repodrawer, Class.Session.Drawer, DGV_List.Columns["Drawer"], DGC_List);
                Class.Validate.IntializeData(repopart, Parts, DGV_List.Columns["CustomerName"], DGC_List,"Name_AR", "ID");
                Class.Validate.IntializeData(repoemp, Class.Session.Employee, DGV_List.Columns["EmpID"], DGC_List,"NameAr", "ID");
            }

            base.RefreshData();
        }
        private void Clear_Click(object sender, EventArgs e)
        {
            // Empties all four lookups, which removes their filters, resets both dates to today
            // and reruns the query. The flyout is left open, unlike Search.
            ClientName.EditValue = BranchName.EditValue = UserName.EditValue = Products.EditValue = null;
            FromDate.EditValue = ToDate.EditValue = DateTime.Now.Date;
            RefreshData();
        }
        private void Search_Click(object sender, EventArgs e)
        {
            // Refreshes with the current filters first, then closes the flyout.
            RefreshData();
            flyoutPanel1.HidePopup();
        }
        /// <summary>
        /// A fresh set of menu items is created each time the menu opens, and they are added only for row
        /// or empty-row hits. When the grid supplies no menu, a new GridViewMenu is created so the
        /// items still have somewhere to go.
        /// </summary>
        void DGV_List_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            DXMenuItem SearchItem = new DXMenuItem();
            SearchItem.Caption = "بحث";
            SearchItem.Click += SearchBtn_Click;

            DXMenuItem RefreshItem = new DXMenuItem();
            RefreshItem.Caption = "تحديث";
            RefreshItem.Click += RefreshBtn_Click;

            DXMenuItem PrintItem = new DXMenuItem();
            PrintItem.Caption = "طباعة";
            PrintItem.Click += PrintBtn_Click;

            GridView View = sender as GridView;

            if (e.Menu == null)
            {
                e.Menu = new DevExpress.XtraGrid.Menu.GridViewMenu(View);
            }
            if (e.HitInfo.HitTest == GridHitTest.Row || e.HitInfo.HitTest == GridHitTest.EmptyRow)
            {

                e.Menu.Items.Add(SearchItem);
                e.Menu.Items.Add(RefreshItem);
                e.Menu.Items.Add(PrintItem);

            }
        }
        void RefreshBtn_Click(object sender, EventArgs e)
        {
            RefreshData();
        }
        void PrintA4Btn_Click(object sender, EventArgs e)
        {
        }
        void PrintBtn_Click(object sender, EventArgs e)
        {
            // Each selected row handle is turned into that invoice's ID. The list keeps the grid's
            // selection order.
            int[] Rows = DGV_List.GetSelectedRows();
            List<int> Ids = new List<int>();
            foreach (int Row in Rows)
            {
                Ids.Add(Convert.ToInt32(DGV_List.GetRowCellValue(Row, "ID")));
            }
            // Name here is the per-type window name set in Load.
            Frm_Invoices.PrintCasher(Ids, Type ,Name);
        }       
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            flyoutPanel1.ShowPopup();
        }
        void TranslateColumns()
        {
            DGV_List.Columns["ID"].Caption = "كود";
            DGV_List.Columns["Code"].Caption = "كود الفاتورة";
            DGV_List.Columns["Date"].Caption = "التاريخ";
            DGV_List.Columns["PartID"].Caption = "كود العميل";
            DGV_List.Columns["CustomerName"].Caption = "اسم العميل";
            DGV_List.Columns["ProductsCount"].Caption = "عدد الاصناف";
            DGV_List.Columns["received"].Caption = "تم التسليم";
            DGV_List.Columns["Total"].Caption = "اجمالي";
            DGV_List.Columns["DiscountRation"].Caption = "ن الخصم";
            DGV_List.Columns["DiscountValue"].Caption = "ق الخصم";
            DGV_List.Columns["Tax"].Caption = "ن الضريبة";
            DGV_List.Columns["TaxValue"].Caption = "ق الضريبه";
            DGV_List.Columns["Expences"].Caption = "المصروفات";
            DGV_List.Columns["Net"].Caption = "الصافي";
            // Net, Paid and Remain get column sums, which show in the footer enabled in the
            // constructor.
            DGV_List.Columns["Net"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Net");
            DGV_List.Columns["Paid"].Caption = "مدفوع";
            DGV_List.Columns["Paid"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Paid");
            DGV_List.Columns["Remain"].Caption = "متبقي";
            DGV_List.Columns["Remain"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Remain");
            DGV_List.Columns["Branch"].Caption = "الفرع";
            DGV_List.Columns["Drawer"].Caption = "الخزينه";
            DGV_List.Columns["EmpID"].Caption = "الموظف";
            DGV_List.Columns["PayStatus"].Caption = "حالة الدفع";
            DGV_List.Columns["notes"].Caption = "ملاحظات";
            // The invoiceType column stays in the bound data but is hidden and kept out of the
            // column customization form, so users cannot bring it back.
            DGV_List.Columns["invoiceType"].Visible = false;
            DGV_List.Columns["invoiceType"].OptionsColumn.ShowInCustomizationForm = false;
        }
    }
}
