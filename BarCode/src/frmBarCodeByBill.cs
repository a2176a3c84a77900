/*
 * Lists the bills of one bill type and, for the bill the user picks, computes how many labels each
 * detail row needs and prints them with a chosen report style. On load, InitializeData fills the
 * count-field and style choices and OnRead fills gvBill; changing tabs runs BindDetailData, which
 * loads the selected bill's rows into gvDetail and fills the 打印张数 column. Switching cbCntField
 * reruns the count through ResetDetailPrintNumber. The selected detail row and the
 * txtBZ/nudPrintCnt editors write to each other through their event handlers. btnPrint_Click hands
 * the rows to ShowEditRS, sends a product/warehouse list to UpdateIsReplay, then opens the print
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

using XFrame.Win.Forms;
using XFrame;
using XFrame.Util;
using System.Linq;
using System.Drawing;
using BarCode;


namespace BarCode
{
    public partial class frmBarCodeByBill : BaseForm
    {
        #region 类全局变量
        /// <summary>
        /// Backing field for CurrentBillType; stays null until the getter first builds it or a
        /// caller assigns one.
        /// </summary>
        private BillType _bt;
        /// <summary>
        /// Chooses where report styles come from: the database through BLLBarCode when true, style
        /// files from AppUtil.GetPrintStyles when false. It also decides whether printing sets
        /// StyleId or StyleFileName.
        /// </summary>
        public bool IsOnline { get; set; }
        /// <summary>
        /// Every query, count rule and print path branches on this object's Code, so it must be
        /// set, or Parameter must hold the code, before the form loads.
        /// </summary>
        public BillType CurrentBillType
        {
            get
            {
                // Built lazily from Parameter and the form caption as they are at the first read;
                // a value assigned beforehand is kept as is.
                if (_bt == null)
                {
                    _bt = new BillType();
                    _bt.Code = Parameter;
                    _bt.Title = Text;
                }
                return _bt;
            }
            set
            {
                _bt = value;
            }
        }
        #endregion
        public frmBarCodeByBill()
        {
            InitializeComponent();;
        }


        #region 界面元素初始化
        /// <summary>
        /// Resets the controls that depend on the bill type. It runs on load and again after a
        /// style is edited, so it must stay safe to call twice.
        /// </summary>
        private void InitializeData()
        {
            lblBillName.Text = CurrentBillType.Title;
            // The Value strings set below, such as qty, pageqty, realqty, paperqty and
            // printnumber, are the keys that ResetDetailPrintNumber and BindDetailData match on,
            // so renaming one here breaks the count rules there.
            switch (CurrentBillType.Code)
            {
                case "PP": //采购入库
                    txtVendor.Visible = true;
                    lblVendor.Visible = true;
                    cbCntField.Visible = true;
                    cbCntField.DisplayMember = "Text";
                    cbCntField.ValueMember = "Value";
                    // Assigning DataSource can raise SelectedIndexChanged before any detail rows
                    // exist; ResetDetailPrintNumber then finds no DataTable and returns.
                    cbCntField.DataSource = new List<ComboxItem>() { new ComboxItem("数量/包装数", "pageqty"), new ComboxItem("数量", "qty") };
                    btnSearch.Location = new System.Drawing.Point(839, btnSearch.Location.Y);
                    break;
                case "SE":   //盘点单
                case "SK":   //盘盈盘亏
                    cbCntField.Visible = true;
                    cbCntField.DisplayMember = "Text";
                    cbCntField.ValueMember = "Value";
                    // Four of these values name quantity columns that are divided by bznumber;
                    // printnumber is taken as a count in its own right.
                    cbCntField.DataSource = new List<ComboxItem>()
                    { new ComboxItem("盈亏数", "qty"),
                        new ComboxItem("实盘数","realqty"),
                        new ComboxItem("账面数","paperqty"),
                        new ComboxItem("数量/包装数", "pageqty"),
                        new ComboxItem("数量","printnumber")
                    };
                    break;
                case "SS":  //销售出库
                case "SM":  //移库单
                case "OI":  //销售退货
                case "OO":  //退货出库
                case "SL":  //出转出
                    cbCntField.Visible = true;
                    cbCntField.DisplayMember = "Text";
                    cbCntField.ValueMember = "Value";
                    cbCntField.DataSource = new List<ComboxItem>()
                    { 
                       new ComboxItem("数量/包装数", "pageqty"),
                        new ComboxItem("数量","qty")
                    };
                    break;
                default:
                    break;
            }

            cbReportStyle.Items.Clear();
            // Starts the search a week back, for example seven days before today, while the end
            // picker keeps its default of the current date. OnRead reads this value, so it must be
            // set before OnRead runs.
            dtpDateBegin.Value = System.DateTime.Now.Date.AddDays(-7);
            // Both branches fill the list with ComboxItem objects whose Value is later used as the
            // style id or the style file path.
            if (IsOnline)
            {
                DataTable dt = new BLLBarCode().GetReportStyle(CurrentBillType.Code);
                foreach (DataRow dr in dt.Rows)
                {
                    // Each database row supplies reportname as the shown text and id as the value.
                    cbReportStyle.Items.Add(new ComboxItem() { Text = _c.ToString(dr["reportname"]), Value = _c.ToString(dr["id"]) });
                }
            }
            else
            {
                //获取文件路径中的报表样式
                List<FileInfo> fileList = AppUtil.GetPrintStyles(CurrentBillType);
                foreach (FileInfo fi in fileList)
                {
                    // File mode shows the file name and keeps the full path as the value.
                    cbReportStyle.Items.Add(new ComboxItem() { Text = fi.Name, Value = fi.FullName });
                }                
            }

            // With no styles the list stays unselected, and btnPrint_Click then returns without
            // printing.
            if (cbReportStyle.Items.Count > 0) cbReportStyle.SelectedIndex = 0;  
        }
        #endregion
        /// <summary>
        /// Fills gvBill at load time. It differs from btnSearch_Click in two ways: it adds no
        /// vendor filter, and it adds a filter on CurrentBillType.Mid so that a single bill can be
        /// shown.
        /// </summary>
        private void OnRead()
        {
            StringBuilder conditions = new StringBuilder();
            //单据类型的Mid表示由外部对象调用打印时传入的单据ID
            if (txtBillCode.Text != "")
            {
                // Every condition starts with " and ". Single quotes are doubled before the text
                // is placed inside the SQL literal, and the bill number is matched
                // case-insensitively as a substring.
                conditions.Append(" and upper(v.单号) like '%" + txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            }
            
            DateTime dtBegin, dtEnd;
            dtBegin = dtpDateBegin.Value.Date;
            dtEnd = dtpDateEnd.Value.Date;
            // Both dates are compared as zero-padded year-month-day text, which sorts the same way
            // as the dates themselves. Both ends are whole days and both are inclusive.
            conditions.Append(" and to_char(v.入库日期,'yyyy-mm-dd')>= '" + dtBegin.ToString("yyyy-MM-dd") + "'");
            conditions.Append(" and to_char(v.入库日期,'yyyy-mm-dd')<= '" + dtEnd.ToString("yyyy-MM-dd") + "'");
            // The rent id is added without quotes, while BindDetailData quotes rent and chain ids
            // as strings.
            if (!string.IsNullOrEmpty(_c.IfNull(AppUtil.CurrentRentId)))
            {
                conditions.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            }
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                conditions.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            }

            // When Mid is set, the list narrows to the bill with that id.
            if (!string.IsNullOrEmpty(CurrentBillType.Mid))
            {
                conditions.Append(" and v.id='" + CurrentBillType.Mid.Trim().Replace("'", "''") + "'");
            }
            // The first grid column is hidden after binding; it is taken to be the ID column that
            // BindDetailData reads by name.
            gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(CurrentBillType.Code, conditions.ToString());
            if (gvBill.DataSource != null)
            {
                gvBill.Columns[0].Visible = false;
            }
        }

        /// <summary>
        /// Recomputes 打印张数 for every loaded detail row after cbCntField changes. The source column
        /// depends on the bill type, and the chosen field decides whether the quantity is divided
        /// by the package count. Bill types with no case here leave the column as it was.
        /// </summary>
        private void ResetDetailPrintNumber()
        {
            DataTable dt = gvDetail.DataSource as DataTable;
            // Returns early when no detail table is bound yet, for example during InitializeData
            // or before any bill is opened.
            if (dt == null) return;
            // An unselected combo yields the value from _c.IfNull, which matches none of the keys,
            // so the divided branches are the ones that run.
            string showField = _c.IfNull(cbCntField.SelectedValue);
            decimal cnt;
            switch (CurrentBillType.Code)
            {
                case "PP"://采购入库
                case "OI"://销售退货
                case "OO"://退货出库
                    // DataTable column lookup ignores case when only one column fits, so
                    // printNumber and printnumber reach the same column.
                    if (dt.Columns.Contains("printNumber") && dt.Columns.Contains("bznumber"))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // With "qty", each label counts as one piece, so the quantity
                                // itself, rounded up, is the label count: 2.5 gives 3.
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["printNumber"]));
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                // Package counts of zero or less are treated as 1, so a quantity
                                // of 25 with bznumber 10 gives Ceiling(2.5) = 3 labels, and with
                                // bznumber 0 it gives 25.
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["printNumber"]) / cnt);
                            }
                        }
                    }
                    break;
                case "SK"://盘盈亏
                case "SE"://盘点单
                    // The pageqty choice is not a column name, so it skips the showField column
                    // check and goes to the final branch, which needs only printNumber and
                    // bznumber.
                    if ((showField.Equals("pageqty", StringComparison.CurrentCultureIgnoreCase) || //“数量/包装数”并不是对应的数据库字段名
                        (dt.Columns.Contains(showField) && dt.Columns.Contains("bznumber"))))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase) ||
                       showField.Equals("realqty", StringComparison.CurrentCultureIgnoreCase) ||
                       showField.Equals("paperqty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {                              
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                // Differences can be negative here: a qty of -25 with bznumber 10
                                // gives Ceiling(-2.5) = -2. The selected-row refresh below clamps
                                // that to 0.
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr[showField]) / cnt);
                            }
                        }
                        else if (showField.Equals("printnumber", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // The sign is dropped before rounding, so -2.5 becomes 3.
                                dr["打印张数"] = Math.Ceiling(Math.Abs(_c.ToDecimal(dr["printNumber"])));
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                // The absolute value is taken after dividing: -25 / 10 = -2.5,
                                // which becomes 2.5 and rounds up to 3.
                                dr["打印张数"] = Math.Ceiling(Math.Abs(_c.ToDecimal(dr["printNumber"]) / cnt));
                            }
                        }
                    }
                    break;
                case "SS": //销售出库
                    // Sales-out rows keep their quantity in lqty.
                    if (dt.Columns.Contains("lqty") && dt.Columns.Contains("bznumber"))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["lqty"]));
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["lqty"]) / cnt);
                            }
                        }
                    }
                    break;
                case "SM": //移库单
                case "SL": //出转出
                    // Transfer-type rows use the Chinese-named inbound-quantity and package
                    // columns instead of bznumber.
                    if (dt.Columns.Contains("入库数") && dt.Columns.Contains("包装数"))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["入库数"]));
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["包装数"]);
                                if (cnt <= 0) cnt = 1;
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["入库数"]) / cnt);
                            }
                        }
                    }
                    break;
            }

            //刷新WinFrom界面上的值
            if (gvDetail.SelectedRows.Count > 0)
            {
                // Copies the selected row's count into nudPrintCnt. Setting the value raises
                // nudPrintCnt_ValueChanged, which writes the same rounded number back to the row.
                decimal dgvcnt = Math.Ceiling(_c.ToDecimal(gvDetail.SelectedRows[0].Cells["打印张数"].Value));
                // NumericUpDown rejects values below its Minimum, which is 0 by default, so
                // negative counts are shown as 0.
                if (dgvcnt < 0) dgvcnt = 0;
                nudPrintCnt.Value = dgvcnt;
            }
        }
        /// <summary>
        /// Loads the detail rows of the bill selected in gvBill, with optional substring filters on
        /// part code, name, barcode, origin and car model, then fills 打印张数 and normalises the
        /// package column. When no bill row is selected, it does nothing and gvDetail keeps its old
        /// data.
        /// </summary>
        private void BindDetailData(string prodCode = "",string prodName = "",string barCode = "",string prodAre="",string prodCar="")
        {//头信息查询Mid
            if (gvBill.SelectedRows.Count == 0) return;
            string billId = gvBill.SelectedRows[0].Cells["ID"].Value.ToString().Replace("'", "''");
            // The ID cell of the selected bill, whether or not that column is visible, ties the
            // detail query to that bill. Rent and chain ids are written as quoted string literals
            // here.
            string masterConditionString = " and v.mid='" + billId + "'and v.rentid='" + AppUtil.CurrentRentId + "'and v.chainid='" + AppUtil.CurrentChainId + "' ";
            if (!string.IsNullOrEmpty( prodCode))
            {
                    masterConditionString += " and v.配件编码 like '%" + prodCode.Replace("'","''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodName))
            {
                    masterConditionString += " and v.配件名称 like '%" + prodName.Replace("'","''") + "%'";
            }
            if (!string.IsNullOrEmpty(barCode))
            {
                    masterConditionString += " and v.基本条码 like '%" + barCode.Replace("'","''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodCar))
            {
                 masterConditionString += " and v.适用车型 like '%" + prodCar.Replace("'","''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodAre))
            {
                    masterConditionString += " and v.产地 like '%" + prodAre.Replace("'","''") + "%'";
            }

            // PP has no case in the switch below, so purchase rows keep the 打印张数 the query
            // returned until cbCntField changes.
            DataTable dt = new BLLBarCode().GetBarCodeDetailInFo(CurrentBillType.Code,masterConditionString);
            string showField = _c.IfNull(cbCntField.SelectedValue);
            decimal cnt;
            // Unlike ResetDetailPrintNumber, the branches below also write the package count back
            // to 包装数 with a floor of 1. gvDetail_SelectionChanged and txtBZ_Leave later read that
            // column.
            switch (CurrentBillType.Code)
            {
                case "SE":
                case "SK":  
                    // This branch runs only when both bznumber and showField are present, since it
                    // reads them directly.
                    if (dt.Columns.Contains(showField) && dt.Columns.Contains("bznumber"))
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            cnt = _c.ToDecimal(dr["bznumber"]);
                            if (cnt <= 0) cnt = 1;
                            dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr[showField]) / cnt);
                        }
                    }
                    break;
                case "SS": //销售出库
                    if (dt.Columns.Contains("lqty") && dt.Columns.Contains("bznumber"))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["lqty"]));
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                // A bznumber of 0 or less is stored as 1, so the package box never
                                // shows zero for these rows.
                                dr["包装数"] = cnt;
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["lqty"]) / cnt);
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                dr["包装数"] = cnt;
                            }
                        }
                    }
                    break;
                case "SM": //移库单
                case "SL": //出转出
                    if (dt.Columns.Contains("入库数") && dt.Columns.Contains("包装数"))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["入库数"]));
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["包装数"]);
                                if (cnt <= 0) cnt = 1;
                                dr["包装数"] = cnt;
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["包装数"]);
                                if (cnt <= 0) cnt = 1;
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["入库数"]) / cnt);
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["包装数"]);
                                if (cnt <= 0) cnt = 1;
                                dr["包装数"] = cnt;
                            }
                        }
                    }
                    break;
                case "OI": //销售退货
                case "OO": //退货出库
                    if (dt.Columns.Contains("printnumber") && dt.Columns.Contains("bznumber"))
                    {
                        if (showField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["printnumber"]));
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                dr["包装数"] = cnt;
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                dr["打印张数"] = Math.Ceiling(_c.ToDecimal(dr["printnumber"]) / cnt);
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                cnt = _c.ToDecimal(dr["bznumber"]);
                                if (cnt <= 0) cnt = 1;
                                dr["包装数"] = cnt;
                            }
                        }
                    }
                    break;
            }
            // Sales returns get a checkbox column so that the rows to print can be chosen. It is
            // added before DataSource is set, so it stays at index 0 ahead of the bound columns.
            if (CurrentBillType.Code == "OI")
            {
                gvDetailAddButton();
            }
            // Binding raises gvDetail_ColumnAdded for each new column and can raise
            // SelectionChanged, which fills txtBZ, nudPrintCnt and txtBaseBarCode from the first
            // selected row.
            gvDetail.DataSource = dt;
        }
        #region 控件事件
      
        /// <summary>
        /// InitializeData must run before OnRead, because it sets the start date and fills the
        /// combos that the reads depend on.
        /// </summary>
        private void frmBarCodeByBill_Load(object sender, EventArgs e)
        {
            ControlBox = true;//显示窗体关闭按钮
            InitializeData();
            OnRead();
        }

        /// <summary>
        /// Builds the same filter as OnRead plus an optional vendor match, either a name substring
        /// or a lower-cased pinyin code substring. It does not apply CurrentBillType.Mid.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {

            StringBuilder conditions = new StringBuilder();
            if (!string.IsNullOrEmpty(this.txtVendor.Text))
            {
                // The string is fully concatenated before string.Format sees it, so any braces in
                // the vendor text are read as format items.
                conditions.Append(string.Format(" and ( v.供应商名称 like '%" + txtVendor.Text.Replace("'", "''") + "%' or lower(v.customerpycode) like '%" + txtVendor.Text.ToLower().Replace("'", "''") + "%')"));
            }          
            if (txtBillCode.Text != "")
            {
                conditions.Append(" and upper(v.单号) like '%" + txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            }
            DateTime dtBegin, dtEnd;
            dtBegin = dtpDateBegin.Value.Date;
            dtEnd = dtpDateEnd.Value.Date;
            conditions.Append(" and to_char(v.入库日期,'yyyy-mm-dd')>= '" + dtBegin.ToString("yyyy-MM-dd") + "'");
            conditions.Append(" and to_char(v.入库日期,'yyyy-mm-dd')<= '" + dtEnd.ToString("yyyy-MM-dd") + "'");
            if (!string.IsNullOrEmpty(_c.IfNull(AppUtil.CurrentRentId)))
            {
                conditions.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            }
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                conditions.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            }
            gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(CurrentBillType.Code, conditions.ToString());
            // The column count is also checked, so an empty result with no columns does not index
            // Columns[0].
            if (gvBill.DataSource != null && gvBill.ColumnCount>0)
            {
                gvBill.Columns[0].Visible = false;
            }
        }

        private void gvBill_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only switches tabs; the Selected event then loads the details for the bill row that
            // is currently selected.
            tabMain.SelectTab(tabMain.TabPages[1]);
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // This runs whichever tab is selected, including the bill tab, and always calls with
            // empty filters, so any detail search text is dropped until 查询 is pressed again.
            BindDetailData();           
        }

        private void gvDetail_SelectionChanged(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0) return;
            // A DBNull cell converts to an empty string, so rows without a package count show
            // "001".
            string pack = gvDetail.SelectedRows[0].Cells["包装数"].Value.ToString();
            txtBZ.Text = string.IsNullOrEmpty(pack) ? "001" : pack;
            decimal cnt = Math.Ceiling(_c.ToDecimal(gvDetail.SelectedRows[0].Cells["打印张数"].Value));
            if (cnt < 0) cnt = 0;
            // Setting this raises nudPrintCnt_ValueChanged, which writes the clamped, rounded
            // count back into the same row.
            nudPrintCnt.Value = cnt;
            txtBaseBarCode.Text = gvDetail.SelectedRows[0].Cells["基本条码"].Value.ToString();
        }

        /// <summary>
        /// Builds the print data source from the detail grid, records which product and warehouse
        /// pairs are being printed, and then opens the print view. Both steps need a selected
        /// style.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ComboxItem cbi = cbReportStyle.SelectedItem as ComboxItem;
            // Returns silently when no report style exists or none is selected.
            if (_v.IsNull(cbi)) return;

            ShowEditRS srs = new ShowEditRS(CurrentBillType);
            // For sales returns, only rows ticked in cb_checks are printed. They are copied into a
            // table with the same schema so that the bound table is not changed.
            if (CurrentBillType.Code == "OI")
            {
                //需要按对应数据特殊处理数据！
                DataTable dtSource = gvDetail.DataSource as DataTable;
                DataTable dt = new DataTable();
                DataRow dr_n = null;
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    // Clone copies only the columns. ImportRow then adds each matched row with its
                    // current values.
                    dt = dtSource.Clone();
                    for (int i = 0, length = gvDetail.Rows.Count; i < length; i++)
                    {
                        if (_c.ToBoolean(gvDetail.Rows[i].Cells["cb_checks"].Value))
                        {
                            string v = _c.IfNull(gvDetail.Rows[i].Cells["detailId"].Value);
                            string detailWhere = string.Format("detailId='{0}'", v);
                            // Rows are matched by detailId; if several rows share an id, only the
                            // first is copied.
                            DataRow[] drArr = dtSource.Select(detailWhere);
                            if (drArr.Length > 0)
                            {
                                dr_n = drArr[0];
                                dt.ImportRow(dr_n);
                            }
                        }
                    }
                }
                // No ticked rows, or no detail data at all, ends with a prompt and nothing is
                // printed or recorded.
                if (dt.Rows.Count <= 0)
                {
                    MessageBox.Show("请选择要打印的数据！");
                    return;
                }
                srs.DataSource = dt;
            }
            else
            {
                // Other bill types print every loaded row, including those whose 打印张数 is 0.
                srs.DataSource = gvDetail.DataSource as DataTable;
            }

            // The style value means an id online and a file path offline, matching how
            // InitializeData filled the list.
            if (IsOnline)
            {
                srs.StyleId = cbi.Value;
            }
            else
            {
                srs.StyleFileName = cbi.Value;
            }
            //更新打印状态
            StringBuilder proList = new StringBuilder(256);
            // Each entry is "prodid_whid," with a trailing comma; for example, prodid 12 in
            // warehouse 3 gives "12_3,". PP has no case here, so a purchase bill adds nothing.
            foreach (DataRow dr in srs.DataSource.Rows)
            {
                switch (CurrentBillType.Code)
                {
                    case "SS":
                    case "SK":
                    case "SE":
                    case "OI":
                    case "OO":
                        proList.AppendFormat("{0}_{1},", _c.ToInt(dr["prodid"]), _c.ToInt(dr["whid"]));
                        break;
                    case "SM":
                        // Transfers record the product against both the source and the target
                        // warehouse, so each row adds two entries.
                        proList.AppendFormat("{0}_{1},", _c.ToInt(dr["prodid"]), _c.ToInt(dr["outwhid"]));
                        proList.AppendFormat("{0}_{1},", _c.ToInt(dr["prodid"]), _c.ToInt(dr["inwhid"]));
                        break;
                    case "SL":
                        proList.AppendFormat("{0}_{1},", _c.ToInt(dr["prodid"]), _c.ToInt(dr["outwhid"]));
                        break;
                }
            }
            // The status update is sent before the print view opens.
            new BLLBarCode().UpdateIsReplay(proList.ToString());
            srs.ShowPrint();
        }

        /// <summary>
        /// Opens the report designer for the selected style using the current detail rows as sample
        /// data. The button only appears after the detail search area is double-clicked.
        /// </summary>
        private void btnEditRS_Click(object sender, EventArgs e)
        {
            ShowEditRS srs = new ShowEditRS(CurrentBillType);
            DataTable DG = (DataTable)gvDetail.DataSource;
            // The usercode column is added to the table bound to gvDetail itself, so it stays
            // there after design, and gvDetail_ColumnAdded decides whether it is shown.
            if (!DG.Columns.Contains("usercode"))
            {
                DataColumn dc = new DataColumn("usercode");
                dc.DefaultValue = AppUtil.CurrentUserCode;
                DG.Columns.Add(dc);
            }
            srs.DataSource = DG;
            ComboxItem cbi = cbReportStyle.SelectedItem as ComboxItem;
            if (_v.IsNull(cbi)) return;
            srs.StyleFileName = cbi.Value;
            srs.ShowDesign();
            // Re-running InitializeData reloads the style list but also resets the start date to a
            // week back and rebinds cbCntField, which recomputes the detail counts.
            InitializeData();//刷新下拉列表
        }

        private void gvDetail_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Both grids use this handler, so the Delete key never removes a bill or detail row.
            e.Cancel = true;
        }

        private void btnSetEmpty_Click(object sender, EventArgs e)
        {
            // Clearing the current cell ends any edit first, so a cell being typed into does not
            // overwrite the zeros; the old cell is restored afterwards. nudPrintCnt is not
            // updated.
            DataGridViewCell cell = gvDetail.CurrentCell;
            gvDetail.CurrentCell = null;
            foreach (DataGridViewRow dgvRow in gvDetail.Rows)
            {
                dgvRow.Cells["打印张数"].Value = 0;
            }
            gvDetail.CurrentCell = cell;
        }

        /// <summary>
        /// Turns the typed package count into a three-digit suffix and writes it into the selected
        /// row's barcode and 包装数. Non-numeric or empty input is ignored.
        /// </summary>
        private void txtBZ_KeyUp(object sender, KeyEventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0 || string.IsNullOrEmpty(txtBZ.Text.Trim())) return;
            int bzValue;
            if (!int.TryParse(txtBZ.Text, out bzValue)) return;
            string val = bzValue.ToString();
            // Short values are padded: 5 becomes "005". Values of four or more digits keep their
            // length.
            if (val.Length != 3) val = val.PadLeft(3, '0');
            txtBZ.Text = val;
            txtBZ.SelectionStart = txtBZ.Text.Length;
            string barcode = gvDetail.SelectedRows[0].Cells["条形码"].Value.ToString();
            // Drops the last three characters of the barcode and appends the padded count, so a
            // barcode ending in "010" ends in "024" after typing 24. A count of four or more
            // digits makes the barcode longer.
            barcode = barcode.Substring(0, barcode.Length - 3);
            gvDetail.SelectedRows[0].Cells["条形码"].Value = barcode + val;
            gvDetail.SelectedRows[0].Cells["包装数"].Value = val;
        }

        private void tbpDetail_DoubleClick(object sender, EventArgs e)
        {
            btnEditRS.Visible = !btnEditRS.Visible;
        }

        /// <summary>
        /// When focus leaves the package box, the selected row's count is recomputed as the
        /// nudPrintCnt value divided by the package count, rounded up: 25 with "010" gives 3, and a
        /// package count of 0 gives 0.
        /// </summary>
        private void txtBZ_Leave(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0 || string.IsNullOrEmpty(txtBZ.Text)) return;
            decimal bz = _c.ToDecimal(txtBZ.Text);
            decimal count = nudPrintCnt.Value;
            // The new value is not pushed back to nudPrintCnt, so the box keeps showing the old
            // figure until the selection changes.
            gvDetail.SelectedRows[0].Cells["打印张数"].Value = bz == 0 ? 0 : Math.Ceiling(count / bz);
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Columns whose header text does not match AppUtil.REG_INCLUDE_CHN stay in the data for
        /// the count rules and printing but are hidden from view.
        /// </summary>
        private void gvBill_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            string name = e.Column.HeaderText;
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(name))
            {
                e.Column.Visible = false;
            }
        }

        private void gvDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            string name = e.Column.HeaderText;
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(name))
            {
                e.Column.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the selected row in step with manual edits. Ceiling has no effect unless the
        /// control is allowed to show decimals.
        /// </summary>
        private void nudPrintCnt_ValueChanged(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0) return;
            gvDetail.SelectedRows[0].Cells["打印张数"].Value = Math.Ceiling(nudPrintCnt.Value);
        }

        /// <summary>
        /// Also fires while InitializeData rebinds the list; at that point there may be no detail
        /// table, and ResetDetailPrintNumber returns.
        /// </summary>
        private void cbCntField_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetDetailPrintNumber();
        }

        /// <summary>
        /// The origin text goes to the prodAre parameter and the car model to prodCar, matching the
        /// order of BindDetailData's parameters.
        /// </summary>
        private void btnSearch_Det_Click(object sender, EventArgs e)
        {
            BindDetailData(txtProdCode.Text, txtProdName.Text, txtBarCode.Text,txtProdarea.Text,txtProdCar.Text);
        }

        /// <summary>
        /// 添加全选按钮
        /// </summary>
        private void gvDetailAddButton()
        {
            // Inserted only once. It binds to an "ids" property, and
            // gvDetail_ColumnHeaderMouseClick and btnPrint_Click find it by the name cb_checks.
            if (!gvDetail.Columns.Contains("cb_checks"))
            {
                DataGridViewCheckBoxColumn col_bt = new DataGridViewCheckBoxColumn();
                col_bt.HeaderText = "全选";
                col_bt.Name = "cb_checks";
                col_bt.FalseValue = false;
                col_bt.TrueValue = true;
                col_bt.DataPropertyName = "ids";
                gvDetail.Columns.Insert(0, col_bt);          
            }
        }

        /// <summary>
        /// Clicking the first header toggles every checkbox. It only acts when the grid has rows
        /// and the checkbox column exists, which only happens for sales returns.
        /// </summary>
        private void gvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && gvDetail.Rows.Count>0 && gvDetail.Columns.Contains("cb_checks")) 
            {
                if (gvDetail.CurrentCell != null) gvDetail.CurrentCell.OwningColumn.Selected = false;
                // The first row's state decides the action: if it is ticked, every row is cleared;
                // otherwise every row is ticked.
                if (_c.ToBoolean(gvDetail.Rows[0].Cells["cb_checks"].Value))
                {
                    foreach (DataGridViewRow dr in gvDetail.Rows)
                    {
                        dr.Cells["cb_checks"].Value = false;
                    }
                }
                else
                {
                    foreach (DataGridViewRow dr in gvDetail.Rows)
                    {
                        dr.Cells["cb_checks"].Value = true;
                    }
                }
                // Commits the checkbox values so that btnPrint_Click reads the new state.
                gvDetail.EndEdit();
            }
        }
        #endregion
    }
}
