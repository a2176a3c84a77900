using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Sale;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Small helpers of the sales, purchase, stock and account job tests.</summary>
    public abstract class TradeJobsTestBase : BllTestBase
    {
        // Each test starts with an empty cache (imports cache their errors, user parameters are cached). On Mono the cache
        // is first touched here, inside the signed-in request, as a page would.
        protected TradeJobsTestBase()
        {
            Zenberex.VCS_SAAS.Common.CacheHelper.CacheManage();
        }

        /// <summary>A table with the comma-separated columns, filled row by row from the values.</summary>
        protected static DataTable Table(string columns, params object[] values)
        {
            var table = new DataTable();
            foreach (string column in columns.Split(',')) table.Columns.Add(column);
            // Values are row-major and consumed one column-count chunk at a time, so
            // Table("QTY,PRODID", 2, 11, 6, 12) makes the rows (2, 11) and (6, 12). Columns are
            // added without a type, so DataTable stores every value as a string.
            for (int i = 0; i < values.Length; i += table.Columns.Count) table.Rows.Add(values.Skip(i).Take(table.Columns.Count).ToArray());
            return table;
        }

        /// <summary>The committed commands' texts, oldest first.</summary>
        protected static string[] Commands()
        {
            // The texts are trimmed so tests can compare against bare procedure names or the start
            // of the SQL text.
            return StandInDb.Journal.Select(e => e.CommandText.Trim()).ToArray();
        }
    }

    public class SalesJobsTests : TradeJobsTestBase
    {
        private static bool SaveEpcOrder(SAL_ORDEREntity master, out string message)
        {
            message = "";
            var line = new SAL_ORDERDETAILEntity { PRODID = 1001, PRODCODE = "P001", WHID = "1", QTY = 4, PRICE = 95 };
            return new BLLSaleOrder().InsertEPCProduct4Order(master, line, ref message);
        }

        private static void DeclareEpcOrder()
        {
            Declare("up_SalOrder_Insert_D", "rMessage", ArgDirection.Out, 36);
            Declare("up_salorderdetailepc_insert", "v_mid", ArgDirection.InOut, 24);
        }

        [Fact]
        public void SalesOrder_HeaderAndLineAreCommittedTogether()
        {
            DeclareEpcOrder();
            var master = new SAL_ORDEREntity { CUSTOMERID = 101, EMPID = "7", REMARKS = "急单" };

            Assert.True(SaveEpcOrder(master, out _));

            // The header id produced by the save (1) is written back onto master.ID, and the same
            // value reaches the line as v_mid; the header is journalled before the line.
            Assert.Equal(1m, master.ID);
            Assert.Equal(new[] { "up_SalOrder_Insert_D", "up_salorderdetailepc_insert" }, Commands());
            JournalEntry header = Call("up_SalOrder_Insert_D");
            // Numeric entity fields arrive as decimals (101m, 1001m, 4m, 95m) while strings pass
            // unchanged. Header p23 and line p15 carry the "5" seen as user id elsewhere.
            Assert.Equal(new object[] { "2", "3", 101m, "7" }, new[] { header["p1"], header["p2"], header["p3"], header["p4"] });
            Assert.Equal("急单", header["p14"]);
            Assert.Equal("5", header["p23"]);
            JournalEntry line = Call("up_salorderdetailepc_insert");
            Assert.Equal(1m, line["v_mid"]);
            Assert.Equal(new object[] { 1001m, "P001", 4m, 95m, "5" }, new[] { line["p3"], line["p4"], line["p11"], line["p13"], line["p15"] });
        }

        [Fact]
        public void SalesOrder_AFailingHeaderOrLineRollsEverythingBack()
        {
            DeclareEpcOrder();
            StandInDb.PutMessage("up_SalOrder_Insert_D", "0:客户已停用");
            Assert.False(SaveEpcOrder(new SAL_ORDEREntity { CUSTOMERID = 101 }, out string message));
            Assert.Equal("0:客户已停用", message);
            // A header message starting with "0:" is handed back through message, and nothing is
            // journalled.
            Assert.Empty(StandInDb.Journal);

            // Reset clears declarations along with the seeded data.
            StandInDb.Reset();
            Declare("up_SalOrder_Insert_D", "rMessage", ArgDirection.Out, 36); // the line's procedure fails (undeclared)
            Assert.False(SaveEpcOrder(new SAL_ORDEREntity { CUSTOMERID = 101 }, out message));
            Assert.StartsWith("0:", message);
            // The header had already run, yet nothing is journalled, because header and line
            // commit or roll back together.
            Assert.Empty(StandInDb.Journal);
        }

        [Fact]
        public void QuoteAudit_OrderInStockIsAuditedAndLowersVirtualStock()
        {
            StandInDb.PutRows("sal_quotedetail", Table("QTY,PRODID", 2, 11));
            StandInDb.PutRows("bas_balance", Table("STOCK,NAME", 5, "刹车片"));

            // The doc number loses its first four characters, so N001SO0007 is queried as SO0007.
            // For this number the quote lines are read first, then the stock for product 11 (5 on
            // hand against 2 ordered), and only then does a single block set the state and lower
            // the virtual stock.
            Assert.Equal("Y", new BLLSaleQuote().SalQuoteCheck(7, "N001SO0007"));

            Assert.Equal("SO0007", StandInDb.Journal[0]["docno"]);
            Assert.Equal(11, StandInDb.Journal[1]["productid"]);
            JournalEntry block = StandInDb.Journal.Last();
            Assert.Contains("s.operatestae=5,s.STATE=1 where s.id=7", block.CommandText);
            Assert.Contains("b.virtualstock=b.virtualstock-(", block.CommandText);
            Assert.Equal(new object[] { "5", "SO0007", "2", "3" }, new[] { block["updateby"], block["docno"], block["rentid"], block["chainid"] });
        }

        [Fact]
        public void QuoteAudit_QuoteSkipsTheStockCheck()
        {
            // For this number no stock is read, and the journal holds just the update block.
            Assert.Equal("Y", new BLLSaleQuote().SalQuoteCheck(7, "B001BJ0007"));

            JournalEntry block = Assert.Single(StandInDb.Journal);
            Assert.Contains("where s.id=7", block.CommandText);
            Assert.DoesNotContain("bas_balance", block.CommandText);
        }

        [Fact]
        public void QuoteAudit_FailsOnShortOrMissingStockOrNoLinesWithoutUpdating()
        {
            var bll = new BLLSaleQuote();
            // With no quote lines seeded, the audit stops at the no-lines message.
            Assert.Equal("没有订单明细！", bll.SalQuoteCheck(7, "N001SO0007"));

            StandInDb.PutRows("sal_quotedetail", Table("QTY,PRODID", 2, 11));
            // With lines but no balance row, the short-stock message carries an empty part name.
            Assert.Equal("配件:库存不足，审核失败！", bll.SalQuoteCheck(7, "N001SO0007"));

            StandInDb.PutRows("sal_quotedetail", Table("QTY,PRODID", 2, 11, 6, 12));
            StandInDb.PutRows("bas_balance", Table("STOCK,NAME", 5, "刹车片"));
            // The seeded balance row answers every product with stock 5, so line one (2) passes
            // and line two (6) fails, naming the part from that row.
            Assert.Equal("配件:刹车片库存不足，审核失败！", bll.SalQuoteCheck(7, "N001SO0007"));

            // All three failures ran only selects, and no update reached the journal.
            Assert.All(StandInDb.Journal, e => Assert.StartsWith("select", e.CommandText));
        }

        [Fact]
        public void QuoteInvalidation_TakesBackTheDistributedGoods()
        {
            Declare("up_salQuote_Lose", "rMessage", ArgDirection.Out, 5);
            Declare("UP_ReverseOnlineOrder", "rMessage", ArgDirection.Out, 4);
            StandInDb.PutRows("sal_quotedetail", Table("QTY,PRODID,RENTID", 3, 11, 2));

            Assert.Equal("1:1", new BLLSaleQuote().SalQuoteLose(7, "客户取消"));
            JournalEntry back = Call("UP_ReverseOnlineOrder");
            // After up_salQuote_Lose succeeds, the reversal gets 5, 2, 3 and the quote id 7.
            Assert.Equal(new object[] { 5, 2, 3, 7 }, new[] { back["p1"], back["p2"], back["p3"], back["p4"] });

            StandInDb.Reset();
            Declare("up_salQuote_Lose", "rMessage", ArgDirection.Out, 5);
            StandInDb.PutMessage("up_salQuote_Lose", "0:已出库");
            Assert.Equal("0:已出库", new BLLSaleQuote().SalQuoteLose(7, "客户取消"));
            // A "0:" message from up_salQuote_Lose is returned as is, and the reversal is never
            // called.
            Assert.Single(StandInDb.Journal);
        }

        [Fact]
        public void QuoteFromPurchaseOrder_HeaderLinesThenDistribution()
        {
            StandInDb.PutRows("dual", Table("NEXTVAL", 88));
            Declare("up_SalQuote_Insert_D", "rMessage", ArgDirection.Out, 30);
            Declare("up_salQuoteDetail_insbypur", "rMessage", ArgDirection.Out, 15);
            Declare("up_salQuote_scan", "rMessage", ArgDirection.Out, 5);
            DataTable lines = Table("prodcode,prodname,PRICE,qty,fitcar,prodArea,drowingno,enginename,brandname,spec,remarks",
                "P001", "刹车片", "95", "2", "朗逸", "德国", "D1", "EA211", "博世", "套", "");
            var bll = new BLLSaleQuote();

            Assert.Equal("1:2" + "1:3", bll.insbypur(new SAL_ORDEREntity { CUSTOMERID = 101 }, lines, "PO0001"));
            // The sequence value 88 read from dual is the new quote's id. It goes to header p24,
            // to each line's p3 beside the purchase number, product code and quantity, and to scan
            // p4; the result is two messages joined with no separator.
            Assert.Equal("88", Call("up_SalQuote_Insert_D")["p24"]);
            JournalEntry line = Call("up_salQuoteDetail_insbypur");
            Assert.Equal(new object[] { "88", "PO0001", "P001", "2" }, new[] { line["p3"], line["p4"], line["p5"], line["p8"] });
            Assert.Equal("88", Call("up_salQuote_scan")["p4"]);

            StandInDb.PutMessage("up_SalQuote_Insert_D", "0:客户不存在");
            Assert.Equal("0:客户不存在", bll.insbypur(new SAL_ORDEREntity { CUSTOMERID = 101 }, lines, "PO0001"));
            // When the header fails, its message is returned and no line is added, so the line
            // procedure stays journalled once, from the first run.
            Assert.Single(StandInDb.Journal, e => e.CommandText == "up_salQuoteDetail_insbypur");
        }

        [Fact]
        public void CustomerOpeningBalance_IsOpenOnlyWithExactlyOneRow()
        {
            var bll = new BLLSale_Settlement();
            // An id such as "12 or 1=1" is refused without any query.
            Assert.False(bll.customerBalanceIsOpen("12 or 1=1"));
            Assert.Empty(StandInDb.Journal);

            StandInDb.PutRows("acc_customerbalance", Table("CNT", 1));
            Assert.True(bll.customerBalanceIsOpen("12"));
            // Otherwise the id is appended to the SQL as the last condition, and the balance
            // counts as open only when CNT is exactly 1; a count of 2 gives false.
            Assert.EndsWith("ac.customerid=12", StandInDb.Journal[0].CommandText);

            StandInDb.PutRows("acc_customerbalance", Table("CNT", 2));
            Assert.False(bll.customerBalanceIsOpen("12"));
        }

        [Fact]
        public void EpcSearch_MapsConditionKeysToProcedureSlots()
        {
            StandInDb.DeclareProcedure("up_searchproduct_epc", ("rs_out", ArgDirection.RefCursor), ("rs_count", ArgDirection.RefCursor),
                ("p2", ArgDirection.In), ("p3", ArgDirection.In), ("p4", ArgDirection.In), ("p5", ArgDirection.In), ("p6", ArgDirection.In), ("p7", ArgDirection.In));
            StandInDb.PutRows("up_searchproduct_epc", Table("CODE", "P001"), Table("CNT", 1));
            var conditions = new Dictionary<string, object> { { "PlatformCode", "EPC-P001" }, { "CUSTOMERID", 101 }, { "brand", "博世" } };

            DataSet found = new BLLSaleOrder().SearchProductsByEPC(conditions);

            Assert.Equal("P001", found.Tables[0].Rows[0]["CODE"]);
            JournalEntry call = Call("up_searchproduct_epc");
            // PlatformCode fills p2 and CUSTOMERID fills p4. p3 goes as DBNull, since the brand
            // key fills none of the checked slots, and p5 to p7 carry "5", "2" and "3".
            Assert.Equal(new object[] { "EPC-P001", DBNull.Value, 101, "5", "2", "3" }, new[] { call["p2"], call["p3"], call["p4"], call["p5"], call["p6"], call["p7"] });

            StandInDb.Reset();
            // After Reset the procedure is undeclared, and the search answers null instead of
            // throwing.
            Assert.Null(new BLLSaleOrder().SearchProductsByEPC(conditions));
        }

        [Fact]
        public void HistoryImport_InsertsValidRowsAndRecordsTheOthers()
        {
            Declare("up_EXCELIMPORTMESSAGE_Update", "rMessage", ArgDirection.Out, 6);
            Declare("up_hissellhis_Insert", "rMessage", ArgDirection.Out, 20);
            DataTable sheet = Table("单号,客户名称,客户编码,单据日期,零件编码,零件名称,数量,单价,金额",
                "XS001", "华通汽修", "C001", "2024-03-05", "P001", "刹车片", "2", "95", "190",
                "XS002", "华通汽修", "C001", "", "P002", "机油", "1", "50", "50",
                "", "", "", "", "", "", "", "", "",
                "XS003", "", "C001", "2024-03-05", "P003", "滤芯", "1", "20", "20",
                "XS004", "华通汽修", "C001", "2024-03-05", "P004", "雨刮", "0", "30", "0",
                "XS005", "华通汽修", "C001", "2024-13-45", "P005", "灯泡", "1", "10", "10",
                "XS006", "华通汽修", "C001", "2024-03-05", "P006", "火花塞", "", "25", "0");
            var bll = new BLLHisImport();

            // Of the seven rows, one is inserted, the all-blank row is skipped without a remark,
            // and each of the other five adds a remark to DataError, in sheet order.
            Assert.Equal("0", bll.ImportHis(sheet, 1, 1));

            JournalEntry row = Call("up_hissellhis_Insert");
            Assert.Equal(new object[] { 2, 3, "XS001", "华通汽修", "C001", "2024-03-05", "P001", "刹车片" },
                Enumerable.Range(1, 8).Select(i => row["p" + i]).ToArray());
            Assert.Equal(new object[] { 2m, 95m, 190m, 1 }, new[] { row["p17"], row["p18"], row["p19"], row["p20"] });
            string[] remarks = bll.DataError.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
            Assert.Equal(5, remarks.Length);
            Assert.Contains("XS002零件编码：P002由于单据日期为空", remarks[0]);
            Assert.Contains("客户名称为空", remarks[1]);
            // A quantity of "0" gets the same quantity-empty remark as the blank quantity of
            // XS006.
            Assert.Contains("XS004零件编码：P004由于数量为空", remarks[2]);
            // A date that doesn't parse, such as one with month 13, gets the format remark rather
            // than the empty-date one.
            Assert.Contains("XS005零件编码：P005由于单据日期格式不正确", remarks[3]);
            Assert.Contains("XS006零件编码：P006由于数量为空", remarks[4]);
        }

        [Fact]
        public void OnlineOrderImport_FirstGoodRowCreatesTheOrderLaterRowsAddLines()
        {
            Declare("up_salOnlineQuote_Insert_d", "rMessage", ArgDirection.Out, 13);
            Declare("up_salOnlinequotedetail_insert", "rMessage", ArgDirection.Out, 17);
            StandInDb.PutRows("bas_customer", Table("ID,PRICELEVELID", 101, 2));
            StandInDb.PutRows("v_report_balance", Table("FQTY,PRODID,WHID,WHOLESALEPRICE,CUSTOMERPRICE,ADDRESSNAME,FITCARNAME,VENDORID",
                3, 1001, "1", 80, 70, "德国", "朗逸", "9"));
            var bll = new BLLSaleQuoteImport();

            // Every product lookup returns the one seeded balance row, with 3 on hand. P001 × 5 is
            // rejected, P001 × 2 creates the order header, and P002 × 1 becomes a line using that
            // row's product 1001.
            Assert.Equal("0", bll.ImportSaleQuote(Table("编码,数量", "P001", "5", "P001", "2", "P002", "1"), "101", "2", "3"));

            Assert.Equal("P001由于：库存不足,导入不成功！", Assert.Single(bll.DataError.Rows.Cast<DataRow>())[0]);
            // The error table is also stored in the request cache under "3_ImportSaleQuoteImport".
            Assert.Same(bll.DataError, HttpContext.Current.Cache["3_ImportSaleQuoteImport"]);
            JournalEntry header = Call("up_salOnlineQuote_Insert_d");
            // The header's price is the balance row's WHOLESALEPRICE of 80, not its CUSTOMERPRICE
            // of 70, and p8 is the quantity 2.
            Assert.Equal(new object[] { "2", "3", 101m, 1001m, 80m, 2m }, new[] { header["p1"], header["p2"], header["p3"], header["p4"], header["p6"], header["p8"] });
            JournalEntry line = Call("up_salOnlinequotedetail_insert");
            Assert.Equal(new object[] { 1m, 1001m, 80m, 1m }, new[] { line["p4"], line["p6"], line["p8"], line["p10"] });
        }
    }
}
