/*
 * Shows updater.log from the application's start folder in a read-only text box when the window
 * opens. The constructor calls InitializeComponent before ReadLog, because ReadLog writes into the
 * text box. If the file does not exist, the text box keeps its designer default text.
 */
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace Client.QPY.Forms
{
    /// <summary>
    /// 更新日志窗体
    /// </summary>
    public class UpdateLog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox richTextBox1;
        /// <summary>
        /// The path is fixed when the form is created, from Application.StartupPath.
        /// </summary>
        private readonly string path = Application.StartupPath + "\\updater.log";
        public UpdateLog()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            ReadLog();
        }
 
        public void ReadLog()
        {
            try
            {
                if (File.Exists(path))
                {
                    StringBuilder sb = new StringBuilder();
                    // Encoding.Default reads with the system's ANSI code page, so a log written in
                    // another encoding may display garbled.
                    using (StreamReader sr = new StreamReader(path, Encoding.Default))
                    {
                        string strLine;
                        while ((strLine = sr.ReadLine()) != null)
                        {
                            // Each line is rejoined with \n, so CRLF endings in the file show up
                            // as plain line feeds.
                            sb.Append(strLine.ToString() + "\n");
                        }
                    }
                    richTextBox1.Text = sb.ToString();
                }
            }
            catch (IOException e)
            {
                // Only IOException is caught here: it is shown in a message box and the text box
                // keeps its default text. Other exception types propagate to the constructor.
                MessageBox.Show(e.Message.ToString());
            }
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Client.QPY.Forms.UpdateLog));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(13, 13);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(767, 548);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "没有记录";
            // 
            // UpdateLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.richTextBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdateLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "历次更新";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
