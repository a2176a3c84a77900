using System.Data;
using System.Linq;
using OracleStandIn;
using WebJobs;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Report;
using Zenberex.VCS_SAAS.BLL.STIR;

namespace Bll.Tests
{
    /// <summary>Reports, with the day summary over all chains and amounts in Chinese capitals.</summary>
    public class ReportJobsTests : BllTestBase
    {
        [Fact]
        public void Report_job_lists_the_stock_balance_report_and_corrects_a_quantity()
        {
            // Two balance rows are put here, and the expected pageCount of "2" equals that row
            // count.
            StandInDb.PutRows("v_report_balance", TypedTable("PRODCODE,FQTY", new object[] { "A100", 5m }, new object[] { "B200", 0m }));
            // UpdateQty reads the operator's name through this procedure; the name it returns
            // lands in the vcreatername slot of the update call.
            StandInDb.DeclareProcedure("up_User_GetName", ("rs", ArgDirection.RefCursor), ("vuserid", ArgDirection.In));
            StandInDb.PutRows("up_User_GetName", TypedTable("username", new object[] { "王五" }));
            StandInDb.DeclareProcedure("up_Balance_updateqty", new[] { ("rMessage", ArgDirection.Out) }
                .Concat("vprodid,vwhid,vvendorid,vqty,vrentid,vchainid,vcreater,vcreatername,price,v_stkid".Split(',').Select(n => (n, ArgDirection.In))).ToArray());
            var report = new BLLRepStkBalance();
            string pageCount = null;

            // The filter is a raw SQL fragment appended to the where clause, so its leading space
            // matters.
            DataTable rows = report.GetBalanceListInFo(ref pageCount, 1, " and whid=4", "PRODCODE", "asc");
            string result = report.UpdateQty("100", "4", "9", 6, 12.5, "A-01-02");

            Assert.Equal("2", pageCount);
            Assert.Equal(new[] { "A100", "B200" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["PRODCODE"]));
            Assert.Equal("1:1", result);
            // The quantity 6 and price 12.5 arrive as doubles, while the rent, chain and creator
            // values "2", "3" and "5" are strings that no argument of UpdateQty supplies.
            Assert.Equal(new object[] { "100", "4", "9", 6d, "2", "3", "5", "王五", 12.5d, "A-01-02" }, Call("up_Balance_updateqty").Values.Select(v => v.Value));
        }

        [Fact]
        public void SearchDaySumInfo_without_a_chain_joins_every_chains_rows_and_sums_their_totals()
        {
            // The chain lookup returns two chains, 7 and 8, which SearchDaySumInfo walks when no
            // chain is given.
            StandInDb.DeclareProcedure("up_Chain_GetInFoByUser", ("rs", ArgDirection.RefCursor), ("v1", ArgDirection.In), ("v2", ArgDirection.In), ("v3", ArgDirection.In), ("v4", ArgDirection.In));
            StandInDb.PutRows("up_Chain_GetInFoByUser", TypedTable("id,name", new object[] { 7, "一店" }, new object[] { 8, "二店" }));
            // Enumerable.Range(3, 7) yields v3 through v9, seven inputs between the three cursors
            // and the trailing out message.
            StandInDb.DeclareProcedure("up_day_sum", new[] { ("rs", ArgDirection.RefCursor), ("rs_count", ArgDirection.RefCursor), ("rs_sum", ArgDirection.RefCursor) }
                .Concat(Enumerable.Range(3, 7).Select(i => ("v" + i, ArgDirection.In))).Concat(new[] { ("rMessage", ArgDirection.Out) }).ToArray());
            string[] totals = { "inCounts", "inDetails", "inTlamt", "outCounts", "outDetails", "outTlfamt", "outMl", "outTlamt", "decAmt", "outTlamtA" };
            // Every call to up_day_sum answers with the same three cursors: two day rows, a count
            // of 2, and a totals row holding 1 to 10.
            StandInDb.PutRows("up_day_sum",
                TypedTable("DATES,OUTTLAMT", new object[] { "2024-05-01", 100m }, new object[] { "2024-05-02", 50m }),
                TypedTable("CNT", new object[] { 2 }),
                TypedTable(string.Join(",", totals), totals.Select((t, i) => (object)(decimal)(i + 1)).ToArray()));
            string pageCount = null;

            // Chain 0 asks for all chains, so the procedure runs once per chain instead of once.
            DataSet ds = new BLLRprtDaySum().SearchDaySumInfo(ref pageCount, "2024-05-01", "2024-05-31", 0, 1, 20, "");

            Assert.Equal(new object[] { 7, 8 }, StandInDb.Journal.Where(e => e.CommandText == "up_day_sum").Select(e => e.Values[1].Value));
            // The first call sends v3 = 2 and the chain 7 in v4, followed by the two dates, the
            // chain 0 from the call, the page 1 and the size 20.
            Assert.Equal(new object[] { 2, 7, "2024-05-01", "2024-05-31", 0, 1, 20 }, StandInDb.Journal.First(e => e.CommandText == "up_day_sum").Values.Select(v => v.Value));
            // The rows of chain 7 come first and those of chain 8 follow, giving four rows in
            // chain order.
            Assert.Equal(new[] { "2024-05-01", "2024-05-02", "2024-05-01", "2024-05-02" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["DATES"]));
            // Both chains report a count of 2, yet pageCount stays "2", so the counts are not
            // added.
            Assert.Equal("2", pageCount);
            // Each total is summed across chains, so the first column becomes 1 + 1 = 2 and the
            // tenth becomes 10 + 10 = 20, read from the table named "table2".
            Assert.Equal(totals.Select((t, i) => 2m * (i + 1)), totals.Select(t => (decimal)ds.Tables["table2"].Rows[0][t]));
        }

