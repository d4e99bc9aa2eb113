/*
 * Exercises the customer and vendor forms, the subscription and cash-note forms, and the code,
 * account-GUID and balance helpers against the database the App collection uses. Each test
 * predicts a value with SQL through Q and N, such as the next code, the next account GUID or a
 * count. It then drives a form on the UI thread through Ui and checks the database rows and the
 * Session lists. Names carry a GUID suffix so rows from other runs cannot match. Parts made by
 * SavePart feed the subscription and cash-note tests, and tests that seed rows directly delete
 * them in finally blocks.
 */
using DevExpress.XtraEditors;
using GymNote.Class;
using GymNote.Forms;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static GymNote.Tests.App;
using BT = GymNote.Class.Finance.AccountBalance.BalanceTypes;

namespace GymNote.Tests
{
    /// <summary>
    /// Sharing the "App" collection makes xUnit run these tests one after another with the other
    /// classes in it, never in parallel, since they share one database and the Session caches.
    /// </summary>
    [Collection("App")]
    public class PartTests
    {
        /// <summary>
        /// Required is the error text the forms put on an empty mandatory editor; Parts is the part
        /// table name in bracket form, which Q turns into a quoted identifier.
        /// </summary>
        const string Required = "هذا الحقل مطلوب", Parts = "dbo.[CustomerAndVendor]";
        internal const string AddAcc = "INSERT INTO dbo.[Account] ([GUID], [ParentGUID], [Name], [Suspended], [DMType], [EndAcc], [Discriminator]) VALUES (@p0, @p1, 'اختبار', FALSE, 1, 2, 'Account') RETURNING [ID]";

        /// <summary>
        /// Bracketed names are rewritten to double-quoted identifiers before the query runs, so
        /// dbo.[Account] becomes dbo."Account"; only word characters between brackets are matched.
        /// </summary>
        static object Q(string sql, params object[] v) => Sql(Regex.Replace(sql, @"\[(\w+)\]", "\"$1\""), v);
        /// <summary>
        /// A missing row or SQL null reads as 0, so IdOf and AccGuid return 0 instead of throwing
        /// when nothing matches, and the following assert fails on the value.
        /// </summary>
        static long N(string sql, params object[] v) { var o = Q(sql, v); return o == null || o is DBNull ? 0 : Convert.ToInt64(o); }
        static string Unique(string s) => s + " " + Guid.NewGuid().ToString("N");
        /// <summary>
        /// ErrorText is read on the UI thread; an empty string means the editor passed validation.
        /// </summary>
        static string Err(Form f, string name) => Ui(() => Get<BaseEdit>(f, name).ErrorText);
        static string Code(Form f) => Ui(() => Get<TextEdit>(f, "Code").Text);
        /// <summary>
        /// The form is created and shown on the UI thread and stays open; each test closes it.
        /// </summary>
        static T Show<T>(Func<T> make) where T : Form => Ui(() => { var f = make(); f.Show(); return f; });
        static int IdOf(string name) => (int)N("SELECT [ID] FROM " + Parts + " WHERE [Name_AR] = @p0", name);
        /// <summary>
        /// Returns the GUID only when the part's AccID points at an account under the given parent
        /// whose Name equals the part's Name_AR, so one comparison checks the link, the parent and
        /// the copied name.
        /// </summary>
        static long AccGuid(string name, string code, long parent) => N("SELECT a.[GUID] FROM dbo.[Account] a JOIN " + Parts + " c ON c.[AccID] = a.[ID] " +
            "WHERE c.[Name_AR] = @p0 AND c.[Code] = @p1 AND a.[ParentGUID] = @p2 AND a.[Name] = @p0", name, code, parent);

