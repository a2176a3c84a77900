/*
 * Lets the user create or change a stored print template in an embedded Stimulsoft designer filled
 * with live bill data. The caller sets the public properties and then shows the form. On load the
 * form applies the Chinese localization file if present, decrypts BillType and BillId when
 * ParamsIsEncrypted is "1", and calls InitReport. InitReport fetches data through BLLPrint and
 * registers it under the names a template expects; for edit it also loads the existing template
 * and its name. Saving sends the designer's bytes through BLLBarCode.PrintStyleOperation. After a
 * successful add the form switches to edit with the returned id, so later saves are sent as edit
 * with that id.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Zenberex.BelreMex.Contract.Data;
using Client.QPY.BLL;
using Stimulsoft.Report;
using Stimulsoft.Report.Design;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Export;

namespace Client.QPY.Forms
{
    public class StyleEdit : BaseForm
    {
        private IContainer components = null;
        private Label label1;
        private TextBox textBox1;
        private Button btnSave;
        private Button btnClose;
        private StiDesignerControl stiDesignerControl1;

        /// <summary>
        /// 动作
        /// </summary>
        public string Action { set; get; }

        /// <summary>
        /// 单据类型名称 
        /// </summary>
        public string BillName { set; get; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string BillType { set; get; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public string BillId { set; get; }

        /// <summary>
        /// 样式编号
        /// </summary>
        public string RdlcId { set; get; }

        /// <summary>
        /// 打印参数Id
        /// </summary>
        public string ParameterId { set; get; }

        /// <summary>
        /// 参数ID是否加密
        /// </summary>
        public string ParamsIsEncrypted { set; get; }

        /// <summary>
        /// 是否显示
        /// </summary>
        public int IsView { set; get; }

        /// <summary>
        /// The constructor only builds the controls. Every property that Load and InitReport read
        /// must be set by the caller before the form is shown.
        /// </summary>
        public StyleEdit(FrmArgs args)
            : base(args)
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleEdit));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.stiDesignerControl1 = new Stimulsoft.Report.Design.StiDesignerControl();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称：";
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(58, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(389, 21);
            this.textBox1.TabIndex = 1;
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(468, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(549, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // stiDesignerControl1
            //
            this.stiDesignerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stiDesignerControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.stiDesignerControl1.Location = new System.Drawing.Point(7, 35);
            this.stiDesignerControl1.Name = "stiDesignerControl1";
            this.stiDesignerControl1.ShowMainMenu = false;
            this.stiDesignerControl1.ShowToolbarBorders = false;
            this.stiDesignerControl1.ShowToolbarFormatting = false;
            this.stiDesignerControl1.ShowToolbarLayout = false;
            this.stiDesignerControl1.ShowToolbarStandard = false;
            this.stiDesignerControl1.ShowToolbarStatusBar = false;
            this.stiDesignerControl1.ShowToolbarStyle = false;
            this.stiDesignerControl1.Size = new System.Drawing.Size(781, 535);
            this.stiDesignerControl1.TabIndex = 4;
            //
            // StyleEdit
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.stiDesignerControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StyleEdit";
            this.Text = "编辑样式";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.StyleEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 初始化报表信息
        /// </summary>
        public void InitReport()
        {
            ResponsePacket response;

            // Action must be non-null. Only add and edit, in any letter case, do anything; other
            // values leave the designer empty.
            switch (Action.ToLower())
            {
                //添加：需要查询出头表的数据列
                case "add":
                case "edit":
                    {
                        response = new ResponsePacket(0, "未执行查询");

                        //列表单据
                        if (this.IsView == 4 && !string.IsNullOrEmpty(this.BillName))
                        {
                            // The list path needs both IsView 4 and a non-empty BillName. Without
                            // a BillName, IsView 4 falls back to the bill type/id query.
                            BLLPrint bo = new BLLPrint();

                            //参数化保存参数，以解决单据编号中存在"/" 导致获取单据参数异常问题
                            System.Collections.Generic.Dictionary<string, string> paramDic = new System.Collections.Generic.Dictionary<string, string>();
                            // The values are passed in a dictionary rather than joined into a
                            // path, so a "/" inside a value does not break the request. BillType
                            // goes under FlagId and BillName under billType.
                            paramDic.Add("FlagId", this.BillType);
                            paramDic.Add("billType", this.BillName);
                            paramDic.Add("isView", this.IsView.ToString());
                            paramDic.Add("id", this.BillId);
                            paramDic.Add("rdlcid", this.RdlcId);
                            response = bo.GetPrintInfoByNewMethods(paramDic);
                        }
                        else
                        {
                            response = new BLLPrint().GetPrintInfo(this.BillType, this.BillId, this.RdlcId, string.Empty, this.IsView, this.ParameterId);
                        }

                        // A state of 0 or below stops here with the service message and leaves the
                        // designer empty.
                        if (response.State <= 0)
                        {
                            MessageBox.Show(response.Message);
                            return;
                        }

                        StiReport report = new StiReport();

                        //如果view等于0 显示标准打印格式
                        if (this.IsView == 0)
                        {
                            // Main and body tables are registered under names supplied by the
                            // server. The third table is added only when third_name is non-empty.
                            DataTable dtMain = response.GetResultItemValue("main_data") as DataTable;
                            DataTable dtBody = response.GetResultItemValue("body_data") as DataTable;
                            report.RegData(XFrame.Util._c.ToString(response.GetResultItemValue("main_name")), dtMain);
                            report.RegData(XFrame.Util._c.ToString(response.GetResultItemValue("body_name")), dtBody);

                            if (!string.IsNullOrEmpty(response.GetStringItemValue("third_name")))
                            {
                                report.RegData(XFrame.Util._c.ToString(response.GetResultItemValue("third_name")), response.GetResultItemValue("third_data") as DataTable);
                            }
                        }
                        //列表单据
                        else if (this.IsView == 4 && !string.IsNullOrEmpty(BillName))
                        {
                            DataSet dsReport = response.GetResultItemValue("dsReport") as DataSet;    //为了兼容根据列表获取的单据信息打印格式

                            // Style maps Table1, Table and Table2 to the header, body and child
                            // source names. Each mapped table is registered as a copy and removed,
                            // so the remaining-tables step below registers only what is left.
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

                                // Style is removed even when it has no rows, so it is never
                                // registered as data.
                                dsReport.Tables.Remove("Style");
                            }

                            //剩余Table作为附加信息显示
                            if (dsReport.Tables.Count > 0)
                            {
                                report.RegData(dsReport);
                            }
                        }
                        else
                        {
                            //DataSet中至少应该有一个数据集
                            DataSet ds = response.GetResultItemValue("ds") as DataSet;

                            //将DataSet中的数据集进行注册
                            report.RegData("Datatable_Report", ds.Tables[0]);
                            // Names follow position, so a three-table DataSet gives
                            // Datatable_Report, Datatable_Report1 and Datatable_Report2.
                            for (int i = 1; i < ds.Tables.Count; i++)
                            {
                                report.RegData("Datatable_Report" + i, ds.Tables[i]);
                            }
                        }

                        // For edit, report_style must hold at least one row, because indexing an
                        // empty table throws here. The stored template is loaded after the data
                        // has been registered.
                        if (Action.Equals("edit", StringComparison.CurrentCultureIgnoreCase))
                        {
                            DataTable styletable = response.GetResultItemValue("report_style") as DataTable;
                            textBox1.Text = XFrame.Util._c.IfNull(styletable.Rows[0]["reportname"]);
                            // The name box is locked, so saves of an existing template always send
                            // the name that was loaded.
                            textBox1.Enabled = false;
                            report.Load((byte[])styletable.Rows[0]["reports"]);
                        }

                        // The report is rendered with the registered data before it is handed to
                        // the designer.
                        report.Render(true);
                        stiDesignerControl1.Report = report;

                        break;
                    }
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name blocks saving.
            if (string.IsNullOrEmpty(textBox1.Text.Trim()))
            {
                MessageBox.Show("请输入名称！");
                return;
            }

            // The designer's current report is serialized, and its ReportGuid is sent alongside
            // the bytes.
            byte[] report = stiDesignerControl1.Report.SaveToByteArray();
            ResponsePacket response = new BLLBarCode().PrintStyleOperation(Action, BillType, BillId, RdlcId, textBox1.Text,
                stiDesignerControl1.Report.ReportGuid, report, 0, this.IsView.ToString());

            //添加时需要设置ID
            if (response.State > 0 && Action.Equals("add", StringComparison.CurrentCultureIgnoreCase))
            {
                // Every "1:" in the result text is removed and the rest trimmed, so "1:57" becomes
                // "57". That value becomes RdlcId, and switching Action to edit makes later saves
                // send it.
                var result = XFrame.Util._c.IfNull(response.GetResultItemValue("result")).Replace("1:", "").Trim();
                RdlcId = result;
                Action = "edit";
            }

            // The service message is shown for success and failure alike.
            MessageBox.Show(response.Message);
        }

        /// <summary>
        /// 将模板文件保存到客户端
        /// </summary>
        /// <param name="fileData"></param>
        private void SaveDataFile(byte[] fileData)
        {
            // Empty data writes nothing. Otherwise the file goes to ReportStyle under the startup
            // folder as BillType-RdlcId.mrt; for example, type A01 with id 57 gives A01-57.mrt.
            // The folder is created first and an existing file is overwritten.
            if (fileData.Length > 0)
            {
                string reportFile = string.Empty;
                reportFile = string.Format("{0}-{1}.mrt", this.BillType.Trim(), this.RdlcId.Trim());

                string path = Application.StartupPath + "\\ReportStyle\\" + reportFile;

                if (!Directory.Exists(Application.StartupPath + "\\ReportStyle\\"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\ReportStyle\\");
                }

                MemoryStream ms = new MemoryStream(fileData);

                FileStream tmpFile = new FileStream(path, FileMode.Create);

                ms.WriteTo(tmpFile);

                ms.Close();
                tmpFile.Close();

                ms = null;
                tmpFile = null;

                //修改创建时间
                FileInfo fi = new FileInfo(path);
                DateTime dt = DateTime.Now;

                // The creation time is set to now, so an overwritten file reports the time of this
                // save.
                fi.CreationTime = dt;
            }
        }

        private void StyleEdit_Load(object sender, EventArgs e)
        {
            //加载中文本地化文件
            string filePath = FrmHelper.CurrAppStartupPath + "Localization/zh-CHS.xml";
            // A missing localization file is skipped, and the designer keeps its default language.
            if (System.IO.File.Exists(filePath))
            {
                StiLocalization.Load(filePath);
            }

            // Decryption runs at load time, after the caller has set the properties. Empty values
            // are left as they are.
            if ("1".Equals(this.ParamsIsEncrypted))
            {
                try
                {
                    Security sc = new Security();

                    if (!string.IsNullOrEmpty(this.BillType))
                    {
                        this.BillType = sc.DecryptQueryString(this.BillType);
                    }

                    if (!string.IsNullOrEmpty(this.BillId))
                    {
                        this.BillId = sc.DecryptQueryString(this.BillId);
                    }
                }
                catch (Exception ex)
                {
                    // A decryption failure is logged and shown, but InitReport still runs with the
                    // values as they stand.
                    Loger.WriteServerLog(ex.Message, "StyleEdit.StyleEdit_Load", ex);

                    MessageBox.Show(ex.Message);
                }
            }

            InitReport();
        }
    }
}
