/*
 * Shows one saved invoice and prints receipts. The constructor gets the header, the part and
 * branch names and the lines through Read. Row lays the header fields out in two columns, and a
 * read-only grid shows the lines with a footer that sums TotalPrice. PrintCasher is static, so
 * other screens can print a list of invoices without opening this form. It checks the print right
 * of the named screen, prints one receipt page per invoice and logs each print. The print button
 * here passes the form's Name, which InitializeComponent picks from the invoice type.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// One saved invoice, read only: its header and its lines with product and unit names.
    /// </summary>
    public class Frm_Invoices : Frm_Parent
    {
        /// <summary>
        /// A row for the grid and the receipt; Product or Unit is null when the line's product or
        /// unit row is missing.
        /// </summary>
        public class InvoiceLine
        {
            public string Product { get; set; }
            public string Unit { get; set; }
            public double ItemQty { get; set; }
            public double Price { get; set; }
            public double DiscountValue { get; set; }
            public double TotalPrice { get; set; }
        }

        /// <summary>
        /// Everything Read gathers for one invoice, used by both the form and PrintCasher.
        /// </summary>
        class InvoiceView
        {
            public InvoiceHeader Header;
            public string PartName, BranchName;
            public List<InvoiceLine> Lines;
        }

        readonly Lists.InvoiceType Type;
        readonly int ID;
        Panel head;
        int cells;
        GridControl DGC_Lines;
        GridView DGV_Lines;
        BarButtonItem BtnPrint;

        public Frm_Invoices(Lists.InvoiceType type, int id)
        {
            // Type and ID are set before InitializeComponent, which uses them for the form name
            // and the print button.
            Type = type;
            ID = id;
            InitializeComponent();
            FormInfo();
            InvoiceView inv;
            using (DB db = new DB())
                inv = Read(db, id);
            Text = TypeName(type) + " - " + inv.Header.Code;
            PartID = id;
            PartName = inv.Header.Code;
            var h = inv.Header;
            // Each call fills the next header cell, so this order is the layout order: fields go
            // in pairs side by side, right to left.
            Row("كود الفاتورة", h.Code);
            Row("التاريخ", h.Date.ToString("yyyy/MM/dd HH:mm"));
            Row(IsVendorType(type) ? "المورد" : "العميل", inv.PartName);
            Row("الفرع", inv.BranchName);
            Row("الاجمالي", h.Total.ToString());
            Row("الخصم", h.DiscountValue.ToString());
            Row("الضريبة", h.TaxValue.ToString());
            Row("الصافي", h.Net.ToString());
            Row("المدفوع", h.Paid.ToString());
            Row("المتبقي", h.Remain.ToString());
            Row("ملاحظات", h.Notes);
            DGC_Lines.DataSource = inv.Lines;
            // Captions are set after DataSource, once the grid has created its columns from
            // InvoiceLine.
            DGV_Lines.Columns["Product"].Caption = "الصنف";
            DGV_Lines.Columns["Unit"].Caption = "الوحدة";
            DGV_Lines.Columns["ItemQty"].Caption = "الكمية";
            DGV_Lines.Columns["Price"].Caption = "السعر";
            DGV_Lines.Columns["DiscountValue"].Caption = "الخصم";
            DGV_Lines.Columns["TotalPrice"].Caption = "اجمالي";
            // Shows the total of the lines in the grid footer.
            DGV_Lines.Columns["TotalPrice"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalPrice");
        }

        /// <summary>
        /// Purchase and purchase return invoices name a vendor; every other type names a customer.
        /// </summary>
        static bool IsVendorType(Lists.InvoiceType type)
        {
            return type == Lists.InvoiceType.Purchase || type == Lists.InvoiceType.PurchaseReturn;
        }

        static string TypeName(Lists.InvoiceType type)
        {
            return Lists.InvoiceTypeList.Single(x => x.ID == (int)type).Name;
        }

        static InvoiceView Read(DB db, int id)
        {
            // Single throws for an unknown ID. PartName and BranchName are null when no row
            // matches.
            var h = db.InvoiceHeaders.Single(x => x.ID == id);
            // Products and units are left-joined, so a line keeps its figures even when its
            // product or unit row is gone. Lines come in detail ID order.
            return new InvoiceView()
            {
                Header = h,
                PartName = db.CustomersAndVendor.Where(x => x.ID == h.PartID).Select(x => x.Name_AR).FirstOrDefault(),
                BranchName = db.Branches.Where(x => x.ID == h.Branch).Select(x => x.Name_AR).FirstOrDefault(),
                Lines = (from itm in db.InvoiceDetails
                         where itm.InvoiceID == id
                         from pr in db.Products.Where(x => x.ID == itm.ItemID).DefaultIfEmpty()
                         from unt in db.Units.Where(x => x.ID == itm.ItemUnitID).DefaultIfEmpty()
                         orderby itm.ID
                         select new InvoiceLine() { Product = pr.Name, Unit = unt.UnitName, ItemQty = itm.ItemQty, Price = itm.Price, DiscountValue = itm.DiscountValue, TotalPrice = itm.TotalPrice }).ToList()
            };
        }

        /// <summary>
        /// Prints each invoice as a receipt page on the default printer, when the user may print
        /// from the calling screen.
        /// </summary>
        public static void PrintCasher(List<int> ids, Lists.InvoiceType type, string screenName)
        {
            // Only a screen that is found and lacks CanPrint blocks printing. With no screen of
            // that name, or before SetUser, printing goes ahead.
            var scr = Session.ScreenAccs?.FirstOrDefault(x => x.ScreenName == screenName);
            if (scr != null && !scr.CanPrint)
            {
                XtraMessageBox.Show("ليس لديك الصلاحية", "غير مصرح", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (DB db = new DB())
            {
                // One receipt page per invoice, all read through the same context.
                foreach (int id in ids)
                {
                    var inv = Read(db, id);
                    var h = inv.Header;
                    // A row with one cell spans the full width; a row with two cells puts the
                    // second, a figure, on the left.
                    var rows = new List<string[]>()
                    {
                        new[] { TypeName(type) + " " + h.Code },
                        new[] { inv.BranchName, h.Date.ToString("yyyy/MM/dd HH:mm") },
                        new[] { inv.PartName },
                        new[] { new string('-', 60) }
                    };
                    // Each line shows its product and unit, then its sum, for example "2 x 15 =
                    // 30".
                    rows.AddRange(inv.Lines.Select(l => new[] { l.Product + " - " + l.Unit, l.ItemQty + " x " + l.Price + " = " + l.TotalPrice }));
                    rows.Add(new[] { new string('-', 60) });
                    rows.Add(new[] { "الاجمالي", h.Total.ToString() });
                    rows.Add(new[] { "الخصم", h.DiscountValue.ToString() });
                    rows.Add(new[] { "الصافي", h.Net.ToString() });
                    rows.Add(new[] { "المدفوع", h.Paid.ToString() });
                    rows.Add(new[] { "المتبقي", h.Remain.ToString() });
                    PrintReceipt(rows);
                    // One print log entry per invoice, all saved together after the loop.
                    db.UserLogs.Add(NewLog(scr, Lists.Actions.Print, h.Code + " (" + h.ID + ")"));
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// One receipt page, 3.15 inch wide (80 mm roll), a row per entry: its text on the right and
        /// an optional figure on the left.
        /// </summary>
        static void PrintReceipt(List<string[]> rows)
        {
            // 30 plus 20 per row, so twelve rows give 270.
            int height = 30 + 20 * rows.Count;
            var rep = new XtraReport() { PageWidth = 315, PageHeight = height };
            var detail = new DetailBand() { HeightF = height };
            XRLabel cell(string text, float x, float width, int row, DevExpress.XtraPrinting.TextAlignment align) => new XRLabel()
            {
                Text = text ?? "",
                LocationF = new System.Drawing.PointF(x, 15 + 20 * row),
                SizeF = new System.Drawing.SizeF(width, 20),
                Font = new System.Drawing.Font("Arial", 9f),
                TextAlignment = align
            };
            // Row i sits at y = 15 + 20 * i. The right-aligned text spans the full width, and the
            // figure cell overlaps its left 110 units.
            for (int i = 0; i < rows.Count; i++)
            {
                detail.Controls.Add(cell(rows[i][0], 10, 295, i, DevExpress.XtraPrinting.TextAlignment.TopRight));
                if (rows[i].Length > 1)
                    detail.Controls.Add(cell(rows[i][1], 10, 110, i, DevExpress.XtraPrinting.TextAlignment.TopLeft));
            }
            rep.Bands.Add(detail);
            rep.Print("");
        }

        /// <summary>
        /// Header fields two to a row, the first of each pair on the right.
        /// </summary>
        void Row(string caption, string value)
        {
            // An even cell count uses the right column and an odd count the left one. On the
            // 720-wide form, the first caption sits at x 600 with its value at 380, the second at
            // 240 with its value at 20. Each pair sits 24 below the previous one.
            int right = ClientSize.Width - 20 - (cells % 2) * (ClientSize.Width / 2), y = 10 + (cells / 2) * 24;
            head.Controls.Add(new LabelControl() { Text = caption, Location = new System.Drawing.Point(right - 100, y), Size = new System.Drawing.Size(100, 20) });
            head.Controls.Add(new LabelControl() { Text = value ?? "", Location = new System.Drawing.Point(right - 320, y), Size = new System.Drawing.Size(210, 20) });
            cells++;
            // Grows with each pair, so eleven fields give 20 + 6 × 24 = 164.
            head.Height = 20 + (cells + 1) / 2 * 24;
        }

        /// <summary>
        /// The form Name follows Type, and any type other than the three named ones maps to
        /// Frm_SellReturn; PrintCasher uses this Name to look up print rights. Save is hidden
        /// because the invoice is only shown. The grid is brought to front after the head panel, so
        /// its Fill docking takes the space below the panel.
        /// </summary>
        private void InitializeComponent()
        {
            Name = Type == Lists.InvoiceType.Purchase ? "Frm_PurchaseInvoices"
                : Type == Lists.InvoiceType.Sales ? "Frm_SellInvoices"
                : Type == Lists.InvoiceType.PurchaseReturn ? "Frm_PurchaseReturn" : "Frm_SellReturn";
            ClientSize = new System.Drawing.Size(720, 560);
            StartPosition = FormStartPosition.CenterScreen;
            head = new Panel() { Dock = DockStyle.Top };
            DGC_Lines = new GridControl() { Dock = DockStyle.Fill };
            DGV_Lines = new GridView(DGC_Lines);
            DGC_Lines.MainView = DGV_Lines;
            DGV_Lines.OptionsBehavior.Editable = false;
            DGV_Lines.OptionsView.ShowFooter = true;
            Controls.Add(head);
            head.BringToFront();
            Controls.Add(DGC_Lines);
            DGC_Lines.BringToFront();
            BtnSave.Visibility = BarItemVisibility.Never;
            BtnPrint = new BarButtonItem(barManager, "طباعة");
            toolBar.AddItem(BtnPrint);
            BtnPrint.ItemClick += (s, e) => PrintCasher(new List<int>() { ID }, Type, Name);
        }
    }
}
