/*
 * Tests categories, products, the units grid, generated codes, the live Session lists and stock
 * balances. Rows are seeded with Ins, which writes a full positional row, or built through
 * Frm_Categories and Frm_Products driven on the UI thread. Each check reads the database with Q
 * and Count or waits for a Session list through Wait. Category codes nest by appending digits to
 * the parent's code, which NewRoot and the code tests rely on. Several tests delete their seeded
 * rows in finally blocks.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using GymNote.Class;
using GymNote.DAL;
using GymNote.Forms;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static GymNote.Tests.App;

namespace GymNote.Tests;

/// <summary>
/// Same "App" collection as the other test classes, so these run one at a time against the shared
/// database and Session caches.
/// </summary>
[Collection("App")]
public class ProductTests
{
    /// <summary>
    /// Eight hex characters from a new GUID mark the rows of one run.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);
    static int Int(object v) => Convert.ToInt32(v);
    /// <summary>
    /// Backticks stand for double quotes so identifiers can be quoted without escaping inside C#
    /// strings.
    /// </summary>
    static object Q(string sql, params object[] v) => Sql(sql.Replace('`', '"'), v);
    static long Count(string table, string where, params object[] v) => (long)Q($"select count(*) from dbo.`{table}` where {where}", v);
    static T Show<T>(Func<T> make) where T : Form => Ui(() => { var f = make(); f.Show(); return f; });
    static T Ctl<T>(Form f, string name) => Ui(() => Get<T>(f, name));
    static void Wait(Func<bool> condition) => Assert.True(WaitFor(condition));
    static void Close(Form f) => Ui(() => f.Close());
    static DataGridView Cells(Control grid) => grid.Controls.OfType<DataGridView>().First();
    /// <summary>
    /// Largest top-level category code, or 0 when there is none.
    /// </summary>
    static int MaxRoot() => Int(Q("select coalesce(max(`Code`),0) from dbo.`Category` where `ParentCode`=0"));

    /// <summary>
    /// First code above the largest root whose digits start no existing category code, so codes
    /// derived from it cannot clash; if the largest root is 5 and a code 61 exists, 6 is skipped
    /// and 7 taken. Only 99 candidates are tried.
    /// </summary>
    static int NewRoot() => Enumerable.Range(MaxRoot() + 1, 99).First(r => Count("Category", "`Code`::text like @p0", r + "%") == 0);

    /// <summary>
    /// Writes a full row by position: the ID column takes its default and the values fill the rest
    /// in table order, so callers pass every column in that order; returns the new ID.
    /// </summary>
    static int Ins(string table, params object[] v) => Int(Q($"insert into dbo.`{table}` values (default,{string.Join(",", v.Select((x, i) => "@p" + i))}) returning `ID`", v));

    /// <summary>
    /// Inserts a category row (code, name, parent code) and waits until Session.Category has it, so
    /// forms opened afterwards can list it.
    /// </summary>
    static int AddCategory(string name, int code, int parent)
    {
        int id = Ins("Category", code, name, parent);
        Wait(() => Session.Category.Any(c => c.ID == id));
        return id;
    }

    /// <summary>
    /// Seeds a product whose name is its code, in the given category, with the other columns null
    /// or false.
    /// </summary>
    static int AddProduct(string code, int cat) => Ins("Product", code, code, DBNull.Value, cat, DBNull.Value, false);

    /// <summary>
    /// Fills the name and parent and presses save on the UI thread; parent 0 makes a root.
    /// </summary>
    static void SaveCategory(Frm_Categories f, string name, int parent) => Ui(() =>
    {
        Get<TextEdit>(f, "CatName").Text = name;
        Get<TreeListLookUpEdit>(f, "LkpParentCategory").EditValue = parent;
        f.BtnSave.PerformClick();
    });

    // Opens for editing the root, or the first child of the first child... depth levels below it.
    static void EditNode(Frm_Categories f, int root, int depth)
    {
        var tree = Ctl<TreeList>(f, "CatList");
        var g = Cells(tree);
        // The root is found among the top-level nodes by its Code.
        var node = Ui(() => tree.Nodes.First(n => Int(n.GetValue("Code")) == root));
        for (int i = 0; i < depth; i++)
            node = Ui(() => { node.Expanded = true; return node.Nodes[0]; });
        Ui(() =>
        {
            tree.FocusedNode = node;
            // Calls the protected OnCellContentClick of the inner grid on the clmnEdit column of
            // the focused row, as a user click in that cell would.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(g, new object[] { new DataGridViewCellEventArgs(g.Columns["clmnEdit"].Index, g.CurrentCell.RowIndex) });
        });
    }

    // Types a row into the units grid's new-item row, then leaves the grid.
    static void AddUnit(Frm_Products f, object unit, object factor, object barcode) => Ui(() =>
    {
        // Values go into the new-item row of the grid view while the inner grid has focus and a
        // current cell.
        var g = Cells(Get<GridControl>(f, "DGC_Units"));
        f.ActiveControl = g;
        g.CurrentCell = g[0, 0];
        foreach (var (field, value) in new[] { ("UnitID", unit), ("Factor", factor), ("Barcode", barcode) })
            if (value != null) Get<GridView>(f, "DGV_Units").SetRowCellValue(GridControl.NewItemRowHandle, field, value);
        // Callers then wait for RowCount to change instead of reading it at once.
        f.ActiveControl = Get<TextEdit>(f, "TxtName");
    });

    [Fact]
    public void Categories_AddRootAndChild_DuplicateRefused_DeleteRefusedWhileUsed()
    {
        string name = "root " + Tag();
        var f = Show(() => new Frm_Categories());
        try
        {
            // A new root takes the next code after the largest root.
            int root = MaxRoot() + 1;
            SaveCategory(f, name, 0);
            Assert.Equal(root, Int(Q("select `Code` from dbo.`Category` where `Name`=@p0 and `ParentCode`=0", name)));
            Wait(() => Session.Category.Any(c => c.Code == root));

            // The first child of root gets root * 10 + 1, as the query checks.
            SaveCategory(f, "c " + name, root);
            int child = Int(Q("select `ID` from dbo.`Category` where `Name`=@p0 and `ParentCode`=@p1 and `Code`=@p2", "c " + name, root, root * 10 + 1));
            Wait(() => Session.Category.Any(c => c.ID == child));

            // Spaces around an existing name still make a duplicate: the save is refused with an
            // error on CatName and only one row has the trimmed name.
            SaveCategory(f, $" {name} ", 0);
            Assert.Equal("المجموعة موجودة مسبقا", Ctl<TextEdit>(f, "CatName").ErrorText);
            Assert.Equal(1, Count("Category", "trim(`Name`)=@p0", name));

            // A product in the child keeps the child from being deleted.
            int prd = AddProduct(name, child);
            EditNode(f, root, 1);
            // The refusal message must appear and the child row must remain.
            Assert.Contains("لا يمكن حذف المجموعة", MessageOf(() => f.BtnDelete.PerformClick()));
            Assert.Equal(1, Count("Category", "`ID`=@p0", child));

            // A parent chosen after a childless category can't be deleted; moved, its child follows it.
            EditNode(f, root, 0);
            // With a child below it the root's delete button is disabled.
            Assert.False(Ui(() => f.BtnDelete.Enabled));
            int other = NewRoot();
            AddCategory("o " + name, other, 0);
            // Saving the root under other moves it there as other's first child, code other * 10 +
            // 1, and its own child's ParentCode follows to that code.
            SaveCategory(f, name, other);
            Wait(() => Session.Category.Any(c => c.ID == child && c.ParentCode == other * 10 + 1));

            Q("delete from dbo.`Product` where `ID`=@p0", prd);
            // With the product gone the child, now two levels below other, can be deleted.
            EditNode(f, other, 2);
            Ui(() => f.BtnDelete.PerformClick());
            Assert.Equal(0, Count("Category", "`ID`=@p0", child));

            // The X closes the form after a save (the emptied code is not validated) and fresh
            // (the empty name is written back as null).
            Ui(() => f.BtnNew.PerformClick());
            SaveCategory(f, "n " + name, 0);
            Close(f);
            // IsDisposed right after Close shows the form closed despite the earlier save.
            Assert.True(Ui(() => f.IsDisposed));
            f = Show(() => new Frm_Categories());
            Close(f);
            // A fresh, untouched form closes too.
            Assert.True(Ui(() => f.IsDisposed));
        }
        finally { if (!f.IsDisposed) Close(f); }
    }

    [Fact]
    public void Products_NewCodeLeafCategoryUnits_SaveReopen_DeleteRefusedWhileInvoiced()
    {
        string tag = Tag();
        // The leaf sits two levels down: root, root * 10 + 1, then root * 100 + 11.
        int root = NewRoot(), leaf = root * 100 + 11;
        AddCategory("r " + tag, root, 0);
        AddCategory("c " + tag, root * 10 + 1, root);
        int leafId = AddCategory("l " + tag, leaf, root * 10 + 1);
        var f = Show(() => new Frm_Products());
        string code = Ctl<TextEdit>(f, "txtCode").Text;
        int id;
        try
        {
            // Text comparison: no existing product code sorts at or above the proposal.
            Assert.Equal(0, Count("Product", "`Code`>=@p0", code));
            Ui(() => { Get<TextEdit>(f, "TxtName").Text = "prd " + tag; Get<TreeListLookUpEdit>(f, "BoxCat").EditValue = root; });
            // Picking the root makes the category box settle on leaf, the only leaf below it.
            Assert.Equal(leaf, Ctl<TreeListLookUpEdit>(f, "BoxCat").EditValue);
            // Unit 1 with factor 1 and unit 2 with factor 12, each with its own barcode.
            AddUnit(f, 1, 1.0, "B1" + tag);
            AddUnit(f, 2, 12.0, "B2" + tag);
            Wait(() => Get<GridView>(f, "DGV_Units").RowCount == 2);
            Ui(() => f.BtnSave.PerformClick());
            // The saved row must have the proposed code and the leaf's ID as its category.
            id = Int(Q("select `ID` from dbo.`Product` where `Name`=@p0 and `Code`=@p1 and `CategoryID`=@p2", "prd " + tag, code, leafId));
            // Next proposal: the same code with its trailing number increased at the same width,
            // e.g. "P0041" to "P0042".
            string next = System.Text.RegularExpressions.Regex.Replace(code, @"\d+$", m => (long.Parse(m.Value) + 1).ToString().PadLeft(m.Length, '0'));
            Ui(() => f.BtnNew.PerformClick());
            // New clears the name and units and proposes the next code.
            Assert.Equal((next, "", 0), Ui(() => (Get<TextEdit>(f, "txtCode").Text, Get<TextEdit>(f, "TxtName").Text, Get<GridView>(f, "DGV_Units").RowCount)));
        }
        finally { Close(f); }

        var g = Show(() => new Frm_Products(id));
        try
        {
            var v = Ctl<GridView>(g, "DGV_Units");
            Assert.Equal((code, "prd " + tag, (object)leaf), Ui(() => (Get<TextEdit>(g, "txtCode").Text, Get<TextEdit>(g, "TxtName").Text, Get<TreeListLookUpEdit>(g, "BoxCat").EditValue)));
            // Both unit rows reload as unit, factor and barcode; sorting removes any dependence on
            // load order.
            Assert.Equal(new[] { "1 1 B1" + tag, "2 12 B2" + tag }, Ui(() => Enumerable.Range(0, v.RowCount)
                .Select(r => string.Join(" ", new[] { "UnitID", "Factor", "Barcode" }.Select(c => v.GetRowCellValue(r, c)))).OrderBy(x => x)));

            // A single invoice line for the product makes the delete refused.
            Ins("InvoiceDetail", 0, id, 0, 1, 1, 0, 1);
            Assert.Contains("لا يمكن حذف الصنف", MessageOf(() => g.BtnDelete.PerformClick()));
            Assert.Equal(1, Count("Product", "`ID`=@p0", id));

            Q("delete from dbo.`InvoiceDetail` where `ItemID`=@p0", id);
            Ui(() => g.BtnDelete.PerformClick());
            // The delete removes the product and its unit rows, and the form is cleared.
            Assert.Equal(0, Count("Product", "`ID`=@p0", id) + Count("ProductUnit", "`ProductID`=@p0", id));
            Assert.Equal(("", 0), Ui(() => (Get<TextEdit>(g, "TxtName").Text, v.RowCount)));
        }
        finally { Close(g); }
    }

    [Fact]
    public void UnitsGrid_NoUnitRefused_FactorBelowOneIsOne_MissingOrDuplicateBarcodeReplaced()
    {
        var f = Show(() => new Frm_Products());
        try
        {
            var v = Ctl<GridView>(f, "DGV_Units");
            // Pattern of a generated barcode: "1", the digits at the end of the proposed code,
            // then two more digits; code digits "0042" match "1004207".
            string barcode = "^1" + System.Text.RegularExpressions.Regex.Match(Ctl<TextEdit>(f, "txtCode").Text, @"\d*$").Value + @"\d\d$";
            // A row with no unit is not added, whatever the factor.
            AddUnit(f, null, 0.0, null);
            Assert.Equal(0, Ui(() => v.RowCount));

            AddUnit(f, 1, null, null);
            Wait(() => v.RowCount == 1);
            var first = Ui(() => (ProductUnit)v.GetRow(0));
            // A missing factor becomes 1 and a missing barcode is generated.
            Assert.Equal(1.0, first.Factor);
            Assert.Matches(barcode, first.Barcode);

            // Reusing the first barcode makes the grid generate another for the second row, while
            // the given factor 6 stays.
            AddUnit(f, 2, 6.0, first.Barcode);
            Wait(() => v.RowCount == 2);
            var second = Ui(() => (ProductUnit)v.GetRow(1));
            Assert.Equal(6.0, second.Factor);
            Assert.Matches(barcode, second.Barcode);
            Assert.NotEqual(first.Barcode, second.Barcode);
        }
        finally { Close(f); }
    }

    [Fact]
    public void LiveLists_FollowDirectInsertUpdateDelete_CustomerListGetsNoVendor()
    {
        string tag = Tag();
        // Each change to this unit is made in SQL only; the waits show Session.Units follows the
        // insert, the rename and the delete.
        int id = Ins("Unit", "u " + tag);
        Func<Unit> unit = () => Session.Units.SingleOrDefault(u => u.ID == id);
        Wait(() => unit()?.UnitName == "u " + tag);
        Q("update dbo.`Unit` set `UnitName`=@p0 where `ID`=@p1", "v " + tag, id);
        Wait(() => unit()?.UnitName == "v " + tag);
        Q("delete from dbo.`Unit` where `ID`=@p0", id);
        Wait(() => unit() == null);

        // Full positional rows with the tag as code and name; only the customer flag differs.
        Func<bool, int> add = customer => Ins("CustomerAndVendor", tag, 0, tag, DBNull.Value, "0", 0, 0, 0, customer, 0, DBNull.Value);
        int ven = add(false), cus = add(true);
        try
        {
            Wait(() => Session.Customer.Any(c => c.ID == cus) && Session.Vendor.Any(c => c.ID == ven));
            // Each part lands in its own list and not in the other.
            Assert.False(Ui(() => Session.Customer.Any(c => c.ID == ven) || Session.Vendor.Any(c => c.ID == cus)));
        }
        finally { Q("delete from dbo.`CustomerAndVendor` where `Code`=@p0", tag); }

        // An account moved under the customer root joins the customers' and vendors' accounts; moved away, it leaves them.
        int acc = Int(Sql(PartTests.AddAcc.Replace('[', '"').Replace(']', '"'), DateTime.Now.Ticks, Session.Emp));
        // The update returns no value, so the first condition holds, and the result is whether the
        // account's presence in Session.CustomerAndVendor reaches the expected state in time.
        Func<long, bool, bool> move = (parent, listed) => Q("update dbo.`Account` set `ParentGUID`=@p0 where `ID`=@p1", parent, acc) == null
            && WaitFor(() => Session.CustomerAndVendor.Any(a => a.ID == acc) == listed);
        // The tuple is evaluated left to right, so the account first moves under Session.Cus, then
        // back under Session.Emp.
        try { Assert.Equal((true, true), (move(Session.Cus, true), move(Session.Emp, false))); }
        finally { Q("delete from dbo.`Account` where `ID`=@p0", acc); }
    }

    [Fact]
    public void Codes_CategoryChildAfter9Gets10_RootPassesCodeInUse_ProductNextFromLargest()
    {
        // The test relies on codes with this prefix being the largest product codes, since New
        // proposes the next after the largest.
        string head = "يي" + Tag() + "-";
        int root = NewRoot();
        AddCategory("r " + head, root, 0);
        // Child 9 of root takes code root * 10 + 9.
        AddCategory("c9 " + head, root * 10 + 9, root);
        // A root coded root * 10 + 8 makes root * 10 + 9, child 9's code, the first candidate for
        // the next root.
        AddCategory("r8 " + head, root * 10 + 8, 0);
        var c = Show(() => new Frm_Categories());
        try { SaveCategory(c, "c10 " + head, root); SaveCategory(c, "r10 " + head, 0); }
        finally { Close(c); }
        // The new child after 9 is root followed by "10": for root 7 that is 710, not 80.
        Assert.Equal(int.Parse(root + "10"), Int(Q("select `Code` from dbo.`Category` where `Name`=@p0 and `ParentCode`=@p1", "c10 " + head, root)));
        // The new root skips the taken 79 and gets 80, that is root * 10 + 10.
        Assert.Equal(root * 10 + 10, Int(Q("select `Code` from dbo.`Category` where `Name`=@p0 and `ParentCode`=0", "r10 " + head)));

        var f = Show(() => new Frm_Products());
        try
        {
            // Trailing digits keep their width ("0099" to "0100"), a carry widens them ("999" to
            // "1000"), and a code without digits gets "00001".
            foreach (var (last, next) in new[] { ("0099", "0100"), ("999", "1000"), ("", "00001") })
            {
                int id = AddProduct(head + last, 0);
                // Each seeded code is the largest while it exists, so New proposes its successor;
                // it is deleted before the next case.
                try { Assert.Equal(head + next, Ui(() => { f.BtnNew.PerformClick(); return Get<TextEdit>(f, "txtCode").Text; })); }
                finally { Q("delete from dbo.`Product` where `ID`=@p0", id); }
            }
        }
        finally { Close(f); }
    }

    [Fact]
    public void StockBalance_InMinusOutPerStore_FollowedBySession()
    {
        int p = AddProduct("S" + Tag(), 0);
        // Writes a stock movement row: product p, a store, a quantity and whether it comes in.
        Func<int, int, bool, int> log = (store, qty, inward) => Ins("StoreLog", 0, 0, p, store, qty, inward, 0, DateTime.Now, "");
        Func<double?> session = () => Session.ProductsBalannces.SingleOrDefault(b => b.ProductID == p && b.StoreID == 1)?.Balance;
        try
        {
            int inRow = log(1, 10, true); log(1, 5, true); int outRow = log(1, 3, false); log(2, 7, true);
            // Balance is in minus out per store: 10 + 5 - 3 = 12 in store 1, 7 in store 2, and 0
            // in store 3, which has no rows.
            Assert.Equal(new[] { 12.0, 7, 0 }, new[] { 1, 2, 3 }.Select(s => InventoryLists.GetProductBalanceInStore(p, s)));
            Wait(() => session() == 12);
            Q("delete from dbo.`StoreLog` where `ID`=@p0", outRow);
            // Deleting the outward 3 raises store 1 to 15.
            Wait(() => session() == 15);
            Q("update dbo.`StoreLog` set `StoreID`=2 where `ID`=@p0", inRow);
            // Moving the inward 10 to store 2 leaves 5 in store 1.
            Wait(() => session() == 5);
        }
        finally { Q("delete from dbo.`StoreLog` where `ProductID`=@p0; delete from dbo.`Product` where `ID`=@p0", p); }
    }

    [Fact]
    public void ProductView_CategoryAndUnitNames_FollowChanges()
    {
        string tag = Tag();
        int p = AddProduct("V" + tag, AddCategory("cat " + tag, NewRoot(), 0));
        // The expected unit text joins the names of units 1 and 2 with " - ".
        string units = string.Join(" - ", Ui(() => Session.Units.Where(u => u.ID <= 2).Select(u => u.UnitName).ToList()));
        Func<ProductView> row = () => Session.ProductView.SingleOrDefault(x => x.ID == p);
        try
        {
            // A product without units shows an empty Units text.
            Wait(() => row()?.CategoryName == "cat " + tag && row().Units == "");
            foreach (int u in new[] { 1, 2 }) Ins("ProductUnit", p, u, 1, 0, 0, 0, 0, DBNull.Value);
            // Unit rows added in SQL update the view's Units text.
            Wait(() => row()?.Units == units);
            Q("update dbo.`Product` set `Name`=@p0 where `ID`=@p1", "w " + tag, p);
            // Renaming the product keeps the Units text.
            Wait(() => row()?.Name == "w " + tag && row().Units == units);
        }
        finally { Q("delete from dbo.`ProductUnit` where `ProductID`=@p0; delete from dbo.`Product` where `ID`=@p0", p); }
        // Deleting the product removes its view row.
        Wait(() => row() == null);
    }

    [Fact]
    public void CostDistribution_ByQtyUntilByPriceChosen() => Ui(() =>
    {
        using (var c = new GymNote.UserControl.CostDistribution())
        {
            // A new control selects distribution by quantity; clicking the radio button found by
            // its text inside the group's containers switches it to by price.
            Assert.Equal(Lists.CostDistribution.ByQty, c.SelectedOption);
            c.group.Controls.Cast<Control>().SelectMany(x => x.Controls.OfType<RadioButton>()).Single(r => r.Text == "حسب السعر").PerformClick();
            Assert.Equal(Lists.CostDistribution.ByPrice, c.SelectedOption);
        }
    });
}
