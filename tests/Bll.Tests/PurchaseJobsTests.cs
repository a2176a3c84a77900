/*
 * Checks the purchase business classes: order and difference-order inserts, cached order lookups,
 * old-part recycle inserts, audit checks and vendor image imports. The constructor queues a
 * user-name row that several methods fetch for the name they send. Tests compare named arguments
 * p1, p2 and so on, the ordered values in StandInDb.Journal, or the text of a generated SQL block.
 */
using System;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Purchase;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    public class PurchaseJobsTests : TradeJobsTestBase
    {
        public PurchaseJobsTests()
        {
            // This runs before each test; the queued name is what the user-name arguments, such as
            // p14 and aUserName, are expected to carry.
            Declare("up_User_GetName", "rs_out", ArgDirection.RefCursor, 1);
            StandInDb.PutRows("up_User_GetName", Table("USERNAME", "张三"));
        }

        private static PUR_ORDEREntity Order()
        {
            // Every field gets a distinct value, so each expected argument ties one field to one
            // slot.
            return new PUR_ORDEREntity { EMPNAME = "李四", EMPID = "8", VENDORID = "31", VENDORCODE = "V031", STATE = "0", REMARKS = "补货" };
        }

        [Fact]
        public void PurchaseOrder_IsSavedWithTheLoggedInTenantAndUser()
        {
            Declare("up_Order_Insert", "rMessage", ArgDirection.Out, 20);

            Assert.Equal("1:1", new BLLPur_Order().AddOrderInFo(Order(), null));

            JournalEntry order = Call("up_Order_Insert");
            // p1 and p2 carry the ids 2 and 3, and the employee and vendor fields fill p4 to p6;
            // p3 is not checked.
            Assert.Equal(new object[] { 2, 3, "李四", "8", "31" }, new[] { order["p1"], order["p2"], order["p4"], order["p5"], order["p6"] });
            // p11 holds user id 5 and p14 the name fetched through up_User_GetName, neither of
            // which is a field of the order.
            Assert.Equal(new object[] { "补货", "5", "V031", "张三" }, new[] { order["p10"], order["p11"], order["p13"], order["p14"] });
        }

        [Fact]
        public void PurchaseOrderFromDifferences_ReturnsTheNewIdOrThrowsTheMessage()
        {
            Declare("up_orderDifferent_insert", "rMessage", ArgDirection.Out, 21);
            var bll = new BLLPur_Order();

            Assert.Equal("1", bll.AddDifferentOrderInFo(Order(), null, 2));
            // The last argument of AddDifferentOrderInFo arrives in p21 as the integer 2.
            Assert.Equal(2, Call("up_orderDifferent_insert")["p21"]);

            StandInDb.PutMessage("up_orderDifferent_insert", "0:供应商已停用");
            // Once the procedure answers 0:供应商已停用, the method throws a plain Exception whose
            // message is the whole text, prefix included.
            Assert.Equal("0:供应商已停用", Assert.Throws<Exception>(() => bll.AddDifferentOrderInFo(Order(), null, 2)).Message);
        }

        [Fact]
        public void PlanOrderAndOrderWithTheSameIdAreCachedApart()
        {
            Declare("up_Order_GetInFo", "rs_out", ArgDirection.RefCursor, 4);
            StandInDb.PutRows("up_Order_GetInFo", Table("DOCNO", "CG0001"));
            Declare("up_PlanOrder_GetInFo", "rs_out", ArgDirection.RefCursor, 4);
            StandInDb.PutRows("up_PlanOrder_GetInFo", Table("DOCNO", "JH0001"));
            var bll = new BLLPur_Order();

            Assert.Equal("CG0001", bll.GetOrderInFo(1, "查询采购订单", 9001, 1).Rows[0]["DOCNO"]);
            Assert.Equal("JH0001", bll.GetPlanOrderInFo(1, "查询计划订单", 9001, 1).Rows[0]["DOCNO"]);
            // Repeating the order lookup issues no new command, while the plan lookup with the
            // same id does, so the two lookups keep separate cache entries.
            Assert.Equal("CG0001", bll.GetOrderInFo(1, "查询采购订单", 9001, 1).Rows[0]["DOCNO"]);

            Assert.Equal(new[] { "up_Order_GetInFo", "up_PlanOrder_GetInFo" }, Commands());
            // The rent and chain ids 2 and 3 lead, followed by the id 9001 and the last argument
            // 1; the title text is not sent.
            Assert.Equal(new object[] { 2, 3, 9001, 1 }, new[] { "p1", "p2", "p3", "p4" }.Select(p => Call("up_Order_GetInFo")[p]));
        }

        [Fact]
        public void OldPartRecycle_SendsEditorAndEditDateInTheirOwnSlots()
        {
            Declare("up_Recycle_Insert", "rMessage", ArgDirection.Out, 40);
            var recycle = new PUR_RECYCLEEntity
            {
                CREATERNAME = "张三", EDITER = "5", EDITDATE = "2024-03-05", EDITNAME = "张三", SINGLEWEIGHT = "1.5", TOTALWEIGHT = "3",
                UNAUDITNAME = "王五", UNAUDITER = "9", UNAUDITDATE = "2024-03-06", TYPEID = "2"
            };

            Assert.Equal(1, new BLLPur_Recycle().AddRecycleInfo(recycle));

            JournalEntry call = Call("up_Recycle_Insert");
            // Slots p31 to p40 are checked as one run, so any shift among the editor, edit date,
            // weight and unaudit fields shows up.
            Assert.Equal(new object[] { "张三", "5", "2024-03-05", "张三", "1.5", "3", "王五", "9", "2024-03-06", "2" },
                Enumerable.Range(31, 10).Select(i => call["p" + i]).ToArray());
        }

        [Fact]
        public void PurchaseInAndOrderAudits_HandTheCheckProcedureTheirValuesInTheSameArguments()
        {
            // app_Check takes an out message followed by eight inputs, and both audits go through
            // this one procedure.
            StandInDb.DeclareProcedure("app_Check", new[] { ("aMessage", ArgDirection.Out) }
                .Concat("aRentid,aChainid,aBillType,aState,aUserid,aBillCode,aBillId,aUserName".Split(',').Select(n => (n, ArgDirection.In))).ToArray());

            new BLLPur_Purchase().AuditingPurchaseInFo(4, "CG01", 9);
            new BLLPur_Order().AuditingOrderInFo(4, "CG01", 9);

            JournalEntry[] checks = StandInDb.Journal.Where(e => e.CommandText == "app_Check").ToArray();
            // Purchase receipts send bill type PP and orders send PO; state 4, the bill code and
            // the id pass through, with user "5" and the fetched name.
            Assert.Equal(new object[] { 2, 3, "PP", 4, "5", "CG01", 9, "张三" }, checks[0].Values.Select(v => v.Value));
            Assert.Equal(new object[] { 2, 3, "PO", 4, "5", "CG01", 9, "张三" }, checks[1].Values.Select(v => v.Value));
        }

        [Fact]
        public void VendorImages_AreInsertedWhenAbsentInOneBlock()
        {
            // Table lays the six values out as two rows of three columns; the apostrophe in P'01
            // must reach the SQL doubled.
            var images = Table("vendorxpartsid,prodcode,url", "X1", "P'01", "img/a.png", "X2", "P02", "img/b.png");

            new BLLPur_PurchaseDetail().ImportVendorImages(images);

            string block = Assert.Single(StandInDb.Journal).CommandText;
            Assert.StartsWith("begin", block);
            Assert.EndsWith("end;", block);
            // Each row becomes an insert from a select on dual, guarded by a not-exists test on
            // the vendor part and product code for rent 2 and chain 3, so existing pairs are
            // skipped.
            Assert.Contains("select 2 as rentid, 3 as chainid, 'X1' as xid, 'P''01' as prodcode, 'img/a.png' as imageurl from dual "
                + "where not exists (select 1 from pur_vendorimage l_ where l_.rentid=2 and l_.chainid=3 and l_.vendorxpartsid='X1' and l_.refProdCode='P''01');", block);
            Assert.Contains("'X2' as xid, 'P02' as prodcode", block);

            // An empty table issues no command, so the journal still holds just the one block.
            new BLLPur_PurchaseDetail().ImportVendorImages(Table("vendorxpartsid,prodcode,url"));
            Assert.Single(StandInDb.Journal);
        }
    }
}
