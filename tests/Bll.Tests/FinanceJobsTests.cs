/*
 * Checks the finance classes against StandInDb: periods, asset cards, vouchers, voucher audit and
 * posting, and subject pairs. A voucher save chains several procedures. The header's "1:id:n"
 * message supplies the id and number that the source-bill and line inserts use. Amounts on lines
 * are rounded to two places, and amounts read back are divided by 100. Each multi-call save is
 * expected to leave the journal empty when any step is refused, and Args and AllArgs read the IN
 * values of one call or of each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Finance;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Finance;

namespace Bll.Tests
{
    /// <summary>Finance: vouchers, subjects, periods, fixed assets.</summary>
    public class FinanceJobsTests : BllTestBase
    {
        [Fact]
        public void Finance_job_opens_a_period_and_lists_and_deletes_asset_cards()
        {
            // OUT message first, then p1..p6 IN, so Args returns six values.
            Declare("up_Period_Insert", "rMessage", ArgDirection.Out, 6);
            Declare("UP_asset_DELETE", "rMessage", ArgDirection.Out, 3);
            // TypedTable makes ID an int and CODE a string column, which the (string) cast in the
            // assert depends on.
            StandInDb.PutRows("v_getassetinfo", TypedTable("ID,CODE,NAME", new object[] { 11, "ZC001", "叉车" }, new object[] { 12, "ZC002", "电脑" }));

            string added = new BLLPeriod().AddPeriod(new BAS_PeriodEntity { PERIOD = "202405", BEGIINDATE = "2024-05-01", ENDDATE = "2024-05-31", STATE = "0" });
            string pageCount = null;
            // The where fragment is appended after "where 1=1", which the journal check below
            // looks for.
            DataTable cards = new BLLCWAsset().GetAssetAllInFo(ref pageCount, 1, " and typeid=2", "code", "asc");
            string deleted = new BLLCWAsset().DeleteASSET(12);

            Assert.Equal("1:1", added);
            Assert.Equal(new object[] { 2, 3, "202405", "2024-05-01", "2024-05-31", "0" }, Args("up_Period_Insert"));
            // Two rows give a pageCount of "2".
            Assert.Equal("2", pageCount);
            Assert.Equal(new[] { "ZC001", "ZC002" }, cards.Rows.Cast<DataRow>().Select(r => (string)r["CODE"]));
            Assert.Contains(StandInDb.Journal, e => e.CommandText.Contains("from v_getassetinfo where 1=1 and typeid=2"));
            Assert.Equal("1:2", deleted);
            Assert.Equal(new object[] { 12, 2, 3 }, Args("UP_asset_DELETE"));
        }

        [Fact]
        public void SaveVoucher_writes_header_source_bills_and_rounded_lines_in_one_transaction()
        {
            DeclareVoucherSave();
            // "1:41:8" gives the voucher id 41, which is written back to voucher.ID, and the 8
            // that up_voucher_Insert receives in its sixth slot.
            StandInDb.PutMessage("up_CWVoucher_Insert", "1:41:8");
            Voucher voucher = NewVoucher();
            // The source bill keeps 100.456m unrounded, while the voucher lines are rounded.
            voucher.RefBills.Add(new VoucherRefBill { BillId = 900, BillType = 3, Dates = new DateTime(2024, 5, 19), TotalAmt = 100.456m });
            voucher.InsertDetail(new VoucherDetail { RefIdOrCode = "1122", CreditAmt = 100.456m, Summary = "收款", Direction = -1 });

            string result = new BLLVoucher().SaveVoucher(voucher);

            // The result is "1:3", not the header's message.
            Assert.Equal("1:3", result);
            Assert.Equal(41, voucher.ID);
            Assert.Equal(new[] { "up_CWVoucher_Insert", "up_voucher_Insert", "up_CWVoucherDetail_Insert", "up_CWVoucherDetail_Insert" }, StandInDb.Journal.Select(e => e.CommandText));
            // A new voucher sends DBNull for its code. The date goes as "2024-05-20", accessory as
            // "", and the period 202405 is taken from the date.
            Assert.Equal(new object[] { 2, 3, DBNull.Value, "记", "2024-05-20", "", 5, "销售收款", 202405 }, Args("up_CWVoucher_Insert"));
            object[] bill = Args("up_voucher_Insert");
            Assert.Equal(new object[] { 900, 3, 2, 3, 5, 8, 100.456m }, bill.Take(7));
            Assert.Equal(41, bill[15]);
            var lines = StandInDb.Journal.Where(e => e.CommandText == "up_CWVoucherDetail_Insert").Select(e => e.Values.Select(v => v.Value).ToArray()).ToList();
            // Lines keep insert order: the debit line from NewVoucher first, then the credit line.
            // 100.456 rounds to 100.46, and the other side of each line is 0m.
            Assert.Equal(new object[] { 41, "1002", 100.46m, 0m, "收款" }, lines[0].Take(5));
            Assert.Equal(new object[] { 41, "1122", 0m, 100.46m, "收款" }, lines[1].Take(5));
            // Slots 12, 16 and 20 of a line hold the date text, the period and the direction.
            Assert.Equal(new object[] { "2024-05-20", 202405, -1 }, new[] { lines[1][12], lines[1][16], lines[1][20] });
        }

        [Fact]
        public void SaveVoucher_keeps_nothing_when_the_header_or_a_line_is_refused()
        {
            DeclareVoucherSave();
            // Here the header is accepted but a line is refused; the journal must still be empty,
            // so the header is not kept either.
            StandInDb.PutMessage("up_CWVoucherDetail_Insert", "0:科目已停用");
            StandInDb.PutMessage("up_CWVoucher_Insert", "1:41:8");

            Assert.Equal("0:科目已停用", new BLLVoucher().SaveVoucher(NewVoucher()));
            Assert.Empty(StandInDb.Journal);

            // A refused header also leaves nothing.
            StandInDb.PutMessage("up_CWVoucher_Insert", "0:凭证号重复");
            Assert.Equal("0:凭证号重复", new BLLVoucher().SaveVoucher(NewVoucher()));
            Assert.Empty(StandInDb.Journal);
        }

        [Fact]
        public void EditVoucher_rewrites_the_header_and_replaces_the_lines()
        {
            Declare("up_CWVoucher_Edit", "rMessage", ArgDirection.Out, 10);
            Declare("up_CWVoucherDetail_Delete", "rMessage", ArgDirection.Out, 4);
            Declare("up_CWVoucherDetail_Insert", "rMessage", ArgDirection.Out, 22);
            Voucher voucher = NewVoucher();
            voucher.ID = 41;
            voucher.Code = "8";
            voucher.Accessory = "2";

            string result = new BLLVoucher().EditVoucher(voucher);

            Assert.Equal("1:3", result);
            Assert.Equal(new[] { "up_CWVoucher_Edit", "up_CWVoucherDetail_Delete", "up_CWVoucherDetail_Insert" }, StandInDb.Journal.Select(e => e.CommandText));
            // An edit sends the voucher's code "8" in the third slot and its id last.
            Assert.Equal(new object[] { 2, 3, "8", "记", "2024-05-20", "2", 5, "销售收款", 202405, 41 }, Args("up_CWVoucher_Edit"));
            Assert.Equal(new object[] { 41, 2, 2, 3 }, Args("up_CWVoucherDetail_Delete"));
            Assert.Equal(new object[] { 41, "1002", 100.46m }, Args("up_CWVoucherDetail_Insert").Take(3));
        }

        [Fact]
        public void FindVoucher_builds_the_voucher_from_its_rows_with_stored_amounts_divided_by_100()
        {
            Declare("up_Voucher_GetInFo", "rMessage", ArgDirection.RefCursor, 4);
            Declare("up_VoucherDetail_GetInFo", "rMessage", ArgDirection.RefCursor, 5);
            // Typed so that ID and the amounts are read with their own types.
            StandInDb.PutRows("up_Voucher_GetInFo", TypedTable("id,dates,remark,ACCESSORY,CODE,creatorname,auditorname,tellername,chargername,acountname,chainname",
                new object[] { 41, new DateTime(2024, 5, 20), "销售收款", "2", "8", "张三", "李四", "", "", "", "总店" }));
            // DEBITAMT is stored as 250m and read back as 2.5m.
            StandInDb.PutRows("up_VoucherDetail_GetInFo", TypedTable("SUMMARY,SUBJECTID,SUBJECTNAME,DEBITAMT,CREDITAMT,CUSTOMERID,USERID,DEPARTMENTID,PROJECTID,customername,username,departmentname,projectname",
                new object[] { "收款", 1002, "银行存款", 250m, 0m, 7, 0, 0, 0, "华通汽配", "", "", "" }));

            Voucher voucher = new BLLVoucher().FindVoucher(41);

            Assert.Equal(new object[] { 41, 2, 3, 1 }, Args("up_Voucher_GetInFo"));
            Assert.Equal(new object[] { 0, 41, 2, 3, 2 }, Args("up_VoucherDetail_GetInFo"));
            // Period 202405 is derived from the row's date.
            Assert.Equal(new object[] { 41, "8", "2", "张三", "李四", "总店", 202405 }, new object[] { voucher.ID, voucher.Code, voucher.Accessory, voucher.Creator, voucher.Auditor, voucher.ChainName, voucher.Period });
            VoucherDetail line = Assert.Single(voucher.Details);
            Assert.Equal(new object[] { 1002, "银行存款", 2.5m, 0m, 7, "华通汽配" }, new object[] { line.SubjectId, line.SubjectName, line.DebitAmt, line.CreditAmt, line.CustomerId, line.CustomerName });
        }

        [Fact]
        public void BatchVoucherinfo_audits_every_voucher_in_one_committed_transaction_or_none()
        {
            Declare("up_cw_VoucherCheck", "rMessage", ArgDirection.Out, 4);
            var bll = new BLLVouchertype();

            Assert.Equal("1:2", bll.BatchVoucherinfo(1, new List<int> { 41, 42 }));
            // Each voucher in the list gets its own call, and the result counts them: "1:2" for
            // two.
            Assert.Equal(new[] { new object[] { 1, 41, 1, 5 }, new object[] { 1, 42, 1, 5 } }, AllArgs("up_cw_VoucherCheck"));

            StandInDb.PutMessage("up_cw_VoucherCheck", "0:凭证已审核");
            Assert.Equal("0:凭证已审核", bll.BatchVoucherinfo(1, new List<int> { 43, 44 }));
            // The refused second batch adds nothing, so the journal still holds only the first two
            // calls.
            Assert.Equal(2, StandInDb.Journal.Count);
        }

        [Fact]
        public void ChargeVoucherinfo_posts_every_voucher_in_its_period_in_one_committed_transaction_or_none()
        {
            Declare("up_cw_VoucherAudit", "rMessage", ArgDirection.Out, 4);
            var bll = new BLLVouchertype();

            Assert.Equal("1:2", bll.ChargeVoucherinfo(1, new List<VoucherId> { new VoucherId { Id = 41, Period = 202404 }, new VoucherId { Id = 42, Period = 202405 } }));
            // Each call takes the period of its own voucher.
            Assert.Equal(new[] { new object[] { 1, 41, 5, 202404 }, new object[] { 1, 42, 5, 202405 } }, AllArgs("up_cw_VoucherAudit"));

            StandInDb.PutMessage("up_cw_VoucherAudit", "0:期间已结账");
            Assert.Equal("0:期间已结账", bll.ChargeVoucherinfo(1, new List<VoucherId> { new VoucherId { Id = 43, Period = 202405 } }));
            Assert.Equal(2, StandInDb.Journal.Count);
        }

        [Fact]
        public void SaveBusinessSubjects_saves_the_pairs_read_from_rows_in_order_in_one_transaction()
        {
            Declare("up_BusinessSubject_GetAll", "rMessage", ArgDirection.RefCursor, 2);
            Declare("up_BusinessSubject_Save", "rMessage", ArgDirection.Out, 7);
            // Pairs come back in row order, which sets the index sent as the last value when
            // saving.
            StandInDb.PutRows("up_BusinessSubject_GetAll", TypedTable("CODE,SUBJECTID,DIRECTION", new object[] { "SALE", 6001, -1 }, new object[] { "CASH", 1001, 1 }));
            var bll = new BLLSubject();

            List<BusinessSubject> pairs = bll.GetBusinessSubjects();
            // Only the second pair's subject is changed before the save.
            pairs[1].SubjectId = 1002;

            Assert.Equal("1:2", bll.SaveBusinessSubjects(pairs));
            // Tenant, chain and user are sent as strings here; the last value is the pair's
            // position, 0 then 1.
            Assert.Equal(new[] { new object[] { "2", "3", "SALE", 6001, -1, "5", 0 }, new object[] { "2", "3", "CASH", 1002, 1, "5", 1 } }, AllArgs("up_BusinessSubject_Save"));
        }

        [Fact]
        public void SaveCarryOverSubjects_keeps_none_of_the_pairs_when_one_is_refused()
        {
            Declare("up_CarryOverSubject_GetAll", "rMessage", ArgDirection.RefCursor, 2);
            Declare("up_CarryOverSubject_Save", "rMessage", ArgDirection.Out, 8);
            StandInDb.PutRows("up_CarryOverSubject_GetAll", TypedTable("CODE,SUBJECTID,DIRECTION,PAYTYPE", new object[] { "PROFIT", 4103, -1, 2 }));
            StandInDb.PutMessage("up_CarryOverSubject_Save", "0:科目不存在");
            var bll = new BLLSubject();

            List<BusinessSubject> pairs = bll.GetCarryOverSubjects();

            // PayType is read from the row as 2.
            Assert.Equal(2, Assert.Single(pairs).PayType);
            Assert.Equal("0:科目不存在", bll.SaveCarryOverSubjects(pairs));
            // The single refused pair leaves no save call in the journal.
            Assert.DoesNotContain(StandInDb.Journal, e => e.CommandText == "up_CarryOverSubject_Save");
        }

        private static Voucher NewVoucher()
        {
            // Starts with an empty business-subject list and one debit line of 100.456 with
            // direction 1. Tests add more lines or source bills to this voucher.
            var voucher = new Voucher("记", new DateTime(2024, 5, 20), "销售收款", new List<BusinessSubject>());
            voucher.InsertDetail(new VoucherDetail { RefIdOrCode = "1002", DebitAmt = 100.456m, Summary = "收款", Direction = 1 });
            return voucher;
        }

        private static void DeclareVoucherSave()
        {
            Declare("up_CWVoucher_Insert", "rMessage", ArgDirection.Out, 9);
            Declare("up_voucher_Insert", "rMessage", ArgDirection.Out, 18);
            Declare("up_CWVoucherDetail_Insert", "rMessage", ArgDirection.Out, 22);
        }


        /// <summary>
        /// Call requires exactly one entry for the procedure; only IN values are returned.
        /// </summary>
        private static object[] Args(string procedure) => Call(procedure).Values.Select(v => v.Value).ToArray();

        /// <summary>
        /// Returns every call to the procedure, in journal order, one array of values per call.
        /// </summary>
        private static object[][] AllArgs(string procedure) =>
            StandInDb.Journal.Where(e => e.CommandText == procedure).Select(e => e.Values.Select(v => v.Value).ToArray()).ToArray();

    }
}
