using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GymNote.Class;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// Base of every data screen: the toolbar (New, Save, Delete, Edit, PrintBarCode), the title,
    /// icon and button rights of the form's screen, and the UserLog row written after each action.
    /// </summary>
    public class Frm_Parent : XtraForm
    {
        protected BarManager barManager;
        protected Bar toolBar;
        public BarButtonItem BtnNew;
        public BarButtonItem BtnSave;
        public BarButtonItem BtnEdit;
        public BarButtonItem BtnDelete;
        public BarButtonItem BtnPrintBarCode;
        protected Label LblStatus;

        public int PartID { get; set; }
        public string PartName { get; set; }

        public Frm_Parent()
        {
            barManager = new BarManager() { Form = this };
            toolBar = new Bar(barManager, "Tools") { DockStyle = BarDockStyle.Top };
            BtnNew = new BarButtonItem(barManager, "جديد") { Visibility = BarItemVisibility.Never };
            BtnSave = new BarButtonItem(barManager, "حفظ");
            BtnEdit = new BarButtonItem(barManager, "تعديل") { Visibility = BarItemVisibility.Never };
            BtnDelete = new BarButtonItem(barManager, "حذف") { Visibility = BarItemVisibility.Never };
            BtnPrintBarCode = new BarButtonItem(barManager, "طباعة باركود") { Visibility = BarItemVisibility.Never };
            toolBar.AddItems(new BarItem[] { BtnNew, BtnSave, BtnEdit, BtnDelete, BtnPrintBarCode });
            barManager.Bars.Add(toolBar);
            LblStatus = new Label() { Dock = DockStyle.Bottom, Height = 20, RightToLeft = RightToLeft.Yes };
            Controls.Add(LblStatus);
            RightToLeft = RightToLeft.Yes;

            BtnNew.ItemClick += (s, e) => New();
            BtnSave.ItemClick += (s, e) => { if (IsDataValid()) Save(); };
            BtnEdit.ItemClick += (s, e) => { if (IsDataValid()) Save(); };
            BtnDelete.ItemClick += (s, e) => { if (IsDataValid()) Delete(); };
            BtnPrintBarCode.ItemClick += (s, e) => PrintBarcode();
        }

        /// <summary>
        /// The screen whose ScreenName is this form's Name, with the user's rights.
        /// </summary>
        protected ScreenProfiles Screen
        {
            get { return Session.ScreenAccs?.FirstOrDefault(x => x.ScreenName == Name); }
        }

        public void FormInfo()
        {
            ScreenProfiles scr = Screen;
            if (scr == null) return;
            Text = scr.ScreenText;
            string icon = Path.Combine(Application.StartupPath, "Images", scr.BIcon ?? "");
            if (File.Exists(icon))
                IconOptions.Image = Image.FromFile(icon);
            BtnNew.Enabled = scr.CanAdd;
            BtnSave.Enabled = scr.CanAdd || scr.CanEdit;
            BtnEdit.Enabled = scr.CanEdit;
            BtnDelete.Enabled = scr.CanDelete;
            BtnPrintBarCode.Enabled = scr.CanPrint;
        }

        public virtual void New()
        {
            GetData();
            PartID = 0;
            PartName = "";
        }

        public virtual void Save()
        {
            Log(Lists.Actions.Add, "تم الحفظ بنجاح");
        }

        public virtual void Delete()
        {
            Log(Lists.Actions.Delete, "تم الحذف بنجاح");
        }

        public virtual void PrintBarcode()
        {
            Log(Lists.Actions.Print, "تمت الطباعة");
        }

        public virtual void GetData() { }

        public virtual void SetData() { }

        public virtual bool IsDataValid()
        {
            return true;
        }

        void Log(Lists.Actions action, string message)
        {
            using (DAL.DB db = new DAL.DB())
            {
                db.UserLogs.Add(NewLog(Screen, action, PartName + " (" + PartID + ")"));
                db.SaveChanges();
            }
            LblStatus.Text = message;
        }

        /// <summary>
        /// The UserLog row of one action of the logged-in user on a screen.
        /// </summary>
        protected static DAL.UserLog NewLog(ScreenProfiles scr, Lists.Actions action, string det)
        {
            return new DAL.UserLog()
            {
                UserID = Session.User?.ID ?? 0,
                ScreenID = scr?.ScreenID ?? 0,
                ActionType = (byte)action,
                ActionDate = DateTime.Now,
                ActionDet = det
            };
        }

        /// <summary>
        /// Places a caption and its editor as the row at height y of a screen laid out in code, and
        /// returns the height of the next row.
        /// </summary>
        protected int AddRow(Panel body, int y, string caption, Control editor, int width)
        {
            int right = ClientSize.Width - 30;
            editor.Width = width;
            editor.Location = new Point(right - 130 - width, y);
            body.Controls.Add(new LabelControl() { Text = caption, Location = new Point(right - 120, y + 3), Size = new Size(120, 20) });
            body.Controls.Add(editor);
            return y + editor.Height + 8;
        }
    }
}
