/*
 * Lists employee attendance days in a grid. Each row is one attendance header joined to its
 * employee, with the first and last punch, lateness against the employee's shift start, and total
 * time between punches. The constructor sets both date pickers to today. Load then fills the
 * lookups, runs the first query, wires the events and captions the columns. Every reload goes
 * through refrish, which rebuilds the query from the current filter controls and binds the result.
 * The flyout's Search and Clear buttons and the grid menu's Refresh all end in it.
 */
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using System.Data.Entity;

namespace GymNote.Forms
{
    public partial class Frm_EmpAtendance : Frm_ParentList
    {
        public Frm_EmpAtendance()
        {
            InitializeComponent();
            FormInfo();
           
            // Both dates are set before Load runs, so the first refrish shows only today's
            // headers.
            FromDate.EditValue = DateTime.Now.Date;
            ToDate.EditValue = DateTime.Now.Date;
            Load += Frm_EmpAtendance_Load;
        }

        private void Frm_EmpAtendance_Load(object sender, EventArgs e)
        {
            BtnSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            BtnNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            BtnExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // The ClientName lookup lists employees, and refrish compares its edit value with the
            // employee ID of each row.
            GymNote.Class.Validate.IntializeData(ClientName, Session.Employee, "ID", "NameAr");
            GymNote.Class.Validate.IntializeData(BranchName, Session.Branch, "ID", "Name_AR");
            refrish();
            GymNote.Class.Validate.AddClearButtToLKP(ClientName);
            GymNote.Class.Validate.AddClearButtToLKP(BranchName);
            DGV_List.PopupMenuShowing += DGV_List_PopupMenuShowing;
            Search.Click += Search_Click;
            Clear.Click += Clear_Click;
            // This must run after refrish. The column names are the anonymous type's property
            // names, so they exist only once data is bound, and renaming a property in the select
            // makes the matching Columns lookup below return null.
            TranslateColumns();
        }

        /// <summary>
        /// Builds a single LINQ query that runs in the database. Each punch subquery takes the
        /// header's earliest Attendance (OrderBy) or latest (OrderByDescending) by Time.
        /// </summary>
        private void refrish()
        {
            using (DB db = new DB())
            {
                var query = from u in db.EmpAttendHeaders
                
                            join E in db.Emps on u.EmpID equals E.ID
                            select new 
                            {
                               ID= E.ID,
                             Name=E.NameAr,
                                Date=u.Date,
                                Branch=u.Branch ,
                                InTime=( from s in db.Attendances where s.HeaderID==u.ID select s).OrderBy(s=>s.Time).FirstOrDefault().Time,
                                OutTime=( from x in db.Attendances where x.HeaderID==u.ID select x).OrderByDescending(s=>s.Time).FirstOrDefault().Time,
                                Late=DbFunctions.DiffMinutes(DbFunctions.CreateDateTime(
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time.Year,
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time.Month,
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time.Day,
                                            E.ShiftSTime.Hour,
                                            E.ShiftSTime.Minute, (double)E.ShiftSTime.Second),
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time) / 60
                                    + "," + DbFunctions.DiffMinutes(DbFunctions.CreateDateTime(
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time.Year,
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time.Month,
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time.Day,
                                            E.ShiftSTime.Hour,
                                            E.ShiftSTime.Minute, (double)E.ShiftSTime.Second),
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time) % 60,
                                AllTime=DbFunctions.DiffMinutes(
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time,
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderByDescending(s => s.Time).FirstOrDefault().Time) / 60
                                    + "." + DbFunctions.DiffMinutes(
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderBy(s => s.Time).FirstOrDefault().Time,
                                            (from s in db.Attendances where s.HeaderID == u.ID select s).OrderByDescending(s => s.Time).FirstOrDefault().Time) % 60

                            };
                
                // TruncateTime drops the stored time of day, so both bounds compare whole days and
                // include them.
                if (FromDate.DateTime.Date != null) //تاريخ البداية لفترة الحركة
                    query = query.Where (x => DbFunctions.TruncateTime(x.Date)  >= FromDate.DateTime.Date);
                if (ToDate.DateTime.Date != null)
                    query = query.Where(x => DbFunctions.TruncateTime(x.Date) <= ToDate.DateTime.Date);
                // تاريخ نهاية فترة الحركة

                if (GymNote.Class.Validate.IsEditValueValid(ClientName, false))
                {
                    int PID = Convert.ToInt32(ClientName.EditValue);
                    query = query.Where(x => x.ID == PID);
                }
                // With no branch chosen, the list falls back to the logged-in user's branch rather
                // than showing all branches.
                if (GymNote.Class.Validate.IsEditValueValid(BranchName, false))
                {
                    int PID = Convert.ToInt32(BranchName.EditValue);
                    query = query.Where(x => x.Branch == PID);
                }
                else
                {
                    query = query.Where(x => x.Branch==Session.User.Branch);
                }
                // ToList runs the query while the context is still open; the deferred query cannot
                // be enumerated after the using block disposes db.
                DGC_List.DataSource = query.ToList();
            }

        }
        /// <summary>
        /// New menu items are built each time the menu opens. They are added only when the
        /// right-click hits a column header or the empty row area.
        /// </summary>
        private void DGV_List_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            //بحث
            DXMenuItem SearchBtn = new DXMenuItem("بحث");
            SearchBtn.Click += new EventHandler(SearchBtn_Click);
            DXMenuItem Refreshbtn = new DXMenuItem("تحديث");
            Refreshbtn.Click += new EventHandler(RefreshBtn_Click);
            GridView view = sender as GridView;
            // The grid can pass no menu for these hit areas, so one is created for this view
            // before items are added.
            if (e.Menu == null) e.Menu = new DevExpress.XtraGrid.Menu.GridViewMenu(view);
            if (e.HitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Column || e.HitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
            {
                e.Menu.Items.Add(SearchBtn);
                e.Menu.Items.Add(Refreshbtn);
            }
        }

