/*
 * Lists the .mrt report templates from two local style folders in a checkable list, one group per
 * bill type, and uploads the checked ones to a server. On load, OnRead fills the list through
 * AddListViewItems. Each item's Tag holds its FileInfo, and its group's Tag holds its BillType.
 * The upload handler reads both tags back after a login dialog. It then sends one request per
 * checked item with the group code, group title, item text and the template as re-saved by the
 * report engine. The select-all box sets every item's check mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BarCode.Util;
using Stimulsoft.Report;
using Zenberex.BelreMex.Contract.Data;
using XFrame.Util;

namespace BarCode
{
    public class FrmSyncStyle2Cloud : XFrame.Win.Forms.BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTools;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.CheckBox cbSelectedAll;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ListView lvStyles;
        private System.Windows.Forms.ColumnHeader chName;

        public FrmSyncStyle2Cloud()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Items and groups are cleared first, so calling this again does not duplicate entries.
        /// The result is true on every path.
        /// </summary>
        protected bool OnRead()
        {
            this.lvStyles.Items.Clear();
            this.lvStyles.Groups.Clear();

            var faFiles = FileUtil.FindFiles(AppUtil.GetStyleSaveFolder(new BillType() { Code = "PA" })
                , "*.mrt", false);
            AddListViewItems(faFiles, new BillType() { Code = "PA", Title = "配件" });

            var xxFiles = FileUtil.FindFiles(AppUtil.GetStyleSaveFolder(new BillType() { Code = "XX" })
                , "*.mrt", false);
            AddListViewItems(xxFiles, new BillType() { Code = "XX", Title = "货架" });

            this.lvStyles.View = System.Windows.Forms.View.Details;

            return true;

        }

        private void AddListViewItems(List<FileInfo> files, BillType bt)
        {
            // The group key is the bill type code, and a group is only created when that key is
            // absent. On upload, the Tag set here is read back as the BillType.
            var lg = this.lvStyles.Groups[bt.Code];
            if (lg ==null)
            {
                lg = this.lvStyles.Groups.Add(bt.Code, bt.Title);
                lg.Tag = bt;
            }

            foreach (var file in files)
            {
                // Drops everything from the last dot on, e.g. "Tag1.mrt" becomes "Tag1". The
                // upload sends this text as the style name.
                string name = file.Name.Remove(file.Name.LastIndexOf("."));
                var lvi = this.lvStyles.Items.Add(name);
                lvi.Group = lg;
                lvi.SubItems.Add(name);
                lvi.Tag = file;
                lvi.Name = file.GetHashCode().ToString();
            }

        }

        private void FrmSyncStyle2Cloud_Load(object sender, EventArgs e)
        {
            this.OnRead();

        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Nothing happens if the list is empty or if the login dialog is not closed with OK.
            if (lvStyles.Items.Count == 0)
            {
                return;
            }
            FrmLogin4Sync loginForm = new FrmLogin4Sync();
            if (loginForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var dcSC = new DataCenterServerCaller();

            foreach (var lvi in lvStyles.Items)
            {
                System.Windows.Forms.ListViewItem item = lvi as System.Windows.Forms.ListViewItem;
                // Only checked items with a FileInfo tag whose group's tag is a BillType are sent;
                // any other item is skipped without notice.
                if (item.Checked && item.Tag != null && item.Tag is FileInfo
                    && item.Group != null && item.Group.Tag is BillType)
                {
                    FileInfo file = item.Tag as FileInfo;
                    BillType group = item.Group.Tag as BillType;


                    var request = new RequestPacket("PlatformConfigAction.SyncSystemPrintStyles");

                    request.SetParameter("groupkey", group.Code);
                    request.SetParameter("groupname", group.Title);

                    request.SetParameter("stylename", item.Text);

                    // The file is loaded and saved back through the report engine, and its bytes
                    // are decoded as UTF-8 text for the request. Each report is disposed before
                    // the next item.
                    Stimulsoft.Report.StiReport sr = new StiReport();
                    sr.Load(file.FullName);
                    request.SetParameter("stylecontext",
                        Encoding.UTF8.GetString(sr.SaveToByteArray()));
                    sr.Dispose();

                    // Requests are sent one at a time on the window thread. An exception here
                    // leaves the handler, so later checked items are not sent and the form stays
                    // open.
                    dcSC.Entrance(request);

                }
            }


            // Reached after the loop however many items were sent, including none.
            MessageBox.Show("同步完成", "系统样式同步完成");
            this.Close();
        }

        private void cbSelectedAll_CheckedChanged(object sender, EventArgs e)
        {
            // Every item, in every group, takes the select-all box's state.
            var check = this.cbSelectedAll.Checked;
            foreach (var lvi in lvStyles.Items)
            {
                System.Windows.Forms.ListViewItem item = lvi as System.Windows.Forms.ListViewItem;
                item.Checked = check;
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

        private void InitializeComponent()
        {
            XFrame.Win.Controls.IOProperty ioProperty1 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty2 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty3 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty4 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty5 = new XFrame.Win.Controls.IOProperty();
            this.pnlTools = new System.Windows.Forms.Panel();
            this.btnDownload = new System.Windows.Forms.Button();
            this.cbSelectedAll = new System.Windows.Forms.CheckBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lvStyles = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            this.pnlTools.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTools
            // 
            this.pnlTools.Controls.Add(this.btnDownload);
            this.pnlTools.Controls.Add(this.cbSelectedAll);
            this.pnlTools.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._iop.SetIOProperty(this.pnlTools, ioProperty1);
            this.pnlTools.Location = new System.Drawing.Point(0, 400);
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new System.Drawing.Size(393, 51);
            this.pnlTools.TabIndex = 0;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.AutoSize = true;
            this.btnDownload.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._iop.SetIOProperty(this.btnDownload, ioProperty2);
            this.btnDownload.Location = new System.Drawing.Point(141, 9);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(114, 29);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "同步到云端";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // cbSelectedAll
            // 
            this.cbSelectedAll.AutoSize = true;
            this._iop.SetIOProperty(this.cbSelectedAll, ioProperty3);
            this.cbSelectedAll.Location = new System.Drawing.Point(12, 19);
            this.cbSelectedAll.Name = "cbSelectedAll";
            this.cbSelectedAll.Size = new System.Drawing.Size(48, 16);
            this.cbSelectedAll.TabIndex = 0;
            this.cbSelectedAll.Text = "全选";
            this.cbSelectedAll.UseVisualStyleBackColor = true;
            this.cbSelectedAll.CheckedChanged += new System.EventHandler(this.cbSelectedAll_CheckedChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lvStyles);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.pnlMain, ioProperty4);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(393, 400);
            this.pnlMain.TabIndex = 1;
            // 
            // lvStyles
            // 
            this.lvStyles.CheckBoxes = true;
            this.lvStyles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName});
            this.lvStyles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvStyles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._iop.SetIOProperty(this.lvStyles, ioProperty5);
            this.lvStyles.Location = new System.Drawing.Point(0, 0);
            this.lvStyles.Name = "lvStyles";
            this.lvStyles.Size = new System.Drawing.Size(393, 400);
            this.lvStyles.TabIndex = 0;
            this.lvStyles.UseCompatibleStateImageBehavior = false;
            // 
            // chName
            // 
            this.chName.Text = "名称";
            this.chName.Width = 180;
            // 
            // FrmSyncStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 451);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTools);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSyncStyle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印模板同步到云端";
            this.Load += new System.EventHandler(this.FrmSyncStyle2Cloud_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            this.pnlTools.ResumeLayout(false);
            this.pnlTools.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