        /// <summary>
        /// Predicts the code a new form proposes: the largest code of that kind with its trailing
        /// digits increased and padded to their old width. "Cus-00041" gives "Cus-00042"; with no
        /// rows the fallback "Cus-00000" gives "Cus-00001".
        /// </summary>
        static string NextCode(bool customer)
        {
            var max = Q("SELECT max([Code]) FROM " + Parts + " WHERE [IsCustomer] = @p0", customer) as string;
            // The lazy prefix leaves every trailing digit to the second group, so "Ven-A07-07"
            // splits into "Ven-A07-" and "07".
            var m = Regex.Match(max ?? (customer ? "Cus-00000" : "Ven-00000"), @"^(.*?)(\d+)$");
            return m.Groups[1].Value + (long.Parse(m.Groups[2].Value) + 1).ToString().PadLeft(m.Groups[2].Length, '0');
        }

        /// <summary>
        /// Next GUID under a parent: one more than the largest sibling, or parent * 10000 + 1 when
        /// there is none, so parent 7 first gets 70001.
        /// </summary>
        static long NextGuid(long parent) => N("SELECT coalesce(max([GUID]) + 1, @p0 * 10000 + 1) FROM dbo.[Account] WHERE [ParentGUID] = @p0", parent);

        /// <summary>
        /// Runs inside Ui; a null sex leaves that lookup empty, and the address is always the same
        /// fixed text.
        /// </summary>
        static void Fill(Form f, string name, string phone, int? sex, int pay)
        {
            (Get<TextEdit>(f, "NameAr").Text, Get<TextEdit>(f, "Phone").Text, Get<TextEdit>(f, "Address").Text) = (name, phone, "القاهرة");
            Get<LookUpEdit>(f, "LkpSex").EditValue = sex;
            Get<LookUpEdit>(f, "LkpPay").EditValue = pay;
        }

        /// <summary>
        /// Creates a customer or vendor through the form and returns its ID once it shows in the
        /// matching Session list, so other forms can then offer it in their lookups.
        /// </summary>
        static int SavePart(bool customer, string name)
        {
            var f = Show(() => new Frm_CustomerAndVendors(customer));
            Ui(() => Fill(f, name, "0100", customer ? 1 : (int?)null, 1));
            // Saving a customer opens Frm_CustomerReg modally, so the click runs through Modal
            // with a callback that leaves the dialog untouched; a vendor save opens no dialog.
            if (customer) Modal<Frm_CustomerReg>(() => f.BtnSave.PerformClick(), r => { });
            else Ui(() => f.BtnSave.PerformClick());
            Ui(() => f.Close());
            int id = IdOf(name);
            // Session lists catch up with the database after the save, so this wait is what lets
            // callers bind the new part in other forms.
            Assert.True(WaitFor(() => (customer ? Session.Customer : Session.Vendor).Any(x => x.ID == id)));
            return id;
        }

        /// <summary>
        /// Returns the grid-view row handle of the part, waiting until it is in the view and the
        /// inner DataGridView has more rows than that handle, so a later double-click lands on a
        /// drawn row.
        /// </summary>
        static int ShownRow(Frm_ParentList list, int id)
        {
            int h = -1;
            var v = list.DGV_List;
            Assert.True(WaitFor(() => (h = Enumerable.Range(0, v.RowCount).Where(i => (int)v.GetRowCellValue(i, "ID") == id).DefaultIfEmpty(-1).First()) >= 0
                && list.DGC_List.Controls.OfType<DataGridView>().Single().RowCount > h));
            return h;
        }

