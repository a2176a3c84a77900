using System;
using System.Data;
using System.Linq;
using System.Web;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Tenants, chains and their settings.</summary>
    public class TenantJobsTests : BllTestBase
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the cache setup runs before every test.
        /// </summary>
        public TenantJobsTests()
        {
            CacheHelper.CacheManage();
        }



        /// <summary>
        /// Builds a one-row registration table in which only the system type varies between calls.
        /// </summary>
        private static DataTable Company(string systemTypeId)
        {
            return Table("CODE,COMPANYNAME,ADDRESS,MOBILE,FAX,POSTCODE,ENCRYPT,STATEDATE,ENDDATE,SYSTEMTYPEID,COMPANYID,NUMBER_OF_USERS,PWD",
                new object[] { "R100", "汽配商行", "长沙", "138", "0731", "410000", "1", "2024-01-01", "2025-01-01", systemTypeId, "77", "20", "pw" });
        }

        [Fact]
        public void TenantFromTheRegistrationRowIsAddedWithItsDefaults()
        {
            Declare("up_Rent_Insert", "rMessage", 28);

            string result = new BLLRent().AddRentInFo(Company(""), 0);
            // The padded system type " 3 " is trimmed and sent as "3" in a18.
            new BLLRent().AddRentInFo(Company(" 3 "), 0);

            Assert.Equal("1:1", result);
            JournalEntry[] calls = StandInDb.Journal.ToArray();
            // An empty system type is sent as "1" in the eighteenth value. The start and end dates
            // are parsed into DateTime values.
            Assert.Equal(new object[] { "R100", "汽配商行", "汽配商行", "长沙", "138", "0731", "", "410000", 1, "0", "", 1, 0, 0,
                new DateTime(2024, 1, 1), new DateTime(2025, 1, 1), "", "1", 2, 0, 1, "77", DBNull.Value, 20, 0, "pw", 1m }, calls[0].Values.Select(v => v.Value));
            Assert.Equal("3", calls[1]["a18"]);
        }

        [Fact]
        public void TenantCodeExistsUnlessTheProcedureAnswersZero()
        {
            Declare("up_Rent_ValidateRentCodeIsExit", null, 3);
            // The procedure answers through a result row, where "0" means the code does not exist.
            StandInDb.PutRows("up_Rent_ValidateRentCodeIsExit", Table("n", new object[] { "0" }));
            Assert.False(new BLLRent().ValidateRentCodeIsExit("R100", "2"));
            StandInDb.PutRows("up_Rent_ValidateRentCodeIsExit", Table("n", new object[] { "1" }));
            Assert.True(new BLLRent().ValidateRentCodeIsExit("R100", ""));

            // The rent id is sent before the code, which is the reverse of the method's argument
            // order.
            Assert.Equal(new object[] { "2", "R100" }, StandInDb.Journal[0].Values.Select(v => v.Value));
        }

        [Fact]
        public void AddChainSendsTheChainWithItsSharing()
        {
            Declare("up_Chain_Insert", "rMessage", 21);
            var chain = new XT_CHAINEntity { NAME = "河西店", CHAINSIMPLENAME = "河西", RENTID = "2", CREATER = "5", FLAG = "1", CHAINTYPEID = "2", LOGO = "logo.png" };

            string result = new BLLChain().AddChainInFo(chain, "0", 1, 0, 1);

            Assert.Equal("1:1", result);
            JournalEntry call = Call("up_Chain_Insert");
            Assert.Equal(new object[] { "河西店", "河西", "2", DBNull.Value, "5" }, call.Values.Take(5).Select(v => v.Value));
            // The values from the fifteenth onward end with the logo and the three numeric sharing
            // arguments 1, 0 and 1.
            Assert.Equal(new object[] { 0, DBNull.Value, "logo.png", 1, 0, 1 }, call.Values.Skip(14).Select(v => v.Value));
        }

        [Fact]
        public void UsersChainsAreReadOnlyWhenLoggedIn()
        {
            Declare("up_Chain_GetInFoByUser", null, 5);
            StandInDb.PutRows("up_Chain_GetInFoByUser", Table("chainid,chainname", new object[] { 3, "总店" }, new object[] { 6, "河西店" }));

            DataTable chains = new BLLChain().BindsChainInFo();

            Assert.Equal(new object[] { "总店", "河西店" }, chains.Rows.Cast<DataRow>().Select(r => r["chainname"]));
            // Rent 2 and user 5 are sent along with the chain 3 and the flag 1.
            Assert.Equal(new object[] { 2, 5, 3, 1 }, Call("up_Chain_GetInFoByUser").Values.Select(v => v.Value));

            HttpContext.Current = null;
            // Without an HTTP context, the call returns null and sends no command.
            Assert.Null(new BLLChain().BindsChainInFo(3));
            Assert.Single(StandInDb.Journal);
        }

        [Fact]
        public void UsersChainsOfAGivenTenantAreReadWithThatTenant()
        {
            Declare("up_Userandchain_GetInFo", null, 4);

            new BLLUserAndChain().GetUserAndChainInFo("5", 1, "8", "6");

            // Only the rent "8", the user "5" and the flag 1 are sent; the fourth argument "6"
            // does not appear among the values.
            Assert.Equal(new object[] { "8", "5", 1 }, Call("up_Userandchain_GetInFo").Values.Select(v => v.Value));
        }

        [Fact]
        public void UserParameterIsReadFromTheCachedParameters()
        {
            Declare("up_userparams_GetInFoById", null, 4);
            StandInDb.PutRows("up_userparams_GetInFoById", Table("VALUE,ID", new object[] { "1", "ISPRICE" }, new object[] { "0", "ISSTOCK" }));

            Assert.Equal("1", new BLLUserParameters().GetUserParamsById("ISPRICE"));
            Assert.Equal("0", new BLLUserParameters().GetUserParamsById("ISSTOCK"));
            // An id that is absent from the cached parameters gives an empty string.
            Assert.Equal("", new BLLUserParameters().GetUserParamsById("NONE"));

            // All three lookups are served by a single call, which carries the first id requested.
            Assert.Equal(new object[] { "2", "3", "ISPRICE" }, Call("up_userparams_GetInFoById").Values.Select(v => v.Value));
            CacheHelper.RemoveCacheByFile("xt_userparameter");
            new BLLUserParameters().GetUserParamsById("ISPRICE");
            // Removing the cache entry forces the next lookup to call the procedure again.
            Assert.Equal(2, StandInDb.Journal.Count);
        }
    }
}
