using System.Collections.Generic;
using System.Web;
using Xunit;
using Zenberex.VCS_SAAS.Common;

namespace Common.Tests
{
    public class LoginHelperTests
    {
        [Fact]
        public void ReadsTheSessionALoginFilled()
        {
            WebContext.Start(new Dictionary<string, object>
            {
                { "RentID", "12" }, { "ChainId", "34" }, { "UserId", "56" }, { "SystemFlag", "1" }, { "SystemTypeID", "2" },
                { "IsMain", "1" }, { "IsRDLCPrint", "2" }, { "IsErp", true }, { "Token", "tok" }
            });
            try
            {
                Assert.Equal("12", LoginHelper.RentID);
                Assert.Equal("34", LoginHelper.ChainId);
                Assert.Equal("56", LoginHelper.UserId);
                Assert.Equal(" and rentid=12 and chainid=34", LoginHelper.whereSQL);
                Assert.Equal("1", LoginHelper.SystemFlag);
                Assert.Equal("2", LoginHelper.SystemTypeID);
                Assert.Equal("1", LoginHelper.IsMain);
                Assert.Equal("2", LoginHelper.IsRDLCPrint);
                Assert.True(LoginHelper.IsErp);
                Assert.Equal("tok", LoginHelper.Token);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void EmptyWithoutSessionOrContext()
        {
            WebContext.Start(null);
            try
            {
                Assert.Equal("", LoginHelper.UserId);
                Assert.Equal("", LoginHelper.whereSQL);
                Assert.False(LoginHelper.IsErp);
            }
            finally
            {
                HttpContext.Current = null;
            }
            Assert.Equal("", LoginHelper.RentID);
            Assert.Equal("", LoginHelper.Token);
        }
    }
}
