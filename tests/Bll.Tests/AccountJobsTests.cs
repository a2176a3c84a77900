using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using OracleStandIn;
using WebJobs;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Account;
using Zenberex.VCS_SAAS.BLL.Sale;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    public class AccountJobsTests : TradeJobsTestBase
    {
        /// <summary>
        /// Takes the first column of each error row as a string, in row order, so the messages
        /// compare as an array.
        /// </summary>
        private static string[] Remarks(DataTable errors)
        {
            return errors.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
        }

        [Fact]
        public void PaymentWriteOff_IsSavedWithTheLoggedInChainTenantAndUser()
        {
            // The OUT rMessage comes first and p1..p11 follow; the one cursor row of
            // up_User_GetName supplies the name 张三 that ends up in the last slot.
            Declare("UP_accCheckPay_INSERT", "rMessage", ArgDirection.Out, 11);
            Declare("up_User_GetName", "rs_out", ArgDirection.RefCursor, 1);
            StandInDb.PutRows("up_User_GetName", Table("USERNAME", "张三"));
            var writeOff = new ACC_CHECKPAYEntity { VENDORID = "31", FTYPE = "1", AMT = "500", VOUCHERNO = "PZ01", EMPNAME = "李四", EMPID = "8", REMARKS = "核销" };

            Assert.Equal("1:1", new BLLACC_CheckPay().AddCheckInfo(writeOff));

            JournalEntry call = Call("UP_accCheckPay_INSERT");
            // p1..p7 follow the entity fields VENDORID to REMARKS in order; p8 and p9 are chain 3
            // and tenant 2 as decimals, p10 is user 5 as text and p11 the looked-up name.
            Assert.Equal(new object[] { "31", "1", "500", "PZ01", "李四", "8", "核销", 3m, 2m, "5", "张三" },
                Enumerable.Range(1, 11).Select(i => call["p" + i]));
        }

        [Fact]
        public void ReceivableImport_CreatesAMissingProjectAndRecordsBadRows()
        {
            // The name lookup answers ID 101, while up_Dictionary_GetInFo is given no rows, so the
            // project 运费 counts as missing and is inserted with 41 as p6.
            Declare("up_IsHave_ValidateName", "rs_out", ArgDirection.RefCursor, 4);
            StandInDb.PutRows("up_IsHave_ValidateName", Table("ID", "101"));
            Declare("up_Dictionary_GetInFo", "rs_out", ArgDirection.RefCursor, 7);
            Declare("up_Dictionary_Insert", "rMessage", ArgDirection.Out, 17);
            Declare("UP_AccReceiveByImp_INSERT", "rMessage", ArgDirection.Out, 10);
            // C001 is complete, C002 has no name and C003 has a zero amount; the last two become
            // error rows, yet the import still returns "0".
            DataTable sheet = Table("客户编码,客户名称,应收金额,备注,项目",
                "C001", "华通汽修", "1500", "期初", "运费",
                "C002", "", "200", "", "",
                "C003", "宏达", "0", "", "");
            var bll = new BLLAccReceive();

            Assert.Equal("0", bll.ImportAccountReceive(sheet, 1));

            Assert.Equal(new object[] { "运费", 41m }, new[] { Call("up_Dictionary_Insert")["p1"], Call("up_Dictionary_Insert")["p6"] });
            JournalEntry row = Call("UP_AccReceiveByImp_INSERT");
            // Slots 1, 2 and 8 carry tenant, chain and user as text; 3 the customer code, 4 the
            // amount as a decimal, 7 the remark and 10 the decimal 1.
            Assert.Equal(new object[] { "2", "3", "C001", 1500m, "期初", "5", 1m }, new[] { 1, 2, 3, 4, 7, 8, 10 }.Select(i => row["p" + i]));
            string[] remarks = Remarks(bll.DataError);
            Assert.Equal(2, remarks.Length);
            Assert.Contains("客户编码或者客户名称为空", remarks[0]);
            Assert.Equal("C003该客户的应收款金额为0，请查看。", remarks[1]);
        }

        [Fact]
        public void PayableImport_RejectsARowWithoutAmount()
        {
            Declare("up_IsHave_ValidateName", "rs_out", ArgDirection.RefCursor, 4);
            StandInDb.PutRows("up_IsHave_ValidateName", Table("ID", "31"));
            Declare("UP_AccPayAbleByImp_INSERT", "rMessage", ArgDirection.Out, 7);
            var bll = new BLLAccPayAble();

            // V032's amount 0 keeps it out; V031 goes in with its code in p3, 800 as a decimal in
            // p4 and the remark in p5.
            Assert.Equal("0", bll.ImportAccountPayReceive(Table("供应商编码,供应商名称,应付金额,备注", "V031", "博世供应", "800", "期初", "V032", "曼牌", "0", ""), 2));

            JournalEntry row = Call("UP_AccPayAbleByImp_INSERT");
            Assert.Equal(new object[] { "V031", 800m, "期初" }, new[] { row["p3"], row["p4"], row["p5"] });
            Assert.Equal(new[] { "V032该供应商应付金额为0，请得新处理字段格式且不为0！" }, Remarks(bll.DataError));
        }

        [Fact]
        public void Imports_RecordARowTheProcedureRefuses()
        {
            Declare("up_IsHave_ValidateName", "rs_out", ArgDirection.RefCursor, 4);
            StandInDb.PutRows("up_IsHave_ValidateName", Table("ID", "31"));
            Declare("UP_AccPayAbleByImp_INSERT", "rMessage", ArgDirection.Out, 7);
            Declare("UP_AccReceiveByImp_INSERT", "rMessage", ArgDirection.Out, 10);
            // Both procedures answer "0:单据已存在"; each importer still returns "0" and keeps one
            // error row built as code + 由于： + the whole message + 导入不成功！.
            StandInDb.PutMessage("UP_AccPayAbleByImp_INSERT", "0:单据已存在");
            StandInDb.PutMessage("UP_AccReceiveByImp_INSERT", "0:单据已存在");
            var payable = new BLLAccPayAble();
            var receivable = new BLLAccReceive();

            Assert.Equal("0", payable.ImportAccountPayReceive(Table("供应商编码,供应商名称,应付金额,备注", "V031", "博世供应", "800", "期初"), 2));
            Assert.Equal("0", receivable.ImportAccountReceive(Table("客户编码,客户名称,应收金额,备注", "C001", "华通汽修", "1500", "期初"), 1));

            Assert.Equal(new[] { "V031由于：0:单据已存在导入不成功！" }, Remarks(payable.DataError));
            Assert.Equal(new[] { "C001由于：0:单据已存在导入不成功！" }, Remarks(receivable.DataError));
        }

        [Fact]
        public void IouMerge_BillIdAndMergedIdsOnlyForNumericIds()
        {
            var bll = new BLLDeal();
            Assert.Equal("", bll.GetBillID("3 or 1=1"));
            Assert.False(bll.UpdMerageIDs("x", "12,13"));
            Assert.Empty(StandInDb.Journal);

            StandInDb.PutRows("acc_receivemerge", Table("BILLID", "88"));
            Assert.Equal("88", bll.GetBillID("12"));
            Assert.EndsWith("where id=12", Commands().Last());
            // The merged ids go inside a quoted literal with their single quote doubled: 12,13'
            // becomes '12,13'''.
            Assert.True(bll.UpdMerageIDs("88", "12,13'"));
            Assert.Equal("update acc_receivable set merageids='12,13''' where id=88", Commands().Last());
        }

        [Fact]
        public void CashDesk_PlatformTenantAlsoSeesPaymentFlagThree()
        {
            StandInDb.PutRows("v_getcash", Table("ID,TLAMT", "1", "500", "2", "800"));
            string count = "";

            DataTable page = new BLLACC_CASH().GetMasterInFo(ref count, 1, " and customerid=101", "", "", 20);

            Assert.Equal("2", count);
            Assert.Equal(2, page.Rows.Count);
            Assert.Contains("where 1=1 and customerid=101 and paymentFlag=1 order by tlamt asc", Commands().Last());

            // Signing in as tenant 1, same chain and user, widens the filter to payment flags 1 or
            // 3; the customer filter and the tlamt order stay.
            WebLogin.SignIn(1, 3, 5);
            new BLLACC_CASH().GetMasterInFo(ref count, 1, " and customerid=101", "", "", 20);
            Assert.Contains("where 1=1 and customerid=101 and (paymentFlag=1 or paymentFlag=3) order by tlamt asc", Commands().Last());
        }

        [Fact]
        public void BankListKeepsItsBlankFirstChoice()
        {
            Declare("up_bank_getinfo", "rs", ArgDirection.RefCursor, 2);
            StandInDb.PutRows("up_bank_getinfo", Table("id,name", "1", "工商银行"));
            var list = new DropDownList();

            new BLLACCBank().BindDropDownList(ref list);

            // The list starts with an item of value 0 and empty text, ahead of the cursor's row
            // 1:工商银行.
            Assert.Equal(new[] { "0:", "1:工商银行" }, list.Items.Cast<ListItem>().Select(i => i.Value + ":" + i.Text).ToArray());
        }

        [Fact]
        public void CashAndSettlement_SendTheAmountWithItsCents()
        {
            Declare("up_User_GetName", "rs_out", ArgDirection.RefCursor, 1);
            Declare("up_Settlement_Cash", "aMessage", ArgDirection.Out, 10);
            Declare("up_Settlement_Settle", "aMessage", ArgDirection.Out, 10);

            new BLLACC_CASH().Cash(null, "12", "SS", "1", 345678.91m, "2", "0");
            new BLLSale_Settlement().Settle(null, "12", "SS", "1", 345678.91m, "2", "0");

            // 345678.91 reaches slot 7 of both procedures unchanged, cents included.
            Assert.Equal(345678.91m, Call("up_Settlement_Cash")["p7"]);
            Assert.Equal(345678.91m, Call("up_Settlement_Settle")["p7"]);
        }
    }
}
