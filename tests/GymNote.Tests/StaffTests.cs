/*
 * Covers employees, attendance, branches, user settings and the invoice list, mostly through list
 * forms. Rows are seeded in SQL through Q, Search fills the filter flyout, and Row plus DblClick
 * find and open a row by a field value. Checks read grid cells as text through Cells or read the
 * database back. Some forms open modally and go through Modal, while others are picked up
 * afterwards with Open.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using GymNote.Class;
using GymNote.Forms;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static GymNote.Tests.App;

namespace GymNote.Tests;

/// <summary>
/// Same "App" collection as the other test classes, so these run serially on the shared database.
/// </summary>
[Collection("App")]
public class StaffTests
{
    /// <summary>SQL with lower-case keywords: each capitalised word outside quotes is a quoted identifier.</summary>
    static object Q(string sql, params object[] v) => Sql(Regex.Replace(sql, @"'[^']*'|\b[A-Z]\w*", m => m.Value[0] == '\'' ? m.Value : "\"" + m.Value + "\""), v);
    static int Id(string sql, params object[] v) => Convert.ToInt32(Q(sql, v));
    static T Show<T>(Func<T> make) where T : Form => Ui(() => { var f = make(); f.Show(); return f; });
    /// <summary>
    /// Six hex characters keep names distinct between runs.
    /// </summary>
    static string Uniq(string s) => s + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
    /// <summary>
    /// Searches the whole control tree for a named editor first, falling back to Get when Find
    /// yields none.
    /// </summary>
    static BaseEdit Ed(Form f, string name) => f.Controls.Find(name, true).OfType<BaseEdit>().FirstOrDefault() ?? Get<BaseEdit>(f, name);
    static void Set(Form f, string name, object v) => Ed(f, name).EditValue = v;
    /// <summary>
    /// First row handle whose field equals the value, or -1; Equals needs the value's type to match
    /// the cell's, so an int does not match a long cell.
    /// </summary>
    static int Row(GridView v, string field, object value) => Ui(() => Enumerable.Range(0, v.RowCount).Where(i => Equals(v.GetRowCellValue(i, field), value)).DefaultIfEmpty(-1).First());
    /// <summary>The listed cells of the rows whose field holds the value, as "a b | c d"; times as "day hh:mm".</summary>
    static string Cells(GridView v, string field, object value, string cells) => Ui(() => string.Join(" | ", Enumerable.Range(0, v.RowCount).Where(i => Equals(v.GetRowCellValue(i, field), value))
        .Select(i => string.Join(" ", cells.Split(',').Select(c => v.GetRowCellValue(i, c) is DateTime t ? t.ToString("dd HH:mm") : v.GetRowCellValue(i, c))))));

    /// <summary>Double-clicks a grid row: the first click focuses it, the second lands in its cell.</summary>
    static void DblClick(GridView v, int row)
    {
        v.FocusedRowHandle = row;
        var g = v.GridControl.Controls.OfType<DataGridView>().Single();
        // Assigning FirstDisplayedScrollingRowIndex inside the call scrolls the row into view
        // before its rectangle is taken.
        var r = g.GetCellDisplayRectangle(g.CurrentCell.ColumnIndex, g.FirstDisplayedScrollingRowIndex = g.CurrentCell.RowIndex, false);
        // The point 5 pixels inside the cell goes to the protected OnMouseDoubleClick, as a user
        // double-click would.
        typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new[] { new MouseEventArgs(MouseButtons.Left, 2, r.X + 5, r.Y + 5, 0) });
    }

    /// <summary>
    /// Opens the filter flyout, sets the date range and the part and branch filters, which null
    /// clears, and runs the search; only the invoice list has a product filter.
    /// </summary>
    static void Search(Form f, DateTime from, DateTime to, object part = null, object branch = null, object product = null) => Ui(() =>
    {
        Get<FlyoutPanel>(f, "flyoutPanel1").ShowPopup();
        Set(f, "FromDate", from); Set(f, "ToDate", to); Set(f, "ClientName", part); Set(f, "BranchName", branch);
        if (f is Frm_InvoicesList) Set(f, "Products", product);
        Get<SimpleButton>(f, "Search").PerformClick();
    });

    static string ShiftEnd(Form f) => Ui(() => ((DateTime)Ed(f, "timeEdit1").EditValue).ToString("HH:mm"));

    [Fact]
    public void Employee_NewGetsNextCodeAndAccountUnderEmp_ShiftEnd_ResaveKeepsAccountKey_ListDoubleClickOpensIt()
    {
        // Largest existing code starting with "Emp"; the new form should propose the next one.
        string max = (string)Q("select max(EmployeeCode) from dbo.Emp where EmployeeCode like @p0", "Emp%"), name = Uniq("موظف");
        // The digits after "Emp" plus one, padded to five: "Emp00041" gives "Emp00042".
        string code = "Emp" + (int.Parse(max.Substring(3)) + 1).ToString("D5");
        // Waits until Session.Accounts has as many children of Session.Emp as the database has
        // under 2102, so the GUID predicted below matches what the form computes.
        Assert.True(WaitFor(() => Session.Accounts.Count(x => x.ParentGUID == Session.Emp) == Id("select count(*) from dbo.Account where ParentGUID = 2102")));
        long guid = (long)Q("select max(GUID) + 1 from dbo.Account where ParentGUID = 2102");
        var f = Show(() => new Frm_Employees());
        Ui(() =>
        {
            Assert.Equal(code, Ed(f, "TxtEmpCode").Text);
            foreach (var (c, v) in new (string, object)[] { ("TxtNameAr", name), ("TxtSocialID", "123"), ("TxtPhone", "0100"), ("TxtAddress", "cairo"),
                ("Birthdate", new DateTime(1995, 5, 1)), ("LkpSex", 1), ("LkpType", 2), ("ShiftSTime", new DateTime(2000, 1, 1, 9, 30, 0)), ("WorkHours", 8m) })
                Set(f, c, v);
            f.BtnSave.PerformClick();
        });
        // The end is start plus hours: 9:30 + 8 = 17:30.
        Assert.Equal("17:30", ShiftEnd(f));
        Assert.True(WaitFor(() => Session.Accounts.Any(x => x.GUID == guid)));
        // The user corrects the name and saves again, then empties the hours, which saves nothing.
        Ui(() => { Set(f, "TxtNameAr", name + "2"); f.BtnSave.PerformClick(); Set(f, "TxtNameAr", name + "3"); Set(f, "WorkHours", 0m); f.BtnSave.PerformClick(); f.Close(); });
        // Exactly one employee with the name prefix: named name2, with the proposed code, the
        // predicted GUID kept through the resave, and an account under 2102 named like the
        // employee with DMType 2; so the second save updated in place and the zero-hour save
        // changed nothing.
        Assert.Equal($"{name}2 {code} {guid} 2", Q(@"select string_agg(e.NameAr || ' ' || e.EmployeeCode || ' ' || a.GUID || ' ' || a.DMType, ',') from dbo.Emp e
            join dbo.Account a on a.ID = e.AccountID and a.Name = e.NameAr and a.ParentGUID = 2102 where e.NameAr like @p0", name + "%"));
        Assert.True(WaitFor(() => Session.Employee.Any(x => x.NameAr == name + "2")));

        var list = Show(() => new Frm_EmployeesList());
        // Double-clicking the row opens Frm_Employees modally on that employee, showing its code
        // and 17:30.
        Modal<Frm_Employees>(() => DblClick(list.DGV_List, Row(list.DGV_List, "NameAr", name + "2")), e => Assert.Equal(code + " 17:30", e.Controls.Find("TxtEmpCode", true)[0].Text + " " + ShiftEnd(e)));
        Ui(() => list.Close());
    }

    /// <summary>
    /// Seeds an employee whose code is "E-" plus the md5 of the name, on a 9:00 shift of 8 hours
    /// with AccountID 0; callers append a returning clause.
    /// </summary>
    const string AddEmp = @"insert into dbo.Emp (EmployeeCode, NameAr, BirthDate, Sex, AccountID, SocialID, Phone_1, Address, Type, WorkHour, ShiftSTime)
            values ('E-' || md5(@p0), @p0, '1990-01-01', 1, 0, 0, '-', '-', 1, 8, '2000-01-01 09:00')";

    /// <summary>
    /// Adds one attendance header for the employee, day and branch, and one punch per value in
    /// hours after midnight.
    /// </summary>
    static void Punch(int emp, DateTime day, int branch, params double[] hours)
    {
        int h = Id("insert into dbo.EmpAttendHeader (EmpID, Date, Branch) values (@p0, @p1, @p2) returning ID", emp, day, branch);
        foreach (double t in hours) Q("insert into dbo.Attendance (HeaderID, Time) values (@p0, @p1)", h, day.AddHours(t));
    }

    [Fact]
    public void Attendance_ReportShowsInOutLateAndTotal_DateEmployeeAndBranchFiltersDropOtherRows()
    {
        var d = new DateTime(2020, 3, 10);
        string a = Uniq("حضور"), b = Uniq("حضور"), emp = AddEmp + " returning ID";
        int ea = Id(emp, a), eb = Id(emp, b);
        // Punches given out of order: 17:05, 9:20, 12:00.
        Punch(ea, d, 1, 17 + 5 / 60.0, 9 + 20 / 60.0, 12);
        Punch(ea, d.AddDays(1), 1, 10.75, 12);
        Punch(ea, d, 99, 9, 10);
        Punch(eb, d, 1, 8 + 50 / 60.0, 16);
        var f = Show(() => new Frm_EmpAtendance());
        var v = f.DGV_List;
        const string cells = "InTime,OutTime,Late,AllTime";
        Search(f, d, d);
        // In is the earliest punch and Out the latest; Late 0,20 is 9:20 against the 9:00 shift,
        // and AllTime 7.45 is 9:20 to 17:05 as hours and minutes.
        Assert.Equal("10 09:20 10 17:05 0,20 7.45", Cells(v, "Name", a, cells));
        // A punch at 8:50 gives a late of 0,-10, and 8:50 to 16:00 gives 7.10.
        Assert.Equal("10 08:50 10 16:00 0,-10 7.10", Cells(v, "Name", b, cells));
        Search(f, d, d.AddDays(1), ea, 1);
        // With employee ea and branch 1 both days show; the second, 10:45 to 12:00, is 1,45 late
        // and 1.15 long.
        Assert.Equal("10 09:20 10 17:05 0,20 7.45 | 11 10:45 11 12:00 1,45 1.15", Cells(v, "Name", a, cells));
        Assert.Equal("", Cells(v, "Name", b, cells));
        Ui(() => f.Close());
    }

    [Fact]
    public void Branch_NewRefusesEmptyAndTakenName_SavesNextCode_ListShowsItAndItsEdit()
    {
        // Next code: the largest numeric code plus one; codes that are not numbers count as 0.
        int next = ((string)Q("select string_agg(Code, ',') from dbo.Branch")).Split(',').Max(c => int.TryParse(c, out int n) ? n : 0) + 1;
        string name = Uniq("فرع");
        var f = Show(() => new Frm_Branch());
        Ui(() =>
        {
            Assert.Equal(next.ToString(), Ed(f, "Code").Text);
            f.BtnSave.PerformClick();
            // An empty save is refused with the required error on the drawer.
            Assert.Equal("هذا الحقل مطلوب", Ed(f, "LkpDrawer").ErrorText);
            foreach (var t in new[] { "BarcodeHeader", "Address", "Phone" }) Set(f, t, "x");
            // A name equal to an existing branch except for surrounding spaces is refused as a
            // duplicate.
            Set(f, "NameAr", " الفرع الرئيسي "); Set(f, "LkpDrawer", 1);
            f.BtnSave.PerformClick();
            Assert.Equal("هذاالاسم موجود مسبقا", Ed(f, "NameAr").ErrorText);
            Set(f, "NameAr", name);
            f.BtnSave.PerformClick();
            f.Close();
        });
        int id = Id("select ID from dbo.Branch where Name_AR = @p0 and Code = @p1", name, next.ToString());

        var list = Show(() => new Frm_BranchList());
        var v = list.DGV_List;
        Assert.Equal("اسم الفرع", Ui(() => v.Columns["Name_AR"].Caption));
        Assert.Equal("1", Cells(v, "Name_AR", "الفرع الرئيسي", "ID"));
        // Editing through the list: the phone change must reach both the database and the list
        // row.
        Modal<Frm_Branch>(() => DblClick(v, Row(v, "Name_AR", name)), b => { Set(b, "Phone", "0222"); b.BtnSave.PerformClick(); });
        Assert.Equal("0222", Q("select Phone from dbo.Branch where ID = @p0", id));
        Assert.Equal("0222", Cells(v, "Name_AR", name, "Phone"));
        Ui(() => list.Close());
    }

    [Fact]
    public void Users_ListShowsEmployeeAndProfile_DoubleClickEditsSettings_ResaveReplacesThem()
    {
        string name = Uniq("user");
        // The user is inserted in SQL for employee 1, branch 1 and profile 1.
        int uid = Id("insert into dbo.Users (UserName, Employee, Branch, ScreenProfileID, Password, Status) values (@p0, 1, 1, 1, 'pw', true) returning ID", name);
        var list = Show(() => new Frm_UsersList());
        var v = list.DGV_List;
        Assert.Equal("مدير النظام مدير", Cells(v, "UserName", "admin", "NameAr,Name"));
        Ui(() => DblClick(v, Row(v, "UserName", name)));
        var f = Open<Frm_UserSetting>();
        // Opening the settings disposes the list and leaves exactly one settings form open.
        Assert.True(Ui(() => list.IsDisposed && Application.OpenForms.OfType<Frm_UserSetting>().Count() == 1));
        Ui(() =>
        {
            // Four settings go into the first save; the second turns ShowWatch off and ShowChart
            // on.
            Set(f, "ShowWatch", true); Set(f, "DefaultDrawer", 1); Set(f, "MaxDiscountPerItem", 0.15m); Set(f, "WarningIfExeedCredit", 3);
            f.BtnSave.PerformClick();
            Set(f, "ShowWatch", false); Set(f, "ShowChart", true);
            f.BtnSave.PerformClick();
            f.Close();
        });
        // Saving again replaces the stored properties, leaving one ShowWatch row.
        Assert.Equal(1, Id("select count(*) from dbo.UserProfile where UserID = @p0 and PropertyName = @p1", uid, "ShowWatch"));
        var t = new UserSettingTemplate(uid);
        // UserSettingTemplate reads back the second save's values, and the untouched
        // CanChangeStore stays false.
        Assert.True(!t.General.ShowWatch && t.General.ShowChart && !t.General.CanChangeStore);
        // The warning was set as 3 and reads back as Lists.Warning.Prevent.
        Assert.Equal((1, 0.15m, Lists.Warning.Prevent), (t.General.DefaultDrawer, t.Sales.MaxDiscountPerItem, t.Sales.WarningIfExeedCredit));
    }

    /// <summary>An invoice of 50 with (product, unit, quantity) lines at price 10.</summary>
    static void Invoice(int type, string code, DateTime date, double paid, int part, string notes, params object[] lines)
    {
        // Header with net 50, paid as given and remain 50 - paid, in branch 1 and drawer 1, by
        // employee 1.
        int id = Id(@"insert into dbo.InvoiceHeader (InvoiceType, Code, PartID, Date, DelayPost, PostDate, Total, DiscountValue, DiscountRation, Tax, TaxValue, Expences, Net, Paid, Remain, Branch, Drawer, EmpID, Notes)
            values (@p0, @p1, @p2, @p3, false, @p3, 50, 0, 0, 0, 0, 0, 50, @p4, 50 - @p4, 1, 1, 1, @p5) returning ID", (short)type, code, part, date, paid, notes);
        // Lines come in groups of three: product, unit, quantity; each line's total is quantity
        // times 10.
        for (int i = 0; i < lines.Length; i += 3)
            Q("insert into dbo.InvoiceDetail (InvoiceID, ItemID, ItemUnitID, ItemQty, Price, DiscountValue, TotalPrice) values (@p0, @p1, @p2, @p3, 10, 0, @p3 * 10)", id, lines[i], lines[i + 1], lines[i + 2]);
    }

    /// <summary>
    /// Product with the md5 of its name as code, in category 0.
    /// </summary>
    static int Product(string name) => Id("insert into dbo.Product (Code, Name, CategoryID, Suspended) values (md5(@p0), @p0, 0, false) returning ID", name);

    [Fact]
    public void InvoicesList_ShowsLinesPayStatusAndNotes_DateProductAndCustomerFilters_DoubleClickOpensInvoice()
    {
        var d = new DateTime(2020, 6, 10, 11, 0, 0);
        string p = Uniq("صنف"), cus = Uniq("عميل"), c1 = Uniq("S1"), c2 = Uniq("S2"), c3 = Uniq("S3"), c4 = Uniq("P");
        int pid = Product(p), cid = Id(@"insert into dbo.CustomerAndVendor
            (Code, AccID, Name_AR, Phone, Sex, PayType, Wight, IsCustomer, MaxCredit) values (md5(@p0), 0, @p0, '-', 1, 1, 0, true, 0) returning ID", cus);
        // c1: unpaid, two lines of one product, 2 of unit 1 and 3 of unit 2.
        Invoice(1, c1, d, 0, 0, "n", pid, 1, 2.0, pid, 2, 3.0);
        // c2: 20 of 50 paid by the customer, empty notes, one line of another product.
        Invoice(1, c2, d, 20, cid, "", Product(Uniq("صنف")), 1, 5.0);
        // c3: three days later, fully paid, no lines; c4 below is invoice type 0, outside the
        // sales list.
        Invoice(1, c3, d.AddDays(3), 50, cid, "n");
        Invoice(0, c4, d, 0, 0, "n");
        var f = Show(() => new Frm_InvoicesList(Lists.InvoiceType.Sales));
        var v = f.DGV_List;
        // The test's own codes among the shown rows, sorted, ignoring other invoices in the range.
        string Shown() => string.Join(" ", Ui(() => Enumerable.Range(0, v.RowCount).Select(i => (string)v.GetRowCellValue(i, "Code")).Where(new[] { c1, c2, c3, c4 }.Contains).OrderBy(c => c)));
        Search(f, d.Date, d.Date);
        Assert.Equal(c1 + " " + c2, Shown());
        // The unpaid invoice's status, and a count of 2 lines.
        Assert.Equal("اجلة 2", Cells(v, "Code", c1, "PayStatus,ProductsCount"));
        // c2's notes are empty, so the notes cell shows a generated text with the customer's name.
        Assert.Equal("نصف اجلة فاتورة ل " + cus + " - نصف اجلة", Cells(v, "Code", c2, "PayStatus,notes"));
        int r1 = Row(v, "Code", c1);
        // Each list row carries its lines in a products property, read here by reflection and
        // ordered.
        var lines = Ui(() => ((IEnumerable)v.GetRow(r1).GetType().GetProperty("products").GetValue(v.GetRow(r1))).Cast<object>()
            .Select(x => string.Join(",", "Product,Unit,ItemQty,TotalPrice".Split(',').Select(n => x.GetType().GetProperty(n).GetValue(x)))).OrderBy(x => x));
        // 3 of unit 2 at 10 is 30, 2 of unit 1 is 20.
        Assert.Equal(new[] { p + ",علبة,3,30", p + ",قطعة,2,20" }, lines);
        Search(f, d.Date, d.Date.AddDays(3), cid);
        // The customer filter over four days keeps c2 and c3.
        Assert.Equal(c2 + " " + c3, Shown());
        Assert.Equal("مسددة", Cells(v, "Code", c3, "PayStatus"));
        Search(f, d.Date, d.Date.AddDays(3), null, null, pid);
        // The product filter keeps c1 only; c2's line uses another product.
        Assert.Equal(c1, Shown());

        Ui(() => DblClick(v, Row(v, "Code", c1)));
        // The double-click opens the invoice form without blocking, and Open picks it up.
        var inv = Open<Frm_Invoices>();
        Ui(() =>
        {
            // The header panel shows the code, and both lines are loaded, the first on unit 1.
            Assert.Contains(Get<Panel>(inv, "head").Controls.OfType<LabelControl>(), l => l.Text == c1);
            var g = Get<GridView>(inv, "DGV_Lines");
            Assert.Equal(new object[] { 2, p, "قطعة" }, new[] { g.RowCount, g.GetRowCellValue(0, "Product"), g.GetRowCellValue(0, "Unit") });
            inv.Close();
            f.Close();
        });
    }

    [Fact]
    public void InvoicesList_PrintMenuOnEmptyArea_OneReceiptAndUserLogPerSelectedInvoice()
    {
        var d = new DateTime(2021, 7, 10, 11, 0, 0);
        string c1 = Uniq("R1"), c2 = Uniq("R2"), dir = System.IO.Path.Combine(Application.StartupPath, "Default");
        Invoice(1, c1, d, 50, 0, "n"); Invoice(1, c2, d, 50, 0, "n");
        var f = Show(() => new Frm_InvoicesList(Lists.InvoiceType.Sales));
        var v = f.DGV_List;
        Search(f, d.Date, d.Date);
        Assert.Equal(2, Ui(() => v.RowCount));
        var t0 = DateTime.Now;
        Ui(() =>
        {
            var g = v.GridControl.Controls.OfType<DataGridView>().Single();
            // Both rows are selected before the right-click.
            g.Rows[0].Selected = g.Rows[1].Selected = true;
            // The handler suppresses the menu and runs its print item directly.
            v.PopupMenuShowing += (s, e) => { e.Allow = false; e.Menu.Items.Single(i => i.Caption == "طباعة").OnClick(); };
            // A right mouse-up 10 pixels below the last row lands on empty grid area.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(g, new[] { new MouseEventArgs(MouseButtons.Right, 1, 5, g.GetRowDisplayRectangle(1, false).Bottom + 10, 0) });
            f.Close();
        });
        // One image per selected invoice, written after t0.
        Assert.Equal(2, System.IO.Directory.GetFiles(dir, "*.png").Count(p => System.IO.File.GetLastWriteTime(p) >= t0));
        // One log row of action type 6 per invoice, matched on the text before " (".
        Assert.Equal(2, Id("select count(*) from dbo.UserLog where ActionType = 6 and split_part(ActionDet, ' (', 1) in (@p0, @p1)", c1, c2));
    }

    [Fact]
    public void EmployeesList_ExportWritesCaptionsThenShownValues()
    {
        // Temp file name with ".csv" appended; the export writes the file.
        string name = Uniq("تصدير"), file = System.IO.Path.GetTempFileName() + ".csv";
        var code = Q(AddEmp + " returning EmployeeCode", name);
        Assert.True(WaitFor(() => Session.Employee.Any(x => x.NameAr == name)));
        var list = Show(() => new Frm_EmployeesList());
        // Export opens a modal save dialog; the path goes into the combo box whose text ends in
        // ".csv", then Save is clicked.
        Modal<Form>(() => list.BtnExport.PerformClick(), dlg =>
        {
            dlg.Controls.OfType<ComboBox>().Single(c => c.Text.EndsWith(".csv")).Text = file;
            dlg.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        });
        var lines = System.IO.File.ReadAllLines(file);
        // The first line holds field names, then one line per list row.
        Assert.Equal(("EmployeeCode,NameAr,BirthDate,Phone_1,Address,SocialID,Pic", Ui(() => list.DGV_List.RowCount) + 1), (lines[0], lines.Length));
        // The seeded employee's line: code, name, birth date as day/month/year, "-" for phone and
        // address, social ID 0 and an empty Pic.
        Assert.Contains(code + "," + name + ",01/01/1990,-,-,0,", lines);
        Ui(() => list.Close());
    }
}