        //آلية البحث
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            // Opens the filter flyout; its Search button reloads and closes it.
            flyoutPanel1.ShowPopup();
        }
        private void RefreshBtn_Click(object sender, EventArgs e)
        {
            refrish();
        }
        /// <summary>
        /// Restores the constructor's defaults (no employee, no branch, today to today) and
        /// reloads, which brings back the user's own branch.
        /// </summary>
        private void Clear_Click(object sender, EventArgs e)
        {
            ClientName.EditValue = null;
            BranchName.EditValue = null;
            FromDate.EditValue = DateTime.Now.Date;
            ToDate.EditValue = DateTime.Now.Date;
            refrish();
        }
        /// <summary>
        /// The grid is reloaded first, then the flyout closes.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            refrish();
         
            flyoutPanel1.HidePopup();
        }
        // ترجمة اعمدة العرض  
        private void TranslateColumns()
        {
            DGV_List.Columns["ID"].Visible = false;
            DGV_List.Columns["Branch"].Visible = false;
            DGV_List.Columns["Name"].Caption = "اسم العميل";
          
            DGV_List.Columns["Date"].Caption = "تاريخ التسجيل";

            DGV_List.Columns["Late"].Caption = "تاخير";
       

            DGV_List.Columns["AllTime"].Caption = "اجمالي ساعات";

            DGV_List.Columns["InTime"].Caption = "حضور";
            // Only the time of day is shown, since the Date column already carries the day.
            DGV_List.Columns["InTime"].DisplayFormat.FormatType = FormatType.DateTime;
            DGV_List.Columns["InTime"].DisplayFormat.FormatString = "hh:mm tt";

            DGV_List.Columns["OutTime"].Caption = "انصراف";
            DGV_List.Columns["OutTime"].DisplayFormat.FormatType = FormatType.DateTime;
            DGV_List.Columns["OutTime"].DisplayFormat.FormatString = "hh:mm tt";
        }
   
    }
}
