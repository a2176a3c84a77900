/*
 * Fills a Stimulsoft report with barcode print data, then shows or prints it. When shown, the form
 * uses an online style fetched by ReportStyleId if one is set and otherwise the local style file
 * in ReportStyleFile; both paths feed DataSource through AppUtil.GenBarCodePrintTable and then act
 * on a ReportAction. The local path keeps a compiled report assembly in a CompiledReports folder
 * under the application folder and reuses it on later runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;
using Stimulsoft.Report;

namespace BarCode
{
    /// <summary>
    /// 打印窗体
    /// </summary>
    public partial class frmPrint : System.Windows.Forms.Form
    {
        /// <summary>
        /// Preview shows the report in the embedded viewer, PreviewInWindow opens a separate report
        /// window, Print prints without the viewer, and PreviewPrint shows it in the viewer and
        /// then prints from there.
        /// </summary>
        public enum ReportAction
        {
            Preview,
            PreviewInWindow,
            Print,
            PreviewPrint,
        }
        /// <summary>
        /// 要打印的数据源
        /// </summary>
        public DataTable DataSource { get; set; }

        /// <summary>
        /// 报表格式所在文件
        /// </summary>
        public string ReportStyleFile { get; set; }
        /// <summary>
        /// 指定报表样式
        /// </summary>
        public string ReportStyleId { get; set; }
        public frmPrint()
        {
            InitializeComponent();
        }
        private void RenderReport(ReportAction reportAction)
        {
            // A missing or empty style file path leaves the viewer empty and shows no message.
            if (string.IsNullOrEmpty(ReportStyleFile) || !FileUtil.ExistsFile(ReportStyleFile))
                return;

            StiReport mReport = new StiReport();
            mReport.Load(ReportStyleFile);


            string folderPath = FileUtil.CombinePath(EnvironmentUtil.FolderPath4App, "CompiledReports");
            // The style file is loaded first because the cache file name comes from the loaded
            // report; when a matching assembly exists on disk, that assembly replaces the report
            // and compiling is skipped.
            string reportFilePath = FileUtil.CombinePath(folderPath, mReport.GetReportAssemblyCacheName());

            if (File.Exists(reportFilePath))
            {
                System.Windows.Forms.Application.DoEvents();
                mReport = Stimulsoft.Report.StiReport.GetReportFromAssembly(reportFilePath);
                mReport.RegData(AppUtil.GenBarCodePrintTable(this.DataSource));
                System.Windows.Forms.Application.DoEvents();
                mReport.Render(false);
            }
            else
            {
                System.Windows.Forms.Application.DoEvents();
                mReport.RegData(AppUtil.GenBarCodePrintTable(this.DataSource));
                System.Windows.Forms.Application.DoEvents();
                if (!XFrame.Util.FileUtil.ExistsFolder(folderPath))
                {
                    XFrame.Util.FileUtil.CreateFolder(folderPath);
                }
                // The first run for a style compiles it to the cache path, so later runs take the
                // assembly branch.
                mReport.Compile(reportFilePath);
                System.Windows.Forms.Application.DoEvents();
                mReport.Render(false);
            }
            // Nothing is shown or printed when rendering was stopped.
            if (mReport.IsStopped)
                return;

            switch (reportAction)
            {
                case ReportAction.PreviewInWindow:
                    mReport.Show();
                    break;
                case ReportAction.Preview:
                    this.stiViewerControl1.Report = mReport;
                    this.stiViewerControl1.FirstPage();
                    break;
                case ReportAction.PreviewPrint:
                    this.stiViewerControl1.Report = mReport;
                    this.stiViewerControl1.FirstPage();
                    System.Windows.Forms.Application.DoEvents();
                    stiViewerControl1.Report.Print();
                    break;
                case ReportAction.Print:
                    mReport.Print(false);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// 渲染报表
        /// </summary>
        private void RenderOnlineReport(ReportAction reportAction)
        {
            ResponsePacket rep = new BLLPrint().GetPrintStyle(ReportStyleId);
            // A State of zero or less shows the service message and closes the form.
            if (rep.State <= 0)
            {
                MessageBox.Show(rep.Message);
                this.Close();
                return;
            }
            StiReport mReport = new StiReport();

            DataTable dt = rep.GetResultItemValue("report_style") as DataTable;
            byte[] data = new byte[0];
            // The style bytes come from the first row's reports column; when the table is missing
            // or empty, or that value is an empty string, an empty byte array is loaded.
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0]["reports"].ToString().Equals(""))
            {
                data = (byte[])dt.Rows[0]["reports"];
            }
            mReport.RegData(AppUtil.GenBarCodePrintTable(this.DataSource));
            mReport.Load(data);
            mReport.Render(false);


            if (mReport.IsStopped)
                return;

            // Unlike RenderReport there is no PreviewPrint case, so that action renders the report
            // but displays nothing.
            switch (reportAction)
            {
                case ReportAction.PreviewInWindow:
                    mReport.Show();
                    break;
                case ReportAction.Preview:
                    this.stiViewerControl1.Report = mReport;
                    this.stiViewerControl1.FirstPage();
                    break;
                case ReportAction.Print:
                    mReport.Print(false);
                    break;
                default:
                    break;
            }
        }
        private void frmPrint_Shown(object sender, EventArgs e)
        {
            // An online style id takes precedence over a local file; the online report is only
            // previewed, while the local one is previewed and then printed.
            if (!string.IsNullOrEmpty(this.ReportStyleId))
            {
                // 在线报表
                RenderOnlineReport(ReportAction.Preview);
                return;
            }
            if (!string.IsNullOrEmpty(this.ReportStyleFile))
            {
                // 本地报表
                RenderReport(ReportAction.PreviewPrint);
                return;
            }
        }
    }
}
