/*
 * Runs the bill-based return query screen: loading the form fills the print-template, route and
 * warehouse pickers, and Search sends the filter values to BLLBarCode and binds the returned table
 * to the grid. Print and Edit both take that bound DataTable and the selected template file and
 * pass them to ShowEditRS. Print also sends the product and warehouse ids of every row to the data
 * layer before showing the print view. The Edit button starts hidden and appears only after the
 * search panel is double-clicked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using XFrame.Util;
using System.IO;


namespace BarCode 
{
    /// <summary>
    /// 根据业务单据查询页面
    /// </summary>
    public partial class frmReturnCodeByBill : XFrame.Win.Forms.BaseForm
    {
        private BillType _bt;

        /// <summary>
        /// 业务类型等属性
        /// </summary>
        public BillType CurrentBillType
        {
            get
            {
                // Created on first read from the form's Parameter and Text, so it reflects their
                // values at that moment; a later set replaces it outright.
                if (_bt == null)
                {
                    _bt = new BillType();
                    _bt.Code = this.Parameter;
                    _bt.Title = this.Text;
                }
                return _bt;
            }
            set { _bt = value; }
        }

        private BLLBarCode bll = new BLLBarCode();//数据查询逻辑类

        public frmReturnCodeByBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化打印模板
        /// </summary>
      protected void InitializeData()
        {
            //加载打印模板
            cbReportStyle.Items.Clear();
            // Each template file becomes one item that shows the file name and keeps the full
            // path. The first item is preselected when any exist.
            List<FileInfo> styles = AppUtil.GetPrintStyles(CurrentBillType);
            foreach (FileInfo fi in styles)
            {
                cbReportStyle.Items.Add(new ComboxItem() { Text = fi.Name, Value = fi.FullName });
            }
            if (cbReportStyle.Items.Count > 0)
            {
                cbReportStyle.SelectedIndex = 0;
            }
        }
        private void frmReturnCodeByBill_Load(object sender, EventArgs e)
        {
            this.ControlBox = true;//可以最大化 
            InitializeData();//初始化页面

            DataTable dt = bll.GetRoute();
            DataRow dr = dt.NewRow();
            // An empty row is inserted at index 0, so the route list opens on a blank choice.
            dt.Rows.InsertAt(dr, 0);
            this.cbRoute.DisplayMember = "Name";
            this.cbRoute.ValueMember = "Id";
            this.cbRoute.DataSource = dt;

            DataTable dtStore = bll.GetStore();
            comCheckBoxList.DataSource = dtStore;
            comCheckBoxList.DisplayMember = "Name";
            comCheckBoxList.ValueMember = "Id";
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string dateBeg = dateBegin.Text.ToString();
            string dateEd, llegal, documentNo, items, str, route;
            DataTable dtRC;
            // The chosen end date is moved forward one day and sent as yyyy-MM-dd. An end date of
            // the 10th is sent as the 11th.
            DateTime dendLower = _c.ToDate(dateEnd.Text);
            dateEd = dendLower.AddDays(1).ToString("yyyy-MM-dd");
            llegal = txtCustomer.Text;
            documentNo = txtDocno.Text;
            //仓库
            items = comCheckBoxList.GetItemValue();
            // Trailing commas are stripped from the warehouse value list, so "3,5," becomes "3,5".
            str = items.TrimEnd(',');
            route = _c.ToString(cbRoute.SelectedValue);
            dtRC = bll.GetReturnInfo(dateBeg, dateEd, llegal, documentNo, route, str);
            this.gvStkDetail.DataSource = dtRC;
        }
        /// <summary>
        /// 编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            ShowEditRS show = new ShowEditRS(CurrentBillType);
            // The grid's current table goes to the designer as its data. This is null until a
            // search has run.
            show.DataSource = (DataTable)this.gvStkDetail.DataSource;

            ComboxItem style = cbReportStyle.SelectedItem as ComboxItem;
            if (style != null)
            {
                show.StyleFileName = style.Value;
            }
            show.ShowDesign();
            // The template list is reloaded after the designer closes, so it picks up saved files
            // and the selection returns to the first item.
            InitializeData();//重载模板
        }
        /// <summary>
        /// 打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ComboxItem style = cbReportStyle.SelectedItem as ComboxItem;
            if (style == null)
            {
                return;
            }
            ShowEditRS show = new ShowEditRS(CurrentBillType);
            show.DataSource = gvStkDetail.DataSource as DataTable;
            // Printing stops silently when there is no template or no searched table.
            if (show.DataSource == null)
            {
                return;
            }
            show.StyleFileName = style.Value;
            StringBuilder strDelStr = new StringBuilder(256);
            foreach (DataRow dr in show.DataSource.Rows)
            {
                // Each row adds "prodid_wid," to the list. For example, prodid 12 and wid 3 give
                // "12_3,".
                strDelStr.AppendFormat("{0}_{1},", _c.ToInt(dr["prodid"]), _c.ToInt(dr["wid"]));
            }
            // The ids are sent before the print view is shown.
            bll.UpdateIsReplay(strDelStr.ToString());
            //打印页面
            show.ShowPrint();
        }
        /// <summary>
        /// 双击查询面板事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlpSearch_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the panel is the only way to show or hide the Edit button.
            btnEdit.Visible = !btnEdit.Visible;
        }


        private void gvStkDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            string sColumn = e.Column.HeaderText;
            // Any column whose header text fails AppUtil.REG_INCLUDE_CHN is hidden as it is added.
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(sColumn))
            {
                e.Column.Visible = false;
            }
        }

        private void comCheckBoxList_ItemClick(object sender, ItemCheckEventArgs e)
        {
            // Shows the display text of the clicked item in a message box.
            string title = comCheckBoxList.GetItemText(this.comCheckBoxList.Items[e.Index]); ;
            MessageBox.Show(title);
        }
    }
}
