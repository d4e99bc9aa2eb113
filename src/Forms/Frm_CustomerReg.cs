/*
 * Records customer subscriptions. Opened from the menu, any customer can be picked and the form
 * clears after each save. Opened with a customer ID, that customer is fixed and read only, and the
 * dialog closes with OK after saving. Recalc refreshes the shown end date, amount and day count
 * whenever the type or start date changes. SetData recomputes the end date from the type instead
 * of reading the editor.
 */
using DevExpress.XtraEditors;
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// A customer's subscription: its type gives the number of days, so the end date is the start
    /// date plus the type's DayCount.
    /// </summary>
    public class Frm_CustomerReg : Frm_Parent
    {
        /// <summary>
        /// Set only by the customer constructor; New then keeps the chosen customer.
        /// </summary>
        CustomerReg reg;
        bool fixedCustomer;
        Panel body;
        int rowY = 10;
        LookUpEdit LkpCustomer, LkpType;
        DateEdit StartDate, EndDate;
        LabelControl LblInfo;

        public Frm_CustomerReg()
        {
            InitializeComponent();
            // Bound here rather than in InitializeComponent because the other constructor may bind
            // a one-row list read from the database instead.
            Class.Validate.IntializeData(LkpCustomer, Session.Customer, "ID", "Name_AR");
            FormInfo();
            New();
        }

        /// <summary>
        /// Opened right after a customer is saved, so the customer may not be in Session.Customer
        /// yet; it is then read from the database.
        /// </summary>
        public Frm_CustomerReg(int customerId)
        {
            InitializeComponent();
            if (Session.Customer.Any(x => x.ID == customerId))
                Class.Validate.IntializeData(LkpCustomer, Session.Customer, "ID", "Name_AR");
            else
                using (DB db = new DB())
                    Class.Validate.IntializeData(LkpCustomer, db.CustomersAndVendor.Where(x => x.ID == customerId).ToList(), "ID", "Name_AR");
            FormInfo();
            // Set before New so that New does not clear the customer assigned right after it.
            fixedCustomer = true;
            LkpCustomer.Properties.ReadOnly = true;
            New();
            LkpCustomer.EditValue = customerId;
        }

        public override void New()
        {
            // A new CustomerReg is created each time, so each save works on a fresh object.
            reg = new CustomerReg() { StartDate = DateTime.Today };
            if (!fixedCustomer) LkpCustomer.EditValue = null;
            LkpType.EditValue = null;
            StartDate.EditValue = reg.StartDate;
            // Clears EndDate and the info label, since no type is chosen yet.
            Recalc(null, EventArgs.Empty);
            base.New();
        }

        /// <summary>
        /// Runs when the type or start date changes. With a start of 1 March and a DayCount of 30,
        /// EndDate shows 31 March. When no type matches, both fields are cleared.
        /// </summary>
        void Recalc(object sender, EventArgs e)
        {
            var type = Session.PayTypes.FirstOrDefault(x => x.ID == Convert.ToInt32(LkpType.EditValue));
            if (type == null)
            {
                EndDate.EditValue = null;
                LblInfo.Text = "";
                return;
            }
            EndDate.EditValue = StartDate.DateTime.Date.AddDays(type.DayCount);
            LblInfo.Text = "القيمة " + type.Amount + " - عدد الايام " + type.DayCount;
        }

        public override void SetData()
        {
            // Single throws if the type is not in Session.PayTypes; IsDataValid has already
            // required a nonzero type.
            var type = Session.PayTypes.Single(x => x.ID == Convert.ToInt32(LkpType.EditValue));
            reg.CusID = Convert.ToInt32(LkpCustomer.EditValue);
            reg.RegType = type.ID;
            reg.VDays = type.DayCount;
            reg.StartDate = StartDate.DateTime.Date;
            // Computed from the type rather than read from the read-only EndDate editor, so it
            // matches VDays.
            reg.EndDate = reg.StartDate.AddDays(type.DayCount);
        }

        public override bool IsDataValid()
        {
            int errors = 0;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpCustomer) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpType) ? 0 : 1;
            errors += Class.Validate.IsDateVailde(StartDate) ? 0 : 1;
            return errors == 0;
        }

        /// <summary>
        /// Opened for one customer, the dialog closes after saving; from the menu it clears for the
        /// next subscription.
        /// </summary>
        public override void Save()
        {
            SetData();
            using (DB db = new DB())
            {
                db.CustomerRegs.AddOrUpdate(reg);
                db.SaveChanges();
            }
            PartID = reg.ID;
            PartName = LkpCustomer.Text;
            base.Save();
            if (fixedCustomer)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                New();
        }

        void Row(string caption, Control editor)
        {
            rowY = AddRow(body, rowY, caption, editor, 260);
        }

        /// <summary>
        /// Binds LkpType to Session.PayTypes and lays out the rows; the constructors bind
        /// LkpCustomer. Recalc is hooked to both the type and the start date.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "Frm_CustomerReg";
            Text = "اشتراك عميل";
            ClientSize = new System.Drawing.Size(460, 230);
            StartPosition = FormStartPosition.CenterScreen;
            body = new Panel() { Dock = DockStyle.Fill, AutoScroll = true };
            LkpCustomer = new LookUpEdit();
            LkpType = new LookUpEdit();
            StartDate = new DateEdit();
            EndDate = new DateEdit();
            EndDate.Properties.ReadOnly = true;
            LblInfo = new LabelControl();
            Class.Validate.IntializeData(LkpType, Session.PayTypes, "ID", "Name");
            Row("العميل", LkpCustomer);
            Row("نوع الاشتراك", LkpType);
            Row("تاريخ البداية", StartDate);
            Row("تاريخ النهاية", EndDate);
            Row("", LblInfo);
            Controls.Add(body);
            body.BringToFront();
            LkpType.EditValueChanged += Recalc;
            StartDate.EditValueChanged += Recalc;
        }
    }
}
