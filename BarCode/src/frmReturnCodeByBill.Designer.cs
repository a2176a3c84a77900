namespace BarCode
{
    partial class frmReturnCodeByBill
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReturnCodeByBill));
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.lblDateBegin = new System.Windows.Forms.Label();
            this.dateBegin = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEnd = new System.Windows.Forms.DateTimePicker();
            this.lblRoute = new System.Windows.Forms.Label();
            this.cbRoute = new System.Windows.Forms.ComboBox();
            this.lblDocno = new System.Windows.Forms.Label();
            this.txtDocno = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.lblWhId = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbReportStyle = new System.Windows.Forms.ComboBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.gvStkDetail = new System.Windows.Forms.DataGridView();
            this.txtCustomer = new Zenberex.VCS_SAAS.Common.TextBoxExt();
            this.comCheckBoxList = new ComCheckBoxList();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvStkDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.tlpSearch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.pnlSearch, new XFrame.Win.Controls.IOProperty());
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(988, 68);
            this.pnlSearch.TabIndex = 0;
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 15;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpSearch.Controls.Add(this.lblDateBegin, 0, 0);
            this.tlpSearch.Controls.Add(this.dateBegin, 1, 0);
            this.tlpSearch.Controls.Add(this.label2, 2, 0);
            this.tlpSearch.Controls.Add(this.dateEnd, 3, 0);
            this.tlpSearch.Controls.Add(this.lblRoute, 6, 0);
            this.tlpSearch.Controls.Add(this.cbRoute, 7, 0);
            this.tlpSearch.Controls.Add(this.lblDocno, 4, 0);
            this.tlpSearch.Controls.Add(this.txtDocno, 5, 0);
            this.tlpSearch.Controls.Add(this.lblCustomer, 8, 0);
            this.tlpSearch.Controls.Add(this.lblWhId, 10, 0);
            this.tlpSearch.Controls.Add(this.cbReportStyle, 0, 1);
            this.tlpSearch.Controls.Add(this.btnPrint, 2, 1);
            this.tlpSearch.Controls.Add(this.btnEdit, 4, 1);
            this.tlpSearch.Controls.Add(this.txtCustomer, 9, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 12, 0);
            this.tlpSearch.Controls.Add(this.comCheckBoxList, 11, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.tlpSearch, new XFrame.Win.Controls.IOProperty());
            this.tlpSearch.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 3;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearch.Size = new System.Drawing.Size(988, 68);
            this.tlpSearch.TabIndex = 23;
            this.tlpSearch.DoubleClick += new System.EventHandler(this.tlpSearch_DoubleClick);
            // 
            // lblDateBegin
            // 
            this.lblDateBegin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDateBegin.AutoSize = true;
            this._iop.SetIOProperty(this.lblDateBegin, new XFrame.Win.Controls.IOProperty());
            this.lblDateBegin.Location = new System.Drawing.Point(5, 9);
            this.lblDateBegin.Name = "lblDateBegin";
            this.lblDateBegin.Size = new System.Drawing.Size(35, 12);
            this.lblDateBegin.TabIndex = 10;
            this.lblDateBegin.Text = "日 期";
            // 
            // dateBegin
            // 
            this.dateBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateBegin.CustomFormat = "yyyy-MM-dd";
            this.dateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.dateBegin, new XFrame.Win.Controls.IOProperty());
            this.dateBegin.Location = new System.Drawing.Point(46, 4);
            this.dateBegin.Name = "dateBegin";
            this.dateBegin.Size = new System.Drawing.Size(97, 21);
            this.dateBegin.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this._iop.SetIOProperty(this.label2, new XFrame.Win.Controls.IOProperty());
            this.label2.Location = new System.Drawing.Point(149, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "至";
            // 
            // dateEnd
            // 
            this.dateEnd.CustomFormat = "yyyy-MM-dd";
            this.dateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.dateEnd, new XFrame.Win.Controls.IOProperty());
            this.dateEnd.Location = new System.Drawing.Point(169, 3);
            this.dateEnd.Name = "dateEnd";
            this.dateEnd.Size = new System.Drawing.Size(97, 21);
            this.dateEnd.TabIndex = 9;
            // 
            // lblRoute
            // 
            this.lblRoute.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRoute.AutoSize = true;
            this._iop.SetIOProperty(this.lblRoute, new XFrame.Win.Controls.IOProperty());
            this.lblRoute.Location = new System.Drawing.Point(431, 9);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(35, 12);
            this.lblRoute.TabIndex = 12;
            this.lblRoute.Text = "线 路";
            // 
            // cbRoute
            // 
            this.cbRoute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRoute.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbRoute, new XFrame.Win.Controls.IOProperty());
            this.cbRoute.Location = new System.Drawing.Point(472, 5);
            this.cbRoute.Name = "cbRoute";
            this.cbRoute.Size = new System.Drawing.Size(94, 20);
            this.cbRoute.TabIndex = 13;
            // 
            // lblDocno
            // 
            this.lblDocno.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDocno.AutoSize = true;
            this._iop.SetIOProperty(this.lblDocno, new XFrame.Win.Controls.IOProperty());
            this.lblDocno.Location = new System.Drawing.Point(281, 9);
            this.lblDocno.Name = "lblDocno";
            this.lblDocno.Size = new System.Drawing.Size(35, 12);
            this.lblDocno.TabIndex = 19;
            this.lblDocno.Text = "单 号";
            // 
            // txtDocno
            // 
            this.txtDocno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtDocno, new XFrame.Win.Controls.IOProperty());
            this.txtDocno.Location = new System.Drawing.Point(322, 4);
            this.txtDocno.Name = "txtDocno";
            this.txtDocno.Size = new System.Drawing.Size(94, 21);
            this.txtDocno.TabIndex = 20;
            // 
            // lblCustomer
            // 
            this.lblCustomer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomer.AutoSize = true;
            this._iop.SetIOProperty(this.lblCustomer, new XFrame.Win.Controls.IOProperty());
            this.lblCustomer.Location = new System.Drawing.Point(581, 9);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(35, 12);
            this.lblCustomer.TabIndex = 1;
            this.lblCustomer.Text = "客 户";
            // 
            // lblWhId
            // 
            this.lblWhId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWhId.AutoSize = true;
            this._iop.SetIOProperty(this.lblWhId, new XFrame.Win.Controls.IOProperty());
            this.lblWhId.Location = new System.Drawing.Point(731, 9);
            this.lblWhId.Name = "lblWhId";
            this.lblWhId.Size = new System.Drawing.Size(35, 12);
            this.lblWhId.TabIndex = 21;
            this.lblWhId.Text = "仓 库";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSearch, new XFrame.Win.Controls.IOProperty());
            this.btnSearch.Location = new System.Drawing.Point(910, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbReportStyle
            // 
            this.cbReportStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpSearch.SetColumnSpan(this.cbReportStyle, 2);
            this.cbReportStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportStyle.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbReportStyle, new XFrame.Win.Controls.IOProperty());
            this.cbReportStyle.Location = new System.Drawing.Point(3, 35);
            this.cbReportStyle.Name = "cbReportStyle";
            this.cbReportStyle.Size = new System.Drawing.Size(140, 20);
            this.cbReportStyle.TabIndex = 16;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.tlpSearch.SetColumnSpan(this.btnPrint, 2);
            this._iop.SetIOProperty(this.btnPrint, new XFrame.Win.Controls.IOProperty());
            this.btnPrint.Location = new System.Drawing.Point(149, 33);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(61, 23);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.tlpSearch.SetColumnSpan(this.btnEdit, 2);
            this._iop.SetIOProperty(this.btnEdit, new XFrame.Win.Controls.IOProperty());
            this.btnEdit.Location = new System.Drawing.Point(272, 33);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(74, 23);
            this.btnEdit.TabIndex = 18;
            this.btnEdit.Text = "编辑";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // gvStkDetail
            // 
            this.gvStkDetail.AllowUserToAddRows = false;
            this.gvStkDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvStkDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvStkDetail, new XFrame.Win.Controls.IOProperty());
            this.gvStkDetail.Location = new System.Drawing.Point(0, 68);
            this.gvStkDetail.Name = "gvStkDetail";
            this.gvStkDetail.RowTemplate.Height = 23;
            this.gvStkDetail.Size = new System.Drawing.Size(988, 416);
            this.gvStkDetail.TabIndex = 18;
            this.gvStkDetail.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvStkDetail_ColumnAdded);
            // 
            // txtCustomer
            // 
            this.txtCustomer.AllowSpace = false;
            this.txtCustomer.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtCustomer.ChoiceArray")));
            this.txtCustomer.ChoicOnly = false;
            this.txtCustomer.Filed = "SUGGESTCUSTOMERNAME";
            this._iop.SetIOProperty(this.txtCustomer, new XFrame.Win.Controls.IOProperty());
            this.txtCustomer.Location = new System.Drawing.Point(622, 3);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.OffsetY = 0;
            this.txtCustomer.Size = new System.Drawing.Size(94, 21);
            this.txtCustomer.TabIndex = 19;
            // 
            // comCheckBoxList
            // 
            this.comCheckBoxList.DataSource = null;
            this.comCheckBoxList.DisplayMember = "";
            this._iop.SetIOProperty(this.comCheckBoxList, new XFrame.Win.Controls.IOProperty());
            this.comCheckBoxList.Location = new System.Drawing.Point(772, 3);
            this.comCheckBoxList.MaximumSize = new System.Drawing.Size(132, 23);
            this.comCheckBoxList.MinimumSize = new System.Drawing.Size(132, 23);
            this.comCheckBoxList.Name = "comCheckBoxList";
            this.comCheckBoxList.Size = new System.Drawing.Size(132, 23);
            this.comCheckBoxList.TabIndex = 23;
            this.comCheckBoxList.ValueMember = "";
            // 
            // frmReturnCodeByBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 484);
            this.Controls.Add(this.gvStkDetail);
            this.Controls.Add(this.pnlSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReturnCodeByBill";
            this.Text = "汽配云条码打印";
            this.Load += new System.EventHandler(this.frmReturnCodeByBill_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvStkDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.DateTimePicker dateEnd;
        private System.Windows.Forms.DateTimePicker dateBegin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDateBegin;
        private System.Windows.Forms.Label lblRoute;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.ComboBox cbRoute;
        private System.Windows.Forms.DataGridView gvStkDetail;
        private System.Windows.Forms.ComboBox cbReportStyle;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TextBox txtDocno;
        private System.Windows.Forms.Label lblDocno;
        private System.Windows.Forms.Label lblWhId;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private Zenberex.VCS_SAAS.Common.TextBoxExt txtCustomer;
        private ComCheckBoxList comCheckBoxList;

    }
}
