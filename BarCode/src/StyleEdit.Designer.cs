using Stimulsoft.Report.Design;

namespace BarCode
{
    partial class StyleEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleEdit));
            this.stiDesignerControl1 = new StiDesignerControl();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            resources.ApplyResources(this.stiDesignerControl1, "stiDesignerControl1");
            this.stiDesignerControl1.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.stiDesignerControl1.Name = "stiDesignerControl1";

            this.stiDesignerControl1.ShowToolbarBorders = false;
            this.stiDesignerControl1.ShowToolbarFormatting = false;
            this.stiDesignerControl1.ShowToolbarLayout = false;
            this.stiDesignerControl1.ShowToolbarStandard = false;
            this.stiDesignerControl1.ShowToolbarStatusBar = false;
            this.stiDesignerControl1.ShowToolbarStyle = false;

            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // StyleEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.stiDesignerControl1);
            this.Name = "StyleEdit";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.StyleEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private StiDesignerControl stiDesignerControl1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
