/*
 * Lists users in a grid, each row joining a user with its access profile and its employee, and
 * leads on to the user settings form. Load sets Is_New, so an ordinary close opens a blank
 * settings form. Double-clicking a user row instead opens settings for that user's id, clears the
 * flag and closes the list. RefreshData rebuilds the grid source from a fresh DB context on each
 * call. TranslateColumns depends on the property names projected there.
 */
#pragma warning disable CS8600
#pragma warning disable CS8618
#pragma warning disable CS8625


using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GymNote.DAL;
using GymNote.Class;
using System.Drawing;
using static GymNote.Class.Screens;
using DevExpress.Utils;

namespace GymNote.Forms
{
    public class Frm_UsersList : Frm_ParentList
    {
        /// <summary>
        /// Set true on every load and cleared only by a double-click that opens a user. While it is
        /// true, closing this list opens a blank settings form.
        /// </summary>
        bool Is_New = false;

        private IContainer components = null;

        public Frm_UsersList()
        {
            InitializeComponent();

            IconOptions.Image = Image.FromFile(Application.StartupPath + @"/Images/" + BtnUserSetting.BIcon);
            Text = "قائمة المستخدمين";
            Load += Frm_UsersList_Load;
            FormClosing += Frm_UsersList_FormClosing;
            DGV_List.DoubleClick += new EventHandler(DGV_List_DoubleClick);

        }

        /// <summary>
        /// Runs on every close, whether the user closes the list or DGV_List_DoubleClick does; a
        /// settings form opens only while Is_New is still true.
        /// </summary>
        private void Frm_UsersList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Is_New)
            {
                Frm_UserSetting frm = new Frm_UserSetting();
                frm.Show();

            }

        }

        private void Frm_UsersList_Load(object sender, EventArgs e)
        {
            Is_New = true;

            TranslateColumns();
        }


        public override void RefreshData()
        {
            using (DB db = new DB())
            {
                // Both joins are inner joins, so a user shows only when its ScreenProfileID
                // matches an AccessProfile ID and its Employee matches an Emp ID. A user with
                // ScreenProfileID 3 and no profile 3 is left out. ToList runs inside the using
                // block, so the grid gets a materialized list rather than a query on the disposed
                // context.
                DGC_List.DataSource =
                    db.Users
                    .Join(db.AccessProfiles,
                        user => user.ScreenProfileID,
                        x => x.ID,
                        (user, usaccess) => new { user, usaccess }
                    )
                    .Join(db.Emps,
                        joined => joined.user.Employee,
                        emp => emp.ID,
                        (joined, emp) => new
                        {
                            ID = joined.user.ID,
                            joined.user.UserName,
                            emp.NameAr,
                            joined.usaccess.Name,
                        }
                    )
                    .ToList();
            }
            base.RefreshData();
        }


        /// <summary>
        /// Captions are looked up by the projected property names from RefreshData, so renaming a
        /// property there requires the same rename here.
        /// </summary>
        private void TranslateColumns()
        {
            DGV_List.Columns["ID"].Caption = "كود";
            DGV_List.Columns["UserName"].Caption = "اسم المستخدم";
            DGV_List.Columns["NameAr"].Caption = "الموظف";
            DGV_List.Columns["Name"].Caption = "المجموعة";
        }


        /// <summary>
        /// Only a double-click on a row or row cell counts; header or empty-area clicks do nothing,
        /// and the id is read from the focused row.
        /// </summary>
        private void DGV_List_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.Utils.DXMouseEventArgs dxMouseEventArgs = e as DevExpress.Utils.DXMouseEventArgs;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo dxGridHitInfo = gridView.CalcHitInfo(dxMouseEventArgs.Location);

            if ((dxGridHitInfo.InRow || dxGridHitInfo.InRowCell))
            {
                int Id = 0;
                // A null cell becomes a null string through ?., which TryParse rejects, leaving Id
                // at 0 so nothing opens.
                if (int.TryParse(DGV_List.GetFocusedRowCellValue("ID")?.ToString(), out Id))
                {
                    if (Id > 0)
                    {
                        Frm_UserSetting frm = new Frm_UserSetting(Id);
                        frm.Show();
                        // The settings form is shown before this list closes. Is_New is cleared
                        // first, so the Close does not also open a blank form through FormClosing.
                        Is_New = false;
                        Close();
                    }
                }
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(425, 506);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frm_UsersList";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Frm_UsersList";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
