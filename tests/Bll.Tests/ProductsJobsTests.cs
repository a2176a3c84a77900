/*
 * Checks the product business classes: the JSON tree built from car-model or name search rows, the
 * product and group code-existence checks, group insertion and package insertion. Each test
 * declares a procedure with a ref-cursor output, queues its result rows and calls one business
 * method. It then compares the JSON text or the argument values recorded in StandInDb.Journal.
 */
using System.Data;
using System.Linq;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Products: car-name tree, code checks, product groups, packages.</summary>
    public class ProductsJobsTests : BllTestBase
    {
        [Fact]
        public void CarModelTreeGroupsTheModelsUnderTheirKinds()
        {
            Declare("up_CarModel_search", "rs", ArgDirection.RefCursor, 5);
            StandInDb.PutRows("up_CarModel_search", Table("id,parentid,name,kind",
                new object[] { "10", "-1", "朗逸", "大众" },
                new object[] { "11", "10", "朗逸1.6L", "大众" },
                new object[] { "20", "-1", "卡罗拉", "丰田" }));

            // Each row's kind becomes a top-level node with the kind as both id and name, and root
            // rows with parentid -1 are placed under their kind.
            string tree = new BLLProduct().SearchTypesOrNames("朗", 0, 1);

            // Nodes serialise as id, parentId, name and children, with leaves carrying an empty
            // children array; the kinds appear in the order they were first seen.
            Assert.Equal("[{\"id\":\"大众\",\"parentId\":\"-1\",\"name\":\"大众\",\"children\":[" +
                "{\"id\":\"10\",\"parentId\":\"大众\",\"name\":\"朗逸\",\"children\":[{\"id\":\"11\",\"parentId\":\"10\",\"name\":\"朗逸1.6L\",\"children\":[]}]}]}," +
                "{\"id\":\"丰田\",\"parentId\":\"-1\",\"name\":\"丰田\",\"children\":[{\"id\":\"20\",\"parentId\":\"丰田\",\"name\":\"卡罗拉\",\"children\":[]}]}]", tree);
            // The search text and both flags pass through unchanged, followed by the rent and
            // chain ids 2 and 3.
            Assert.Equal(new object[] { "朗", 0, 1, 2, 3 }, Call("up_CarModel_search").Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void NameTreeTakesChildrenBeforeTheirParentsAndLeavesOutOrphansAndRepeats()
        {
            Declare("up_CarModel_search", "rs", ArgDirection.RefCursor, 5);
            StandInDb.PutRows("up_CarModel_search", Table("id,parentid,name,kind",
                new object[] { "2", "1", "盘式刹车片", "" },
                new object[] { "1", "-1", "刹车片", "" },
                new object[] { "1", "-1", "刹车片", "" },
                new object[] { "9", "8", "无上级", "" }));

            // With an empty kind no grouping node is made, so root rows stay at the top level.
            string tree = new BLLProduct().SearchTypesOrNames("刹车", 0, 0);

            // The child listed before its parent still ends up under it, the repeated parent
            // appears once, and the row whose parent 8 is absent is dropped.
            Assert.Equal("[{\"id\":\"1\",\"parentId\":\"-1\",\"name\":\"刹车片\",\"children\":[{\"id\":\"2\",\"parentId\":\"1\",\"name\":\"盘式刹车片\",\"children\":[]}]}]", tree);
        }

        [Fact]
        public void ProductCodeCheckAsksForANewCodeOrForTheProductsOwn()
        {
            Declare("up_Product_GetInFo", "rs", ArgDirection.RefCursor, 5);
            var bll = new BLLProduct();
            // With no rows queued the code is free, so the check returns false.
            Assert.False(bll.ValidateProductCodeIsExit("P001", ""));
            StandInDb.PutRows("up_Product_GetInFo", Table("id,code", new object[] { "12", "P001" }));
            Assert.True(bll.ValidateProductCodeIsExit("P001", "12"));

            object[][] asked = StandInDb.Journal.Select(e => e.Values.Select(v => v.Value).ToArray()).ToArray();
            Assert.Equal(new object[] { 2, 3, 2, "P001", "0" }, asked[0]);
            // A new code is asked with 2 as the third value and "0" as the id; the check for
            // product 12 sends 3 and "12", and the returned row makes it true.
            Assert.Equal(new object[] { 2, 3, 3, "P001", "12" }, asked[1]);
        }

        [Fact]
        public void GroupProductIsAddedForTheChosenChainWithItsCodeWithoutDashes()
        {
            Declare("up_ProductGroup_Insert", "rMessage", ArgDirection.Out, 32);
            var product = new BAS_PRODUCTEntity { CODE = "GB-0012-A", NAME = "刹车片", SPEC = "前轮" };

            string message = new BLLProductGroup().AddGroupProduct(product, "7", "博世汽配", 4, "博世");

            Assert.Equal("1:1", message);
            JournalEntry call = Call("up_ProductGroup_Insert");
            // The code is sent as given in p3 and without dashes in p7, so GB-0012-A becomes
            // GB0012A; the 4 passed in goes into p1, ahead of 2.
            Assert.Equal(new object[] { 4, 2, "GB-0012-A", "刹车片", "GB0012A" }, new[] { call["p1"], call["p2"], call["p3"], call["p4"], call["p7"] });
            // Here p13 holds user 5, p17 and p18 hold the passed id and name, p26 holds chain 3 as
            // a string, and p28 holds the brand.
            Assert.Equal(new object[] { 5, "7", "博世汽配", "3", "博世" }, new[] { call["p13"], call["p17"], call["p18"], call["p26"], call["p28"] });
        }

        [Fact]
        public void GroupCodeCheckLooksAcrossAllChains()
        {
            Declare("up_Product_GetInFo", "rs", ArgDirection.RefCursor, 5);
            StandInDb.PutRows("up_Product_GetInFo", Table("id,code", new object[] { "12", "GB-0012-A" }));

            Assert.True(new BLLProductGroup().ValidateProductCodeIsExit("GB-0012-A", ""));

            // The group check sends -1 where the product check sends chain 3, and 9 as the third
            // value.
            Assert.Equal(new object[] { 2, -1, 9, "GB-0012-A", 0 }, Call("up_Product_GetInFo").Values.Select(v => v.Value).ToArray());
        }

        [Fact]
        public void PackageIsAddedOnceItsCodeIsFree()
        {
            Declare("up_ProductPackage_GetInFo", "rs", ArgDirection.RefCursor, 5);
            Declare("up_ProductPackage_Insert", "rMessage", ArgDirection.Out, 9);
            var bll = new BLLProductPackage();
            var package = new BAS_STRUCTUREEntity { CODE = "TC01", NAME = "保养套餐", STATE = "1", PRODID = "12", CREATER = "5", CREATERNAME = "张三" };

            // The check runs before the add, and the empty result lets the add go ahead.
            Assert.False(bll.ValidateProductPackageCodeIsExit("TC01", ""));
            string message = bll.AddProductPackageInFo(package, null);

            Assert.Equal("1:1", message);
            // The code lookup sends 0 and 3 ahead of the ids 2 and 3 and the code.
            Assert.Equal(new object[] { 0, 3, 2, 3, "TC01" }, Call("up_ProductPackage_GetInFo").Values.Select(v => v.Value).ToArray());
            // Package fields left unset reach the procedure as DBNull, which is mapped to null for
            // this comparison; the ids 2 and 3 close the list.
            Assert.Equal(new object[] { "TC01", "保养套餐", "1", "12", null, "5", "张三", 2, 3 },
                Call("up_ProductPackage_Insert").Values.Select(v => v.Value is System.DBNull ? null : v.Value).ToArray());
        }


    }
}
