namespace BarCode
{
    partial class EnsureTheDocking
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            XFrame.Win.Controls.IOProperty ioProperty1 = new XFrame.Win.Controls.IOProperty();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            XFrame.Win.Controls.IOProperty ioProperty2 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty3 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty4 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty5 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty6 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty7 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty8 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty9 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty10 = new XFrame.Win.Controls.IOProperty();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnsureTheDocking));
            XFrame.Win.Controls.IOProperty ioProperty49 = new XFrame.Win.Controls.IOProperty();
            XFrame.Win.Controls.IOProperty ioProperty50 = new XFrame.Win.Controls.IOProperty();
            this.gvDetail = new System.Windows.Forms.DataGridView();
            this.colChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dnotype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.docno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.custname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDELIVENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createrdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AUDITDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mpaymentname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TLAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.decamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AUTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TLFAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EMPNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taxpayerno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invoiceunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invoice_addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invoice_tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.finance_tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invoice_bank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invoice_bankno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.BtnSerch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.ddlMakeinvoice = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.llSetting = new System.Windows.Forms.LinkLabel();
            this.BtnAdd = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.txtBeginDate = new System.Windows.Forms.DateTimePicker();
            this.ddlTransactiontype = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ddlDeliver = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDocno = new System.Windows.Forms.TextBox();
            this.ddlplayment = new System.Windows.Forms.ComboBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btn_sync = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ischeck = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lb_selectdec = new System.Windows.Forms.Label();
            this.lb_selectfamt = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lb_selectamt = new System.Windows.Forms.Label();
            this.lb_select = new System.Windows.Forms.Label();
            this.lbdecAmt = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbFamt = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labSaleAmt = new System.Windows.Forms.Label();
            this.LbSaleAmt = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.txtInvoiceunit = new System.Windows.Forms.TextBox();
            this.cbunity = new System.Windows.Forms.CheckBox();
            this.txtEmp = new TextBoxExt();
            this.txtCustomer = new TextBoxExt();
            ((System.ComponentModel.ISupportInitialize)(this._ep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChecked,
            this.dnotype,
            this.docno,
            this.custname,
            this.MDELIVENAME,
            this.createrdate,
            this.AUDITDATE,
            this.Mpaymentname,
            this.TLAMT,
            this.decamt,
            this.AUTAMT,
            this.TLFAMT,
            this.EMPNAME,
            this.remarks,
            this.taxpayerno,
            this.invoiceunit,
            this.invoice_addr,
            this.invoice_tel,
            this.finance_tel,
            this.invoice_bank,
            this.invoice_bankno});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.gvDetail, ioProperty1);
            this.gvDetail.Location = new System.Drawing.Point(0, 0);
            this.gvDetail.Name = "gvDetail";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gvDetail.RowTemplate.Height = 23;
            this.gvDetail.Size = new System.Drawing.Size(1025, 338);
            this.gvDetail.TabIndex = 31;
            this.gvDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvDetail_CellContentClick);
            // 
            // colChecked
            // 
            this.colChecked.HeaderText = "全选";
            this.colChecked.Name = "colChecked";
            // 
            // dnotype
            // 
            this.dnotype.DataPropertyName = "Type";
            this.dnotype.HeaderText = "交易类型";
            this.dnotype.Name = "dnotype";
            // 
            // docno
            // 
            this.docno.DataPropertyName = "docno";
            this.docno.HeaderText = "单号";
            this.docno.Name = "docno";
            // 
            // custname
            // 
            this.custname.DataPropertyName = "custname";
            this.custname.HeaderText = "客户名称";
            this.custname.Name = "custname";
            // 
            // MDELIVENAME
            // 
            this.MDELIVENAME.DataPropertyName = "MDELIVENAME";
            this.MDELIVENAME.HeaderText = "运输方式";
            this.MDELIVENAME.Name = "MDELIVENAME";
            // 
            // createrdate
            // 
            this.createrdate.DataPropertyName = "createrdate";
            this.createrdate.HeaderText = "开单日期";
            this.createrdate.Name = "createrdate";
            // 
            // AUDITDATE
            // 
            this.AUDITDATE.DataPropertyName = "AUDITDATE";
            this.AUDITDATE.HeaderText = "审核日期";
            this.AUDITDATE.Name = "AUDITDATE";
            // 
            // Mpaymentname
            // 
            this.Mpaymentname.DataPropertyName = "Mpaymentname";
            this.Mpaymentname.HeaderText = "结算方式";
            this.Mpaymentname.Name = "Mpaymentname";
            // 
            // TLAMT
            // 
            this.TLAMT.DataPropertyName = "TLAMT";
            this.TLAMT.HeaderText = "销售金额";
            this.TLAMT.Name = "TLAMT";
            // 
            // decamt
            // 
            this.decamt.DataPropertyName = "decamt";
            this.decamt.HeaderText = "减收金额";
            this.decamt.Name = "decamt";
            // 
            // AUTAMT
            // 
            this.AUTAMT.DataPropertyName = "AUTAMT";
            this.AUTAMT.HeaderText = "减后金额";
            this.AUTAMT.Name = "AUTAMT";
            // 
            // TLFAMT
            // 
            this.TLFAMT.DataPropertyName = "TLFAMT";
            this.TLFAMT.HeaderText = "成本金额";
            this.TLFAMT.Name = "TLFAMT";
            // 
            // EMPNAME
            // 
            this.EMPNAME.DataPropertyName = "EMPNAME";
            this.EMPNAME.HeaderText = "制单人";
            this.EMPNAME.Name = "EMPNAME";
            // 
            // remarks
            // 
            this.remarks.DataPropertyName = "remarks";
            this.remarks.HeaderText = "备注";
            this.remarks.Name = "remarks";
            // 
            // taxpayerno
            // 
            this.taxpayerno.DataPropertyName = "taxpayerno";
            this.taxpayerno.HeaderText = "纳税人识别号";
            this.taxpayerno.Name = "taxpayerno";
            // 
            // invoiceunit
            // 
            this.invoiceunit.DataPropertyName = "invoiceunit";
            this.invoiceunit.HeaderText = "开票全称";
            this.invoiceunit.Name = "invoiceunit";
            // 
            // invoice_addr
            // 
            this.invoice_addr.DataPropertyName = "invoice_addr";
            this.invoice_addr.HeaderText = "开票地址";
            this.invoice_addr.Name = "invoice_addr";
            // 
            // invoice_tel
            // 
            this.invoice_tel.DataPropertyName = "invoice_tel";
            this.invoice_tel.HeaderText = "开票电话";
            this.invoice_tel.Name = "invoice_tel";
            // 
            // finance_tel
            // 
            this.finance_tel.DataPropertyName = "finance_tel";
            this.finance_tel.HeaderText = "财务联系电话";
            this.finance_tel.Name = "finance_tel";
            // 
            // invoice_bank
            // 
            this.invoice_bank.DataPropertyName = "invoice_bank";
            this.invoice_bank.HeaderText = "开票银行";
            this.invoice_bank.Name = "invoice_bank";
            // 
            // invoice_bankno
            // 
            this.invoice_bankno.DataPropertyName = "invoice_bankno";
            this.invoice_bankno.HeaderText = "开票银行账号";
            this.invoice_bankno.Name = "invoice_bankno";
            // 
            // txtRemarks
            // 
            this._iop.SetIOProperty(this.txtRemarks, ioProperty2);
            this.txtRemarks.Location = new System.Drawing.Point(83, 87);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(204, 21);
            this.txtRemarks.TabIndex = 11;
            // 
            // BtnSerch
            // 
            this.BtnSerch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.BtnSerch, ioProperty3);
            this.BtnSerch.Location = new System.Drawing.Point(3, 0);
            this.BtnSerch.Name = "BtnSerch";
            this.BtnSerch.Size = new System.Drawing.Size(72, 23);
            this.BtnSerch.TabIndex = 16;
            this.BtnSerch.Text = "查询";
            this.BtnSerch.UseVisualStyleBackColor = true;
            this.BtnSerch.Click += new System.EventHandler(this.BtnSerch_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this._iop.SetIOProperty(this.label1, ioProperty4);
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "审核日期：";
            // 
            // lblCustomer
            // 
            this.lblCustomer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomer.AutoSize = true;
            this._iop.SetIOProperty(this.lblCustomer, ioProperty5);
            this.lblCustomer.Location = new System.Drawing.Point(36, 57);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(41, 12);
            this.lblCustomer.TabIndex = 34;
            this.lblCustomer.Text = "客户：";
            // 
            // ddlMakeinvoice
            // 
            this.ddlMakeinvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlMakeinvoice.FormattingEnabled = true;
            this._iop.SetIOProperty(this.ddlMakeinvoice, ioProperty6);
            this.ddlMakeinvoice.Location = new System.Drawing.Point(742, 92);
            this.ddlMakeinvoice.Name = "ddlMakeinvoice";
            this.ddlMakeinvoice.Size = new System.Drawing.Size(194, 20);
            this.ddlMakeinvoice.TabIndex = 38;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label8.AutoSize = true;
            this._iop.SetIOProperty(this.label8, ioProperty7);
            this.label8.Location = new System.Drawing.Point(707, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 37;
            this.label8.Text = "单号";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this._iop.SetIOProperty(this.label5, ioProperty8);
            this.label5.Location = new System.Drawing.Point(683, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 39;
            this.label5.Text = "是否开票";
            // 
            // llSetting
            // 
            this.llSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.llSetting.AutoSize = true;
            this.llSetting.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._iop.SetIOProperty(this.llSetting, ioProperty9);
            this.llSetting.LinkColor = System.Drawing.SystemColors.Highlight;
            this.llSetting.Location = new System.Drawing.Point(203, 112);
            this.llSetting.Name = "llSetting";
            this.llSetting.Size = new System.Drawing.Size(27, 11);
            this.llSetting.TabIndex = 41;
            this.llSetting.TabStop = true;
            this.llSetting.Text = "配置";
            // 
            // BtnAdd
            // 
            this._iop.SetIOProperty(this.BtnAdd, ioProperty10);
            this.BtnAdd.Location = new System.Drawing.Point(110, 1);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(65, 23);
            this.BtnAdd.TabIndex = 42;
            this.BtnAdd.Text = "开票";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Controls.Add(this.llSetting);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this._iop.SetIOProperty(this.panel1, ioProperty11);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1025, 161);
            this.panel1.TabIndex = 30;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 248F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 211F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.label7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomer, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRemarks, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ddlTransactiontype, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label9, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ddlDeliver, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.ddlMakeinvoice, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.label10, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDocno, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.ddlplayment, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtEmp, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceunit, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.linkLabel1, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbunity, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbAll, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.btn_sync, 5, 3);
            this._iop.SetIOProperty(this.tableLayoutPanel1, ioProperty12);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1139, 161);
            this.tableLayoutPanel1.TabIndex = 46;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label7.AutoSize = true;
            this._iop.SetIOProperty(this.label7, ioProperty13);
            this.label7.Location = new System.Drawing.Point(372, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 47;
            this.label7.Text = "交易类型";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.txtEndDate);
            this.panel2.Controls.Add(this.txtBeginDate);
            this._iop.SetIOProperty(this.panel2, ioProperty14);
            this.panel2.Location = new System.Drawing.Point(83, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(207, 36);
            this.panel2.TabIndex = 46;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this._iop.SetIOProperty(this.label3, ioProperty15);
            this.label3.Location = new System.Drawing.Point(74, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 48;
            this.label3.Text = "至";
            // 
            // txtEndDate
            // 
            this.txtEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndDate.CustomFormat = "yyyy-MM-dd";
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.txtEndDate, ioProperty16);
            this.txtEndDate.Location = new System.Drawing.Point(97, 8);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(107, 21);
            this.txtEndDate.TabIndex = 47;
            // 
            // txtBeginDate
            // 
            this.txtBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBeginDate.CustomFormat = "yyyy-MM-dd";
            this.txtBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._iop.SetIOProperty(this.txtBeginDate, ioProperty17);
            this.txtBeginDate.Location = new System.Drawing.Point(0, 8);
            this.txtBeginDate.Name = "txtBeginDate";
            this.txtBeginDate.Size = new System.Drawing.Size(79, 21);
            this.txtBeginDate.TabIndex = 46;
            // 
            // ddlTransactiontype
            // 
            this.ddlTransactiontype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlTransactiontype.FormattingEnabled = true;
            this._iop.SetIOProperty(this.ddlTransactiontype, ioProperty18);
            this.ddlTransactiontype.Location = new System.Drawing.Point(431, 11);
            this.ddlTransactiontype.Name = "ddlTransactiontype";
            this.ddlTransactiontype.Size = new System.Drawing.Size(205, 20);
            this.ddlTransactiontype.TabIndex = 33;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label9.AutoSize = true;
            this._iop.SetIOProperty(this.label9, ioProperty19);
            this.label9.Location = new System.Drawing.Point(372, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 50;
            this.label9.Text = "运输方式";
            // 
            // ddlDeliver
            // 
            this.ddlDeliver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlDeliver.FormattingEnabled = true;
            this._iop.SetIOProperty(this.ddlDeliver, ioProperty20);
            this.ddlDeliver.Location = new System.Drawing.Point(431, 53);
            this.ddlDeliver.Name = "ddlDeliver";
            this.ddlDeliver.Size = new System.Drawing.Size(205, 20);
            this.ddlDeliver.TabIndex = 51;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label10.AutoSize = true;
            this._iop.SetIOProperty(this.label10, ioProperty21);
            this.label10.Location = new System.Drawing.Point(683, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 52;
            this.label10.Text = "结算方式";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this._iop.SetIOProperty(this.label6, ioProperty22);
            this.label6.Location = new System.Drawing.Point(48, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 53;
            this.label6.Text = "备注";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this._iop.SetIOProperty(this.label2, ioProperty23);
            this.label2.Location = new System.Drawing.Point(384, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 54;
            this.label2.Text = "制单人";
            // 
            // txtDocno
            // 
            this.txtDocno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._iop.SetIOProperty(this.txtDocno, ioProperty24);
            this.txtDocno.Location = new System.Drawing.Point(742, 10);
            this.txtDocno.Name = "txtDocno";
            this.txtDocno.Size = new System.Drawing.Size(194, 21);
            this.txtDocno.TabIndex = 55;
            // 
            // ddlplayment
            // 
            this.ddlplayment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlplayment.FormattingEnabled = true;
            this._iop.SetIOProperty(this.ddlplayment, ioProperty25);
            this.ddlplayment.Location = new System.Drawing.Point(742, 53);
            this.ddlplayment.Name = "ddlplayment";
            this.ddlplayment.Size = new System.Drawing.Size(194, 20);
            this.ddlplayment.TabIndex = 57;
            // 
            // cbAll
            // 
            this.cbAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAll.AutoSize = true;
            this._iop.SetIOProperty(this.cbAll, ioProperty26);
            this.cbAll.Location = new System.Drawing.Point(642, 128);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(48, 16);
            this.cbAll.TabIndex = 59;
            this.cbAll.Text = "全选";
            this.cbAll.UseVisualStyleBackColor = true;
            this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.BtnSerch);
            this.panel3.Controls.Add(this.BtnAdd);
            this._iop.SetIOProperty(this.panel3, ioProperty27);
            this.panel3.Location = new System.Drawing.Point(431, 123);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(205, 26);
            this.panel3.TabIndex = 60;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._iop.SetIOProperty(this.linkLabel1, ioProperty28);
            this.linkLabel1.LinkColor = System.Drawing.SystemColors.Highlight;
            this.linkLabel1.Location = new System.Drawing.Point(942, 130);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(60, 11);
            this.linkLabel1.TabIndex = 56;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "配置数据库";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSetting_Click);
            // 
            // btn_sync
            // 
            this._iop.SetIOProperty(this.btn_sync, ioProperty29);
            this.btn_sync.Location = new System.Drawing.Point(742, 123);
            this.btn_sync.Name = "btn_sync";
            this.btn_sync.Size = new System.Drawing.Size(75, 23);
            this.btn_sync.TabIndex = 61;
            this.btn_sync.Text = "同步票号";
            this.btn_sync.UseVisualStyleBackColor = true;
            this.btn_sync.Click += new System.EventHandler(this.btn_sync_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.41936F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.58064F));
            this.tableLayoutPanel2.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ischeck, 1, 0);
            this._iop.SetIOProperty(this.tableLayoutPanel2, ioProperty30);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(80, 42);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(248, 42);
            this.tableLayoutPanel2.TabIndex = 63;
            // 
            // ischeck
            // 
            this.ischeck.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ischeck.AutoSize = true;
            this.ischeck.Checked = true;
            this.ischeck.CheckState = System.Windows.Forms.CheckState.Checked;
            this._iop.SetIOProperty(this.ischeck, ioProperty31);
            this.ischeck.Location = new System.Drawing.Point(195, 3);
            this.ischeck.Name = "ischeck";
            this.ischeck.Size = new System.Drawing.Size(50, 36);
            this.ischeck.TabIndex = 62;
            this.ischeck.Text = "精确";
            this.ischeck.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lb_selectdec);
            this.panel4.Controls.Add(this.lb_selectfamt);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this.lb_selectamt);
            this.panel4.Controls.Add(this.lb_select);
            this.panel4.Controls.Add(this.lbdecAmt);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.lbFamt);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.labSaleAmt);
            this.panel4.Controls.Add(this.LbSaleAmt);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._iop.SetIOProperty(this.panel4, ioProperty32);
            this.panel4.Location = new System.Drawing.Point(0, 499);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1025, 28);
            this.panel4.TabIndex = 32;
            // 
            // lb_selectdec
            // 
            this.lb_selectdec.AutoSize = true;
            this.lb_selectdec.ForeColor = System.Drawing.Color.Blue;
            this._iop.SetIOProperty(this.lb_selectdec, ioProperty33);
            this.lb_selectdec.Location = new System.Drawing.Point(930, 9);
            this.lb_selectdec.Name = "lb_selectdec";
            this.lb_selectdec.Size = new System.Drawing.Size(11, 12);
            this.lb_selectdec.TabIndex = 11;
            this.lb_selectdec.Text = "0";
            // 
            // lb_selectfamt
            // 
            this.lb_selectfamt.AutoSize = true;
            this.lb_selectfamt.ForeColor = System.Drawing.Color.Blue;
            this._iop.SetIOProperty(this.lb_selectfamt, ioProperty34);
            this.lb_selectfamt.Location = new System.Drawing.Point(761, 9);
            this.lb_selectfamt.Name = "lb_selectfamt";
            this.lb_selectfamt.Size = new System.Drawing.Size(11, 12);
            this.lb_selectfamt.TabIndex = 10;
            this.lb_selectfamt.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this._iop.SetIOProperty(this.label13, ioProperty35);
            this.label13.Location = new System.Drawing.Point(846, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 9;
            this.label13.Text = "选择总减后额：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this._iop.SetIOProperty(this.label12, ioProperty36);
            this.label12.Location = new System.Drawing.Point(694, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "选择总成本：";
            // 
            // lb_selectamt
            // 
            this.lb_selectamt.AutoSize = true;
            this.lb_selectamt.ForeColor = System.Drawing.Color.Blue;
            this._iop.SetIOProperty(this.lb_selectamt, ioProperty37);
            this.lb_selectamt.Location = new System.Drawing.Point(616, 9);
            this.lb_selectamt.Name = "lb_selectamt";
            this.lb_selectamt.Size = new System.Drawing.Size(11, 12);
            this.lb_selectamt.TabIndex = 7;
            this.lb_selectamt.Text = "0";
            // 
            // lb_select
            // 
            this.lb_select.AutoSize = true;
            this._iop.SetIOProperty(this.lb_select, ioProperty38);
            this.lb_select.Location = new System.Drawing.Point(532, 9);
            this.lb_select.Name = "lb_select";
            this.lb_select.Size = new System.Drawing.Size(89, 12);
            this.lb_select.TabIndex = 6;
            this.lb_select.Text = "选择总销售额：";
            // 
            // lbdecAmt
            // 
            this.lbdecAmt.AutoSize = true;
            this.lbdecAmt.ForeColor = System.Drawing.Color.Blue;
            this._iop.SetIOProperty(this.lbdecAmt, ioProperty39);
            this.lbdecAmt.Location = new System.Drawing.Point(425, 8);
            this.lbdecAmt.Name = "lbdecAmt";
            this.lbdecAmt.Size = new System.Drawing.Size(11, 12);
            this.lbdecAmt.TabIndex = 5;
            this.lbdecAmt.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this._iop.SetIOProperty(this.label11, ioProperty40);
            this.label11.Location = new System.Drawing.Point(353, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "总减后金额：";
            // 
            // lbFamt
            // 
            this.lbFamt.AutoSize = true;
            this.lbFamt.ForeColor = System.Drawing.Color.Blue;
            this._iop.SetIOProperty(this.lbFamt, ioProperty41);
            this.lbFamt.Location = new System.Drawing.Point(206, 8);
            this.lbFamt.Name = "lbFamt";
            this.lbFamt.Size = new System.Drawing.Size(11, 12);
            this.lbFamt.TabIndex = 3;
            this.lbFamt.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this._iop.SetIOProperty(this.label4, ioProperty42);
            this.label4.Location = new System.Drawing.Point(151, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "成本金额：";
            // 
            // labSaleAmt
            // 
            this.labSaleAmt.AutoSize = true;
            this.labSaleAmt.ForeColor = System.Drawing.Color.Blue;
            this._iop.SetIOProperty(this.labSaleAmt, ioProperty43);
            this.labSaleAmt.Location = new System.Drawing.Point(69, 9);
            this.labSaleAmt.Name = "labSaleAmt";
            this.labSaleAmt.Size = new System.Drawing.Size(11, 12);
            this.labSaleAmt.TabIndex = 1;
            this.labSaleAmt.Text = "0";
            // 
            // LbSaleAmt
            // 
            this.LbSaleAmt.AutoSize = true;
            this._iop.SetIOProperty(this.LbSaleAmt, ioProperty44);
            this.LbSaleAmt.Location = new System.Drawing.Point(7, 8);
            this.LbSaleAmt.Name = "LbSaleAmt";
            this.LbSaleAmt.Size = new System.Drawing.Size(65, 12);
            this.LbSaleAmt.TabIndex = 0;
            this.LbSaleAmt.Text = "总销售额：";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.gvDetail);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this._iop.SetIOProperty(this.panel5, ioProperty45);
            this.panel5.Location = new System.Drawing.Point(0, 161);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1025, 338);
            this.panel5.TabIndex = 33;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label14.AutoSize = true;
            this._iop.SetIOProperty(this.label14, ioProperty46);
            this.label14.Location = new System.Drawing.Point(24, 130);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 64;
            this.label14.Text = "开票单位";
            // 
            // txtInvoiceunit
            // 
            this.txtInvoiceunit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._iop.SetIOProperty(this.txtInvoiceunit, ioProperty47);
            this.txtInvoiceunit.Location = new System.Drawing.Point(83, 125);
            this.txtInvoiceunit.Name = "txtInvoiceunit";
            this.txtInvoiceunit.Size = new System.Drawing.Size(204, 21);
            this.txtInvoiceunit.TabIndex = 65;
            // 
            // cbunity
            // 
            this.cbunity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbunity.AutoSize = true;
            this._iop.SetIOProperty(this.cbunity, ioProperty48);
            this.cbunity.Location = new System.Drawing.Point(331, 128);
            this.cbunity.Name = "cbunity";
            this.cbunity.Size = new System.Drawing.Size(84, 16);
            this.cbunity.TabIndex = 66;
            this.cbunity.Text = "以开票单位";
            this.cbunity.UseVisualStyleBackColor = true;
            // 
            // txtEmp
            // 
            this.txtEmp.AllowSpace = false;
            this.txtEmp.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtEmp.ChoiceArray")));
            this.txtEmp.ChoicOnly = false;
            this.txtEmp.Filed = "SUGGESTUSERSNAME";
            this._iop.SetIOProperty(this.txtEmp, ioProperty49);
            this.txtEmp.Location = new System.Drawing.Point(431, 87);
            this.txtEmp.Name = "txtEmp";
            this.txtEmp.OffsetY = 0;
            this.txtEmp.Size = new System.Drawing.Size(204, 21);
            this.txtEmp.TabIndex = 58;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AllowSpace = false;
            this.txtCustomer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCustomer.ChoiceArray = ((System.Collections.ArrayList)(resources.GetObject("txtCustomer.ChoiceArray")));
            this.txtCustomer.ChoicOnly = false;
            this.txtCustomer.Filed = "SUGGESTCUSTOMERNAME";
            this._iop.SetIOProperty(this.txtCustomer, ioProperty50);
            this.txtCustomer.Location = new System.Drawing.Point(3, 10);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.OffsetY = 0;
            this.txtCustomer.Size = new System.Drawing.Size(186, 21);
            this.txtCustomer.TabIndex = 7;
            // 
            // EnsureTheDocking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1025, 527);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Name = "EnsureTheDocking";
            this.Text = "EnsureTheDocking";
            this.Load += new System.EventHandler(this.EnsureTheDocking_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView gvDetail;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button BtnSerch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.ComboBox ddlMakeinvoice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel llSetting;
        private System.Windows.Forms.Button BtnAdd;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker txtEndDate;
        private System.Windows.Forms.DateTimePicker txtBeginDate;
        private System.Windows.Forms.ComboBox ddlTransactiontype;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox ddlDeliver;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDocno;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ComboBox ddlplayment;
        private System.Windows.Forms.CheckBox cbAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label LbSaleAmt;
        private System.Windows.Forms.Label labSaleAmt;
        private System.Windows.Forms.Label lbFamt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbdecAmt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel5;
        private TextBoxExt txtCustomer;
        private TextBoxExt txtEmp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colChecked;
        private System.Windows.Forms.DataGridViewTextBoxColumn dnotype;
        private System.Windows.Forms.DataGridViewTextBoxColumn docno;
        private System.Windows.Forms.DataGridViewTextBoxColumn custname;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDELIVENAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn createrdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn AUDITDATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mpaymentname;
        private System.Windows.Forms.DataGridViewTextBoxColumn TLAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn decamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn AUTAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn TLFAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn EMPNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn remarks;
        private System.Windows.Forms.DataGridViewTextBoxColumn taxpayerno;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoiceunit;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn finance_tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_bank;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_bankno;
        private System.Windows.Forms.Label lb_select;
        private System.Windows.Forms.Label lb_selectamt;
        private System.Windows.Forms.Label lb_selectdec;
        private System.Windows.Forms.Label lb_selectfamt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btn_sync;
        private System.Windows.Forms.CheckBox ischeck;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtInvoiceunit;
        private System.Windows.Forms.CheckBox cbunity;
    }
}
