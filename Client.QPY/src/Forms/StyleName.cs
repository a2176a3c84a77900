/*
 * A small dialog that asks for a style name and a printer. The constructor fills the printer list
 * with the installed printers. The OK button sets DialogResult only when a name is given, and the
 * caller then reads ReportName and PrinterName.
 */
using System;
using System.Windows.Forms;
using XFrame.Util;

namespace Client.QPY.Forms {
    public class StyleName : Form {
        private System.ComponentModel.IContainer components;
        private Label lbtitle;
        private TextBox txtname;
        private Button btnok;
        private Label label1;
        private ComboBox cbPrinterName;

        public StyleName() {
            InitializeComponent();
            foreach(string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters) {
                cbPrinterName.Items.Add(s);
            }
        }


        private void btnok_Click(object sender, EventArgs e) {
            // A name that is blank or only whitespace leaves the dialog open and shows a message.
            // Setting DialogResult to OK is what closes a modal dialog.
            if(!string.IsNullOrEmpty(txtname.Text.Trim())) {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            } else {
                MessageBox.Show("请输入名称！");
            }
        }

        /// <summary>
        /// 样式名称
        /// </summary>
        /// <returns></returns>
        public string ReportName { get { return txtname.Text; } set { txtname.Text = value; } }
        /// <summary>
        /// 打印机名称
        /// </summary>
        /// <returns></returns>
        public string PrinterName {
            // The getter tries, in order, the combo's text, then its selected text, then its
            // selected item, and returns an empty string if all three are empty.
            get {
                if(!string.IsNullOrEmpty(cbPrinterName.Text)) {
                    return cbPrinterName.Text;
                } else if(!string.IsNullOrEmpty(cbPrinterName.SelectedText)) {
                    return cbPrinterName.SelectedText;
                } else if(!string.IsNullOrEmpty(cbPrinterName.SelectedItem.IfNull())) {
                    return cbPrinterName.SelectedItem.IfNull();
                }
                return string.Empty;
            }
            set {
                // The combo uses the default editable style, so the value set here need not be one
                // of the installed printers.
                cbPrinterName.SelectedText = value;
                cbPrinterName.Text = value;
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleName));
            this.lbtitle = new Label();
            this.txtname = new TextBox();
            this.btnok = new Button();
            this.label1 = new Label();
            this.cbPrinterName = new ComboBox();
            this.SuspendLayout();
            // 
            // lbtitle
            // 
            this.lbtitle.AutoSize = true;
            this.lbtitle.Location = new System.Drawing.Point(13, 18);
            this.lbtitle.Name = "lbtitle";
            this.lbtitle.Size = new System.Drawing.Size(65, 12);
            this.lbtitle.TabIndex = 0;
            this.lbtitle.Text = "样式名称：";
            this.lbtitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtname
            // 
            this.txtname.Location = new System.Drawing.Point(75, 13);
            this.txtname.Name = "txtname";
            this.txtname.Size = new System.Drawing.Size(205, 21);
            this.txtname.TabIndex = 1;
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(75, 74);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 23);
            this.btnok.TabIndex = 2;
            this.btnok.Text = "确定";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new EventHandler(this.btnok_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "打印机：";
            // 
            // cbPrinterName
            // 
            this.cbPrinterName.FormattingEnabled = true;
            this.cbPrinterName.Location = new System.Drawing.Point(75, 42);
            this.cbPrinterName.Name = "cbPrinterName";
            this.cbPrinterName.Size = new System.Drawing.Size(205, 20);
            this.cbPrinterName.TabIndex = 4;
            // 
            // StyleName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 109);
            this.Controls.Add(this.cbPrinterName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.txtname);
            this.Controls.Add(this.lbtitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StyleName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请输入样式名称";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
