/*
 * Hosts a Stimulsoft designer for creating or editing a print style tied to a bill. On load the
 * form may decrypt BillType and BillId. InitReport then asks BLLPrint for the data, plus the saved
 * layout when editing, and hands a rendered report to the designer control. Saving sends the
 * designer's report bytes through BLLBarCode.PrintStyleOperation. After a successful add, the
 * returned id and the switch to edit mode make later saves target the same style. Action,
 * BillType, BillId, RdlcId, IsView and ParameterId must be set before the form loads.
 */
using Stimulsoft.Report;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;

namespace BarCode
{
    public partial class StyleEdit : Form	
    {
        public StyleEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置/获取 操作
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 设置/获取 Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string BillType { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public string BillId { get; set; }

        /// <summary>
        /// 参数ID
        /// </summary>
        public string ParameterId { get; set; }

        /// <summary>
        /// 样式ID
        /// </summary>
        public string RdlcId { get; set; }

        /// <summary>
        /// 视图/条码打印 0:条码打印,1:视图打印
        /// </summary>
        public int IsView { get; set; }

        /// <summary>
        /// 是否加密 0:未加密；1：加密
        /// </summary>
        public string ParamsIsEncrypted { get; set; }

        public void InitReport()
        {
            // Action must be non-null. Only add and edit build a report; any other value leaves
            // the designer empty.
            switch (Action.ToLower())
            {
                case "add":
                case "edit":
                    ResponsePacket response = new BLLPrint().GetPrintInfo(BillType, BillId, RdlcId, string.Empty,IsView, ParameterId);
                    // When State is zero or less, nothing is loaded and no message is shown.
                    if (response.State > 0)
                    {
                        StiReport report = new StiReport();
                        stiDesignerControl1.SetZoom(1.5);
                        // IsView 0 registers two tables under the names the server returns in
                        // main_name and body_name. Any other value uses the DataSet returned in
                        // ds.
                        if (IsView == 0)
                        {
                            DataTable dtMain = response.GetResultItemValue("main_data") as DataTable;
                            DataTable dtBody = response.GetResultItemValue("body_data") as DataTable;
                            report.RegData(_c.ToString(response.GetResultItemValue("main_name")), dtMain);
                            report.RegData(_c.ToString(response.GetResultItemValue("body_name")), dtBody);
                        }
                        else
                        {
                            DataSet ds = response.GetResultItemValue("ds") as DataSet;
                            // Tables are registered by position. A DataSet with three tables
                            // yields Datatable_Report, Datatable_Report1 and Datatable_Report2, so
                            // layouts must refer to these names.
                            report.RegData("Datatable_Report", ds.Tables[0]);
                            //增加多个表格的自动注册
                            for (int i = 1; i < ds.Tables.Count; i++)
                            {
                                report.RegData("Datatable_Report" + i, ds.Tables[i]);
                            }
                        }
                        if (Action.Equals("edit", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Edit reads the saved style from the first row of report_style. Its
                            // reportname fills the name box and locks it, and its reports bytes
                            // become the layout.
                            DataTable dt = response.GetResultItemValue("report_style") as DataTable;
                            textBox1.Text = _c.IfNull(dt.Rows[0]["reportname"]);
                            textBox1.Enabled = false;
                            report.Load((byte[])dt.Rows[0]["reports"]);
                        }
                        report.Render(false);
                        stiDesignerControl1.Report = report;
                    }
                    break;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name made only of whitespace is rejected before anything is sent.
            if (string.IsNullOrEmpty(textBox1.Text.Trim()))
            {
                MessageBox.Show("请输入名称！");
                return;
            }
            // The designer's current report is serialized to bytes and sent with its ReportGuid,
            // the entered name, and the form's bill and style identifiers.
            byte[] reportData = stiDesignerControl1.Report.SaveToByteArray();
            ResponsePacket response = new BLLBarCode().PrintStyleOperation(this.Action, this.BillType, this.BillId,
               this.RdlcId,
               textBox1.Text, stiDesignerControl1.Report.ReportGuid, reportData,0, this.IsView.ToString());
            if (response.State > 0)
            {
                // After a successful add, the result text minus its "1:" marker becomes RdlcId;
                // for example, "1:25" gives 25. Action then becomes edit, so the next save updates
                // that style instead of adding another.
                if (Action.Equals("add", StringComparison.CurrentCultureIgnoreCase))
                {
                    string result = _c.IfNull(response.GetResultItemValue("result")).Replace("1:", "").Trim();
                    RdlcId = result;
                    Action = "edit";
                }
            }
            // The server message is shown whether or not the operation succeeded.
            MessageBox.Show(response.Message);
        }

        /// <summary>
        /// 保存成临时文件
        /// </summary>
        /// <param name="fileData"></param>
        private void SaveDataFile(byte[] fileData)
        {
            if (fileData.Length > 0)
            {
                string outputPath = string.Empty;
                string fileName = string.Format("{0}-{1}.mrt", BillType.Trim(), RdlcId.Trim());
                string fullFilePath = Application.StartupPath + "\\ReportStyle\\" + fileName;
                if (!Directory.Exists(Application.StartupPath + "\\ReportStyle\\"))
                    Directory.CreateDirectory(Application.StartupPath + "\\ReportStyle\\");
                MemoryStream ms = new MemoryStream(fileData);
                FileStream fs = new FileStream(fullFilePath, FileMode.Create);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();
                ms = null;
                fs = null;
                FileInfo file = new FileInfo(fullFilePath);
                DateTime dt = DateTime.Now;
                file.CreationTime = dt;
            }
        }

        private void StyleEdit_Load(object sender, EventArgs e)
        {
            // Only the exact string "1" triggers decryption, and empty values are left untouched.
            if ("1".Equals(ParamsIsEncrypted))
            {
                try
                {
                    Zenberex.VCS_SAAS.Common.Security _s = new Zenberex.VCS_SAAS.Common.Security();
                    if (!string.IsNullOrEmpty(BillType))
                    {
                        BillType = _s.DecryptQueryString(BillType);
                    }
                    if (!string.IsNullOrEmpty(BillId))
                    {
                        BillId = _s.DecryptQueryString(BillId);
                    }
                }
                catch (Exception ex)
                {
                    // A decryption error is shown, but loading continues and InitReport runs with
                    // the values as they then stand.
                    MessageBox.Show(ex.Message);
                }
            }
            InitReport();
        }
    }
}
