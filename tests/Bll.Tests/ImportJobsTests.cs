using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.Import;
using Zenberex.VCS_SAAS.Common;

namespace Bll.Tests
{
    /// <summary>Excel imports: the NPOI importers (Import/), the staging-row fixes (BLLImport) and the Common importers.</summary>
    public class ImportJobsTests : BllTestBase
    {
        /// <summary>
        /// Titles 编码, 名称 and 零售价 map to Code, Name and RetailPrice; the number 120 is staged as the
        /// quoted text '120'; tenant 2, chain 3, the importer's code, status 0 and row index 1 are
        /// appended.
        /// </summary>
        [Fact]
        public void ProductWorkbookIsStagedAndImportedByTheProcedure()
        {
            Declare("up_imp_product", "rMessage", ArgDirection.Out, 4);
            var importer = new ProductImporter(Workbook(new[] { "编码", "名称", "零售价" }, new[] { new object[] { "P001", "刹车片", 120d } }), "imp_product", "配件资料导入");

            Assert.True(importer.Run());
            string block = Staged(importer);

            Assert.Equal("insert into imp_product (Code, Name, RetailPrice, Rentid,Chainid,UniqueCode,ImpStatus,RowIndex)values('P001','刹车片','120',2,3,'" + importer.Code + "',0, 1);", block);
            // up_imp_product receives tenant 2, chain 3, the importer's code and user 5, in that
            // order.
            Assert.Equal(new object[] { 2, 3, importer.Code, 5 }, Call("up_imp_product").Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void SheetTwoMapsExtraTitlesAndTheirTypesWhileBlankRowsAndUnknownTitlesAreLeftOut()
        {
            Declare("up_imp_product", "rMessage", ArgDirection.Out, 4);
            // Sheet2 maps 进货日期 to InDate with type 2, 单价 to Price with type 1, and gives 坏字段 the
            // field Price;drop; 颜色 has no mapping at all.
            Stream file = Workbook(new[] { "编码", "名称", "颜色", "进货日期", "单价", "坏字段" },
                new[]
                {
                    new object[] { "P001", "O'Ring 密封圈", "红", new DateTime(2024, 3, 5), 12.5d, "x" },
                    new object[] { "", "", "", "", "", "" },
                    new object[] { "P002", "滤芯" }
                },
                new[] { new object[] { "进货日期", "InDate", 2d }, new object[] { "单价", "Price", 1d }, new object[] { "坏字段", "Price;drop", 0d } });
            var importer = new ProductImporter(file, "imp_product", "配件资料导入");

            importer.Run();
            string[] rows = Staged(importer).Split('\n').Select(r => r.Trim()).ToArray();

            string insert = "insert into imp_product (Code, Name, InDate, Price, Rentid,Chainid,UniqueCode,ImpStatus,RowIndex)values(";
            // Type 2 yields to_date on a yyyy-mm-dd text and type 1 an unquoted 12.5; 颜色 and 坏字段
            // are absent; O'Ring's quote is doubled; the blank row is skipped, and P002 gets NULL
            // for its two missing cells and keeps its sheet row index 3.
            Assert.Equal(new[]
            {
                insert + "'P001','O''Ring 密封圈',to_date('2024-03-05', 'yyyy-mm-dd'),12.5,2,3,'" + importer.Code + "',0, 1);",
                insert + "'P002','滤芯',NULL,NULL,2,3,'" + importer.Code + "',0, 3);"
            }, rows);
        }

        [Fact]
        public void WorkbookWithoutDataRowsIsRecordedAsAFailedImport()
        {
            Declare("up_imp_product", "rMessage", ArgDirection.Out, 4);
            var importer = new ProductImporter(Workbook(new[] { "编码", "名称" }, new[] { new object[] { "", "" } }), "imp_product", "配件资料导入");

            importer.Run();
            // The failure is written by an update whose text contains exerr=1, which also ends the
            // wait.
            WaitFor(e => e.CommandText.Contains("exerr=1"));

            // That update carries the importer's code and the message under stepdesc;
            // up_imp_product is never called.
            Assert.Contains(StandInDb.Journal, e => e.CommandText.Contains("t.stepdesc='ErrorInfo_文件内容为空或者文件模板格式错误！'") && e.CommandText.Contains(importer.Code));
            Assert.DoesNotContain(StandInDb.Journal, e => e.CommandText == "up_imp_product");
        }

        [Fact]
        public void CorrectedSaleHistoryRowsAreWrittenBackWithNumbersDatesAndTextInTheirForms()
        {
            var row = new Dictionary<string, string> { { "RowIndex", "4" }, { "CustomerName", "O'Neil" }, { "Qty", "3" }, { "Price", "1,000" }, { "BillDate", "2015-03-07" }, { "Remark", "" } };

            Assert.True(new BLLImport().UpdateSaleHistories("c1", new List<Dictionary<string, string>> { row }));

            // All rows of the correction go in one command wrapped in begin ... end;.
            string sql = StandInDb.Journal.Single().CommandText;
            Assert.StartsWith("begin", sql);
            // Qty is unquoted, Price keeps the quoted text 1,000, BillDate becomes to_date, the
            // empty Remark becomes null, and RowIndex is quoted in SET but a number in WHERE,
            // which also limits to tenant 2, chain 3 and batch c1.
            Assert.EndsWith("update imp_history_sale set RowIndex='4',CustomerName='O''Neil',Qty=3,Price='1,000',BillDate=to_date('2015-03-07','yyyy-MM-dd'),Remark=null"
                + " where rentid=2 and chainid=3 and uniquecode='c1' and rowindex=4;end;", sql);
        }

        [Fact]
        public void CorrectionWithAKeyThatIsNoColumnNameIsRefused()
        {
            // The second key holds = and a comma, so it cannot stand as a column name; nothing is
            // sent.
            var row = new Dictionary<string, string> { { "RowIndex", "4" }, { "Qty=0,Price", "1" } };

            Assert.False(new BLLImport().UpErrorCustomer("c1", new List<Dictionary<string, string>> { row }));
            Assert.Empty(StandInDb.Journal);
        }

        [Fact]
        public void RouteImportAddsUnknownCustomersThenTheirRouteLinesAndReportsRowsWithoutName()
        {
            Declare("up_Customer_Insert", "rmessage", ArgDirection.Out, 74);
            Declare("up_RouteDetail_Insert", "rMessage", ArgDirection.Out, 5);
            DataTable rows = Table("客户编码,客户名称,装车顺序,送货地址,电话", new object[] { "C001", "城东汽修", "2", "城东路1号", "0531-1" }, new object[] { "C002", "", "3", "", "" });
            DataTable errors = null;

            string result = new BLLRouteImport().ImportExcelToDataBase(rows, ref errors, 9);

            Assert.Equal("0", result);
            JournalEntry customer = Call("up_Customer_Insert");
            // Code, name, phone and address land in slots 3, 4, 11 and 15; slots 7 and 13 carry 1.
            Assert.Equal(new object[] { "C001", "城东汽修", 1, "0531-1", 1, "城东路1号" }, new[] { customer["p3"], customer["p4"], customer["p7"], customer["p11"], customer["p13"], customer["p15"] });
            // The route line carries tenant 2, chain 3, the 9 passed to the import, the load order
            // 2 from 装车顺序, and 1.
            Assert.Equal(new object[] { 2, 3, 9, 2, 1 }, Call("up_RouteDetail_Insert").Values.Select(v => v.Value).ToArray());
            // Row errors go to a cached table whose key starts with the chain 3; C002 is reported
            // there without its code.
            Assert.Equal("由于客户名称为空无法导入。", CacheHelper.GetDataTable("3_ImportRouteInfo").Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void RouteImportReportsACustomerTheDatabaseRefusesAndAddsNoRouteLine()
        {
            Declare("up_Customer_Insert", "rmessage", ArgDirection.Out, 74);
            Declare("up_RouteDetail_Insert", "rMessage", ArgDirection.Out, 5);
            // The customer insert answers 0:编码重复; the report keeps only the text after the colon,
            // between 插入客户时产生错误 and 导入不成功！.
            StandInDb.PutMessage("up_Customer_Insert", "0:编码重复");
            DataTable errors = null;

            string result = new BLLRouteImport().ImportExcelToDataBase(Table("客户编码,客户名称", new object[] { "C001", "城东汽修" }), ref errors, 9);

            Assert.Equal("0", result);
            Assert.Equal("城东汽修由于：插入客户时产生错误编码重复导入不成功！", CacheHelper.GetDataTable("3_ImportRouteInfo").Rows[0][0]);
            Assert.DoesNotContain(StandInDb.Journal, e => e.CommandText == "up_RouteDetail_Insert");
        }

        [Fact]
        public void CustomerImportAddsNewTransportModesAndReportsRowsWithoutCode()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_Customer_GetInFo", "rs", ArgDirection.RefCursor, 6);
            Declare("up_Customer_ValidateName", "rs", ArgDirection.RefCursor, 5);
            Declare("up_Dictionary_GetInFo", "rs", ArgDirection.RefCursor, 7);
            Declare("up_Dictionary_Insert", "rMessage", ArgDirection.Out, 17);
            Declare("up_Customer_Insert", "rmessage", ArgDirection.Out, 74);
            // The dictionary insert answers 1:77; the 77 after the colon becomes the new transport
            // mode's id in the customer row.
            StandInDb.PutMessage("up_Dictionary_Insert", "1:77");
            DataTable rows = Table("编码,名称,运输方式,账期,价格级别", new object[] { "", "无编码客户", "", "", "" }, new object[] { "C001", "张三 汽修", "物流", "30", "三包价" });
            DataTable errors = null;

            string result = new BLLCustomerImport().ImportExcelToDataBase(rows, ref errors, 1);

            Assert.Equal("0", result);
            Assert.Equal("由于编码或者名称为空无法导入。", CacheHelper.GetDataTable("3_ImportErpCustomer").Rows.Cast<DataRow>().Single()[0]);
            JournalEntry mode = Call("up_Dictionary_Insert");
            // The unknown mode 物流 is inserted with 9 as p6.
            Assert.Equal(new object[] { "物流", 9m }, new[] { mode["p1"], mode["p6"] });
            JournalEntry customer = Call("up_Customer_Insert");
            // The space inside 张三 汽修 is removed, p6 is the new mode id 77, p57 is a dash and p58
            // the term 30 as text.
            Assert.Equal(new object[] { "C001", "张三汽修", 77m, 8, 1, "-", "30" }, new[] { customer["p3"], customer["p4"], customer["p6"], customer["p7"], customer["p13"], customer["p57"], customer["p58"] });
        }

        [Fact]
        public void CustomerAndVendorRowsWhoseCodeExistsAreNotImported()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_Customer_GetInFo", "rs", ArgDirection.RefCursor, 6);
            Declare("up_Customer_ValidateName", "rs", ArgDirection.RefCursor, 5);
            Declare("up_Customer_Insert", "rmessage", ArgDirection.Out, 74);
            StandInDb.PutRows("up_Customer_GetInFo", Table("ID,CODE", new object[] { "7", "C001" }));
            DataTable errors = null;
            var customers = new BLLCustomerEx();
            var vendors = new BLLCustomerEx();

            // Both runs use BLLCustomerEx, with 1 and 2 as the last argument; both return "0",
            // report the duplicate and insert nothing.
            Assert.Equal("0", customers.ImportExcelToDataBase(Table("编码,名称", new object[] { "C001", "城东汽修" }), ref errors, 1));
            Assert.Equal("0", vendors.ImportExcelToDataBase(Table("编码,名称", new object[] { "C001", "博世汽配" }), ref errors, 2));

            Assert.Equal("C001由于编码重复无法导入。", customers.DataError.Rows.Cast<DataRow>().Single()[0]);
            Assert.Equal("C001由于编码重复无法导入。", vendors.DataError.Rows.Cast<DataRow>().Single()[0]);
            Assert.DoesNotContain(StandInDb.Journal, e => e.CommandText == "up_Customer_Insert");
        }

        [Fact]
        public void VendorRowsAreAddedWithTheirOwnDeliveryCycleAndPaymentMethod()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_Customer_GetInFo", "rs", ArgDirection.RefCursor, 6);
            Declare("up_Customer_ValidateName", "rs", ArgDirection.RefCursor, 5);
            // With 2 as the last argument the rows go through up_Customer_InsertEx, declared with
            // 75 slots against the 74 of up_Customer_Insert.
            Declare("up_Customer_InsertEx", "rmessage", ArgDirection.Out, 75);
            // Payment methods are looked up by name among the rows put under bas_accbalance: 现金
            // has id 3, 支票 has none.
            StandInDb.PutRows("bas_accbalance", Table("ID,NAME", new object[] { "3", "现金" }));
            DataTable rows = Table("编码,名称,默认支付方式,到货周期", new object[] { "V001", "博世汽配", "现金", "7" }, new object[] { "V002", "曼牌滤清器", "支票", "" });
            DataTable errors = null;

            new BLLCustomerEx().ImportExcelToDataBase(rows, ref errors, 2);

            JournalEntry[] vendors = StandInDb.Journal.Where(e => e.CommandText == "up_Customer_InsertEx").ToArray();
            Assert.Equal(new object[] { "V001", 3m, 7 }, new[] { vendors[0]["p3"], vendors[0]["p28"], vendors[0]["p41"] });
            // An unknown payment method sends -1 in p28, and a blank 到货周期 sends 0 in p41.
            Assert.Equal(new object[] { "V002", -1m, 0 }, new[] { vendors[1]["p3"], vendors[1]["p28"], vendors[1]["p41"] });
        }

        [Fact]
        public void PurchaseProductRowWithABadPriceIsReportedAndLaterRowsAreStillImported()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_store_Validate", "rs", ArgDirection.RefCursor, 3);
            Declare("up_PurchaseDetailByImp_Insert", "rMessage", ArgDirection.Out, 29);
            StandInDb.PutRows("up_store_Validate", Table("id", new object[] { "1" }));
            // P001's price 十元 cannot be read as a number; P002 is valid.
            DataTable rows = Table("零件名称,零件编号,入库数量,入库单价,仓库", new object[] { "刹车片", "P001", "2", "十元", "总仓" }, new object[] { "机油滤清器", "P002", "3", "38.5", "总仓" });
            DataTable errors = null;
            var import = new BLLProductImport();

            Assert.Equal("0", import.ImportExcelToDataBase(rows, ref errors, "31", 3));

            // The error row begins with the part code and the exception type name, and the next
            // row is still imported.
            Assert.StartsWith("P001由于：System.FormatException", (string)import.DataError.Rows.Cast<DataRow>().Single()[0]);
            // The inserted row has the part code in p14, the quantity as a decimal in p3 and the
            // price as a double in p4.
            Assert.Equal(new object[] { "P002", 3m, 38.5d }, new[] { Call("up_PurchaseDetailByImp_Insert")["p14"], Call("up_PurchaseDetailByImp_Insert")["p3"], Call("up_PurchaseDetailByImp_Insert")["p4"] });
        }

