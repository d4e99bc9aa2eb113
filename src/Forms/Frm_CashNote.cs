/*
 * Enters cash notes in one direction, fixed by the type given to the constructor. CashIn uses
 * customers and its own numbering; CashOut uses vendors and a separate numbering. Each save writes
 * the note, then two journal lines that share a new journal code and carry the note's ID as their
 * source. The form then clears for the next note with a fresh code. Choosing a part shows that
 * part's account balance.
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
    /// Cash received from a customer (CashIn) or paid to a vendor (CashOut). Each note posts two
    /// journal lines between the branch drawer's account and the part's account.
    /// </summary>
    public class Frm_CashNote : Frm_Parent
    {
        /// <summary>
        /// Set before InitializeComponent, which reads IsIn for the form name, the part caption and
        /// the part list.
        /// </summary>
        readonly Lists.CashNoteType Type;
        CashNote note;
        Panel body;
        int rowY = 10;
        TextEdit Code;
        DateEdit Date;
        LookUpEdit LkpBranch, LkpPart;
        SpinEdit Amount, Discount;
        MemoEdit Notes;
        LabelControl LblBalance;

        bool IsIn { get { return Type == Lists.CashNoteType.CashIn; } }

        public Frm_CashNote(Lists.CashNoteType type)
        {
            Type = type;
            InitializeComponent();
            FormInfo();
            New();
        }

        public override void New()
        {
            // With no logged-in user the branch is 0, which the branch check in IsDataValid
            // rejects.
            note = new CashNote() { IsCashIn = IsIn, Code = MakeNewCode(), Date = DateTime.Now, StoreID = Session.User?.Branch ?? 0 };
            Code.Text = note.Code;
            Date.EditValue = note.Date;
            LkpBranch.EditValue = note.StoreID;
            LkpPart.EditValue = null;
            Amount.EditValue = 0m;
            Discount.EditValue = 0m;
            Notes.Text = "";
            base.New();
        }

        public override void SetData()
        {
            note.Code = Code.Text;
            note.Date = Date.DateTime;
            note.StoreID = Convert.ToInt32(LkpBranch.EditValue);
            note.PartID = Convert.ToInt32(LkpPart.EditValue);
            note.Amount = Convert.ToDouble(Amount.EditValue);
            note.DiscountValue = Convert.ToDouble(Discount.EditValue);
            note.EmpID = Session.User?.Employee ?? 0;
            // A blank note gets generated text: the type's name, the code and the part's shown
            // name, as in "<type name> 7 - <part name>".
            note.Notes = Notes.Text.Trim() == "" ? Lists.CashNoteTypeList.Single(x => x.ID == (int)Type).Name + " " + note.Code + " - " + LkpPart.Text : Notes.Text;
        }

        public override bool IsDataValid()
        {
            int errors = 0;
            errors += Class.Validate.IsStringValid(Code) ? 0 : 1;
            errors += Class.Validate.IsDateVailde(Date) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpBranch) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpPart) ? 0 : 1;
            errors += Class.Validate.ISValueValid(Amount) ? 0 : 1;
            return errors == 0;
        }

        /// <summary>
        /// CashIn debits the drawer and credits the customer; CashOut debits the vendor and credits
        /// the drawer. Both lines share one journal Code.
        /// </summary>
        public override void Save()
        {
            SetData();
            using (DB db = new DB())
            {
                // The branch, its drawer's account and the part's account are all read with Single
                // before anything is written, so a missing one throws and nothing is saved.
                var branch = db.Branches.Single(x => x.ID == note.StoreID);
                int drawerAcc = db.Drawers.Single(x => x.ID == branch.DrawerID).AccountID;
                int partAcc = db.CustomersAndVendor.Single(x => x.ID == note.PartID).AccID;
                db.CashNotes.AddOrUpdate(note);
                // Saved first so that note.ID is set for the journal lines' SourceID.
                db.SaveChanges();

                int source = (int)Type;
                // The next journal code is one above the highest, or 1 on an empty journal; both
                // lines share it.
                long code = (db.Journals.Max(x => (long?)x.Code) ?? 0) + 1;
                Journal line(int acc, double debit, double credit) => new Journal()
                {
                    AccID = acc,
                    Code = code,
                    Debit = debit,
                    Credit = credit,
                    TransactionDate = note.Date,
                    SourceType = source,
                    SourceID = note.ID,
                    Note = note.Notes,
                    BranchID = note.StoreID
                };
                // For a CashIn of 500, the drawer account gets Debit 500 and the customer account
                // gets Credit 500; CashOut swaps the two accounts.
                db.Journals.Add(line(IsIn ? drawerAcc : partAcc, note.Amount, 0));
                db.Journals.Add(line(IsIn ? partAcc : drawerAcc, 0, note.Amount));
                db.SaveChanges();
            }
            PartID = note.ID;
            PartName = note.Code;
            base.Save();
            // Clears the form for the next note with a new code.
            New();
        }

        void ShowBalance(object sender, EventArgs e)
        {
            // Searches the list that matches the direction; the label stays empty when no entry
            // has the selected ID.
            var part = (IsIn ? Session.Customer : Session.Vendor).FirstOrDefault(x => x.ID == Convert.ToInt32(LkpPart.EditValue));
            LblBalance.Text = part == null ? "" : "الرصيد: " + Finance.GetAccountBalance(part.AccID).Balance;
        }

        string MakeNewCode()
        {
            using (DB db = new DB())
            {
                int n;
                // CashIn and CashOut notes are numbered separately. Non-numeric codes count as 0,
                // and the first note of each kind gets "1".
                return (db.CashNotes.Where(x => x.IsCashIn == IsIn).Select(x => x.Code).ToList()
                    .Select(c => int.TryParse(c, out n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString();
            }
        }

        /// <summary>
        /// Stacks each caption and editor below the previous one, moving rowY by what AddRow
        /// returns.
        /// </summary>
        void Row(string caption, Control editor)
        {
            rowY = AddRow(body, rowY, caption, editor, 280);
        }

        /// <summary>
        /// Builds and binds the editors; the form name, part caption and part list follow IsIn.
        /// ShowBalance runs whenever the selected part changes.
        /// </summary>
        private void InitializeComponent()
        {
            Name = IsIn ? "Frm_CashNoteIn" : "Frm_CashNoteOut";
            ClientSize = new System.Drawing.Size(480, 340);
            StartPosition = FormStartPosition.CenterScreen;
            body = new Panel() { Dock = DockStyle.Fill, AutoScroll = true };
            Code = new TextEdit();
            Code.Properties.ReadOnly = true;
            Date = new DateEdit();
            LkpBranch = new LookUpEdit();
            LkpPart = new LookUpEdit();
            Amount = new SpinEdit();
            Discount = new SpinEdit();
            Notes = new MemoEdit() { Height = 60 };
            LblBalance = new LabelControl();
            Class.Validate.IntializeData(LkpBranch, Session.Branch, "ID", "Name_AR");
            Class.Validate.IntializeData(LkpPart, IsIn ? Session.Customer : Session.Vendor, "ID", "Name_AR");
            Row("الكود", Code);
            Row("التاريخ", Date);
            Row("الفرع", LkpBranch);
            Row(IsIn ? "العميل" : "المورد", LkpPart);
            Row("", LblBalance);
            Row("المبلغ", Amount);
            Row("الخصم", Discount);
            Row("ملاحظات", Notes);
            Controls.Add(body);
            body.BringToFront();
            LkpPart.EditValueChanged += ShowBalance;
            BtnNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
    }
}
