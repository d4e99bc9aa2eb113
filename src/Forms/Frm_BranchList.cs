/*
 * Lists the branches held in Class.Session.Branch in a read-only grid and opens a branch for
 * editing when one is double-clicked. The constructor binds the grid and sets Arabic captions on
 * four columns, and the double-click handler opens Frm_Branch for the clicked row.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GymNote.Forms
{
    public class Frm_BranchList : Frm_ParentList
    {
        private IContainer components = null;

        public Frm_BranchList()
        {
            this.InitializeComponent();
            this.FormInfo();
            this.DGV_List.OptionsBehavior.Editable = false;
            this.DGC_List.DataSource = Class.Session.Branch;
            DGV_List.DoubleClick += DGV_List_DoubleClick;
            // Each return ends the lambda for that one column only. Any field not named here, ID
            // included, stays in the data but is hidden.
            this.DGV_List.Columns.ForEach(x =>
            {
                switch (x.FieldName)
                {
                    case "Name_AR":
                        x.Caption = "اسم الفرع"; return;

                    case "Address":
                        x.Caption = "العنوان"; return;

                    case "Phone":
                        x.Caption = "التليفون"; return;

                    case "KeeperID":
                        x.Caption = "امين المخزن"; return;

                    default:
                        x.Visible = false;
                        return;
                }
            });
        }

        /// <summary>
        /// Opens a modal Frm_Branch only when the click landed on a row or cell and the focused
        /// row's ID parses to a positive number. Clicks on headers or empty space do nothing.
        /// </summary>
        private void DGV_List_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs ea = e as DXMouseEventArgs;
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridHitInfo info = View.CalcHitInfo(ea.Location);
            if (info.InRow || info.InRowCell)
            {
                int id = 0;
                if (int.TryParse(DGV_List.GetFocusedRowCellValue("ID")?.ToString(), out id))
                {
                    if (id > 0)
                    {
                        Frm_Branch frm = new Frm_Branch(id);
                        frm.ShowDialog();
                        // Dispose runs after ShowDialog returns, because a form shown as a dialog
                        // is not disposed when it closes.
                        frm.Dispose();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(800, 450);
            base.Name = "Frm_BranchList";
            this.Text = "Frm_BranchList";
        }
    }
}
