/*
 * A Windows form takes command-line arguments, checks the login token with the server, fetches
 * print data and a stored report template, and prints the report while also showing it in an
 * embedded viewer. The constructor maps the arguments onto properties in one of two layouts and
 * may decrypt the bill type and id. The Load handler checks the token, requests print info, and
 * registers data tables. It then loads the template bytes and either loads a cached compiled
 * report or compiles one. Finally it sets Report, starts a worker that marshals Showreport to the
 * UI thread, and calls Print.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Zenberex.BelreMex.Contract.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;

namespace BarCode
{
    public partial class PrintBill : Form
    {
        /// <summary>
        /// Token and ChainId go to CheckUserByToken in the Load handler; BillType, BillId and
        /// RdlcId go to GetPrintInfo.
        /// </summary>
        string Token { set; get; }
        string BillType { set; get; }
        string BillId { set; get; }
        string RdlcId { set; get; }
        /// <summary>
        /// "1" means BillType and BillId arrive encrypted and are decrypted at the end of the
        /// constructor; the longer argument layout forces "0".
        /// </summary>
        string ParamsIsEncrypted { set; get; }

        string ChainId { set; get; }

        /// <summary>
        /// Set only in the longer argument layout and passed through to GetPrintInfo.
        /// </summary>
        public string ParameterId { get; set; }

        /// <summary>
        /// Stays 0 for the six-argument layout and becomes 1 for the longer one; in Load it decides
        /// whether data arrives as two named tables or as a DataSet.
        /// </summary>
        public int IsView { get; set; }
        public PrintBill(string[] args)
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            // The form is closed here and the constructor stops before reading the arguments.
            if (args.Length < 6)
            {
                MessageBox.Show("参数异常，打印失败？");
                this.Close();
                return;
            }
            // Six-argument layout, in order: token, bill type, bill id, template id, encryption
            // flag, chain id.
            Token = args[0];
            BillType = args[1];
            BillId = args[2];
            RdlcId = args[3];
            ParamsIsEncrypted = args[4];
            ChainId = args[5];
            //商超
            if (args.Length > 7)
            {
                //是否预览
                this.IsView = 1;
                // With eight or more arguments the positions change: args[0..2] are bill type,
                // bill id and template id, args[4] the special parameter, args[6] the chain id and
                // args[7] the token; args[3] and args[5] are not read. With nine arguments args[8]
                // also sets the current user code.
                BillType = args[0];
                BillId = args[1];
                RdlcId = args[2];
                //特殊参数
                this.ParameterId = _c.IfNull(args[4]);
                ParamsIsEncrypted = "0";
                ChainId = _c.IfNull(args[6]);
                //身份Token
                Token = _c.IfNull(args[7]);
                //当前登陆人
                if (args.Length > 8)
                    AppUtil.CurrentUserCode = _c.IfNull(args[8]);
            }

            // Only BillType and BillId are decrypted; RdlcId is used as given.
            if ("1".Equals(ParamsIsEncrypted))
            {//前端参数加密，进行解密处理
                Security security = new Security();
                BillType = security.DecryptQueryString(BillType);
                BillId = security.DecryptQueryString(BillId);
            }
        }

        /// <summary>
        /// 显示报表
        /// </summary>
        protected StiReport Report { get; set; }

        private void PrintBill_Load(object sender, EventArgs e)
        {
            BLLBarCode bllBarCode = new BLLBarCode();
            //1.校验Token信息
            int res = bllBarCode.CheckUserByToken(this.Token, this.ChainId);
            // A zero result closes the form before any print data is requested.
            if (res == 0)
            {
                MessageBox.Show("登录失败，请重试？");
                this.Close();
                return;
            }

            BLLPrint bllPrint = new BLLPrint();
            ResponsePacket packet = bllPrint.GetPrintInfo(this.BillType, this.BillId, this.RdlcId, string.Empty, IsView, ParameterId);
            // A State above zero counts as success; otherwise packet.Message is shown and the form
            // closes.
            if (packet.State > 0)
            {
                var report = new StiReport();
                DataTable paperInfo = packet.GetResultItemValue("report_style") as DataTable;

                //查询渲染模板
                byte[] blobData = new byte[0];
                // blobData stays empty when there is no style row or its reports cell prints as an
                // empty string, and that later stops the load with a message.
                if (paperInfo != null && paperInfo.Rows.Count > 0)
                {
                    // Comparing through ToString keeps a DBNull cell, which prints as "", from
                    // being cast to byte[].
                    if (!paperInfo.Rows[0]["reports"].ToString().Equals(""))
                    {
                        blobData = (byte[])paperInfo.Rows[0]["reports"];
                    }

                    string printerName = string.Empty;

                    // The printername column is optional; a non-empty value replaces the report's
                    // printer.
                    if (paperInfo != null && paperInfo.Columns.Contains("printername") && paperInfo.Rows.Count > 0)
                    {
                        if (_v.IsNotEmpty((printerName = _c.IfNull(paperInfo.Rows[0]["printername"]))))
                            report.PrinterSettings.PrinterName = printerName;
                    }
                }
                
                // View mode 0 registers two tables under names sent by the server; otherwise each
                // table of the DataSet is registered by position, e.g. three tables become
                // Datatable_Report, Datatable_Report1 and Datatable_Report2.
                if (this.IsView == 0)
                {
                    report.RegData(_c.ToString(packet.GetResultItemValue("main_name")), packet.GetResultItemValue("main_data") as DataTable);
                    report.RegData(_c.ToString(packet.GetResultItemValue("body_name")), packet.GetResultItemValue("body_data") as DataTable);
                }
                else
                {
                    var dataset = packet.GetResultItemValue("ds") as DataSet;
                    // The DataSet must be non-null and hold at least one table, or this line
                    // throws.
                    report.RegData("Datatable_Report", dataset.Tables[0]);
                    for (int i = 1; i < dataset.Tables.Count; i++)
                    {
                        report.RegData("Datatable_Report" + i, dataset.Tables[i]);
                    }
                }

                //加载模板->由于不再从数据库查询模板文件（模板较大），避免样式重复渲染，
                if (blobData.Length > 0)
                {
                    report.Load(blobData);
                }
                else
                {
                    // Returns without closing the form.
                    MessageBox.Show("样式文件数据不存在！");
                    return;
                }

                string basePath = ".";
                // The second part starts with a backslash, so Path.Combine returns it unchanged
                // and basePath becomes "\ReportStyle\" rather than a path under ".".
                basePath = Path.Combine(basePath, "\\ReportStyle\\");
                // The report derives the cache file name from the template it has just loaded.
                string catchName = Path.Combine(basePath, report.GetReportAssemblyCacheName());

                //判断样式缓存路径是否存在
                if (File.Exists(catchName))
                {//加载缓存
                    Application.DoEvents();
                    // This replaces the report object, so data registered above is registered
                    // on it again.
                    StiReport cachedReport = StiReport.GetReportFromAssembly(catchName);
                    foreach (StiData data in report.DataStore)
                    {
                        cachedReport.RegData(data.Name, data.Data);
                    }
                    report = cachedReport;
                }
                else
                {//生成样式缓存
                    Application.DoEvents();
                    // Creates the ReportStyle folder under the startup directory so that Compile
                    // can write into it.
                    if (!Directory.Exists(Application.StartupPath + "\\ReportStyle\\"))
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\ReportStyle\\");
                    }
                    // The target is the startup path followed by catchName, e.g. "C:\App" plus
                    // "\ReportStyle\name".
                    report.Compile(Application.StartupPath + catchName);
                }

                //这个背景线程为后台加载渲染报表到前台，并不会影响到打印弹窗
                try
                {

                    // Report must be set before the worker starts, because DoWork and Showreport
                    // read it and do nothing while it is null.
                    this.Report = report;
                    // The designer's worker is replaced, so the handler is attached again to the
                    // new instance.
                    backgroundWorker1 = new BackgroundWorker();
                    backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                    backgroundWorker1.RunWorkerAsync();

                    //这个为打印弹窗
                    report.Print();
                    // When a compiled report exists, its printer settings hold the dialog result;
                    // otherwise the report's own settings do. Only OK disposes the report and
                    // closes the form, and any other result leaves the viewer open.
                    if (report.CompiledReport != null)
                    {
                        if (report.CompiledReport.PrinterSettings.PrintDialogResult == DialogResult.OK)
                        {
                            report.Dispose();
                            this.Close();
                        }
                    }
                    else if (report.PrinterSettings.PrintDialogResult == DialogResult.OK)
                    {
                        report.Dispose();
                        this.Close();
                    }

                }
                catch (Exception ex)
                {
                    // On an error the form stays open.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show(packet.Message);
                this.Close();
            }
        }

        protected void Showreport()
        {
            if (this.Report != null)
            {
                try
                {
                    // This runs on the UI thread through Invoke; any exception is swallowed, which
                    // leaves the viewer empty.
                    Report.Render(false);
                    stiViewerControl1.Report = Report;
                    stiViewerControl1.FirstPage();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 使用对应打印机打印报表
        /// </summary>
        protected void Printreport()
        {
            // Does nothing while Report is null, and exceptions from printing are swallowed.
            if (this.Report != null)
            {
                try
                {
                    Report.Print();
                }
                catch (Exception)
                {
                }
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.Report != null)
            {
                // DoWork runs off the UI thread, so Invoke runs Showreport on the viewer's thread,
                // and the worker waits until it returns.
                stiViewerControl1.Invoke(new MethodInvoker(Showreport));
            }
        }

        private void PrintBill_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing on close releases the container of components through the designer's
            // Dispose.
            this.Dispose();
        }
    }


}
