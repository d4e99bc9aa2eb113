/*
 * Edits a single branch. The form either starts a new branch with the next numeric code or loads
 * an existing one by ID. GetData and SetData copy values between the Branch object and the
 * editors. Save writes the branch with AddOrUpdate and then puts it into Session.Branch. The
 * lookups bind to Session lists, so Session.SetUser has to have run before the form is built.
 */
using DevExpress.XtraEditors;
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// One branch: its names, barcode header, contacts, drawer and cost method.
    /// </summary>
    public class Frm_Branch : Frm_Parent
    {
        /// <summary>
        /// The two choices offered by LkpCost; the chosen ID, 0 or 1, is stored in
        /// Branch.CostCalculation.
        /// </summary>
        static readonly List<Lists.ValueAndID> CostList = new List<Lists.ValueAndID>() { new Lists.ValueAndID() { ID = 0, Name = "متوسط التكلفة" }, new Lists.ValueAndID() { ID = 1, Name = "الوارد اولا صادر اولا" } };

        Branch branch;
        Panel body;
        int rowY = 10;
        TextEdit Code, NameAr, NameEn, BarcodeHeader, Address, Phone, Mobile, Email;
        LookUpEdit LkpDrawer, LkpCost, LkpCheckAcc;

        public Frm_Branch()
        {
            InitializeComponent();
            FormInfo();
            New();
        }

        /// <summary>
        /// Single throws when no branch has this ID.
        /// </summary>
        public Frm_Branch(int id)
        {
            InitializeComponent();
            FormInfo();
            using (DB db = new DB())
                branch = db.Branches.Single(x => x.ID == id);
            GetData();
        }

        public override void New()
        {
            // A fresh Branch whose only preset field is the next free code.
            branch = new Branch() { Code = MakeNewCode() };
            base.New();
        }

        public override void GetData()
        {
            Code.Text = branch.Code;
            NameAr.Text = branch.Name_AR;
            NameEn.Text = branch.Name_EN;
            BarcodeHeader.Text = branch.BarcodeHeader;
            Address.Text = branch.Address;
            Phone.Text = branch.Phone;
            Mobile.Text = branch.Mobile;
            Email.Text = branch.Email;
            LkpDrawer.EditValue = branch.DrawerID;
            LkpCost.EditValue = branch.CostCalculation;
            LkpCheckAcc.EditValue = branch.CheckAccID;
            // PartID and PartName tell the parent form which record is open.
            PartID = branch.ID;
            PartName = branch.Name_AR;
        }

        public override void SetData()
        {
            branch.Code = Code.Text;
            branch.Name_AR = NameAr.Text;
            branch.Name_EN = NameEn.Text;
            branch.BarcodeHeader = BarcodeHeader.Text;
            branch.Address = Address.Text;
            branch.Phone = Phone.Text;
            branch.Mobile = Mobile.Text;
            branch.Email = Email.Text;
            // Convert.ToInt32 turns a null EditValue into 0, so an empty lookup stores 0.
            branch.DrawerID = Convert.ToInt32(LkpDrawer.EditValue);
            branch.CostCalculation = Convert.ToInt32(LkpCost.EditValue);
            branch.CheckAccID = Convert.ToInt32(LkpCheckAcc.EditValue);
        }

        public override bool IsDataValid()
        {
            int errors = 0;
            using (DB db = new DB())
            {
                // Names are compared after trimming both sides. The row with this branch's own ID
                // is excluded, so saving an unchanged branch does not flag its own name.
                if (db.Branches.Any(x => x.Name_AR.Trim() == NameAr.Text.Trim() && x.ID != branch.ID))
                {
                    NameAr.ErrorText = "هذاالاسم موجود مسبقا";
                    errors++;
                }
            }
            // Every check runs and adds one per failure, so all editors are checked in a single
            // pass.
            errors += Class.Validate.IsStringValid(Code) ? 0 : 1;
            errors += Class.Validate.IsStringValid(NameAr) ? 0 : 1;
            errors += Class.Validate.IsStringValid(BarcodeHeader) ? 0 : 1;
            errors += Class.Validate.IsStringValid(Address) ? 0 : 1;
            errors += Class.Validate.IsStringValid(Phone) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpDrawer) ? 0 : 1;
            errors += Class.Validate.IsEditValueValid(LkpCost) ? 0 : 1;
            return errors == 0;
        }

        /// <summary>
        /// DB_Watcher does not watch branches, so the session list is updated here.
        /// </summary>
        public override void Save()
        {
            SetData();
            using (DB db = new DB())
            {
                // AddOrUpdate inserts the branch or updates it by key.
                db.Branches.AddOrUpdate(branch);
                db.SaveChanges();
            }
            // An existing entry is replaced at the same index, which keeps its position in the
            // bound list; a new branch is appended.
            var old = Session.Branch.FirstOrDefault(x => x.ID == branch.ID);
            if (old == null)
                Session.Branch.Add(branch);
            else
                Session.Branch[Session.Branch.IndexOf(old)] = branch;
            PartID = branch.ID;
            PartName = branch.Name_AR;
            base.Save();
        }

        /// <summary>
        /// Next number after the largest numeric code; "1" for the first branch.
        /// </summary>
        static string MakeNewCode()
        {
            using (DB db = new DB())
            {
                int n;
                // Codes that are not whole numbers count as 0, so for codes "1", "2" and "A7" the
                // next code is "3".
                return (db.Branches.Select(x => x.Code).ToList()
                    .Select(c => int.TryParse(c, out n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString();
            }
        }

        void Row(string caption, Control editor)
        {
            // Places the caption and editor at rowY, then moves rowY by what AddRow returns, so
            // rows stack in call order.
            rowY = AddRow(body, rowY, caption, editor, 280);
        }

        /// <summary>
        /// Builds the editors and binds the lookups to Session.Drawer, CostList and
        /// Session.Accounts. It then lays out the rows in order. Code is read only because its
        /// value comes from MakeNewCode.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "Frm_Branch";
            Text = "الفرع";
            ClientSize = new System.Drawing.Size(480, 400);
            StartPosition = FormStartPosition.CenterScreen;
            body = new Panel() { Dock = DockStyle.Fill, AutoScroll = true };
            Code = new TextEdit();
            Code.Properties.ReadOnly = true;
            NameAr = new TextEdit();
            NameEn = new TextEdit();
            BarcodeHeader = new TextEdit();
            Address = new TextEdit();
            Phone = new TextEdit();
            Mobile = new TextEdit();
            Email = new TextEdit();
            LkpDrawer = new LookUpEdit();
            LkpCost = new LookUpEdit();
            LkpCheckAcc = new LookUpEdit();
            Class.Validate.IntializeData(LkpDrawer, Session.Drawer, "ID", "Name");
            Class.Validate.IntializeData(LkpCost, CostList, "ID", "Name");
            Class.Validate.IntializeData(LkpCheckAcc, Session.Accounts, "ID", "Name");
            Row("كود الفرع", Code);
            Row("الاسم عربي", NameAr);
            Row("الاسم انجليزي", NameEn);
            Row("عنوان الباركود", BarcodeHeader);
            Row("العنوان", Address);
            Row("التليفون", Phone);
            Row("الموبايل", Mobile);
            Row("البريد الالكتروني", Email);
            Row("الخزينه", LkpDrawer);
            Row("طريقة حساب التكلفة", LkpCost);
            Row("حساب الشيكات", LkpCheckAcc);
            Controls.Add(body);
            body.BringToFront();
            BtnNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
    }
}
