/*
 * Looks up stock shelf positions through a remote service and prints barcode labels for them. On
 * load, three lists are filled: the print styles for the BillType, the warehouses from GetStore
 * (with a blank first row), and the match rules. Search sends the shelf text, the warehouse name,
 * the match-rule label, and the rent and chain ids from AppUtil as a
 * "BarCodeAction.GetStockStkCode" request, then binds the returned table to the grid. Print and
 * style design both pass that grid table and the chosen style file to ShowEditRS, and design
 * reloads the style list afterwards. A separate button asks the service to run
 * "BarCodeAction.PickShelf".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using XFrame.Win.Forms;
using XFrame.Win.Controls;


using BarCode.Util;
using Zenberex.BelreMex.Contract.Data;

namespace BarCode
{
    public class FrmStkCode : BaseForm
    {
        #region 变量定义

        private BillType _bt;                    //单据类型
        /// <summary>
        /// Built lazily on first read from the form's Parameter and its window Text at that moment,
        /// unless a value was assigned before. Assigning null makes the next read build it again.
        /// </summary>
        public BillType BillType
        {
            get
            {
                if (_bt == null)
                {
                    _bt = new BillType();
                    _bt.Code = this.Parameter;
                    _bt.Title = this.Text;
                }
                return _bt;
            }
            set{
                _bt = value;
            }
        }

        private string _sqlWhere = string.Empty;

        #endregion

        public FrmStkCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load and again after style design, so it must be repeatable. The style items are
        /// cleared before refilling, and both combo data sources are reassigned.
        /// </summary>
        protected void InitializeData()
        {

            //刷新报表模板下拉框数据
            this.cbReportStyle.Items.Clear();
            List<FileInfo> fis = AppUtil.GetPrintStyles(this.BillType);

            foreach (var li in fis)
            {
                // Text shows the file name. Value keeps the full path, which print and design pass
                // on as StyleFileName.
                this.cbReportStyle.Items.Add(new ComboxItem { Text = li.Name, Value = li.FullName });
            }

            // With no style files nothing is selected, so SelectedItem stays null and
            // btnPrint_Click returns without printing.
            if (this.cbReportStyle.Items.Count > 0)
            {
                this.cbReportStyle.SelectedIndex = 0;
            }
            
            {
                var dt = new BLLBarCode().GetStore();
                var dr = dt.NewRow();
                // The empty row at index 0 makes the first warehouse entry blank. Choosing it
                // sends an empty whname from OnRead.
                dt.Rows.InsertAt(dr, 0);
                this.cbbwhname.DisplayMember = "Name";
                this.cbbwhname.ValueMember = "Id";
                this.cbbwhname.DataSource = dt;

                {
                    var items = new System.Collections.ArrayList();
                    items.Add(new System.Collections.DictionaryEntry("1", "全模糊"));
                    items.Add(new System.Collections.DictionaryEntry("2", "左匹配"));
                    items.Add(new System.Collections.DictionaryEntry("3", "右匹配"));
                    items.Add(new System.Collections.DictionaryEntry("4", "精确"));
                    this.cbbmatchrule.DataSource = items;
                    this.cbbmatchrule.DisplayMember = "Value";
                    this.cbbmatchrule.ValueMember = "Key";

                    // Selects the first entry. OnRead sends the combo's Text, so the server
                    // receives the displayed label, not the key "1" to "4".
                    this.cbbmatchrule.SelectedValue = "1";
                }
            }
        }
        
        protected void OnRead()
        {
            //业务逻辑计算
            BelreMexERPServerCaller _server =
                new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);

            RequestPacket req = new RequestPacket("BarCodeAction.GetStockStkCode");

            req.SetParameter("typeid", BillType.Code);
            req.SetParameter("stkid", this.txtStkid.Text.Trim());
            req.SetParameter("whname", this.cbbwhname.Text.Trim());
            req.SetParameter("matchrule", this.cbbmatchrule.Text.Trim());
            req.SetParameter("chainid", AppUtil.CurrentChainId);
            req.SetParameter("rentid", AppUtil.CurrentRentId);
            ResponsePacket res = _server.Entrance(req);

            // Binding raises ColumnAdded for each generated column, and gvStkDetail_ColumnAdded
            // then hides columns by their header text.
            gvStkDetail.DataSource = res.GetResultItemValue("table");
        }

        private void FrmStkCode_Load(object sender, EventArgs e)
        {
            this.ControlBox = true;
            InitializeData();
        }

        private void tlpSearch_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the search panel is the only way to show or hide the style design
            // button, which starts hidden.
            this.btnEditStyle.Visible = !this.btnEditStyle.Visible;
        }

        private void btnSerch_Click(object sender, EventArgs e)
        {
            OnRead();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            ComboxItem FileNameItem = this.cbReportStyle.SelectedItem as ComboxItem;
            if (FileNameItem == null)
            {
                return;
            }
            
            ShowEditRS showEditRS = new ShowEditRS(this.BillType);
            
            // The "as" cast gives null when the grid holds no DataTable, for example before the
            // first search.
            showEditRS.DataSource = (this.gvStkDetail.DataSource as DataTable);
            showEditRS.StyleFileName = FileNameItem.Value;

            showEditRS.ShowPrint();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Resets the 打印张数 cell of every grid row to 0. The cell lookup by name needs the bound
            // table to contain that column.
            foreach (DataGridViewRow row in gvStkDetail.Rows)
            {
                row.Cells["打印张数"].Value=0;
            }
        }
                
        private void btnEditStyle_Click(object sender, EventArgs e)
        {
            ShowEditRS showEditRS = new ShowEditRS(this.BillType);
            showEditRS.DataSource = (DataTable)gvStkDetail.DataSource;
            ComboxItem FileNameItem = this.cbReportStyle.SelectedItem as ComboxItem;
            if (FileNameItem != null)
            {
                showEditRS.StyleFileName = XFrame.Util._c.IfNull(FileNameItem.Value);
            }
            showEditRS.ShowDesign();

            //刷新报表模板下拉框数据
            this.InitializeData();
        }

        private void btnSyncStk_Click(object sender, EventArgs e)
        {
            //业务逻辑计算
            BelreMexERPServerCaller _server =
                new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);

            RequestPacket req = new RequestPacket("BarCodeAction.PickShelf");
            req.SetParameter("rentid", AppUtil.CurrentRentId);
            req.SetParameter("chainid", AppUtil.CurrentChainId);

            ResponsePacket res = _server.Entrance(req);

            // Any non-negative State is reported as success, and a negative one as failure.
            if (res.State >= 0)
            {
                MessageBox.Show("提取配件库存货架完成");
            }
            else {
                MessageBox.Show("提取配件库存货架失败");
            }
            
        }

        private void gvStkDetail_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            string col=e.Column.HeaderText;
            // Only columns whose header text matches AppUtil.REG_INCLUDE_CHN stay visible. Server
            // columns with other headers stay bound but hidden.
            if (!AppUtil.REG_INCLUDE_CHN.IsMatch(col))
            {
                e.Column.Visible = false;
            }
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblStk;
        private System.Windows.Forms.TextBox txtStkid;
        private System.Windows.Forms.Button BtnSerch;
        private System.Windows.Forms.DataGridView gvStkDetail;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnEditStyle;
        private System.Windows.Forms.ComboBox cbReportStyle;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label lblWhid;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.Button btnSyncStk;
        private System.Windows.Forms.ComboBox cbbwhname;
        private System.Windows.Forms.ComboBox cbbmatchrule;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two rows in tlpSearch above the grid, which fills the rest of the form. It
        /// wires the Load, Click, DoubleClick and ColumnAdded handlers, and leaves btnEditStyle
        /// invisible at start.
        /// </summary>
        private void InitializeComponent()
        {
            IOProperty ioProperty1 = new IOProperty();
            IOProperty ioProperty2 = new IOProperty();
            IOProperty ioProperty3 = new IOProperty();
            IOProperty ioProperty4 = new IOProperty();
            IOProperty ioProperty5 = new IOProperty();
            IOProperty ioProperty6 = new IOProperty();
            IOProperty ioProperty7 = new IOProperty();
            IOProperty ioProperty8 = new IOProperty();
            IOProperty ioProperty9 = new IOProperty();
            IOProperty ioProperty10 = new IOProperty();
            IOProperty ioProperty11 = new IOProperty();
            IOProperty ioProperty12 = new IOProperty();
            IOProperty ioProperty13 = new IOProperty();
            IOProperty ioProperty14 = new IOProperty();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStkCode));
            this.lblStk = new System.Windows.Forms.Label();
            this.txtStkid = new System.Windows.Forms.TextBox();
            this.BtnSerch = new System.Windows.Forms.Button();
            this.gvStkDetail = new System.Windows.Forms.DataGridView();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEditStyle = new System.Windows.Forms.Button();
            this.cbReportStyle = new System.Windows.Forms.ComboBox();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.lblWhid = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSyncStk = new System.Windows.Forms.Button();
            this.cbbwhname = new System.Windows.Forms.ComboBox();
            this.cbbmatchrule = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStkDetail)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.tlpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStk
            // 
            this.lblStk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStk.AutoSize = true;
            this._iop.SetIOProperty(this.lblStk, ioProperty1);
            this.lblStk.Location = new System.Drawing.Point(184, 9);
            this.lblStk.Name = "lblStk";
            this.lblStk.Size = new System.Drawing.Size(53, 12);
            this.lblStk.TabIndex = 12;
            this.lblStk.Text = "货 架 位";
            // 
            // txtStkid
            // 
            this.txtStkid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtStkid, ioProperty2);
            this.txtStkid.Location = new System.Drawing.Point(243, 4);
            this.txtStkid.Name = "txtStkid";
            this.txtStkid.Size = new System.Drawing.Size(114, 21);
            this.txtStkid.TabIndex = 13;
            // 
            // BtnSerch
            // 
            this.BtnSerch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._iop.SetIOProperty(this.BtnSerch, ioProperty3);
            this.BtnSerch.Location = new System.Drawing.Point(436, 3);
            this.BtnSerch.Name = "BtnSerch";
            this.BtnSerch.Size = new System.Drawing.Size(54, 23);
            this.BtnSerch.TabIndex = 16;
            this.BtnSerch.Text = "查询";
            this.BtnSerch.UseVisualStyleBackColor = true;
            this.BtnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // gvStkDetail
            // 
            this.gvStkDetail.AllowUserToAddRows = false;
            this.gvStkDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvStkDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvStkDetail, ioProperty4);
            this.gvStkDetail.Location = new System.Drawing.Point(0, 65);
            this.gvStkDetail.Name = "gvStkDetail";
            this.gvStkDetail.RowTemplate.Height = 23;
            this.gvStkDetail.Size = new System.Drawing.Size(1073, 446);
            this.gvStkDetail.TabIndex = 17;
            this.gvStkDetail.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvStkDetail_ColumnAdded);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._iop.SetIOProperty(this.btnPrint, ioProperty5);
            this.btnPrint.Location = new System.Drawing.Point(183, 33);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(54, 23);
            this.btnPrint.TabIndex = 22;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEditStyle
            // 
            this.btnEditStyle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._iop.SetIOProperty(this.btnEditStyle, ioProperty6);
            this.btnEditStyle.Location = new System.Drawing.Point(243, 33);
            this.btnEditStyle.Name = "btnEditStyle";
            this.btnEditStyle.Size = new System.Drawing.Size(64, 23);
            this.btnEditStyle.TabIndex = 23;
            this.btnEditStyle.Text = "编辑样式";
            this.btnEditStyle.UseVisualStyleBackColor = true;
            this.btnEditStyle.Visible = false;
            this.btnEditStyle.Click += new System.EventHandler(this.btnEditStyle_Click);
            // 
            // cbReportStyle
            // 
            this.cbReportStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpSearch.SetColumnSpan(this.cbReportStyle, 2);
            this.cbReportStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportStyle.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbReportStyle, ioProperty7);
            this.cbReportStyle.Location = new System.Drawing.Point(3, 35);
            this.cbReportStyle.Name = "cbReportStyle";
            this.cbReportStyle.Size = new System.Drawing.Size(174, 20);
            this.cbReportStyle.TabIndex = 24;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.tlpSearch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.pnlSearch, ioProperty8);
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(1073, 65);
            this.pnlSearch.TabIndex = 27;
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 11;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 173F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearch.Controls.Add(this.lblWhid, 0, 0);
            this.tlpSearch.Controls.Add(this.lblStk, 2, 0);
            this.tlpSearch.Controls.Add(this.txtStkid, 3, 0);
            this.tlpSearch.Controls.Add(this.cbReportStyle, 0, 1);
            this.tlpSearch.Controls.Add(this.btnPrint, 2, 1);
            this.tlpSearch.Controls.Add(this.btnEditStyle, 3, 1);
            this.tlpSearch.Controls.Add(this.btnSyncStk, 4, 1);
            this.tlpSearch.Controls.Add(this.cbbwhname, 1, 0);
            this.tlpSearch.Controls.Add(this.btnEdit, 6, 0);
            this.tlpSearch.Controls.Add(this.BtnSerch, 5, 0);
            this.tlpSearch.Controls.Add(this.cbbmatchrule, 4, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.tlpSearch, ioProperty9);
            this.tlpSearch.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 4;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.Size = new System.Drawing.Size(1073, 65);
            this.tlpSearch.TabIndex = 34;
            this.tlpSearch.DoubleClick += new System.EventHandler(this.tlpSearch_DoubleClick);
            // 
            // lblWhid
            // 
            this.lblWhid.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWhid.AutoSize = true;
            this._iop.SetIOProperty(this.lblWhid, ioProperty10);
            this.lblWhid.Location = new System.Drawing.Point(4, 9);
            this.lblWhid.Name = "lblWhid";
            this.lblWhid.Size = new System.Drawing.Size(53, 12);
            this.lblWhid.TabIndex = 32;
            this.lblWhid.Text = "仓    库";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._iop.SetIOProperty(this.btnEdit, ioProperty11);
            this.btnEdit.Location = new System.Drawing.Point(496, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(66, 23);
            this.btnEdit.TabIndex = 29;
            this.btnEdit.Text = "全部清理";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSyncStk
            // 
            this.btnSyncStk.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpSearch.SetColumnSpan(this.btnSyncStk, 2);
            this._iop.SetIOProperty(this.btnSyncStk, ioProperty12);
            this.btnSyncStk.Location = new System.Drawing.Point(363, 33);
            this.btnSyncStk.Name = "btnSyncStk";
            this.btnSyncStk.Size = new System.Drawing.Size(126, 23);
            this.btnSyncStk.TabIndex = 34;
            this.btnSyncStk.Text = "提取配件库存货架";
            this.btnSyncStk.UseVisualStyleBackColor = true;
            this.btnSyncStk.Click += new System.EventHandler(this.btnSyncStk_Click);
            // 
            // cbbwhname
            // 
            this.cbbwhname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbwhname.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbbwhname, ioProperty13);
            this.cbbwhname.Location = new System.Drawing.Point(63, 5);
            this.cbbwhname.Name = "cbbwhname";
            this.cbbwhname.Size = new System.Drawing.Size(114, 20);
            this.cbbwhname.TabIndex = 33;
            // 
            // cbbmatchrule
            // 
            this.cbbmatchrule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbmatchrule.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbbmatchrule, ioProperty14);
            this.cbbmatchrule.Location = new System.Drawing.Point(363, 5);
            this.cbbmatchrule.Name = "cbbmatchrule";
            this.cbbmatchrule.Size = new System.Drawing.Size(67, 20);
            this.cbbmatchrule.TabIndex = 35;
            // 
            // FrmStkCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1073, 511);
            this.Controls.Add(this.gvStkDetail);
            this.Controls.Add(this.pnlSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmStkCode";
            this.Text = "条码打印";
            this.Load += new System.EventHandler(this.FrmStkCode_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStkDetail)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
