/*
 * Checks the work-flow business calls and the flow buttons on a bill page. The first test runs a
 * bill into its flow, passes it and sends it back, then checks each procedure's arguments. The
 * second test loads a bill page several times. Between loads it changes the template and flow
 * rows, and it reads which buttons end up shown and enabled.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.WorkFlow;

namespace Bll.Tests
{
    /// <summary>Work flow.</summary>
    public class WorkFlowJobsTests : BllTestBase
    {


        [Fact]
        public void BillIsSentIntoItsFlowThenPassedAndSentBack()
        {
            Declare("Up_WF_Run", "vmessage", 7);
            Declare("Up_WF_Pass", "vmessage", 9);
            Declare("Up_WF_Back", "vmessage", 10);

            // Each call answers with the message its procedure returns.
            Assert.Equal("1:1", new BLLWorkFlow().RunWorkFlow(88, "XS0001", 12));
            Assert.Equal("1:2", new BLLTempPass().TempPassInfo(31, "同意", "已审核", 2, 4));
            Assert.Equal("1:3", new BLLTempPass().BackInfo(31, "价格不对", "退回", 3, 4, 88));

            // The login values 2, 3 and 5 are placed after the bill identifiers and before the
            // remaining arguments.
            Assert.Equal(new object[] { 88, "XS0001", 2, 3, 5, 12 }, Call("Up_WF_Run").Values.Select(v => v.Value));
            Assert.Equal(new object[] { 31, 2, 3, 5, "同意", "已审核", 2, 4 }, Call("Up_WF_Pass").Values.Select(v => v.Value));
            // The back call ends with the bill id 88 after the step arguments.
            Assert.Equal(new object[] { 31, 2, 3, 5, "价格不对", "退回", 3, 4, 88 }, Call("Up_WF_Back").Values.Select(v => v.Value));
        }

        // the bill page of module 12 showing bill 88, with the flow buttons and boxes it carries, loaded by a GET request
        private static WorkFlowPage BillPage()
        {
            HttpContext login = HttpContext.Current;
            // The GET query carries the bill id Mid=88 and the module ModelId=12 that the page
            // reads.
            var context = new HttpContext(new HttpRequest("Bill.aspx", "http://localhost/erp/Bill.aspx", "Mid=88&ModelId=12"), new HttpResponse(new StringWriter()));
            // The new context shares the login context's session, so the page sees the same
            // signed-in user.
            SessionStateUtility.AddHttpSessionStateToContext(context, SessionStateUtility.GetHttpSessionStateFromContext(login));
            HttpContext.Current = context;
            var page = new WorkFlowPage();
            var form = new HtmlForm { ID = "form1" };
            page.Controls.Add(form);
            // BtnLog starts hidden and the other buttons start visible, so any change shows what
            // the page set.
            foreach (string id in new[] { "BtnSend", "BtnCheck", "BtnAudit", "BtnLog" }) form.Controls.Add(new Button { ID = id, Visible = id != "BtnLog" });
            foreach (string id in new[] { "TxtFlowID", "TxtNodeID" }) form.Controls.Add(new TextBox { ID = id });
            // HttpContext.Current points at the bill request only while the page runs, and the
            // login context is restored afterwards.
            page.ProcessRequest(context);
            HttpContext.Current = login;
            return page;
        }

        private static string Buttons(WorkFlowPage page)
        {
            // Each button is written as id:v or id:h for visible or hidden, followed by e or d for
            // enabled or disabled.
            return string.Join(" ", new[] { "BtnSend", "BtnCheck", "BtnAudit", "BtnLog" }.Select(id => id + ":" + (page.FindControl(id).Visible ? "v" : "h") + (((Button)page.FindControl(id)).Enabled ? "e" : "d")));
        }

        [Fact]
        public void FlowButtonsFollowTheTemplateTheFlowAndItsState()
        {
            Declare("UP_TempBaseInfo_GetInfo", null, 3);
            Declare("Up_WFBaseInfo_GETINFO", null, 5);

            WorkFlowPage page = BillPage();
            // With no template only BtnAudit is shown.
            Assert.Equal("BtnSend:he BtnCheck:he BtnAudit:ve BtnLog:he", Buttons(page));

            StandInDb.PutRows("UP_TempBaseInfo_GetInfo", Table("id", new object[] { 3 }));
            page = BillPage();
            // A template with no flow shows BtnSend, with BtnCheck shown but disabled.
            Assert.Equal("BtnSend:ve BtnCheck:vd BtnAudit:he BtnLog:he", Buttons(page));

            StandInDb.PutRows("Up_WFBaseInfo_GETINFO", Table("id,STATE,code", new object[] { 31, "1", "N2" }));
            page = BillPage();
            // A flow in state "1" disables BtnSend, enables BtnCheck, shows BtnLog, and fills the
            // flow id and node code boxes.
            Assert.Equal("BtnSend:vd BtnCheck:ve BtnAudit:he BtnLog:ve", Buttons(page));
            Assert.Equal("31", ((TextBox)page.FindControl("TxtFlowID")).Text);
            Assert.Equal("N2", ((TextBox)page.FindControl("TxtNodeID")).Text);

            StandInDb.PutRows("Up_WFBaseInfo_GETINFO", Table("id,STATE,code", new object[] { 31, "5", "N2" }));
            page = BillPage();
            // State "5" also disables BtnCheck.
            Assert.Equal("BtnSend:vd BtnCheck:vd BtnAudit:he BtnLog:ve", Buttons(page));

            JournalEntry[] flows = StandInDb.Journal.Where(e => e.CommandText == "Up_WFBaseInfo_GETINFO").ToArray();
            // The first command recorded is the template lookup, which sends the module as a
            // string followed by 2.
            Assert.Equal(new object[] { "12", 2 }, StandInDb.Journal[0].Values.Select(v => v.Value));
            Assert.Equal(new object[] { "88", 12, 1, 5 }, flows[0].Values.Select(v => v.Value));
            Assert.Equal(2, flows[2]["a3"]);
        }
    }
}