        [Fact]
        public void ProductRowWithoutWarehouseOrVendorIsLoggedAndNotAdded()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_importlogs_Insert", "rMessage", ArgDirection.Out, 6);
            // 刹车片 is found among the rows put under xt_nametree; the empty warehouse and vendor
            // each give a log entry, warehouse first.
            StandInDb.PutRows("xt_nametree", Table("ID,NAME", new object[] { "1", "刹车片" }));
            DataTable rows = Table("编码,名称,默认仓库,供应商", new object[] { "P001", "刹车片", "", "" });
            DataTable errors = null;

            string result = new BLLProductInfoImport().ImportExcelToDataBase(rows, ref errors, 1);

            Assert.Equal("0", result);
            Assert.Equal(new[] { "P001由于仓库为空无法导入。", "P001由于供应商为空无法导入。" },
                StandInDb.Journal.Where(e => e.CommandText == "up_importlogs_Insert").Select(e => (string)e["p5"]).ToArray());
            // Each log call sends tenant, chain, code, name, message and "1", all as text.
            Assert.Equal(new object[] { "2", "3", "P001", "刹车片", "P001由于仓库为空无法导入。", "1" }, StandInDb.Journal.First(e => e.CommandText == "up_importlogs_Insert").Values.Select(v => v.Value).ToArray());
        }