        /// <summary>
        /// Simulates a user double-click on a list row by calling the protected OnMouseDoubleClick
        /// of the inner DataGridView with a point 3 pixels inside the current cell.
        /// </summary>
        static void DoubleClickRow(Frm_ParentList list, int handle)
        {
            var grid = list.DGC_List.Controls.OfType<DataGridView>().Single();
            list.DGV_List.FocusedRowHandle = handle;
            // The rectangle comes from CurrentCell, so this relies on focusing the row having
            // moved the current cell onto it.
            var r = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, false);
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, r.X + 3, r.Y + 3, 0) });
        }

        [Fact]
        public void Customer_NameRequired_SavedWithCodeAndAccount_SubscriptionDialog_ListNames_Label()
        {
            // The account count taken before the first save shows that a refused save adds no
            // account.
            string name = Unique("عميل"), code = NextCode(true), count = "SELECT count(*) FROM dbo.[Account]";
            long guid = NextGuid(Session.Cus), accounts = N(count);
            var f = Show(() => new Frm_CustomerAndVendors(true));
            Assert.Equal(code, Code(f));
            // A name of only spaces counts as empty: the save is refused with the required error
            // and no account is created.
            Ui(() => { Fill(f, "  ", "0100", 2, 1); f.BtnSave.PerformClick(); });
            Assert.Equal((Required, accounts), (Err(f, "NameAr"), N(count)));

            Ui(() => Get<TextEdit>(f, "NameAr").Text = name);
            object reg = null;
            // Saving a customer opens the subscription dialog with the new customer already
            // chosen; its LkpCustomer value is captured while the dialog is open.
            Modal<Frm_CustomerReg>(() => f.BtnSave.PerformClick(), r => reg = Get<LookUpEdit>(r, "LkpCustomer").EditValue);
            // The dialog's customer must be the saved ID, and the new account must carry the
            // predicted GUID under the customer root with the customer's name.
            Assert.Equal((IdOf(name), guid), (reg, AccGuid(name, code, Session.Cus)));
            int id = IdOf(name);
            // A form opened on an existing ID is named Frm_Customer; using disposes it without
            // ever showing it.
            Assert.Equal("Frm_Customer", Ui(() => { using (var e = new Frm_CustomerAndVendors(id)) return e.Name; }));

            var list = Show(() => new Frm_CustomerAndVendorsList(true));
            int h = ShownRow(list, id);
            var v = list.DGV_List;
            // Sex value 2 and pay type 1 must appear in the list as display text, not as raw IDs.
            Assert.Equal(("انثى", Session.PayTypes.Single(x => x.ID == 1).Name), Ui(() => (v.GetRowCellDisplayText(h, "Sex"), v.GetRowCellDisplayText(h, "PayType"))));
            Ui(() => list.Close());

            var t0 = DateTime.Now;
            Ui(() => f.BtnPrintBarCode.PerformClick());
            // Printing the barcode must write a PNG into the printer-named folder under the
            // startup path at or after t0; the time check ignores older files there.
            Assert.Contains(Directory.GetFiles(Path.Combine(Application.StartupPath, "Xprinter XP-235B"), "*.png"), p => File.GetLastWriteTime(p) >= t0);
            Ui(() => f.Close());
        }

        [Fact]
        public void Vendor_PhoneRequired_SavedUnderVendorRoot_EditFromList()
        {
            // Counting by name shows both that the refused save wrote nothing and that the later
            // edit did not insert a second row.
            string name = Unique("مورد"), code = NextCode(false), count = "SELECT count(*) FROM " + Parts + " WHERE [Name_AR] = @p0";
            long guid = NextGuid(Session.Vend);
            var f = Show(() => new Frm_CustomerAndVendors(false));
            Assert.Equal(code, Code(f));
            // A vendor needs no sex, but an empty phone refuses the save.
            Ui(() => { Fill(f, name, "", null, 2); f.BtnSave.PerformClick(); });
            Assert.Equal((Required, 0L), (Err(f, "Phone"), N(count, name)));

            Ui(() => { Get<TextEdit>(f, "Phone").Text = "0100"; f.BtnSave.PerformClick(); f.Close(); });
            int id = IdOf(name);
            Assert.Equal(guid, AccGuid(name, code, Session.Vend));

            var list = Show(() => new Frm_CustomerAndVendorsList(false));
            int h = ShownRow(list, id);
            // Double-clicking the row opens the edit form modally; the phone is changed and saved
            // inside it.
            Modal<Frm_CustomerAndVendors>(() => DoubleClickRow(list, h), e => { Get<TextEdit>(e, "Phone").Text = "0222"; e.BtnSave.PerformClick(); });
            Assert.Equal("0222", Q("SELECT [Phone] FROM " + Parts + " WHERE [ID] = @p0", id));
            // Still one row with the name, so the edit updated the part in place.
            Assert.Equal(1L, N(count, name));
            Ui(() => list.Close());
        }

        [Fact]
        public void Subscription_EndIsStartPlusDayCount_Saved_TypeRequired()
        {
            int cus = SavePart(true, Unique("مشترك"));
            // The pay type with the most days makes the end-date shift as large as any type
            // allows.
            var type = Session.PayTypes.OrderByDescending(x => x.DayCount).First();
            DateTime start = new DateTime(2024, 2, 10), end = start.AddDays(type.DayCount);
            string regs = "SELECT count(*) FROM dbo.[CustomerReg] WHERE [CusID] = @p0";
            var f = Show(() => new Frm_CustomerReg());
            Ui(() => { Get<LookUpEdit>(f, "LkpCustomer").EditValue = cus; Get<DateEdit>(f, "StartDate").EditValue = start; f.BtnSave.PerformClick(); });
            // Without a type the save is refused and no subscription row exists for the customer.
            Assert.Equal((Required, 0L), (Err(f, "LkpType"), N(regs, cus)));

            Ui(() => Get<LookUpEdit>(f, "LkpType").EditValue = type.ID);
            // Choosing the type fills EndDate by itself as StartDate plus the type's DayCount.
            Assert.Equal(end, Ui(() => Get<DateEdit>(f, "EndDate").EditValue));
            Ui(() => f.BtnSave.PerformClick());
            // The saved row keeps the start, the computed end, the type and its day count in
            // VDays.
            Assert.Equal(1L, N(regs + " AND [StartDate] = @p1 AND [EndDate] = @p2 AND [RegType] = @p3 AND [VDays] = @p4", cus, start, end, type.ID, type.DayCount));
            Ui(() => f.Close());
        }

        [Fact]
        public void CashNotes_InCreditsCustomer_OutDebitsVendor_DrawerOtherSide_EmptyRefused()
        {
            // A cash-in note of 150 for a new customer and a cash-out note of 80 for a new vendor;
            // a fresh part has no other entries, so its balance equals the note.
            Note(() => new Frm_CashNoteIn(), SavePart(true, Unique("عميل نقدية")), 150, true);
            Note(() => new Frm_CashNoteOut(), SavePart(false, Unique("مورد نقدية")), 80, false);
        }

        /// <summary>
        /// Checks one note form: an empty save is refused on both part and amount, then a saved
        /// note must credit (in) or debit (out) the part, post exactly two journal lines and move
        /// the branch drawer the opposite way.
        /// </summary>
        static void Note(Func<Frm_CashNote> make, int part, double amount, bool isIn)
        {
            string notes = "SELECT [ID] FROM dbo.[CashNote] WHERE [PartID] = @p0 AND [IsCashIn] = @p1";
            var f = Show(make);
            Ui(() => f.BtnSave.PerformClick());
            Assert.Equal((Required, Required), (Err(f, "LkpPart"), Err(f, "Amount")));
            // No note exists yet for this part and direction.
            Assert.Null(Q(notes, part, isIn));

            Ui(() => { Get<LookUpEdit>(f, "LkpPart").EditValue = part; Get<SpinEdit>(f, "Amount").EditValue = (decimal)amount; f.BtnSave.PerformClick(); f.Close(); });
            var b = Finance.GetAccountBalance((int)N("SELECT [AccID] FROM " + Parts + " WHERE [ID] = @p0", part));
            Assert.Equal((amount, isIn ? BT.Credit : BT.Debit), (b.BalanceAmount, b.BalanceType));
            string lines = " FROM dbo.[Journal] j WHERE j.[SourceID] = @p0 AND j.[SourceType] = @p1";
            // SourceType 4 marks cash-in journal lines and 5 cash-out ones in the queries below.
            long note = N(notes, part, isIn), type = isIn ? 4 : 5;
            Assert.Equal(2L, N("SELECT count(*)" + lines, note, type));
            // The drawer account is reached from the current user's branch through its DrawerID.
            int drawer = Session.Drawer.Single(d => d.ID == Session.Branch.Single(x => x.ID == Session.User.Branch).DrawerID).AccountID;
            // Debit minus credit on the drawer: +150 after the cash in, -80 after the cash out.
            Assert.Equal(isIn ? amount : -amount, Q("SELECT sum(j.[Debit] - j.[Credit])" + lines + " AND j.[AccID] = @p2", note, type, drawer));
        }

        [Fact]
        public void PartCode_TrailingDigitsKeepWidth_Carry_NoDigits()
        {
            // Seeds one vendor row whose code is rewritten for each case; the proposal read from a
            // new vendor form relies on this row holding the largest vendor code.
            int id = (int)N("INSERT INTO " + Parts + " VALUES (DEFAULT, 'Ven-A07-07', 0, @p0, NULL, '0', 0, 0, 0, FALSE, 0) RETURNING [ID]", Unique("كود"));
            try
            {
                // Cases: trailing digits keep their width ("07" to "08"), a carry widens them
                // ("99" to "100"), and a code without digits gets "00001" appended.
                foreach (var c in new[] { ("Ven-A07-07", "Ven-A07-08"), ("Ven-B-99", "Ven-B-100"), ("Ven-C", "Ven-C00001") })
                {
                    Q("UPDATE " + Parts + " SET [Code] = @p0 WHERE [ID] = @p1", c.Item1, id);
                    Assert.Equal(c.Item2, Ui(() => { using (var f = new Frm_CustomerAndVendors(false)) return Code(f); }));
                }
            }
            finally { Q("DELETE FROM " + Parts + " WHERE [ID] = @p0", id); }
        }

        [Fact]
        public void NewGuid_FirstChild_NextAfterMax_OtherParentsIgnored()
        {
            // A random parent between 700000 and 999998 keeps the test's accounts apart from
            // existing ones.
            long p = 700000 + new Random().Next(0, 299999);
            // With no children the first GUID is the parent followed by four digits ending in 1.
            Assert.Equal(p + "0001", Ui(() => Commands.MakeNewGUID(p, 4)));
            try
            {
                Q(AddAcc, p * 10000 + 9, p);
                // The child of parent p + 1 has a larger GUID than p's child and must not affect
                // p's next GUID.
                Q(AddAcc, (p + 1) * 10000 + 50, p + 1);
                // Both accounts must be in Session.Accounts before the next GUID is computed.
                Assert.True(WaitFor(() => Session.Accounts.Count(x => x.ParentGUID == p || x.ParentGUID == p + 1) == 2));
                // After child 9 the next is 10, still four digits wide.
                Assert.Equal(p + "0010", Ui(() => Commands.MakeNewGUID(p, 4)));
            }
            finally { Q("DELETE FROM dbo.[Account] WHERE [ParentGUID] IN (@p0, @p1)", p, p + 1); }
        }

        [Fact]
        public void AccountBalance_SideAndText()
        {
            // A negative GUID and parent keep this account away from the real tree; it starts with
            // no journal lines.
            int acc = (int)N(AddAcc, -2L, -1L);
            void Line(double debit, double credit) => Q("INSERT INTO dbo.[Journal] VALUES (DEFAULT, @p0, 0, @p1, @p2, now(), -1, 0, 'اختبار', 1)", acc, debit, credit);
            (double, BT, string) Balance() { var b = Finance.GetAccountBalance(acc); return (b.BalanceAmount, b.BalanceType, b.Balance); }
            try
            {
                // No lines: balanced, amount 0.
                Assert.Equal("متعادل   0", Balance().Item3);
                Line(0, 700); Line(250, 0);
                // Credit 700 and debit 250 leave a credit of 450, whose text puts the amount in
                // parentheses.
                Assert.Equal((450d, BT.Credit, "دائن بـ ( 450 ) "), Balance());
                Line(500, 0);
                // A further debit of 500 makes 750 debit against 700 credit, a debit of 50 with
                // the amount shown bare.
                Assert.Equal((50d, BT.Debit, "مدين بـ 50"), Balance());
                Line(0, 50);
                // Crediting 50 more brings both sides to 750, balanced again.
                Assert.Equal("متعادل   0", Balance().Item3);
            }
            finally { Q("DELETE FROM dbo.[Journal] WHERE [AccID] = @p0; DELETE FROM dbo.[Account] WHERE [ID] = @p0", acc); }
        }
    }
}
