namespace BarCode
{
    partial class frmBarCodeByTP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBarCodeByTP));
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.lblDocno = new System.Windows.Forms.Label();
            this.lblBillName = new System.Windows.Forms.Label();
            this.txtBillCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateBegins = new System.Windows.Forms.DateTimePicker();
            this.dateEnds = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCreater = new BarCode.TextBoxExt();
            this.txtCustomer = new BarCode.TextBoxExt();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tpgDetails = new System.Windows.Forms.TabPage();
            this.gvDetail = new System.Windows.Forms.DataGridView();
            this.pnlDetailSearch = new System.Windows.Forms.Panel();
            this.tbpDetail = new System.Windows.Forms.TableLayoutPanel();
            this.cbReportStyle = new System.Windows.Forms.ComboBox();
            this.btnSetEmpty = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtProdCode = new System.Windows.Forms.TextBox();
            this.pnlPrintCnt = new System.Windows.Forms.Panel();
            this.nudPrintCnt = new System.Windows.Forms.NumericUpDown();
            this.cbCntField = new System.Windows.Forms.ComboBox();
            this.lblPrintCnt = new System.Windows.Forms.Label();
            this.txtBZ = new System.Windows.Forms.TextBox();
            this.lblPacketNum = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.txtBaseBarCode = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.lblBaseCode = new System.Windows.Forms.Label();
            this.txtProdName = new BarCode.TextBoxExt();
            this.btnEditRS = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cbx_store = new System.Windows.Forms.ComboBox();
            this.lblProdCode = new System.Windows.Forms.Label();
            this.btnSearch_Det = new System.Windows.Forms.Button();
            this.lb_store = new System.Windows.Forms.Label();
            this.tpgHeader = new System.Windows.Forms.TabPage();
            this.gvBill = new System.Windows.Forms.DataGridView();
            this.tabMain = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            this.tlpSearch.SuspendLayout();
            this.tpgDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            this.pnlDetailSearch.SuspendLayout();
            this.tbpDetail.SuspendLayout();
            this.pnlPrintCnt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCnt)).BeginInit();
            this.tpgHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvBill)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 12;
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
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 113F));
            this.tlpSearch.Controls.Add(this.lblDocno, 1, 0);
            this.tlpSearch.Controls.Add(this.lblBillName, 0, 0);
            this.tlpSearch.Controls.Add(this.txtBillCode, 2, 0);
            this.tlpSearch.Controls.Add(this.label2, 5, 0);
            this.tlpSearch.Controls.Add(this.label1, 3, 0);
            this.tlpSearch.Controls.Add(this.dateBegins, 4, 0);
            this.tlpSearch.Controls.Add(this.dateEnds, 6, 0);
            this.tlpSearch.Controls.Add(this.label5, 7, 0);
            this.tlpSearch.Controls.Add(this.txtCreater, 8, 0);
            this.tlpSearch.Controls.Add(this.txtCustomer, 10, 0);
            this.tlpSearch.Controls.Add(this.lblCustomer, 9, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 10, 1);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.tlpSearch, new XFrame.Win.Controls.IOProperty());
            this.tlpSearch.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 2;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch.Size = new System.Drawing.Size(1092, 60);
            this.tlpSearch.TabIndex = 14;
            // 
            // lblDocno
            // 
            this.lblDocno.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDocno.AutoSize = true;
            this._iop.SetIOProperty(this.lblDocno, new XFrame.Win.Controls.IOProperty());
            this.lblDocno.Location = new System.Drawing.Point(116, 9);
            this.lblDocno.Name = "lblDocno";
            this.lblDocno.Size = new System.Drawing.Size(29, 12);
            this.lblDocno.TabIndex = 22;
            this.lblDocno.Text = "单号";
            // 
            // lblBillName
            // 
            this.lblBillName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBillName.AutoSize = true;
            this.lblBillName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblBillName.ForeColor = System.Drawing.SystemColors.HotTrack;
            this._iop.SetIOProperty(this.lblBillName, new XFrame.Win.Controls.IOProperty());
            this.lblBillName.Location = new System.Drawing.Point(3, 5);
            this.lblBillName.Name = "lblBillName";
            this.lblBillName.Size = new System.Drawing.Size(97, 19);
            this.lblBillName.TabIndex = 12;
            this.lblBillName.Text = "单据名称";
            // 
            // txtBillCode
            // 
            this.txtBillCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtBillCode, new XFrame.Win.Controls.IOProperty());
            this.txtBillCode.Location = new System.Drawing.Point(151, 4);
            this.txtBillCode.Name = "txtBillCode";
            this.txtBillCode.Size = new System.Drawing.Size(132, 21);
            this.txtBillCode.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this._iop.SetIOProperty(this.label2, new XFrame.Win.Controls.IOProperty());
            this.label2.Location = new System.Drawing.Point(470, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "到";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this._iop.SetIOProperty(this.label1, new XFrame.Win.Controls.IOProperty());
            this.label1.Location = new System.Drawing.Point(293, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "开单日期 从";
            // 
            // dateBegins
            // 
            this.dateBegins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateBegins.CustomFormat = "yyyy-MM-dd";
            this.dateBegins.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.dateBegins, new XFrame.Win.Controls.IOProperty());
            this.dateBegins.Location = new System.Drawing.Point(370, 4);
            this.dateBegins.Name = "dateBegins";
            this.dateBegins.Size = new System.Drawing.Size(94, 21);
            this.dateBegins.TabIndex = 22;
            // 
            // dateEnds
            // 
            this.dateEnds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateEnds.CustomFormat = "yyyy-MM-dd";
            this.dateEnds.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.dateEnds, new XFrame.Win.Controls.IOProperty());
            this.dateEnds.Location = new System.Drawing.Point(495, 4);
            this.dateEnds.Name = "dateEnds";
            this.dateEnds.Size = new System.Drawing.Size(94, 21);
            this.dateEnds.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this._iop.SetIOProperty(this.label5, new XFrame.Win.Controls.IOProperty());
            this.label5.Location = new System.Drawing.Point(612, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 28;
            this.label5.Text = "制单人";
            // 
            // txtCreater
            // 
            this.txtCreater.AllowSpace = false;
            this.txtCreater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreater.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtCreater.ChoiceArray")));
            this.txtCreater.ChoicOnly = false;
            this.txtCreater.Filed = "SUGGESTUSERSNAME";
            this._iop.SetIOProperty(this.txtCreater, new XFrame.Win.Controls.IOProperty());
            this.txtCreater.Location = new System.Drawing.Point(659, 4);
            this.txtCreater.Name = "txtCreater";
            this.txtCreater.OffsetY = 0;
            this.txtCreater.Size = new System.Drawing.Size(128, 21);
            this.txtCreater.TabIndex = 29;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AllowSpace = false;
            this.txtCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomer.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtCustomer.ChoiceArray")));
            this.txtCustomer.ChoicOnly = false;
            this.txtCustomer.Filed = "SUGGESTCUSTOMERNAME";
            this._iop.SetIOProperty(this.txtCustomer, new XFrame.Win.Controls.IOProperty());
            this.txtCustomer.Location = new System.Drawing.Point(854, 4);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.OffsetY = 0;
            this.txtCustomer.Size = new System.Drawing.Size(132, 21);
            this.txtCustomer.TabIndex = 17;
            // 
            // lblCustomer
            // 
            this.lblCustomer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomer.AutoSize = true;
            this._iop.SetIOProperty(this.lblCustomer, new XFrame.Win.Controls.IOProperty());
            this.lblCustomer.Location = new System.Drawing.Point(819, 9);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(29, 12);
            this.lblCustomer.TabIndex = 15;
            this.lblCustomer.Text = "客户";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSearch, new XFrame.Win.Controls.IOProperty());
            this.btnSearch.Location = new System.Drawing.Point(854, 33);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(132, 24);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click_1);
            // 
            // tpgDetails
            // 
            this.tpgDetails.Controls.Add(this.gvDetail);
            this.tpgDetails.Controls.Add(this.pnlDetailSearch);
            this._iop.SetIOProperty(this.tpgDetails, new XFrame.Win.Controls.IOProperty());
            this.tpgDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgDetails.Name = "tpgDetails";
            this.tpgDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpgDetails.Size = new System.Drawing.Size(1084, 487);
            this.tpgDetails.TabIndex = 1;
            this.tpgDetails.Text = "明细";
            this.tpgDetails.UseVisualStyleBackColor = true;
            // 
            // gvDetail
            // 
            this.gvDetail.AllowUserToAddRows = false;
            this.gvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvDetail, new XFrame.Win.Controls.IOProperty());
            this.gvDetail.Location = new System.Drawing.Point(3, 61);
            this.gvDetail.MultiSelect = false;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.RowTemplate.Height = 23;
            this.gvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvDetail.Size = new System.Drawing.Size(1078, 423);
            this.gvDetail.TabIndex = 0;
            this.gvDetail.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvDetail_ColumnAdded);
            this.gvDetail.SelectionChanged += new System.EventHandler(this.gvDetail_SelectionChanged);
            this.gvDetail.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.gvDetail_UserDeletingRow);
            // 
            // pnlDetailSearch
            // 
            this.pnlDetailSearch.Controls.Add(this.tbpDetail);
            this.pnlDetailSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.pnlDetailSearch, new XFrame.Win.Controls.IOProperty());
            this.pnlDetailSearch.Location = new System.Drawing.Point(3, 3);
            this.pnlDetailSearch.Name = "pnlDetailSearch";
            this.pnlDetailSearch.Size = new System.Drawing.Size(1078, 58);
            this.pnlDetailSearch.TabIndex = 6;
            // 
            // tbpDetail
            // 
            this.tbpDetail.ColumnCount = 10;
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.762322F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.55312F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.07667F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.88171F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.1862F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.53888F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.98138F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.01972F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tbpDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tbpDetail.Controls.Add(this.cbReportStyle, 7, 1);
            this.tbpDetail.Controls.Add(this.btnSetEmpty, 8, 1);
            this.tbpDetail.Controls.Add(this.label6, 2, 0);
            this.tbpDetail.Controls.Add(this.txtProdCode, 1, 0);
            this.tbpDetail.Controls.Add(this.pnlPrintCnt, 5, 1);
            this.tbpDetail.Controls.Add(this.lblPrintCnt, 4, 1);
            this.tbpDetail.Controls.Add(this.txtBZ, 3, 1);
            this.tbpDetail.Controls.Add(this.lblPacketNum, 2, 1);
            this.tbpDetail.Controls.Add(this.lblBarCode, 0, 1);
            this.tbpDetail.Controls.Add(this.txtBaseBarCode, 1, 1);
            this.tbpDetail.Controls.Add(this.txtBarCode, 5, 0);
            this.tbpDetail.Controls.Add(this.lblBaseCode, 4, 0);
            this.tbpDetail.Controls.Add(this.txtProdName, 3, 0);
            this.tbpDetail.Controls.Add(this.btnEditRS, 9, 0);
            this.tbpDetail.Controls.Add(this.btnPrint, 9, 1);
            this.tbpDetail.Controls.Add(this.lblStyle, 6, 1);
            this.tbpDetail.Controls.Add(this.cbx_store, 7, 0);
            this.tbpDetail.Controls.Add(this.lblProdCode, 0, 0);
            this.tbpDetail.Controls.Add(this.btnSearch_Det, 8, 0);
            this.tbpDetail.Controls.Add(this.lb_store, 6, 0);
            this.tbpDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.tbpDetail, new XFrame.Win.Controls.IOProperty());
            this.tbpDetail.Location = new System.Drawing.Point(0, 0);
            this.tbpDetail.Name = "tbpDetail";
            this.tbpDetail.RowCount = 2;
            this.tbpDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbpDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbpDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tbpDetail.Size = new System.Drawing.Size(1078, 58);
            this.tbpDetail.TabIndex = 16;
            this.tbpDetail.DoubleClick += new System.EventHandler(this.tbpDetail_DoubleClick);
            // 
            // cbReportStyle
            // 
            this.cbReportStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbReportStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportStyle.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbReportStyle, new XFrame.Win.Controls.IOProperty());
            this.cbReportStyle.Location = new System.Drawing.Point(749, 32);
            this.cbReportStyle.Name = "cbReportStyle";
            this.cbReportStyle.Size = new System.Drawing.Size(116, 20);
            this.cbReportStyle.TabIndex = 7;
            // 
            // btnSetEmpty
            // 
            this.btnSetEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSetEmpty, new XFrame.Win.Controls.IOProperty());
            this.btnSetEmpty.Location = new System.Drawing.Point(871, 32);
            this.btnSetEmpty.Name = "btnSetEmpty";
            this.btnSetEmpty.Size = new System.Drawing.Size(74, 23);
            this.btnSetEmpty.TabIndex = 9;
            this.btnSetEmpty.Text = "全部清零";
            this.btnSetEmpty.UseVisualStyleBackColor = true;
            this.btnSetEmpty.Click += new System.EventHandler(this.btnSetEmpty_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this._iop.SetIOProperty(this.label6, new XFrame.Win.Controls.IOProperty());
            this.label6.Location = new System.Drawing.Point(230, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 17;
            this.label6.Text = "零件名称：";
            // 
            // txtProdCode
            // 
            this.txtProdCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtProdCode, new XFrame.Win.Controls.IOProperty());
            this.txtProdCode.Location = new System.Drawing.Point(79, 3);
            this.txtProdCode.Name = "txtProdCode";
            this.txtProdCode.Size = new System.Drawing.Size(129, 21);
            this.txtProdCode.TabIndex = 1;
            // 
            // pnlPrintCnt
            // 
            this.pnlPrintCnt.Controls.Add(this.nudPrintCnt);
            this.pnlPrintCnt.Controls.Add(this.cbCntField);
            this._iop.SetIOProperty(this.pnlPrintCnt, new XFrame.Win.Controls.IOProperty());
            this.pnlPrintCnt.Location = new System.Drawing.Point(527, 32);
            this.pnlPrintCnt.Name = "pnlPrintCnt";
            this.pnlPrintCnt.Size = new System.Drawing.Size(138, 23);
            this.pnlPrintCnt.TabIndex = 18;
            // 
            // nudPrintCnt
            // 
            this.nudPrintCnt.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.nudPrintCnt, new XFrame.Win.Controls.IOProperty());
            this.nudPrintCnt.Location = new System.Drawing.Point(75, 0);
            this.nudPrintCnt.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudPrintCnt.Name = "nudPrintCnt";
            this.nudPrintCnt.Size = new System.Drawing.Size(63, 21);
            this.nudPrintCnt.TabIndex = 6;
            this.nudPrintCnt.ValueChanged += new System.EventHandler(this.nudPrintCnt_ValueChanged);
            // 
            // cbCntField
            // 
            this.cbCntField.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbCntField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCntField.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbCntField, new XFrame.Win.Controls.IOProperty());
            this.cbCntField.Location = new System.Drawing.Point(0, 0);
            this.cbCntField.Name = "cbCntField";
            this.cbCntField.Size = new System.Drawing.Size(75, 20);
            this.cbCntField.TabIndex = 5;
            this.cbCntField.Visible = false;
            this.cbCntField.SelectedIndexChanged += new System.EventHandler(this.cbCntField_SelectedIndexChanged);
            // 
            // lblPrintCnt
            // 
            this.lblPrintCnt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPrintCnt.AutoSize = true;
            this._iop.SetIOProperty(this.lblPrintCnt, new XFrame.Win.Controls.IOProperty());
            this.lblPrintCnt.Location = new System.Drawing.Point(456, 37);
            this.lblPrintCnt.Name = "lblPrintCnt";
            this.lblPrintCnt.Size = new System.Drawing.Size(65, 12);
            this.lblPrintCnt.TabIndex = 3;
            this.lblPrintCnt.Text = "打印张数：";
            // 
            // txtBZ
            // 
            this.txtBZ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtBZ, new XFrame.Win.Controls.IOProperty());
            this.txtBZ.Location = new System.Drawing.Point(301, 32);
            this.txtBZ.Name = "txtBZ";
            this.txtBZ.Size = new System.Drawing.Size(132, 21);
            this.txtBZ.TabIndex = 4;
            this.txtBZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBZ_KeyUp);
            this.txtBZ.Leave += new System.EventHandler(this.txtBZ_Leave);
            // 
            // lblPacketNum
            // 
            this.lblPacketNum.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPacketNum.AutoSize = true;
            this._iop.SetIOProperty(this.lblPacketNum, new XFrame.Win.Controls.IOProperty());
            this.lblPacketNum.Location = new System.Drawing.Point(230, 37);
            this.lblPacketNum.Name = "lblPacketNum";
            this.lblPacketNum.Size = new System.Drawing.Size(65, 12);
            this.lblPacketNum.TabIndex = 1;
            this.lblPacketNum.Text = "包 装 数：";
            // 
            // lblBarCode
            // 
            this.lblBarCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBarCode.AutoSize = true;
            this._iop.SetIOProperty(this.lblBarCode, new XFrame.Win.Controls.IOProperty());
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
            this._iop.SetIOProperty(this.txtBaseBarCode, new XFrame.Win.Controls.IOProperty());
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
            this._iop.SetIOProperty(this.txtBarCode, new XFrame.Win.Controls.IOProperty());
            this.txtBarCode.Location = new System.Drawing.Point(527, 3);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(138, 21);
            this.txtBarCode.TabIndex = 3;
            // 
            // lblBaseCode
            // 
            this.lblBaseCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBaseCode.AutoSize = true;
            this._iop.SetIOProperty(this.lblBaseCode, new XFrame.Win.Controls.IOProperty());
            this.lblBaseCode.Location = new System.Drawing.Point(456, 8);
            this.lblBaseCode.Name = "lblBaseCode";
            this.lblBaseCode.Size = new System.Drawing.Size(65, 12);
            this.lblBaseCode.TabIndex = 2;
            this.lblBaseCode.Text = "基本条码：";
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
            this._iop.SetIOProperty(this.txtProdName, new XFrame.Win.Controls.IOProperty());
            this.txtProdName.Location = new System.Drawing.Point(301, 3);
            this.txtProdName.Name = "txtProdName";
            this.txtProdName.OffsetY = 0;
            this.txtProdName.Size = new System.Drawing.Size(132, 21);
            this.txtProdName.TabIndex = 2;
            // 
            // btnEditRS
            // 
            this.btnEditRS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnEditRS, new XFrame.Win.Controls.IOProperty());
            this.btnEditRS.Location = new System.Drawing.Point(951, 3);
            this.btnEditRS.Name = "btnEditRS";
            this.btnEditRS.Size = new System.Drawing.Size(124, 23);
            this.btnEditRS.TabIndex = 10;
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
            this._iop.SetIOProperty(this.btnPrint, new XFrame.Win.Controls.IOProperty());
            this.btnPrint.Location = new System.Drawing.Point(951, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(124, 23);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblStyle
            // 
            this.lblStyle.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStyle.AutoSize = true;
            this._iop.SetIOProperty(this.lblStyle, new XFrame.Win.Controls.IOProperty());
            this.lblStyle.Location = new System.Drawing.Point(678, 37);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(65, 12);
            this.lblStyle.TabIndex = 0;
            this.lblStyle.Text = "打印样式：";
            // 
            // cbx_store
            // 
            this.cbx_store.FormattingEnabled = true;
            this._iop.SetIOProperty(this.cbx_store, new XFrame.Win.Controls.IOProperty());
            this.cbx_store.Location = new System.Drawing.Point(749, 3);
            this.cbx_store.Name = "cbx_store";
            this.cbx_store.Size = new System.Drawing.Size(116, 20);
            this.cbx_store.TabIndex = 20;
            // 
            // lblProdCode
            // 
            this.lblProdCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblProdCode.AutoSize = true;
            this._iop.SetIOProperty(this.lblProdCode, new XFrame.Win.Controls.IOProperty());
            this.lblProdCode.Location = new System.Drawing.Point(8, 8);
            this.lblProdCode.Name = "lblProdCode";
            this.lblProdCode.Size = new System.Drawing.Size(65, 12);
            this.lblProdCode.TabIndex = 0;
            this.lblProdCode.Text = "零件编码：";
            // 
            // btnSearch_Det
            // 
            this.btnSearch_Det.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.btnSearch_Det, new XFrame.Win.Controls.IOProperty());
            this.btnSearch_Det.Location = new System.Drawing.Point(871, 3);
            this.btnSearch_Det.Name = "btnSearch_Det";
            this.btnSearch_Det.Size = new System.Drawing.Size(74, 23);
            this.btnSearch_Det.TabIndex = 8;
            this.btnSearch_Det.Text = "查询";
            this.btnSearch_Det.UseVisualStyleBackColor = true;
            this.btnSearch_Det.Click += new System.EventHandler(this.btnSearch_Det_Click);
            // 
            // lb_store
            // 
            this.lb_store.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lb_store.AutoSize = true;
            this._iop.SetIOProperty(this.lb_store, new XFrame.Win.Controls.IOProperty());
            this.lb_store.Location = new System.Drawing.Point(708, 8);
            this.lb_store.Name = "lb_store";
            this.lb_store.Size = new System.Drawing.Size(35, 12);
            this.lb_store.TabIndex = 2;
            this.lb_store.Text = "仓库:";
            // 
            // tpgHeader
            // 
            this.tpgHeader.Controls.Add(this.gvBill);
            this._iop.SetIOProperty(this.tpgHeader, new XFrame.Win.Controls.IOProperty());
            this.tpgHeader.Location = new System.Drawing.Point(4, 22);
            this.tpgHeader.Name = "tpgHeader";
            this.tpgHeader.Padding = new System.Windows.Forms.Padding(3);
            this.tpgHeader.Size = new System.Drawing.Size(1084, 487);
            this.tpgHeader.TabIndex = 0;
            this.tpgHeader.Text = "单据";
            this.tpgHeader.UseVisualStyleBackColor = true;
            // 
            // gvBill
            // 
            this.gvBill.AllowUserToAddRows = false;
            this.gvBill.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvBill.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvBill, new XFrame.Win.Controls.IOProperty());
            this.gvBill.Location = new System.Drawing.Point(3, 3);
            this.gvBill.MultiSelect = false;
            this.gvBill.Name = "gvBill";
            this.gvBill.ReadOnly = true;
            this.gvBill.RowTemplate.Height = 23;
            this.gvBill.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvBill.Size = new System.Drawing.Size(1078, 481);
            this.gvBill.TabIndex = 0;
            this.gvBill.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvBill_CellDoubleClick);
            this.gvBill.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvBill_ColumnAdded);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpgHeader);
            this.tabMain.Controls.Add(this.tpgDetails);
            this._iop.SetIOProperty(this.tabMain, new XFrame.Win.Controls.IOProperty());
            this.tabMain.Location = new System.Drawing.Point(0, 60);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(1092, 513);
            this.tabMain.TabIndex = 30;
            this.tabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabMain_Selected);
            // 
            // frmBarCodeByTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1092, 573);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.tlpSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBarCodeByTP";
            this.Text = "汽配云条码打印系统";
            this.Load += new System.EventHandler(this.frmBarCodeByTP_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            this.tpgDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            this.pnlDetailSearch.ResumeLayout(false);
            this.tbpDetail.ResumeLayout(false);
            this.tbpDetail.PerformLayout();
            this.pnlPrintCnt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintCnt)).EndInit();
            this.tpgHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvBill)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.Label lblBillName;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtBillCode;
        private TextBoxExt txtCustomer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tpgDetails;
        private System.Windows.Forms.DataGridView gvDetail;
        private System.Windows.Forms.Panel pnlDetailSearch;
        private System.Windows.Forms.TableLayoutPanel tbpDetail;
        private System.Windows.Forms.ComboBox cbReportStyle;
        private System.Windows.Forms.Button btnSetEmpty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblProdCode;
        private System.Windows.Forms.TextBox txtProdCode;
        private System.Windows.Forms.Panel pnlPrintCnt;
        private System.Windows.Forms.NumericUpDown nudPrintCnt;
        private System.Windows.Forms.ComboBox cbCntField;
        private System.Windows.Forms.Label lblPrintCnt;
        private System.Windows.Forms.TextBox txtBZ;
        private System.Windows.Forms.Label lblPacketNum;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label txtBaseBarCode;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Label lblBaseCode;
        private BarCode.TextBoxExt txtProdName;
        private System.Windows.Forms.Button btnEditRS;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Button btnSearch_Det;
        private System.Windows.Forms.ComboBox cbx_store;
        private System.Windows.Forms.TabPage tpgHeader;
        private System.Windows.Forms.DataGridView gvBill;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.DateTimePicker dateBegins;
        private System.Windows.Forms.DateTimePicker dateEnds;
        private System.Windows.Forms.Label lblDocno;
        private System.Windows.Forms.Label label5;
        private BarCode.TextBoxExt txtCreater;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lb_store;
    }
}