        // An .xls in memory: Sheet1 with the titles and the rows; Sheet2, when given, with rows (title, field, type) below a header.
        private static Stream Workbook(string[] titles, object[][] rows, object[][] fields = null)
        {
            // Titles take row 0 and data starts at row 1, so a data row's sheet index equals the
            // RowIndex staged for it.
            var workbook = new HSSFWorkbook();
            ISheet sheet1 = workbook.CreateSheet("Sheet1");
            Fill(sheet1.CreateRow(0), titles);
            for (int i = 0; i < rows.Length; i++) Fill(sheet1.CreateRow(i + 1), rows[i]);
            if (fields != null)
            {
                ISheet sheet2 = workbook.CreateSheet("Sheet2");
                Fill(sheet2.CreateRow(0), new object[] { "列名", "字段", "类型" });
                for (int i = 0; i < fields.Length; i++) Fill(sheet2.CreateRow(i + 1), fields[i]);
            }
            var stream = new MemoryStream();
            workbook.Write(stream);
            // Writing leaves the stream at its end; copying the bytes into a new stream hands the
            // importer one that reads from position 0.
            return new MemoryStream(stream.ToArray());
        }

        private static void Fill(IRow row, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                ICell cell = row.CreateCell(i);
                // Doubles and dates become typed cells; any other value is cast to string, so
                // other values must be strings.
                if (values[i] is double) cell.SetCellValue((double)values[i]);
                else if (values[i] is DateTime) cell.SetCellValue((DateTime)values[i]);
                else cell.SetCellValue((string)values[i]);
            }
        }

        // The importer runs on its own thread: waits for it to finish, then gives the staged inserts inside begin ... end;.
        private static string Staged(AbsImporter importer)
        {
            // Either the procedure call or the exerr=1 failure update means the importer is done.
            WaitFor(e => e.CommandText == "up_imp_product" || e.CommandText.Contains("exerr=1"));
            string block = StandInDb.Journal.Single(e => e.CommandText.TrimStart().StartsWith("begin")).CommandText.Trim();
            // Cuts begin off the front and end; off the back of the trimmed block, so the text
            // must end exactly in end;.
            return block.Substring("begin".Length, block.Length - "begin".Length - "end;".Length).Trim();
        }

        private static void WaitFor(Func<JournalEntry, bool> done)
        {
            // Polls every 20 ms for up to 30 seconds; on timeout it returns quietly and the
            // caller's assertions report the failure.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!StandInDb.Journal.Any(done) && DateTime.Now < deadline) Thread.Sleep(20);
        }


    }
}
