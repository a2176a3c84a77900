/*
 * Shows a bill or list report in a Stimulsoft viewer and sends it to the printer as soon as the
 * form loads. The constructor reads its settings from the form arguments' KeyValues dictionary and
 * decrypts bill type and id when isencrypt is "1". PrintBill_Load then fetches data and the stored
 * template through BLLPrint, using one of two request styles chosen by IsRdlcPrint and, within the
 * second, by IsView. It registers the returned tables under the names the template expects, loads
 * the template bytes, renders, applies a stored printer name and prints. The form closes itself on
 * a missing template id, a service error, an exception or a confirmed print dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Zenberex.BelreMex.Contract.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using Client.QPY.BLL;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Export;

namespace Client.QPY.Forms
{
    public class PrintBill : BaseForm
    {
        private IContainer components = null;
        private BackgroundWorker backgroundWorker1;
        private StiViewerControl stiViewerControl1;

        /// <summary>
        /// 单据类型
        /// </summary>
        private string BillType { get; set; }

        /// <summary>
        /// 单据Id
        /// </summary>
        private string BillId { get; set; }

        /// <summary>
        /// 打印模板的ID
        /// </summary>
        private string RdlcId { get; set; }

        /// <summary>
        /// 模块编码
        /// </summary>
        private string ModuleId { get; set; }

        /// <summary>
        /// 动作
        /// </summary>
        private string Action { get; set; }

        /// <summary>
        /// 参数ID是否加密 0=未加密 1=已加密
        /// </summary>
        private string ParamsIsEncrypted { get; set; }

        /// <summary>
        /// 参数Id
        /// </summary>
        public string ParameterId { get; set; }

        /// <summary>
        /// 0:标准打印格式 1：打印模板(通过单据信息开单 2完整开单信息) 2:自定义打印模板 3列表打印(通过单据列表开单) 4列表打印(通过单据列表显示模板编辑框，编辑开单)
        /// </summary>
        public int IsView { get; set; }

        /// <summary>
        /// 是否显示报表 0不显示 1显示
        /// </summary>
        public int IsRdlcPrint { get; set; }

        /// <summary>
        /// Holds the same dictionary instance as CurrentFrmArgs.KeyValues, because the reference is
        /// assigned and not copied. In mode 2 it is passed whole to GetPrintInfoByNewMethods.
        /// </summary>
        public Dictionary<string, string> DictionaryArgs { get; set; }

        public PrintBill(FrmArgs currentArgs)
            : base(currentArgs)
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;

            // KeyValues must be non-null here, because GetDictionaryValue calls ContainsKey on it
            // directly.
            DictionaryArgs = this.CurrentFrmArgs.KeyValues;
            IsRdlcPrint = XFrame.Util._c.ToInt(GetDictionaryValue(DictionaryArgs, "IsRDLCPrint"));

            // Mode 2 identifies the bill only by the "billtype" value and fixes BillId at "-1".
            // The other modes read the type from "flagid" and the id from "orderid".
            if (IsRdlcPrint == 2)
            {
                BillType = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "billtype"));
                BillId = "-1";
            }
            else
            {
                BillType = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "flagid"));
                BillId = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "orderid"));
            }

            ModuleId = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "moduleid"));
            Action = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "action"));
            RdlcId = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "rdlcid"));

            // When the key is absent the flag defaults to "0", and bill type and id are then used
            // exactly as given.
            ParamsIsEncrypted = XFrame.Util._c.IfNull(DictionaryArgs.ContainsKey("isencrypt") ? DictionaryArgs["isencrypt"] : "0");

            // ParameterId stays null when the key is absent. When the key is present and the flag
            // is 1, the raw value is decrypted before it is stored.
            if (DictionaryArgs.ContainsKey("parameterid"))
            {
                if (XFrame.Util._c.ToInt(ParamsIsEncrypted) == 1)
                {
                    ParameterId = new Security().DecryptQueryString(GetDictionaryValue(DictionaryArgs, "parameterid"));
                }
                else
                {
                    ParameterId = XFrame.Util._c.IfNull(GetDictionaryValue(DictionaryArgs, "parameterid"));
                }
            }

            if (DictionaryArgs.ContainsKey("isview"))
            {
                IsView = XFrame.Util._c.ToInt(GetDictionaryValue(DictionaryArgs, "isview"));
            }

            // This decryption runs after the mode branch above, so in mode 2 the "-1" BillId is
            // also passed through DecryptQueryString.
            if ("1".Equals(ParamsIsEncrypted))
            {
                Security sc = new Security();

                BillType = sc.DecryptQueryString(BillType);
                BillId = sc.DecryptQueryString(BillId);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintBill));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.stiViewerControl1 = new Stimulsoft.Report.Viewer.StiViewerControl();
            this.SuspendLayout();
            //
            // stiViewerControl1
            //
            this.stiViewerControl1.AllowDrop = true;
            this.stiViewerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stiViewerControl1.Location = new System.Drawing.Point(1, 0);
            this.stiViewerControl1.Name = "stiViewerControl1";
            this.stiViewerControl1.Report = null;
            this.stiViewerControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.stiViewerControl1.ShowBookmarksPanel = false;
            this.stiViewerControl1.ShowCloseButton = false;
            this.stiViewerControl1.ShowComboBoxZoom = false;
            this.stiViewerControl1.ShowContextMenu = false;
            this.stiViewerControl1.ShowDotMatrixModeButton = false;
            this.stiViewerControl1.ShowEditor = false;
            this.stiViewerControl1.ShowFind = false;
            this.stiViewerControl1.ShowFirstPage = false;
            this.stiViewerControl1.ShowFullScreen = false;
            this.stiViewerControl1.ShowHorScrollBar = false;
            this.stiViewerControl1.ShowLastPage = false;
            this.stiViewerControl1.ShowNextPage = false;
            this.stiViewerControl1.ShowOpen = false;
            this.stiViewerControl1.ShowPageControl = false;
            this.stiViewerControl1.ShowPageDelete = false;
            this.stiViewerControl1.ShowPageDesign = false;
            this.stiViewerControl1.ShowPageNew = false;
            this.stiViewerControl1.ShowPageSize = false;
            this.stiViewerControl1.ShowPageViewMode = false;
            this.stiViewerControl1.ShowPreviousPage = false;
            this.stiViewerControl1.ShowSendEMail = false;
            this.stiViewerControl1.ShowSendEMailDocumentFile = false;
            this.stiViewerControl1.ShowSliderZoom = false;
            this.stiViewerControl1.ShowStatusBar = false;
            this.stiViewerControl1.ShowThumbsPanel = false;
            this.stiViewerControl1.ShowViewModeContinuous = false;
            this.stiViewerControl1.ShowViewModeMultiplePages = false;
            this.stiViewerControl1.ShowViewModeSinglePage = false;
            this.stiViewerControl1.ShowZoom = false;
            this.stiViewerControl1.ShowZoomMultiplePages = false;
            this.stiViewerControl1.ShowZoomOnePage = false;
            this.stiViewerControl1.ShowZoomPageWidth = false;
            this.stiViewerControl1.ShowZoomTwoPages = false;
            this.stiViewerControl1.Size = new System.Drawing.Size(590, 372);
            this.stiViewerControl1.TabIndex = 0;
            this.stiViewerControl1.ThumbsPanelEnabled = false;
            //
            // PrintBill
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 373);
            this.Controls.Add(this.stiViewerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "PrintBill";
            this.Text = "打印";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrintBill_FormClosed);
            this.Load += new System.EventHandler(this.PrintBill_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrintBill_KeyPress);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 打印
        /// </summary>
        private void PrintBill_Load(object sender, EventArgs e)
        {
            // Any exception below is logged, shown to the user and closes the form.
            try
            {
                //调用并显示报表
                if (XFrame.Util._c.ToInt(RdlcId) == 0)
                {
                    // When RdlcId converts to 0 there is no template to print with. The form
                    // closes before any service call is made.
                    MessageBox.Show("单据信息不完整,打印样式信息为空,打印失败！");
                    Close();
                    return;
                }

                StiReport report = new StiReport();
                DataTable dt_style = new DataTable();
                // Filled later from the style row's printername column, when that column has a
                // value.
                string targetPrinter = string.Empty;

                if (IsRdlcPrint == 2)
                {
                    // Mode 2 sends the full argument dictionary. The response carries the template
                    // row in report_style and the bill data in dsReport.
                    ResponsePacket responsePackage = new BLLPrint().GetPrintInfoByNewMethods(this.DictionaryArgs);
                    if (responsePackage.State != 1)
                    {
                        MessageBox.Show(responsePackage.Message);
                        Close();
                        return;
                    }

                    dt_style = responsePackage.GetDataTableItemValue("report_style");
                    DataSet dsReport = responsePackage.GetResultItemValue("dsReport") as DataSet;    //为了兼容根据列表获取的单据信息打印格式

                    if (dt_style == null || dt_style.Rows.Count <= 0)
                    {
                        // Without a template row the method returns without a message, leaving the
                        // empty viewer open.
                        return;
                    }

                    // A Style table names the data sources the template uses: headerdata for
                    // Table1, bodydata for Table and childname for Table2. Each named table is
                    // registered as a copy under that name and then removed from dsReport, so the
                    // catch-all registration below does not register it a second time.
                    if (dsReport.Tables.Contains("Style"))
                    {
                        if (dsReport.Tables["Style"].Rows.Count > 0)
                        {
                            DataRow style = dsReport.Tables["Style"].Rows[0];
                            if (!string.IsNullOrEmpty(XFrame.Util._c.IfNull(style["headerdata"])))
                            {
                                report.RegData(XFrame.Util._c.IfNull(style["headerdata"]), dsReport.Tables["Table1"].Copy());
                                dsReport.Tables.Remove("Table1");
                            }

                            if (!string.IsNullOrEmpty(XFrame.Util._c.IfNull(style["bodydata"])))
                            {
                                report.RegData(XFrame.Util._c.IfNull(style["bodydata"]), dsReport.Tables["Table"].Copy());
                                dsReport.Tables.Remove("Table");
                            }

                            if (!string.IsNullOrEmpty(XFrame.Util._c.IfNull(style["childname"])))
                            {
                                report.RegData(XFrame.Util._c.IfNull(style["childname"]), dsReport.Tables["Table2"].Copy());
                                dsReport.Tables.Remove("Table2");
                            }
                        }

                        // Style is removed even when it has no rows, so it never reaches the
                        // report as data.
                        dsReport.Tables.Remove("Style");
                    }

                    //剩余Table作为附加信息显示
                    if (dsReport.Tables.Count > 0)
                    {
                        // Whatever tables remain are registered together as additional
                        // information. That means the extra tables beyond the three mapped ones,
                        // or every table when no Style table came back.
                        report.RegData(dsReport);
                    }

                    // The cast requires reports to hold binary template data. Any other value
                    // throws and is handled by the outer catch.
                    byte[] report_styleBytes = (byte[])dt_style.Rows[0]["reports"];
                    report.Load(report_styleBytes);
                }
                else
                {
                    ResponsePacket response = new ResponsePacket();
                    // List-template and data-center-list sources use the module/action request.
                    // Every other IsView value, including single-bill printing, uses the bill
                    // type/id request.
                    if (IsView == (int)PrintSourceType.ListTemplatePrint || IsView == (int)PrintSourceType.ConvertDataCenterDataToList)
                    {
                        response = new BLLPrint().GetPrintInfoByNew(ModuleId, Action, IsView.ToString(), ParameterId, RdlcId);
                    }
                    else
                    {
                        response = new BLLPrint().GetPrintInfo(BillType, BillId, RdlcId, string.Empty, IsView, ParameterId);
                    }

                    if (response.State == 1)
                    {
                        dt_style = response.GetResultItemValue("report_style") as DataTable;
                        // An empty array marks that no stored template was found, and the Load
                        // call further down is then skipped.
                        byte[] report_news = new byte[0];   //兼容报表查询不到情况下使用标准格式打印

                        // The row is used only when its reports value converts to non-empty text.
                        // A DBNull converts to an empty string and is skipped.
                        if (dt_style != null && dt_style.Rows.Count > 0 && !dt_style.Rows[0]["reports"].ToString().Equals(""))
                        {
                            report_news = (byte[])dt_style.Rows[0]["reports"];
                        }

                        //如果view等于0 显示标准打印格式
                        if (this.IsView == (int)PrintSourceType.SingleBillPrint)
                        {
                            // The main and body tables are registered under names supplied by the
                            // server. The third table is added only when third_name is non-empty.
                            report.RegData(XFrame.Util._c.ToString(response.GetResultItemValue("main_name")), response.GetResultItemValue("main_data") as DataTable);
                            report.RegData(XFrame.Util._c.ToString(response.GetResultItemValue("body_name")), response.GetResultItemValue("body_data") as DataTable);
                            if (!string.IsNullOrEmpty(response.GetStringItemValue("third_name")))
                            {
                                report.RegData(XFrame.Util._c.ToString(response.GetResultItemValue("third_name")), response.GetResultItemValue("third_data") as DataTable);
                            }
                        }
                        else if (this.IsView == (int)PrintSourceType.ListTemplatePrint && XFrame.Util._v.IsEmpty(this.BillType))
                        {
                            // A list template with no bill type registers the whole dsReport at
                            // once, without the Style-based naming used in mode 2.
                            DataSet dsReport = response.GetResultItemValue("dsReport") as DataSet;    //为了兼容根据列表获取的单据信息打印格式

                            //剩余Table作为附加信息显示
                            report.RegData(dsReport);
                        }
                        else
                        {
                            //DataSet中至少应该有一个数据集
                            DataSet ds = response.GetResultItemValue("ds") as DataSet;

                            //将DataSet中的数据集进行注册
                            report.RegData("Datatable_Report", ds.Tables[0]);
                            // Names follow table position: table 0 is Datatable_Report, table 1 is
                            // Datatable_Report1 and table 2 is Datatable_Report2. A template bound
                            // to these names therefore depends on the order in which the server
                            // returns tables.
                            for (int i = 1; i < ds.Tables.Count; i++)
                            {
                                report.RegData("Datatable_Report" + i, ds.Tables[i]);
                            }
                        }

                        if (report_news.Length > 0)
                        {
                            // The template is loaded after the data is registered, and only when
                            // bytes were found.
                            report.Load(report_news);
                        }
                    }
                    else
                    {
                        // A response whose State is anything other than 1 is shown, and the form
                        // closes without printing.
                        MessageBox.Show(response.Message);
                        Close();
                        return;
                    }
                }

                // The report is rendered before it is handed to the viewer, which then shows the
                // first page.
                report.Render(true);

                if (null == report)
                {
                    return;
                }

                this.stiViewerControl1.Report = report;
                stiViewerControl1.FirstPage();
                // The stored printer name is set on the compiled report when one exists, otherwise
                // on the report itself. This is the same object whose dialog result is checked
                // after printing.
                if (dt_style != null && dt_style.Columns.Contains("printername") && dt_style.Rows.Count > 0)
                {
                    if (XFrame.Util._v.IsNotEmpty(targetPrinter = XFrame.Util._c.IfNull(dt_style.Rows[0]["printername"])))
                    {
                        (report.CompiledReport ?? report).PrinterSettings.PrinterName = targetPrinter;
                    }
                }
                // The viewer's report is the same instance assigned just above.
                stiViewerControl1.Report.Print();
                // The form closes only when the print dialog result is OK. Any other result leaves
                // the preview open.
                if (null != report.CompiledReport)
                {
                    //报表打印之后，往往需要关闭对话框
                    if (report.CompiledReport.PrinterSettings.PrintDialogResult == DialogResult.OK)
                    {
                        Close();
                    }
                }
                else
                {
                    //报表打印之后，往往需要关闭对话框
                    if (report.PrinterSettings.PrintDialogResult == DialogResult.OK)
                    {
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with this location, shown, and then the form closes. They
                // include a table named by Style being absent and dsReport coming back as
                // something other than a DataSet.
                Loger.WriteServerLog(ex.Message, "PrintBill.PrintBill_Load", ex);

                MessageBox.Show(ex.Message);
                this.Close();
            }
        }

        /// <summary>
        /// Separate from the local report built in PrintBill_Load. Showreport, Printreport and the
        /// worker handler act only on this property and do nothing while it is null.
        /// </summary>
        protected StiReport Report { get; set; }

        /// <summary>
        /// 显示报表
        /// </summary>
        protected void Showreport()
        {
            if (null != Report)
            {
                try
                {
                    Report.Render(true);
                    stiViewerControl1.Report = Report;
                    stiViewerControl1.FirstPage();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        protected void Printreport()
        {
            if (null != Report)
            {
                try
                {
                    Report.Print();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Showreport runs through Invoke because a WinForms control must be updated on the thread
        /// that created it, not on the worker thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (null != Report)
            {
                stiViewerControl1.Invoke(new MethodInvoker(Showreport));
            }
        }

        private void PrintBill_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 按下ESC时退出窗体
        /// </summary>
        private void PrintBill_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. KeyPreview is on, so the form receives the key even when the
            // viewer has focus.
            if (e.KeyChar == (char)27)
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Returns an empty string for a missing key instead of throwing. A present key's value is
        /// returned as stored, which may be null, and a null dictionary throws.
        /// </summary>
        public string GetDictionaryValue(Dictionary<string, string> dic, string key)
        {
            if (!dic.ContainsKey(key))
            {
                return string.Empty;
            }

            return dic[key];
        }
    }
}
