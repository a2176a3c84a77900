/*
 * Shows the print styles available for one bill type and lets the user add, edit, rename, copy,
 * delete, set as default or print with a chosen style. The constructor reads the launch arguments
 * and decrypts some of them when asked. Load checks the user token and then calls Bindata, which
 * fills the grid from BLLBarCode. Each button handler reads the chosen row by cell position, calls
 * BLLBarCode.PrintStyleOperation with an action name or opens a dialog, and then reloads the list.
 * BillType, BillId, IsView, ParameterId and HasPrinterNameColumn are shared across these steps, so
 * Bindata must have run before a handler reads a row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using XFrame.Util;
using XFrame.Data;

using Client.QPY.BLL;
using Client.QPY.AppModel;

using Zenberex.BelreMex.Contract.Data;
using Zenberex.BelreMex.Contract.Task;


namespace Client.QPY.Forms
{
    public partial class StyleList : BaseForm
    {
        /// <summary>
        /// 单据类型：01、02、03, 05, 14       
        /// 01表销售出库单
        /// 02表采购入库单
        /// 03表仓库调拨单
        /// 05表客户对账单
        /// </summary>
        private string BillType { get; set; }
        /// <summary>
        /// 单据Id，查询销售或采购的出库单或进货单
        /// </summary>
        private string BillId { get; set; }
        /// <summary>
        /// 参数是否加密：0、1
        /// 不传则默认不加密。
        /// </summary>
        private string ParamsIsEncrypted { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>
        private string PrintFlag { get; set; }

        /// <summary>
        /// 查询到的客户对账列表的主表ID，在客户对账单打印时需要，由查询时返回
        /// </summary>
        private string ParameterId { get; set; }

        /// <summary>
        /// 是否仅查看
        /// 0：可编辑
        /// 1：只读
        /// </summary>
        private int IsView { get; set; }

        /// <summary>
        /// Bindata sets this each time from whether the returned table has a printername column.
        /// btnEditName_Click relies on it to know whether the bound row has a 默认打印机 column to read.
        /// </summary>
        public bool HasPrinterNameColumn { get; private set; }

        public StyleList(FrmArgs args)
            : base(args)
        {
            InitializeComponent();
            BillType = args.GetKeyValue("flagid");
            BillId = args.GetKeyValue("orderid");
            ParamsIsEncrypted = args.GetKeyValue("isencrypt");
            IsView = 0;
            // This branch runs only when there are more than seven arguments and one of them is
            // printflag. It forces read-only mode and needs a parameter id. Without one, it calls
            // Close and returns, which also skips the isview override and the decryption below.
            if (args.KeyValues.Count > 7 && args.KeyValues.ContainsKey("printflag")) //客户对账，单据查询之后传入
            {
                IsView = 1;
                PrintFlag = XFrame.Util._c.IfNull(args.GetKeyValue("printflag"));
                ParameterId = XFrame.Util._c.IfNull(args.GetKeyValue("parameterid"));
                if (string.IsNullOrEmpty(ParameterId))
                {
                    MessageBox.Show("请先查询！");
                    this.Close();
                    return;
                }
            }
            
            // An explicit isview argument overrides the value set above, including the forced 1
            // from the printflag branch.
            if (args.KeyValues.ContainsKey("isview"))
            {
                IsView = XFrame.Util._c.ToInt(args.GetKeyValue("isview"));
            }

            // Only the exact string "1" turns on decryption. BillType and BillId are replaced in
            // place, and empty values are left as they are. If the second call throws, BillType
            // stays decrypted while BillId keeps its encrypted text; the message is shown and
            // construction goes on.
            if (!string.IsNullOrEmpty(ParamsIsEncrypted) && "1".Equals(ParamsIsEncrypted))
            {
                try
                {
                    Security security = new Security();

                    if (!string.IsNullOrEmpty(BillType))
                    {
                        BillType = security.DecryptQueryString(BillType);
                    }

                    if (!string.IsNullOrEmpty(BillId))
                    {
                        BillId = security.DecryptQueryString(BillId);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public void Bindata()
        {
            // When no print flag was passed, "3" is sent. The grid is rebuilt from a new table on
            // every call, including each refresh.
            ResponsePacket res = new BLL.BLLBarCode().GetPrintStyles(BillType, string.IsNullOrEmpty(PrintFlag) ? "3" : PrintFlag);

            DataTable viewSource = new DataTable();
            // The column order is a contract with every handler below, which reads cells by index:
            // 0 is the id, 1 the name, 2 the default flag and 3 the category label.
            viewSource.Columns.Add(new DataColumn("编号", Type.GetType("System.Int32")));
            viewSource.Columns.Add(new DataColumn("报表样式", Type.GetType("System.String")));
            viewSource.Columns.Add(new DataColumn("是否默认样式", Type.GetType("System.String")));
            viewSource.Columns.Add(new DataColumn("样式类别", Type.GetType("System.String")));
            viewSource.Columns.Add(new DataColumn("备注", Type.GetType("System.String")));

            DataTable dataSource = null;

            // This is reset before the response is checked, so after a failed load it reads false
            // even if the grid still shows older data.
            this.HasPrinterNameColumn = false;

            // A non-positive State, or a response without a table, shows the server message and
            // leaves the previous data source bound to the grid.
            if (res.State > 0)
            {
                if ((dataSource = res.GetResultItemValue("table") as DataTable) != null)
                {
                    this.HasPrinterNameColumn = dataSource.Columns.Contains("printername");

                    DataTable CveDistinctTable = null;

                    DataRow drNew;

                    // ToTable with distinct set to true merges rows that match on every listed
                    // column, so a style that repeats in the source appears once. When printername
                    // is present, rows that differ only in printer name stay separate.
                    if (!this.HasPrinterNameColumn)
                    {
                        CveDistinctTable = dataSource.DefaultView.ToTable(
                            true,
                            "reportid",
                            "reportname", 
                            "isdefalutname", 
                            "rentid", 
                            "remarks"
                            );
                    }
                    else
                    {
                        CveDistinctTable = dataSource.DefaultView.ToTable(
                            true,
                            "reportid",
                            "reportname",
                            "isdefalutname",
                            "rentid",
                            "remarks", 
                            "printername"
                            );

                        // The printer column is appended last, at index 5, so the positional
                        // indexes 0 to 3 used by the handlers do not move.
                        viewSource.Columns.Add(new DataColumn("默认打印机", Type.GetType("System.String")));
                    }

                    foreach (DataRow drOld in CveDistinctTable.Rows)
                    {
                        drNew = viewSource.NewRow();

                        // Only a rentid of "-1" is labelled 系统样式; any other value is labelled
                        // 私有样式. Delete, edit and rename block system styles by comparing this
                        // label text, so changing the label here changes those guards.
                        if (_c.IfNull(drOld["rentid"]) != "-1")
                        {
                            drNew["样式类别"] = "私有样式";
                        }
                        else
                        {
                            drNew["样式类别"] = "系统样式";
                        }
                        drNew["编号"] = _c.ToInt(drOld["reportid"]);
                        drNew["报表样式"] = _c.IfNull(drOld["reportname"]);
                        drNew["是否默认样式"] = _c.IfNull(drOld["isdefalutname"]);
                        drNew["备注"] = _c.IfNull(drOld["remarks"]);

                        if (this.HasPrinterNameColumn)
                        {
                            drNew["默认打印机"] = _c.IfNull(drOld["printername"]);
                        }

                        viewSource.Rows.Add(drNew);
                    }

                    dGridView.DataSource = viewSource;
                }
                else
                {
                    MessageBox.Show(res.Message.Trim());
                }
            }
            else
            {
                MessageBox.Show(res.Message.Trim());
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // A row counts as chosen if a whole row is selected or any cell is current. When both
            // apply, the first selected row wins over the current cell's row.
            if (dGridView.SelectedRows.Count == 0 && dGridView.CurrentCell == null)
            {
                MessageBox.Show("请选择一行样式！");
                return;
            }

            string reportid = string.Empty;
            string reporttype = string.Empty;//0是私有，-1是系统
            int tempindex = 0;

            if (dGridView.SelectedRows.Count == 0)
            {
                reportid = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[0].Value);
                reporttype = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[3].Value).Trim();
                // The row index is kept so that a successful delete can remove exactly this grid
                // row without reloading.
                tempindex = dGridView.CurrentCell.OwningRow.Index;
            }
            else
            {
                reportid = _c.IfNull(dGridView.SelectedRows[0].Cells[0].Value);
                reporttype = _c.IfNull(dGridView.SelectedRows[0].Cells[3].Value).Trim();
                tempindex = dGridView.SelectedRows[0].Index;
            }

            if (!string.IsNullOrEmpty(reporttype) && reporttype.Equals("系统样式", StringComparison.CurrentCultureIgnoreCase))
            {
                MessageBox.Show("系统样式不允许删除！");
                return;
            }

            // A delete sends only the action, the bill type and the report id. On success the row
            // is removed locally by its remembered index rather than by a reload, and the server
            // message is shown either way.
            ResponsePacket res = new BLL.BLLBarCode().PrintStyleOperation("delete", BillType, "", reportid, "", "", null, 0, "");

            if (res.State > 0)
            {
                dGridView.Rows.RemoveAt(tempindex);
            }
            MessageBox.Show(res.Message);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.Bindata();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // An empty RdlcId with the action "add" tells the editor to create a new style. The
            // list is reloaded after the modal dialog closes, whatever its result.
            StyleEdit edit = new StyleEdit(CurrentFrmArgs);
            edit.BillId = this.BillId;
            edit.BillType = this.BillType;
            edit.RdlcId = string.Empty;
            edit.IsView = this.IsView;
            edit.ParameterId = this.ParameterId;

            // The optional billtype argument becomes the editor's display name; it is a different
            // key from flagid, which supplied BillType.
            if (CurrentFrmArgs.KeyValues.ContainsKey("billtype"))
            {
                edit.BillName = CurrentFrmArgs.GetKeyValue("billtype");
            }

            edit.Action = "add";
            edit.ShowDialog();
            this.Bindata();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dGridView.SelectedRows.Count == 0 && dGridView.CurrentCell == null)
            {
                MessageBox.Show("请选择一行样式！");
                return;
            }

            string reportid = string.Empty;
            string reporttype = string.Empty;

            if (dGridView.SelectedRows.Count == 0)
            {
                reportid = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[0].Value);
                reporttype = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[3].Value).Trim();
            }
            else
            {
                reportid = _c.IfNull(dGridView.SelectedRows[0].Cells[0].Value);
                reporttype = _c.IfNull(dGridView.SelectedRows[0].Cells[3].Value).Trim();
            }

            // An id that is blank after trimming stops the action before any system-style check or
            // server call.
            if (string.IsNullOrEmpty(reportid.Trim()))
            {
                MessageBox.Show("编号不存在！");
                return;
            }

            if (!string.IsNullOrEmpty(reporttype) && reporttype.Equals("系统样式", StringComparison.CurrentCultureIgnoreCase))
            {
                MessageBox.Show("系统样式不允许编辑修改！");
                return;
            }

            StyleEdit edit = new StyleEdit(CurrentFrmArgs);
            edit.BillId = this.BillId;
            edit.BillType = this.BillType;
            edit.IsView = this.IsView;
            edit.RdlcId = reportid.Trim();
            edit.ParameterId = this.ParameterId;
            // The id comes straight from the grid as plain text, so the editor is told its
            // parameters are not encrypted, even when the launch arguments were.
            edit.ParamsIsEncrypted = "0";

            if (CurrentFrmArgs.KeyValues.ContainsKey("billtype"))
            {
                edit.BillName = CurrentFrmArgs.GetKeyValue("billtype");
            }

            edit.Action = "edit";
            edit.ShowDialog();
            this.Bindata();
        }

        private void btnEditName_Click(object sender, EventArgs e)
        {
            if (dGridView.SelectedRows.Count == 0 && dGridView.CurrentCell == null)
            {
                MessageBox.Show("请选择一行样式！");
                return;
            }

            string reportid = string.Empty;

            string reporttype = string.Empty;

            string oldreportname = string.Empty;

            string oldisdefault = string.Empty;

            string defaultPrinter = string.Empty;

            if (dGridView.SelectedRows.Count == 0)
            {
                reportid = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[0].Value);
                oldreportname = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[1].Value);
                oldisdefault = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[2].Value);
                reporttype = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[3].Value).Trim();

                if (this.HasPrinterNameColumn)
                {
                    // The printer name is read by column name through the bound DataRowView, not
                    // by cell index. This happens only when the last Bindata found a printername
                    // column.
                    defaultPrinter = _c.IfNull((dGridView.CurrentCell.OwningRow.DataBoundItem as DataRowView)["默认打印机"]);
                }
            }
            else
            {
                reportid = _c.IfNull(dGridView.SelectedRows[0].Cells[0].Value);
                oldreportname = _c.IfNull(dGridView.SelectedRows[0].Cells[1].Value);
                oldisdefault = _c.IfNull(dGridView.SelectedRows[0].Cells[2].Value);
                reporttype = _c.IfNull(dGridView.SelectedRows[0].Cells[3].Value).Trim();

                if (this.HasPrinterNameColumn)
                {
                    defaultPrinter = _c.IfNull((dGridView.SelectedRows[0].DataBoundItem as DataRowView)["默认打印机"]);
                }
            }

            if (string.IsNullOrEmpty(reportid.Trim()))
            {
                MessageBox.Show("编号不存在！");
                return;
            }

            if (!string.IsNullOrEmpty(reporttype) && reporttype.Equals("系统样式", StringComparison.CurrentCultureIgnoreCase))
            {
                MessageBox.Show("系统样式不允许编辑！");
                return;
            }

            // The dialog starts with the current name and printer. Its result is read after
            // ShowDialog returns, and only OK leads to a server call.
            StyleName styleName = new StyleName();
            styleName.ReportName = oldreportname.Trim();
            styleName.PrinterName = defaultPrinter;
            styleName.ShowDialog();

            if (styleName.DialogResult == DialogResult.OK)
            {
                #region 编辑名称
                // Single quotes are removed from the new name before it is sent.
                string newreportname = styleName.ReportName.Replace("'", "");
                string newprintername = styleName.PrinterName;
                styleName.Close();
                styleName.Dispose();

                // For a rename, the third argument carries the printer name. The default flag is
                // passed as 1 when the grid shows "是" and 0 otherwise, so the style's current
                // default state goes along with the new name. On a non-positive State nothing is
                // shown and the grid keeps its data.
                ResponsePacket res = new
                BLL.BLLBarCode().PrintStyleOperation("rename", BillType, newprintername, reportid, newreportname, "", null, oldisdefault.Equals("是", StringComparison.CurrentCultureIgnoreCase) ? 1 : 0, "");
                if (res.State > 0)
                {
                    this.Bindata();
                }
                #endregion
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (dGridView.SelectedRows.Count == 0 && dGridView.CurrentCell == null)
            {
                MessageBox.Show("请选择一行样式！");
                return;
            }

            string reportid = string.Empty;
            string reportname = string.Empty;

            if (dGridView.SelectedRows.Count == 0)
            {
                reportid = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[0].Value);
                reportname = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[1].Value);
            }
            else
            {
                reportid = _c.IfNull(dGridView.SelectedRows[0].Cells[0].Value);
                reportname = _c.IfNull(dGridView.SelectedRows[0].Cells[1].Value);
            }

            if (string.IsNullOrEmpty(reportid.Trim()))
            {
                MessageBox.Show("编号不存在！");
                return;
            }

            // For setdefault, the third argument carries BillId and the flag is 1. The grid
            // reloads only on success, and no message is shown in either case.
            ResponsePacket res = new BLL.BLLBarCode().PrintStyleOperation("setdefault", BillType, this.BillId, reportid, reportname, "", null, 1, "");

            if (res.State > 0)
            {
                this.Bindata();
            }
        }

        private void btnCopyAdd_Click(object sender, EventArgs e)
        {
            if (dGridView.SelectedRows.Count == 0 && dGridView.CurrentCell == null)
            {
                MessageBox.Show("请选择一行样式！");
                return;
            }

            string reportid = string.Empty;
            string reportname = string.Empty;

            if (dGridView.SelectedRows.Count == 0)
            {
                reportid = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[0].Value);
                reportname = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[1].Value);
            }
            else
            {
                reportid = _c.IfNull(dGridView.SelectedRows[0].Cells[0].Value);
                reportname = _c.IfNull(dGridView.SelectedRows[0].Cells[1].Value);
            }

            if (string.IsNullOrEmpty(reportid.Trim()))
            {
                MessageBox.Show("编号不存在！");
                return;
            }

            // For copyadd, the selected style's id and name are sent with BillId and a flag of 0.
            // The copy only appears after the reload that follows a positive State.
            ResponsePacket res = new BLL.BLLBarCode().PrintStyleOperation("copyadd", BillType, this.BillId, reportid, reportname, "", null, 0, "");
            if (res.State > 0)
            {
                this.Bindata();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (dGridView.SelectedRows.Count == 0 && dGridView.CurrentCell == null)
            {
                MessageBox.Show("请选择一行样式！");
                return;
            }

            string reportid = string.Empty;

            if (dGridView.SelectedRows.Count == 0)
            {
                reportid = _c.IfNull(dGridView.CurrentCell.OwningRow.Cells[0].Value);
            }
            else
            {
                reportid = _c.IfNull(dGridView.SelectedRows[0].Cells[0].Value);
            }      
      
            if (string.IsNullOrEmpty(reportid.Trim()))
            {
                MessageBox.Show("编号不存在！");
                return;
            }
            // The chosen id is written into the shared CurrentFrmArgs dictionary as rdlcid, so it
            // stays there for anything that later reads those arguments, including forms opened
            // from this list afterwards.
            this.CurrentFrmArgs.KeyValues["rdlcid"] = reportid;
            PrintBill printBill = new PrintBill(this.CurrentFrmArgs);
            printBill.IsView = this.IsView;
            printBill.ParameterId = this.ParameterId;
            printBill.ShowDialog();
        }

        private void StyleList_Load(object sender, EventArgs e)
        {
            // The token check runs before any data is loaded. A result of 0 closes the form
            // through the close handler and skips Bindata; any other value counts as success.
            int valid_res = new BLL.BLLBarCode().CheckUserByToken(this.CurrentFrmArgs);
            if (valid_res == 0)
            {
                MessageBox.Show("验证失败，请重试？");
                btnClose_Click(null, null);
                return;
            }

            this.Bindata();
        }

        private void StyleList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing on FormClosed means this instance cannot be shown again once it has been
            // closed.
            this.Dispose();
        }
    }
}
