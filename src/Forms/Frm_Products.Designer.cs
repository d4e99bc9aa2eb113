namespace GymNote.Forms
{
    partial class Frm_Products
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.DGC_Units = new DevExpress.XtraGrid.GridControl();
            this.DGV_Units = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.boxSus = new DevExpress.XtraEditors.CheckEdit();
            this.P_Img = new DevExpress.XtraEditors.PictureEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDes = new DevExpress.XtraEditors.MemoEdit();
            this.txtCode = new DevExpress.XtraEditors.TextEdit();
            this.BoxCat = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this.DGC_Units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxSus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_Img.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BoxCat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(500, 249);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 56;
            this.label6.Text = "وحدات الصنف";
            // 
            // DGC_Units
            // 
            this.DGC_Units.Location = new System.Drawing.Point(7, 270);
            this.DGC_Units.MainView = this.DGV_Units;
            this.DGC_Units.Name = "DGC_Units";
            this.DGC_Units.Size = new System.Drawing.Size(559, 205);
            this.DGC_Units.TabIndex = 55;
            this.DGC_Units.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DGV_Units});
            // 
            // DGV_Units
            // 
            this.DGV_Units.GridControl = this.DGC_Units;
            this.DGV_Units.Name = "DGV_Units";
            this.DGV_Units.NewItemRowText = "اختيار وحدات الصنف";
            this.DGV_Units.OptionsView.ShowGroupPanel = false;
            // 
            // boxSus
            // 
            this.boxSus.Location = new System.Drawing.Point(155, 54);
            this.boxSus.Name = "boxSus";
            this.boxSus.Properties.Caption = "تعطيل";
            this.boxSus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.boxSus.Size = new System.Drawing.Size(56, 20);
            this.boxSus.TabIndex = 54;
            // 
            // P_Img
            // 
            this.P_Img.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.P_Img.Location = new System.Drawing.Point(7, 34);
            this.P_Img.Name = "P_Img";
            this.P_Img.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.P_Img.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.P_Img.Size = new System.Drawing.Size(119, 119);
            this.P_Img.TabIndex = 51;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(506, 162);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 50;
            this.label5.Text = "وصف الصنف";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(492, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 49;
            this.label4.Text = "مجموعة الصنف";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(508, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "اسم الصنف";
            // 
            // TxtName
            // 
            this.TxtName.Location = new System.Drawing.Point(145, 89);
            this.TxtName.Name = "TxtName";
            this.TxtName.Size = new System.Drawing.Size(330, 20);
            this.TxtName.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(515, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "كود الصنف";
            // 
            // txtDes
            // 
            this.txtDes.Location = new System.Drawing.Point(7, 180);
            this.txtDes.Name = "txtDes";
            this.txtDes.Size = new System.Drawing.Size(559, 57);
            this.txtDes.TabIndex = 46;
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(217, 54);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(258, 20);
            this.txtCode.TabIndex = 43;
            // 
            // BoxCat
            // 
            this.BoxCat.Location = new System.Drawing.Point(145, 126);
            this.BoxCat.Name = "BoxCat";
            this.BoxCat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BoxCat.Properties.NullText = "";
            this.BoxCat.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            this.BoxCat.Size = new System.Drawing.Size(330, 20);
            this.BoxCat.TabIndex = 53;
            // 
            // treeListLookUpEdit1TreeList
            // 
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
            this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
            this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            // 
            // Frm_Products
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 481);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.DGC_Units);
            this.Controls.Add(this.boxSus);
            this.Controls.Add(this.P_Img);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TxtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDes);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.BoxCat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frm_Products";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XtraForm1";
            this.Controls.SetChildIndex(this.BoxCat, 0);
            this.Controls.SetChildIndex(this.txtCode, 0);
            this.Controls.SetChildIndex(this.txtDes, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.TxtName, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.P_Img, 0);
            this.Controls.SetChildIndex(this.boxSus, 0);
            this.Controls.SetChildIndex(this.DGC_Units, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DGC_Units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxSus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_Img.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BoxCat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private DevExpress.XtraGrid.GridControl DGC_Units;
        private DevExpress.XtraGrid.Views.Grid.GridView DGV_Units;
        private DevExpress.XtraEditors.CheckEdit boxSus;
        private DevExpress.XtraEditors.PictureEdit P_Img;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit TxtName;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.MemoEdit txtDes;
        private DevExpress.XtraEditors.TextEdit txtCode;
        private DevExpress.XtraEditors.TreeListLookUpEdit BoxCat;
        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
    }
}
