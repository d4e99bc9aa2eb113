/*
 * Provides a form for creating, editing and deleting one product together with its unit rows. The
 * parameterless constructor starts a blank product through New, while the id constructor loads an
 * existing product; both fill the controls through GetData and the units grid through GridData.
 * The product field holds the record being edited, and the grid's BindingList holds its units.
 * Save calls SetData, stores the product first so the units can take its ID, and then replaces the
 * stored units. Grid validation and the category handler are attached in Load, so they are not
 * active while the constructors fill the form.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    public partial class Frm_Products : Frm_Parent
    {
        ProductUnit ins;

        /// <summary>
        /// The record shown on the form. An ID of 0 marks a product that has not been saved yet,
        /// and GetData, IsDataValid and Delete all rely on that.
        /// </summary>
        Product product;
        /// <summary>
        /// Error text placed on the UnitID column when a unit row has no unit chosen.
        /// </summary>
        string errortxt = "هذا الحقل مطلوب";
        /// <summary>
        /// One editor shared by the price, discount and factor columns in GridData.
        /// </summary>
        RepositoryItemCalcEdit calcEdit = new RepositoryItemCalcEdit();
        RepositoryItemLookUpEdit lookUpEdit = new RepositoryItemLookUpEdit();
        public Frm_Products()
        {
            InitializeComponent();
            FormInfo();
            // New runs before the Load handler is attached, so the grid events and category
            // handler are not yet wired while the first empty product is displayed.
            this.New();

            this.Load += Frm_Products_Load;
        }

        public Frm_Products(int id)
        {
            InitializeComponent();
            FormInfo();

            this.Load += Frm_Products_Load;

            using (DB db = new DB())
            {
                // Single throws if no product has this id. The context is disposed straight away,
                // so product is detached when GetData and Save use it later.
                product = db.Products.Single(x => x.ID == id);
            }
            GetData();
            GridData();
            this.Text = string.Format("كرت صنف :  {0}", product.Name);
        }

        private void Frm_Products_Load(object sender, EventArgs e)
        {
            this.BtnEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            this.BtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            this.BtnNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            // The category tree is keyed by Code, with ParentCode giving the parent, so
            // BoxCat.EditValue holds a category Code and not an ID.
            GymNote.Class.Validate.IntializeTreeListLKP(this.BoxCat, Session.Category, "Code", "Name", "ParentCode", "Code");
            this.BoxCat.Properties.TreeList.Columns["Name"].Caption = "المجموعة";

            this.DGV_Units.ValidateRow += DgUnitsV_ValidateRow;
            this.DGV_Units.InvalidRowException += DgUnitsV_InvalidRowException;
            this.DGV_Units.CustomRowCellEditForEditing += DgUnitsV_CustomRowCellEditForEditing;
            this.DGV_Units.CustomUnboundColumnData += DGV_Units_CustomUnboundColumnData;

            // Attached last, after the lookup and any initial value from GetData are in place, so
            // loading the form does not move the selection.
            this.BoxCat.EditValueChanged += BoxCat_EditValueChanged;
        }

        /// <summary>
        /// The two branches of the test together reduce to whether the chosen category has
        /// children. If it does, the value moves to its first child, which raises this event again,
        /// so the selection walks down to a leaf. For example, choosing 1, whose first child is 5,
        /// whose first child is 9, ends at 9. Single throws if the code is missing from
        /// Session.Category.
        /// </summary>
        private void BoxCat_EditValueChanged(object sender, EventArgs e)
        {
            if (BoxCat.EditValue == null || Convert.ToInt32(BoxCat.EditValue) == 0) return;
            int catid = Convert.ToInt32(BoxCat.EditValue);

            using (DB db = new DB())
            {
                if ((Session.Category.Single(x => x.Code == catid).ParentCode == 0 &&
                    Session.Category.Where(x => x.ParentCode == catid).Count() > 0)
                    || (Session.Category.Single(x => x.Code == catid).ParentCode != 0 &&
                    Session.Category.Where(x => x.ParentCode == catid).Count() > 0))
                {
                    this.BoxCat.EditValue = Session.Category.Where(x => x.ParentCode == catid).First().Code;
                }
            }
        }

        /// <summary>
        /// Builds the next product code from the largest stored Code, compared as strings.
        /// "PRD00041" gives "PRD00042". "PRD99999" gives "PRD100000", because the digits overflow
        /// into a leading "1".
        /// </summary>
        private string MakeNewCode()
        {
            string serialCode;
            using (DB db = new DB())
            {
                serialCode = db.Products.Select(x => x.Code).Max();
            }
            #region code
            if (serialCode == string.Empty || serialCode == null)
            {
                // With no products stored yet, the first code is "PRD00001".
                return "PRD" + 1.ToString("00000");
            }
            else
            {
                string strNum = "";

                // strNum is reset at every non-digit, so only the final run of digits survives.
                // For "A12B034" it ends as "034".
                foreach (char ch in serialCode.ToString())
                {
                    if (char.IsDigit(ch))
                    {
                        strNum += ch.ToString();
                    }
                    else
                        strNum = "";
                }

                if (strNum == string.Empty || strNum == null)
                {

                    // A code with no trailing digits has a counter appended, so "ABC" becomes
                    // "ABC00001".
                    return serialCode + "00001";

                }
                else
                {
                    // Prefixing "1" keeps leading zeros through the integer round-trip: "00041"
                    // becomes "100041" and then 100042. With ten or more trailing digits,
                    // Convert.ToInt32 throws OverflowException.
                    string strNum2 = strNum.Insert(0, "1");
                    strNum2 = (Convert.ToInt32(strNum2) + 1).ToString();

                    string newCode;
                    if (strNum2[0] == '1')
                    {
                        newCode = strNum2.Remove(0, 1);
                    }
                    else
                    {
                        // A leading "2" means every digit was 9. For example, 199999 + 1 gives
                        // 200000, which becomes "00000" and then "100000", so the counter gains
                        // one digit.
                        newCode = strNum2.Remove(0, 1).Insert(0, "1");
                    }

                    // The trailing run is a suffix, so its last occurrence is the end of the code.
                    // Everything from there is cut off and replaced with the new digits.
                    int lastIndex = serialCode.LastIndexOf(strNum);

                    serialCode = serialCode.Remove(lastIndex);
                    serialCode = serialCode.Insert(lastIndex, newCode);

                    return serialCode;
                }
            }
            #endregion
        }

        public override void New()
        {
            // A fresh product has ID 0, so GridData loads only units whose ProductID is 0 and the
            // form starts with a newly generated code.
            product = new Product() { Code = MakeNewCode() };
            this.Text = "اضافة صنف جديد";
            GetData();
            GridData();
            base.New();
        }

        #region DGV_Units


        /// <summary>
        /// Binds the units of the current product to the grid through a BindingList. The grid then
        /// adds and removes rows directly in the list that Save later reads back. GridData runs
        /// again on every New, so the extra columns are added only when missing.
        /// </summary>
        private void GridData()
        {
            using DB db = new DB();
            DGV_Units.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            BindingList<ProductUnit> units = new BindingList<ProductUnit>(db.ProductUnits
                .Where(x => x.ProductID == product.ID).ToList());

            DGC_Units.DataSource = units;
            this.DGV_Units.Columns["ID"].Visible = false;
            this.DGV_Units.Columns["ProductID"].Visible = false;

            // Index is an unbound column whose values come from DGV_Units_CustomUnboundColumnData.
            if (this.DGV_Units.Columns.Where(x => x.FieldName == "Index").Count() == 0)
            {
                DGV_Units.Columns.Add(new GridColumn()
                {
                    Name = "colIndex",
                    FieldName = "Index",
                    Caption = "م",
                    UnboundType = UnboundColumnType.Integer,
                    MaxWidth = 30,
                });
            }


            // The UnitID column shows UnitName from Session.Units and stores the unit ID. While a
            // cell is being edited, DgUnitsV_CustomRowCellEditForEditing swaps in a filtered list.
            GymNote.Class.Validate.IntializeData(this.lookUpEdit, Session.Units, this.DGV_Units.Columns["UnitID"], this.DGC_Units, "UnitName", "ID");

            this.DGC_Units.RepositoryItems.Add(this.calcEdit);
            this.DGV_Units.Columns["MinPrice"].ColumnEdit = this.calcEdit;
            this.DGV_Units.Columns["MaxPrice"].ColumnEdit = this.calcEdit;
            this.DGV_Units.Columns["BuyPrice"].ColumnEdit = this.calcEdit;
            this.DGV_Units.Columns["Discount"].ColumnEdit = this.calcEdit;
            this.DGV_Units.Columns["Factor"].ColumnEdit = this.calcEdit;


            this.DGV_Units.Columns["MinPrice"].Caption = "سعر الجملة";
            this.DGV_Units.Columns["MaxPrice"].Caption = "سعر الجمهور";
            this.DGV_Units.Columns["BuyPrice"].Caption = "سعر الشراء";
            this.DGV_Units.Columns["Discount"].Caption = "الخصم";
            this.DGV_Units.Columns["Factor"].Caption = "عدد الوحدات";
            this.DGV_Units.Columns["UnitID"].Caption = "الوحدة";
            this.DGV_Units.Columns["Barcode"].Caption = "باركود";
            this.DGV_Units.Columns["Index"].VisibleIndex = 0;

            RepositoryItemButtonEdit delbutton = new RepositoryItemButtonEdit();
            delbutton.Buttons.Clear();
            delbutton.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            delbutton.ButtonClick += new ButtonPressedEventHandler(Butt_ButtonClick);

            GridColumn clmnDelete = new GridColumn()
            {
                Name = "clmnDelete",
                Caption = " ",
                FieldName = "Delete",
                ColumnEdit = delbutton,
                VisibleIndex = 100,
                MaxWidth = 15,
            };
            // With the text editor disabled, the cell only reacts to its delete button.
            delbutton.TextEditStyle = TextEditStyles.DisableTextEditor;
            // clmnDelete is built on every call but added only the first time.
            if (this.DGV_Units.Columns.Where(x => x.FieldName == "Delete").Count() == 0)
            {
                this.DGV_Units.Columns.Add(clmnDelete);
            }
        }

        private void Butt_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The in-place editor's Parent is the GridControl while the cell is being edited. The
            // view found through it is the one whose rows are removed.
            var view = ((DevExpress.XtraGrid.GridControl)((ButtonEdit)sender).Parent).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
            {
                // Negative handles, such as the new-item row at the top, are skipped. Deleting
                // only removes rows from the bound list, and the database changes on Save.
                if (view.FocusedRowHandle >= 0)
                {
                    view.DeleteSelectedRows();
                }
            }
        }

        /// <summary>
        /// Builds a fresh lookup for each UnitID edit, offering only units not used by other rows.
        /// The cell's own unit is taken out of the exclusion list so it stays selectable. For
        /// example, with rows using units 1 and 2, editing the row with 2 offers every unit except
        /// 1.
        /// </summary>
        private void DgUnitsV_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "UnitID")
            {
                List<int> Uid = new List<int>();
                for (int i = 0; i < this.DGV_Units.DataRowCount; i++)
                {
                    var unit = this.DGV_Units.GetRow(i) as ProductUnit;
                    Uid.Add(unit.UnitID);
                }

                RepositoryItemLookUpEdit lookup = new RepositoryItemLookUpEdit();
                using (DB db = new DB())
                {
                    // A null cell, such as on a new row, unboxes to 0. List.Remove takes out only
                    // one occurrence.
                    Uid.Remove(((int?)e.CellValue).GetValueOrDefault());
                    lookup.DataSource = db.Units.Where(x => Uid.Contains(x.ID) == false).ToList();
                    lookup.PopulateColumns();
                    lookup.Columns["ID"].Visible = false;

                    lookup.ShowHeader = false;
                    lookup.ShowFooter = false;
                    lookup.ValueMember = "ID";
                    lookup.DisplayMember = "UnitName";
                    e.RepositoryItem = lookup;
                    e.RepositoryItem.NullText = "";
                }
            }
        }

        /// <summary>
        /// Corrects or rejects a unit row before the grid commits it. A factor of zero or less
        /// becomes 1. A missing unit marks the row invalid. A missing barcode is generated from the
        /// product code until it matches no stored unit and no grid row.
        /// </summary>
        private void DgUnitsV_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            ProductUnit ProductUnit = e.Row as ProductUnit;
            var dgv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (ProductUnit == null) return;
            if (ProductUnit.Factor <= 0)
            {
                dgv.SetRowCellValue(e.RowHandle, dgv.Columns["Factor"], 1);
                e.Valid = true;
            }
            if (ProductUnit.UnitID <= 0)
            {
                dgv.SetColumnError(dgv.Columns["UnitID"], errortxt);
                e.Valid = false;
            }
            if (dgv.GetRowCellValue(e.RowHandle, dgv.Columns["Barcode"]) == null)
            {
                string barCode = "";
                using (DB db = new DB())
                {
                    do
                    {
                        barCode = Commands.Code(1, txtCode.Text);
                    } while (db.ProductUnits.Any(x => x.Barcode == barCode) || (dgv.DataSource as BindingList<ProductUnit>).Any(x => x.Barcode == barCode));
                }
                dgv.SetRowCellValue(e.RowHandle, dgv.Columns["Barcode"], barCode);
            }
            using DB db2 = new DB();
            string bCode = dgv.GetRowCellValue(e.RowHandle, dgv.Columns["Barcode"]).ToString();

            // Even a typed barcode is replaced when another product already stores it, or when a
            // grid row with a different unit uses it. The row being checked is excluded by its own
            // UnitID.
            if (db2.ProductUnits.Any(x => x.Barcode == bCode && x.ProductID != product.ID)
                 || (dgv.DataSource as BindingList<ProductUnit>).Any(x => x.Barcode == bCode && x.UnitID != Convert.ToInt32(dgv.GetRowCellValue(e.RowHandle, dgv.Columns["UnitID"]))))   
            {
                do
                {
                    bCode = Commands.Code(1, txtCode.Text);
                } while (db2.ProductUnits.Any(x => x.Barcode == bCode)
                || (dgv.DataSource as BindingList<ProductUnit>).Any(x => x.Barcode == bCode));

                dgv.SetRowCellValue(e.RowHandle, dgv.Columns["Barcode"], bCode);
            }
        }

        private void DgUnitsV_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's default error dialog, so the column error set in
            // ValidateRow is the only feedback shown.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void DGV_Units_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Row numbers start at 1 and follow the view's current order, because they come from
            // the visible row handle.
            if (e.Column.FieldName == "Index")
                e.Value = DGV_Units.GetVisibleRowHandle(e.ListSourceRowIndex) + 1;
        }
        #endregion

        /// <summary>
        /// Counts every failed check rather than stopping at the first, so all error texts get set
        /// in one pass. The name and code must be unique after trimming. The product's own ID is
        /// excluded so that saving an edit does not clash with itself.
        /// </summary>
        public override bool IsDataValid()
        {
            int errors = 0;

            errors += GymNote.Class.Validate.IsStringValid(TxtName) ? 0 : 1;
            errors += GymNote.Class.Validate.IsEditValueValidAndNotZero(BoxCat) ? 0 : 1;

            using DB db = new DB();
            if (db.Products.Where(x => x.Name.Trim() == TxtName.Text.Trim() && x.ID != product.ID).Count() > 0)
            {
                TxtName.ErrorText = "الصنف موجود بالفعل";
                errors += 1;
            }
            if (db.Products.Where(x => x.Code.Trim() == txtCode.Text.Trim() && x.ID != product.ID).Count() > 0)
            {
                txtCode.ErrorText = "كود الصنف موجود بالفعل";
                errors += 1;
            }
            if (DGV_Units.RowCount < 1)
            {
                MessageBox.Show("يجب ادخال وحدو واحدة على الاقل للصنف");
                errors += 1;
            }

            return errors == 0;
        }

        public override void Save()
        {
            using DB db = new DB();

            SetData();

            // The product is written and committed first, because every unit row is then stamped
            // with product.ID.
            db.Products.AddOrUpdate(product);
            db.SaveChanges();

            var units = this.DGV_Units.DataSource as BindingList<ProductUnit>;
            foreach (ProductUnit unit in units)
            {
                unit.ProductID = product.ID;
            }
            using (DB Ns = new DB())
            using (var tr = Ns.Database.BeginTransaction())
            {
                // Units are replaced as a whole, in one transaction: every stored unit is deleted,
                // then each grid row is written again. Rows removed from the grid therefore
                // disappear from the database, and a failed write keeps the stored units.
                Ns.ProductUnits.RemoveRange(Ns.ProductUnits.Where(x => x.ProductID == product.ID));
                Ns.SaveChanges();
                // Units are written in order of their ID, and new grid rows have an ID of 0.
                foreach (var ts in units.OrderBy(x => x.ID))
                {
                    Ns.ProductUnits.AddOrUpdate(ts);
                }
                Ns.SaveChanges();
                tr.Commit();
            }

            // The saved product's ID and name are set before base.Save runs.
            PartID = product.ID;
            PartName = product.Name;
            base.Save();
        }

        public override void GetData()
        {
            txtCode.Text = product.Code;

            TxtName.Text = product.Name;

            txtDes.Text = product.Descreption;
            // A new product shows category 0, meaning nothing selected. Otherwise the stored
            // CategoryID is mapped to the category Code the tree lookup uses.
            this.BoxCat.EditValue = product.ID == 0 ? 0 : Session.Category.Single(x => x.ID == product.CategoryID).Code;

            if (product.Image != null)
                P_Img.Image = Commands.bytetoimage(product.Image.ToArray());
            else P_Img.Image = null;


            boxSus.Checked = product.Suspended;

            PartID = product.ID;
            PartName = product.Name;
            base.GetData();
        }

        public override void SetData()
        {
            product.Code = txtCode.Text;
            product.Name = TxtName.Text;

            product.Descreption = txtDes.Text;
            // The reverse of GetData, mapping the selected Code back to a category ID. Single
            // throws when the value matches no category, which IsDataValid guards against by
            // rejecting 0.
            product.CategoryID = Session.Category.Single(x => x.Code == Convert.ToInt32(BoxCat.EditValue)).ID;

            product.Suspended = boxSus.Checked;

            product.Image = Commands.getimagebyte(P_Img.Image);

            base.SetData();
        }

        public override void Delete()
        {
            try
            {
                using (DB db = new DB())
                {
                    // A product referenced by any invoice line through ItemID cannot be deleted.
                    if (db.InvoiceDetails.Where(x => x.ItemID == product.ID).Count() > 0)
                    {
                        XtraMessageBox.Show("لا يمكن حذف الصنف حيث انه مستخدم في فاتورة او اكثر ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Units and product are removed in one SaveChanges call, and New then
                        // resets the form to a blank product.
                        db.ProductUnits.RemoveRange(db.ProductUnits.Where(x => x.ProductID == product.ID));

                        db.Products.Remove(db.Products.Single(x => x.ID == product.ID));
                        db.SaveChanges();
                        base.Delete();
                        New();
                    }
                }
            }
            catch
            {
                // Any exception during the check or the removal ends here with a generic message.
                XtraMessageBox.Show("تعذر حذف الصنف", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
