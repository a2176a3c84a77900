/*
 * Searches parts by free-text filters, shows the rows in a grid, and prints or designs report
 * layouts from the grid's table. On load, InitializeData fills the style list with the print-style
 * files for BillType. A search joins one " and" clause per filled box and passes them to
 * BLLBarCode.GetBarCodeDetailInFo with "PA". Print and design hand the grid's DataSource and the
 * chosen style file path to ShowEditRS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BarCode.Entity;
using BelreMex.Service.Utils;
using XFrame.Util;
using XFrame.Win.Forms;

namespace BarCode
{
    public partial class frmAccessoryByBill : BaseForm
    {

        #region Property
        private BillType _bt;
        /// <summary>
        /// On first read, BillType is built from Parameter and the form's Text, then cached. Later
        /// changes to either are not seen unless the setter assigns a new value; assigning null
        /// makes the next read rebuild it.
        /// </summary>
        public BillType BillType
        {
            get
            {
                if (_bt == null)
                {
                    _bt = new BillType();
                    _bt.Code = this.Parameter;
                    _bt.Title = this.Text;
                }
                return _bt;
            }
            set
            {
                _bt = value;
            }


        }
        #endregion
        public frmAccessoryByBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化下拉列表数据
        /// </summary>
        protected void InitializeData()
        {
            // Each style file becomes an item that shows its name and keeps its full path as
            // Value, which print and design use. Items are appended to whatever the combo already
            // holds.
            List<System.IO.FileInfo> files = AppUtil.GetPrintStyles(this.BillType);
            foreach (System.IO.FileInfo fi in files)
            {
                this.cbReportStyle.Items.Add(new ComboxItem { Text = fi.Name, Value = fi.FullName });
            }
        }

        private void BtnSerch_Click(object sender, EventArgs e)
        {
            // Only the six text boxes set isSerch, so the tenant filters added below never count
            // as a condition on their own.
            bool isSerch = false;//是否输入条件
            string strUpdate = "";
            if (this.txtProdCode.Text != "")
            {
                // A filled box adds a contains-match with single quotes doubled. For example,
                // O'Ring becomes " and v.配件编码 like '%O''Ring%'".
                strUpdate = strUpdate + " and v.配件编码 like '%"+this.txtProdCode.Text.Replace("'", "''")+"%'";
                isSerch = true;
            }

            if (this.txtProdName.Text != "")
            {
                strUpdate = strUpdate  + " and v.配件名称 like '%" + this.txtProdName.Text.Replace("'", "''") + "%'";
                isSerch = true;
            }
            if (this.txtSpec.Text != "")
            {
                strUpdate = strUpdate + " and v.规格 like '%" + this.txtSpec.Text.Replace("'", "''") + "%'";
                isSerch = true;
            }
            if (this.txtDRAWINGNO.Text != "")
            {
                strUpdate = strUpdate + " and v.图号 like '%" + this.txtDRAWINGNO.Text.Replace("'", "''") + "%'";
                isSerch = true;
            }
            if (this.txtadress.Text != "")
            {
                strUpdate = strUpdate + " and v.产地 like '%" + this.txtadress.Text.Replace("'", "''") + "%'";
                isSerch = true;
            }
            if (this.txtFitcarName.Text != "")
            {
                strUpdate = strUpdate + " and v.适用车型 like '%" + this.txtFitcarName.Text.Replace("'", "''") + "%'";
                isSerch = true;
            }
            // The rentid and chainid values are appended unquoted after the user's filters.
            if (!string.IsNullOrEmpty(AppUtil.CurrentRentId.ToString()))
            {
                strUpdate = strUpdate + " and v.rentid=" + AppUtil.CurrentRentId.ToString();
            }
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                strUpdate = strUpdate + " and v.chainid=" + AppUtil.CurrentChainId.ToString();
            }
            // The clauses are built first but nothing is queried when no text box was filled.
            if (!isSerch)
            {
                MessageBox.Show("请输入条件！");
                return;
            }
            BLLBarCode bll = new BLLBarCode();
            // The result replaces the grid's DataSource, which print and design later read back as
            // a DataTable.
            dataGridView1.DataSource = bll.GetBarCodeDetailInFo("PA", strUpdate);
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rv in dataGridView1.Rows)
            {
                // Sets the 打印张数 cell of every grid row to 0, so the result must have a column with
                // that name.
                rv.Cells["打印张数"].Value = 0;
            }
        }

        private void panel1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the panel toggles the style-design button, which starts out hidden.
            this.BtnEditStyle.Visible = !this.BtnEditStyle.Visible;
        }

        private void BtnStkPrint_Click(object sender, EventArgs e)
        {
            ComboxItem c = cbReportStyle.SelectedItem as ComboxItem;
            // With no style chosen, nothing is printed.
            if (c == null) return;
            ShowEditRS srs = new ShowEditRS(this.BillType);
            // The as cast yields null when no search has run yet.
            srs.DataSource = dataGridView1.DataSource as DataTable;
            srs.StyleFileName = c.Value;
            srs.ShowPrint();
        }

        private void BtnEditStyle_Click(object sender, EventArgs e)
        {
            ShowEditRS srs = new ShowEditRS(this.BillType);
            srs.DataSource = (DataTable)dataGridView1.DataSource;
            ComboxItem c = cbReportStyle.SelectedItem as ComboxItem;
            if (c != null)
            {
                srs.StyleFileName = _c.IfNull(c.Value);
            }
            srs.ShowDesign();
            // Reloads the style list after the designer returns; the reload adds to the existing
            // items instead of replacing them.
            this.InitializeData();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every grid data error shows the same message; the event's exception is not
            // inspected.
            MessageBox.Show("信息有误！");
        }

        private void frmAccessoryByBill_Load(object sender, EventArgs e)
        {
            this.InitializeData();
        }

        private void dataGridView1_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            string colName = e.Column.HeaderText;
            // Only columns whose header text matches AppUtil.REG_INCLUDE_CHN stay visible.
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(colName))
            {
                e.Column.Visible = false;
            }
        }
    }
}
