/*
 * Drives a barcode-printing window that lists bills of the current bill type, loads the lines of
 * one chosen bill or of several ticked bills, and hands those lines to a print or style-design
 * dialog. On Load, InitializeData fills the style, store, count-field, payment and route lists,
 * and then OnRead runs the first bill query; btnSearch_Click reruns it with more filters. Every
 * tab selection calls BindDetailData, which builds a where-clause from the highlighted bill or
 * from GetMids, fetches the detail table and fills its 打印张数 column. The selected detail row, txtBZ
 * and nudPrintCnt keep each other in step through their event handlers, and btnPrint_Click marks
 * the rows before showing the print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using XFrame.Win;
using XFrame.Win.Forms;
using XFrame.Util;

using Zenberex.BelreMex.Contract.ModService;
using BelreMex.Service.Utils;

namespace BarCode
{
    public partial class frmBarCodeByST : BaseForm
    {
        #region 属性
        /// <summary>
        /// Backing field for CurrentBillType; it stays null until the getter first runs or the
        /// setter assigns a value.
        /// </summary>
        BillType _bt = null;
        /// <summary>
        /// 当前单据类型
        /// </summary>
        public BillType CurrentBillType
        {
            get
            {
                // The first read with nothing assigned builds a BillType from Parameter and the
                // window title. Later reads return that same instance until the setter replaces
                // it.
                if (_bt == null)
                {
                    _bt = new BillType();
                    _bt.Code = Parameter;
                    _bt.Title = this.Text;
                }
                return _bt;
            }
            set
            {
                _bt = value;
            }
        }

        /// <summary>
        /// Chooses where print styles come from: server rows via GetReportStyle, passed to the
        /// print dialog as StyleId, or local entries via AppUtil.GetPrintStyles, passed as
        /// StyleFileName.
        /// </summary>
        public bool IsOnline { get; set; }


        /// <summary>
        /// 1 after btnMerge_Click finds ticked bills, 0 after btnSearch_Click. BindDetailData
        /// merges bills only when this is 1 and more than one bill is ticked.
        /// </summary>
        public int IsMergePrint { get; set; }
        #endregion

        #region 构造函数
        public frmBarCodeByST()
        {
            InitializeComponent();
        }
        #endregion



        #region 方法

        /// <summary>
        /// Runs on Load and again after style design, so every list it fills is rebuilt from fresh
        /// data on each call.
        /// </summary>
        private void InitializeData()
        {
            lblBillName.Text = CurrentBillType.Title;
            // Clearing first stops a second call, made from btnEditRS_Click, from listing every
            // style twice.
            this.cbReportStyle.Items.Clear();//打印样式清零
            // The begin date defaults to seven days before today, with the time part dropped; the
            // end date keeps the picker's default.
            this.dtpDateBegin.Value = System.DateTime.Now.Date.AddDays(-7);

            var bg = new BLLBarCode();
            if (this.IsOnline)//从服务端获取类型的打印样式
            {
                DataTable dtStyle = bg.GetReportStyle(CurrentBillType.Code);
                foreach (DataRow dr in dtStyle.Rows)
                {
                    // The report name is shown as text, and the row id is kept as the value that
                    // btnPrint_Click sends as StyleId.
                    this.cbReportStyle.Items.Add(new ComboxItem { Text = dr["reportname"].ToString(), Value = dr["id"].ToString() });
                }
            }
            else//获取本地这个类型的打印样式
            {
                var dtStyle = AppUtil.GetPrintStyles(this.CurrentBillType);
                foreach (var fi in dtStyle)
                {
                    // Value holds FullName, which both printing and design pass on as the style
                    // file name.
                    this.cbReportStyle.Items.Add(new ComboxItem { Text = fi.Name, Value = fi.FullName });
                }
            }
            // Preselecting the first style lets Print work without a user choice; with no styles,
            // print and edit return early.
            if (cbReportStyle.Items.Count > 0)
            {
                cbReportStyle.SelectedIndex = 0;
            }
            // The store filter and the count-field selector apply only to the "ST" bill type; for
            // other types they are hidden.
            if (this.CurrentBillType.Code == "ST")
            {
                var dt = new BLLBarCode().GetStore();
                var r = dt.NewRow();
                // The blank row at index 0 lets the store combo show no choice. BindDetailData
                // adds a store filter only when the selected value converts to a number above
                // zero.
                dt.Rows.InsertAt(r, 0);
                cbx_store.DisplayMember = "Name";
                cbx_store.ValueMember = "Id";
                cbx_store.DataSource = dt;


                //[数量/包装数，数量]
                this.cbCntField.Visible = true;
                cbCntField.DisplayMember = "Text";
                cbCntField.ValueMember = "Value";
                // Two ways to count sheets: "pageqty" divides quantity by the packing number, and
                // "qty" uses quantity alone. ResetDetailPrintNumber tests only for "qty", so any
                // other value takes the dividing branch.
                cbCntField.DataSource = new List<ComboxItem>() { new ComboxItem("数量/包装数", "pageqty"), new ComboxItem("数量", "qty") };
            }
            else
            {
                lb_store.Visible = false;
                cbx_store.Visible = false;
            }

            // Payment and route tables come back in one DataSet and are told apart by table name,
            // ignoring case.
            var dset = bg.GetPaymentAndRoute();
            if (dset != null && dset.Tables.Count > 0)
            {
                foreach (DataTable dtemp in dset.Tables)
                {
                    var r = dtemp.NewRow();
                    // The blank first row lets each combo stay empty; btnSearch_Click skips the
                    // payment or route filter when the combo text is empty. Tables with any other
                    // name also get the row but are not bound.
                    dtemp.Rows.InsertAt(r, 0);//插入空行
                    if (dtemp.TableName.Equals("payment", StringComparison.CurrentCultureIgnoreCase) && dtemp != null && dtemp.Rows.Count > 0)
                    {
                        this.ddlPayment.DataSource = dtemp;
                        this.ddlPayment.DisplayMember = "name";
                        this.ddlPayment.ValueMember = "id";
                    }
                    else if (dtemp.TableName.Equals("route", StringComparison.CurrentCultureIgnoreCase) && dtemp != null && dtemp.Rows.Count > 0)
                    {
                        this.ddlRoute.DataSource = dtemp;
                        this.ddlRoute.DisplayMember = "name";
                        this.ddlRoute.ValueMember = "id";
                    }
                }
            }


        }

        /// <summary>
        /// 加载主单数据
        /// </summary>
        private void OnRead()
        {

            // Each fragment begins with " and ", so fragments can be appended in any order.
            StringBuilder whereClient = new StringBuilder();
            if (txtBillCode.Text != "")
            {
                // The bill number is trimmed, upper-cased and has its single quotes doubled, then
                // matched anywhere in upper(v.单号). For example, ab'1 becomes AB''1.
                whereClient.Append(" and upper(v.单号) like '%" + this.txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            }
            DateTime dtpDateBeginValue = this.dtpDateBegin.Value.Date;
            DateTime dtpDateEndValue = this.dtpDateEnd.Value.Date;
            // Both sides are yyyy-mm-dd strings, which sort in date order, so both end days are
            // included whatever the time of day.
            whereClient.Append(" and to_char(v.入库日期,'yyyy-mm-dd')>= '" + dtpDateBeginValue.ToString("yyyy-MM-dd") + "'");
            whereClient.Append(" and to_char(v.入库日期,'yyyy-mm-dd')<= '" + dtpDateEndValue.ToString("yyyy-MM-dd") + "'");
            if (!string.IsNullOrEmpty(AppUtil.CurrentRentId.IfNull()))
            {
                whereClient.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            }
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                whereClient.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            }
            // When the bill type carries a Mid, the list is limited to that one bill;
            // btnSearch_Click does not apply this filter.
            if (!string.IsNullOrEmpty(CurrentBillType.Mid))
            {
                whereClient.Append(" and v.id=" + CurrentBillType.Mid);
            }
            this.gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(this.CurrentBillType.Code, whereClient.ToString());
            if (this.gvBill.DataSource != null)
            {
                // AddCheckBoxColumn checks for an existing column, so repeated queries do not add
                // a second tick column.
                AddCheckBoxColumn();
            }
        }

        /// <summary>
        /// Recomputes 打印张数 on the detail table already bound, after the count field changes, then
        /// copies the selected row's value into nudPrintCnt.
        /// </summary>
        private void ResetDetailPrintNumber()
        {
            DataTable dt = this.gvDetail.DataSource as DataTable;
            if (dt == null)
            {
                return;
            }
            var SelectedValue = cbCntField.SelectedValue.IfNull();
            switch (CurrentBillType.Code)
            {
                // This case runs only for "ST" when both the quantity and bznumber columns exist;
                // any other case leaves the table untouched.
                case "ST" when dt.Columns.Contains("数量") && dt.Columns.Contains("bznumber"):
                    // Counting by quantity rounds up, so 2.5 gives 3 sheets.
                    if (SelectedValue.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            row["打印张数"] = Math.Ceiling(row["数量"].ToDecimal());
                        }
                    }
                    else
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            var bz = row["bznumber"].ToDecimal();
                            if (bz <= 0)
                            {
                                bz = 1;
                            }
                            // The quantity divided by the packing number is rounded up: 25 with a
                            // packing number of 12 gives 3, and a packing number of 0 or less is
                            // treated as 1, so 25 gives 25.
                            row["打印张数"] = Math.Ceiling(row["数量"].ToDecimal() / bz);
                        }
                    }
                    break;
                default:
                    break;
            }
            if (this.gvDetail.SelectedRows.Count > 0)
            {
                var dcnt = Math.Ceiling(gvDetail.SelectedRows[0].Cells["打印张数"].Value.ToDecimal());
                // NumericUpDown rejects values below its Minimum, which defaults to 0, so negative
                // counts are clamped first.
                if (dcnt < 0)
                {
                    dcnt = 0;
                }
                // Setting Value raises ValueChanged, which writes the rounded number back into the
                // selected row.
                nudPrintCnt.Value = dcnt;
            }
        }

        /// <summary>
        /// An empty argument adds no filter for that field.
        /// </summary>
        private void BindDetailData(string prodCode = "", string prodName = "", string barCode = "")
        {

            // With no highlighted bill, the detail grid keeps whatever it showed before.
            if (this.gvBill.SelectedRows.Count == 0)
            {
                return;
            }
            string where = string.Empty;
            var mids = GetMids();
            // Merged mode needs at least two ticked ids. With only one tick, the highlighted row's
            // ID is used instead, even in merge mode.
            if (this.IsMergePrint == 1 && mids.Count > 1)
            {
                where += " and v.mid in(" + string.Join(",", mids.ToArray()) + ")";
            }
            else
            {
                string masterId = gvBill.SelectedRows[0].Cells["ID"].Value.ToString();
                where += " and v.mid=" + masterId;
            }
            where += " and v.rentid=" + AppUtil.CurrentRentId +
                " and v.chainid=" + AppUtil.CurrentChainId + " ";

            // Each text filter doubles single quotes and matches anywhere in the column.
            if (!string.IsNullOrEmpty(prodCode))
            {
                where += " and v.配件编码 like '%" + prodCode.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(prodName))
            {
                where += " and v.配件名称 like '%" + prodName.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(barCode))
            {
                where += " and v.基本条码 like '%" + barCode.Replace("'", "''") + "%'";
            }
            // The blank store row converts to no positive id, so it adds no warehouse filter.
            if (cbx_store.SelectedValue.ToInt() > 0 && this.CurrentBillType.Code == "ST")
            {
                where += " and v.wid=" + cbx_store.SelectedValue;
            }

            var dt = new BLLBarCode().GetBarCodeDetailInFo(this.CurrentBillType.Code, where);

            var SelectedValue = cbCntField.SelectedValue.IfNull();
            switch (CurrentBillType.Code)
            {
                // Same sheet calculation as ResetDetailPrintNumber. In addition, 包装数 is filled
                // from bznumber with the same 0-or-less-to-1 rule, so gvDetail_SelectionChanged
                // can show it in txtBZ.
                case "ST" when dt.Columns.Contains("数量") && dt.Columns.Contains("bznumber"):
                    if (SelectedValue.Equals("qty", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            row["打印张数"] = Math.Ceiling(row["数量"].ToDecimal());
                        }
                    }
                    else
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            var bz = row["bznumber"].ToDecimal();
                            if (bz <= 0)
                            {
                                bz = 1;
                            }
                            row["打印张数"] = Math.Ceiling(row["数量"].ToDecimal() / bz);
                        }
                    }
                    foreach (DataRow row in dt.Rows)
                    {
                        var bz = row["bznumber"].ToDecimal();
                        if (bz <= 0)
                        {
                            bz = 1;
                        }
                        row["包装数"] = bz;
                    }
                    break;
                // For these two types, the column named by cbCntField's value is divided by the
                // packing number and rounded up, but only if the table has that column and
                // bznumber.
                case "SE":
                case "SK":
                    if (dt.Columns.Contains(SelectedValue) && dt.Columns.Contains("bznumber"))
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            var bz = row["bznumber"].ToDecimal();
                            if (bz <= 0)
                            {
                                bz = 1;
                            }
                            row["打印张数"] = Math.Ceiling(row[SelectedValue].ToDecimal() / bz);
                        }
                    }
                    break;
                default:
                    break;
            }

            // The table is bound only after its count columns are filled, so the selection
            // handlers read computed values.
            gvDetail.DataSource = dt;
        }


        #endregion

        #region 事件
        private void frmBarCodeByBill_Load(object sender, EventArgs e)
        {
            this.ControlBox = true;
            // InitializeData must run first because OnRead depends on the begin date it sets and
            // on CurrentBillType.
            InitializeData();
            OnRead();
        }

        /// <summary>
        /// 主单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search leaves merge mode, so the details show one bill until Merge is pressed
            // again.
            this.IsMergePrint = 0;
            StringBuilder whereClient = new StringBuilder();
            if (!string.IsNullOrEmpty(this.txtCustomer.Text))
            {
                // Matches the customer name, or the lower-cased customerpycode column, anywhere in
                // the text.
                whereClient.Append(string.Format(" and ( v.客户名称 like '%" + this.txtCustomer.Text.Replace("'", "''") + "%'" +
                    "or lower(v.customerpycode) like '%" + txtCustomer.Text.ToLower().Replace("'", "''") + "%')"));
            }
            if (!string.IsNullOrEmpty(this.ddlPayment.Text))
            {
                // Payment and route are compared by their exact display text, with quotes doubled.
                whereClient.Append(string.Format(" and v.结算方式 = '" + ddlPayment.Text.Trim().Replace("'", "''") + "'"));
            }
            if (!string.IsNullOrEmpty(this.ddlRoute.Text))
            {
                whereClient.Append(string.Format(" and v.线路 = '" + ddlRoute.Text.Trim().Replace("'", "''") + "'"));
            }
            if (!string.IsNullOrEmpty(this.txtCreater.Text))
            {
                whereClient.Append(string.Format(" and v.建立人名称 like '%" + txtCreater.Text.Replace("'", "''") + "%'"));
            }

            DateTime dateBeginValue = this.dateBegin.Value;
            DateTime dateEndValue = this.dateEnd.Value;
            // Formatting as yyyy-MM-dd drops the time part, so these pickers need no .Date call.
            whereClient.Append(" and to_char(v.开单日期,'yyyy-mm-dd')>= '" + dateBegin.Value.ToString("yyyy-MM-dd") + "'");
            whereClient.Append(" and to_char(v.开单日期,'yyyy-mm-dd')<= '" + dateEnd.Value.ToString("yyyy-MM-dd") + "'");

            if (txtBillCode.Text != "")
            {
                whereClient.Append(" and upper(v.单号) like '%" + this.txtBillCode.Text.Trim().ToUpper().Replace("'", "''") + "%'");
            }
            DateTime dtpDateBeginValue = this.dtpDateBegin.Value.Date;
            DateTime dtpDateEndValue = this.dtpDateEnd.Value.Date;
            whereClient.Append(" and to_char(v.入库日期,'yyyy-mm-dd')>= '" + dtpDateBeginValue.ToString("yyyy-MM-dd") + "'");
            whereClient.Append(" and to_char(v.入库日期,'yyyy-mm-dd')<= '" + dtpDateEndValue.ToString("yyyy-MM-dd") + "'");
            if (!string.IsNullOrEmpty(AppUtil.CurrentRentId.IfNull()))
            {
                whereClient.Append(" and v.rentid=" + AppUtil.CurrentRentId);
            }
            if (!string.IsNullOrEmpty(AppUtil.CurrentChainId.ToString()))
            {
                whereClient.Append(" and v.chainid=" + AppUtil.CurrentChainId);
            }
            this.gvBill.DataSource = new BLLBarCode().GetBarCodeMasterInFo(this.CurrentBillType.Code, whereClient.ToString());
            // The tick column is added only when the query produced columns to sit beside.
            if (this.gvBill.DataSource != null && gvBill.ColumnCount > 0)
            {
                AddCheckBoxColumn();
            }
        }

        /// <summary>
        /// 增加复选框列
        /// </summary>
        private void AddCheckBoxColumn()
        {

            // The tick column is named cb_check and inserted at index 0. Its header text passes
            // through gvBill_ColumnAdded like any other column. GetMids reads this column by name.
            if (!gvBill.Columns.Contains("cb_check"))
            {
                DataGridViewCheckBoxColumn cb = new DataGridViewCheckBoxColumn();
                cb.HeaderText = "选择";
                cb.Name = "cb_check";
                cb.FalseValue = false;
                cb.TrueValue = true;
                cb.DataPropertyName = "ids";
                gvBill.Columns.Insert(0, cb);
            }
        }

        /// <summary>
        /// Collects the id of each grid row whose cb_check cell is ticked; returns an empty list
        /// when the grid has no bound table.
        /// </summary>
        private List<int> GetMids()
        {
            List<int> mids = new List<int>();
            DataTable dtMaster = this.gvBill.DataSource as DataTable;
            if (dtMaster != null && dtMaster.Rows.Count > 0)
            {
                for (int i = 0; i < gvBill.Rows.Count; i++)
                {
                    if (gvBill.Rows[i].Cells["cb_check"].Value.ToBoolean() == true)
                        mids.Add(gvBill.Rows[i].Cells["id"].Value.ToInt());
                }
            }
            return mids;
        }
        /// <summary>
        /// 双击主单切换到明细页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBill_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Changing to the detail tab raises Selected, and that event loads the details.
            this.tabMain.SelectTab(this.tabMain.TabPages[1]);
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Any tab selection, including a return to the bill tab, reloads the details with no
            // product filters.
            BindDetailData("", "", "");
        }

        /// <summary>
        /// 从表选中变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvDetail_SelectionChanged(object sender, EventArgs e)
        {
            if (this.gvDetail.SelectedRows.Count <= 0)
            {
                return;
            }
            // Reading a DBNull cell gives an empty string, which shows as the default "001".
            string bzValue = gvDetail.SelectedRows[0].Cells["包装数"].Value.ToString();
            this.txtBZ.Text = String.IsNullOrEmpty(bzValue) ? "001" : bzValue;
            var dcnt = Math.Ceiling(gvDetail.SelectedRows[0].Cells["打印张数"].Value.ToDecimal());
            if (dcnt < 0)
            {
                dcnt = 0;
            }
            // The rounded, non-negative count feeds nudPrintCnt, whose ValueChanged writes it back
            // to the same row.
            nudPrintCnt.Value = dcnt;
            txtBaseBarCode.Text = gvDetail.SelectedRows[0].Cells["基本条码"].Value.ToString();
        }

        /// <summary>
        /// 打印按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Without a selected style, Print does nothing.
            var cbi = cbReportStyle.SelectedItem as ComboxItem;
            if (XFrame.Util._v.IsNull(cbi))
            {
                return;
            }


            ShowEditRS srs = new ShowEditRS(CurrentBillType);
            // The dialog gets the bound table itself, so edited 打印张数 and 条形码 values are what it
            // prints.
            srs.DataSource = this.gvDetail.DataSource as DataTable;
            if (IsOnline)
            {
                srs.StyleId = cbi.Value;
            }
            else
            {
                srs.StyleFileName = cbi.Value;
            }

            //标记已经打印的数据
            StringBuilder ids = new StringBuilder(256);
            // Builds "prodid_wid," for each row; rows (12,3) and (15,3) give "12_3,15_3,", with a
            // trailing comma.
            foreach (DataRow row in srs.DataSource.Rows)
            {
                ids.AppendFormat("{0}_{1},", row["prodid"].ToInt(), row["wid"].ToInt());
            }

            // The rows are marked before ShowPrint is called.
            new BLLBarCode().UpdateIsReplay(ids.ToString());

            srs.ShowPrint();
        }

        /// <summary>
        /// 打印样式编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditRS_Click(object sender, EventArgs e)
        {
            ShowEditRS srs = new ShowEditRS(this.CurrentBillType);

            DataTable dt1 = (DataTable)this.gvDetail.DataSource;
            // A usercode column with the current user's code as its default is added to the bound
            // table so the designer can use it. The column stays on the table for later prints and
            // is added even when no style is selected.
            if (!dt1.Columns.Contains("usercode"))
            {
                DataColumn newc = new DataColumn("usercode");
                newc.DefaultValue = AppUtil.CurrentUserCode;
                dt1.Columns.Add(newc);
            }
            var cbi = cbReportStyle.SelectedItem as ComboxItem;
            if (XFrame.Util._v.IsNull(cbi))
            {
                return;
            }

            srs.DataSource = dt1;
            srs.StyleFileName = cbi.Value;

            srs.ShowDesign();
            // Rebuilding the lists lets styles created in the designer appear; it also resets the
            // begin date and the store, payment and route sources.
            InitializeData();
        }
        private void gvDetail_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Wired to both grids, so no row can be deleted from either.
            e.Cancel = true;
        }
        private void btnSetEmpty_Click(object sender, EventArgs e)
        {
            DataGridViewCell current = this.gvDetail.CurrentCell;
            // Clearing CurrentCell ends any cell edit, so the cell being edited also takes the
            // zero; the old cell is restored afterward.
            this.gvDetail.CurrentCell = null;
            foreach (DataGridViewRow r in this.gvDetail.Rows)
            {
                r.Cells["打印张数"].Value = 0;
            }
            this.gvDetail.CurrentCell = current;
        }

        private void txtBZ_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.gvDetail.SelectedRows.Count <= 0)
            {
                return;
            }
            int bzNumber;
            // Non-numeric text leaves both the box and the row unchanged.
            if (!int.TryParse(txtBZ.Text, out bzNumber))
            {
                return;
            }
            string bz = bzNumber.ToString();
            if (bz.Length != 3)
            {
                // Short numbers are left-padded to three digits: 5 becomes 005. A four-digit
                // number such as 1234 stays four digits.
                bz = bz.PadLeft(3, '0');
            }
            txtBZ.Text = bz;
            // Rewriting Text moves the caret to the start, so it is put back at the end for
            // continued typing.
            txtBZ.SelectionStart = txtBZ.Text.Length;
            //更改条码
            string barCode = gvDetail.SelectedRows[0].Cells["条形码"].Value.ToString();
            // The barcode's last three characters are replaced by the padded number: ending 123
            // with 5 gives ending 005. A four-digit value makes the barcode one character longer.
            barCode = barCode.Substring(0, barCode.Length - 3);
            this.gvDetail.SelectedRows[0].Cells["条形码"].Value = barCode + bz;
            this.gvDetail.SelectedRows[0].Cells["包装数"].Value = bz;
        }

        private void tbpDetail_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the detail search panel or its table shows or hides the style-edit
            // button.
            this.btnEditRS.Visible = !this.btnEditRS.Visible;
        }

        private void txtBZ_Leave(object sender, EventArgs e)
        {
            decimal bz = txtBZ.Text.ToDecimal();
            decimal count = nudPrintCnt.Value;
            if (gvDetail.SelectedRows.Count > 0)
            {
                // Sheets are the current print count divided by the packing number, rounded up: 25
                // with 12 gives 3; a packing number of 0 gives 0.
                gvDetail.SelectedRows[0].Cells["打印张数"].Value = (bz == 0) ? 0 : Math.Ceiling(count / bz);
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gvBill_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            var hasChn = e.Column.HeaderText;
            // Columns whose header text fails AppUtil.REG_INCLUDE_CHN are hidden but stay in the
            // data.
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(hasChn))
            {
                e.Column.Visible = false;
            }


        }

        private void gvDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            var hasChn = e.Column.HeaderText;
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(hasChn))
            {
                e.Column.Visible = false;
            }
        }

        private void nudPrintCnt_ValueChanged(object sender, EventArgs e)
        {
            if (gvDetail.SelectedRows.Count > 0)
            {
                // Rounded up before storing, so decimal entries become whole sheet counts.
                gvDetail.SelectedRows[0].Cells["打印张数"].Value = Math.Ceiling(nudPrintCnt.Value);
            }
        }

        private void cbCntField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the count field recomputes every row from quantity and packing number,
            // replacing manual edits.
            ResetDetailPrintNumber();
        }

        private void btnSearch_Det_Click(object sender, EventArgs e)
        {
            this.BindDetailData(this.txtProdCode.Text, this.txtProdName.Text, this.txtBarCode.Text);
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            var mids = GetMids();
            // Merge needs at least one ticked bill; BindDetailData merges only when two or more
            // are ticked.
            if (mids.Count == 0)
            {
                MessageBox.Show("请选择要合并打印的单号");
                return;
            }
            // Set before switching tabs so the load fired by the tab change sees merge mode.
            IsMergePrint = 1;
            this.tabMain.SelectTab(this.tabMain.TabPages[1]);
        }
        #endregion
    }
}
