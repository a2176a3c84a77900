/*
 * Lets the user find bills of the current bill type, open one bill's detail lines as barcode rows
 * with a print count, and print or design labels through ShowEditRS. On load, InitializeData fills
 * the style, store and count-source lists, then OnRead fills the bill grid. Double-clicking a bill
 * switches to the details tab, and that tab's Selected event runs BindDetailData for the selected
 * bill. Selecting a detail row copies its pack number, print count and base barcode into the
 * editors, and editing those controls writes back into the same row. The detail grid's DataTable
 * is the shared state that printing and style design both read, and IsOnline decides whether a
 * style is a database id or a local file path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using XFrame;
using XFrame.Win.Forms;

namespace BarCode
{
    /// <summary>
    /// 汽配单据打印，目前为通配件的条码打印，并支持打印样式的拖拽设计。
    /// </summary>
    public partial class frmBarCodeByTP : BaseForm
    {
        /// <summary>
        /// Backing field; when nothing is assigned, CurrentBillType fills it from Parameter and the
        /// form text on first read.
        /// </summary>
        private BillType _bt;

        /// <summary>
        /// 指示当前条码打印模块是否在线
        /// </summary>
        public bool IsOnline { get; set; }

        /// <summary>
        /// 获取当前操作的单据信息
        /// </summary>
        public BillType CurrentBillType
        {
            get
            {
                // Built only once, so a value assigned through the setter beforehand is kept and
                // Parameter and Text are ignored.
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

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public frmBarCodeByTP()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 修正页面的文字描述
        /// </summary>
        private void InitializeData()
        {
            // Reading CurrentBillType here creates the default bill type if needed, so OnRead and
            // BindDetailData see the same Code.
            lblBillName.Text = CurrentBillType.Title;
            this.cbReportStyle.Items.Clear();

            //显示打印样式
            BLLBarCode bll = new BLLBarCode();
            // Online styles come from GetReportStyle keyed by bill code, with the record id as the
            // value; offline styles are files whose full path becomes the value, and
            // btnPrint_Click passes that value on as StyleId or StyleFileName to match.
            if (IsOnline)
            {
                DataTable dt = bll.GetReportStyle(CurrentBillType.Code);
                foreach (DataRow row in dt.Rows)
                {
                    this.cbReportStyle.Items.Add(new ComboxItem
                    {
                        Text = XFrame.Util._c.ToString(row["reportname"]),
                        Value = XFrame.Util._c.ToString(row["id"])
                    });
                }
            }
            else
            {
                List<System.IO.FileInfo> fileList = AppUtil.GetPrintStyles(this.CurrentBillType);
                foreach (var fi in fileList)
                {
                    this.cbReportStyle.Items.Add(new ComboxItem
                    {
                        Text = fi.Name,
                        Value = fi.FullName
                    });
                }
            }
            // Preselects the first style; with no styles SelectedItem stays null and both print
            // and style editing return early.
            if (this.cbReportStyle.Items.Count > 0)
                this.cbReportStyle.SelectedIndex = 0;
            //仓库信息
            if (CurrentBillType.Code == "TP")
            {
                // An empty row is inserted at index 0 so the store list starts with no store
                // picked; BindDetailData adds a store filter only when the selected Id converts
                // above zero.
                DataTable dtStore = new BLLBarCode().GetStore();
                DataRow dr = dtStore.NewRow();
                dtStore.Rows.InsertAt(dr, 0);
                this.cbx_store.DisplayMember = "Name";
                this.cbx_store.ValueMember = "Id";
                this.cbx_store.DataSource = dtStore;

                // The count-source choice is shown only for TP bills; its value "pageqty" or "qty"
                // is read by ResetDetailPrintNumber and BindDetailData.
                this.cbCntField.Visible = true;
                this.cbCntField.DisplayMember = "Text";
                this.cbCntField.ValueMember = "Value";
                this.cbCntField.DataSource = new List<ComboxItem> { new ComboxItem("数量/包装数", "pageqty"), new ComboxItem("数量", "qty") };
            }
            else
            {
                this.lb_store.Visible = false;
                this.cbx_store.Visible = false;
            }
        }

        /// <summary>
        /// 控制页面的初始化工作。
        /// </summary>
        private void OnRead()
        {
            // Each clause starts with " and " so the data layer can append the whole string to its
            // own condition; Mid, when set, narrows the list to one bill.
            StringBuilder masterFilter = new StringBuilder();
            // Single quotes are doubled so the text stays inside its SQL string literal, and bill
            // numbers are compared upper-cased on both sides.
            if (txtBillCode.Text != "")
                masterFilter.Append(" and upper(v.单号) like '%" + txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            if (!string.IsNullOrEmpty(XFrame.Util._c.IfNull(AppUtil.CurrentRentId)))
                masterFilter.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
                masterFilter.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            if (!string.IsNullOrEmpty(CurrentBillType.Mid))
                masterFilter.Append(" and v.id='" + CurrentBillType.Mid.Replace("'", "''") + "'");
            gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(CurrentBillType.Code, masterFilter.ToString());

            #region 列隐藏
            if (gvBill.DataSource != null)
            {
                // BindDetailData reads the "ID" cell by name, so hiding the first column does not
                // affect loading details.
                gvBill.Columns[0].Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// 获取打印的张数从哪个字段中来。
        /// 注意：这个开启后，会把所显示的张数全部覆盖为中选中值
        /// </summary>
        private void ResetDetailPrintNumber()
        {
            // Overwrites every row's 打印张数, including values typed by hand, and only for TP tables
            // that have both 数量 and bznumber.
            DataTable dt = gvDetail.DataSource as DataTable;

            if (dt == null)
                return;

            string cntFrom = XFrame.Util._c.IfNull(this.cbCntField.SelectedValue);//选择打印张数是数量还是数量/包装数

            switch (this.CurrentBillType.Code)
            {
                case "TP":
                    if (dt.Columns.Contains("数量") && dt.Columns.Contains("bznumber"))
                    {

                        // Example: 数量 7.5 under "qty" gives 8; under "pageqty" with bznumber 4 it
                        // gives Ceiling(7.5 / 4) = 2, and a bznumber of 0 or less counts as 1, so
                        // nothing is divided by zero.
                        if (cntFrom.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //打印张数 Ceiling(数量)
                            foreach (DataRow row in dt.Rows)
                            {
                                row["打印张数"] = Math.Ceiling(XFrame.Util._c.ToDecimal(row["数量"]));
                            }
                        }
                        else
                        {
                            //打印张数 Ceiling(数量/包装数)
                            foreach (DataRow row in dt.Rows)
                            {
                                var bz = XFrame.Util._c.ToDecimal(row["bznumber"]);
                                if (bz <= 0) bz = 1;

                                row["打印张数"] = Math.Ceiling(XFrame.Util._c.ToDecimal(row["数量"]) / bz);
                            }
                        }

                    }
                    break;
            }

            // Setting the spinner raises nudPrintCnt_ValueChanged, which writes the same value
            // back to the row; negatives are clamped to 0 because the spinner's minimum is left at
            // its default of 0.
            if (gvDetail.SelectedRows.Count > 0)
            {
                var qty = Math.Ceiling(XFrame.Util._c.ToDecimal(gvDetail.SelectedRows[0].Cells["打印张数"].Value));
                if (qty < 0)
                    qty = 0;
                this.nudPrintCnt.Value = qty;
            }
        }

        /// <summary>
        /// 控制条码信息的初始化工作
        /// </summary>
        private void BindDetailData(string prodCode = "", string prodName = "", string barCode = "")
        {
            // With no bill selected, the detail grid keeps whatever it showed before.
            if (gvBill.SelectedRows.Count == 0) return;

            string masterId = gvBill.SelectedRows[0].Cells["ID"].Value.ToString();

            // Every detail query is limited to the selected bill's id plus the current rentid and
            // chainid; the optional product filters below are partial matches.
            string slaveFilter = " and v.mid='" + masterId.Replace("'", "''") + "'and v.rentid='" + AppUtil.CurrentRentId + "'and v.chainid='" + AppUtil.CurrentChainId + "' ";
            if (!string.IsNullOrEmpty(prodCode))
                slaveFilter += " and v.配件编码 like '%" + prodCode.Replace("'", "''") + "%'";
            if (!string.IsNullOrEmpty(prodName))
                slaveFilter += " and v.配件名称 like '%" + prodName.Replace("'", "''") + "%'";
            if (!string.IsNullOrEmpty(barCode))
                slaveFilter += " and v.基本条码 like '%" + barCode.Replace("'", "''") + "%'";
            // The store filter applies only to TP bills and only when a real store with a positive
            // id is picked.
            if (XFrame.Util._c.ToInt(cbx_store.SelectedValue) > 0 && CurrentBillType.Code == "TP")
                slaveFilter += " and v.wid=" + XFrame.Util._c.ToInt(cbx_store.SelectedValue);

            DataTable dt = new BLLBarCode().GetBarCodeDetailInFo(CurrentBillType.Code, slaveFilter);

            string cntFrom = XFrame.Util._c.IfNull(this.cbCntField.SelectedValue);//选择打印张数是数量还是数量/包装数
            switch (this.CurrentBillType.Code)
            {
                case "TP":
                    // Same print-count rule as ResetDetailPrintNumber; the two must stay in step
                    // or switching the count source would change the numbers shown.
                    if (dt.Columns.Contains("数量") && dt.Columns.Contains("bznumber"))
                    {
                        if (cntFrom.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //打印张数 Ceiling(数量)
                            foreach (DataRow row in dt.Rows)
                            {
                                row["打印张数"] = Math.Ceiling(XFrame.Util._c.ToDecimal(row["数量"]));
                            }
                        }
                        else
                        {
                            //打印张数 Ceiling(数量/包装数)
                            foreach (DataRow row in dt.Rows)
                            {
                                var bz = XFrame.Util._c.ToDecimal(row["bznumber"]);
                                if (bz <= 0) bz = 1;

                                row["打印张数"] = Math.Ceiling(XFrame.Util._c.ToDecimal(row["数量"]) / bz);
                            }
                        }

                        //包装数计算
                        foreach (DataRow row in dt.Rows)
                        {
                            var bz = XFrame.Util._c.ToDecimal(row["bznumber"]);
                            if (bz <= 0) bz = 1;

                            row["包装数"] = bz;
                        }
                    }
                    break;
                // SE shares SK's branch; the column named by the count-source value is divided by
                // bznumber, and rows stay as loaded when either column is missing.
                case "SE":

                case "SK":
                    if (dt.Columns.Contains(cntFrom) && dt.Columns.Contains("bznumber"))
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            var bz = XFrame.Util._c.ToDecimal(row["bznumber"]);
                            if (bz <= 0) bz = 1;

                            row["打印张数"] = Math.Ceiling(XFrame.Util._c.ToDecimal(row[cntFrom]) / bz);
                        }
                    }
                    break;
                default:
                    break;
            }
            // Binding raises gvDetail_ColumnAdded for each new column, which hides the ones whose
            // headers fail the pattern check.
            gvDetail.DataSource = dt;
        }

        private void frmBarCodeByTP_Load(object sender, EventArgs e)
        {
            ControlBox = true;

            // InitializeData must run first so the bill type and lists exist before OnRead builds
            // its filter.
            InitializeData();
            OnRead();
        }

        private void btnSearch_Click_1(object sender, EventArgs e)
        {
            // Adds customer, creator and date-range clauses to OnRead's, but leaves out the Mid
            // restriction, so this search can list bills beyond a single preset bill.
            StringBuilder masterFilter = new StringBuilder();
            // A customer matches on name or on the lower-cased customerpycode, so either form of
            // input finds the bill.
            if (!string.IsNullOrEmpty(txtCustomer.Text))
                masterFilter.Append(string.Format(" and ( v.客户名称 like '%" + txtCustomer.Text.Replace("'", "''") + "%'or lower(v.customerpycode) like '%" + txtCustomer.Text.ToLower().Replace("'", "''") + "%')"));
            if (!string.IsNullOrEmpty(txtCreater.Text))
                masterFilter.Append(string.Format(" and v.建立人名称 like '%" + txtCreater.Text.Replace("'", "''") + "%'"));
            if (this.dateBegins.Value != null)
            {
                // Dates are compared as yyyy-mm-dd text, so time of day is ignored and both ends
                // of the range are inclusive.
                masterFilter.Append(" and to_char(v.开单日期,'yyyy-mm-dd')>= '" + this.dateBegins.Value.ToString("yyyy-MM-dd") + "'");
            }
            if (this.dateEnds.Value != null)
            {
                masterFilter.Append(" and to_char(v.开单日期,'yyyy-mm-dd')<= '" + this.dateEnds.Value.ToString("yyyy-MM-dd") + "'");
            }

            if (txtBillCode.Text != "")
                masterFilter.Append(" and upper(v.单号) like '%" + txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            if (!string.IsNullOrEmpty(XFrame.Util._c.IfNull(AppUtil.CurrentRentId)))
                masterFilter.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
                masterFilter.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(CurrentBillType.Code, masterFilter.ToString());

            #region 列隐藏
            if (gvBill.DataSource != null && gvBill.ColumnCount > 0)
            {
                gvBill.Columns[0].Visible = false;
            }
            #endregion
        }

        private void gvBill_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Selecting the details page raises tabMain_Selected, which loads details for the bill
            // row selected by the double-click.
            tabMain.SelectTab(this.tabMain.TabPages[1]);
        }

        private void tabMain_Selected(object sender, TabControlEventArgs e)
        {
            // Runs on every tab selection, including a return to the bill tab, and reloads details
            // without the product filters.
            BindDetailData();
        }

        private void gvDetail_SelectionChanged(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0) return;
            // An empty pack number shows as "001" in the editor.
            string bz = gvDetail.SelectedRows[0].Cells["包装数"].Value.ToString();
            this.txtBZ.Text = string.IsNullOrEmpty(bz) ? "001" : bz;
            var qty = Math.Ceiling(XFrame.Util._c.ToDecimal(gvDetail.SelectedRows[0].Cells["打印张数"].Value));
            if (qty < 0)
                qty = 0;
            this.nudPrintCnt.Value = qty;

            this.txtBaseBarCode.Text = gvDetail.SelectedRows[0].Cells["基本条码"].Value.ToString();
        }

        /// <summary>
        /// 条码打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            var combxItem = this.cbReportStyle.SelectedItem as ComboxItem;
            // Without a selected style nothing is printed.
            if (XFrame.Util._v.IsNull(combxItem))
                return;

            ShowEditRS myRS = new ShowEditRS(CurrentBillType);
            myRS.DataSource = gvDetail.DataSource as DataTable;
            if (myRS.DataSource == null)
                return;
            if (IsOnline)
                myRS.StyleId = combxItem.Value;
            else
                myRS.StyleFileName = combxItem.Value;

            // Builds "prodid_whid," for each row, e.g. prodid 12 and whid 3 give "12_3,", trailing
            // comma included, and sends the list to UpdateIsReplay before the print window opens.
            StringBuilder scripts = new StringBuilder(256);
            foreach (DataRow dr in myRS.DataSource.Rows)
            {
                scripts.AppendFormat("{0}_{1},", XFrame.Util._c.ToInt(dr["prodid"]), XFrame.Util._c.ToInt(dr["whid"]));
            }
            new BLLBarCode().UpdateIsReplay(scripts.ToString());
            myRS.ShowPrint();
        }

        /// <summary>
        /// 编辑样式
        /// </summary>
        private void btnEditRS_Click(object sender, EventArgs e)
        {
            ShowEditRS myRS = new ShowEditRS(CurrentBillType);
            DataTable dt = (DataTable)gvDetail.DataSource;
            if (dt == null)
                return;
            // The column is added to the grid's own table with the current user code as default,
            // so it stays for later prints.
            if (!dt.Columns.Contains("usercode"))//设计人
            {
                DataColumn usercode = new DataColumn("usercode");
                usercode.DefaultValue = AppUtil.CurrentUserCode;
                dt.Columns.Add(usercode);
            }
            var comboxItem = cbReportStyle.SelectedItem as ComboxItem;
            if (XFrame.Util._v.IsNull(comboxItem))
                return;
            myRS.DataSource = dt;
            myRS.StyleFileName = comboxItem.Value;
            myRS.ShowDesign();
            // Reloads the style list so styles saved in the designer appear; selection resets to
            // the first style.
            this.InitializeData();
        }

        /// <summary>
        /// 删除明细时操作是否被中断
        /// </summary>
        private void gvDetail_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Rows can never be deleted from the detail grid by the user.
            e.Cancel = true;
        }

        /// <summary>
        /// 将所有的条码打印张数清零。
        /// </summary>
        private void btnSetEmpty_Click(object sender, EventArgs e)
        {
            var lastCell = gvDetail.CurrentCell;
            // Clearing the current cell ends any edit in progress so that cell takes the zero like
            // the rest.
            gvDetail.CurrentCell = null; //把CurrentCell设为空
            foreach (DataGridViewRow dr in gvDetail.Rows)
                dr.Cells["打印张数"].Value= 0;
            gvDetail.CurrentCell = lastCell;
        }

        private void txtBZ_KeyUp(object sender, KeyEventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0) return;

            int bzValue;
            // Non-integer input leaves the row unchanged; an integer is zero-padded to three
            // digits, e.g. 5 becomes "005".
            if (!int.TryParse(this.txtBZ.Text, out bzValue)) return;
            string bzNum = bzValue.ToString();
            if (bzNum.Length != 3)
            {
                bzNum = bzNum.PadLeft(3, '0');
            }

            this.txtBZ.Text = bzNum;
            // Replacing Text moves the caret, so it is put back at the end for continued typing.
            txtBZ.SelectionStart = this.txtBZ.Text.Length;

            string barCode = gvDetail.SelectedRows[0].Cells["条形码"].Value.ToString();
            // The last three characters of 条形码 are the pack number: "ABC123001" with input 5
            // becomes "ABC123005".
            barCode = barCode.Substring(0, barCode.Length - 3);
            gvDetail.SelectedRows[0].Cells["条形码"].Value = barCode + bzNum;
            gvDetail.SelectedRows[0].Cells["包装数"].Value = bzNum;
        }

        private void tbpDetail_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the detail search panel shows or hides the style-edit button.
            this.btnEditRS.Visible = !this.btnEditRS.Visible;
        }

        /// <summary>
        /// 包装数输入框丢焦点时，计算打印张数
        /// </summary>
        private void txtBZ_Leave(object sender, EventArgs e)
        {
            decimal bz = XFrame.Util._c.ToDecimal(txtBZ.Text);
            decimal num = nudPrintCnt.Value;
            if (gvDetail.SelectedRows.Count > 0)
            {
                // Uses the spinner value as the quantity: spinner 10 with pack 4 gives Ceiling(10
                // / 4) = 3, and pack 0 gives 0.
                gvDetail.SelectedRows[0].Cells["打印张数"].Value = bz == 0 ? 0 : Math.Ceiling(num / bz);
            }
        }

        /// <summary>
        /// 表头查询结果，隐藏英文和空列，市级不怎么需要
        /// </summary>
        private void gvBill_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            string headerText = e.Column.HeaderText;
            // Columns whose header text fails AppUtil.REG_INCLUDE_CHN are hidden but stay in the
            // DataTable for printing.
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(headerText))
            {
                e.Column.Visible = false;
            }
        }

        /// <summary>
        /// 条码明细查询，隐藏英文和空列，市级不怎么需要
        /// </summary>
        private void gvDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            var headerText = e.Column.HeaderText;
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(headerText))
            {
                e.Column.Visible = false;
            }
        }

        /// <summary>
        /// 打印张数的值改变时，重新计算打印张数
        /// </summary>
        private void nudPrintCnt_ValueChanged(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count <= 0) return;
            // Keeps the selected row's print count equal to the spinner, rounded up to a whole
            // number.
            gvDetail.SelectedRows[0].Cells["打印张数"].Value = Math.Ceiling(nudPrintCnt.Value);
        }

        /// <summary>
        /// 打印张数类型【数量/包装数， 数量】，变化时重新计算打印张数。
        /// </summary>
        private void cbCntField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching between quantity and quantity per pack recomputes every TP row and
            // re-syncs the spinner.
            ResetDetailPrintNumber();
        }

        /// <summary>
        /// 条码列表动态查询，可以通过零件号，零件名称，条码来查询
        /// </summary>
        private void btnSearch_Det_Click(object sender, EventArgs e)
        {
            // The store picked in cbx_store also applies, since BindDetailData reads it directly.
            BindDetailData(this.txtProdCode.Text, this.txtProdName.Text, this.txtBarCode.Text);
        }
    }
}