        [Fact]
        public void GetPurchaseListInFo_reads_the_vendor_view_for_vendors_else_the_purchase_view_and_asks_its_freight_sum()
        {
            StandInDb.PutRows("v_report_purchase_vendor", TypedTable("DOCNO", new object[] { "CG-V1" }));
            StandInDb.PutRows("v_report_purchase", TypedTable("DOCNO", new object[] { "CG-1" }));
            int count = 0;

            DataSet vendorRows = new BLLRepPurOrder().GetPurchaseListInFo(ref count, 1, 20, " and vendorid=9", "", "", "", "");
            Assert.DoesNotContain(StandInDb.Journal, e => e.CommandText.StartsWith("select sum(TOTALFREIGHTAMT)"));
            WebLogin.SignIn(2, 3, 5, "2");
            DataSet rows = new BLLRepPurOrder().GetPurchaseListInFo(ref count, 1, 20, " and vendorid=9", "", "", "", "");

            Assert.Equal("CG-V1", vendorRows.Tables[0].Rows[0]["DOCNO"]);
            Assert.Equal("CG-1", rows.Tables[0].Rows[0]["DOCNO"]);
            // After sign-in the freight sum runs over the same filter fragment and is grouped by
            // t.docno.
            Assert.Contains(StandInDb.Journal, e => e.CommandText.StartsWith("select sum(TOTALFREIGHTAMT)") && e.CommandText.Contains("where 1=1  and vendorid=9 group by t.docno"));
        }

        [Fact]
        public void GetPurchaseListInFo_with_totals_gives_the_page_the_count_and_the_totals_row_with_its_freight_sum()
        {
            StandInDb.PutRows("v_report_purchase", TypedTable("TOTALFREIGHTAMT,DOCNO", new object[] { 7.5m, "CG-1" }, new object[] { 2m, "CG-2" }));
            WebLogin.SignIn(2, 3, 5, "2");
            int count = 0;

            DataSet ds = new BLLRepPurOrder().GetPurchaseListInFo(ref count, 1, 1, "", "", "", "sum(TOTALFREIGHTAMT) as TOTALFREIGHTAMT", "");

            Assert.Equal(new[] { "CG-1" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["DOCNO"]));
            Assert.Equal(2, count);
            // Tables[1] carries the total row count and Tables[2] the result of the totals query.
            Assert.Equal(2, ds.Tables[1].Rows[0][0]);
            Assert.Equal(7.5m, ds.Tables[2].Rows[0]["TOTALFREIGHTAMT"]);
            Assert.Contains(StandInDb.Journal, e => e.CommandText == "select sum(TOTALFREIGHTAMT) as TOTALFREIGHTAMT from v_report_purchase where 1=1");
        }

        [Fact]
        public void GetUpper_writes_amounts_in_chinese_capitals()
        {
            // The amount splits into 2552 ten-thousands, 4253 yuan, 2 jiao and 1 fen.
            Assert.Equal("贰仟伍佰伍拾贰万肆仟贰佰伍拾叁元贰角壹分", ReportStyleStir.GetUpper(25524253.21m));
            // A run of zeros inside the number is written as a single 零.
            Assert.Equal("壹佰万零壹元整", ReportStyleStir.GetUpper(1000001m));
            // An empty ten-thousand group keeps its 万 after a 零, because the group still holds a
            // 1.
            Assert.Equal("壹亿零壹万元整", ReportStyleStir.GetUpper(100010000m));
            Assert.Equal("壹亿壹仟万元整", ReportStyleStir.GetUpper(110000000m));
            Assert.Equal("壹亿零壹拾万元整", ReportStyleStir.GetUpper(100100000m));
            // The string overload gives the same output; a missing jiao before the fen is written
            // as 零.
            Assert.Equal("壹元零伍分", ReportStyleStir.GetUpper("1.05"));
            // Below one yuan, no 元 is written.
            Assert.Equal("伍角整", ReportStyleStir.GetUpper(0.5m));
            Assert.Equal("零元整", ReportStyleStir.GetUpper(0));
            // The sign is dropped, and negative amounts read like positive ones.
            Assert.Equal("壹拾贰元伍角整", ReportStyleStir.GetUpper(-12.5m));
            // 10^13 is too large and yields 溢出 (overflow).
            Assert.Equal("溢出", ReportStyleStir.GetUpper(10000000000000m));
            // Text that does not parse as a number yields 非数字形式！ (not in numeric form).
            Assert.Equal("非数字形式！", ReportStyleStir.GetUpper("12元"));
        }

    }
}
