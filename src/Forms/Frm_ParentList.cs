using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// Base of the list screens: one grid filling the form and an export button. RefreshData runs
    /// on Load, before the handlers that subclasses add.
    /// </summary>
    public class Frm_ParentList : Frm_Parent
    {
        public GridControl DGC_List;
        public GridView DGV_List;
        public BarButtonItem BtnExport;

        public Frm_ParentList()
        {
            DGC_List = new GridControl() { Dock = DockStyle.Fill };
            DGV_List = new GridView(DGC_List);
            DGC_List.MainView = DGV_List;
            Controls.Add(DGC_List);
            DGC_List.BringToFront();
            BtnExport = new BarButtonItem(barManager, "تصدير") { Visibility = BarItemVisibility.Never };
            toolBar.AddItem(BtnExport);
            BtnSave.Visibility = BarItemVisibility.Never;
            BtnExport.ItemClick += (s, e) => Export();
            Load += (s, e) => RefreshData();
        }

        public virtual void RefreshData()
        {
            DGV_List.RefreshData();
        }

        /// <summary>
        /// Writes the visible columns of every row to a CSV file that the user names.
        /// </summary>
        void Export()
        {
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "CSV|*.csv", FileName = Text + ".csv" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                var cols = DGV_List.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                using (StreamWriter w = new StreamWriter(dlg.FileName, false, System.Text.Encoding.UTF8))
                {
                    w.WriteLine(string.Join(",", cols.Select(c => c.Caption)));
                    for (int i = 0; i < DGV_List.RowCount; i++)
                        w.WriteLine(string.Join(",", cols.Select(c => DGV_List.GetRowCellDisplayText(i, c))));
                }
            }
        }
    }
}
