/*
 * Shows the headers and detail rows of one bill type and prints bar-code labels for checked detail
 * rows through ShowEditRS. The Load handler configures controls from CurrentBillType.Code and, for
 * PP and PO, fills the header grid. Selecting a tab, or double-clicking a header row, goes through
 * BindDetailData, which queries details for the selected header (or every checked header when
 * IsMergePrint is 1) and works out the 打印张数 column. Printing writes the print counts back through
 * BLLBarCode first, rebinds the detail grid with its sort order kept, and only then opens the
 * print preview. cbType.Tag and IsMergePrint are form state shared between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using XFrame.Json;
using XFrame.Util;
using XFrame.Win.Forms;

using XFrame;

namespace BarCode
{
    /// <summary>
    /// 通用按表头类型扫码打印
    /// </summary>
    public partial class frmBarCodeByPP : BaseForm
    {
        #region 构造初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmBarCodeByPP()
        {
            // Controls are only created here; data and combo lists are filled in the Load handler,
            // once CurrentBillType and IsOnline have been set.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeData()
        {
            // Fills the combos and the style list for the current bill type. The Load handler
            // calls it, and btnEditRS_Click calls it again so a style saved in the designer shows
            // up in cbReportStyle.
            lblBillName.Text = CurrentBillType.Title;
            //打印状态
            cbIsPrint.DisplayMember = "Text";
            cbIsPrint.ValueMember = "Value";
            // The values "-1", "0" and "1" are read in BindDetailData: -1 adds no printed-state
            // filter, 0 keeps rows with 已打印数=0, and 1 keeps rows with 已打印数>0.
            cbIsPrint.DataSource = new List<ComboxItem>
            {
                new ComboxItem("全部","-1"),
                new ComboxItem("未打印","0"),
                new ComboxItem("已打印","1")
            };
            // Codes other than PP, PO, SK and SE leave cbCntField hidden and cbType without items,
            // so the count and type choices drop out of the later calculations.
            switch (CurrentBillType.Code)
            {
                case "PP":
                    //批发出库
                    txtVendor.Visible = true;
                    lblVendor.Visible = true;
                    cbCntField.Visible = true;
                    cbCntField.DisplayMember = "Text";
                    cbCntField.ValueMember = "Value";
                    cbCntField.DataSource = new List<ComboxItem>{
                        new ComboxItem("数量/包装数","pageqty"),
                        new ComboxItem("数量","qty")
                    };
                    // Shifts the header search button to x 839 in the PP and PO layouts, which
                    // also show the vendor box.
                    btnSearch.Location = new System.Drawing.Point(839, btnSearch.Location.Y);

                    // The value chosen here decides which query type BindDetailData passes to
                    // GetBarCodeDetailInFo: "PPYC" is sent as is, and anything else falls back to
                    // CurrentBillType.Code.
                    cbType.DisplayMember = "Text";
                    cbType.ValueMember = "Value";
                    cbType.DataSource = new List<ComboxItem>{
                        new ComboxItem("条形码","PP"),
                        new ComboxItem("批次码","PPYC")
                    };
                    break;
                case "PO":
                    //批发订单
                    txtVendor.Visible = true;
                    lblVendor.Visible = true;

                    cbCntField.Visible = true;
                    cbCntField.DisplayMember = "Text";
                    cbCntField.ValueMember = "Value";
                    cbCntField.DataSource = new List<ComboxItem>{
                        new ComboxItem("数量/包装数","pageqty"),
                        new ComboxItem("数量","qty")
                    };

                    btnSearch.Location = new System.Drawing.Point(839, btnSearch.Location.Y);

                    cbType.DisplayMember = "Text";
                    cbType.ValueMember = "Value";
                    cbType.DataSource = new List<ComboxItem>{
                        new ComboxItem("条形码","PP"),
                        new ComboxItem("批次码","PPYC")
                    };
                    break;
                // SK and SE only offer a count column. Its Value must name a column of the detail
                // table, because ResetDetailPrintNumber and BindDetailData read row[pntField]
                // directly.
                case "SK":
                case "SE":
                    //通用K3盘点
                    cbCntField.Visible = true;
                    cbCntField.DisplayMember = "Text";
                    cbCntField.ValueMember = "Value";
                    cbCntField.DataSource = new List<ComboxItem>{
                        new ComboxItem("盈亏数","qty"),
                        new ComboxItem("实盘数","realqty"),
                        new ComboxItem("账面数","paperqty")
                    };
                    break;
            }

            // The style list is cleared before it is refilled, so a second call from
            // btnEditRS_Click does not leave duplicate entries.
            this.cbReportStyle.Items.Clear();
            // The header search starts as a seven-day window that ends today; dtpDateEnd keeps its
            // own default.
            dtpDateBegin.Value = DateTime.Now.Date.AddDays(-7);
            // Online, each item's Value is a report id that the print paths pass as StyleId.
            // Offline, it is a file's full path that they pass as StyleFileName.
            if (this.IsOnline)
            {
                DataTable dtReport = new BLLBarCode().GetReportStyle(CurrentBillType.Code);
                foreach (DataRow rw in dtReport.Rows)
                {
                    cbReportStyle.Items.Add(new ComboxItem()
                    {
                        Text = _c.ToString(rw["reportname"]),
                        Value = _c.ToString(rw["id"])
                    });
                }
            }
            else
            {
                // Offline styles are the files that AppUtil.GetPrintStyles returns for this bill
                // type, shown by file name.
                List<FileInfo> reports = AppUtil.GetPrintStyles(CurrentBillType);
                foreach (FileInfo fi in reports)
                {
                    cbReportStyle.Items.Add(new ComboxItem()
                    {
                        Text = fi.Name,
                        Value = fi.FullName
                    });
                }
            }

            // The first style is preselected. With no styles, both print paths return at their
            // null check and print nothing.
            if (cbReportStyle.Items.Count > 0)
            {
                cbReportStyle.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 读取表头明细
        /// </summary>
        private void OnRead()
        {
            // Builds the header query filter for the Load path. Unlike btnSearch_Click, it adds no
            // vendor filter but does restrict to CurrentBillType.Mid when that is set.
            StringBuilder sbWhere = new StringBuilder();
            //查询条件
            if (this.txtBillCode.Text != "")
            {
                //单据号
                sbWhere.Append(" and upper(v.单号) like '%" + this.txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            }
            //入库日期
            DateTime _dtpBDate = dtpDateBegin.Value;
            DateTime dtpBDate = _dtpBDate.Date; //开始时间
            DateTime _dteEDate = dtpDateEnd.Value;
            DateTime dteEDate = _dteEDate.Date;  //结束时间

            // PO filters on 单据日期 and every other code filters on 入库日期. Both ends are compared as
            // zero-padded yyyy-mm-dd text, which sorts in date order, so the range includes both
            // days.
            if (CurrentBillType.Code == "PO")
            {
                sbWhere.Append(" and to_char(v.单据日期,'yyyy-mm-dd')>= '" + dtpBDate.ToString("yyyy-MM-dd") + "'");
                sbWhere.Append(" and to_char(v.单据日期,'yyyy-mm-dd')<= '" + dteEDate.ToString("yyyy-MM-dd") + "'");
            }
            else
            {
                sbWhere.Append(" and to_char(v.入库日期,'yyyy-mm-dd')>= '" + dtpBDate.ToString("yyyy-MM-dd") + "'");
                sbWhere.Append(" and to_char(v.入库日期,'yyyy-mm-dd')<= '" + dteEDate.ToString("yyyy-MM-dd") + "'");
            }
            //连锁企业

            if (!string.IsNullOrEmpty(_c.IfNull(AppUtil.CurrentRentId)))
            {
                sbWhere.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            }
            //连锁编码
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                sbWhere.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            }
            // A non-empty Mid narrows the header list to that one bill id.
            if (!string.IsNullOrEmpty(CurrentBillType.Mid))
            {
                sbWhere.Append(" and v.id=" + CurrentBillType.Mid);
            }
            //绑定表头数据
            gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(CurrentBillType.Code, sbWhere.ToString());
        }


        /// <summary>
        /// 重新打印数量
        /// </summary>
        private void ResetDetailPrintNumber()
        {
            // Recomputes 打印张数 on the table already bound after cbCntField changes, without
            // querying again. It returns quietly when nothing is bound yet.
            DataTable dtDetail = gvDetail.DataSource as DataTable;
            if (dtDetail == null)
            {
                return;
            }
            // pntField is "pageqty" or "qty" for PP and PO, and a count column name for SK and SE.
            string pntField = _c.IfNull(cbCntField.SelectedValue);
            decimal bznumber;
            switch (CurrentBillType.Code)
            {
                case "PP":
                case "PO":
                    // If either source column is missing, the table is left unchanged.
                    if (!dtDetail.Columns.Contains("printNumber") || !dtDetail.Columns.Contains("bznumber"))
                    {
                        break;
                    }
                    // In "qty" mode the quantity itself is the sheet count, rounded up.
                    // Batch-controlled rows (isbatchcontrol_ 1) use printNumberBatch and the
                    // others use printNumber.
                    if (pntField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (DataRow row in dtDetail.Rows)
                        {
                            var isbatchcontrol_ = _c.ToInt(row["isbatchcontrol_"]);
                            if (isbatchcontrol_.Equals(1))
                                row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumberBatch"]));
                            else
                                row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumber"]));
                        }
                        break;
                    }
                    // In "pageqty" mode, sheets = ceiling(quantity / bznumber). Example:
                    // printNumber 25 with bznumber 10 gives ceiling(2.5) = 3 sheets.
                    foreach (DataRow row in dtDetail.Rows)
                    {
                        bznumber = _c.ToDecimal(row["bznumber"]);
                        // A package count of zero or below is treated as 1, so the division stays
                        // defined. A quantity of 25 with bznumber 0 therefore gives 25 sheets.
                        if (bznumber <= 0)
                        {
                            bznumber = 1; //包装数为0不计算
                        }
                        if (_c.ToInt(row["isbatchcontrol_"]).Equals(1))
                            row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumberBatch"]) / bznumber);
                        else
                            row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumber"]) / bznumber);
                    }
                    break;
                case "SE":
                case "SK":
                    // For SK and SE the chosen count column is divided by bznumber.
                    // Batch-controlled rows are skipped and keep their current 打印张数.
                    if (!dtDetail.Columns.Contains(pntField) || !dtDetail.Columns.Contains("bznumber"))
                    {
                        break;
                    }
                    foreach (DataRow row in dtDetail.Rows)
                    {
                        bznumber = _c.ToDecimal(row["bznumber"]);
                        if (bznumber <= 0)
                        {
                            bznumber = 1; //包装数为0不计算
                        }
                        // Example: realqty 7 with bznumber 3 gives ceiling(2.33) = 3.
                        if (!_c.ToInt(row["isbatchcontrol_"]).Equals(1))
                            row["打印张数"] = Math.Ceiling(_c.ToDecimal(row[pntField]) / bznumber);
                    }
                    break;
            }
            //根据当前行 更改 明细打印数
            if (gvDetail.SelectedRows.Count > 0)
            {
                // Pushes the selected row's new count into nudPrintCnt. A negative count is raised
                // to 0 because the control's Minimum is left at its default of 0.
                decimal dec = Math.Ceiling(_c.ToDecimal(gvDetail.SelectedRows[0].Cells["打印张数"].Value));
                if (dec < 0)
                {
                    dec = 0;
                }
                nudPrintCnt.Value = dec;
            }
            //强制刷新
            DataGridViewCell old = this.gvDetail.CurrentCell;
            // Setting CurrentCell to null and back moves the current cell, so the grid redraws the
            // changed values.
            this.gvDetail.CurrentCell = null;
            this.gvDetail.CurrentCell = old;

        }

        /// <summary>
        /// 绑定明细数据
        /// </summary>
        private void BindDetailData(string prodCode = "", string prodName = "", string barCode = "", string prodAre = "", string prodCar = "", bool isSort = false)
        {
            // Nothing is loaded until a header row is selected; the header ID is read from that
            // row.
            if (gvBill.SelectedRows.Count == 0)
            {
                return;
            }

            // Collects the ids of checked header rows. They are used only when merge printing is
            // on.
            List<int> lids = GetMids();
            string mid = gvBill.SelectedRows[0].Cells["ID"].Value.ToString();
            // Stores the type that this load used, so btnPrint_Click filters by batch code only
            // when the rows on screen were loaded as PPYC, even if cbType has changed since.
            cbType.Tag = cbType.SelectedValue;
            // Merge mode queries the details of every checked header with "in (...)".
            // btnMergePrint_Click sets this mode only after making sure at least one header is
            // checked.
            if (IsMergePrint == 1)
            {
                mid = "and v.mid in(" + string.Join(",", lids.ToArray()) + ")";
            }
            else
            {
                mid = " and v.mid=" + mid;
            }
            // Every detail query is limited to the current rent and chain ids.
            string sqlWhr = mid + "and v.rentid='" + AppUtil.CurrentRentId + "'" + "and v.chainid='" + AppUtil.CurrentChainId + "' "; //商户和连锁限制

            #region 查询条件
            if (!string.IsNullOrEmpty(prodCode))
            {
                sqlWhr += " and v.配件编码 like '%" + prodCode.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodName))
            {
                sqlWhr += " and v.配件名称 like '%" + prodName.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(barCode))
            {
                sqlWhr += " and v.基本条码 like '%" + barCode.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodCar))
            {
                sqlWhr += " and v.适用车型 like '%" + prodCar.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodAre))
            {
                sqlWhr += " and v.产地 like '%" + prodAre.Replace("'", "''") + "%'";
            }
            // A printed-state value below 0 ("全部") adds no condition.
            if (_c.ToInt(cbIsPrint.SelectedValue) >= 0)
            {
                sqlWhr += cbIsPrint.SelectedValue.ToString() == "0" ? " and v.已打印数=0 " : " and v.已打印数>0 ";
            }
            // The warehouse filter applies only to PP and PO, the codes for which the Load handler
            // fills comboBox1. It is added only when the selected value is above 0.
            if (_c.ToInt(comboBox1.SelectedValue) > 0)//仓库相关
            {
                if (CurrentBillType.Code == "PP" || CurrentBillType.Code == "PO")
                {
                    sqlWhr += " and v.whid=" + comboBox1.SelectedValue;
                }
            }
            #endregion
            string type = string.Empty;
            if (_c.IfNull(cbType.SelectedValue) == "PPYC")
            {
                type = "PPYC";
            }
            else
            {
                type = CurrentBillType.Code;
            }
            // Rows come back from GetBarCodeDetailInFo. The sheet-count rules below are the same
            // as in ResetDetailPrintNumber, so a change to one should be made to both.
            DataTable dtDetail = new BLLBarCode().GetBarCodeDetailInFo(type, sqlWhr);
            //自动计算出打印张数
            var pntField = _c.IfNull(cbCntField.SelectedValue);
            decimal bznumber;
            switch (CurrentBillType.Code)
            {
                case "PP":
                case "PO":
                    if (!dtDetail.Columns.Contains("printNumber") || !dtDetail.Columns.Contains("bznumber"))
                    {
                        break;
                    }
                    if (pntField.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (DataRow row in dtDetail.Rows)
                        {
                            var isbatchcontrol_ = _c.ToInt(row["isbatchcontrol_"]);
                            if (isbatchcontrol_.Equals(1))
                                row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumberBatch"]));
                            else
                                row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumber"]));
                        }
                        break;
                    }
                    foreach (DataRow row in dtDetail.Rows)
                    {
                        bznumber = _c.ToDecimal(row["bznumber"]);
                        if (bznumber <= 0)
                        {
                            bznumber = 1; //包装数为0不计算
                        }
                        if (_c.ToInt(row["isbatchcontrol_"]).Equals(1))
                            row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumberBatch"]) / bznumber);
                        else
                            row["打印张数"] = Math.Ceiling(_c.ToDecimal(row["printNumber"]) / bznumber);
                    }
                    break;
                case "SE":
                case "SK":
                    if (!dtDetail.Columns.Contains(pntField) || !dtDetail.Columns.Contains("bznumber"))
                    {
                        break;
                    }
                    foreach (DataRow row in dtDetail.Rows)
                    {
                        bznumber = _c.ToDecimal(row["bznumber"]);
                        if (bznumber <= 0)
                        {
                            bznumber = 1; //包装数为0不计算
                        }
                        if (!_c.ToInt(row["isbatchcontrol_"]).Equals(1))
                            row["打印张数"] = Math.Ceiling(_c.ToDecimal(row[pntField]) / bznumber);
                    }
                    break;

            }
            // Sort column and direction are read before the new table is bound. This lets a rebind
            // after printing (isSort true) put the rows back in the order the user had.
            var sortOrder = this.gvDetail.SortOrder;
            var sortCol = gvDetail.SortedColumn;
            gvDetail.DataSource = dtDetail;
            // The old column is found again by name in the new table. The rows are re-sorted only
            // when a column was sorted before.
            if (isSort && sortCol != null)
            {
                if (sortOrder.ToString() == "Ascending")
                    gvDetail.Sort(gvDetail.Columns[sortCol.Name], ListSortDirection.Ascending);
                else
                    gvDetail.Sort(gvDetail.Columns[sortCol.Name], ListSortDirection.Descending);
            }
            //添加全选按钮
            this.gvDetailAddButton();
        }

        /// <summary>
        /// 获取ids
        /// </summary>
        /// <returns></returns>
        private List<int> GetMids()
        {
            // Returns the id of every header row whose cb_check cell is true. The list is empty
            // when gvBill has no bound DataTable or no rows.
            List<int> lids = new List<int>();
            DataTable basedata = gvBill.DataSource as DataTable;
            if (basedata != null && basedata.Rows.Count > 0)
            {
                // Walks the grid rows rather than the DataTable, because the checkbox values live
                // in the cb_check column.
                for (int j = 0; j < gvBill.Rows.Count; j++)
                {
                    if (_c.ToBoolean(gvBill.Rows[j].Cells["cb_check"].Value))
                    {
                        lids.Add(_c.ToInt(gvBill.Rows[j].Cells["id"].Value));
                    }
                }
            }

            return lids;
        }

        /// <summary>
        ///  批量打印
        /// </summary>
        private void gvDetailAddButton()
        {
            // The Contains check means repeated rebinds never insert a second "cb_checks" column.
            // The column sits at index 0, which gvDetail_ColumnHeaderMouseClick relies on for
            // select-all.
            if (!this.gvDetail.Columns.Contains("cb_checks"))
            {
                var chkcolumn = new DataGridViewCheckBoxColumn();
                chkcolumn.HeaderText = "全选";
                chkcolumn.Name = "cb_checks";
                chkcolumn.FalseValue = false;
                chkcolumn.TrueValue = true;
                // DataPropertyName "ids" binds the checkbox to an "ids" column if the bound table
                // has one.
                chkcolumn.DataPropertyName = "ids";
                this.gvDetail.Columns.Insert(0, chkcolumn);
            }


        }

        /// <summary>
        /// 添加Check控件列
        /// </summary>
        private void AddCheckBoxColumn()
        {
            //new一个列  
            var chkcolumn = new DataGridViewCheckBoxColumn();
            // Header checkbox column named "cb_check". GetMids reads it to choose the bills for
            // merge printing.
            chkcolumn.HeaderText = "选择";//要在checkbox里显示的文字  
            chkcolumn.Name = "cb_check";
            chkcolumn.FalseValue = false;
            chkcolumn.TrueValue = true;
            chkcolumn.DataPropertyName = "ids";
            //加入到grid里  
            this.gvBill.Columns.Insert(0, chkcolumn);
        }
        #endregion

        #region Form Event
        /// <summary>
        /// 初始加载
        /// </summary>
        private void frmBarCodeByBill_Load(object sender, EventArgs e)
        {
            this.ControlBox = true;
            InitializeData();

            // Only PP and PO load the warehouse list and the header grid here. Other codes hide
            // the warehouse filter, and their header grid stays empty until the search button is
            // used.
            if (CurrentBillType.Code == "PP" || CurrentBillType.Code == "PO")
            {
                DataTable dtStore = new BLLBarCode().GetStore();
                // A blank row at index 0 gives a no-warehouse choice. tabControl1_Selected resets
                // comboBox1 to it each time a tab is selected.
                DataRow dr = dtStore.NewRow();
                dtStore.Rows.InsertAt(dr, 0);
                comboBox1.DisplayMember = "Name";
                comboBox1.ValueMember = "Id";
                comboBox1.DataSource = dtStore;
                if (CurrentBillType.Code == "PO")
                {
                    lblDateFrom.Text = "订货日期 从";
                }

                // The checkbox column is inserted before the first header bind, so GetMids finds
                // "cb_check" on every row.
                AddCheckBoxColumn();
                OnRead();
            }
            else
            {
                label5.Visible = false;
                comboBox1.Visible = false;
            }

        }
        #endregion


        #region Tab Event

        /// <summary>
        /// 表头查询事件
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Builds the header filter for a manual search. It adds the vendor filter but not the
            // CurrentBillType.Mid restriction that OnRead applies.
            StringBuilder sbWhere = new StringBuilder();
            // The vendor text is matched against the supplier name, and in lower case against
            // customerpycode, as a substring.
            if (!string.IsNullOrEmpty(txtVendor.Text))
            {
                //带入供应商
                sbWhere.Append(string.Format(" and ( v.供应商名称 like '%" + txtVendor.Text.Replace("'", "''") + "%' or lower(v.customerpycode) like '%" + txtVendor.Text.ToLower().Replace("'", "''") + "%')"));
            }
            if (this.txtBillCode.Text != "")
            {
                //单据号
                sbWhere.Append(" and upper(v.单号) like '%" + this.txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            }
            //入库日期
            DateTime _dtpBDate = dtpDateBegin.Value;
            DateTime dtpBDate = _dtpBDate.Date; //开始时间

            DateTime _dteEDate = dtpDateEnd.Value;
            DateTime dteEDate = _dteEDate.Date;  //结束时间

            // Same date handling as OnRead: 单据日期 for PO and 入库日期 otherwise, with both days
            // included.
            if (CurrentBillType.Code == "PO")
            {
                sbWhere.Append(" and to_char(v.单据日期,'yyyy-mm-dd')>= '" + dtpBDate.ToString("yyyy-MM-dd") + "'");
                sbWhere.Append(" and to_char(v.单据日期,'yyyy-mm-dd')<= '" + dteEDate.ToString("yyyy-MM-dd") + "'");
            }
            else
            {
                sbWhere.Append(" and to_char(v.入库日期,'yyyy-mm-dd')>= '" + dtpBDate.ToString("yyyy-MM-dd") + "'");
                sbWhere.Append(" and to_char(v.入库日期,'yyyy-mm-dd')<= '" + dteEDate.ToString("yyyy-MM-dd") + "'");
            } 
            //连锁企业
            if (!string.IsNullOrEmpty(_c.IfNull(AppUtil.CurrentRentId)))
            {
                sbWhere.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            }
            //连锁编码
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                sbWhere.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            }
            //绑定表头数据
            gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(CurrentBillType.Code, sbWhere.ToString());
        }

        /// <summary>
        /// 表头双击事件
        /// </summary>
        private void gvBill_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click opens the details of the single selected header, so merge mode is
            // switched off before the tab change calls BindDetailData.
            IsMergePrint = 0;
            tabMain.SelectTab(tabMain.TabPages[1]);
        }

        /// <summary>
        /// 表头和表体切换
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Returning to the header tab clears merge mode. The detail query still runs on every
            // tab selection, including this one.
            if (e.TabPageIndex == 0)
            {
                IsMergePrint = 0;
            }
            // Filters are reset to "全部" and the blank warehouse before each reload, so the tab's
            // first load shows every row of the bill.
            cbIsPrint.SelectedIndex = 0;
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }

            //初始加载
            BindDetailData();

        }
        /// <summary>
        /// 表体选择方法
        /// </summary>
        private void gvDetail_SelectionChanged(object sender, EventArgs e)
        {
            // Copies the selected detail row into the edit controls. Setting nudPrintCnt raises
            // its ValueChanged handler, which writes the rounded value back into the same row.
            if (gvDetail.SelectedRows.Count > 0)
            {
                var _bzNumber = gvDetail.SelectedRows[0].Cells["包装数"].Value.ToString();
                // An empty package count shows as "001", the three-digit form that txtBZ_KeyUp
                // produces.
                txtBZ.Text = string.IsNullOrEmpty(_bzNumber) ? "001" : _bzNumber;
                //声明条码和包装数
                decimal dec = Math.Ceiling(_c.ToDecimal(gvDetail.SelectedRows[0].Cells["打印张数"].Value));
                // Negative counts become 0, since nudPrintCnt does not accept values below its
                // Minimum of 0.
                if (dec < 0)
                {
                    dec = 0;
                }
                nudPrintCnt.Value = dec;
                //声明基本条码
                txtBaseBarCode.Text = gvDetail.SelectedRows[0].Cells["基本条码"].Value.ToString();
            }
        }

        /// <summary>
        /// 打印按钮
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            //查询打印样式
            ComboxItem cbi = cbReportStyle.SelectedItem as ComboxItem;
            // With no print style chosen, the method returns before any counts are updated.
            if (_v.IsNull(cbi))
            {
                return;
            }

            var sre = new ShowEditRS(CurrentBillType);
            DataTable dtDetail = gvDetail.DataSource as DataTable;
            DataTable batchDtail = new DataTable();
            // row is only a holder here; each checked row gets its own match from dtDetail below.
            DataRow row = dtDetail == null ? null : dtDetail.NewRow();

            #region 拼接打印数据源
            if (dtDetail != null && dtDetail.Rows.Count > 0)
            {
                // batchDtail gets the same columns as dtDetail and receives imported copies of the
                // checked rows. The print source therefore does not change when the grid is
                // rebound after the counts are updated.
                batchDtail = dtDetail.Clone();
                //循环获取选中的数据
                for (int i = 0; i < gvDetail.Rows.Count; i++)
                {
                    // Only rows whose "cb_checks" box is ticked are printed.
                    if (!_c.ToBoolean(gvDetail.Rows[i].Cells["cb_checks"].Value))
                    {
                        continue;
                    }
                    var detailId = _c.IfNull(gvDetail.Rows[i].Cells["detailId"].Value);
                    string filter = $"detailId='{detailId}'";
                    // When the details were loaded as PPYC, several rows can share a detailId. The
                    // batch code, when there is one, narrows the match.
                    if (_c.IfNull(cbType.Tag) == "PPYC")
                    {
                        var batchCode = _c.IfNull(gvDetail.Rows[i].Cells["batchcode"].Value);
                        if (!string.IsNullOrWhiteSpace(batchCode))
                        {
                            filter += $" and batchcode='{batchCode}'";
                        }
                    }
                    // The first match is the default. If the grid row has a rowflagid, the last
                    // match carrying the same rowflagid is used instead.
                    var selectRows = dtDetail.Select(filter);
                    if (selectRows.Length > 0)
                    {
                        row = selectRows[0];
                        var rowflagid = _c.ToString(gvDetail.Rows[i].Cells["rowflagid"].Value);
                        if (!string.IsNullOrEmpty(rowflagid))
                        {
                            for (int j = 0; j < selectRows.Length; j++)
                            {
                                if (rowflagid.Equals(_c.ToString(selectRows[j]["rowflagid"])))
                                {
                                    row = selectRows[j];
                                }
                            }
                        }
                        batchDtail.ImportRow(row);
                    }
                }
            }
            #endregion
            //check
            if (batchDtail.Rows.Count <= 0)
            {
                MessageBox.Show("请选择要打印的数据！");
                return;
            }


            // The print source is set only after the check above, so an empty selection returns
            // before any count is updated.
            sre.DataSource = batchDtail;
            //设置打印格式
            if (this.IsOnline)
            {
                sre.StyleId = cbi.Value;
            }
            else
            {
                sre.StyleFileName = cbi.Value;
            }


            //更新打印次数
            System.Text.StringBuilder sbid = new System.Text.StringBuilder(256);

            List<string> batchList = new List<string>();
            //增加批次条码打印
            var printProductList = new List<object>();

            foreach (DataRow rw in sre.DataSource.Rows)
            {
                // Each printed row adds "detailId_sheets," to sbid. For example, rows 12 and 15
                // with 3 and 1 sheets give "12_3,15_1,".
                sbid.AppendFormat("{0}_{1},", _c.ToInt(rw["detailId"]), _c.ToInt(rw["打印张数"]));
                if (!string.IsNullOrEmpty(rw["batchcode"].ToString()))
                {
                    batchList.Add(rw["batchcode"].ToString());
                }
                // Rows with a 批次条码 value are also listed with their detail id, sheet count, batch
                // date and rowflagid, for the batch-code count update.
                if (!string.IsNullOrEmpty(rw["批次条码"].ToString()))
                {
                    //记录需要打印的批
                    printProductList.Add(new { detailid = _c.ToInt(rw["detailId"]), printcode = rw["批次条码"], printnumber = _c.ToInt(rw["打印张数"]), productiondate = _c.ToDate(rw["批次时间"], "yyyy-MM-dd"), rowflagid = _c.ToInt(rw["rowflagid"]) });
                }
            }
            // The batch codes of the printed rows are sent as a JSON array together with the
            // detail counts.
            string batchs = JsonUtil.ObjectToJson(batchList);
            // Order here: update print counts, then, only if that call returns 1, update the batch
            // counts and rebind the grid with sort kept, then run UpdateIsReplay, and only after
            // that show the print preview.
            var blhbar = new BLLBarCode();
            //更新打印次数
            if (blhbar.UpdatePrintNumByPP(sbid.ToString(), batchs) == 1)
            {
                //增加批次条码打印次数
                if (printProductList != null && printProductList.Count > 0)
                {
                    blhbar.UpdatePrintNumByPPProduct(sbid.ToString(), JsonUtil.ObjectToJson(printProductList));
                }
                BindDetailData(txtProdCode.Text, txtProdName.Text, txtBarCode.Text, txtProdarea.Text, txtProdCar.Text, true);
            }

            // UpdateIsReplay receives "prodid_whid," for each printed row, whatever the result of
            // the count update.
            System.Text.StringBuilder sbComInfo = new System.Text.StringBuilder(256);
            foreach (DataRow rw in sre.DataSource.Rows)
            {
                sbComInfo.AppendFormat("{0}_{1},", _c.ToInt(rw["prodid"]), _c.ToInt(rw["whid"]));
            }

            //PP是否可以重打
            blhbar.UpdateIsReplay(sbComInfo.ToString());


            //打印
            sre.ShowPrint();

        }

        /// <summary>
        /// 编辑样式按钮
        /// </summary>
        private void btnEditRS_Click(object sender, EventArgs e)
        {
            // Opens the report designer on the whole detail table. The hidden button that leads
            // here is toggled by double-clicking the detail filter area.
            ShowEditRS sre = new ShowEditRS(CurrentBillType);
            DataTable dtbase = (DataTable)gvDetail.DataSource;
            // Adds a "usercode" column once, defaulting to the current user, so it is available in
            // the designer's data source.
            if (!dtbase.Columns.Contains("usercode"))
            {
                DataColumn dc = new DataColumn("usercode");
                dc.DefaultValue = AppUtil.CurrentUserCode;
                dtbase.Columns.Add(dc);
            }
            ComboxItem cbi = cbReportStyle.SelectedItem as ComboxItem;
            if (_v.IsNull(cbi))
            {
                return;
            }
            //设置报表关联数据源
            sre.DataSource = dtbase;
            // This path always passes the selected Value as StyleFileName, whichever mode is
            // active.
            sre.StyleFileName = cbi.Value;
            //显示设计报表
            sre.ShowDesign();
            //reset style
            InitializeData();
        }

        /// <summary>
        /// 重写删除
        /// </summary>
        private void gvDetail_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Both grids are wired to this handler, so the user can delete rows in neither of
            // them.
            e.Cancel = true;
        }

        /// <summary>
        /// 重置按钮
        /// </summary>
        private void btnSetEmpty_Click(object sender, EventArgs e)
        {
            //强制改变当前单元格
            DataGridViewCell old = this.gvDetail.CurrentCell;
            // Clearing CurrentCell before writing moves the grid off the current cell; the same
            // cell is made current again after the loop.
            this.gvDetail.CurrentCell = null;
            //循环设置为0
            foreach (DataGridViewRow row in this.gvDetail.Rows)
            {
                // Sets every visible detail row to 0 sheets. The source quantities are untouched,
                // so changing cbCntField recomputes the counts.
                row.Cells["打印张数"].Value = 0;
            }
            this.gvDetail.CurrentCell = old;
        }

        /// <summary>
        /// 条形码变化
        /// </summary>
        private void txtBZ_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs after each key in the package-count box and rewrites both the box and the
            // selected row's bar code.
            if (gvDetail.SelectedRows.Count <= 0 || string.IsNullOrEmpty(txtBZ.Text.Trim()))
            {
                return;
            }

            int bzValue;
            // Text that is not an integer leaves everything unchanged.
            if (!int.TryParse(txtBZ.Text, out bzValue))
            {
                return;
            }
            string str = bzValue.ToString();
            // PadLeft only pads, so 7 becomes "007" and 12 becomes "012", while 1234 stays "1234".
            if (str.Length != 3)
            {
                str = str.PadLeft(3, '0');
            }
            txtBZ.Text = str;
            //光标快速定位在最右边
            txtBZ.SelectionStart = txtBZ.Text.Length;

            // The last three characters of 条形码 are treated as the package part. For example,
            // "ABC123001" with "007" becomes "ABC123007". This needs a code of at least three
            // characters.
            string code = gvDetail.SelectedRows[0].Cells["条形码"].Value.ToString();
            code = code.Substring(0, code.Length - 3);
            gvDetail.SelectedRows[0].Cells["条形码"].Value = code + str;
            gvDetail.SelectedRows[0].Cells["包装数"].Value = str;

        }

        /// <summary>
        /// 双击设置开关编辑样式
        /// </summary>
        private void tbpDetail_DoubleClick(object sender, EventArgs e)
        {
            // Both the detail panel and its layout table are wired here; each double-click shows
            // or hides the style editor button.
            this.btnEditRS.Visible = !this.btnEditRS.Visible;
        }

        /// <summary>
        /// 包装数离开文本框
        /// </summary>
        private void txtBZ_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtBZ.Text) || gvDetail.SelectedRows.Count <= 0)
            {
                return;
            }

            // nudPrintCnt holds the selected row's sheet count (set in gvDetail_SelectionChanged),
            // so this divides that number by the package count.
            decimal bzNum = _c.ToDecimal(txtBZ.Text); //包装数
            decimal cnt = nudPrintCnt.Value; //总数量

            // A zero package count gives 0 sheets. Otherwise the result is rounded up, so 10
            // sheets with a package count of 4 gives 3.
            gvDetail.SelectedRows[0].Cells["打印张数"].Value = bzNum == 0 ? 0 : Math.Ceiling(cnt / bzNum);


        }

        /// <summary>
        /// 工具条关闭按钮
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 设置表头不显示
        /// </summary>
        private void gvBill_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Header columns whose header text does not match AppUtil.REG_INCLUDE_CHN are hidden.
            // Columns bound from the query stay in the table and stay readable by name, such as
            // "ID".
            string hText = e.Column.HeaderText;
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(hText))
            {
                e.Column.Visible = false;
            }
        }

        /// <summary>
        /// 设置明细不显示
        /// </summary>
        private void gvDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Same rule for the detail grid. Helper columns such as detailId, bznumber and
            // rowflagid can stay hidden and still be read by name in the print code.
            string hText = e.Column.HeaderText;
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(hText))
            {
                e.Column.Visible = false;
            }
        }

        /// <summary>
        /// Writes the spinner value into the selected row's 打印张数. The value is rounded up, although
        /// the spinner shows whole numbers.
        /// </summary>
        private void nudPrintCnt_ValueChanged(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0)
            {
                return;
            }
            gvDetail.SelectedRows[0].Cells["打印张数"].Value = Math.Ceiling(nudPrintCnt.Value);
        }

        /// <summary>
        /// A new count source recomputes every row's sheet count from the bound table.
        /// </summary>
        private void cbCntField_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetDetailPrintNumber();
        }

        /// <summary>
        /// Searching from the detail tab reloads without keeping the current sort order.
        /// </summary>
        private void btnSearch_Det_Click(object sender, EventArgs e)
        {
            BindDetailData(txtProdCode.Text, txtProdName.Text, txtBarCode.Text, txtProdarea.Text, txtProdCar.Text);
        }


        /// <summary>
        /// Paints the 状态 cell red for rows whose status is "未打印", compared without regard to case.
        /// Other rows keep the default colour.
        /// </summary>
        private void gvDetail_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (gvDetail.Columns.Contains("状态"))
            {
                if (_c.IfNull(gvDetail.Rows[e.RowIndex].Cells["状态"].Value).Equals("未打印", StringComparison.CurrentCultureIgnoreCase))
                {
                    gvDetail.Rows[e.RowIndex].Cells["状态"].Style.ForeColor = Color.Red;
                }
            }
        }

        #endregion


        /// <summary>
        /// Handles a click in a column named "gvOption" by printing only the rows with that row's
        /// detailId.
        /// </summary>
        private void gvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 打印按钮
            if (gvDetail.Columns[e.ColumnIndex].Name.Equals("gvOption"))
            {
                var dtSource = gvDetail.DataSource as DataTable;
                // Select on the bound table can return more than one row for a detailId, for
                // example batch rows. They are printed together.
                gvDetail_Print(dtSource.Select($"detailId={_c.ToInt(gvDetail.Rows[e.RowIndex].Cells["detailId"].Value)}").CopyToDataTable());
            }
        }

        /// <summary>
        /// 打印按钮
        /// </summary>
        private void gvDetail_Print(DataTable dtSource)
        {
            //查询打印样式
            ComboxItem cbi = cbReportStyle.SelectedItem as ComboxItem;
            // Unlike btnPrint_Click, this path sends no batch list and skips the batch-code and
            // UpdateIsReplay updates.
            if (_v.IsNull(cbi) || dtSource == null || dtSource.Rows.Count == 0)
            {
                return;
            }
            var sre = new ShowEditRS(CurrentBillType);
            sre.DataSource = dtSource;
            if (this.IsOnline)
            {
                sre.StyleId = cbi.Value;
            }
            else
            {
                sre.StyleFileName = cbi.Value;
            }

            //更新打印次数
            System.Text.StringBuilder sbid = new System.Text.StringBuilder(256);

            // Builds the same "detailId_sheets," list as btnPrint_Click, for example "12_3,".
            foreach (DataRow rw in sre.DataSource.Rows)
            {
                sbid.AppendFormat("{0}_{1},", _c.ToInt(rw["detailId"]), _c.ToInt(rw["打印张数"]));
            }
            var blhbar = new BLLBarCode();
            //更新打印次数
            if (blhbar.UpdatePrintNumByPP(sbid.ToString(), string.Empty) == 1)
            {
                BindDetailData(txtProdCode.Text, txtProdName.Text, txtBarCode.Text, txtProdarea.Text, txtProdCar.Text, true);
            }

            //打印
            sre.ShowPrint();
        }

        /// <summary>
        /// Merge printing needs at least one checked header. The detail tab then loads the details
        /// of all checked headers together.
        /// </summary>
        private void btnMergePrint_Click(object sender, EventArgs e)
        {
            //选择合并打印单号
            List<int> mids = GetMids();
            // Guards BindDetailData from building an empty "in ()" list in merge mode.
            if (mids.Count == 0)
            {
                MessageBox.Show("请选择要合并打印的单号");
                return;
            }
            IsMergePrint = 1;
            tabMain.SelectTab(tabMain.TabPages[1]);
        }

        /// <summary>
        /// Clicking the header of column 0, where "cb_checks" is inserted, selects or clears every
        /// row.
        /// </summary>
        private void gvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                if (gvDetail.Rows.Count <= 0)
                {
                    return;
                }
                if (this.gvDetail.CurrentCell != null)
                {
                    this.gvDetail.CurrentCell.OwningColumn.Selected = false;
                }
                // The first row decides the direction: if it is checked, all rows are cleared;
                // otherwise all rows are checked.
                if (_c.ToBoolean(gvDetail.Rows[0].Cells["cb_checks"].Value))
                {
                    foreach (DataGridViewRow dr in this.gvDetail.Rows)
                    {
                        dr.Cells["cb_checks"].Value = false;
                    }
                }
                else
                {
                    foreach (DataGridViewRow dr in this.gvDetail.Rows)
                    {
                        dr.Cells["cb_checks"].Value = true;
                    }
                }
                // EndEdit commits the changed checkbox values, so btnPrint_Click reads the new
                // states.
                this.gvDetail.EndEdit();
            }
        }

        private void tbpDetail_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing happens here; the chosen cbType value takes effect the next time BindDetailData
        /// runs.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
