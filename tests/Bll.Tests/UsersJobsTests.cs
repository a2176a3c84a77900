using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using OracleStandIn;
using XFrame.Util;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Bll.Tests
{
    /// <summary>Users, roles, rights, menus and the permission check.</summary>
    public class UsersJobsTests : BllTestBase
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so CacheHelper.CacheManage runs before each
        /// one.
        /// </summary>
        public UsersJobsTests()
        {
            CacheHelper.CacheManage();
        }



        /// <summary>
        /// Names are compared trimmed and case-insensitively, and every match is returned in
        /// journal order. This lets a test inspect repeated calls and names written with other
        /// casing.
        /// </summary>
        private static JournalEntry[] Calls(string procedure)
        {
            return StandInDb.Journal.Where(e => string.Equals(e.CommandText.Trim(), procedure, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        [Fact]
        public void AddUserSendsTheFormWithOperatorTenantAndChain()
        {
            Declare("up_User_Insert", "rMessage", 37);
            var user = new BAS_USERSEntity { PASSWORD = "pw", STATE = "1", CODE = "U01", USERNAME = "张三", DEPID = "4", Email = "z@example.com" };

            string result = new BLLUser().AddUser(user, 1, "3,6", 9);

            Assert.Equal("1:1", result);
            JournalEntry call = Call("up_User_Insert");
            // Password, state and code come from the entity; the second and fourth values do not.
            Assert.Equal(new object[] { "pw", "5", "1", 2, "U01" }, call.Values.Take(5).Select(v => v.Value));
            // Later fields are read back by parameter name, which pins each one to its position in
            // the procedure.
            Assert.Equal("张三", call["a23"]);
            Assert.Equal("3,6", call["a24"]);
            Assert.Equal("z@example.com", call["a26"]);
            Assert.Equal(1, call["a28"]);
            Assert.Equal(9, call["a33"]);
        }

        [Fact]
        public void UserNameCheckAndDepartmentFilter()
        {
            Declare("up_User_GetInFo", null, 7);
            StandInDb.PutRows("up_User_GetInFo", Table("userid", new object[] { 7 }));
            // Any returned row means the name is taken.
            Assert.True(new BLLUser().VaildateUserIsExit("zhang", ""));
            StandInDb.PutRows("up_User_GetInFo", Table("userid"));
            Assert.False(new BLLUser().VaildateUserIsExit("zhang", "7"));
            JournalEntry[] calls = Calls("up_User_GetInFo");
            // An empty id sends flag 2; a given id is sent first with flag 3, and the name follows
            // in both calls.
            Assert.Equal(new object[] { "", 2, "zhang", 2 }, calls[0].Values.Take(4).Select(v => v.Value));
            Assert.Equal(new object[] { "7", 3, "zhang", 2 }, calls[1].Values.Take(4).Select(v => v.Value));

            // No data-right rows give an empty filter; departments 4 and 6 give an In list that
            // also admits 0, so rows with a null department pass.
            Assert.Equal("", new BLLUser().GetDepartment());
            StandInDb.PutRows("xt_dataright", Table("DEPARTMENTID", new object[] { 4 }, new object[] { 6 }));
            Assert.Equal("nvl(DepartmentID,0) In(0,4,6)", new BLLUser().GetDepartment());
        }

        [Fact]
        public void LoginSendsTheDesPasswordExceptForTheSuperAdministrator()
        {
            StandInDb.DeclareProcedure("up_Login_Validate", ("vUserName", ArgDirection.In), ("vPwd", ArgDirection.In), ("vChainId", ArgDirection.In), ("vRentId", ArgDirection.In), ("cur", ArgDirection.RefCursor));
            StandInDb.PutRows("up_Login_Validate", Table("userid,username", new object[] { 5, "admin" }));

            // The third and fourth arguments reach vRentId and vChainId in swapped order: "2" goes
            // to vRentId and "3" to vChainId.
            DataTable user = new BLLUser().ValidateUserInFo("admin", "secret", "2", "3");
            // The second call, with user root and the arguments "0" and "999999999", sends the
            // password unencrypted.
            new BLLUser().ValidateUserInFo("root", "secret", "0", "999999999");

            Assert.Equal("admin", user.Rows[0]["username"]);
            JournalEntry[] calls = Calls("up_Login_Validate");
            Assert.Equal(new object[] { "admin", Coder.DesEncrypt("secret"), "3", "2" }, calls[0].Values.Select(v => v.Value));
            Assert.NotEqual("secret", calls[0]["vPwd"]);
            Assert.Equal("secret", calls[1]["vPwd"]);
        }

        [Fact]
        public void AddRoleSendsNameCodeAndLoginAndAnswersTheRowCount()
        {
            Declare("up_Role_Insert", "rMessage", 9);

            // AddRole answers "1" where the other inserts answer "1:1".
            string result = new BLLRole().AddRole(new XT_ROLEEntity { ROLENAME = "仓管", ROLECODE = "R01", REMARK = "", TYPEID = "1" }, "11");

            Assert.Equal("1", result);
            // The second argument "11" goes last, after the type id.
            Assert.Equal(new object[] { "仓管", "R01", "", "2", "3", "5", "1", "11" }, Call("up_Role_Insert").Values.Select(v => v.Value));
        }

        [Fact]
        public void RoleRightsAreReplacedInTheCallersTransaction()
        {
            Declare("up_ModuleAndRole_Delete", "rMessage", 4);
            Declare("up_moduleandrole_insert", "rMessage", 6);
            Declare("up_PopedomAndRole_Delete", "rMessage", 4);
            Declare("up_PopedomAndRole_Insert", "rMessage", 6);
            // All four calls share the caller's transaction, and nothing appears in the journal
            // until Commit.
            DbConnection conn = OracleDataAccess.CreateDataAccess().CrerateConnection();
            conn.Open();
            DbTransaction tran = conn.BeginTransaction();

            new BLLModuleAndRole().DeleteModuleAndRoleInFo("8", tran);
            new BLLModuleAndRole().AddModuleAndRole(new XT_MODULE_ROLEEntity { ROLEID = "8", MODULEID = "12" }, tran);
            new BLLPopedomAndRole().DeletePopedomAndRoleInFo("8", tran);
            new BLLPopedomAndRole().AddPopedomAndRoleInFo(new XT_POPEDOM_ROLEEntity { ROLEID = "8", POPEDOMID = "31" }, tran);
            Assert.Empty(StandInDb.Journal);
            tran.Commit();
            conn.Close();

            // Each delete is recorded before its insert, in the order the methods were called.
            Assert.Equal(new[] { "up_ModuleAndRole_Delete", "up_moduleandrole_insert", "up_PopedomAndRole_Delete", "up_PopedomAndRole_Insert" }, StandInDb.Journal.Select(e => e.CommandText));
            // The delete sends the role id as a number, while the inserts send it as a string.
            Assert.Equal(new object[] { 8, 3, 2 }, Call("up_ModuleAndRole_Delete").Values.Select(v => v.Value));
            Assert.Equal(new object[] { "8", "12", "5", "3", "2" }, Call("up_moduleandrole_insert").Values.Select(v => v.Value));
            Assert.Equal(new object[] { "8", "31", "5", "3", "2" }, Call("up_PopedomAndRole_Insert").Values.Select(v => v.Value));
        }

        [Fact]
        public void PermissionCheckReadsTheUsersTableOnce()
        {
            Declare("up_Popedom_Validate", null, 5);
            StandInDb.PutRows("up_Popedom_Validate", Table("modelid,popedomcode", new object[] { 12, "btnadd" }, new object[] { 12, "btnview" }, new object[] { 13, "btnedit" }));
            var validate = new BLLPopedomValidate();

            // Button codes are compared case-insensitively, so BtnAdd matches btnadd.
            Assert.True(validate.ValidatePopedom("12", "BtnAdd"));
            Assert.False(validate.ValidatePopedom("12", "btnedit"));
            Assert.True(validate.ValidatePopedom("12", "btnView"));
            // The list is split on commas and empty entries are skipped. Keys are lowercased and
            // kept in input order, and codes missing under module 13 map to false.
            var rights = validate.ValidatePopedoms("13", "btnEdit,,btnadd");

            Assert.Equal(new[] { "btnedit", "btnadd" }, rights.Keys);
            Assert.True(rights["btnedit"]);
            Assert.False(rights["btnadd"]);
            // Calls for modules 12 and 13 are both answered from one read, which sent module 12 as
            // a number.
            Assert.Equal(new object[] { "2", "5", 12, "3" }, Call("up_Popedom_Validate").Values.Select(v => v.Value));
        }

        [Fact]
        public void AddMenuSendsTheModule()
        {
            Declare("up_Menu_Insert", "rMessage", 20);

            string result = new BLLModule().AddMenu(new XT_MODULEEntity { MODULECODE = "0102", MODULENAME = "报价单", PARENTID = "1", MODULESHOW = "1", URL = "Sale/Quote.aspx", MODULENUM = "m12" }, "cls", "2");

            Assert.Equal("1:1", result);
            JournalEntry call = Call("up_Menu_Insert");
            // The third value arrives as DBNull.Value.
            Assert.Equal(new object[] { "0102", "报价单", DBNull.Value, "1", "1", "Sale/Quote.aspx" }, call.Values.Take(6).Select(v => v.Value));
            Assert.Equal("m12", call["a10"]);
            // The two extra AddMenu arguments land in a15 and a16.
            Assert.Equal("cls", call["a15"]);
            Assert.Equal("2", call["a16"]);
        }

        // the top menus a page put into the Session earlier; the child menus come from up_Module_GetInFo
        private static void MenusInSession()
        {
            // The first top menu has an absolute URL and the second a relative one, so the test
            // can see how each is written out.
            HttpContext.Current.Session["ParentMenu"] = Table("moduleid,modulename,modulenum,URL",
                new object[] { 1, "销售管理", "m1", "http://portal.example/Sale/Index.aspx" }, new object[] { 2, "报表", "m2", "Report/Index.aspx" });
            Declare("up_Module_GetInFo", null, 8);
            // Child rows are grouped by PARENTID. Row 12 has moduleshow "0", so it is rendered
            // hidden in the bar's child menu.
            StandInDb.PutRows("up_Module_GetInFo", Table("PARENTID,moduleid,modulename,modulenum,moduleshow,URL",
                new object[] { 1, 11, "报价单", "m11", "1", "Sale/Quote.aspx" },
                new object[] { 1, 12, "旧报价", "m12", "0", "Sale/Old.aspx" },
                new object[] { 2, 21, "报表中心", "m21", "1", "Report/Center.aspx" }));
        }

        [Fact]
        public void TopMenuBarAndChildMenusAreBuiltFromTheMenusReadOnce()
        {
            MenusInSession();
            string childMenu = "";

            string bar = new BLLMenu().BinddMenuInFo(ref childMenu, 6);
            // The second call is there to show the child menus are not read again.
            new BLLMenu().BinddMenuInFo(ref childMenu, 6);

            // The host of an absolute URL is replaced with localhost:8088. Only the first top menu
            // is nav_on.
            Assert.StartsWith("<li id=menu_0><a onclick=\"OpenParentPage('http://localhost:8088/Sale/Index.aspx');\"; class=nav_on id=mynav0", bar);
            Assert.Contains("OpenParentPage('Report/Index.aspx');\";  id=mynav1 class=nav_off><span id=\"m2\">报表</span>", bar);
            Assert.EndsWith("<span id=\"span_Tag\">》》</span></a></li>", bar);
            // Only the first child block is displayed; the others start with display: none.
            Assert.StartsWith("<div id=qh_con0 style=\"display: block\">", childMenu);
            Assert.Contains("onclick=\"LoadPage('Sale/Quote.aspx');\"><span    id=\"m11\" >报价单</span>", childMenu);
            Assert.Contains("<li   style=\"display:none;\" ><a href=#   style=\"display:none;\"  onclick=\"LoadPage('Sale/Old.aspx');\">", childMenu);
            // Children under the second top menu open through openReport rather than LoadPage.
            Assert.Contains("<div id=qh_con1 style=\"display: none\">  <ul><li   id=child_menu_1_0 ><a href=# onclick=\"openReport('Report/Center.aspx');\">", childMenu);
            JournalEntry call = Call("up_Module_GetInFo");
            Assert.Equal(new object[] { "1", 6, "", "5", "2", "3", 0 }, call.Values.Select(v => v.Value));
        }

        [Fact]
        public void AccordionHtmlAndMenuJsonFromTheSameMenus()
        {
            MenusInSession();

            string html = new BLLMenuDAL().CreateHTML();
            // The menu read in CreateHTML() is reused by the overload, so the two outputs come
            // from one read.
            string json = new BLLMenuDAL().CreateHTML(1);

            // Hidden row 12 is listed here like any other child.
            Assert.Equal("{title:'销售管理',autoScroll:true,border:false,iconCls:'nav',html:'<ul class=\"LeftNav\"><li><a target=\"main\" href=\"Sale/Quote.aspx\"> 报价单</a></li>"
                + "<li><a target=\"main\" href=\"Sale/Old.aspx\"> 旧报价</a></li></ul>'},"
                + "{title:'报表',autoScroll:true,border:false,iconCls:'nav',html:'<ul class=\"LeftNav\"><li><a target=\"main\" href=\"Report/Center.aspx\"> 报表中心</a></li></ul>'}", html);
            Assert.Equal("{\"menuid\":\"1\",\"icon\":\"icon-sys\",\"menuname\":\"销售管理\",\"menus\":["
                + "{\"menuid\":\"11\",\"menuname\":\"报价单\",\"icon\":\"icon-nav\",\"url\":\"Sale/Quote.aspx\"},"
                + "{\"menuid\":\"12\",\"menuname\":\"旧报价\",\"icon\":\"icon-nav\",\"url\":\"Sale/Old.aspx\"}]},"
                + "{\"menuid\":\"1\",\"icon\":\"icon-sys\",\"menuname\":\"报表\",\"menus\":["
                + "{\"menuid\":\"21\",\"menuname\":\"报表中心\",\"icon\":\"icon-nav\",\"url\":\"Report/Center.aspx\"}]}", json);
            Assert.Single(Calls("up_Module_GetInFo"));
        }

        [Fact]
        public void MenuNumberCheckWithAndWithoutTheMenuId()
        {
            Declare("up_Menu_ValidateModuleNum", null, 4);
            StandInDb.PutRows("up_Menu_ValidateModuleNum", Table("moduleid", new object[] { 8 }));
            // An empty menu id is sent as DBNull.Value, and any returned row means the number is
            // taken.
            Assert.True(new BLLMenu().ValidateModuleNum("", "m12", 1));
            StandInDb.PutRows("up_Menu_ValidateModuleNum", Table("moduleid"));
            Assert.False(new BLLMenu().ValidateModuleNum("8", "m12", 2));

            JournalEntry[] calls = Calls("up_Menu_ValidateModuleNum");
            Assert.Equal(new object[] { DBNull.Value, "m12", 1 }, calls[0].Values.Select(v => v.Value));
            // A given menu id is sent as a number.
            Assert.Equal(new object[] { 8, "m12", 2 }, calls[1].Values.Select(v => v.Value));
        }

        [Fact]
        public void MovedMenusChildCodesTakeTheNewParentsCode()
        {
            StandInDb.DeclareProcedure("up_Menu_GetInFo", ("v_Data", ArgDirection.RefCursor), ("vModuleID", ArgDirection.In), ("vFlag", ArgDirection.In), ("vMenuCode", ArgDirection.In),
                ("vuserid", ArgDirection.In), ("vrentid", ArgDirection.In), ("vchainid", ArgDirection.In), ("vsystemid", ArgDirection.In), ("vproducttype", ArgDirection.In));
            StandInDb.PutRows("xt_module", Table("modulecode", new object[] { "03" }));
            StandInDb.PutRows("up_Menu_GetInFo", Table("moduleid,modulecode", new object[] { 11, "0102" }, new object[] { 12, "010205" }));

            // A new parent of "0" leaves all codes as they are, and nothing is run.
            new BLLModule().BatchUpdateMenuCode("9", "0", "0102");
            Assert.Empty(StandInDb.Journal);

            new BLLModule().BatchUpdateMenuCode("9", "4", "0102");

            // The new parent's code "03" replaces the old prefix "0102" in each child, so "0102"
            // becomes "03" and "010205" becomes "0305".
            Assert.Equal(new[] { "SELECT modulecode FROM xt_module WHERE moduleid=4", "up_Menu_GetInFo",
                "update xt_module set modulecode='03' where moduleid=11", "update xt_module set modulecode='0305' where moduleid=12" }, StandInDb.Journal.Select(e => e.CommandText));
            Assert.Equal(new object[] { "", 2, "0102", 5, 2, 3, 0, 0 }, Call("up_Menu_GetInFo").Values.Select(v => v.Value));
        }
    }
}
