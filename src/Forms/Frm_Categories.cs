/*
 * Edits a tree of categories whose codes encode their place: a child's code is its parent's code
 * followed by a running number. The tree at the bottom lists Class.Session.Category, and the spin
 * button in its extra column loads that category into CatDatasource, the binding source behind the
 * three editors. New puts a fresh category there and sets newone. Save reads the parent from the
 * lookup, asks GetID for a code when the category is new or has moved, and stores it through a new
 * DB context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace GymNote.Forms
{
    public class Frm_Categories : Frm_Parent
    {
        private DevExpress.XtraTreeList.TreeList CatList;
        internal DevExpress.XtraEditors.LabelControl LabelControl4;
        internal DevExpress.XtraEditors.LabelControl LabelControl2;
        internal DevExpress.XtraEditors.TextEdit CatName;
        private DevExpress.XtraEditors.TreeListLookUpEdit LkpParentCategory;
        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
        public DevExpress.XtraEditors.LabelControl LabelControl1;
        public DevExpress.XtraEditors.TextEdit CatID;
        private BindingSource CatDatasource = new BindingSource();
        /// <summary>
        /// Parent code chosen at the last Save, 0 before any. New uses it to propose the next code
        /// under that parent.
        /// </summary>
        int code = 0;
        /// <summary>
        /// True while the binding source holds an unsaved category from New. Save then always
        /// generates its code and sets its parent.
        /// </summary>
        Boolean newone = false;

        private IContainer components = null;

        public Frm_Categories()
        {
            this.InitializeComponent();
            this.FormInfo();
            this.Load += new EventHandler(this.Frm_Categories_Load);
            LkpParentCategory.ButtonClick += LkpParentCategory_ButtonClick;
            BtnNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; BtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }

        private void Frm_Categories_Load(object sender, EventArgs e)
        {
            Class.Validate.IntializeTreeListLKP(this.LkpParentCategory, Class.Session.Category, "Code", "Name", "ParentCode", "Code");
            LkpParentCategory.Properties.ShowFooter = false;
            // New runs before the bindings are added, so the editors start on a fresh category.
            this.New();
            if (CatDatasource == null) return;
            this.CatID.DataBindings.Clear();
            this.CatName.DataBindings.Clear();
            this.LkpParentCategory.DataBindings.Clear();
            this.CatID.DataBindings.Add(new Binding("EditValue", this.CatDatasource, "Code", true));
            this.CatName.DataBindings.Add(new Binding("EditValue", this.CatDatasource, "Name", true));
            this.LkpParentCategory.DataBindings.Add(new Binding("EditValue", this.CatDatasource, "ParentCode", true));
            // The lookup holds 0 after New, so the ID box shows the next free root code.
            this.CatID.Text = GetID(Convert.ToInt32(LkpParentCategory.EditValue)).ToString();
            CatList.DataSource = Class.Session.Category;
            CatList.ParentFieldName = "ParentCode";
            CatList.KeyFieldName = "Code";
            CatList.Columns.ColumnByFieldName("Name").Caption = "اسم المجموعة";
            //colums
            DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemButtonEdit1.Buttons.Clear();
            repositoryItemButtonEdit1.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp));
            repositoryItemButtonEdit1.ButtonClick += Butt_ButtonClick;
            var clmnEdit = new DevExpress.XtraTreeList.Columns.TreeListColumn()
            {
                Name = "clmnEdit",
                Caption = " ",
                FieldName = "Edit",
                ColumnEdit = repositoryItemButtonEdit1,
                VisibleIndex = 100,
                MaxWidth = 15,
            };
            repositoryItemButtonEdit1.TextEditStyle = TextEditStyles.DisableTextEditor;
            // The Edit column is added only when the tree has none, so running this again does not
            // add a second button column.
            if (CatList.Columns.Where(x => x.FieldName == "Edit").Count() == 0)
            {
                CatList.Columns.Add(clmnEdit);
            }
        }

        private void Butt_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            int id = 0;
            // Loads the focused node's row from a new context into the binding source, which moves
            // the bound editors to it and switches Save to the edit branch.
            if (int.TryParse(CatList.FocusedNode.GetValue("Code").ToString(), out id))
            {
                using (DAL.DB db = new DAL.DB())
                {
                    CatDatasource.DataSource = db.Categories.SingleOrDefault(x => x.Code == id);
                    newone = false;
                    // Delete is enabled only for a leaf, one that no stored category names as its
                    // parent.
                    if (db.Categories.Where(z => z.ParentCode == ((DAL.Category)CatDatasource.Current).Code).Count() == 0)
                        BtnDelete.Enabled = true;
                    else
                        BtnDelete.Enabled = false;
                }
            }
        }
        public override bool IsDataValid()
        {
            int count = 0;
            // Each invalid editor adds one. Only the name is checked, so an empty name makes this
            // return false.
            count += Class.Validate.IsStringValid(CatName) ? 0 : 1;

            return count == 0;
        }
        public override void New()
        {
            CatDatasource.DataSource = new DAL.Category() { Code = GetID(code) };
            LkpParentCategory.EditValue = 0;
            CatID.Text = "";
            CatName.Text = "";
            newone = true;
            base.New();
        }

        /// <summary>
        /// Builds the next code under parent pid; 0 means a root. For example, roots 1 and 2 give
        /// 3, and parent 12 with no children gives 121.
        /// </summary>
        private int GetID(int pid)
        {
            int max;
            string result;
            if (pid == 0)
            {
                try
                {
                    // Max throws on an empty sequence. With no roots, max becomes 0 and the first
                    // root code is 1.
                    max = Class.Session.Category.Where(x => x.ParentCode == 0).Select(x => x.Code).Max();
                }
                catch (Exception ex)
                {
                    max = 0;
                }

                result = (max + 1).ToString();
            }
            else
            {
                try
                {
                    max = Class.Session.Category.Where(x => x.ParentCode == pid).Select(x => x.Code).Max();
                }
                catch (Exception ex)
                {
                    max = 0;
                }

                if (max == 0)
                {
                    // The first child is the parent code with 1 appended.
                    result = pid.ToString() + "1";
                }
                else
                {
                    // Splits the largest child code after the parent's digits and adds one to the
                    // rest. For example, parent 12 with largest child 129 splits into 12 and 9,
                    // then 9+1 gives 10, so the result is 1210.
                    var parentcodestring = max.ToString().Substring(0, pid.ToString().Length);
                    var newcoderest = (Convert.ToInt64(max.ToString().Substring(pid.ToString().Length)) + 1).ToString();
                    result = parentcodestring + newcoderest;
                }
            }
            // Joined digits can repeat a code already in the tree (root 11 and child 1 of root 1),
            // so the counter moves on past any code in use.
            int prefix = pid == 0 ? 0 : pid.ToString().Length;
            while (Class.Session.Category.Any(x => x.Code.ToString() == result))
                result = result.Substring(0, prefix) + (Convert.ToInt64(result.Substring(prefix)) + 1);
            return Convert.ToInt32(result);
        }


        public override void Save()
        {
            // Tab moves focus off the editor being typed in, so its value reaches the bound
            // category before it is read.
            SendKeys.SendWait("{TAB}");
            DAL.Category Cat = CatDatasource.Current as DAL.Category;
            using DAL.DB db = new DAL.DB();
            // A name may repeat only on the same record, compared after trimming. On a clash
            // nothing is stored and the message shows on the name box.
            if (db.Categories.Where(x => x.Name.Trim() == CatName.Text.Trim() && x.ID != Cat.ID).Count() > 0)
            {
                CatName.ErrorText = "المجموعة موجودة مسبقا";
                return;
            }
            code = Convert.ToInt32(LkpParentCategory.EditValue);
            // A code is only generated for a new category or when its parent changed. Otherwise
            // the stored code is kept. Children of a moved category follow its new code.
            if (newone)
            {
                Cat.Code = GetID(code);
                Cat.ParentCode = code;
            }
            else
            {
                // The parent stored in the database is compared with the lookup to detect a move.
                if (db.Categories.Single(x => x.ID == Cat.ID).ParentCode != code)
                {
                    int oldCode = db.Categories.Single(x => x.ID == Cat.ID).Code;
                    Cat.Code = GetID(code);
                    foreach (var child in db.Categories.Where(x => x.ParentCode == oldCode))
                        child.ParentCode = Cat.Code;
                    Cat.ParentCode = code;
                }
            }
            // AddOrUpdate matches on the key, so one call either inserts a new category or
            // overwrites the loaded one. The re-parented children are written by the same
            // SaveChanges.
            db.Categories.AddOrUpdate(Cat);
            db.SaveChanges();
            this.PartID = Cat.ID;
            this.PartName = Cat.Name;
            base.Save();
            // New clears the form and, through code, proposes the next code under the parent just
            // used.
            New();
        }

        public override void Delete()
        {
            using (DAL.DB db = new DAL.DB())
            {
                DAL.Category Cat = CatDatasource.Current as DAL.Category;
                // A category used by any product is kept, and an error message is shown instead.
                if (db.Products.Where(x => x.CategoryID == Cat.ID).Count() > 0)
                {
                    XtraMessageBox.Show("لا يمكن حذف المجموعة حيث ان المجموعة تستخدم في اصف او اكثر ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                db.Categories.Remove(db.Categories.Single(x => x.ID == Cat.ID));
                db.SaveChanges();
                base.Delete();
            }
        }

        private void LkpParentCategory_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The lookup's Delete button resets the parent to 0, which Save and GetID treat as a
            // root.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                LkpParentCategory.EditValue = 0;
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
            this.CatList = new DevExpress.XtraTreeList.TreeList();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.CatName = new DevExpress.XtraEditors.TextEdit();
            this.CatID = new DevExpress.XtraEditors.TextEdit();
            this.LkpParentCategory = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this.CatList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CatName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CatID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LkpParentCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // CatList
            // 
            this.CatList.Location = new System.Drawing.Point(0, 146);
            this.CatList.Name = "CatList";
            this.CatList.Size = new System.Drawing.Size(473, 490);
            this.CatList.TabIndex = 57;
            // 
            // LabelControl4
            // 
            this.LabelControl4.Location = new System.Drawing.Point(350, 112);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(106, 13);
            this.LabelControl4.TabIndex = 55;
            this.LabelControl4.Text = "كود المجموعة الرئيسية";
            // 
            // LabelControl2
            // 
            this.LabelControl2.Location = new System.Drawing.Point(386, 75);
            this.LabelControl2.Name = "LabelControl2";
            this.LabelControl2.Size = new System.Drawing.Size(70, 13);
            this.LabelControl2.TabIndex = 54;
            this.LabelControl2.Text = "اسم المجموعة";
            // 
            // LabelControl1
            // 
            this.LabelControl1.Location = new System.Drawing.Point(393, 38);
            this.LabelControl1.Name = "LabelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(63, 13);
            this.LabelControl1.TabIndex = 53;
            this.LabelControl1.Text = "كود المجموعة";
            // 
            // CatName
            // 
            this.CatName.Location = new System.Drawing.Point(24, 72);
            this.CatName.Name = "CatName";
            this.CatName.Properties.Appearance.Options.UseTextOptions = true;
            this.CatName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CatName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.CatName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CatName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.CatName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CatName.Size = new System.Drawing.Size(304, 20);
            this.CatName.TabIndex = 52;
            // 
            // CatID
            // 
            this.CatID.Cursor = System.Windows.Forms.Cursors.No;
            this.CatID.Enabled = false;
            this.CatID.Location = new System.Drawing.Point(210, 35);
            this.CatID.Name = "CatID";
            this.CatID.Properties.AllowFocused = false;
            this.CatID.Properties.Appearance.Options.UseTextOptions = true;
            this.CatID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CatID.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.CatID.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CatID.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.CatID.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CatID.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.CatID.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.CatID.Properties.ReadOnly = true;
            this.CatID.Size = new System.Drawing.Size(118, 20);
            this.CatID.TabIndex = 51;
            // 
            // LkpParentCategory
            // 
            this.LkpParentCategory.Location = new System.Drawing.Point(24, 109);
            this.LkpParentCategory.Name = "LkpParentCategory";
            this.LkpParentCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.LkpParentCategory.Properties.NullText = "";
            this.LkpParentCategory.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            this.LkpParentCategory.Size = new System.Drawing.Size(304, 20);
            this.LkpParentCategory.TabIndex = 56;
            // 
            // treeListLookUpEdit1TreeList
            // 
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
            this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
            this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            // 
            // Frm_Categories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 638);
            this.Controls.Add(this.CatList);
            this.Controls.Add(this.LabelControl4);
            this.Controls.Add(this.LabelControl2);
            this.Controls.Add(this.LabelControl1);
            this.Controls.Add(this.CatName);
            this.Controls.Add(this.CatID);
            this.Controls.Add(this.LkpParentCategory);
            this.Name = "Frm_Categories";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frm_Categories";
            this.Controls.SetChildIndex(this.LkpParentCategory, 0);
            this.Controls.SetChildIndex(this.CatID, 0);
            this.Controls.SetChildIndex(this.CatName, 0);
            this.Controls.SetChildIndex(this.LabelControl1, 0);
            this.Controls.SetChildIndex(this.LabelControl2, 0);
            this.Controls.SetChildIndex(this.LabelControl4, 0);
            this.Controls.SetChildIndex(this.CatList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.CatList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CatName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CatID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LkpParentCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
