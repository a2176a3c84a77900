/*
 * Lets a user filter documents, pick rows in a grid and push the picked documents with their line
 * items into a separately configured invoicing database, then report the new status back to a
 * remote service. On Load, InitializeData fills the filter dropdowns. BtnSerch_Click turns the
 * filters into a WHERE fragment, binds the result to gvDetail, refreshes the totals and adds a
 * per-row button column. That button opens an EnsureCustomer dialog and then calls BtnAdd_Click
 * for that single row. The fields FrmCustomer and SelectCustomer carry the dialog's choice into
 * BtnAdd_Click, which resets the flag once it has read the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BarCode.DAO;
using BarCode.Entity;
using BarCode.Util;
using Zenberex.BelreMex.Contract.Data;
using XFrame.Json;
using XFrame.Util;


namespace BarCode
{
    /// <summary>
    /// 单据开票对接
    /// </summary>
    public partial class EnsureTheDocking : XFrame.Win.Forms.BaseForm
    {
        /// <summary>
        /// 单据条件查询语句
        /// </summary>
        private string _StrWhere = string.Empty;

        /// <summary>
        /// Last customer dialog opened from a row button; BtnAdd_Click reads its properties only
        /// while SelectCustomer is true.
        /// </summary>
        private EnsureCustomer FrmCustomer;
        /// <summary>
        /// True only between an OK from the row dialog and the end of the BtnAdd_Click call that
        /// follows it, so invoices made from the toolbar button use the row's own customer data.
        /// </summary>
        private bool SelectCustomer;
        
        public EnsureTheDocking()
        {         
            // No data is loaded here; the dropdowns are filled from EnsureTheDocking_Load.
            InitializeComponent();   
        }
         
        private void InitializeData()
        {
            // Moves the start date back to the first day of the current month, e.g. on the 17th
            // AddDays(1 - 17) = AddDays(-16).
            txtBeginDate.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day);
            //初始化下拉框 
            DataSet DSData = new BLLBarCode().GetPaymentAndRoute();
            if (DSData != null && DSData.Tables.Count > 0)
            {
                foreach (DataTable dt in DSData.Tables)
                {
                    // Every returned table gets an empty first row, so each dropdown opens with a
                    // blank choice, and BtnSerch_Click treats blank text as "no filter".
                    DataRow dr = dt.NewRow();
                    dt.Rows.InsertAt(dr, 0);
                    // Only the table named "payment" (case-insensitive) is bound; any other table
                    // in the set gets the blank row but is not shown.
                    if (dt.TableName.Equals("payment", StringComparison.CurrentCultureIgnoreCase) && dt != null && dt.Rows.Count > 0)
                    {                        
                        ddlplayment.DataSource = dt;
                        ddlplayment.DisplayMember = "name";
                        ddlplayment.ValueMember = "id";
                    }
                }
            }

            DataTable dt2 = new BLLBarCode().GetDiliverType();
            if (dt2 != null)
            {
                DataRow dr = dt2.NewRow();
                dt2.Rows.InsertAt(dr, 0);
                ddlDeliver.DataSource = dt2;
                ddlDeliver.DisplayMember = "name";
                ddlDeliver.ValueMember = "id";
            }

            ddlMakeinvoice.DisplayMember = "Text";
            ddlMakeinvoice.ValueMember = "Value";
            // Item order matters: index 0 is blank, so that option adds no HASTAX condition in
            // BtnSerch_Click.
            ddlMakeinvoice.DataSource = new List<ComboxItem>() { new ComboxItem("", ""), new ComboxItem("否", "0"), new ComboxItem("是", "1") };
            // Defaults to "否" (value "0"), so a first search without changes adds HASTAX = 0.
            ddlMakeinvoice.SelectedIndex = 1;

            ddlTransactiontype.DisplayMember = "Text";
            ddlTransactiontype.ValueMember = "Value";
            // BtnSerch_Click maps these by SelectedIndex (1..5) to dnotype codes, so adding or
            // reordering items here must be matched in that switch.
            ddlTransactiontype.DataSource = new List<ComboxItem>() 
            { 
                        new ComboxItem("","")
                        ,new ComboxItem("销售单","0")
                        ,new ComboxItem("销售退货单","1")
                        ,new ComboxItem("维修单","2")
                        ,new ComboxItem("理赔订单","3")
                        ,new ComboxItem("调拨出库","4")
            };
        }
         
        /// <summary>
        /// 系统设置数据库连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llSetting_Click(object sender, EventArgs e)
        {
            // Modal; BtnAdd_Click later reads AppUtil.EnsuretheDBSetting and refuses to run while
            // its Server or Database is empty.
            EnsureThedockingIp ensureThedockingIp = new EnsureThedockingIp();
            ensureThedockingIp.ShowDialog();
        }
        /// <summary>
        /// 查询单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSerch_Click(object sender, EventArgs e)
        {
            // Every clause starts with " and ", so with no filters set the result is an empty
            // string.
            StringBuilder strWhere = new StringBuilder();
            if (txtBeginDate.Text.Trim() != "")
            {
                // The pickers use the custom format yyyy-MM-dd, the same zero-padded shape as
                // to_char(auditdate,'yyyy-mm-dd'), so the text comparison orders dates correctly,
                // e.g. '2023-01-31' < '2023-02-01'.
                strWhere.Append(" and to_char(auditdate,'yyyy-mm-dd')>= '" + txtBeginDate.Text.Trim() + "'");
            }
            if (txtEndDate.Text.Trim() != "")
            {
                strWhere.Append(" and to_char(auditdate,'yyyy-mm-dd')<= '" + txtEndDate.Text.Trim() + "'");
            }
            
            if (!string.IsNullOrEmpty(ddlTransactiontype.Text))
            {
                // "1=1" is kept only if the text is non-empty but the index is outside 1..5.
                var strtype = "1=1";                
                switch (ddlTransactiontype.SelectedIndex)
                {
                    case 1: strtype = "dnotype='SS'"; break;
                    case 2: strtype = "dnotype='ST'"; break;
                    case 3: strtype = "dnotype='WX'"; break;
                    case 4: strtype = "dnotype='RC'"; break;
                    case 5: strtype = "dnotype='SL'"; break;
                }
                strWhere.Append(" and " + strtype);
            }
            if (txtDocno.Text.Trim() != "")
            {
                // Free-text filters double single quotes before being placed inside the quoted SQL
                // literal.
                strWhere.Append(" and docno like '%" + txtDocno.Text.Trim().Replace("'", "''") + "%'");
            }

            if (!string.IsNullOrEmpty(txtInvoiceunit.Text))
            {
                strWhere.Append(" and Invoiceunit like '%" + txtInvoiceunit.Text.Trim().Replace("'", "''") + "%'");
            }

            if (!string.IsNullOrEmpty(txtEmp.Text))
            {
                strWhere.Append(" and EMPNAME like '%" + txtEmp.Text.Trim().Replace("'", "''") + "%'");
            }

            if (txtCustomer.Text.Trim() != "")
            {
                // The "精确" box switches between an exact name match and a contains match.
                if (ischeck.Checked)
                {
                    strWhere.Append(" and custname = '" + txtCustomer.Text.Trim().Replace("'", "''") + "'");
                }
                else
                {
                    strWhere.Append(" and custname like '%" + txtCustomer.Text.Trim().Replace("'", "''") + "%'");
                }
            }

            if (!string.IsNullOrEmpty(ddlDeliver.Text))
            {
                // The blank first row inserted in InitializeData leaves Text empty, so no
                // deliverid clause is added for it.
                strWhere.Append(" and deliverid = " + ddlDeliver.SelectedValue);
            }

            if (!string.IsNullOrEmpty(ddlplayment.Text))
            {
                strWhere.Append(" and Paymentid = " + ddlplayment.SelectedValue);
            }            

            if (!string.IsNullOrEmpty(ddlMakeinvoice.Text))
            {
                strWhere.Append(" and HASTAX = " + _c.ToInt(ddlMakeinvoice.SelectedValue).ToString());
            }            

            if (txtRemarks.Text.Trim() != "")
            {
                strWhere.Append(" and remarks like '%" + txtRemarks.Text.Trim().Replace("'", "''") + "%'");
            }
            _StrWhere = strWhere.ToString();
            gvDetail.AutoGenerateColumns = false;
            // Columns come only from the designer, because AutoGenerateColumns is off; each
            // designer column binds by DataPropertyName.
            DataTable dt = new BLLBarCode().GetEnsureTheDockingDnocno(_StrWhere);
            gvDetail.DataSource = dt;
            // TotalRow reads the new DataTable by column name, so it does not depend on the button
            // column added below.
            TotalRow();
            // A fresh result has no checked rows, so the selection totals restart at zero.
            lb_selectamt.Text = "0";
            lb_selectdec.Text = "0";
            lb_selectfamt.Text = "0";
            gvDetailAddButton();
        }

        private void gvDetailAddButton()
        {
            // The check keeps repeated searches from adding a second button column.
            if (!gvDetail.Columns.Contains("gvOption"))
            {
                DataGridViewButtonColumn gvOption = new DataGridViewButtonColumn();
                gvOption.Name = "gvOption";
                gvOption.HeaderText = "操作";
                gvOption.Text = "开票";
                gvOption.UseColumnTextForButtonValue = true;
                // Inserting at index 0 moves every designer column one place right;
                // TotalSelectRows reads cells by these shifted indexes.
                gvDetail.Columns.Insert(0, gvOption);
            }
        }

        private void gvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gvDetail.Columns[e.ColumnIndex].Name.Equals("gvOption"))
            {  
                // Unchecks every row and checks only the clicked one, so BtnAdd_Click invoices
                // just this document.
                for (int i = 0; i < gvDetail.Rows.Count; i++) 
                {
                    gvDetail.Rows[i].Cells["colChecked"].Value = false;
                }
                gvDetail.Rows[e.RowIndex].Cells["colChecked"].Value = true;
                TotalSelectRows();

                SelectCustomer = false;

                // The dialog is prefilled with the row's customer and invoice details so the user
                // can confirm or change them.
                FrmCustomer = new EnsureCustomer();
                var row = gvDetail.Rows[e.RowIndex];
                if (row != null)
                {                     
                    var dr = (row.DataBoundItem as DataRowView).Row;
                    FrmCustomer.CustomerId = _c.ToInt(dr["customerid"]);
                    FrmCustomer.CustomerCode = _c.IfNull(dr["customercode"]);
                    FrmCustomer.CustomerName = _c.IfNull(dr["custname"]);
                    FrmCustomer.INVOICEUNIT = _c.IfNull(dr["invoiceunit"]);
                    FrmCustomer.TAXPAYERNO = _c.IfNull(dr["taxpayerno"]);
                    FrmCustomer.INVOICE_ADDR = _c.IfNull(dr["invoice_addr"]);
                    FrmCustomer.INVOICE_TEL = _c.IfNull(dr["invoice_tel"]);
                    FrmCustomer.FINANCE_TEL = _c.IfNull(dr["finance_tel"]);
                    FrmCustomer.INVOICE_BANK = _c.IfNull(dr["invoice_bank"]);
                    FrmCustomer.INVOICE_BANKNO = _c.IfNull(dr["invoice_bankno"]);

                    DialogResult r = FrmCustomer.ShowDialog();
                    if (r == DialogResult.OK)
                    {
                        // OK makes BtnAdd_Click take the customer code, name and invoice fields
                        // from the dialog instead of from the row.
                        SelectCustomer = true;
                    }
                    else {
                        SelectCustomer = false; 
                        // Cancel stops here, so nothing is invoiced.
                        return;
                    }
                }
                BtnAdd_Click(sender, e);
                return;
            }
            if (gvDetail.Columns[e.ColumnIndex].Name.Equals("colChecked", StringComparison.CurrentCultureIgnoreCase))
            {
                // A click on the check box column updates the selection totals.
                TotalSelectRows();
            }
        }

        public void TotalSelectRows() {
            decimal price = 0;
            decimal decprice = 0;
            decimal famt = 0;

            for (int i = 0; i < gvDetail.Rows.Count; i++)
            {
                // EditedFormattedValue is read because a check box cell still in edit mode has not
                // yet committed its new state to Value.
                if (_c.ToBoolean(gvDetail.Rows[i].Cells["colChecked"].EditedFormattedValue)) 
                {
                    // Indexes assume the button column at 0: cell 9 is TLAMT (sales), 12 is TLFAMT
                    // (cost) and 11 is AUTAMT (amount after reduction).
                    price += _c.ToDecimal(gvDetail.Rows[i].Cells[9].Value);
                    decprice += _c.ToDecimal(gvDetail.Rows[i].Cells[12].Value);
                    famt += _c.ToDecimal(gvDetail.Rows[i].Cells[11].Value); 
                }
            }
            lb_selectamt.Text = price.ToString();
            // famt holds AUTAMT and goes to the after-reduction label; decprice holds TLFAMT and
            // goes to the cost label below.
            lb_selectdec.Text = famt.ToString();
            lb_selectfamt.Text = decprice.ToString();
        }

        public void TotalRow()
        {
            decimal SaleAmt = 0;
            decimal famt = 0;
            decimal decprice = 0;
            DataTable dt = gvDetail.DataSource as DataTable;
            // A null or empty table leaves all three totals at 0.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    SaleAmt += _c.ToDecimal(dt.Rows[i]["tlamt"]);
                    famt += _c.ToDecimal(dt.Rows[i]["tlfamt"]); 
                    decprice += _c.ToDecimal(dt.Rows[i]["autamt"]);
                }
            }
            labSaleAmt.Text = SaleAmt.ToString();
            lbFamt.Text = famt.ToString();
            lbdecAmt.Text = decprice.ToString();
        }

        private void EnsureTheDocking_Load(object sender, EventArgs e)
        {
            InitializeData();
        }

        private void cbAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < gvDetail.Rows.Count; i++)
            {                 
                // Sets the committed Value on every row, including rows the current filter
                // returned but the user never touched.
                gvDetail.Rows[i].Cells["colChecked"].Value = cbAll.Checked;
            }
            TotalSelectRows();
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            #region 前置校验
            BarCode.Entity.IDBSetting setting = null;
            setting = AppUtil.EnsuretheDBSetting;
            // Stops before any row is read unless the invoicing database setting names both a
            // server and a database.
            if (setting == null || string.IsNullOrEmpty(setting.Database) || string.IsNullOrEmpty(setting.Server))
            {
                MessageBox.Show("请先完成配置数据库");
                return;
            }
            #endregion

            //开票
            List<EnsureThe> ensuretheList = new List<EnsureThe>();
            var requestList = new List<Dictionary<string,string>>();
            foreach (DataGridViewRow tr in gvDetail.Rows)
            {
                DataRowView drv = tr.DataBoundItem as DataRowView;
                DataGridViewCheckBoxCell ch = (tr.Cells[colChecked.Name] as DataGridViewCheckBoxCell);
                // Rows without a bound DataRowView are skipped, as are unchecked rows.
                if (drv != null && ch != null && _c.ToBoolean(ch.Value))
                { 
                    #region 主表
                    int id = _c.ToInt(drv["Id"]);
                    string XSDH = _c.IfNull(drv["docno"]);
                    string KHMC = "";
                    if (cbunity.Checked)
                    {
                        // With "以开票单位" ticked, the invoice unit name wins and the dialog's name is
                        // ignored, e.g. invoiceunit "" and custname "A" gives "A"; otherwise the
                        // dialog's name is used when one was confirmed, else the row's custname.
                        KHMC = string.IsNullOrEmpty(_c.IfNull(drv["invoiceunit"])) ? _c.IfNull(drv["custname"]) : _c.IfNull(drv["invoiceunit"]);
                    }
                    else { KHMC = SelectCustomer ? _c.IfNull(FrmCustomer.CustomerName) : _c.IfNull(drv["custname"]); }
                     
                    string KHDM = SelectCustomer ? _c.IfNull(FrmCustomer.CustomerCode) : _c.IfNull(drv["customercode"]);
                    string BZ = _c.IfNull(drv["remarks"]);
                    string DATE1 = _c.IfNull(drv["auditdate"]);
                    decimal AMT = _c.ToDecimal(drv["AUTAMT"]);
                    string bt = _c.IfNull(drv["dnotype"]);

                    string taxpayerno = SelectCustomer ? _c.IfNull(FrmCustomer.TAXPAYERNO) : _c.IfNull(drv["taxpayerno"]);
                    string invoice_addr = SelectCustomer ? _c.IfNull(FrmCustomer.INVOICE_ADDR) : _c.IfNull(drv["invoice_addr"]);
                    string invoice_tel = SelectCustomer ? _c.IfNull(FrmCustomer.INVOICE_TEL) : _c.IfNull(drv["invoice_tel"]);
                    string finance_tel = SelectCustomer ? _c.IfNull(FrmCustomer.FINANCE_TEL) : _c.IfNull(drv["finance_tel"]);
                    string invoice_bank = SelectCustomer ? _c.IfNull(FrmCustomer.INVOICE_BANK) : _c.IfNull(drv["invoice_bank"]);
                    string invoice_bankno = SelectCustomer ? _c.IfNull(FrmCustomer.INVOICE_BANKNO) : _c.IfNull(drv["invoice_bankno"]);
                    string invoiceunit = SelectCustomer ? _c.IfNull(FrmCustomer.INVOICEUNIT) : _c.IfNull(drv["invoiceunit"]);

                    EnsureThe ensurethe = new EnsureThe()
                    {
                        XSDH = XSDH,
                        KHDM = KHDM,
                        KHMC = KHMC,
                        BZ = BZ,
                        DATE1 = !string.IsNullOrEmpty(DATE1)? DateTime.Parse(DATE1).ToString("yyyy-MM-dd HH:mm:ss"):string.Empty,
                        AMT = AMT,
                        taxpayerno = taxpayerno,
                        invoice_addr = invoice_addr,
                        invoice_tel = invoice_tel,
                        finance_tel = finance_tel,
                        invoice_bank = invoice_bank,
                        invoice_bankno = invoice_bankno,
                        invoiceunit = invoiceunit,
                    };
                    #endregion

                    #region 请求参数

                    // Each document's id and type are collected for the write-back call, which
                    // sends them as the JSON "bills" parameter.
                    requestList.Add(new Dictionary<string, string>() { { "id", id.ToString() }, { "bt", bt.ToString() } });

                    #endregion

                    #region 明细

                    //获取明细
                    DataTable dtItems = new BLLBarCode().GetEnsureTheDetail(id, bt);
                    // One document without detail lines aborts the whole batch before anything is
                    // saved, including documents already built in earlier iterations.
                    if (dtItems == null || dtItems.Rows.Count == 0)
                    {
                        SelectCustomer = false;
                        MessageBox.Show("无明细数据");
                        return;
                    }

                    foreach (var item in dtItems.Rows)
                    {
                        var drw = item as DataRow;
                        // The unit becomes "升" when cpy equals 1, otherwise the row's unitname;
                        // both product name fields take prodname, and zkl is fixed at 1.
                        ensurethe.Items.Add(new EnsureTheItem() 
                        {
                            CPDM = _c.IfNull(drw["prodcode"]),
                            cpmc = _c.IfNull(drw["prodname"]),
                            cpmc2 = _c.IfNull(drw["prodname"]),
                            cpdw =  _c.ToDecimal(drw["cpy"]) == 1 ? "升" : _c.IfNull(drw["unitname"]),
                            cpsl = _c.ToDecimal(drw["qty"]),
                            cpdj = _c.ToDecimal(drw["ORPRICE"]),
                            hsdj = _c.ToDecimal(drw["taxPrice"]),
                            bhsje = _c.ToDecimal(drw["NotaxAmt"]),
                            se = _c.ToDecimal(drw["AmountofTax"]),
                            hsje = _c.ToDecimal(drw["taxAmt"]),
                            sl = _c.ToDecimal(drw["tax"]),
                            zkl = 1,
                            cpy = _c.ToDecimal(drw["cpy"]),
                            tax_categorycode = _c.IfNull(drw["tax_categorycode"]),
                            packnumber = _c.IfNull(drw["packnumber"])
                        }); 
                    }
                    #endregion

                    #region Emsure系统开单
                    ensuretheList.Add(ensurethe);

                    #endregion
                }
            }
            // Clears the dialog choice so a later toolbar click reads customer data from the rows
            // again.
            SelectCustomer = false;

            #region Emsure系统开单
            var result = false;
            
            BLLEnsurethe emsure = new BLLEnsurethe();
            // All documents are passed to Save in one call; the write-back below runs only when it
            // returns true.
            result = emsure.Save(ensuretheList);

            if (result) //回写接口
            {

                BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
                var request = new RequestPacket("BarCodeAction.UpdateEnsureThe");
                // The write-back call carries the same id/type pairs collected in the loop,
                // together with the current rent and chain ids.
                request.SetParameter("bills", JsonUtil.ObjectToJson(requestList));
                request.SetParameter("rentid", AppUtil.CurrentRentId);
                request.SetParameter("chainid", AppUtil.CurrentChainId);
                var response = caller.Entrance(request);
                // A State of zero or above counts as success; the grid is then reloaded with
                // whatever filters the controls currently hold.
                if (response.State >= 0)
                {
                    MessageBox.Show("开票成功");
                    BtnSerch_Click(null, null);
                }
                else
                {
                    // The invoices are already saved at this point, only the source documents'
                    // status update failed.
                    MessageBox.Show("开票已保存，但回写单据状态失败，请勿重复开票");
                }
            }
            else {
                // Appending "" turns a null message into an empty string before it is shown.
                MessageBox.Show(emsure.Logger.EMessages + ""); 
            }
            #endregion
        }

        private void btn_sync_Click(object sender, EventArgs e)
        {
            BarCode.Forms.EnsureSyncTicketno frm = new BarCode.Forms.EnsureSyncTicketno();
            // Setting Owner ties the sync dialog to this form while it is shown modally.
            frm.Owner = this;
            frm.ShowDialog();
        }
    }
}
