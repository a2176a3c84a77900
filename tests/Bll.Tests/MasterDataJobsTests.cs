using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.ECommerce;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Master data: brands, warehouses, flow levels, areas (Common/).</summary>
    public class MasterDataJobsTests : BllTestBase
    {
        [Fact]
        public void BrandIsAddedAndTheBrandsAreListedPageByPage()
        {
            Declare("up_basbrand_insert", "rMessage", ArgDirection.Out, 4);
            StandInDb.PutRows("BAS_BRAND", Table("ID,NAME", new object[] { "1", "博世" }, new object[] { "2", "曼牌" }, new object[] { "3", "NGK" }));
            var bll = new BLLBrand();

            string message = bll.AddBrandInFo("博世", "brand/bosch.png");
            string pageCount = "";
            // Page 2 of two-row pages over the three seeded brands: pageCount comes back as "3",
            // the total row count, and the page holds only the third seeded row, NGK.
            DataTable page = bll.GetBrandInFo(ref pageCount, 2, " and rentid=2", "NAME", "asc", 2);

            Assert.Equal("1:1", message);
            Assert.Equal(new object[] { "2", "3", "博世", "brand/bosch.png" }, Call("up_basbrand_insert").Values.Select(v => v.Value).ToArray());
            Assert.Equal("3", pageCount);
            Assert.Equal("NGK", page.Rows.Cast<DataRow>().Single()["NAME"]);
            // The caller's condition, sort column and direction are pasted into the SQL text
            // unchanged after "where 1=1".
            Assert.Contains(StandInDb.Journal, e => e.CommandText.Contains("from BAS_BRAND where 1=1 and rentid=2 order by NAME asc"));
        }

        [Fact]
        public void WarehouseChecksGiveTheNamesHolderAndWhetherAnUrgentStoreExists()
        {
            Declare("up_store_Validate", "rs", ArgDirection.RefCursor, 3);
            Declare("up_store_ValidateDistrict", "rs", ArgDirection.RefCursor, 3);
            var bll = new BBLStore();
            // With an empty cursor ValidateName answers -1; once the cursor yields id 7, it
            // answers 7 as an int.
            Assert.Equal(-1, bll.ValidateName("总仓"));

            StandInDb.PutRows("up_store_Validate", Table("id", new object[] { "7" }));
            StandInDb.PutRows("up_store_ValidateDistrict", Table("n", new object[] { "1" }));
            Assert.Equal(7, bll.ValidateName("总仓"));
            // An empty district goes to the procedure as the integer 0.
            Assert.False(bll.ValidateDistrict(""));
            Assert.Equal(new object[] { "2", "3", 0 }, Call("up_store_ValidateDistrict").Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void FlowLevelBoundsLeftBlankGoAsNull()
        {
            Declare("up_FlowLevel_Insert", "rMessage", ArgDirection.Out, 10);

            // The bound strings are converted one by one: "10", "3" and "1.5" become decimals and
            // each empty string becomes DBNull.Value, so the procedure sees NULL, not zero. In the
            // argument list, 10, NULL, 3, NULL come before FLOWLEVEL and NOTES, and 1.5, NULL come
            // after.
            new BLLFlowLevel().AddFlowLevel(new BAS_FLOWLEVELEntity { FLOWLEVEL = "A", NOTES = "快动" }, "10", "", "3", "", "1.5", "");

            Assert.Equal(new object[] { "2", "3", 10m, DBNull.Value, 3m, DBNull.Value, "A", "快动", 1.5m, DBNull.Value },
                Call("up_FlowLevel_Insert").Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void ContractsAreListedWithTheUserAndChainInTheLog()
        {
            StandInDb.PutRows("v_contractinfo", Table("ID,NAME", new object[] { "1", "年度合同" }));
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            // The contract list writes user id 5 and store id 3 through System.Diagnostics.Trace,
            // so a listener writing into a StringWriter captures that log.
            Trace.Listeners.Add(listener);
            string pageCount = "";
            DataTable page;
            try
            {
                page = new BLLContract().GetContractoInfo(ref pageCount, 1, "", "", "");
            }
            finally
            {
                // Trace.Listeners is process-wide, and removing the listener in finally keeps a
                // failing call from leaving it attached for later tests.
                Trace.Listeners.Remove(listener);
            }

            Assert.Equal("1", pageCount);
            Assert.Equal("年度合同", page.Rows[0]["NAME"]);
            Assert.Contains("Contract（用户ID：5，门店ID：3）", log.ToString());
        }

        [Fact]
        public void AreaEditSendsTheAreasCodeNameAndRemark()
        {
            Declare("up_Area_Edit", "rMessage", ArgDirection.Out, 3);

            // Only the code, name and remark are sent, in that order.
            new BLLArea().EditArea(new BAS_AREAEntity { aREACODE = "HD", aREANAME = "华东区", rEMARK = "改名" });

            Assert.Equal(new object[] { "HD", "华东区", "改名" }, Call("up_Area_Edit").Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void ChildAreasAreAskedForWithTheirParentArea()
        {
            Declare("up_Area_GetInfo", "rs_out", ArgDirection.RefCursor, 6);

            new BLLArea().GetChildAreaInfo("7");

            // The parent id "7" goes in p1 as given, and the fixed integer 4 goes in p2.
            Assert.Equal(new object[] { "7", 4 }, new[] { Call("up_Area_GetInfo")["p1"], Call("up_Area_GetInfo")["p2"] });
        }

        [Fact]
        public void ListsAskedForWithAPageSizeGetThatManyRows()
        {
            DataTable rows = Table("ID,NAME", new object[] { "1", "甲" }, new object[] { "2", "乙" }, new object[] { "3", "丙" });
            foreach (string view in new[] { "v_Searchcustomerinfo", "v_getsupplyonline", "MK_COUPON", "MK_ARTICLE", "XT_Metadata_Column" })
                StandInDb.PutRows(view, rows);
            string pageCount = "";
            int record;

            // Every source is seeded with the same three rows, and each list asked for page 1 with
            // size 2 must return just two of them.
            Assert.Equal(2, new BLLCustomerEx().SearchCustomerInFo(ref pageCount, 1, "", "", "", 2).Rows.Count);
            Assert.Equal(2, new BLLCustomerEx().GetSupplyOnlineInFo(ref pageCount, 1, "", "", "", "v_getsupplyonline", 2).Rows.Count);
            Assert.Equal(2, new MK_CouponBLL().GetMkCouponInfo("", 1, 2, out record).Rows.Count);
            Assert.Equal(2, new ArticleBLL().Search("", 1, 2, out record).Rows.Count);
            Assert.Equal(2, new BLLMetadataColumn().Search("", 1, 2, out record).Rows.Count);
        }


    }
}
