#pragma warning disable 1591

namespace Reports {
    using System;
    using System.Drawing;
    using Stimulsoft.Base.Drawing;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Dictionary;
    using Stimulsoft.Report.Components;
    using Stimulsoft.Report.BarCodes;
    using Stimulsoft.Report.Events;
    using Stimulsoft.Report.Print;
    
    
    /// <summary>
    /// Класс отчета.
    /// </summary>
    public class Report : Stimulsoft.Report.StiReport {
        
        #region StiReport Designer generated code - do not modify
		#region Components
		        /// <summary>
		        /// Page1 is the only page, sized 10.4 by 2.5 centimetres with Columns set to 2, so
		        /// each column is 5.2 wide, exactly the width of DataBand1, and two labels sit side
		        /// by side. All of these fields stay null until InitializeComponent assigns them.
		        /// </summary>
		        public Stimulsoft.Report.Components.StiPage Page1;
        /// <summary>
        /// DataBand1 repeats once per row of the source named Table. MinHeight and MaxHeight are
        /// both 2.5, the same as the page height, so every band instance is exactly one label tall
        /// whatever its content.
        /// </summary>
        public Stimulsoft.Report.Components.StiDataBand DataBand1;
        /// <summary>
        /// Text1 is the third line of the left stack, at y 1.0: the first 18 characters of 适用车型.
        /// </summary>
        public Stimulsoft.Report.Components.StiText Text1;
        /// <summary>
        /// Text4 is the top line of the left stack, at y 0.1: 配件编码 with no length cap.
        /// </summary>
        public Stimulsoft.Report.Components.StiText Text4;
        /// <summary>
        /// Text2 is the second line, at y 0.5 and 0.5 cm tall rather than 0.4: the truncated 配件名称
        /// and 特征码 joined by a comma.
        /// </summary>
        public Stimulsoft.Report.Components.StiText Text2;
        /// <summary>
        /// Text5 is the right-hand box at x 3.3, y 0.1, above the QR code and centred horizontally:
        /// 仓库.
        /// </summary>
        public Stimulsoft.Report.Components.StiText Text5;
        /// <summary>
        /// BarCode1 is a QR code in a 1.7 by 1.7 square at x 3.2, y 0.5, right-aligned. Its right
        /// edge at 4.9 and bottom at 2.2 stay inside the 5.2 by 2.5 band.
        /// </summary>
        public Stimulsoft.Report.BarCodes.StiBarCode BarCode1;
        /// <summary>
        /// Text7 is at y 1.4 and prints 产地. Like the other left boxes it starts at x 0.1 and is 3.1
        /// wide, ending at 3.2, where the QR square begins.
        /// </summary>
        public Stimulsoft.Report.Components.StiText Text7;
        /// <summary>
        /// Text6 is the lowest line, at y 1.8, and prints SUPPLYNAME. Its bottom at 2.2 matches the
        /// bottom of the QR square.
        /// </summary>
        public Stimulsoft.Report.Components.StiText Text6;
        /// <summary>
        /// The watermark brush is black at alpha 50 of 255 with Arial 100. InitializeComponent sets
        /// its Image to null and assigns it no text.
        /// </summary>
        public Stimulsoft.Report.Components.StiWatermark Page1_Watermark;
        /// <summary>
        /// Holds a fresh StiPrinterSettings that InitializeComponent assigns to the report's
        /// PrinterSettings, so printing uses that object's defaults.
        /// </summary>
        public Stimulsoft.Report.Print.StiPrinterSettings Report_PrinterSettings;
        #endregion Components
        #endregion StiReport Designer generated code - do not modify

		#region DataSources

        /// <summary>
        /// Table is the only data source. InitializeComponent creates it first and adds it to
        /// DataSources last. Every handler reads the current row through it, so it must exist
        /// before any rendering event fires.
        /// </summary>
        public Report.TableDataSource Table;

		#endregion DataSources
		
		#region Variables
		#endregion Variables
		
		#region Constructor
		/// <summary>
		/// All setup is delegated to InitializeComponent. No rows are attached here, so the data
		/// for Table has to be supplied to the report from outside this class before rendering.
		/// </summary>
		public Report()
		{
			this.InitializeComponent();
		}
		#endregion Constructor

		#region Events
		#region Report Events
		#region Event_Text1__GetValue
		/// <summary>
		/// Supplies Text1's text for the current row. Substring with start 0 and length 18 keeps
		/// the leading 18 characters. For example, a 25-character 适用车型 prints characters 0 through
		/// 17 and drops the last 7.
		/// </summary>
		public void Text1__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
		{
			// The cut happens before ToString, so the 18 counts raw string characters, and each
			// Chinese character counts as one.
			e.Value = this.ToString(sender, Stimulsoft.Report.Dictionary.StiFunctionsStrings.Substring(this.Table.适用车型, 0, 18), true);
		}
		#endregion

		#region Event_Text4__GetValue
		/// <summary>
		/// Supplies Text4's text. Unlike Text1 and Text2, 配件编码 is passed whole, with no length cap.
		/// </summary>
		public void Text4__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
		{
			e.Value = this.ToString(sender, this.Table.配件编码, true);
		}
		#endregion

		#region Event_Text2__GetValue
		/// <summary>
		/// Supplies Text2's text: the first 18 characters of 配件名称, a comma, then 特征码. For example,
		/// a 20-character name "ABCDEFGHIJKLMNOPQRST" with 特征码 "X1" prints "ABCDEFGHIJKLMNOPQR,X1".
		/// </summary>
		public void Text2__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
		{
			// The comma is concatenated unconditionally, so an empty 特征码 still leaves the comma
			// after the name.
			e.Value = this.ToString(sender, Stimulsoft.Report.Dictionary.StiFunctionsStrings.Substring(this.Table.配件名称, 0, 18), true) + "," + this.ToString(sender, this.Table.特征码, true);
		}
		#endregion

		#region Event_Text5__GetValue
		/// <summary>
		/// Supplies Text5's text from 仓库. Text5's Type is DataColumn, but its displayed value still
		/// comes from this handler, which InitializeComponent attaches to GetValue.
		/// </summary>
		public void Text5__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
		{
			e.Value = this.ToString(sender, this.Table.仓库, true);
		}
		#endregion

		#region Event_BarCode1__GetBarCode
		/// <summary>
		/// Supplies the QR content. Unlike the text handlers, it assigns the raw 基本条码 string with
		/// no ToString call and no truncation. The QR size setting is Automatic, so the symbol is
		/// chosen to fit however long the content is.
		/// </summary>
		public void BarCode1__GetBarCode(object sender, Stimulsoft.Report.Events.StiValueEventArgs e)
		{
			e.Value = this.Table.基本条码;
		}
		#endregion

		#region Event_Text7__GetValue
		/// <summary>
		/// Supplies Text7's text: 产地 in full.
		/// </summary>
		public void Text7__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
		{
			e.Value = this.ToString(sender, this.Table.产地, true);
		}
		#endregion

