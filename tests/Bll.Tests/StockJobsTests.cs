using System.Collections.Generic;
using System.Data;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Stock;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    public class StockJobsTests : TradeJobsTestBase
    {
        /// <summary>
        /// Saves one move of two units of product 1001 from warehouse 1 to warehouse 4. It returns
        /// whatever AddMasterAndDetialInfo answers, so the tests can compare that result string
        /// directly.
        /// </summary>
        private static string SaveMove()
        {
            var move = new STK_MOVEEntity { RENTID = "2", CHAINID = "3", OUTWHID = "1", INWHID = "4", CREATER = "5" };
            var line = new STK_MOVEDETAILEntity { PRODID = "1001", QTY = 2, RENTID = "2", CHAINID = "3", OUTWHID = "1", INWHID = "4", INSTKID = "A01" };
            return new BLLMove().AddMasterAndDetialInfo(move, line);
        }

        // The app's move: the header's rMessage is read as the new move's bare id (41); its state comes from stk_move.
        private static void DeclareMove()
        {
            // The last argument is the parameter count declared for the procedure. The queued
            // message "41" is the id that the line insert, the audit and the delete are all
            // expected to carry.
            Declare("up_Move_Insert", "rMessage", ArgDirection.Out, 18);
            StandInDb.PutMessage("up_Move_Insert", "41");
            Declare("up_MoveDetail_Insert", "rMessage", ArgDirection.Out, 11);
            Declare("up_move_delete", "rMessage", ArgDirection.Out, 4);
            // app_Check is declared with named parameters so the test can read the audit arguments
            // by name rather than by position.
            StandInDb.DeclareProcedure("app_Check", ("aMessage", ArgDirection.Out), ("aRentid", ArgDirection.In), ("aChainid", ArgDirection.In),
                ("aBilltypeid", ArgDirection.In), ("aState", ArgDirection.In), ("aAuditId", ArgDirection.In), ("aBillCode", ArgDirection.In),
                ("aBillid", ArgDirection.In), ("aAuditname", ArgDirection.In));
            Declare("up_User_GetName", "rs_out", ArgDirection.RefCursor, 1);
            StandInDb.PutRows("up_User_GetName", Table("USERNAME", "张三"));
            StandInDb.PutRows("v_report_fullbilldetail", Table("CNT", 0));
            // The DOCNO queued here is the bill code the audit must send, and STATE "0" is the
            // move's state before the audit.
            StandInDb.PutRows("stk_move", Table("DOCNO,STATE", "YD0041", "0"));
        }

        [Fact]
        public void Move_FromTheAppIsPricedFromStockSavedAndAudited()
        {
            DeclareMove();
            // With a balance price of 12.5 and a quantity of 2, the header total p7 must be 2 ×
            // 12.5 = 25.
            StandInDb.PutRows("stk_balance", Table("FPRICE", "12.5"));

            Assert.Equal("1:2", SaveMove());

            JournalEntry header = Call("up_Move_Insert");
            Assert.Equal(new object[] { "2", "3", "1", "4", 25m, 1 }, new[] { header["p1"], header["p2"], header["p3"], header["p4"], header["p7"], header["p17"] });
            JournalEntry line = Call("up_MoveDetail_Insert");
            Assert.Equal(new object[] { "1001", 41, 2m, 12.5m }, new[] { line["p1"], line["p2"], line["p3"], line["p4"] });
            JournalEntry audit = Call("app_Check");
            // The audit takes its bill code from stk_move, its bill id from the header message,
            // and its auditor name from up_User_GetName.
            Assert.Equal(new object[] { "SM", 1, "YD0041", 41, "张三" }, new[] { audit["aBilltypeid"], audit["aState"], audit["aBillCode"], audit["aBillid"], audit["aAuditname"] });
            // A successful audit must leave the saved move in place.
            Assert.DoesNotContain("up_move_delete", Commands());
        }

        [Fact]
        public void Move_WithoutAStockBalanceIsPricedAtOne()
        {
            DeclareMove();

            // No stk_balance row is queued, so the line falls back to a price of 1 and the header
            // total becomes 2 × 1 = 2.
            Assert.Equal("1:2", SaveMove());

            Assert.Equal(2m, Call("up_Move_Insert")["p7"]);
            Assert.Equal(1m, Call("up_MoveDetail_Insert")["p4"]);
        }

        [Fact]
        public void Move_AtAStockPriceBelowOneKeepsThatPrice()
        {
            DeclareMove();
            StandInDb.PutRows("stk_balance", Table("FPRICE", "0.5"));

            Assert.Equal("1:2", SaveMove());

            // A stock price of 0.5 is kept instead of being raised to the fallback of 1, so the
            // total is 2 × 0.5 = 1.
            Assert.Equal(1m, Call("up_Move_Insert")["p7"]);
            Assert.Equal(0.5m, Call("up_MoveDetail_Insert")["p4"]);
        }

        [Fact]
        public void Move_ThatFailsItsAuditIsDeletedAgain()
        {
            DeclareMove();
            StandInDb.PutRows("stk_balance", Table("FPRICE", "12.5"));
            // A message starting with "0:" makes the audit fail, and SaveMove passes the message
            // back unchanged.
            StandInDb.PutMessage("app_Check", "0:库存不足");

            Assert.Equal("0:库存不足", SaveMove());

            JournalEntry delete = Call("up_move_delete");
            // The delete is sent the new id 41, rent 2, chain 3 and creator 5, which undoes the
            // header saved earlier in the same call.
            Assert.Equal(new object[] { 41, "2", "3", "5" }, new[] { delete["p1"], delete["p2"], delete["p3"], delete["p4"] });
        }

        [Fact]
        public void ShelfList_OfAListedProductIsTheBalanceShelfPlusTheScannedOne()
        {
            StandInDb.PutRows("stk_otherinoutstkid", Table("STKID", "A01"));
            StandInDb.PutRows("stk_balance", Table("STKID", "A01"));
            var bll = new BLLOtherInOut();

            // The product already lists A01, so scanning C03 appends it, giving "A01,C03", and the
            // list is written back with an update.
            Assert.Equal("1:A01,C03", bll.OtherInOutStkidManage("6901", "1", "C03", "2", "3"));
            Assert.StartsWith("update stk_otherinoutstkid t set t.stkid='A01,C03'", Commands().Last());

            // The queued row still lists A01, so scanning A01 again adds nothing, and the next
            // assertion confirms no second update is issued.
            Assert.Equal("1:A01", bll.OtherInOutStkidManage("6901", "1", "A01", "2", "3"));
            Assert.Single(Commands(), c => c.StartsWith("update"));
        }

        [Fact]
        public void ShelfList_OfANewProductStartsFromTheBalanceShelf()
        {
            StandInDb.PutRows("stk_balance", Table("STKID", "A01"));

            // With no stk_otherinoutstkid row, the list starts from the balance shelf A01, C03 is
            // appended, and an insert is issued instead of an update.
            Assert.Equal("1:A01,C03", new BLLOtherInOut().OtherInOutStkidManage("6901", "1", "C03", "2", "3"));

            string insert = Commands().Last();
            Assert.StartsWith("insert into stk_otherinoutstkid", insert);
            // The insert looks up the product by barcode within rent 2 and chain 3, and stores the
            // joined shelf list as its last value.
            Assert.EndsWith("p.barcode = '6901' and rentid=2 and chainid=3 and rownum=1),1,2,3,'A01,C03')", insert);
        }

        private static void DeclareStockTakeImport()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_Check_Insert", "rMessage", ArgDirection.Out, 8);
            Declare("up_checkdetail_insert", "rMessage", ArgDirection.Out, 14);
            // These rows resolve every sheet row to product 1001 in store 4 and give it a stock
            // balance.
            StandInDb.PutRows("bas_product", Table("ID", "1001"));
            StandInDb.PutRows("v_getstoreinfo", Table("ID", "4"));
            StandInDb.PutRows("stk_balance", Table("PRODID", "1001"));
        }

        [Fact]
        public void StockTakeImport_SavesTheAdjustmentAndItsLinesInOneTransaction()
        {
            DeclareStockTakeImport();
            DataTable sheet = Table("零件编码,仓库,仓位,账面数,实盘数,帐面单价,实盘单价",
                "P001", "总仓", "A01", "3", "5", "10", "10",
                "P002", "总仓", "A02", "1", "0", "8", "8");

            // FTYPE 1 and EMPID 7 reach the header as p3 = 1 and p6 = "7", and the store id 4 from
            // v_getstoreinfo reaches it as p4.
            Assert.Equal("1", new BLLCheckListImport().ImportExcelToDataBase(sheet, new STK_CHECKEntity { FTYPE = 1, EMPID = "7" }));

            JournalEntry header = Call("up_Check_Insert");
            Assert.Equal(new object[] { "2", "3", 1m, "4", "7" }, new[] { header["p1"], header["p2"], header["p3"], header["p4"], header["p6"] });
            JournalEntry[] lines = StandInDb.Journal.Where(e => e.CommandText == "up_checkdetail_insert").ToArray();
            Assert.Equal(new object[] { 2, 2 }, lines.Select(l => l["p1"]));
            // The first line carries product 1001, store 4, shelf A01, book quantity 3, counted
            // quantity 5, both unit prices of 10, and "qty" in p12.
            Assert.Equal(new object[] { 1001m, "4", "A01", 3m, 5m, 10m, 10m, "qty" }, new[] { 4, 5, 6, 7, 8, 9, 10, 12 }.Select(i => lines[0]["p" + i]));
            // A counted quantity of 0 is still sent as a line, with the value 0 rather than being
            // skipped.
            Assert.Equal(new object[] { "A02", 0m }, new[] { lines[1]["p6"], lines[1]["p8"] });
        }

        [Fact]
        public void StockTakeImport_ABadRowRollsBackTheWholeAdjustment()
        {
            DeclareStockTakeImport();
            DataTable sheet = Table("零件编码,仓库,仓位,账面数,实盘数,帐面单价,实盘单价",
                "P001", "总仓", "A01", "3", "5", "10", "10",
                "P002", "总仓", "A02", "1", "五", "8", "8");
            var bll = new BLLCheckListImport();

            Assert.Equal("0", bll.ImportExcelToDataBase(sheet, new STK_CHECKEntity { FTYPE = 1, EMPID = "7" }));

            // The error row names the part code that failed.
            Assert.Equal("P002由于：实盘数字非法！导入不成功！", Assert.Single(bll.DataError.Rows.Cast<DataRow>())[0]);
            // Not even the valid P001 row leaves an up_check command in the journal.
            Assert.DoesNotContain(Commands(), c => c.StartsWith("up_check", System.StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void PdaLogin_RegistersThePushTagOnce()
        {
            var bll = new BLLOnlineStore();
            StandInDb.PutRows("stk_clientlogininfo", Table("CNT", 0));

            // The tag joins the user id, rent id and chain id with the minus sign removed: "U07",
            // "2" and "-3" give "U0723". The chain id is still stored as "-3".
            Assert.Equal("U0723", bll.ClientLoginInfoUpdate("U07", "2", "-3"));
            JournalEntry insert = StandInDb.Journal.Last();
            Assert.Equal(new object[] { "U0723", "U07", "2", "-3" }, new[] { insert["tag"], insert["userid"], insert["rentid"], insert["chainid"] });

            StandInDb.PutRows("stk_clientlogininfo", Table("CNT", 1));
            // Once the login count is 1, the call returns an empty string and no second insert is
            // issued.
            Assert.Equal("", bll.ClientLoginInfoUpdate("U07", "2", "3"));
            Assert.Single(Commands(), c => c.StartsWith("insert"));
        }

        [Fact]
        public void PdaPush_TagsOfTheTenantAreSentAsAliasJson()
        {
            Declare("up_userparams_GetInFoById", "rs_out", ArgDirection.RefCursor, 3);
            StandInDb.PutRows("up_userparams_GetInFoById", Table("VALUE,ID", "0", "IsCheckDynamicEtc", "0", "IsReadUserStore"));
            StandInDb.PutRows("stk_clientlogininfo", Table("TAG", "U0723", "U0823"));
            var bll = new BLLOnlineStore();

            // Every queued tag is listed in the alias array, and the query filters on rent id 2
            // alone.
            Assert.Equal("{\"alias\":[\"U0723\",\"U0823\"]}", bll.GetClientLoginTag("CK0001"));
            Assert.EndsWith("where  sl_.rentid=2", Commands().Last());

            StandInDb.PutRows("stk_clientlogininfo", Table("TAG"));
            // When no tags are returned, the result is an empty string rather than an empty alias
            // array.
            Assert.Equal("", bll.GetClientLoginTag("CK0001"));
        }

        [Fact]
        public void Shelf_CodeIsShelfLayerAndPlaceInTwoDigits()
        {
            Declare("up_ShelfInfoAndStoreInfo", "v_Amessage", ArgDirection.Out, 9);

            // "A01|1" is split into the code A01 and the number 1.
            Assert.Equal("1:1", new BLLShelfManage().EditShelfInfoById("1", "2", "10", "A01|1", "4"));

            JournalEntry call = Call("up_ShelfInfoAndStoreInfo");
            // Shelf 1, layer 2 and place 10 are padded to two digits as "01-02-10", while p7 to p9
            // keep the raw strings.
            Assert.Equal(new object[] { "A01", 1, 4, 2, 3, "01-02-10", "1", "2", "10" }, Enumerable.Range(1, 9).Select(i => call["p" + i]));
        }

        [Fact]
        public void StockSyncCustomers_WhereAndPageComeFromTheConditions()
        {
            StandInDb.PutRows("stk_customerstocksync", Table("CUSTOMERID,CUSTOMERNAME", "101", "华通汽修"));
            // The empty chainid is left out of the where clause, and the quote in O'Neil is
            // doubled to '' in the SQL.
            var conditions = new Dictionary<string, object> { { "pageindex", 2 }, { "pagesize", 10 }, { "RentId", 2 }, { "chainid", "" }, { "customername", "O'Neil" } };
            int count = 0;

            DataTable page = new BLLStockSyncCustomer().SearchCustomerStockSync(conditions, ref count);

            Assert.Equal(1, count);
            Assert.Equal("华通汽修", page.Rows[0]["CUSTOMERNAME"]);
            string sql = Commands().Last();
            Assert.Contains("this_  where rentid=2 and customername like '%O''Neil%'  order by this_.createdate desc", sql);
            // Page index 2 with page size 10 selects row indexes 11 to 20.
            Assert.EndsWith("rowindex>=11 and rowindex<=20", sql);
        }
    }
}
