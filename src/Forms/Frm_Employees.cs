/*
 * Edits one employee record together with the ledger account linked to it. The parameterless
 * constructor starts a blank record through New, while the id constructor loads the employee and
 * its account and fills the editors through GetData. Load binds the sex and type lookups and wires
 * the shift editors so the end time is recomputed. Save copies the editors into the entity with
 * SetData, stores the employee, creates or updates its account under Session.Emp, then stores the
 * employee again with the account id. The fields employee, EmAcc and newone carry this state
 * between the calls.
 */
using GymNote.Class;
using GymNote.DAL;
using GymNote.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    public partial class Frm_Employees : Frm_Parent
    {
        /// <summary>
        /// The employee entity being edited; its AccountID points at EmAcc once Save has run.
        /// </summary>
        private Emp employee;
        private Account EmAcc;
        /// <summary>
        /// True until the first successful Save; only while it is true does Save assign a fresh
        /// account GUID.
        /// </summary>
        private bool newone = true;
        public Frm_Employees()
        {
            InitializeComponent();
            FormInfo();
            New();
            this.Load += Frm_Employees_Load;
        }

        public Frm_Employees(int id)
        {
            InitializeComponent();
            FormInfo();

            DB db = new DB();
            employee = db.Emps.SingleOrDefault(x => x.ID == id);
            EmAcc = db.Accounts.SingleOrDefault(x => x.ID == employee.AccountID);
            newone = false;
            // Editor values are filled here in the constructor, before Load binds the sex and type
            // lookup lists.
            GetData();
            this.Load += Frm_Employees_Load;
        }

        private void Frm_Employees_Load(object sender, EventArgs e)
        {
            DB db = new DB();
            Class.Validate.IntializeData(LkpSex, Lists.SexList, "ID", "Name");
            Class.Validate.IntializeData(LkpType, Lists.TypeList, "ID", "Name");

            // Printing needs a stored employee ID, so the barcode button is shown only for records
            // already saved.
            if (!newone)
            {
                BtnPrintBarCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            WorkHours.EditValueChanged += WorkHours_EditValueChanged;
            ShiftSTime.EditValueChanged += WorkHours_EditValueChanged;
            // Called once by hand so the end time reflects the loaded values before the user edits
            // anything.
            WorkHours_EditValueChanged(this, EventArgs.Empty);
        }

        private void WorkHours_EditValueChanged(object sender, EventArgs e)
        {
            if (ShiftSTime.EditValue == null)
            {
                return;
            }
            // The end time is the start time plus the hours, e.g. 08:00 with 8 hours gives 16:00;
            // 20:00 with 6 hours rolls over to 02:00.
            timeEdit1.EditValue = ((DateTime)ShiftSTime.EditValue).AddHours(Convert.ToDouble(WorkHours.EditValue));
        }

        public override void Save()
        {
            // Convert.ToInt32 rounds the decimal, so 0.4 hours becomes 0 and Save does nothing, as
            // it does when no start time is set.
            var d = Convert.ToInt32(WorkHours.EditValue);
            if (ShiftSTime.EditValue != null && d != 0)
            {
                DB db = new DB();
                SetData();
                // This first save gives a new employee its ID; the account is saved next, and the
                // employee is saved a third time to store the account's ID.
                db.Emps.AddOrUpdate(employee);
                db.SaveChanges();

                if (newone)
                {
                    EmAcc.GUID = Convert.ToInt64(Commands.MakeNewGUID(Session.Emp, 3));
                }

                EmAcc.Name = employee.NameAr;
                EmAcc.ParentGUID = Session.Emp;
                // The account copies these flags from the parent account; Single throws unless
                // exactly one account has the GUID Session.Emp.
                EmAcc.DMType = db.Accounts.Single(x => x.GUID == Session.Emp).DMType;
                EmAcc.EndAcc = db.Accounts.Single(x => x.GUID == Session.Emp).EndAcc;
                EmAcc.Suspended = db.Accounts.Single(x => x.GUID == Session.Emp).Suspended;
                db.Accounts.AddOrUpdate(EmAcc);

                db.SaveChanges();

                employee.AccountID = EmAcc.ID;
                db.Emps.AddOrUpdate(employee);
                db.SaveChanges();
                newone = false;
                PartID = employee.ID;
                PartName = employee.NameAr;

                base.Save();
            }
        }

        public override void PrintBarcode()
        {
            DB db = new DB();
            // The label text is the employee code with "Emp" replaced by "77", e.g. Emp00012
            // prints as 7700012.
            var c = Session.Employee.Where(x => x.ID == employee.ID).Select(C => new BarcodeLabel<string, string>(C.NameAr, C.EmployeeCode.Replace("Emp", "77").Trim()));
            var rpt = new Rpt_LBarCode();
            rpt.DataSource = c;
            rpt.DetailReport.DataSource = null;
            rpt.DetailReport.DataMember = null;
            rpt.PageWidth = 380;
            rpt.PageHeight = 250;
            rpt.PrinterName = @"Xprinter XP-235B";
            rpt.Print("");
            base.PrintBarcode();
        }

        public override void New()
        {
            employee = new Emp
            {
                EmployeeCode = MakeNewCode(),
            };
            EmAcc = new Account();
            newone = true;
            base.New();
        }

        public override void GetData()
        {
            TxtEmpCode.Text = employee.EmployeeCode;
            TxtNameAr.Text = employee.NameAr;
            Birthdate.DateTime = employee.BirthDate;
            LkpSex.EditValue = employee.Sex;
            LkpType.EditValue = employee.Type;
            // A stored SocialID of 0 is shown as an empty box.
            TxtSocialID.Text = employee.SocialID.ToString() == "0" ? "" : employee.SocialID.ToString();
            TxtPhone.Text = employee.Phone_1;
            TxtAddress.Text = employee.Address;
            WorkHours.EditValue = employee.WorkHour;
            ShiftSTime.EditValue = employee.ShiftSTime;

            if (employee.Pic != null)
            {
                EmpPic.Image = Commands.bytetoimage(employee.Pic.ToArray());
            }

            TxtNotes.Text = employee.Notes;
            PartID = employee.ID;
            PartName = employee.NameAr;
            base.GetData();
        }

        public override void SetData()
        {
            employee.EmployeeCode = TxtEmpCode.Text;
            employee.NameAr = TxtNameAr.Text;
            employee.BirthDate = Birthdate.DateTime;
            employee.Sex = Convert.ToInt32(LkpSex.EditValue);
            employee.Type = Convert.ToInt32(LkpType.EditValue);
            // Convert.ToInt64 throws FormatException on text that is not a whole number.
            employee.SocialID = Convert.ToInt64(TxtSocialID.Text);
            employee.Phone_1 = TxtPhone.Text;
            employee.Address = TxtAddress.Text;
            employee.Pic = Commands.getimagebyte(EmpPic.Image);
            employee.Notes = TxtNotes.Text;
            employee.WorkHour = Convert.ToInt32(WorkHours.EditValue);
            employee.ShiftSTime = (DateTime)ShiftSTime.EditValue;
            base.SetData();
        }

        public override bool IsDataValid()
        {
            // Each failed check adds one, and every check runs instead of stopping at the first
            // failure.
            int status = 0;

            status += Class.Validate.IsStringValid(TxtEmpCode) ? 0 : 1;
            status += Class.Validate.IsStringValid(TxtNameAr) ? 0 : 1;
            status += Class.Validate.IsDateVailde(Birthdate) ? 0 : 1;
            status += Class.Validate.IsEditValueValidAndNotZero(LkpSex) ? 0 : 1;
            status += Class.Validate.IsEditValueValidAndNotZero(LkpType) ? 0 : 1;
            status += Class.Validate.IsStringValid(TxtPhone) ? 0 : 1;
            status += Class.Validate.IsStringValid(TxtSocialID) ? 0 : 1;
            status += Class.Validate.IsStringValid(TxtAddress) ? 0 : 1;

            return status == 0;
        }

        private string MakeNewCode()
        {
            var oldcode = "";
            using (DB db = new DB())
            {
                // Max compares strings, so "Emp9" ranks above "Emp10".
                oldcode = db.Emps.Select(x => x.EmployeeCode).Max();
            }
            if (oldcode == string.Empty || oldcode == null)
            {
                return "Emp00001";
            }

            var number = "";
            foreach (char n in oldcode) // get number in string
            {
                // The digit run resets at each non-digit, so only the trailing digits survive,
                // e.g. "Emp00012" gives "00012".
                number = char.IsDigit(n) ? number + n.ToString() : "";
            }

            if (number == string.Empty || number == null)
            {
                // A highest code with no trailing digits gets "00001" appended.
                return oldcode + "00001";
            }

            // The leading 1 keeps the zeros through the integer step: "00012" becomes 100012, then
            // 100013, then "00013". With "999" the sum 2000 starts with 2, so "1000" is built and
            // the code grows by one digit. Runs of ten or more digits overflow Int32.
            var output = number.Insert(0, "1");
            output = (Convert.ToInt32(output) + 1).ToString(); // insert one in number and increase it by one
            var newnumber = output[0] == '1' ? output.Remove(0, 1) : output.Remove(0, 1).Insert(0, "1");

            // The digit run ends the string, so the new number takes its place, e.g. "Emp00012"
            // becomes "Emp00013".
            var pos = oldcode.LastIndexOf(number);
            oldcode = oldcode.Remove(pos); // remove valued string
            oldcode = oldcode.Insert(pos, newnumber);

            return oldcode;
        }
    }
}