		#region Event_Text6__GetValue
		/// <summary>
		/// Supplies Text6's text: SUPPLYNAME in full. Like Text5, its Type is DataColumn, but the
		/// value comes from this handler.
		/// </summary>
		public void Text6__GetValue(object sender, Stimulsoft.Report.Events.StiGetValueEventArgs e)
		{
			e.Value = this.ToString(sender, this.Table.SUPPLYNAME, true);
		}
		#endregion
		#endregion Report Events
		
		#region Engine Events
		#endregion Engine Events
		#endregion Events

		#region Report Code

		#endregion Report Code

		#region StiReport Designer generated code - do not modify		
		#region InitializeComponent
		/// <summary>
		/// The order matters: Table is created before its columns are added; each component is
		/// created and given its handler; the parent links are set (DataBand1 under Page1, the
		/// seven components under DataBand1); only then does Page1 join Pages and Table join
		/// DataSources. ReportUnit is Centimeters, so every ClientRectangle, page size and band
		/// height here is in centimetres. Each StiDataColumn name must equal the string key used by
		/// the matching TableDataSource property; changing one without the other leaves that
		/// property reading a column the schema lacks.
		/// </summary>
		private void InitializeComponent() 
		{
			#region DataSources
			this.Table = new Report.TableDataSource();
			#endregion DataSources

			this.NeedsCompiling = false;
			this.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
			this.ReferencedAssemblies = new System.String[] {
				"System.Dll",
				"System.Drawing.Dll",
				"System.Windows.Forms.Dll",
				"System.Data.Dll",
				"System.Xml.Dll",
				"Stimulsoft.Controls.Dll",
				"Stimulsoft.Base.Dll",
				"Stimulsoft.Report.Dll"};
			this.ReportAlias = "Report";
			this.ReportChanged = System.DateTime.ParseExact("2018-01-05 09:57:33", "yyyy-MM-dd HH:mm:ss", null);
			this.ReportCreated = System.DateTime.ParseExact("2011-12-21 15:29:37", "yyyy-MM-dd HH:mm:ss", null);
			this.ReportFile = "E:\\汽配云客户端(win7)\\BarCode\\labelModel\\part\\配件条码(5x2.5x2排x二维) .mrt";
			this.ReportGuid = "54067ca812fa4dfaa807ab3d55c9dc9b";
			this.ReportName = "Report";
			this.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
			this.ReportVersion = "2011.2.1026";
			this.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_打印张数 = new Stimulsoft.Report.Dictionary.StiDataColumn("打印张数", "打印张数", "打印张数", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_已打印数 = new Stimulsoft.Report.Dictionary.StiDataColumn("已打印数", "已打印数", "已打印数", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_状态 = new Stimulsoft.Report.Dictionary.StiDataColumn("状态", "状态", "状态", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_配件编码 = new Stimulsoft.Report.Dictionary.StiDataColumn("配件编码", "配件编码", "配件编码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_配件名称 = new Stimulsoft.Report.Dictionary.StiDataColumn("配件名称", "配件名称", "配件名称", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_外文名 = new Stimulsoft.Report.Dictionary.StiDataColumn("外文名", "外文名", "外文名", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_规格 = new Stimulsoft.Report.Dictionary.StiDataColumn("规格", "规格", "规格", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_图号 = new Stimulsoft.Report.Dictionary.StiDataColumn("图号", "图号", "图号", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_适用车型 = new Stimulsoft.Report.Dictionary.StiDataColumn("适用车型", "适用车型", "适用车型", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_产地 = new Stimulsoft.Report.Dictionary.StiDataColumn("产地", "产地", "产地", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_特征码 = new Stimulsoft.Report.Dictionary.StiDataColumn("特征码", "特征码", "特征码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_仓库 = new Stimulsoft.Report.Dictionary.StiDataColumn("仓库", "仓库", "仓库", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_仓位 = new Stimulsoft.Report.Dictionary.StiDataColumn("仓位", "仓位", "仓位", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_是否管制 = new Stimulsoft.Report.Dictionary.StiDataColumn("是否管制", "是否管制", "是否管制", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_基本条码 = new Stimulsoft.Report.Dictionary.StiDataColumn("基本条码", "基本条码", "基本条码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_包装数 = new Stimulsoft.Report.Dictionary.StiDataColumn("包装数", "包装数", "包装数", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_条形码 = new Stimulsoft.Report.Dictionary.StiDataColumn("条形码", "条形码", "条形码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ADDRESSNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("ADDRESSNAME", "ADDRESSNAME", "ADDRESSNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_数量 = new Stimulsoft.Report.Dictionary.StiDataColumn("数量", "数量", "数量", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_单价 = new Stimulsoft.Report.Dictionary.StiDataColumn("单价", "单价", "单价", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_金额 = new Stimulsoft.Report.Dictionary.StiDataColumn("金额", "金额", "金额", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_单位 = new Stimulsoft.Report.Dictionary.StiDataColumn("单位", "单位", "单位", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_厂牌 = new Stimulsoft.Report.Dictionary.StiDataColumn("厂牌", "厂牌", "厂牌", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_所属经营名称 = new Stimulsoft.Report.Dictionary.StiDataColumn("所属经营名称", "所属经营名称", "所属经营名称", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_A = new Stimulsoft.Report.Dictionary.StiDataColumn("A", "A", "A", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_发动机 = new Stimulsoft.Report.Dictionary.StiDataColumn("发动机", "发动机", "发动机", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_入库日期 = new Stimulsoft.Report.Dictionary.StiDataColumn("入库日期", "入库日期", "入库日期", typeof(System.DateTime));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_打印中间列 = new Stimulsoft.Report.Dictionary.StiDataColumn("打印中间列", "打印中间列", "打印中间列", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FEATURECODES = new Stimulsoft.Report.Dictionary.StiDataColumn("FEATURECODES", "FEATURECODES", "FEATURECODES", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_DOCNO = new Stimulsoft.Report.Dictionary.StiDataColumn("DOCNO", "DOCNO", "DOCNO", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_NAME = new Stimulsoft.Report.Dictionary.StiDataColumn("NAME", "NAME", "NAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ID = new Stimulsoft.Report.Dictionary.StiDataColumn("ID", "ID", "ID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_DETAILID = new Stimulsoft.Report.Dictionary.StiDataColumn("DETAILID", "DETAILID", "DETAILID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_MID = new Stimulsoft.Report.Dictionary.StiDataColumn("MID", "MID", "MID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRODCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("PRODCODE", "PRODCODE", "PRODCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRODID = new Stimulsoft.Report.Dictionary.StiDataColumn("PRODID", "PRODID", "PRODID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRODNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("PRODNAME", "PRODNAME", "PRODNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SPEC = new Stimulsoft.Report.Dictionary.StiDataColumn("SPEC", "SPEC", "SPEC", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_UNITNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("UNITNAME", "UNITNAME", "UNITNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FITCAR = new Stimulsoft.Report.Dictionary.StiDataColumn("FITCAR", "FITCAR", "FITCAR", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_BRANDNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("BRANDNAME", "BRANDNAME", "BRANDNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRODAREA = new Stimulsoft.Report.Dictionary.StiDataColumn("PRODAREA", "PRODAREA", "PRODAREA", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_DROWINGNO = new Stimulsoft.Report.Dictionary.StiDataColumn("DROWINGNO", "DROWINGNO", "DROWINGNO", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_WHID = new Stimulsoft.Report.Dictionary.StiDataColumn("WHID", "WHID", "WHID", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_STKID = new Stimulsoft.Report.Dictionary.StiDataColumn("STKID", "STKID", "STKID", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_QTY = new Stimulsoft.Report.Dictionary.StiDataColumn("QTY", "QTY", "QTY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ORPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("ORPRICE", "ORPRICE", "ORPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("PRICE", "PRICE", "PRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_AMT = new Stimulsoft.Report.Dictionary.StiDataColumn("AMT", "AMT", "AMT", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REMARKS = new Stimulsoft.Report.Dictionary.StiDataColumn("REMARKS", "REMARKS", "REMARKS", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SINGLEWEIGHT = new Stimulsoft.Report.Dictionary.StiDataColumn("SINGLEWEIGHT", "SINGLEWEIGHT", "SINGLEWEIGHT", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_TOTALWEIGHT = new Stimulsoft.Report.Dictionary.StiDataColumn("TOTALWEIGHT", "TOTALWEIGHT", "TOTALWEIGHT", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REFDCONO = new Stimulsoft.Report.Dictionary.StiDataColumn("REFDCONO", "REFDCONO", "REFDCONO", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REFBILLTYPE = new Stimulsoft.Report.Dictionary.StiDataColumn("REFBILLTYPE", "REFBILLTYPE", "REFBILLTYPE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REFIORDER = new Stimulsoft.Report.Dictionary.StiDataColumn("REFIORDER", "REFIORDER", "REFIORDER", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_RETURNQTY = new Stimulsoft.Report.Dictionary.StiDataColumn("RETURNQTY", "RETURNQTY", "RETURNQTY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_RENTID = new Stimulsoft.Report.Dictionary.StiDataColumn("RENTID", "RENTID", "RENTID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_CHAINID = new Stimulsoft.Report.Dictionary.StiDataColumn("CHAINID", "CHAINID", "CHAINID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ENGINENAME = new Stimulsoft.Report.Dictionary.StiDataColumn("ENGINENAME", "ENGINENAME", "ENGINENAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FSTATE = new Stimulsoft.Report.Dictionary.StiDataColumn("FSTATE", "FSTATE", "FSTATE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FLAGID = new Stimulsoft.Report.Dictionary.StiDataColumn("FLAGID", "FLAGID", "FLAGID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REFPRODCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("REFPRODCODE", "REFPRODCODE", "REFPRODCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PARTID = new Stimulsoft.Report.Dictionary.StiDataColumn("PARTID", "PARTID", "PARTID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_VENDORID = new Stimulsoft.Report.Dictionary.StiDataColumn("VENDORID", "VENDORID", "VENDORID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FEATURECODE = new Stimulsoft.Report.Dictionary.StiDataColumn("FEATURECODE", "FEATURECODE", "FEATURECODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_RANGEID = new Stimulsoft.Report.Dictionary.StiDataColumn("RANGEID", "RANGEID", "RANGEID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_RANGENAME = new Stimulsoft.Report.Dictionary.StiDataColumn("RANGENAME", "RANGENAME", "RANGENAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_WHOLESALEPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("WHOLESALEPRICE", "WHOLESALEPRICE", "WHOLESALEPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_INSTATE = new Stimulsoft.Report.Dictionary.StiDataColumn("INSTATE", "INSTATE", "INSTATE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ISMODIFY = new Stimulsoft.Report.Dictionary.StiDataColumn("ISMODIFY", "ISMODIFY", "ISMODIFY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_VENDORNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("VENDORNAME", "VENDORNAME", "VENDORNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_VENDORCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("VENDORCODE", "VENDORCODE", "VENDORCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_WHIDNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("WHIDNAME", "WHIDNAME", "WHIDNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_打印时间 = new Stimulsoft.Report.Dictionary.StiDataColumn("打印时间", "打印时间", "打印时间", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRODWHOLESALEPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("PRODWHOLESALEPRICE", "PRODWHOLESALEPRICE", "PRODWHOLESALEPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_BARCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("BARCODE", "BARCODE", "BARCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ROWNUMBERID = new Stimulsoft.Report.Dictionary.StiDataColumn("ROWNUMBERID", "ROWNUMBERID", "ROWNUMBERID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRINTBARCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("PRINTBARCODE", "PRINTBARCODE", "PRINTBARCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PRINTNUMBER = new Stimulsoft.Report.Dictionary.StiDataColumn("PRINTNUMBER", "PRINTNUMBER", "PRINTNUMBER", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_BZNUMBER = new Stimulsoft.Report.Dictionary.StiDataColumn("BZNUMBER", "BZNUMBER", "BZNUMBER", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_简称 = new Stimulsoft.Report.Dictionary.StiDataColumn("简称", "简称", "简称", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_CODEPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("CODEPRICE", "CODEPRICE", "CODEPRICE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_RETAILPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("RETAILPRICE", "RETAILPRICE", "RETAILPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_CONSULTPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("CONSULTPRICE", "CONSULTPRICE", "CONSULTPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_BATCHPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("BATCHPRICE", "BATCHPRICE", "BATCHPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_STANDBYPRICE1 = new Stimulsoft.Report.Dictionary.StiDataColumn("STANDBYPRICE1", "STANDBYPRICE1", "STANDBYPRICE1", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_STANDBYPRICE2 = new Stimulsoft.Report.Dictionary.StiDataColumn("STANDBYPRICE2", "STANDBYPRICE2", "STANDBYPRICE2", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_STANDBYPRICE3 = new Stimulsoft.Report.Dictionary.StiDataColumn("STANDBYPRICE3", "STANDBYPRICE3", "STANDBYPRICE3", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SALMINUMUMPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("SALMINUMUMPRICE", "SALMINUMUMPRICE", "SALMINUMUMPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SALSPECIAL = new Stimulsoft.Report.Dictionary.StiDataColumn("SALSPECIAL", "SALSPECIAL", "SALSPECIAL", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_TRANSFERPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("TRANSFERPRICE", "TRANSFERPRICE", "TRANSFERPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_COUNTERCLAIMPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("COUNTERCLAIMPRICE", "COUNTERCLAIMPRICE", "COUNTERCLAIMPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_LIMITPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("LIMITPRICE", "LIMITPRICE", "LIMITPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_LASTPURPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("LASTPURPRICE", "LASTPURPRICE", "LASTPURPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PURHIGHESTPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("PURHIGHESTPRICE", "PURHIGHESTPRICE", "PURHIGHESTPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PURNOWPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("PURNOWPRICE", "PURNOWPRICE", "PURNOWPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PURMINIMUMPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("PURMINIMUMPRICE", "PURMINIMUMPRICE", "PURMINIMUMPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PURLASTPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("PURLASTPRICE", "PURLASTPRICE", "PURLASTPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_WEIGHT = new Stimulsoft.Report.Dictionary.StiDataColumn("WEIGHT", "WEIGHT", "WEIGHT", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_XPARTSPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("XPARTSPRICE", "XPARTSPRICE", "XPARTSPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_表头供应商 = new Stimulsoft.Report.Dictionary.StiDataColumn("表头供应商", "表头供应商", "表头供应商", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ISBARCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("ISBARCODE", "ISBARCODE", "ISBARCODE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_字母日期 = new Stimulsoft.Report.Dictionary.StiDataColumn("字母日期", "字母日期", "字母日期", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_单头供应商备注 = new Stimulsoft.Report.Dictionary.StiDataColumn("单头供应商备注", "单头供应商备注", "单头供应商备注", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_usercode = new Stimulsoft.Report.Dictionary.StiDataColumn("usercode", "usercode", "usercode", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_汽配云统一二维码 = new Stimulsoft.Report.Dictionary.StiDataColumn("汽配云统一二维码", "汽配云统一二维码", "汽配云统一二维码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_本店电商二维码 = new Stimulsoft.Report.Dictionary.StiDataColumn("本店电商二维码", "本店电商二维码", "本店电商二维码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_仓位统一二维码 = new Stimulsoft.Report.Dictionary.StiDataColumn("仓位统一二维码", "仓位统一二维码", "仓位统一二维码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_CARMODELID = new Stimulsoft.Report.Dictionary.StiDataColumn("CARMODELID", "CARMODELID", "CARMODELID", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_CUSTOMERNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("CUSTOMERNAME", "CUSTOMERNAME", "CUSTOMERNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_CUSTOMERPYCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("CUSTOMERPYCODE", "CUSTOMERPYCODE", "CUSTOMERPYCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_DRAWINGNO = new Stimulsoft.Report.Dictionary.StiDataColumn("DRAWINGNO", "DRAWINGNO", "DRAWINGNO", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FEATURECODEs = new Stimulsoft.Report.Dictionary.StiDataColumn("FEATURECODEs", "FEATURECODEs", "FEATURECODEs", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FPRICE = new Stimulsoft.Report.Dictionary.StiDataColumn("FPRICE", "FPRICE", "FPRICE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_FQTY = new Stimulsoft.Report.Dictionary.StiDataColumn("FQTY", "FQTY", "FQTY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_HISQTY = new Stimulsoft.Report.Dictionary.StiDataColumn("HISQTY", "HISQTY", "HISQTY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_IORDER = new Stimulsoft.Report.Dictionary.StiDataColumn("IORDER", "IORDER", "IORDER", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_KIND = new Stimulsoft.Report.Dictionary.StiDataColumn("KIND", "KIND", "KIND", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_KINDTYPE = new Stimulsoft.Report.Dictionary.StiDataColumn("KINDTYPE", "KINDTYPE", "KINDTYPE", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_LASTPURTIME = new Stimulsoft.Report.Dictionary.StiDataColumn("LASTPURTIME", "LASTPURTIME", "LASTPURTIME", typeof(System.DateTime));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_LQTY = new Stimulsoft.Report.Dictionary.StiDataColumn("LQTY", "LQTY", "LQTY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ONLINEQTY = new Stimulsoft.Report.Dictionary.StiDataColumn("ONLINEQTY", "ONLINEQTY", "ONLINEQTY", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PACKNUMBERS = new Stimulsoft.Report.Dictionary.StiDataColumn("PACKNUMBERS", "PACKNUMBERS", "PACKNUMBERS", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PROID = new Stimulsoft.Report.Dictionary.StiDataColumn("PROID", "PROID", "PROID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PURCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("PURCODE", "PURCODE", "PURCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_PURNOTDEPOT = new Stimulsoft.Report.Dictionary.StiDataColumn("PURNOTDEPOT", "PURNOTDEPOT", "PURNOTDEPOT", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REASONNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("REASONNAME", "REASONNAME", "REASONNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_REMARK = new Stimulsoft.Report.Dictionary.StiDataColumn("REMARK", "REMARK", "REMARK", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_ROUTEID = new Stimulsoft.Report.Dictionary.StiDataColumn("ROUTEID", "ROUTEID", "ROUTEID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SALDETAILNUM = new Stimulsoft.Report.Dictionary.StiDataColumn("SALDETAILNUM", "SALDETAILNUM", "SALDETAILNUM", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SALKINDNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("SALKINDNAME", "SALKINDNAME", "SALKINDNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_STOREID = new Stimulsoft.Report.Dictionary.StiDataColumn("STOREID", "STOREID", "STOREID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_STORENAME = new Stimulsoft.Report.Dictionary.StiDataColumn("STORENAME", "STORENAME", "STORENAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SUPPLYCODE = new Stimulsoft.Report.Dictionary.StiDataColumn("SUPPLYCODE", "SUPPLYCODE", "SUPPLYCODE", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SUPPLYID = new Stimulsoft.Report.Dictionary.StiDataColumn("SUPPLYID", "SUPPLYID", "SUPPLYID", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_SUPPLYNAME = new Stimulsoft.Report.Dictionary.StiDataColumn("SUPPLYNAME", "SUPPLYNAME", "SUPPLYNAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_TYPENAME = new Stimulsoft.Report.Dictionary.StiDataColumn("TYPENAME", "TYPENAME", "TYPENAME", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_USEDFORSELL = new Stimulsoft.Report.Dictionary.StiDataColumn("USEDFORSELL", "USEDFORSELL", "USEDFORSELL", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_WID = new Stimulsoft.Report.Dictionary.StiDataColumn("WID", "WID", "WID", typeof(decimal));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_编码 = new Stimulsoft.Report.Dictionary.StiDataColumn("编码", "编码", "编码", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_单位名称 = new Stimulsoft.Report.Dictionary.StiDataColumn("单位名称", "单位名称", "单位名称", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_供应商 = new Stimulsoft.Report.Dictionary.StiDataColumn("供应商", "供应商", "供应商", typeof(string));
			Stimulsoft.Report.Dictionary.StiDataColumn _Report_Table_默认仓库 = new Stimulsoft.Report.Dictionary.StiDataColumn("默认仓库", "默认仓库", "默认仓库", typeof(string));
			this.Table.Columns.AddRange(new Stimulsoft.Report.Dictionary.StiDataColumn[] {
				_Report_Table_打印张数,
				_Report_Table_已打印数,
				_Report_Table_状态,
				_Report_Table_配件编码,
				_Report_Table_配件名称,
				_Report_Table_外文名,
				_Report_Table_规格,
				_Report_Table_图号,
				_Report_Table_适用车型,
				_Report_Table_产地,
				_Report_Table_特征码,
				_Report_Table_仓库,
				_Report_Table_仓位,
				_Report_Table_是否管制,
				_Report_Table_基本条码,
				_Report_Table_包装数,
				_Report_Table_条形码,
				_Report_Table_ADDRESSNAME,
				_Report_Table_数量,
				_Report_Table_单价,
				_Report_Table_金额,
				_Report_Table_单位,
				_Report_Table_厂牌,
				_Report_Table_所属经营名称,
				_Report_Table_A,
				_Report_Table_发动机,
				_Report_Table_入库日期,
				_Report_Table_打印中间列,
				_Report_Table_FEATURECODES,
				_Report_Table_DOCNO,
				_Report_Table_NAME,
				_Report_Table_ID,
				_Report_Table_DETAILID,
				_Report_Table_MID,
				_Report_Table_PRODCODE,
				_Report_Table_PRODID,
				_Report_Table_PRODNAME,
				_Report_Table_SPEC,
				_Report_Table_UNITNAME,
				_Report_Table_FITCAR,
				_Report_Table_BRANDNAME,
				_Report_Table_PRODAREA,
				_Report_Table_DROWINGNO,
				_Report_Table_WHID,
				_Report_Table_STKID,
				_Report_Table_QTY,
				_Report_Table_ORPRICE,
				_Report_Table_PRICE,
				_Report_Table_AMT,
				_Report_Table_REMARKS,
				_Report_Table_SINGLEWEIGHT,
				_Report_Table_TOTALWEIGHT,
				_Report_Table_REFDCONO,
				_Report_Table_REFBILLTYPE,
				_Report_Table_REFIORDER,
				_Report_Table_RETURNQTY,
				_Report_Table_RENTID,
				_Report_Table_CHAINID,
				_Report_Table_ENGINENAME,
				_Report_Table_FSTATE,
				_Report_Table_FLAGID,
				_Report_Table_REFPRODCODE,
				_Report_Table_PARTID,
				_Report_Table_VENDORID,
				_Report_Table_FEATURECODE,
				_Report_Table_RANGEID,
				_Report_Table_RANGENAME,
				_Report_Table_WHOLESALEPRICE,
				_Report_Table_INSTATE,
				_Report_Table_ISMODIFY,
				_Report_Table_VENDORNAME,
				_Report_Table_VENDORCODE,
				_Report_Table_WHIDNAME,
				_Report_Table_打印时间,
				_Report_Table_PRODWHOLESALEPRICE,
				_Report_Table_BARCODE,
				_Report_Table_ROWNUMBERID,
				_Report_Table_PRINTBARCODE,
				_Report_Table_PRINTNUMBER,
				_Report_Table_BZNUMBER,
				_Report_Table_简称,
				_Report_Table_CODEPRICE,
				_Report_Table_RETAILPRICE,
				_Report_Table_CONSULTPRICE,
				_Report_Table_BATCHPRICE,
				_Report_Table_STANDBYPRICE1,
				_Report_Table_STANDBYPRICE2,
				_Report_Table_STANDBYPRICE3,
				_Report_Table_SALMINUMUMPRICE,
				_Report_Table_SALSPECIAL,
				_Report_Table_TRANSFERPRICE,
				_Report_Table_COUNTERCLAIMPRICE,
				_Report_Table_LIMITPRICE,
				_Report_Table_LASTPURPRICE,
				_Report_Table_PURHIGHESTPRICE,
				_Report_Table_PURNOWPRICE,
				_Report_Table_PURMINIMUMPRICE,
				_Report_Table_PURLASTPRICE,
				_Report_Table_WEIGHT,
				_Report_Table_XPARTSPRICE,
				_Report_Table_表头供应商,
				_Report_Table_ISBARCODE,
				_Report_Table_字母日期,
				_Report_Table_单头供应商备注,
				_Report_Table_usercode,
				_Report_Table_汽配云统一二维码,
				_Report_Table_本店电商二维码,
				_Report_Table_仓位统一二维码,
				_Report_Table_CARMODELID,
				_Report_Table_CUSTOMERNAME,
				_Report_Table_CUSTOMERPYCODE,
				_Report_Table_DRAWINGNO,
				_Report_Table_FEATURECODEs,
				_Report_Table_FPRICE,
				_Report_Table_FQTY,
				_Report_Table_HISQTY,
				_Report_Table_IORDER,
				_Report_Table_KIND,
				_Report_Table_KINDTYPE,
				_Report_Table_LASTPURTIME,
				_Report_Table_LQTY,
				_Report_Table_ONLINEQTY,
				_Report_Table_PACKNUMBERS,
				_Report_Table_PROID,
				_Report_Table_PURCODE,
				_Report_Table_PURNOTDEPOT,
				_Report_Table_REASONNAME,
				_Report_Table_REMARK,
				_Report_Table_ROUTEID,
				_Report_Table_SALDETAILNUM,
				_Report_Table_SALKINDNAME,
				_Report_Table_STOREID,
				_Report_Table_STORENAME,
				_Report_Table_SUPPLYCODE,
				_Report_Table_SUPPLYID,
				_Report_Table_SUPPLYNAME,
				_Report_Table_TYPENAME,
				_Report_Table_USEDFORSELL,
				_Report_Table_WID,
				_Report_Table_编码,
				_Report_Table_单位名称,
				_Report_Table_供应商,
				_Report_Table_默认仓库});
			this.Page1 = new Stimulsoft.Report.Components.StiPage();
			this.Page1.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 2, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Page1.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Page1.Columns = 2;
			this.Page1.Guid = "025bb2eb76ca413bad68fbb01ff2e1b1";
			this.Page1.Name = "Page1";
			this.Page1.PageHeight = 2.5;
			this.Page1.PageWidth = 10.4;
			this.DataBand1 = new Stimulsoft.Report.Components.StiDataBand();
			this.DataBand1.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.DataBand1.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.DataBand1.BusinessObjectGuid = null;
			this.DataBand1.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0, 0.4, 5.2, 2.5);
			this.DataBand1.DataRelationName = null;
			this.DataBand1.DataSourceName = "Table";
			this.DataBand1.Guid = null;
			this.DataBand1.Interaction = null;
			this.DataBand1.MasterComponent = null;
			this.DataBand1.MaxHeight = 2.5;
			this.DataBand1.MinHeight = 2.5;
			this.DataBand1.Name = "DataBand1";
			this.DataBand1.Sort = new string[0];
			this.Text1 = new Stimulsoft.Report.Components.StiText();
			this.Text1.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Text1.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Text1.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0.1, 1, 3.1, 0.4);
			this.Text1.Font = new System.Drawing.Font("黑体", 8F);
			this.Text1.Guid = null;
			this.Text1.Indicator = null;
			this.Text1.Interaction = null;
			this.Text1.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Text1.Name = "Text1";
			this.Text1.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text1__GetValue);
			this.Text1.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
			this.Text1.TextOptions = new Stimulsoft.Base.Drawing.StiTextOptions(false, false, false, 0, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None);
			this.Text1.Type = Stimulsoft.Report.Components.StiSystemTextType.Expression;
			this.Text1.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.Text4 = new Stimulsoft.Report.Components.StiText();
			this.Text4.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Text4.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Text4.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0.1, 0.1, 3.1, 0.4);
			this.Text4.Font = new System.Drawing.Font("黑体", 8F);
			this.Text4.Guid = null;
			this.Text4.Indicator = null;
			this.Text4.Interaction = null;
			this.Text4.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Text4.Name = "Text4";
			this.Text4.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text4__GetValue);
			this.Text4.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
			this.Text4.TextOptions = new Stimulsoft.Base.Drawing.StiTextOptions(false, false, false, 0, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None);
			this.Text4.Type = Stimulsoft.Report.Components.StiSystemTextType.Expression;
			this.Text4.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.Text2 = new Stimulsoft.Report.Components.StiText();
			this.Text2.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Text2.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Text2.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0.1, 0.5, 3.1, 0.5);
			this.Text2.Font = new System.Drawing.Font("黑体", 8F);
			this.Text2.Guid = null;
			this.Text2.Indicator = null;
			this.Text2.Interaction = null;
			this.Text2.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Text2.Name = "Text2";
			this.Text2.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text2__GetValue);
			this.Text2.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
			this.Text2.TextOptions = new Stimulsoft.Base.Drawing.StiTextOptions(false, false, false, 0, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None);
			this.Text2.Type = Stimulsoft.Report.Components.StiSystemTextType.Expression;
			this.Text2.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.Text5 = new Stimulsoft.Report.Components.StiText();
			this.Text5.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Text5.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Text5.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(3.3, 0.1, 1.6, 0.4);
			this.Text5.Font = new System.Drawing.Font("黑体", 8F);
			this.Text5.Guid = "ff47c8e5761b4f49a0fb064a5c54646e";
			this.Text5.HorAlignment = Stimulsoft.Base.Drawing.StiTextHorAlignment.Center;
			this.Text5.Indicator = null;
			this.Text5.Interaction = null;
			this.Text5.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Text5.Name = "Text5";
			this.Text5.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text5__GetValue);
			this.Text5.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
			this.Text5.TextOptions = new Stimulsoft.Base.Drawing.StiTextOptions(false, false, false, 0, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None);
			this.Text5.Type = Stimulsoft.Report.Components.StiSystemTextType.DataColumn;
			this.Text5.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.BarCode1 = new Stimulsoft.Report.BarCodes.StiBarCode();
			this.BarCode1.BackColor = System.Drawing.Color.Transparent;
			this.BarCode1.BarCodeType = new Stimulsoft.Report.BarCodes.StiQRCodeBarCodeType(18, Stimulsoft.Report.BarCodes.StiQRCodeErrorCorrectionLevel.Level1, Stimulsoft.Report.BarCodes.StiQRCodeSize.Automatic);
			this.BarCode1.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.BarCode1.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(3.2, 0.5, 1.7, 1.7);
			this.BarCode1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.BarCode1.ForeColor = System.Drawing.Color.Black;
			this.BarCode1.Guid = null;
			this.BarCode1.GetBarCode += new Stimulsoft.Report.Events.StiValueEventHandler(this.BarCode1__GetBarCode);
			this.BarCode1.HorAlignment = Stimulsoft.Base.Drawing.StiHorAlignment.Right;
			this.BarCode1.Interaction = null;
			this.BarCode1.Name = "BarCode1";
			this.BarCode1.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.Text7 = new Stimulsoft.Report.Components.StiText();
			this.Text7.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Text7.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Text7.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0.1, 1.4, 3.1, 0.4);
			this.Text7.Font = new System.Drawing.Font("黑体", 8F);
			this.Text7.Guid = "df2e8a1ca98a473f992ac8d183d767db";
			this.Text7.Indicator = null;
			this.Text7.Interaction = null;
			this.Text7.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Text7.Name = "Text7";
			this.Text7.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text7__GetValue);
			this.Text7.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
			this.Text7.TextOptions = new Stimulsoft.Base.Drawing.StiTextOptions(false, false, false, 0, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None);
			this.Text7.Type = Stimulsoft.Report.Components.StiSystemTextType.Expression;
			this.Text7.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.Text6 = new Stimulsoft.Report.Components.StiText();
			this.Text6.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 1, Stimulsoft.Base.Drawing.StiPenStyle.Solid, false, 4, new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black), false);
			this.Text6.Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
			this.Text6.ClientRectangle = new Stimulsoft.Base.Drawing.RectangleD(0.1, 1.8, 3.1, 0.4);
			this.Text6.Font = new System.Drawing.Font("黑体", 8F);
			this.Text6.Guid = "870658f7b3574619aa1c1942a6f39321";
			this.Text6.Indicator = null;
			this.Text6.Interaction = null;
			this.Text6.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Text6.Name = "Text6";
			this.Text6.GetValue += new Stimulsoft.Report.Events.StiGetValueEventHandler(this.Text6__GetValue);
			this.Text6.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Black);
			this.Text6.TextOptions = new Stimulsoft.Base.Drawing.StiTextOptions(false, false, false, 0, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None);
			this.Text6.Type = Stimulsoft.Report.Components.StiSystemTextType.DataColumn;
			this.Text6.VertAlignment = Stimulsoft.Base.Drawing.StiVertAlignment.Center;
			this.Page1_Watermark = new Stimulsoft.Report.Components.StiWatermark();
			this.Page1_Watermark.Font = new System.Drawing.Font("Arial", 100F);
			this.Page1_Watermark.Image = null;
			this.Page1_Watermark.TextBrush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.FromArgb(((System.Byte)(50)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0))));
			this.Report_PrinterSettings = new Stimulsoft.Report.Print.StiPrinterSettings();
			this.PrinterSettings = this.Report_PrinterSettings;
			this.Page1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
			this.DataBand1});
			this.Page1.ExcelSheetValue = null;
			this.Page1.Interaction = null;
			this.Page1.Margins = new Stimulsoft.Report.Components.StiMargins(0, 0, 0, 0);
			this.Page1.Report = this;
			this.Page1.Watermark = this.Page1_Watermark;
			this.DataBand1.Components.AddRange(new Stimulsoft.Report.Components.StiComponent[] {
			this.Text1,
			this.Text4,
			this.Text2,
			this.Text5,
			this.BarCode1,
			this.Text7,
			this.Text6});
			this.DataBand1.Page = this.Page1;
			this.DataBand1.Parent = this.Page1;
			this.Text1.Page = this.Page1;
			this.Text1.Parent = this.DataBand1;
			this.Text4.Page = this.Page1;
			this.Text4.Parent = this.DataBand1;
			this.Text2.Page = this.Page1;
			this.Text2.Parent = this.DataBand1;
			this.Text5.Page = this.Page1;
			this.Text5.Parent = this.DataBand1;
			this.BarCode1.Page = this.Page1;
			this.BarCode1.Parent = this.DataBand1;
			this.Text7.Page = this.Page1;
			this.Text7.Parent = this.DataBand1;
			this.Text6.Page = this.Page1;
			this.Text6.Parent = this.DataBand1;
			this.Pages.AddRange(new Stimulsoft.Report.Components.StiPage[] {
			this.Page1});
			this.DataSources.Add(this.Table);
		}
		#endregion
		#region GetReportData
		#endregion GetReportData
		#region GetResourceReader

        #endregion GetResourceReader				
		#region Dispose
        #endregion Dispose
		#endregion StiReport Designer generated code - do not modify

		#region Resources
        #endregion Resources

		
		#region DataSources
        /// <summary>
        /// Класс, описывающий источник данных - Table.
        /// </summary>
        public class TableDataSource : Stimulsoft.Report.Dictionary.StiDataTableSource 
        {
			/// <summary>
			/// The name "Table" passed to the base must equal DataBand1.DataSourceName, because the
			/// band finds its source by that name.
			/// </summary>
			public TableDataSource():
				base("Table", "Table")
			{
			}
            #region Properties
			/// <summary>
			/// Each property reads the current row's cell by column name through the base indexer
			/// and converts it with StiReport.ChangeType. Nothing is cached, so the value follows
			/// whatever row the engine is on when a handler calls it.
			/// </summary>
			public virtual decimal 打印张数
			{
				get
				{
					// The unboxing cast to decimal needs ChangeType to return a boxed decimal; any
					// other result, null included, makes the cast throw.
					return ((decimal)(StiReport.ChangeType(this["打印张数"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal 已打印数
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["已打印数"], typeof(decimal), true)));
				}
			}
			
			public virtual string 状态
			{
				get
				{
					// A cast to string accepts null, so a string property passes a null result
					// through instead of throwing.
					return ((string)(StiReport.ChangeType(this["状态"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text4__GetValue.
			/// </summary>
			public virtual string 配件编码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["配件编码"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text2__GetValue, which keeps only its first 18 characters.
			/// </summary>
			public virtual string 配件名称
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["配件名称"], typeof(string), true)));
				}
			}
			
			public virtual string 外文名
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["外文名"], typeof(string), true)));
				}
			}
			
			public virtual string 规格
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["规格"], typeof(string), true)));
				}
			}
			
			public virtual string 图号
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["图号"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text1__GetValue, which cuts it to 18 characters.
			/// </summary>
			public virtual string 适用车型
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["适用车型"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text7__GetValue.
			/// </summary>
			public virtual string 产地
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["产地"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text2__GetValue and placed after the comma, uncut.
			/// </summary>
			public virtual string 特征码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["特征码"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text5__GetValue.
			/// </summary>
			public virtual string 仓库
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["仓库"], typeof(string), true)));
				}
			}
			
			public virtual string 仓位
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["仓位"], typeof(string), true)));
				}
			}
			
			public virtual string 是否管制
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["是否管制"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by BarCode1__GetBarCode and used uncut as the QR content.
			/// </summary>
			public virtual string 基本条码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["基本条码"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// No handler in this class reads the properties from here up to SUPPLYNAME; they
			/// mirror the remaining columns declared in InitializeComponent.
			/// </summary>
			public virtual string 包装数
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["包装数"], typeof(string), true)));
				}
			}
			
			public virtual string 条形码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["条形码"], typeof(string), true)));
				}
			}
			
			public virtual string ADDRESSNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["ADDRESSNAME"], typeof(string), true)));
				}
			}
			
			public virtual decimal 数量
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["数量"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal 单价
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["单价"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal 金额
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["金额"], typeof(decimal), true)));
				}
			}
			
			public virtual string 单位
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["单位"], typeof(string), true)));
				}
			}
			
			public virtual string 厂牌
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["厂牌"], typeof(string), true)));
				}
			}
			
			public virtual string 所属经营名称
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["所属经营名称"], typeof(string), true)));
				}
			}
			
			public virtual string A
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["A"], typeof(string), true)));
				}
			}
			
			public virtual string 发动机
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["发动机"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// The DateTime cast has the same rule as the decimal columns: ChangeType must return a
			/// boxed DateTime, or the unboxing throws.
			/// </summary>
			public virtual System.DateTime 入库日期
			{
				get
				{
					return ((System.DateTime)(StiReport.ChangeType(this["入库日期"], typeof(System.DateTime), true)));
				}
			}
			
			public virtual string 打印中间列
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["打印中间列"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// C# identifiers are case-sensitive, so this property and FEATURECODEs further down
			/// are two distinct members, each reading its own column key.
			/// </summary>
			public virtual string FEATURECODES
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["FEATURECODES"], typeof(string), true)));
				}
			}
			
