namespace GymNote.Forms
{
    partial class Frm_Employees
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

        private void InitializeComponent()
        {
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.WorkHours = new DevExpress.XtraEditors.SpinEdit();
            this.LkpType = new DevExpress.XtraEditors.LookUpEdit();
            this.TxtNotes = new DevExpress.XtraEditors.MemoEdit();
            this.EmpPic = new DevExpress.XtraEditors.PictureEdit();
            this.TxtSocialID = new DevExpress.XtraEditors.TextEdit();
            this.TxtEmpCode = new DevExpress.XtraEditors.TextEdit();
            this.TxtPhone = new DevExpress.XtraEditors.TextEdit();
            this.TxtAddress = new DevExpress.XtraEditors.MemoEdit();
            this.LkpSex = new DevExpress.XtraEditors.LookUpEdit();
            this.Birthdate = new DevExpress.XtraEditors.DateEdit();
            this.TxtNameAr = new DevExpress.XtraEditors.ButtonEdit();
            this.ShiftSTime = new DevExpress.XtraEditors.TimeEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.TxtNoteslay = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.timeEdit1 = new DevExpress.XtraEditors.TimeEdit();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WorkHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LkpType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmpPic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSocialID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEmpCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LkpSex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Birthdate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Birthdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNameAr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShiftSTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNoteslay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.timeEdit1);
            this.layoutControl2.Controls.Add(this.WorkHours);
            this.layoutControl2.Controls.Add(this.LkpType);
            this.layoutControl2.Controls.Add(this.TxtNotes);
            this.layoutControl2.Controls.Add(this.EmpPic);
            this.layoutControl2.Controls.Add(this.TxtSocialID);
            this.layoutControl2.Controls.Add(this.TxtEmpCode);
            this.layoutControl2.Controls.Add(this.TxtPhone);
            this.layoutControl2.Controls.Add(this.TxtAddress);
            this.layoutControl2.Controls.Add(this.LkpSex);
            this.layoutControl2.Controls.Add(this.Birthdate);
            this.layoutControl2.Controls.Add(this.TxtNameAr);
            this.layoutControl2.Controls.Add(this.ShiftSTime);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 28);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1114, 341, 650, 400);
            this.layoutControl2.OptionsView.RightToLeftMirroringApplied = true;
            this.layoutControl2.Root = this.layoutControlGroup1;
            this.layoutControl2.Size = new System.Drawing.Size(834, 311);
            this.layoutControl2.TabIndex = 4;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // WorkHours
            // 
            this.WorkHours.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.WorkHours.Location = new System.Drawing.Point(374, 204);
            this.WorkHours.Name = "WorkHours";
            this.WorkHours.Properties.Appearance.Options.UseTextOptions = true;
            this.WorkHours.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.WorkHours.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.WorkHours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WorkHours.Size = new System.Drawing.Size(352, 20);
            this.WorkHours.StyleController = this.layoutControl2;
            this.WorkHours.TabIndex = 21;
            // 
            // LkpType
            // 
            this.LkpType.Location = new System.Drawing.Point(374, 156);
            this.LkpType.Name = "LkpType";
            this.LkpType.Properties.Appearance.Options.UseTextOptions = true;
            this.LkpType.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LkpType.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LkpType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LkpType.Properties.NullText = "";
            this.LkpType.Size = new System.Drawing.Size(352, 20);
            this.LkpType.StyleController = this.layoutControl2;
            this.LkpType.TabIndex = 18;
            // 
            // TxtNotes
            // 
            this.TxtNotes.Location = new System.Drawing.Point(12, 272);
            this.TxtNotes.Name = "TxtNotes";
            this.TxtNotes.Size = new System.Drawing.Size(714, 27);
            this.TxtNotes.StyleController = this.layoutControl2;
            this.TxtNotes.TabIndex = 17;
            // 
            // EmpPic
            // 
            this.EmpPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.EmpPic.Location = new System.Drawing.Point(12, 12);
            this.EmpPic.MaximumSize = new System.Drawing.Size(116, 130);
            this.EmpPic.Name = "EmpPic";
            this.EmpPic.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.EmpPic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.EmpPic.Size = new System.Drawing.Size(116, 130);
            this.EmpPic.StyleController = this.layoutControl2;
            this.EmpPic.TabIndex = 16;
            // 
            // TxtSocialID
            // 
            this.TxtSocialID.Location = new System.Drawing.Point(374, 108);
            this.TxtSocialID.Name = "TxtSocialID";
            this.TxtSocialID.Properties.Appearance.Options.UseTextOptions = true;
            this.TxtSocialID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TxtSocialID.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TxtSocialID.Size = new System.Drawing.Size(352, 20);
            this.TxtSocialID.StyleController = this.layoutControl2;
            this.TxtSocialID.TabIndex = 9;
            // 
            // TxtEmpCode
            // 
            this.TxtEmpCode.Location = new System.Drawing.Point(553, 12);
            this.TxtEmpCode.Name = "TxtEmpCode";
            this.TxtEmpCode.Properties.Appearance.Options.UseTextOptions = true;
            this.TxtEmpCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TxtEmpCode.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TxtEmpCode.Size = new System.Drawing.Size(173, 20);
            this.TxtEmpCode.StyleController = this.layoutControl2;
            this.TxtEmpCode.TabIndex = 8;
            // 
            // TxtPhone
            // 
            this.TxtPhone.Location = new System.Drawing.Point(374, 132);
            this.TxtPhone.Name = "TxtPhone";
            this.TxtPhone.Properties.Appearance.Options.UseTextOptions = true;
            this.TxtPhone.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TxtPhone.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TxtPhone.Size = new System.Drawing.Size(352, 20);
            this.TxtPhone.StyleController = this.layoutControl2;
            this.TxtPhone.TabIndex = 10;
            // 
            // TxtAddress
            // 
            this.TxtAddress.Location = new System.Drawing.Point(12, 228);
            this.TxtAddress.Name = "TxtAddress";
            this.TxtAddress.Size = new System.Drawing.Size(714, 40);
            this.TxtAddress.StyleController = this.layoutControl2;
            this.TxtAddress.TabIndex = 7;
            // 
            // LkpSex
            // 
            this.LkpSex.Location = new System.Drawing.Point(374, 60);
            this.LkpSex.Name = "LkpSex";
            this.LkpSex.Properties.Appearance.Options.UseTextOptions = true;
            this.LkpSex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LkpSex.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LkpSex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LkpSex.Properties.DropDownRows = 2;
            this.LkpSex.Properties.NullText = "";
            this.LkpSex.Size = new System.Drawing.Size(352, 20);
            this.LkpSex.StyleController = this.layoutControl2;
            this.LkpSex.TabIndex = 4;
            // 
            // Birthdate
            // 
            this.Birthdate.EditValue = null;
            this.Birthdate.Location = new System.Drawing.Point(374, 84);
            this.Birthdate.Name = "Birthdate";
            this.Birthdate.Properties.Appearance.Options.UseTextOptions = true;
            this.Birthdate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Birthdate.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Birthdate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Birthdate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Birthdate.Size = new System.Drawing.Size(352, 20);
            this.Birthdate.StyleController = this.layoutControl2;
            this.Birthdate.TabIndex = 2;
            // 
            // TxtNameAr
            // 
            this.TxtNameAr.Location = new System.Drawing.Point(374, 36);
            this.TxtNameAr.Name = "TxtNameAr";
            this.TxtNameAr.Properties.Appearance.Options.UseTextOptions = true;
            this.TxtNameAr.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TxtNameAr.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TxtNameAr.Size = new System.Drawing.Size(352, 20);
            this.TxtNameAr.StyleController = this.layoutControl2;
            this.TxtNameAr.TabIndex = 0;
            // 
            // ShiftSTime
            // 
            this.ShiftSTime.EditValue = System.TimeSpan.Parse("00:00:00");
            this.ShiftSTime.Location = new System.Drawing.Point(588, 180);
            this.ShiftSTime.Name = "ShiftSTime";
            this.ShiftSTime.Properties.Appearance.Options.UseTextOptions = true;
            this.ShiftSTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ShiftSTime.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ShiftSTime.Properties.BeepOnError = false;
            this.ShiftSTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ShiftSTime.Properties.MaskSettings.Set("mask", "t");
            this.ShiftSTime.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.ShiftSTime.Size = new System.Drawing.Size(138, 20);
            this.ShiftSTime.StyleController = this.layoutControl2;
            this.ShiftSTime.TabIndex = 19;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9,
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem11,
            this.emptySpaceItem2,
            this.layoutControlItem6,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.TxtNoteslay,
            this.layoutControlItem18,
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem7,
            this.emptySpaceItem1,
            this.layoutControlItem5});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(834, 311);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.TxtAddress;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 216);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(814, 44);
            this.layoutControlItem9.Text = "العنوان";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.TxtNameAr;
            this.layoutControlItem2.Location = new System.Drawing.Point(362, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem2.Text = "الاسم  AR";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.Birthdate;
            this.layoutControlItem4.Location = new System.Drawing.Point(362, 72);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem4.Text = "تاريخ  الميلاد";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.TxtEmpCode;
            this.layoutControlItem11.Location = new System.Drawing.Point(541, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(273, 24);
            this.layoutControlItem11.Text = "كود الموظف";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(84, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(120, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(421, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.LkpSex;
            this.layoutControlItem6.Location = new System.Drawing.Point(362, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem6.Text = "الجنس";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.TxtSocialID;
            this.layoutControlItem12.Location = new System.Drawing.Point(362, 96);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem12.Text = "الرقم القومي";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.TxtPhone;
            this.layoutControlItem13.Location = new System.Drawing.Point(362, 120);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem13.Text = "رقم الهاتف";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(84, 13);
            // 
            // TxtNoteslay
            // 
            this.TxtNoteslay.Control = this.TxtNotes;
            this.TxtNoteslay.Location = new System.Drawing.Point(0, 260);
            this.TxtNoteslay.Name = "TxtNoteslay";
            this.TxtNoteslay.Size = new System.Drawing.Size(814, 31);
            this.TxtNoteslay.Text = "ملاحظات";
            this.TxtNoteslay.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.EmpPic;
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(120, 216);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.LkpType;
            this.layoutControlItem1.Location = new System.Drawing.Point(362, 144);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem1.Text = "الوظيفة";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.ShiftSTime;
            this.layoutControlItem3.Location = new System.Drawing.Point(576, 168);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(238, 24);
            this.layoutControlItem3.Text = "موعد الحضور";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.WorkHours;
            this.layoutControlItem7.Location = new System.Drawing.Point(362, 192);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(452, 24);
            this.layoutControlItem7.Text = "عدد ساعات العمل";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(84, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(120, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(242, 192);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // timeEdit1
            // 
            this.timeEdit1.EditValue = new System.DateTime(2023, 3, 12, 0, 0, 0, 0);
            this.timeEdit1.Location = new System.Drawing.Point(374, 180);
            this.timeEdit1.Name = "timeEdit1";
            this.timeEdit1.Properties.BeepOnError = false;
            this.timeEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEdit1.Properties.MaskSettings.Set("mask", "t");
            this.timeEdit1.Properties.ReadOnly = true;
            this.timeEdit1.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.timeEdit1.Size = new System.Drawing.Size(114, 20);
            this.timeEdit1.StyleController = this.layoutControl2;
            this.timeEdit1.TabIndex = 22;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.timeEdit1;
            this.layoutControlItem5.Location = new System.Drawing.Point(362, 168);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(214, 24);
            this.layoutControlItem5.Text = "موعد الانصراف";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(84, 13);
            // 
            // Frm_Employees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 361);
            this.Controls.Add(this.layoutControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "Frm_Employees";
            this.Text = "Frm_Employees";
            this.Controls.SetChildIndex(this.layoutControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WorkHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LkpType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmpPic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSocialID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEmpCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LkpSex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Birthdate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Birthdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNameAr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShiftSTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNoteslay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.PictureEdit EmpPic;
        private DevExpress.XtraEditors.TextEdit TxtSocialID;
        private DevExpress.XtraEditors.TextEdit TxtEmpCode;
        private DevExpress.XtraEditors.TextEdit TxtPhone;
        private DevExpress.XtraEditors.MemoEdit TxtAddress;
        private DevExpress.XtraEditors.LookUpEdit LkpSex;
        private DevExpress.XtraEditors.DateEdit Birthdate;
        private DevExpress.XtraEditors.ButtonEdit TxtNameAr;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.MemoEdit TxtNotes;
        private DevExpress.XtraLayout.LayoutControlItem TxtNoteslay;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LookUpEdit LkpType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SpinEdit WorkHours;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.TimeEdit ShiftSTime;
        private DevExpress.XtraEditors.TimeEdit timeEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    }
}
