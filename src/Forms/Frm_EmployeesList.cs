/*
 * Lists employees in a grid and opens an employee's detail form when a row is double-clicked. The
 * constructor builds the form and hooks Load. On load, the toolbar buttons are set, the grid is
 * filled from Session.Employee, and the grid event handlers are attached.
 */
using GymNote.Class;
using GymNote.DAL;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    public class Frm_EmployeesList : GymNote.Forms.Frm_ParentList
    {
        IContainer components = null;

        public Frm_EmployeesList()
        {
            InitializeComponent();
            FormInfo();
            this.Load += Frm_EmployeesList_Load;
        }

        private void Frm_EmployeesList_Load(object sender, EventArgs e)
        {
            BtnSave.Visibility    = DevExpress.XtraBars.BarItemVisibility.Never;
            BtnNew .Visibility    = DevExpress.XtraBars.BarItemVisibility.Always;
            BtnExport.Visibility  = DevExpress.XtraBars.BarItemVisibility.Always;
            refrish();
            DGV_List.CustomColumnDisplayText += DGV_List_CustomColumnDisplayText;
            DGV_List.DoubleClick += DGV_List_DoubleClick;
            DGV_List.OptionsDetail.ShowDetailTabs = false;
        }

        void DGV_List_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs ea = e as DXMouseEventArgs;
            GridView view = sender as GridView;
            // Hit-testing the click location means double-clicks on headers or empty grid space
            // open nothing.
            GridHitInfo info = view.CalcHitInfo(ea.Location);
            if (info.InRow || info.InRowCell)
            {
                int ID = 0;
                // A null cell gives a null string, so TryParse fails and no form opens; IDs of
                // zero or below are also skipped.
                if (int.TryParse(DGV_List.GetFocusedRowCellValue("ID")?.ToString(), out ID) && ID > 0)
                {
                    Frm_Employees frm = new Frm_Employees(ID);
                    frm.ShowDialog();
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    frm.Dispose();
                }
            }
        }

        void DGV_List_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "Type")
            {
                // Single throws if no TypeList entry, or more than one, has the cell's ID.
                if (e.Value != null) e.DisplayText = GymNote.Class.Lists.TypeList.Single(x => x.ID == Convert.ToInt32(e.Value)).Name;
            }
        }

        void refrish()
        {
            DB db = new DB();
            var query = from E in Session.Employee
                        select new { E.ID, E.EmployeeCode, E.NameAr, E.BirthDate, E.Phone_1, E.Address, E.SocialID, E.Pic };
            DGC_List.DataSource = query;
            // ID stays in the data source so the double-click handler can read it, but it is
            // hidden from view.
            DGV_List.Columns["ID"].Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Frm_EmployeesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "Frm_EmployeesList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frm_EmployeesList";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