			public virtual string DOCNO
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["DOCNO"], typeof(string), true)));
				}
			}
			
			public virtual string NAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["NAME"], typeof(string), true)));
				}
			}
			
			public virtual decimal ID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ID"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal DETAILID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["DETAILID"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal MID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["MID"], typeof(decimal), true)));
				}
			}
			
			public virtual string PRODCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["PRODCODE"], typeof(string), true)));
				}
			}
			
			public virtual decimal PRODID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PRODID"], typeof(decimal), true)));
				}
			}
			
			public virtual string PRODNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["PRODNAME"], typeof(string), true)));
				}
			}
			
			public virtual string SPEC
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["SPEC"], typeof(string), true)));
				}
			}
			
			public virtual string UNITNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["UNITNAME"], typeof(string), true)));
				}
			}
			
			public virtual string FITCAR
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["FITCAR"], typeof(string), true)));
				}
			}
			
			public virtual string BRANDNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["BRANDNAME"], typeof(string), true)));
				}
			}
			
			public virtual string PRODAREA
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["PRODAREA"], typeof(string), true)));
				}
			}
			
			public virtual string DROWINGNO
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["DROWINGNO"], typeof(string), true)));
				}
			}
			
			public virtual string WHID
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["WHID"], typeof(string), true)));
				}
			}
			
			public virtual string STKID
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["STKID"], typeof(string), true)));
				}
			}
			
			public virtual decimal QTY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["QTY"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal ORPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ORPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal PRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal AMT
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["AMT"], typeof(decimal), true)));
				}
			}
			
			public virtual string REMARKS
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REMARKS"], typeof(string), true)));
				}
			}
			
			public virtual decimal SINGLEWEIGHT
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["SINGLEWEIGHT"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal TOTALWEIGHT
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["TOTALWEIGHT"], typeof(decimal), true)));
				}
			}
			
			public virtual string REFDCONO
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REFDCONO"], typeof(string), true)));
				}
			}
			
			public virtual string REFBILLTYPE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REFBILLTYPE"], typeof(string), true)));
				}
			}
			
			public virtual string REFIORDER
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REFIORDER"], typeof(string), true)));
				}
			}
			
			public virtual decimal RETURNQTY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["RETURNQTY"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal RENTID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["RENTID"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal CHAINID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["CHAINID"], typeof(decimal), true)));
				}
			}
			
			public virtual string ENGINENAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["ENGINENAME"], typeof(string), true)));
				}
			}
			
			public virtual decimal FSTATE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["FSTATE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal FLAGID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["FLAGID"], typeof(decimal), true)));
				}
			}
			
			public virtual string REFPRODCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REFPRODCODE"], typeof(string), true)));
				}
			}
			
			public virtual decimal PARTID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PARTID"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal VENDORID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["VENDORID"], typeof(decimal), true)));
				}
			}
			
			public virtual string FEATURECODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["FEATURECODE"], typeof(string), true)));
				}
			}
			
			public virtual decimal RANGEID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["RANGEID"], typeof(decimal), true)));
				}
			}
			
			public virtual string RANGENAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["RANGENAME"], typeof(string), true)));
				}
			}
			
			public virtual decimal WHOLESALEPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["WHOLESALEPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal INSTATE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["INSTATE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal ISMODIFY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ISMODIFY"], typeof(decimal), true)));
				}
			}
			
			public virtual string VENDORNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["VENDORNAME"], typeof(string), true)));
				}
			}
			
			public virtual string VENDORCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["VENDORCODE"], typeof(string), true)));
				}
			}
			
			public virtual string WHIDNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["WHIDNAME"], typeof(string), true)));
				}
			}
			
			public virtual string 打印时间
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["打印时间"], typeof(string), true)));
				}
			}
			
			public virtual decimal PRODWHOLESALEPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PRODWHOLESALEPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual string BARCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["BARCODE"], typeof(string), true)));
				}
			}
			
			public virtual decimal ROWNUMBERID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ROWNUMBERID"], typeof(decimal), true)));
				}
			}
			
			public virtual string PRINTBARCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["PRINTBARCODE"], typeof(string), true)));
				}
			}
			
			public virtual decimal PRINTNUMBER
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PRINTNUMBER"], typeof(decimal), true)));
				}
			}
			
			public virtual string BZNUMBER
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["BZNUMBER"], typeof(string), true)));
				}
			}
			
			public virtual string 简称
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["简称"], typeof(string), true)));
				}
			}
			
			public virtual string CODEPRICE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["CODEPRICE"], typeof(string), true)));
				}
			}
			
			public virtual decimal RETAILPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["RETAILPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal CONSULTPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["CONSULTPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal BATCHPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["BATCHPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal STANDBYPRICE1
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["STANDBYPRICE1"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal STANDBYPRICE2
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["STANDBYPRICE2"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal STANDBYPRICE3
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["STANDBYPRICE3"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal SALMINUMUMPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["SALMINUMUMPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal SALSPECIAL
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["SALSPECIAL"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal TRANSFERPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["TRANSFERPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal COUNTERCLAIMPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["COUNTERCLAIMPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal LIMITPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["LIMITPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal LASTPURPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["LASTPURPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal PURHIGHESTPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PURHIGHESTPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal PURNOWPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PURNOWPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal PURMINIMUMPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PURMINIMUMPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal PURLASTPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PURLASTPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal WEIGHT
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["WEIGHT"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal XPARTSPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["XPARTSPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual string 表头供应商
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["表头供应商"], typeof(string), true)));
				}
			}
			
			public virtual decimal ISBARCODE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ISBARCODE"], typeof(decimal), true)));
				}
			}
			
			public virtual string 字母日期
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["字母日期"], typeof(string), true)));
				}
			}
			
			public virtual string 单头供应商备注
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["单头供应商备注"], typeof(string), true)));
				}
			}
			
			public virtual string usercode
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["usercode"], typeof(string), true)));
				}
			}
			
			public virtual string 汽配云统一二维码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["汽配云统一二维码"], typeof(string), true)));
				}
			}
			
			public virtual string 本店电商二维码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["本店电商二维码"], typeof(string), true)));
				}
			}
			
			public virtual string 仓位统一二维码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["仓位统一二维码"], typeof(string), true)));
				}
			}
			
			public virtual string CARMODELID
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["CARMODELID"], typeof(string), true)));
				}
			}
			
			public virtual string CUSTOMERNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["CUSTOMERNAME"], typeof(string), true)));
				}
			}
			
			public virtual string CUSTOMERPYCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["CUSTOMERPYCODE"], typeof(string), true)));
				}
			}
			
			public virtual string DRAWINGNO
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["DRAWINGNO"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// This is separate from FEATURECODES: it uses the key "FEATURECODEs", which matches
			/// the column of that exact spelling added in InitializeComponent.
			/// </summary>
			public virtual string FEATURECODEs
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["FEATURECODEs"], typeof(string), true)));
				}
			}
			
			public virtual decimal FPRICE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["FPRICE"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal FQTY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["FQTY"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal HISQTY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["HISQTY"], typeof(decimal), true)));
				}
			}
			
			public virtual string IORDER
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["IORDER"], typeof(string), true)));
				}
			}
			
			public virtual string KIND
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["KIND"], typeof(string), true)));
				}
			}
			
			public virtual decimal KINDTYPE
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["KINDTYPE"], typeof(decimal), true)));
				}
			}
			
			/// <summary>
			/// Like 入库日期, this is unboxed as DateTime, so the converted cell must come back as a
			/// DateTime.
			/// </summary>
			public virtual System.DateTime LASTPURTIME
			{
				get
				{
					return ((System.DateTime)(StiReport.ChangeType(this["LASTPURTIME"], typeof(System.DateTime), true)));
				}
			}
			
			public virtual decimal LQTY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["LQTY"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal ONLINEQTY
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ONLINEQTY"], typeof(decimal), true)));
				}
			}
			
			public virtual string PACKNUMBERS
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["PACKNUMBERS"], typeof(string), true)));
				}
			}
			
			public virtual decimal PROID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PROID"], typeof(decimal), true)));
				}
			}
			
			public virtual string PURCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["PURCODE"], typeof(string), true)));
				}
			}
			
			public virtual decimal PURNOTDEPOT
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["PURNOTDEPOT"], typeof(decimal), true)));
				}
			}
			
			public virtual string REASONNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REASONNAME"], typeof(string), true)));
				}
			}
			
			public virtual string REMARK
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["REMARK"], typeof(string), true)));
				}
			}
			
			public virtual decimal ROUTEID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["ROUTEID"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal SALDETAILNUM
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["SALDETAILNUM"], typeof(decimal), true)));
				}
			}
			
			public virtual string SALKINDNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["SALKINDNAME"], typeof(string), true)));
				}
			}
			
			public virtual decimal STOREID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["STOREID"], typeof(decimal), true)));
				}
			}
			
			public virtual string STORENAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["STORENAME"], typeof(string), true)));
				}
			}
			
			public virtual string SUPPLYCODE
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["SUPPLYCODE"], typeof(string), true)));
				}
			}
			
			public virtual string SUPPLYID
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["SUPPLYID"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// Read by Text6__GetValue; it is the last property any handler in this class uses.
			/// </summary>
			public virtual string SUPPLYNAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["SUPPLYNAME"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// No handler in this class reads the properties from here to the end.
			/// </summary>
			public virtual string TYPENAME
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["TYPENAME"], typeof(string), true)));
				}
			}
			
			public virtual decimal USEDFORSELL
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["USEDFORSELL"], typeof(decimal), true)));
				}
			}
			
			public virtual decimal WID
			{
				get
				{
					return ((decimal)(StiReport.ChangeType(this["WID"], typeof(decimal), true)));
				}
			}
			
			public virtual string 编码
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["编码"], typeof(string), true)));
				}
			}
			
			public virtual string 单位名称
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["单位名称"], typeof(string), true)));
				}
			}
			
			public virtual string 供应商
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["供应商"], typeof(string), true)));
				}
			}
			
			/// <summary>
			/// The key "默认仓库" must stay identical to the name of the last column added in
			/// InitializeComponent; renaming the property alone is harmless, but changing only the
			/// key breaks the lookup.
			/// </summary>
			public virtual string 默认仓库
			{
				get
				{
					return ((string)(StiReport.ChangeType(this["默认仓库"], typeof(string), true)));
				}
			}
            #endregion Properties
        }
        #endregion DataSources
    }
}
