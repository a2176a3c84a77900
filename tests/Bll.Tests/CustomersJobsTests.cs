/*
 * Checks how BLLCustomer and BLLCustomerEx map entities, string arguments and the login onto the
 * customer procedures and view, and how results come back. Inserts and edits send fixed argument
 * slots, checked by name p1..pN. Name and code checks return a bool and can also set a flag
 * through ref. Paging returns the record count through ref, and list binding fills a DropDownList
 * behind a blank choice.
 */
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Customers and vendors (Common/BLLCustomer).</summary>
    public class CustomersJobsTests : BllTestBase
    {
        [Fact]
        public void CustomerIsAddedWithTheEntityMappedOntoTheProcedure()
        {
            // OUT message first, then 74 IN slots named p1..p74, so call["p13"] is the thirteenth
            // value the code sends.
            Declare("up_Customer_Insert", "rmessage", ArgDirection.Out, 74);
            var customer = new BAS_CUSTOMEREntity { RENTID = 2, CHAINID = 3, CODE = "C001", NAME = "张三汽修", FLAG = 1, TEL = "0531-1234", TAXTYPE = "13" };

            string message = new BLLCustomer().AddCustomerInFo(customer, "2", "3", "1", "30", "5000");

            Assert.Equal("1:1", message);
            JournalEntry call = Call("up_Customer_Insert");
            // Tenant and chain come from the entity's int fields, p13 is FLAG, and p25 is the
            // logged-in user 5. The string arguments "2", "3", "1" arrive as decimals in p32..p34,
            // and "30" and "5000" stay strings in p58 and p59 after the tax type.
            Assert.Equal(new object[] { 2, 3, "C001", "张三汽修" }, new[] { call["p1"], call["p2"], call["p3"], call["p4"] });
            Assert.Equal(1, call["p13"]);
            Assert.Equal(5, call["p25"]);
            Assert.Equal(new object[] { 2m, 3m, 1m }, new[] { call["p32"], call["p33"], call["p34"] });
            Assert.Equal(new object[] { "13", "30", "5000" }, new[] { call["p57"], call["p58"], call["p59"] });
        }

        [Fact]
        public void CustomerEditSendsTheIdFirstAndTheLoggedInUser()
        {
            Declare("up_Customer_Edit", "rMessage", ArgDirection.Out, 64);
            var customer = new BAS_CUSTOMEREntity { ID = "41", CODE = "C001", NAME = "张三汽修", FLAG = 2, PURGROUP = "采购一组" };

            new BLLCustomer().EditCustomerInFo(customer, "", "1", "0");

            JournalEntry call = Call("up_Customer_Edit");
            Assert.Equal(new object[] { "41", "C001", "张三汽修" }, new[] { call["p1"], call["p2"], call["p3"] });
            // Here the user goes as the string "5", next to FLAG as the int 2.
            Assert.Equal(new object[] { "5", 2 }, new[] { call["p20"], call["p21"] });
            // The arguments "", "1", "0" arrive as 0m, 1m, 0m, so an empty string becomes zero.
            Assert.Equal(new object[] { 0m, 1m, 0m }, new[] { call["p28"], call["p29"], call["p30"] });
            Assert.Equal("采购一组", call["p64"]);
        }

        [Fact]
        public void NewCustomerNameIsFreeUnlessAnotherCodeHoldsIt()
        {
            Declare("up_Customer_ValidateName", "rs", ArgDirection.RefCursor, 5);
            var bll = new BLLCustomer();
            int flag = -1;
            // With no rows, the name is free and the flag is set to 0.
            Assert.True(bll.ValidateCustomerName("C001", "张三汽修", ref flag));
            Assert.Equal(0, flag);

            StandInDb.PutRows("up_Customer_ValidateName", Table("code,flag", new object[] { "C001", "2" }));
            // A row held by the same code C001 still counts as free. Code C002 is refused, and the
            // flag takes the row's "2" as the int 2.
            Assert.True(bll.ValidateCustomerName("C001", "张三汽修", ref flag));
            Assert.False(bll.ValidateCustomerName("C002", "张三汽修", ref flag));
            Assert.Equal(2, flag);
            JournalEntry last = StandInDb.Journal.Last();
            // For a new customer, the fourth value is 0, sent after name, tenant and chain.
            Assert.Equal(new object[] { "张三汽修", "2", "3", 0, 2 }, last.Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void NameCheckOfAnExistingCustomerTellsWhoHoldsTheName()
        {
            Declare("up_Customer_ValidateName", "rs", ArgDirection.RefCursor, 5);
            var bll = new BLLCustomer();
            int flag = -1;
            // This overload answers false when the name is free, the opposite sense of the
            // three-argument one.
            Assert.False(bll.ValidateCustomerName("41", "C001", "张三汽修", "1", ref flag));
            Assert.Equal(0, flag);

            StandInDb.PutRows("up_Customer_ValidateName", Table("code,flag", new object[] { "C009", "0" }));
            // When the name is held by C009, it returns true and sets the flag to 3, while the
            // row's flag column holds "0".
            Assert.True(bll.ValidateCustomerName("41", "C001", "张三汽修", "1", ref flag));
            Assert.Equal(3, flag);
            Assert.Equal(new object[] { "张三汽修", "2", "3", "41", 1 }, StandInDb.Journal.Last().Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void CodeCheckAsksForANewCodeOrForTheCustomersOwn()
        {
            Declare("up_Customer_GetInFo", "rs", ArgDirection.RefCursor, 6);
            var bll = new BLLCustomer();
            // With no rows the code counts as unused; once the row exists for id 41, the check
            // returns true.
            Assert.False(bll.VaildateCustomerIsExit("", "C001", 1));
            StandInDb.PutRows("up_Customer_GetInFo", Table("id,code", new object[] { "41", "C001" }));
            Assert.True(bll.VaildateCustomerIsExit("41", "C001", 1));

            object[][] asked = StandInDb.Journal.Select(e => e.Values.Select(v => v.Value).ToArray()).ToArray();
            // An empty id is sent as "0" with 2, and an existing id "41" is sent with 3, so the
            // second slot tells a new code from the customer's own.
            Assert.Equal(new object[] { "0", 2, "C001", 1, "3", "2" }, asked[0]);
            Assert.Equal(new object[] { "41", 3, "C001", 1, "3", "2" }, asked[1]);
        }

        [Fact]
        public void CustomerExListHandsBackTheRecordCount()
        {
            StandInDb.PutRows("v_customer", Table("CODE", new object[] { "C001" }, new object[] { "C002" }));
            string pageCount = "";

            // Page size 1 over two rows returns only the first row, and pageCount becomes "2", the
            // total.
            DataTable page = new BLLCustomerEx().GetCustomerInFo(ref pageCount, 1, "", "", "", "v_customer", 1);

            Assert.Equal("2", pageCount);
            Assert.Equal("C001", page.Rows.Cast<DataRow>().Single()["CODE"]);
        }

        [Fact]
        public void PriceTypeGivesItsPriceColumnAndRetailPriceOtherwise()
        {
            var bll = new BLLCustomer();
            // Type 10 maps to purnowprice, and type 0 falls back to RETAILPRICE.
            Assert.Equal("purnowprice", bll.GetPriceColumnNameByTypeId(10));
            Assert.Equal("RETAILPRICE", bll.GetPriceColumnNameByTypeId(0));
        }

        [Fact]
        public void VendorListIsBoundBehindABlankChoice()
        {
            Declare("up_Customer_GetInFo", "rs", ArgDirection.RefCursor, 6);
            StandInDb.PutRows("up_Customer_GetInFo", Table("id,name", new object[] { "7", "博世汽配" }));
            var list = new DropDownList();

            new BLLCustomer().BindDropDownList(ref list, 2);

            // A blank item, value "0" with empty text, comes before the vendor rows.
            Assert.Equal(new[] { "0:", "7:博世汽配" }, list.Items.Cast<ListItem>().Select(i => i.Value + ":" + i.Text).ToArray());
            JournalEntry call = Call("up_Customer_GetInFo");
            // Kind 2 sends 4 in p2 and 2 in p4.
            Assert.Equal(new object[] { 4, 2 }, new[] { call["p2"], call["p4"] });
        }

        [Fact]
        public void UnknownListKindBindsOnlyTheBlankChoice()
        {
            var list = new DropDownList();

            new BLLCustomer().BindDropDownList(ref list, 99);

            Assert.Equal("0", list.Items.Cast<ListItem>().Single().Value);
            // An unknown kind makes no database call at all.
            Assert.Empty(StandInDb.Journal);
        }


    }
}
