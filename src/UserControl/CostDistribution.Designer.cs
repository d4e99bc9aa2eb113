using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using static GymNote.Class.Lists;

namespace GymNote.UserControl
{
    public class CostDistribution : DevExpress.XtraEditors.XtraUserControl
    {
        public Class.Lists.CostDistribution SelectedOption
        {
            get => group.EditValue != null ? (Class.Lists.CostDistribution)group.EditValue : Class.Lists.CostDistribution.ByQty;
        }
        public DevExpress.XtraEditors.RadioGroup group = new DevExpress.XtraEditors.RadioGroup();

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CostDistribution()
        {

            LayoutControl l = new LayoutControl()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            group.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(Class.Lists.CostDistribution.ByPrice  ,"حسب السعر"),
                new RadioGroupItem(Class.Lists.CostDistribution.ByQty   ,"حسب الكمية"),
            });
            group.SelectedIndex = 1;
            l.AddItem("طريقة توزيع التكلفة على الاصناف", group).TextLocation = Locations.Top;

            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Height = 80;
            Controls.Add(l);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
