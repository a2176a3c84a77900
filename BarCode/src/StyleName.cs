/*
 * Dialog that asks for a style name and offers the installed printers. Its result is set to OK
 * only when the trimmed name is not empty. ReportName and PrinterName read and write the raw
 * control text.
 */
using System;
using System.Windows.Forms;

namespace BarCode
{
    public partial class StyleName : Form
    {
        public StyleName()
        {
            InitializeComponent();
            foreach (string pn in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                this.cbPrinterName.Items.Add(pn);
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtname.Text.Trim()))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("请输入名称！");
            }
        }

        public String ReportName
        {
            get { return this.txtname.Text; }
            set { this.txtname.Text = value; }
        }

        public String PrinterName
        {
            // Returns the combo's text, which can be typed as well as picked from the list.
            get { return this.cbPrinterName.Text; }
            set { this.cbPrinterName.Text = value; }
        }
    }
}
