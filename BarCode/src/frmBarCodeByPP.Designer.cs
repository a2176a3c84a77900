namespace BarCode
{
    partial class frmBarCodeByPP
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            XFrame.Win.Controls.IOProperty ioProperty1 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty2 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty3 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty4 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty5 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty6 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty7 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty8 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty9 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty10 = new XFrame.Win.Controls.IOProperty();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBarCodeByPP));
            XFrame.Win.Controls.IOProperty ioProperty11 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty12 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty13 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty14 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty15 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty16 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty17 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty18 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty19 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty20 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty21 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty22 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty23 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty24 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty25 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty26 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty27 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty28 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty29 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty30 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty31 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty32 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty33 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty34 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty35 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty36 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty37 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty38 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty39 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty40 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty41 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty42 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty43 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty44 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty45 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty46 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty47 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty48 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty49 = new XFrame.Win.Controls.IOProperty();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.lblBillName = new System.Windows.Forms.Label();
            this.txtBillCode = new System.Windows.Forms.TextBox();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.dtpDateBegin = new System.Windows.Forms.DateTimePicker();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.lblDocno = new System.Windows.Forms.Label();
            this.lblVendor = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtVendor = new BarCode.TextBoxExt();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpgHeader = new System.Windows.Forms.TabPage();
            this.gvBill = new System.Windows.Forms.DataGridView();
            this.tpgDetails = new System.Windows.Forms.TabPage();
            this.gvDetail = new System.Windows.Forms.DataGridView();
            this.pnlDetailSearch = new System.Windows.Forms.Panel();
            this.tbpDetail = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbReportStyle = new System.Windows.Forms.ComboBox();
            this.btnSearch_Det = new System.Windows.Forms.Button();
            this.btnSetEmpty = new System.Windows.Forms.Button();
            this.lblProdCode = new System.Windows.Forms.Label();
            this.txtProdCode = new System.Windows.Forms.TextBox();
            this.txtBZ = new System.Windows.Forms.TextBox();
            this.lblPacketNum = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.txtBaseBarCode = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.lblBaseCode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPrintCnt = new System.Windows.Forms.Label();
            this.pnlPrintCnt = new System.Windows.Forms.Panel();
            this.nudPrintCnt = new System.Windows.Forms.NumericUpDown();
            this.cbCntField = new System.Windows.Forms.ComboBox();
            this.btnEditRS = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cbIsPrint = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.txtProdName = new BarCode.TextBoxExt();
            this.txtProdCar = new BarCode.TextBoxExt();
            this.txtProdarea = new BarCode.TextBoxExt();
            this.label5 = new System.Windows.Forms.Label();
            this.btnMergePrint = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            this.tlpSearch.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpgHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvBill)).BeginInit();
            this.tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            this.pnlDetailSearch.SuspendLayout();
            this.tbpDetail.SuspendLayout();
            this.pnlPrintCnt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCnt)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 11;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 499F));
            this.tlpSearch.Controls.Add(this.lblBillName, 0, 0);
            this.tlpSearch.Controls.Add(this.txtBillCode, 2, 0);
            this.tlpSearch.Controls.Add(this.lblDateFrom, 3, 0);
            this.tlpSearch.Controls.Add(this.dtpDateBegin, 4, 0);
            this.tlpSearch.Controls.Add(this.lblDateTo, 5, 0);
            this.tlpSearch.Controls.Add(this.dtpDateEnd, 6, 0);
            this.tlpSearch.Controls.Add(this.lblDocno, 1, 0);
            this.tlpSearch.Controls.Add(this.lblVendor, 7, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 9, 0);
            this.tlpSearch.Controls.Add(this.txtVendor, 8, 0);
            this.tlpSearch.Controls.Add(this.btnMergePrint, 10, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.tlpSearch, ioProperty1);
            this.tlpSearch.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch.Size = new System.Drawing.Size(1350, 30);
            this.tlpSearch.TabIndex = 14;
            // 
            // lblBillName
            // 
            this.lblBillName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBillName.AutoSize = true;
            this.lblBillName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBillName.ForeColor = System.Drawing.SystemColors.HotTrack;
            this._iop.SetIOProperty(this.lblBillName, ioProperty2);
            this.lblBillName.Location = new System.Drawing.Point(3, 7);
            this.lblBillName.Name = "lblBillName";
            this.lblBillName.Size = new System.Drawing.Size(97, 16);
            this.lblBillName.TabIndex = 11;
            this.lblBillName.Text = "单据名称";
            // 
            // txtBillCode
            // 
            this.txtBillCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtBillCode, ioProperty3);
            this.txtBillCode.Location = new System.Drawing.Point(151, 4);
            this.txtBillCode.Name = "txtBillCode";
            this.txtBillCode.Size = new System.Drawing.Size(132, 21);
            this.txtBillCode.TabIndex = 2;
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDateFrom.AutoSize = true;
            this._iop.SetIOProperty(this.lblDateFrom, ioProperty4);
            this.lblDateFrom.Location = new System.Drawing.Point(293, 9);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(71, 12);
            this.lblDateFrom.TabIndex = 9;
            this.lblDateFrom.Text = "入库日期 从";
            // 
            // dtpDateBegin
            // 
            this.dtpDateBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDateBegin.CustomFormat = "yyyy-MM-dd";
            this.dtpDateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.dtpDateBegin, ioProperty5);
            this.dtpDateBegin.Location = new System.Drawing.Point(370, 4);
            this.dtpDateBegin.Name = "dtpDateBegin";
            this.dtpDateBegin.Size = new System.Drawing.Size(94, 21);
            this.dtpDateBegin.TabIndex = 6;
            // 
            // lblDateTo
            // 
            this.lblDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDateTo.AutoSize = true;
            this._iop.SetIOProperty(this.lblDateTo, ioProperty6);
            this.lblDateTo.Location = new System.Drawing.Point(470, 9);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new System.Drawing.Size(19, 12);
            this.lblDateTo.TabIndex = 8;
            this.lblDateTo.Text = "到";
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDateEnd.CustomFormat = "yyyy-MM-dd";
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.dtpDateEnd, ioProperty7);
            this.dtpDateEnd.Location = new System.Drawing.Point(495, 4);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.Size = new System.Drawing.Size(94, 21);
            this.dtpDateEnd.TabIndex = 7;
            // 
            // lblDocno
            // 
            this.lblDocno.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDocno.AutoSize = true;
            this._iop.SetIOProperty(this.lblDocno, ioProperty8);
            this.lblDocno.Location = new System.Drawing.Point(116, 9);
            this.lblDocno.Name = "lblDocno";
            this.lblDocno.Size = new System.Drawing.Size(29, 12);
            this.lblDocno.TabIndex = 3;
            this.lblDocno.Text = "单号";
            // 
            // lblVendor
            // 
            this.lblVendor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblVendor.AutoSize = true;
            this._iop.SetIOProperty(this.lblVendor, ioProperty9);
            this.lblVendor.Location = new System.Drawing.Point(612, 9);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(41, 12);
            this.lblVendor.TabIndex = 13;
            this.lblVendor.Text = "供应商";
            this.lblVendor.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSearch, ioProperty10);
            this.btnSearch.Location = new System.Drawing.Point(793, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(55, 24);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtVendor
            // 
            this.txtVendor.AllowSpace = false;
            this.txtVendor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVendor.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtVendor.ChoiceArray")));
            this.txtVendor.ChoicOnly = false;
            this.txtVendor.Filed = "SUGGESTSUPPLYNAME";
            this._iop.SetIOProperty(this.txtVendor, ioProperty11);
            this.txtVendor.Location = new System.Drawing.Point(659, 4);
            this.txtVendor.Name = "txtVendor";
            this.txtVendor.OffsetY = 0;
            this.txtVendor.Size = new System.Drawing.Size(128, 21);
            this.txtVendor.TabIndex = 12;
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpgHeader);
            this.tabMain.Controls.Add(this.tpgDetails);
            this._iop.SetIOProperty(this.tabMain, ioProperty13);
            this.tabMain.Location = new System.Drawing.Point(0, 30);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(1350, 543);
            this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabMain.TabIndex = 2;
            this.tabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tpgHeader
            // 
            this.tpgHeader.Controls.Add(this.gvBill);
            this._iop.SetIOProperty(this.tpgHeader, ioProperty14);
            this.tpgHeader.Location = new System.Drawing.Point(4, 22);
            this.tpgHeader.Name = "tpgHeader";
            this.tpgHeader.Padding = new System.Windows.Forms.Padding(3);
            this.tpgHeader.Size = new System.Drawing.Size(1342, 517);
            this.tpgHeader.TabIndex = 0;
            this.tpgHeader.Text = "单据";
            this.tpgHeader.UseVisualStyleBackColor = true;
            // 
            // gvBill
            // 
            this.gvBill.AllowUserToAddRows = false;
            this.gvBill.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvBill, ioProperty15);
            this.gvBill.Location = new System.Drawing.Point(3, 3);
            this.gvBill.MultiSelect = false;
            this.gvBill.Name = "gvBill";
            this.gvBill.RowTemplate.Height = 23;
            this.gvBill.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvBill.Size = new System.Drawing.Size(1336, 511);
            this.gvBill.TabIndex = 0;
            this.gvBill.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvBill_CellDoubleClick);
            this.gvBill.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvBill_ColumnAdded);
            this.gvBill.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.gvDetail_UserDeletingRow);
            // 
            // tpgDetails
            // 
            this.tpgDetails.Controls.Add(this.gvDetail);
            this.tpgDetails.Controls.Add(this.pnlDetailSearch);
            this._iop.SetIOProperty(this.tpgDetails, ioProperty16);
            this.tpgDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgDetails.Name = "tpgDetails";
            this.tpgDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpgDetails.Size = new System.Drawing.Size(1342, 517);
            this.tpgDetails.TabIndex = 1;
            this.tpgDetails.Text = "明细";
            this.tpgDetails.UseVisualStyleBackColor = true;
            // 
            // gvDetail
            // 
            this.gvDetail.AllowUserToAddRows = false;
            this.gvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvDetail, ioProperty17);
            this.gvDetail.Location = new System.Drawing.Point(3, 61);
            this.gvDetail.MultiSelect = false;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.RowTemplate.Height = 23;
            this.gvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvDetail.Size = new System.Drawing.Size(1336, 453);
            this.gvDetail.TabIndex = 0;
            this.gvDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvDetail_CellContentClick);
            this.gvDetail.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvDetail_ColumnAdded);
            this.gvDetail.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvDetail_ColumnHeaderMouseClick);
            this.gvDetail.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gvDetail_RowPrePaint);
            this.gvDetail.SelectionChanged += new System.EventHandler(this.gvDetail_SelectionChanged);
            this.gvDetail.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.gvDetail_UserDeletingRow);
            // 
            // pnlDetailSearch
            // 
            this.pnlDetailSearch.Controls.Add(this.tbpDetail);
            this.pnlDetailSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.pnlDetailSearch, ioProperty18);
            this.pnlDetailSearch.Location = new System.Drawing.Point(3, 3);
            this.pnlDetailSearch.Name = "pnlDetailSearch";
            this.pnlDetailSearch.Size = new System.Drawing.Size(1336, 58);
            this.pnlDetailSearch.TabIndex = 6;
            this.pnlDetailSearch.DoubleClick += new System.EventHandler(this.tbpDetail_DoubleClick);
            // 
            // tbpDetail
            // 
            this.tbpDetail.ColumnCount = 15;
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.997085F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.34208F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.997085F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.14772F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.997085F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.76598F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.621436F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.12783F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.272727F));
            this.tbpDetail.Controls.Add(this.label3, 6, 1);
            this.tbpDetail.Controls.Add(this.label2, 6, 0);
            this.tbpDetail.Controls.Add(this.cbReportStyle, 13, 1);
            this.tbpDetail.Controls.Add(this.btnSearch_Det, 12, 0);
            this.tbpDetail.Controls.Add(this.btnSetEmpty, 13, 0);
            this.tbpDetail.Controls.Add(this.lblProdCode, 0, 0);
            this.tbpDetail.Controls.Add(this.txtProdCode, 1, 0);
            this.tbpDetail.Controls.Add(this.txtBZ, 3, 1);
            this.tbpDetail.Controls.Add(this.lblPacketNum, 2, 1);
            this.tbpDetail.Controls.Add(this.lblBarCode, 0, 1);
            this.tbpDetail.Controls.Add(this.txtBaseBarCode, 1, 1);
            this.tbpDetail.Controls.Add(this.txtBarCode, 5, 0);
            this.tbpDetail.Controls.Add(this.lblBaseCode, 4, 0);
            this.tbpDetail.Controls.Add(this.label1, 2, 0);
            this.tbpDetail.Controls.Add(this.lblPrintCnt, 4, 1);
            this.tbpDetail.Controls.Add(this.pnlPrintCnt, 5, 1);
            this.tbpDetail.Controls.Add(this.btnEditRS, 14, 0);
            this.tbpDetail.Controls.Add(this.btnPrint, 14, 1);
            this.tbpDetail.Controls.Add(this.lblStyle, 12, 1);
            this.tbpDetail.Controls.Add(this.cbIsPrint, 9, 0);
            this.tbpDetail.Controls.Add(this.label4, 8, 0);
            this.tbpDetail.Controls.Add(this.comboBox1, 9, 1);
            this.tbpDetail.Controls.Add(this.txtProdName, 3, 0);
            this.tbpDetail.Controls.Add(this.txtProdCar, 7, 0);
            this.tbpDetail.Controls.Add(this.txtProdarea, 7, 1);
            this.tbpDetail.Controls.Add(this.label5, 8, 1);
            this.tbpDetail.Controls.Add(this.label6, 10, 1);
            this.tbpDetail.Controls.Add(this.cbType, 11, 1);
            this.tbpDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.tbpDetail, ioProperty19);
            this.tbpDetail.Location = new System.Drawing.Point(0, 0);
            this.tbpDetail.Name = "tbpDetail";
            this.tbpDetail.RowCount = 2;
            this.tbpDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbpDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbpDetail.Size = new System.Drawing.Size(1336, 58);
            this.tbpDetail.TabIndex = 16;
            this.tbpDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.tbpDetail_Paint);
            this.tbpDetail.DoubleClick += new System.EventHandler(this.tbpDetail_DoubleClick);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this._iop.SetIOProperty(this.label3, ioProperty20);
            this.label3.Location = new System.Drawing.Point(649, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "产地：";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this._iop.SetIOProperty(this.label2, ioProperty21);
            this.label2.Location = new System.Drawing.Point(649, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "车型：";
            // 
            // cbReportStyle
            // 
            this.cbReportStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbReportStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportStyle.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbReportStyle, ioProperty22);
            this.cbReportStyle.Location = new System.Drawing.Point(1159, 32);
            this.cbReportStyle.Name = "cbReportStyle";
            this.cbReportStyle.Size = new System.Drawing.Size(92, 20);
            this.cbReportStyle.TabIndex = 12;
            // 
            // btnSearch_Det
            // 
            this.btnSearch_Det.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSearch_Det, ioProperty23);
            this.btnSearch_Det.Location = new System.Drawing.Point(1061, 3);
            this.btnSearch_Det.Name = "btnSearch_Det";
            this.btnSearch_Det.Size = new System.Drawing.Size(92, 23);
            this.btnSearch_Det.TabIndex = 10;
            this.btnSearch_Det.Text = "查询";
            this.btnSearch_Det.UseVisualStyleBackColor = true;
            this.btnSearch_Det.Click += new System.EventHandler(this.btnSearch_Det_Click);
            // 
            // btnSetEmpty
            // 
            this.btnSetEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSetEmpty, ioProperty24);
            this.btnSetEmpty.Location = new System.Drawing.Point(1159, 3);
            this.btnSetEmpty.Name = "btnSetEmpty";
            this.btnSetEmpty.Size = new System.Drawing.Size(92, 23);
            this.btnSetEmpty.TabIndex = 15;
            this.btnSetEmpty.Text = "全部清零";
            this.btnSetEmpty.UseVisualStyleBackColor = true;
            this.btnSetEmpty.Click += new System.EventHandler(this.btnSetEmpty_Click);
            // 
            // lblProdCode
            // 
            this.lblProdCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblProdCode.AutoSize = true;
            this._iop.SetIOProperty(this.lblProdCode, ioProperty25);
            this.lblProdCode.Location = new System.Drawing.Point(8, 8);
            this.lblProdCode.Name = "lblProdCode";
            this.lblProdCode.Size = new System.Drawing.Size(65, 12);
            this.lblProdCode.TabIndex = 0;
            this.lblProdCode.Text = "零件编码：";
            // 
            // txtProdCode
            // 
            this.txtProdCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtProdCode, ioProperty26);
            this.txtProdCode.Location = new System.Drawing.Point(79, 3);
            this.txtProdCode.Name = "txtProdCode";
            this.txtProdCode.Size = new System.Drawing.Size(128, 21);
            this.txtProdCode.TabIndex = 4;
            // 
            // txtBZ
            // 
            this.txtBZ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtBZ, ioProperty27);
            this.txtBZ.Location = new System.Drawing.Point(289, 32);
            this.txtBZ.Name = "txtBZ";
            this.txtBZ.Size = new System.Drawing.Size(126, 21);
            this.txtBZ.TabIndex = 5;
            this.txtBZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBZ_KeyUp);
            this.txtBZ.Leave += new System.EventHandler(this.txtBZ_Leave);
            // 
            // lblPacketNum
            // 
            this.lblPacketNum.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPacketNum.AutoSize = true;
            this._iop.SetIOProperty(this.lblPacketNum, ioProperty28);
            this.lblPacketNum.Location = new System.Drawing.Point(218, 37);
            this.lblPacketNum.Name = "lblPacketNum";
            this.lblPacketNum.Size = new System.Drawing.Size(65, 12);
            this.lblPacketNum.TabIndex = 1;
            this.lblPacketNum.Text = "包 装 数：";
            // 
            // lblBarCode
            // 
            this.lblBarCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBarCode.AutoSize = true;
            this._iop.SetIOProperty(this.lblBarCode, ioProperty29);
            this.lblBarCode.Location = new System.Drawing.Point(20, 37);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(53, 12);
            this.lblBarCode.TabIndex = 8;
            this.lblBarCode.Text = "条形码：";
            // 
            // txtBaseBarCode
            // 
            this.txtBaseBarCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtBaseBarCode.AutoSize = true;
            this._iop.SetIOProperty(this.txtBaseBarCode, ioProperty30);
            this.txtBaseBarCode.Location = new System.Drawing.Point(79, 37);
            this.txtBaseBarCode.Name = "txtBaseBarCode";
            this.txtBaseBarCode.Size = new System.Drawing.Size(53, 12);
            this.txtBaseBarCode.TabIndex = 9;
            this.txtBaseBarCode.Text = "85412563";
            // 
            // txtBarCode
            // 
            this.txtBarCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtBarCode, ioProperty31);
            this.txtBarCode.Location = new System.Drawing.Point(497, 3);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(143, 21);
            this.txtBarCode.TabIndex = 6;
            // 
            // lblBaseCode
            // 
            this.lblBaseCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBaseCode.AutoSize = true;
            this._iop.SetIOProperty(this.lblBaseCode, ioProperty32);
            this.lblBaseCode.Location = new System.Drawing.Point(426, 8);
            this.lblBaseCode.Name = "lblBaseCode";
            this.lblBaseCode.Size = new System.Drawing.Size(65, 12);
            this.lblBaseCode.TabIndex = 2;
            this.lblBaseCode.Text = "基本条码：";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this._iop.SetIOProperty(this.label1, ioProperty33);
            this.label1.Location = new System.Drawing.Point(218, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "零件名称：";
            // 
            // lblPrintCnt
            // 
            this.lblPrintCnt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPrintCnt.AutoSize = true;
            this._iop.SetIOProperty(this.lblPrintCnt, ioProperty34);
            this.lblPrintCnt.Location = new System.Drawing.Point(426, 37);
            this.lblPrintCnt.Name = "lblPrintCnt";
            this.lblPrintCnt.Size = new System.Drawing.Size(65, 12);
            this.lblPrintCnt.TabIndex = 3;
            this.lblPrintCnt.Text = "打印张数：";
            // 
            // pnlPrintCnt
            // 
            this.pnlPrintCnt.Controls.Add(this.nudPrintCnt);
            this.pnlPrintCnt.Controls.Add(this.cbCntField);
            this._iop.SetIOProperty(this.pnlPrintCnt, ioProperty35);
            this.pnlPrintCnt.Location = new System.Drawing.Point(497, 32);
            this.pnlPrintCnt.Name = "pnlPrintCnt";
            this.pnlPrintCnt.Size = new System.Drawing.Size(129, 23);
            this.pnlPrintCnt.TabIndex = 18;
            // 
            // nudPrintCnt
            // 
            this.nudPrintCnt.Dock = System.Windows.Forms.DockStyle.Right;
            this._iop.SetIOProperty(this.nudPrintCnt, ioProperty36);
            this.nudPrintCnt.Location = new System.Drawing.Point(83, 0);
            this.nudPrintCnt.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudPrintCnt.Name = "nudPrintCnt";
            this.nudPrintCnt.Size = new System.Drawing.Size(46, 21);
            this.nudPrintCnt.TabIndex = 17;
            this.nudPrintCnt.ValueChanged += new System.EventHandler(this.nudPrintCnt_ValueChanged);
            // 
            // cbCntField
            // 
            this.cbCntField.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbCntField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCntField.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbCntField, ioProperty37);
            this.cbCntField.Location = new System.Drawing.Point(0, 0);
            this.cbCntField.Name = "cbCntField";
            this.cbCntField.Size = new System.Drawing.Size(90, 20);
            this.cbCntField.TabIndex = 0;
            this.cbCntField.Visible = false;
            this.cbCntField.SelectedIndexChanged += new System.EventHandler(this.cbCntField_SelectedIndexChanged);
            // 
            // btnEditRS
            // 
            this.btnEditRS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnEditRS, ioProperty38);
            this.btnEditRS.Location = new System.Drawing.Point(1257, 3);
            this.btnEditRS.Name = "btnEditRS";
            this.btnEditRS.Size = new System.Drawing.Size(76, 23);
            this.btnEditRS.TabIndex = 11;
            this.btnEditRS.Text = "编辑样式";
            this.btnEditRS.UseVisualStyleBackColor = true;
            this.btnEditRS.Visible = false;
            this.btnEditRS.Click += new System.EventHandler(this.btnEditRS_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnPrint, ioProperty39);
            this.btnPrint.Location = new System.Drawing.Point(1257, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(76, 23);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblStyle
            // 
            this.lblStyle.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStyle.AutoSize = true;
            this._ep.SetIconAlignment(this.lblStyle, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._iop.SetIOProperty(this.lblStyle, ioProperty40);
            this.lblStyle.Location = new System.Drawing.Point(1088, 37);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(65, 12);
            this.lblStyle.TabIndex = 16;
            this.lblStyle.Text = "打印样式：";
            // 
            // cbIsPrint
            // 
            this.cbIsPrint.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbIsPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIsPrint.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbIsPrint, ioProperty41);
            this.cbIsPrint.Location = new System.Drawing.Point(855, 4);
            this.cbIsPrint.Name = "cbIsPrint";
            this.cbIsPrint.Size = new System.Drawing.Size(66, 20);
            this.cbIsPrint.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this._iop.SetIOProperty(this.label4, ioProperty42);
            this.label4.Location = new System.Drawing.Point(808, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "状态：";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBox1.FormattingEnabled = true;
            this._iop.SetIOProperty(this.comboBox1, ioProperty43);
            this.comboBox1.Location = new System.Drawing.Point(855, 33);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(66, 20);
            this.comboBox1.TabIndex = 28;
            // 
            // txtProdName
            // 
            this.txtProdName.AllowSpace = false;
            this.txtProdName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProdName.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtProdName.ChoiceArray")));
            this.txtProdName.ChoicOnly = false;
            this.txtProdName.Filed = "SUGGESTPRODUCTNAME";
            this._iop.SetIOProperty(this.txtProdName, ioProperty44);
            this.txtProdName.Location = new System.Drawing.Point(289, 3);
            this.txtProdName.Name = "txtProdName";
            this.txtProdName.OffsetY = 0;
            this.txtProdName.Size = new System.Drawing.Size(126, 21);
            this.txtProdName.TabIndex = 19;
            // 
            // txtProdCar
            // 
            this.txtProdCar.AllowSpace = false;
            this.txtProdCar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProdCar.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtProdCar.ChoiceArray")));
            this.txtProdCar.ChoicOnly = false;
            this.txtProdCar.Filed = "SUGGESTFITCARNAME";
            this._iop.SetIOProperty(this.txtProdCar, ioProperty45);
            this.txtProdCar.Location = new System.Drawing.Point(696, 3);
            this.txtProdCar.Name = "txtProdCar";
            this.txtProdCar.OffsetY = 0;
            this.txtProdCar.Size = new System.Drawing.Size(104, 21);
            this.txtProdCar.TabIndex = 22;
            // 
            // txtProdarea
            // 
            this.txtProdarea.AllowSpace = false;
            this.txtProdarea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProdarea.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtProdarea.ChoiceArray")));
            this.txtProdarea.ChoicOnly = false;
            this.txtProdarea.Filed = "SUGGESTADDRESSNAME";
            this._iop.SetIOProperty(this.txtProdarea, ioProperty46);
            this.txtProdarea.Location = new System.Drawing.Point(696, 32);
            this.txtProdarea.Name = "txtProdarea";
            this.txtProdarea.OffsetY = 0;
            this.txtProdarea.Size = new System.Drawing.Size(104, 21);
            this.txtProdarea.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this._iop.SetIOProperty(this.label5, ioProperty47);
            this.label5.Location = new System.Drawing.Point(808, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "仓库：";
            // 
            // btnMergePrint
            // 
            this._iop.SetIOProperty(this.btnMergePrint, ioProperty12);
            this.btnMergePrint.Location = new System.Drawing.Point(854, 3);
            this.btnMergePrint.Name = "btnMergePrint";
            this.btnMergePrint.Size = new System.Drawing.Size(75, 24);
            this.btnMergePrint.TabIndex = 14;
            this.btnMergePrint.Text = "合并打印";
            this.btnMergePrint.UseVisualStyleBackColor = true;
            this.btnMergePrint.Click += new System.EventHandler(this.btnMergePrint_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this._iop.SetIOProperty(this.label6, ioProperty48);
            this.label6.Location = new System.Drawing.Point(929, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 27;
            this.label6.Text = "类型：";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // cbType
            // 
            this.cbType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbType.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbType, ioProperty49);
            this.cbType.Location = new System.Drawing.Point(989, 33);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(66, 20);
            this.cbType.TabIndex = 29;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // frmBarCodeByPP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 573);
            this.Controls.Add(this.tlpSearch);
            this.Controls.Add(this.tabMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBarCodeByPP";
            this.Text = "汽配云条码打印系统";
            this.Load += new System.EventHandler(this.frmBarCodeByBill_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpgHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvBill)).EndInit();
            this.tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            this.pnlDetailSearch.ResumeLayout(false);
            this.tbpDetail.ResumeLayout(false);
            this.tbpDetail.PerformLayout();
            this.pnlPrintCnt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCnt)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 表头搜索布局
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.Label lblBillName;
        private System.Windows.Forms.TextBox txtBillCode;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.DateTimePicker dtpDateBegin;
        private System.Windows.Forms.Label lblDateTo;
        private System.Windows.Forms.DateTimePicker dtpDateEnd;
        private System.Windows.Forms.Label lblDocno;
        private System.Windows.Forms.Label lblVendor;
        private System.Windows.Forms.Button btnSearch;        
        /// <summary>
        /// 单据明细样式
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tbpDetail;
        /// <summary>
        /// 表头,明细
        /// </summary>
        private System.Windows.Forms.TabControl tabMain;
        /// <summary>
        /// 表头
        /// </summary>
        private System.Windows.Forms.TabPage tpgHeader;        
        /// <summary>
        /// datagridview控件来展示表头
        /// </summary>
        private System.Windows.Forms.DataGridView gvBill;
        /// <summary>
        /// 明细搜索
        /// </summary>
        private System.Windows.Forms.Panel pnlDetailSearch;
        /// <summary>
        /// 配件编码
        /// </summary>
        private System.Windows.Forms.Label lblProdCode;
        /// <summary>
        /// 包装数
        /// </summary>
        private System.Windows.Forms.Label lblPacketNum;
        private System.Windows.Forms.TextBox txtProdCode;
        private System.Windows.Forms.TextBox txtBZ;
        /// <summary>
        /// 条形码
        /// </summary>
        private System.Windows.Forms.Label lblBarCode;
        /// <summary>
        /// 基本条码显示
        /// </summary>
        private System.Windows.Forms.Label txtBaseBarCode;
        /// <summary>
        /// 条形码值
        /// </summary>
        private System.Windows.Forms.TextBox txtBarCode;
        /// <summary>
        /// 基本条码
        /// </summary>
        private System.Windows.Forms.Label lblBaseCode;
        /// <summary>
        /// 打印张数
        /// </summary>
        private System.Windows.Forms.Label lblPrintCnt;
        /// <summary>
        /// 打印
        /// </summary>
        private System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// 编辑样式
        /// </summary>
        private System.Windows.Forms.Button btnEditRS;
        /// <summary>
        /// 样式
        /// </summary>
        private System.Windows.Forms.Label lblStyle;
        /// <summary>
        /// 样式文件下拉框
        /// </summary>
        private System.Windows.Forms.ComboBox cbReportStyle;
        private System.Windows.Forms.Button btnSetEmpty;
        private System.Windows.Forms.DataGridView gvDetail;
        /// <summary>
        /// 明细显示
        /// </summary>
        private System.Windows.Forms.TabPage tpgDetails;
        private System.Windows.Forms.Panel pnlPrintCnt;
        private System.Windows.Forms.ComboBox cbCntField;
        private System.Windows.Forms.NumericUpDown nudPrintCnt;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSearch_Det;
        private System.Windows.Forms.ComboBox cbIsPrint;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox1;
        private TextBoxExt txtVendor;
        private TextBoxExt txtProdName;
        private TextBoxExt txtProdCar;
        private TextBoxExt txtProdarea;


        #region 是否在线模式
                    /// <summary>
        /// 是否在线模式
        /// </summary>
        public bool IsOnline
        {
            get;
            set;
        }
        #endregion

        #region 当前单据类型

        private BillType _bt;

        /// <summary>
        /// 当前单据类型
        /// </summary>
        public BillType CurrentBillType
        {
            get {
                if (_bt == null) {
                    _bt = new BillType();
                    _bt.Code = Parameter;
                    _bt.Title = Text;
                }
                return _bt; 
            }
            set {
                _bt = value;
            }
        }
        #endregion

        /// <summary>
        /// 合并打印 1=合并打印
        /// </summary>
        public int IsMergePrint
        {
            get;
            set;
        }
        private System.Windows.Forms.Button btnMergePrint;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbType;
    }
}
