/*
 * Checks business-layer classes for CRM, KPI, members, points, e-commerce, OA, notices and WeChat
 * binding against StandInDb. Each test declares the procedures a class calls, seeds result rows
 * with PutRows or OUT messages with PutMessage, calls the class, and reads StandInDb.Journal. From
 * the journal it checks argument values, their order and their .NET types, and which calls
 * happened at all. Where no message is seeded, the expected results take the form "1:n", with n
 * rising by one for each such procedure in the test. The transaction tests expect a refused save
 * to leave the journal unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.BNS;
using Zenberex.VCS_SAAS.BLL.CRM;
using Zenberex.VCS_SAAS.BLL.ECommerce;
using Zenberex.VCS_SAAS.BLL.KPI;
using Zenberex.VCS_SAAS.BLL.Member;
using Zenberex.VCS_SAAS.BLL.Notice;
using Zenberex.VCS_SAAS.BLL.OA;
using Zenberex.VCS_SAAS.BLL.SaleOnline;
using Zenberex.VCS_SAAS.BLL.SystemPage;
using Zenberex.VCS_SAAS.BLL.WeiXin;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.ECommerce;

namespace Bll.Tests
{
    /// <summary>CRM, KPI, members, points portal, e-commerce, OA, notices, online sale, system pages, WeChat binding.</summary>
    public class CrmJobsTests : BllTestBase
    {

        // a procedure taking IN arguments a0..a(count-1) and then its OUT argument
        private static void DeclareOutLast(string name, string outName, int count)
        {
            // Puts the OUT argument last, unlike Declare(name, outName, count), which puts it
            // first and counts it in count. Count 9 here gives nine IN slots, a0..a8, plus the OUT
            // slot.
            StandInDb.DeclareProcedure(name, Enumerable.Range(0, count).Select(i => ("a" + i, ArgDirection.In)).Concat(new[] { (outName, ArgDirection.Out) }).ToArray());
        }


        private static object[] Values(string procedure)
        {
            // Call requires exactly one journal entry for the procedure. Values holds only the IN
            // arguments: nine for up_position_Insert below, without its rMessage.
            return Call(procedure).Values.Select(v => v.Value).ToArray();
        }

        [Fact]
        public void PlainAreasSendTheirFormsWithTheLogin()
        {
            // With this Declare overload, count includes the OUT slot, so 14 means rmessage plus
            // 13 IN arguments.
            Declare("up_CrmChance_Insert", "rmessage", 14);
            DeclareOutLast("up_position_Insert", "rMessage", 9);
            Declare("up_MBR_MEMBER_open", "rMessage", 5);
            // A null out name declares a REF CURSOR first, so the seeded rows come back as the
            // result table.
            Declare("up_User_GetName", null, 2);
            StandInDb.PutRows("up_User_GetName", Table("username,CODE", new object[] { "管理员", "A1" }));
            Declare("up_notice_Insert", "rMessage", 8);
            Declare("up_oaplan_Insert", "rMessage", 11);
            Declare("up_KeyDownCustom_Edit", "rMessage", 7);
            Declare("up_getUSERINFOByCustomerID", null, 4);
            StandInDb.PutRows("up_getUSERINFOByCustomerID", Table("userid,username", new object[] { 40, "客户甲" }));

            Assert.Equal("1:1", new BLLChance().AddChanceInFo(new CRM_CHANCEEntity { TITLE = "年度采购", CUSTOMERID = "9", STATE = "1" }));
            Assert.Equal("1:2", new BLLPosition().AddPositionInfo(new KPI_POSITIONEntity { NAME = "销售岗", POSITIONID = "3" }));
            Assert.Equal("1:3", new BLLMember().open("15"));
            Assert.Equal("1:4", new BLLNotice().AddNoticeInfo(new BAS_NOTICEEntity { Title = "放假", Content = "五一放假" }));
            // AddPlanInFo runs inside a transaction it is given, so the test opens the connection
            // and commits itself; without the Commit the call's work would not be kept.
            var conn = OracleDataAccess.CreateDataAccess().CrerateConnection();
            conn.Open();
            var tran = conn.BeginTransaction();
            Assert.Equal("1:5", new BLLOAPlan().AddPlanInFo(new OA_PLANEntity { NAME = "拜访", DUTYMAN = "5" }, tran));
            tran.Commit();
            conn.Close();
            Assert.Equal("1:6", new BLLKeyDownCustom().EditKeyDownCustomInFo("F2", "113", "sale", "保存"));
            Assert.Equal("客户甲", new BLLSaleUserInfo().getUSERINFOByCustomerID("9").Rows[0]["username"]);

            // Only the first ten values are checked. Tenant and chain go as decimals 2m and 3m
            // here, but as ints for position and as strings for member open. Object arrays compare
            // element by element with Equals, so 2 and 2m would not match.
            Assert.Equal(new object[] { "年度采购", "9", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "1", 2m, 3m }, Values("up_CrmChance_Insert").Take(10));
            Assert.Equal(new object[] { 2, 3, "销售岗", DBNull.Value, DBNull.Value, "3", DBNull.Value, DBNull.Value, 5 }, Values("up_position_Insert"));
            Assert.Equal(new object[] { "2", "3", "15", "5" }, Values("up_MBR_MEMBER_open"));
            // The user name comes from the up_User_GetName row and the user id "5" from the login,
            // both placed after the notice text.
            Assert.Equal(new object[] { "放假", "五一放假", DBNull.Value, "5", "管理员", "2", "3" }, Values("up_notice_Insert"));
            Assert.Equal(new object[] { 2, 3, "拜访", DBNull.Value, DBNull.Value, DBNull.Value, "5", 5 }, Values("up_oaplan_Insert").Take(8));
            // The method is called as ("F2", "113", "sale", "保存"), but the values are sent after
            // tenant and chain in the reverse order.
            Assert.Equal(new object[] { "2", "3", "sale", "保存", "113", "F2" }, Values("up_KeyDownCustom_Edit"));
            Assert.Equal(new object[] { 2, 3, "9" }, Values("up_getUSERINFOByCustomerID"));
        }

        [Fact]
        public void PointsMemberLogsInAndOutThroughCookies()
        {
            Declare("up_Login_BnsMemberinfo", null, 3);
            var common = new BLLBNSCommon();
            // With no member rows, the login fails and no cookie is set.
            Assert.False(common.checkIn("m01", "pw"));
            Assert.Empty(HttpContext.Current.Response.Cookies.AllKeys);

            StandInDb.PutRows("up_Login_BnsMemberinfo", Table("code,name,MEMBERID,Fbouns,MEMTYPEID", new object[] { "m01", "李四", 88, 1200, 2 }));
            Assert.True(common.checkIn("m01", "pw"));
            HttpCookieCollection cookies = HttpContext.Current.Response.Cookies;
            Assert.Equal(new[] { "李四", "m01", "1200", "2", "88" },
                new[] { "LoginInfo_username", "LoginInfo_usercode", "LoginInfo_userFbouns", "LoginInfo_userState", "LoginInfo_userid" }.Select(k => cookies[k].Value));
            // Journal[1] is the successful login; Journal[0] is the failed first try, which asked
            // for the same code and password.
            Assert.Equal(new object[] { "m01", "pw" }, StandInDb.Journal[1].Values.Select(v => v.Value));

            common.setNull();
            // setNull expires seven cookies, including the tenant and chain ones that checkIn did
            // not set.
            Assert.All(new[] { "LoginInfo_username", "LoginInfo_usercode", "LoginInfo_userFbouns", "LoginInfo_userState", "LoginInfo_userid", "LoginInfo_userrendid", "LoginInfo_userchainid" },
                k => Assert.True(cookies[k].Expires < DateTime.Now, k));
        }

        [Fact]
        public void GiftsForTheShopAreCappedByTheDivideSetting()
        {
            // Declared by hand because it has two REF CURSOR arguments after the four IN ones.
            StandInDb.DeclareProcedure("up_bnsproductinfo", ("vPageIndex", ArgDirection.In), ("vPageSize", ArgDirection.In), ("vOrder", ArgDirection.In), ("vWhere", ArgDirection.In),
                ("cur", ArgDirection.RefCursor), ("cnt", ArgDirection.RefCursor));
            StandInDb.PutRows("up_bnsproductinfo", Table("PRODID,PRODNAME", new object[] { 4, "雨伞" }));

            // Three calls: with no bns_system rows the bonus cap is 1000, with divide 500 it is
            // 500, and with divide 0 it goes back to 1000. Only the first call's rows are kept for
            // the check.
            DataTable gifts = new BLLBNSProduct().GetBnsProductEcom("2", "3", 6);
            StandInDb.PutRows("bns_system", Table("type,value", new object[] { "divide", "500" }));
            new BLLBNSProduct().GetBnsProductEcom("2", "3", 6);
            StandInDb.PutRows("bns_system", Table("type,value", new object[] { "divide", "0" }));
            new BLLBNSProduct().GetBnsProductEcom("2", "3", 6);

            Assert.Equal("雨伞", gifts.Rows[0]["PRODNAME"]);
            JournalEntry[] calls = StandInDb.Journal.Where(e => e.CommandText == "up_bnsproductinfo").ToArray();
            Assert.Equal(new object[] { 1, 1000000, "PRODID desc", " and rendid=2 and chainid=3 and bonus<=1000 and rownum<=6" }, calls[0].Values.Select(v => v.Value));
            Assert.Equal(" and rendid=2 and chainid=3 and bonus<=500 and rownum<=6", calls[1]["vWhere"]);
            Assert.Equal(" and rendid=2 and chainid=3 and bonus<=1000 and rownum<=6", calls[2]["vWhere"]);
            // Journal[0] is the bns_system read that comes before the procedure call.
            Assert.Contains(" where 1=1 and rendid=2 and chainid=3 and type='divide'", StandInDb.Journal[0].CommandText);
        }

        [Fact]
        public void ArticleOfATakenTypeIsRefusedExceptTypesTwoAndThree()
        {
            DeclareOutLast("UP_MKArticle_Insert", "rMessage", 5);
            var articles = new ArticleBLL();

            Assert.Equal("1:1", articles.Add("1", "关于我们", "..."));
            // Once mk_article holds a row, a second type-1 article gives "same" and no insert,
            // while type 2 still inserts.
            StandInDb.PutRows("mk_article", Table("id", new object[] { 7 }));
            Assert.Equal("same", articles.Add("1", "关于我们", "..."));
            Assert.Equal("1:2", articles.Add("2", "促销新闻", "..."));

            JournalEntry[] inserts = StandInDb.Journal.Where(e => e.CommandText == "UP_MKArticle_Insert").ToArray();
            Assert.Equal(2, inserts.Length);
            // The type goes as int 2, followed by tenant and chain.
            Assert.Equal(new object[] { 2, "促销新闻", "...", 2, 3 }, inserts[1].Values.Select(v => v.Value));
        }

        [Fact]
        public void ActivityAndItsConditionsAreSavedInOneTransaction()
        {
            Declare("UP_MK_ACTIVITY_INSERT", "rMessage", 10);
            Declare("up_mk_activity_edit", "rMessage", 11);
            Declare("up_mk_activitycondition_delete", "rMessage", 4);
            Declare("up_mk_activitycondition_insert", "rMessage", 12);
            // The header's "1:41" carries the new activity id, 41, which the condition calls then
            // use.
            StandInDb.PutMessage("UP_MK_ACTIVITY_INSERT", "1:41");
            var conditions = new List<Mk_ActivityConditionEntity> { new Mk_ActivityConditionEntity { ReachAmt = "100", ReduceAmt = "10", TypeId = "2" }, new Mk_ActivityConditionEntity { ReachAmt = "200", ReduceAmt = "30", TypeId = "2" } };

            string result = new MK_ActivityBLL().ActivitySave(new Mk_ActivityEntity { Name = "满减", Flag = "1", IsCoupOn = "1" }, conditions);

            Assert.Equal("1:41", result);
            // Old conditions are deleted before each one is inserted again, so a save replaces
            // them all.
            Assert.Equal(new[] { "UP_MK_ACTIVITY_INSERT", "up_mk_activitycondition_delete", "up_mk_activitycondition_insert", "up_mk_activitycondition_insert" }, StandInDb.Journal.Select(e => e.CommandText));
            Assert.Equal(new object[] { "满减", DBNull.Value, DBNull.Value, "1", DBNull.Value, 2, 3, 5, 1m }, Values("UP_MK_ACTIVITY_INSERT"));
            Assert.Equal(new object[] { 41, 2, 3 }, Values("up_mk_activitycondition_delete"));
            // Journal[3] is the second condition. Slots 0, 5 and 6 hold the id as 41m, the reach
            // 200 and the reduce 30.
            Assert.Equal(new object[] { 41m, "200", "30" }, StandInDb.Journal[3].Values.Select(v => v.Value).Where((v, i) => i == 0 || i == 5 || i == 6));

            StandInDb.PutMessage("up_mk_activity_edit", "0:活动已开始");
            // The refused edit adds no journal entry, so the count stays at 4 from the first save.
            Assert.Equal("0:活动已开始", new MK_ActivityBLL().ActivitySave(new Mk_ActivityEntity { Id = 41, Name = "满减" }, conditions));
            Assert.Equal(4, StandInDb.Journal.Count);
        }

        [Fact]
        public void NewActivityIsNotKeptWhenItsProductIsRefused()
        {
            Declare("UP_MK_ACTIVITY_INSERT", "rMessage", 10);
            Declare("UP_MK_ACTIVITYPRODUCT_INSERT", "rMessage", 10);
            Declare("up_mk_activitycondition_insert", "rMessage", 12);
            StandInDb.PutMessage("UP_MK_ACTIVITY_INSERT", "1:41");
            StandInDb.PutMessage("UP_MK_ACTIVITYPRODUCT_INSERT", "0:配件已参加其他活动");
            var conditions = new List<Mk_ActivityConditionEntity> { new Mk_ActivityConditionEntity { ReachAmt = "100", ReduceAmt = "10", TypeId = "2" } };

            string result = new MK_ActivityBLL().AddActivity(new Mk_ActivityEntity { Name = "秒杀", Flag = "1", IsCoupOn = "0" }, new Mk_ActivityProductEntity { ProdId = "1001", Flag = "1" }, conditions);

            Assert.Equal("0:配件已参加其他活动", result);
            // The header was accepted but its product was refused, and the journal is empty, so
            // nothing of the new activity is kept.
            Assert.Empty(StandInDb.Journal);
        }

        [Fact]
        public void WeChatOpenIdIsBoundToTheUserFoundByCode()
        {
            StandInDb.PutRows("bas_users", Table("code,userid,rentid,chainid,username", new object[] { "U01", 5, 2, 3, "张三" }));
            // The constructor takes 2, the same value as the seeded row's rentid.
            var weixin = new BLLWeiXinCommon(2);

            DataTable user = weixin.GetUsersByCode("U01");
            int bound = weixin.UpdateUserOpenId("oX_openid", "U01");

            Assert.Equal("张三", user.Rows[0]["username"]);
            Assert.Equal(1, bound);
            // An empty code gives null rather than an empty table.
            Assert.Null(weixin.GetUsersByCode(""));
            JournalEntry update = StandInDb.Journal.Last();
            // The update is parameterised, with openid and code bound in that order.
            Assert.Equal("update bas_users set openid=:openid where code=:code", update.CommandText);
            Assert.Equal(new object[] { "oX_openid", "U01" }, update.Values.Select(v => v.Value));
            Assert.Equal("U01", StandInDb.Journal[0]["code"]);
            Assert.Equal("12345", weixin.GetSysAuthCode(2, 3));
        }
    }
}
