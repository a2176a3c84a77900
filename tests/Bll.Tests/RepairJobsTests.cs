using System.Data;
using System.Data.Common;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.MainTain;
using Zenberex.VCS_SAAS.BLL.MainTain.Report;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Repair shop and its reports.</summary>
    public class RepairJobsTests : BllTestBase
    {
        [Fact]
        public void Repair_job_opens_a_repair_order_lists_it_and_quotes_it()
        {
            Declare("up_Repair_Insert", "rMessage", ArgDirection.Out, 25);
            Declare("up_Repair_Quote", "rMessage", ArgDirection.Out, 2);
            StandInDb.PutRows("v_getRepairinfo", TypedTable("ID,DOCNO,CARTYPENAME", new object[] { 7, "WX2405001", "卡罗拉" }));
            var repair = new BLLRepair();

            string added = repair.AddRepairInFo(new SER_REPAIREntity { DATES = "2024-05-20", ENTRYDATE = "2024-05-20 09:00", ENTRYMILE = "52000", CARTYPENAME = "卡罗拉", REMARK = "保养" });
            string pageCount = null;
            // pageCount goes in as null and comes back as the row count "1". With no sort column
            // or direction given, the SQL falls back to "order by id desc", as checked below.
            DataTable orders = repair.GetRepairInFo(ref pageCount, 1, " and state=0", "", "", 20);
            string quoted = repair.QuoteRepairInFo("7", 1);

            Assert.Equal("1:1", added);
            object[] order = Args("up_Repair_Insert");
            // Unlike the brand procedure, the leading 2 and 3 arrive as ints here; the date, entry
            // time and mileage follow as the entity's strings.
            Assert.Equal(new object[] { 2, 3, "2024-05-20", "2024-05-20 09:00", "52000" }, order.Take(5));
            // Slot 16 carries 5, the value the contract trace labels as user id, and slots 20 and
            // 24 carry the car type and remark.
            Assert.Equal(new object[] { 5, "卡罗拉", "保养" }, new[] { order[16], order[20], order[24] });
            Assert.Equal("1", pageCount);
            Assert.Equal("WX2405001", Assert.Single(orders.Rows.Cast<DataRow>())["DOCNO"]);
            Assert.Contains(StandInDb.Journal, e => e.CommandText.Contains("from v_getRepairinfo where 1=1 and state=0 order by id desc"));
            Assert.Equal("1:2", quoted);
            Assert.Equal(new object[] { "7", 1 }, Args("up_Repair_Quote"));
        }

        [Fact]
        public void Repair_report_reads_the_day_delivery_rate_page_and_its_count()
        {
            // The report has two ref cursors, filled in order from the two seeded tables. The
            // first gives the page rows, and the second gives a one-row count whose CNT (31)
            // becomes pageCount, whatever the page itself holds.
            StandInDb.DeclareProcedure("up_Report_RepairHandRateDate", ("rs", ArgDirection.RefCursor), ("rs_count", ArgDirection.RefCursor),
                ("vdates1", ArgDirection.In), ("vdates2", ArgDirection.In), ("vpageindex", ArgDirection.In), ("vpagesize", ArgDirection.In), ("vrentid", ArgDirection.In), ("vchainid", ArgDirection.In));
            StandInDb.PutRows("up_Report_RepairHandRateDate", TypedTable("DATES,CARCOUNT,HANDRATE", new object[] { "2024-05-20", 12, 0.75m }), TypedTable("CNT", new object[] { 31 }));
            string pageCount = null;

            DataTable rows = new BLLRepDayCarRate().GetDayCarRateInFo(ref pageCount, 1, 20, "2024-05-01", "2024-05-31");

            Assert.Equal("31", pageCount);
            Assert.Equal(0.75m, Assert.Single(rows.Rows.Cast<DataRow>())["HANDRATE"]);
            // The dates come first, then page index and size as ints, then the rent and chain ids
            // "2" and "3" as strings.
            Assert.Equal(new object[] { "2024-05-01", "2024-05-31", 1, 20, "2", "3" }, Args("up_Report_RepairHandRateDate"));
        }

        [Fact]
        public void CashierCheckRepairInFo_sends_blank_amounts_as_zero_and_answers_the_audit_message()
        {
            Declare("App_Check_Repair", "aMessage", ArgDirection.Out, 11);
            var repair = new BLLRepair();

            Assert.Equal("1:1", repair.CashierCheckRepairInFo("7", new[] { "380.5", "", "19.5", "机油更换" }, "WX2405001"));
            // The amount array is read out of order: element 3 is the remark, element 2 (19.5)
            // comes ninth, the blank element 1 becomes 0m, and element 0 (380.5) comes last.
            Assert.Equal(new object[] { 2, 3, "WX", 4, 5m, "WX2405001", "7", "机油更换", 19.5m, 0m, 380.5m }, Args("App_Check_Repair"));

            // A failure message from the procedure is returned unchanged, even when every amount
            // is blank.
            StandInDb.PutMessage("App_Check_Repair", "0:维修单未结算");
            Assert.Equal("0:维修单未结算", repair.CashierCheckRepairInFo("8", new[] { "", "", "", "" }, "WX2405002"));
        }


        [Fact]
        public void Projects_and_material_returns_are_written_in_the_callers_transaction()
        {
            Declare("up_User_GetName", "rs_out", ArgDirection.RefCursor, 1);
            Declare("up_Maintainproject_Insert", "rMessage", ArgDirection.Out, 16);
            Declare("up_Maintainproject_Edit", "rMessage", ArgDirection.Out, 15);
            Declare("up_repairreturn_Insert", "rMessage", ArgDirection.Out, 12);
            Declare("up_repairreturn_Edit", "rMessage", ArgDirection.Out, 5);
            Declare("up_repairreturnDetail_Insert", "rMessage", ArgDirection.Out, 13);
            Declare("up_repairreturnDetail_Edit", "rMessage", ArgDirection.Out, 5);
            DbConnection conn = OracleDataAccess.CreateDataAccess().CrerateConnection();
            conn.Open();
            DbTransaction tran = conn.BeginTransaction();

            new BLLMainTainProject().AddMainTainProjectInfo(new SER_MAINTAINPROJECTEntity { CODE = "XM01", NAME = "更换机油" }, tran, 1);
            new BLLMainTainProject().EditMainTainProjectInfo(new SER_MAINTAINPROJECTEntity { CODE = "XM01", NAME = "更换机油" }, tran, 1);
            new BLLRepairReturn().AddRepairReturnInFo(new SER_REPAIRRETURNEntity { REPAIRCODE = "WX2405001" }, tran);
            new BLLRepairReturn().EditRepairReturnInFo(new SER_REPAIRRETURNEntity { REPAIRCODE = "WX2405001" }, tran);
            new BLLRepairReturnDetail().AddRepairReturnDetailInFo(new SER_REPAIRRETURNDETALEntity { PRODID = "1001" }, tran);
            new BLLRepairReturnDetail().EditRepairReturnDetailInFo(new SER_REPAIRRETURNDETALEntity { PRODID = "1001" }, tran);
            tran.Rollback();
            conn.Close();

            // Every writer ran on tran, which was rolled back, so none of their procedures is
            // journalled. Only up_User_GetName remains, because it is committed outside the
            // caller's transaction.
            Assert.All(StandInDb.Journal, e => Assert.Equal("up_User_GetName", e.CommandText));
        }

        private static object[] Args(string procedure) => Call(procedure).Values.Select(v => v.Value).ToArray();

    }
}
