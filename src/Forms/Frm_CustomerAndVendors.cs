/*
 * Edits one customer or vendor record together with the ledger account linked to it. One
 * constructor starts a blank record with a generated code and a new child account; the other loads
 * an existing record and its account by ID. GetData copies the entity into the editors and SetData
 * copies the editors back. Save writes the account first so that its ID can be stored on the
 * record, then writes the record. For customers, saving also enables barcode printing and opens a
 * registration dialog.
 */
using DevExpress.XtraReports.UI;
using GymNote.Class;
using GymNote.DAL;
using GymNote.Reports;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    public class Frm_CustomerAndVendors : Frm_Parent
    {

        /// <summary>
        /// Stays true until a record is loaded or saved; the Load handler reads it to decide
        /// whether the barcode button can be shown.
        /// </summary>
        bool isNew = true;
        /// <summary>
        /// Picks the customer or vendor branch for the form name, title, parent account, code
        /// prefix and duplicate-name check.
        /// </summary>
        bool IsCustomer;
        CustomerAndVendor CusVen;
        Account CusVenAcc;

        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SpinEdit Credit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.MemoEdit Notes;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit Code;
        private DevExpress.XtraEditors.TextEdit Address;
        private DevExpress.XtraEditors.TextEdit Phone;
        private DevExpress.XtraEditors.TextEdit NameAr;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit E_Mail;
        private DevExpress.XtraEditors.LookUpEdit LkpSex;
        private DevExpress.XtraEditors.SpinEdit SpnWight;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LookUpEdit LkpPay;
        private IContainer components = null;

        /// <summary>
        /// IsCustomer is set before SetFormName and New because both of them read it.
        /// </summary>
        public Frm_CustomerAndVendors(bool isCustomer)
        {
            InitializeComponent();

            IsCustomer = isCustomer;

            SetFormName();

            FormInfo();

            New();
            Load += Frm_CustomerAndVendors_Load;
        }

        public Frm_CustomerAndVendors(int id)
        {
            InitializeComponent();

            using (var db = new DB())
            {
                CusVen = db.CustomersAndVendor.FirstOrDefault(x => x.ID == id);
                CusVenAcc = db.Accounts.FirstOrDefault(x => x.ID == CusVen.AccID);
            }

            // In this constructor IsCustomer is only set inside GetData, so GetData must run
            // before SetFormName and the title line read it.
            GetData();

            SetFormName();

            FormInfo();
            isNew = false;
            Text = IsCustomer ? "العميل - " + CusVen.Name_AR : "المورد - " + CusVen.Name_AR;
            Load += Frm_CustomerAndVendors_Load;
        }
        private void Frm_CustomerAndVendors_Load(object sender, EventArgs e)
        {
            // Vendors hide the weight and sex editors, but SetData still reads them and stores
            // their values.
            if (!IsCustomer)
                SpnWight.Visible = labelControl7.Visible = LkpSex.Visible = labelControl11.Visible = false;

            // Both lookups use ID as the edit value, which is the integer SetData stores.
            Class.Validate.IntializeData(LkpSex, Lists.SexList, "ID", "Name");
            Class.Validate.IntializeData(LkpPay, Session.PayTypes, "ID", "Name");

            if (!isNew)
            {
                // Only a saved customer shows the barcode button, because PrintBarcode finds the
                // label row by the record's ID.
                if (IsCustomer)
                    BtnPrintBarCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
        }

        void SetFormName()
        {
            Name = IsCustomer ? "Frm_Customer" : "Frm_Vendor";
        }

        public override void New()
        {
            CusVen = new CustomerAndVendor()
            {
                Code = MakeNewCode(),
                IsCustomer = IsCustomer
            };

            // The new account's GUID is generated from the GUID of the customer or vendor parent
            // account, and its ParentGUID is that same parent.
            var m = IsCustomer ? Session.Cus : Session.Vend;
            CusVenAcc = new Account()
            {
                GUID = Convert.ToInt64(Commands.MakeNewGUID(m, 4)),
                ParentGUID = IsCustomer ? Session.Cus : Session.Vend
            };

            Text = IsCustomer ? "عميل جديد" : "مورد جديد";
            isNew = true;
            base.New();
        }

        public override void GetData()
        {
            Code.Text = CusVen.Code;
            NameAr.Text = CusVen.Name_AR;
            Credit.EditValue = CusVen.MaxCredit;
            Phone.Text = CusVen.Phone;
            Address.Text = CusVen.Address;
            // Restores the kind from the stored record; this is how the ID constructor learns
            // whether it edits a customer or a vendor.
            IsCustomer = CusVen.IsCustomer;
            Notes.Text = CusVen.Notes;
            LkpSex.EditValue = CusVen.Sex;
            LkpPay.EditValue = CusVen.PayType;
            SpnWight.EditValue = CusVen.Wight;
        }
        public override void SetData()
        {
            CusVen.Code = Code.Text;
            CusVen.Name_AR = NameAr.Text;
            CusVen.MaxCredit = Convert.ToDouble(Credit.EditValue);
            CusVen.Phone = Phone.Text;
            CusVen.Address = Address.Text;
            CusVen.IsCustomer = IsCustomer;
            CusVen.Notes = Notes.Text;
            // An empty lookup, such as the hidden sex of a vendor, has a null EditValue and gives 0.
            CusVen.Sex = Convert.ToInt32(LkpSex.EditValue);
            CusVen.PayType = Convert.ToInt32(LkpPay.EditValue);
            CusVen.Wight = Convert.ToDouble(SpnWight.EditValue);
        }

        public override bool IsDataValid()
        {
            int errorcount = 0;

            using var db = new DB();

            // Names are compared trimmed and only within the same kind; the record's own ID is
            // excluded, so re-saving an unchanged name is not counted as a duplicate.
            if (db.CustomersAndVendor.Where(x => x.Name_AR.Trim() == NameAr.Text.Trim() && x.IsCustomer == IsCustomer && x.ID != CusVen.ID).Count() > 0)
            {
                NameAr.ErrorText = "هذاالاسم موجود مسبقا";
                errorcount++;
            }


            // Each of name, phone and address adds one error when Class.Validate.IsStringValid
            // rejects it.
            errorcount += Class.Validate.IsStringValid(NameAr) ? 0 : 1;
            errorcount += Class.Validate.IsStringValid(Phone) ? 0 : 1;
            errorcount += Class.Validate.IsStringValid(Address) ? 0 : 1;


            return errorcount == 0;
        }

        /// <summary>
        /// Increments the trailing digit run of the highest existing code of this kind and keeps
        /// its width. For example, Cus-00009 gives 00009, then 100009, then 100010, and finally
        /// Cus-00010.
        /// </summary>
        string MakeNewCode()
        {
            using (var db = new DB())
            {
                var code = db.CustomersAndVendor
                    .Where(x => x.IsCustomer == IsCustomer)
                    .Select(x => x.Code).Max();


                // When no code exists yet for this kind, numbering starts at 00001.
                if (code == String.Empty || code == null)
                    return IsCustomer ? "Cus-00001" : "Ven-00001";

                var digits = "";

                // Any non-digit clears the run, so only the digits at the very end survive. Cus-A
                // has no trailing run and yields Cus-A00001.
                foreach (var d in code)
                    digits = Char.IsDigit(d) ? digits + d.ToString() : "";

                if (digits == String.Empty || digits == null)
                    return code + "00001";

                // Prefixing 1 keeps leading zeros through the integer conversion.
                var v = digits.Insert(0, "1");

                v = (Convert.ToInt32(v) + 1).ToString();

                // If the leading 1 is still there, dropping it restores the width. On overflow,
                // 199999 becomes 200000, the 2 is replaced by 1 and the result is 100000, so
                // Cus-99999 becomes Cus-100000.
                string b = v[0] == '1' ? v.Remove(0, 1) : v.Remove(0, 1).Insert(0, "1");

                // The run ends the code, so its last occurrence is its position.
                int m = code.LastIndexOf(digits);

                code = code.Remove(m);

                code = code.Insert(m, b);

                return code;
            }
        }

        /// <summary>
        /// Builds one label for the current customer from Session.Customer. The Cus- prefix becomes
        /// 99 in the barcode value, so Cus-00012 prints as 9900012.
        /// </summary>
        public override void PrintBarcode()
        {
            using var db = new DB();

            var cus = Session.Customer.Where(x => x.ID == CusVen.ID).Select(C => new BarcodeLabel<string, string>("العميل  " + C.Name_AR, C.Code.Replace("Cus-", "99")));

            var rep = new Rpt_LBarCode();

            rep.DataSource = cus;
            rep.DetailReport.DataSource = null;
            rep.DetailReport.DataMember = null;
            rep.PageWidth = 380;
            rep.PageHeight = 250;
            rep.PrinterName = "Xprinter XP-235B";
            rep.Print("");

            base.PrintBarcode();
        }

        /// <summary>
        /// The parent account is looked up three times by GUID. Single throws if it is missing or
        /// duplicated, which aborts the save before anything is written.
        /// </summary>
        public override void Save()
        {
            using var db = new DB();

            var id = IsCustomer ? Session.Cus : Session.Vend;
            CusVenAcc.Name = NameAr.Text;
            CusVenAcc.DMType = db.Accounts.Single(x => x.GUID == id).DMType;
            CusVenAcc.EndAcc = db.Accounts.Single(x => x.GUID == id).EndAcc;
            CusVenAcc.Suspended = db.Accounts.Single(x => x.GUID == id).Suspended;
            db.Accounts.AddOrUpdate(CusVenAcc);
            // This first save gives a new account its ID, which the record needs below.
            db.SaveChanges();

            // Editor values are copied only after the account write, just before the record is
            // saved.
            SetData();
            CusVen.AccID = CusVenAcc.ID;
            db.CustomersAndVendor.AddOrUpdate(CusVen);
            db.SaveChanges();

            // PartID and PartName are set before base.Save runs.
            PartID = CusVen.ID;
            PartName = CusVen.Name_AR;
            isNew = false;
            base.Save();

            if (IsCustomer)
            {
                BtnPrintBarCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                // After each customer save a registration dialog opens for the saved ID.
                Frm_CustomerReg frm = new Frm_CustomerReg(CusVen.ID);
                frm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Code is read-only, so codes come only from MakeNewCode or a loaded record. Both lookups
        /// show empty text while their value is null.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            Credit = new DevExpress.XtraEditors.SpinEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            Notes = new DevExpress.XtraEditors.MemoEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            Code = new DevExpress.XtraEditors.TextEdit();
            Address = new DevExpress.XtraEditors.TextEdit();
            Phone = new DevExpress.XtraEditors.TextEdit();
            NameAr = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            E_Mail = new DevExpress.XtraEditors.TextEdit();
            LkpSex = new DevExpress.XtraEditors.LookUpEdit();
            SpnWight = new DevExpress.XtraEditors.SpinEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            LkpPay = new DevExpress.XtraEditors.LookUpEdit();
            ((ISupportInitialize)Credit.Properties).BeginInit();
            ((ISupportInitialize)Notes.Properties).BeginInit();
            ((ISupportInitialize)Code.Properties).BeginInit();
            ((ISupportInitialize)Address.Properties).BeginInit();
            ((ISupportInitialize)Phone.Properties).BeginInit();
            ((ISupportInitialize)NameAr.Properties).BeginInit();
            ((ISupportInitialize)E_Mail.Properties).BeginInit();
            ((ISupportInitialize)LkpSex.Properties).BeginInit();
            ((ISupportInitialize)SpnWight.Properties).BeginInit();
            ((ISupportInitialize)LkpPay.Properties).BeginInit();
            SuspendLayout();

            labelControl9.Location = new System.Drawing.Point(548, 225);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(75, 13);
            labelControl9.TabIndex = 41;
            labelControl9.Text = "خصائص الحساب";

            Credit.EditValue = 0m;
            Credit.Location = new System.Drawing.Point(23, 67);
            Credit.Name = "Credit";
            Credit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            Credit.Size = new System.Drawing.Size(113, 20);
            Credit.TabIndex = 25;

            labelControl8.Location = new System.Drawing.Point(143, 70);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(63, 13);
            labelControl8.TabIndex = 38;
            labelControl8.Text = "الحد الائتماني";

            labelControl7.Location = new System.Drawing.Point(601, 101);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(22, 13);
            labelControl7.TabIndex = 37;
            labelControl7.Text = "النوع";

            labelControl6.Location = new System.Drawing.Point(582, 260);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(41, 13);
            labelControl6.TabIndex = 36;
            labelControl6.Text = "ملاحظات";

            Notes.Location = new System.Drawing.Point(6, 279);
            Notes.Name = "Notes";
            Notes.Size = new System.Drawing.Size(619, 96);
            Notes.TabIndex = 32;

            labelControl5.Location = new System.Drawing.Point(574, 39);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(49, 13);
            labelControl5.TabIndex = 35;
            labelControl5.Text = "كود العميل";

            labelControl4.Location = new System.Drawing.Point(592, 194);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(31, 13);
            labelControl4.TabIndex = 34;
            labelControl4.Text = "العنوان";

            labelControl2.Location = new System.Drawing.Point(587, 132);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(36, 13);
            labelControl2.TabIndex = 31;
            labelControl2.Text = "التليفون";

            labelControl1.Location = new System.Drawing.Point(577, 70);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(46, 13);
            labelControl1.TabIndex = 30;
            labelControl1.Text = "الاسم AR";

            Code.Location = new System.Drawing.Point(363, 36);
            Code.Name = "Code";
            Code.Properties.Appearance.Options.UseTextOptions = true;
            Code.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            Code.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            Code.Properties.ReadOnly = true;
            Code.Size = new System.Drawing.Size(169, 20);
            Code.TabIndex = 23;

            Address.Location = new System.Drawing.Point(23, 191);
            Address.Name = "Address";
            Address.Size = new System.Drawing.Size(509, 20);
            Address.TabIndex = 29;

            Phone.Location = new System.Drawing.Point(363, 129);
            Phone.Name = "Phone";
            Phone.Size = new System.Drawing.Size(169, 20);
            Phone.TabIndex = 27;

            NameAr.Location = new System.Drawing.Point(231, 67);
            NameAr.Name = "NameAr";
            NameAr.Size = new System.Drawing.Size(301, 20);
            NameAr.TabIndex = 24;

            labelControl10.Location = new System.Drawing.Point(551, 163);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(74, 13);
            labelControl10.TabIndex = 43;
            labelControl10.Text = "البريد الالكتروني";

            E_Mail.Location = new System.Drawing.Point(271, 160);
            E_Mail.Name = "E_Mail";
            E_Mail.Size = new System.Drawing.Size(261, 20);
            E_Mail.TabIndex = 42;

            LkpSex.Location = new System.Drawing.Point(396, 98);
            LkpSex.Name = "LkpSex";
            LkpSex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            LkpSex.Properties.NullText = "";
            LkpSex.Size = new System.Drawing.Size(136, 20);
            LkpSex.TabIndex = 44;

            SpnWight.EditValue = 0m;
            SpnWight.Location = new System.Drawing.Point(198, 98);
            SpnWight.Name = "SpnWight";
            SpnWight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SpnWight.Size = new System.Drawing.Size(90, 20);
            SpnWight.TabIndex = 45;

            labelControl11.Location = new System.Drawing.Point(316, 101);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(22, 13);
            labelControl11.TabIndex = 46;
            labelControl11.Text = "الوزن";

            LkpPay.Location = new System.Drawing.Point(330, 222);
            LkpPay.Name = "LkpPay";
            LkpPay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            LkpPay.Properties.NullText = "";
            LkpPay.Size = new System.Drawing.Size(202, 20);
            LkpPay.TabIndex = 47;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(631, 382);
            Controls.Add(LkpPay);
            Controls.Add(SpnWight);
            Controls.Add(labelControl11);
            Controls.Add(LkpSex);
            Controls.Add(labelControl10);
            Controls.Add(E_Mail);
            Controls.Add(labelControl9);
            Controls.Add(Credit);
            Controls.Add(labelControl8);
            Controls.Add(labelControl7);
            Controls.Add(labelControl6);
            Controls.Add(Notes);
            Controls.Add(labelControl5);
            Controls.Add(labelControl4);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(Code);
            Controls.Add(Address);
            Controls.Add(Phone);
            Controls.Add(NameAr);
            Name = "Frm_CustomerAndVendors";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Frm_CustomerAndVendors";
            Controls.SetChildIndex(NameAr, 0);
            Controls.SetChildIndex(Phone, 0);
            Controls.SetChildIndex(Address, 0);
            Controls.SetChildIndex(Code, 0);
            Controls.SetChildIndex(labelControl1, 0);
            Controls.SetChildIndex(labelControl2, 0);
            Controls.SetChildIndex(labelControl4, 0);
            Controls.SetChildIndex(labelControl5, 0);
            Controls.SetChildIndex(Notes, 0);
            Controls.SetChildIndex(labelControl6, 0);
            Controls.SetChildIndex(labelControl7, 0);
            Controls.SetChildIndex(labelControl8, 0);
            Controls.SetChildIndex(Credit, 0);
            Controls.SetChildIndex(labelControl9, 0);
            Controls.SetChildIndex(E_Mail, 0);
            Controls.SetChildIndex(labelControl10, 0);
            Controls.SetChildIndex(LkpSex, 0);
            Controls.SetChildIndex(labelControl11, 0);
            Controls.SetChildIndex(SpnWight, 0);
            Controls.SetChildIndex(LkpPay, 0);
            ((ISupportInitialize)Credit.Properties).EndInit();
            ((ISupportInitialize)Notes.Properties).EndInit();
            ((ISupportInitialize)Code.Properties).EndInit();
            ((ISupportInitialize)Address.Properties).EndInit();
            ((ISupportInitialize)Phone.Properties).EndInit();
            ((ISupportInitialize)NameAr.Properties).EndInit();
            ((ISupportInitialize)E_Mail.Properties).EndInit();
            ((ISupportInitialize)LkpSex.Properties).EndInit();
            ((ISupportInitialize)SpnWight.Properties).EndInit();
            ((ISupportInitialize)LkpPay.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
