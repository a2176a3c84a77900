using System.Windows.Forms;

using XFrame.Win.Controls;
using XFrame.Win.Util;
using XFrame.Win.Forms;

namespace BarCode
{
    partial class PrintMenu
    {
        /// <summary>
        ///  必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox ddlChain;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            IOProperty ddlChain_IOProperty = new XFrame.Win.Controls.IOProperty();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintMenu));
            IOProperty iop_nls = new IOProperty();
            this.ddlChain = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMainTop
            // 
            this._iop.SetIOProperty(this.pnlMainTop, ddlChain_IOProperty);
            this.pnlMainTop.Size = new System.Drawing.Size(741, 51);
            // 
            // ddlChain
            // 
            this.ddlChain.BackColor = System.Drawing.SystemColors.HighlightText;
            this.ddlChain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlChain.FormattingEnabled = true;
            this._iop.SetIOProperty(this.ddlChain, iop_nls);
            this.ddlChain.Location = new System.Drawing.Point(2, 26);
            this.ddlChain.Name = "ddlChain";
            this.ddlChain.Size = new System.Drawing.Size(169, 20);
            this.ddlChain.TabIndex = 3;
            this.ddlChain.SelectedIndexChanged += new System.EventHandler(this.ddlChain_SelectedIndexChanged);
            
            // 
            // PrintMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(741, 291);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrintMenu";
            this.Text = "打印菜单";
            this.Load += new System.EventHandler(this.PrintMenu_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
