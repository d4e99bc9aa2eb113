using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GymNote.Forms
{
    partial class Frm_EmpAtendance
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            flyoutPanel1 = new DevExpress.Utils.FlyoutPanel();
            flyoutPanelControl1 = new DevExpress.Utils.FlyoutPanelControl();
            Clear = new DevExpress.XtraEditors.SimpleButton();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            BranchName = new DevExpress.XtraEditors.LookUpEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ClientName = new DevExpress.XtraEditors.LookUpEdit();
            Search = new DevExpress.XtraEditors.SimpleButton();
            ToDate = new DevExpress.XtraEditors.DateEdit();
            FromDate = new DevExpress.XtraEditors.DateEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)flyoutPanel1).BeginInit();
            flyoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)flyoutPanelControl1).BeginInit();
            flyoutPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BranchName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ClientName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ToDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ToDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FromDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FromDate.Properties).BeginInit();
            SuspendLayout();
            // 
            // flyoutPanel1
            // 
            flyoutPanel1.Controls.Add(flyoutPanelControl1);
            flyoutPanel1.Location = new Point(176, 95);
            flyoutPanel1.Name = "flyoutPanel1";
            flyoutPanel1.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.BottomCenter;
            flyoutPanel1.Options.CloseOnOuterClick = true;
            flyoutPanel1.OptionsButtonPanel.ButtonPanelContentAlignment = ContentAlignment.MiddleCenter;
            flyoutPanel1.OwnerControl = this.DGC_List;
            flyoutPanel1.Size = new Size(396, 188);
            flyoutPanel1.TabIndex = 11;
            // 
            // flyoutPanelControl1
            // 
            flyoutPanelControl1.Controls.Add(Clear);
            flyoutPanelControl1.Controls.Add(labelControl5);
            flyoutPanelControl1.Controls.Add(BranchName);
            flyoutPanelControl1.Controls.Add(labelControl4);
            flyoutPanelControl1.Controls.Add(ClientName);
            flyoutPanelControl1.Controls.Add(Search);
            flyoutPanelControl1.Controls.Add(ToDate);
            flyoutPanelControl1.Controls.Add(FromDate);
            flyoutPanelControl1.Controls.Add(labelControl3);
            flyoutPanelControl1.Controls.Add(labelControl2);
            flyoutPanelControl1.Controls.Add(labelControl1);
            flyoutPanelControl1.Dock = DockStyle.Fill;
            flyoutPanelControl1.FlyoutPanel = flyoutPanel1;
            flyoutPanelControl1.Location = new Point(0, 0);
            flyoutPanelControl1.MaximumSize = new Size(460, 319);
            flyoutPanelControl1.Name = "flyoutPanelControl1";
            flyoutPanelControl1.Size = new Size(396, 188);
            flyoutPanelControl1.TabIndex = 0;
            // 
            // Clear
            // 
            Clear.Location = new Point(109, 143);
            Clear.Name = "Clear";
            Clear.Size = new Size(75, 23);
            Clear.TabIndex = 14;
            Clear.Text = "مسح الفلاتر";
            // 
            // labelControl5
            // 
            labelControl5.Location = new Point(333, 99);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(52, 13);
            labelControl5.TabIndex = 9;
            labelControl5.Text = "باسم الفرع";
            // 
            // BranchName
            // 
            BranchName.Location = new Point(15, 96);
            BranchName.Name = "BranchName";
            BranchName.Properties.Appearance.Options.UseTextOptions = true;
            BranchName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            BranchName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            BranchName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            BranchName.Properties.NullText = "";
            BranchName.RightToLeft = RightToLeft.Yes;
            BranchName.Size = new Size(274, 20);
            BranchName.TabIndex = 8;
            // 
            // labelControl4
            // 
            labelControl4.Location = new Point(326, 64);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(63, 13);
            labelControl4.TabIndex = 7;
            labelControl4.Text = "باسم الموظف";
            // 
            // ClientName
            // 
            ClientName.Location = new Point(15, 61);
            ClientName.Name = "ClientName";
            ClientName.Properties.Appearance.Options.UseTextOptions = true;
            ClientName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ClientName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            ClientName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ClientName.Properties.NullText = "";
            ClientName.RightToLeft = RightToLeft.Yes;
            ClientName.Size = new Size(274, 20);
            ClientName.TabIndex = 6;
            // 
            // Search
            // 
            Search.Location = new Point(15, 143);
            Search.Name = "Search";
            Search.Size = new Size(75, 23);
            Search.TabIndex = 5;
            Search.Text = "بحث";
            // 
            // ToDate
            // 
            ToDate.EditValue = null;
            ToDate.Location = new Point(15, 19);
            ToDate.Name = "ToDate";
            ToDate.Properties.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ToDate.Properties.Appearance.Options.UseFont = true;
            ToDate.Properties.Appearance.Options.UseTextOptions = true;
            ToDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            ToDate.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            ToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ToDate.Size = new Size(122, 22);
            ToDate.TabIndex = 4;
            // 
            // FromDate
            // 
            FromDate.EditValue = null;
            FromDate.Location = new Point(167, 19);
            FromDate.Name = "FromDate";
            FromDate.Properties.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FromDate.Properties.Appearance.Options.UseFont = true;
            FromDate.Properties.Appearance.Options.UseTextOptions = true;
            FromDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            FromDate.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            FromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            FromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            FromDate.Size = new Size(122, 22);
            FromDate.TabIndex = 3;
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(143, 22);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(17, 13);
            labelControl3.TabIndex = 2;
            labelControl3.Text = "الى";
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(295, 22);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(14, 13);
            labelControl2.TabIndex = 1;
            labelControl2.Text = "من";
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(354, 22);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(31, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "بالتاريخ";
            // 
            // Frm_EmpAtendance
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(749, 509);
            Controls.Add(flyoutPanel1);
            Name = "Frm_EmpAtendance";
            Text = "Frm_EmpAtendance";
            Controls.SetChildIndex(flyoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)flyoutPanel1).EndInit();
            flyoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)flyoutPanelControl1).EndInit();
            flyoutPanelControl1.ResumeLayout(false);
            flyoutPanelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)BranchName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ClientName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ToDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ToDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)FromDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)FromDate.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private DevExpress.Utils.FlyoutPanel flyoutPanel1;
        private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl1;
        private DevExpress.XtraEditors.LookUpEdit ClientName;
        private DevExpress.XtraEditors.SimpleButton Search;
        private DevExpress.XtraEditors.DateEdit ToDate;
        private DevExpress.XtraEditors.DateEdit FromDate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit BranchName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton Clear;
    }
}
