using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XFrame.Util;
using XFrame.Win;
using XFrame.Win.Forms;

namespace BarCode
{
    partial class FrmSyncStyle
    {
        private IContainer components;
        private Panel pnlTools;
        private Panel pnlMain;
        private CheckBox cbSelectedAll;
        private Button btnDownload;
        private ListView lvStyles;
        private ColumnHeader chName;
        private LinkLabel lblDelete;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTools = new Panel();
            this.btnDownload = new Button();
            this.cbSelectedAll = new CheckBox();
            this.pnlMain = new Panel();
            this.lvStyles = new ListView();
            this.chName = new ColumnHeader();
            this.lblDelete = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            this.pnlTools.SuspendLayout();
            this.pnlMain.SuspendLayout();
            base.SuspendLayout();
            this.pnlTools.Controls.Add(this.lblDelete);
            this.pnlTools.Controls.Add(this.btnDownload);
            this.pnlTools.Controls.Add(this.cbSelectedAll);
            this.pnlTools.Dock = DockStyle.Bottom;
            this._iop.SetIOProperty(this.pnlTools, new XFrame.Win.Controls.IOProperty());
            this.pnlTools.Location = new Point(0, 400);
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new Size(0x189, 0x33);
            this.pnlTools.TabIndex = 0;
            this.btnDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnDownload.AutoSize = true;
            this.btnDownload.Font = new Font("宋体", 14f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this._iop.SetIOProperty(this.btnDownload, new XFrame.Win.Controls.IOProperty());
            this.btnDownload.Location = new Point(141, 9);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(0x72, 0x1d);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "同步到本地";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            this.cbSelectedAll.AutoSize = true;
            this._iop.SetIOProperty(this.cbSelectedAll, new XFrame.Win.Controls.IOProperty());
            this.cbSelectedAll.Location = new Point(12, 0x13);
            this.cbSelectedAll.Name = "cbSelectedAll";
            this.cbSelectedAll.Size = new Size(0x30, 0x10);
            this.cbSelectedAll.TabIndex = 0;
            this.cbSelectedAll.Text = "全选";
            this.cbSelectedAll.UseVisualStyleBackColor = true;
            this.cbSelectedAll.CheckedChanged += new EventHandler(this.cbSelectedAll_CheckedChanged);
            this.pnlMain.Controls.Add(this.lvStyles);
            this.pnlMain.Dock = DockStyle.Fill;
            this._iop.SetIOProperty(this.pnlMain, new XFrame.Win.Controls.IOProperty());
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(0x189, 400);
            this.pnlMain.TabIndex = 1;
            this.lvStyles.CheckBoxes = true;
            this.lvStyles.Columns.AddRange(new ColumnHeader[] { this.chName });
            this.lvStyles.Dock = DockStyle.Fill;
            this.lvStyles.HeaderStyle = ColumnHeaderStyle.None;
            this._iop.SetIOProperty(this.lvStyles, new XFrame.Win.Controls.IOProperty());
            this.lvStyles.Location = new Point(0, 0);
            this.lvStyles.Name = "lvStyles";
            this.lvStyles.Size = new Size(0x189, 400);
            this.lvStyles.TabIndex = 0;
            this.lvStyles.UseCompatibleStateImageBehavior = false;
            this.chName.Text = "名称";
            this.chName.Width = 180;
            this.lblDelete.AutoSize = true;
            this._iop.SetIOProperty(this.lblDelete, new XFrame.Win.Controls.IOProperty());
            this.lblDelete.Location = new Point(0x13c, 0x19);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new Size(0x1d, 12);
            this.lblDelete.TabIndex = 2;
            this.lblDelete.TabStop = true;
            this.lblDelete.Text = "删除";
            this.lblDelete.Click += new EventHandler(this.lblDelete_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x189, 0x1c3);
            base.Controls.Add(this.pnlMain);
            base.Controls.Add(this.pnlTools);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmSyncStyle";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "打印模板同步";
            base.Load += new EventHandler(this.FrmSyncStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            this.pnlTools.ResumeLayout(false);
            this.pnlTools.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }

    }
}
