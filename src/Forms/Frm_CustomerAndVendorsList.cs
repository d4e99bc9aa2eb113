/*
 * Lists either customers or vendors in the inherited grid, depending on the flag passed to the
 * constructor. The constructor stores the flag, sets the form Name, calls FormInfo, and hooks the
 * Load and grid double-click events. On Load the grid is bound to the matching session list,
 * lookup editors are attached to the Sex and PayType columns, some columns are hidden and the rest
 * get captions. Double-clicking a row opens that record's detail form as a modal dialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace GymNote.Forms
{
    public partial class Frm_CustomerAndVendorsList : Frm_ParentList
    {
        #region Constructores
        public Frm_CustomerAndVendorsList(bool isCustomer)
        {
            InitializeComponent();
            // IsCustomer must be set before SetFormName runs, because it picks the form Name from
            // it; with the calls swapped the Name would always be the vendor one.
            IsCustomer = isCustomer; 
            SetFormName();
            FormInfo();
            this.Load += Frm_CustomerAndVendorsList_Load;
            DGV_List.DoubleClick += DGV_List_DoubleClick;
        }
        #endregion  

        #region Member
        
        private bool IsCustomer;
        #endregion

        #region Events

        private void DGV_List_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.Utils.DXMouseEventArgs ea = e as DevExpress.Utils.DXMouseEventArgs;
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The hit test limits opening to clicks on a row or row cell, so clicks on headers or
            // empty grid space do nothing.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(ea.Location);
            if (info.InRow || info.InRowCell)
            {
                Int32 ID;
                // A missing cell value makes the string null, so TryParse fails; an ID of 0 or
                // below is also skipped.
                if (Int32.TryParse(DGV_List.GetFocusedRowCellValue("ID")?.ToString(), out ID) && ID > 0)
                { 
                    GymNote.Forms.Frm_CustomerAndVendors frm = new Frm_CustomerAndVendors(ID);
                    frm.ShowDialog();
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    frm.Dispose();
                }
            }

        }
        private void Frm_CustomerAndVendorsList_Load(object sender, EventArgs e)
        {
            DGC_List.DataSource = (IsCustomer) ? Class.Session.Customer : Class.Session.Vendor;

            #region   
            RepoSex = new RepositoryItemLookUpEdit();
            RepoSex.DataSource = Class.Lists.SexList;
            RepoSex.ValueMember = "ID";
            RepoSex.DisplayMember = "Name";
            RepoSex.NullText = "";
            this.DGC_List.RepositoryItems.Add(RepoSex);
            // The lookup shows the Name of the SexList entry whose ID matches the stored value;
            // NullText leaves the cell blank when the value is null.
            DGV_List.Columns["Sex"].ColumnEdit = RepoSex;
            #endregion
            #region   
            RepoPay = new RepositoryItemLookUpEdit();
            RepoPay.DataSource = Class.Session.PayTypes;
            RepoPay.ValueMember = "ID";
            RepoPay.DisplayMember = "Name";
            RepoPay.NullText = "";
            this.DGC_List.RepositoryItems.Add(RepoPay);
            DGV_List.Columns["PayType"].ColumnEdit = RepoPay;
            #endregion

            // The chained assignment sets all three columns' Visible to false.
            DGV_List.Columns["ID"].Visible = DGV_List.Columns["IsCustomer"].Visible = DGV_List.Columns["AccID"].Visible = false;
            DGV_List.Columns["Name_AR"].Caption = "الاسم عربي";
            DGV_List.Columns["Sex"].Caption = "الجنس";
            DGV_List.Columns["Wight"].Caption = "الوزن";
            DGV_List.Columns["Phone"].Caption = "تليفون";
            DGV_List.Columns["Address"].Caption = "العنوان";
            DGV_List.Columns["MaxCredit"].Caption = "الحد الائتماني";
            DGV_List.Columns["Notes"].Caption = "ملاحظات";
            DGV_List.Columns["PayType"].Caption = "الاشتراك";
        }
        #endregion
 
        #region Methods

        private void SetFormName()
        {
            this.Name = (IsCustomer) ? "Frm_ShowCustomers" : "Frm_ShowVendors";
        }

        #endregion

        RepositoryItemLookUpEdit RepoSex;
        RepositoryItemLookUpEdit RepoPay;
    }
}
