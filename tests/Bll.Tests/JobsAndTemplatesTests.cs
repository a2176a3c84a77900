/*
 * Drives the job-schedule, report-configuration and print-template business classes against
 * StandInDb and checks both their return values and the commands they leave in its journal. Each
 * test declares the procedures it needs and queues the rows they should return. It then calls the
 * business methods and reads StandInDb.Journal, by command name or by position, to check argument
 * order and generated SQL. The last test binds a GridView in memory and checks how
 * GridView2DataTable turns its cells into a DataTable.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OracleStandIn;
using Xunit;
using Zenberex.VCS_SAAS.BLL.Job;
using Zenberex.VCS_SAAS.BLL.Rdlc;

namespace Bll.Tests
{
    /// <summary>Scheduled jobs, report configuration and print templates.</summary>
    public class JobsAndTemplatesTests : BllTestBase
    {


        [Fact]
        public void JobIsScheduledForItsUsersAndMarkedAfterItsRun()
        {
            // Both schedule inserts below go to this procedure, so the journal holds them in call
            // order as inserts[0] and inserts[1].
            Declare("up_SysJob_Insert", "rmessage", 18);
            Declare("up_SysJobUser_Insert", "rMessage", 3);
            Declare("up_SystemJob_Exec", null, 2);
            // The queued row comes back in the first table of the DataSet that GetSql returns,
            // where the sqltext assertion reads it.
            StandInDb.PutRows("up_SystemJob_Exec", Table("sqltext", new object[] { "select * from v_sale" }));
            var jobs = new BLLJobSchedule();
            // Taken before the calls, so the assertion on the second insert's a10 can prove that a
            // time later than this was sent instead of the given start text.
            DateTime before = DateTime.Now;

            // The ninth argument decides a10: with "0" the start text is sent as given, and with
            // "1" on the next call a current time is sent instead.
            Assert.Equal("1:1", jobs.AddJobSchedule("60", " and a=1", "日报", "", "up_day", before, before, "2024-05-01 08:00", "0", "张三", "", "", "7", ""));
            jobs.AddJobSchedule("60", " and a=1", "日报", "", "up_day", before, before, "2024-05-01 08:00", "1", "张三", "", "", "7", "");
            Assert.Equal("1", jobs.AddJobUser("1", "5"));
            DataSet sql = jobs.GetSql("1");
            jobs.UpdateJobInFo("1", "", "3s", "day's.xls");
            jobs.UpdateJobInFoOnFail("2", "", "1s", "");

            JournalEntry[] inserts = StandInDb.Journal.Where(e => e.CommandText == "up_SysJob_Insert").ToArray();
            // The expected values are the interval, then 2 and 3, then the condition and the name,
            // so the procedure receives two ids between the interval and the condition that the
            // caller never passed.
            Assert.Equal(new object[] { "60", "2", "3", " and a=1", "日报" }, inserts[0].Values.Take(5).Select(v => v.Value));
            Assert.Equal("2024-05-01 08:00", inserts[0]["a10"]);
            Assert.True(Convert.ToDateTime(inserts[1]["a10"]) > before);
            // Skip(10).Take(3) picks the 11th to 13th values: the user id 5, the "0" flag and the
            // user name.
            Assert.Equal(new object[] { "5", "0", "张三" }, inserts[0].Values.Skip(10).Take(3).Select(v => v.Value));
            Assert.Equal("select * from v_sale", sql.Tables[0].Rows[0]["sqltext"]);
            // Skip(4) passes over the two schedule inserts, the job-user insert and the GetSql
            // call. The updates follow as plain SQL with state 1 on success and 2 on failure, and
            // the apostrophe in day's is doubled to day''s.
            Assert.Equal(new[] { "update xt_jobinfo xj set xj.state= 1,xj.message = '执行成功',FileName='day''s.xls' ,costTime='3s'    where xj.id = '1'",
                "update xt_jobinfo xj set xj.state= 2,xj.message = '执行失败',FileName='' ,costTime='1s'    where xj.id = '2'" }, StandInDb.Journal.Skip(4).Select(e => e.CommandText));
        }

        [Fact]
        public void ReportConfigurationGetsItsColumnsAndConditionsAndRunsItsSql()
        {
            Declare("up_ReportColumn_insert", "rMessage", 6);
            Declare("up_ConfigureCondition_insert", "rMessage", 4);
            Declare("UP_condition_Insert", "rMessage", 9);
            StandInDb.PutRows("v_sale", Table("CODE,QTY", new object[] { "A1", 3 }));
            var config = new BLLReportConfigure();

            Assert.Equal("1:1", config.AddReportColumn("7", "CODE", "1", "编码", "string"));
            Assert.Equal("1:2", config.AddReportCondition("7", "4", "CODE"));
            // This BLLReportCondition comes from the Job namespace; a class with the same name
            // from the Rdlc namespace is used in the print test, so both are written fully
            // qualified.
            Assert.Equal("1:3", new Zenberex.VCS_SAAS.BLL.Job.BLLReportCondition().AddReportCondition(1, "编码", 0, 2, "CODE", "txtCode", 1, 0));
            // ExecuteSQL is handed raw SQL, and the table it returns holds the row queued under
            // v_sale.
            DataTable rows = config.ExecuteSQL("select CODE,QTY from v_sale where QTY>0");

            Assert.Equal("A1", rows.Rows[0]["CODE"]);
            // The field name comes first and the report id second, which is not the order in which
            // AddReportColumn takes them.
            Assert.Equal(new object[] { "CODE", "7", "编码", "1", "string" }, Call("up_ReportColumn_insert").Values.Select(v => v.Value));
            // The report id moves from first place in the call to last place in the procedure's
            // arguments.
            Assert.Equal(new object[] { "4", "CODE", "7" }, Call("up_ConfigureCondition_insert").Values.Select(v => v.Value));
            // These arguments stay integers, unlike the string ids of the other two procedures,
            // and keep the call's order.
            Assert.Equal(new object[] { 1, "编码", 0, 2, "CODE", "txtCode", 1, 0 }, Call("UP_condition_Insert").Values.Select(v => v.Value));
        }

        [Fact]
        public void PrintTemplateIsAddedAndTheBillPrintsWithItsCount()
        {
            Declare("UP_ReportStyle_Insert", "rMessage", 5);
            Declare("up_Report_Print", null, 19);
            StandInDb.PutRows("up_Report_Print", Table("DOCNO,QTY", new object[] { "XS0001", 2 }));
            Declare("UP_PrintFrequency_Edit", "rmessage", 5);
            var rdlc = new BLLSystemRdlc();

            Assert.Equal("1:1", rdlc.AddRdlcTypeList("销售单", "XS", "3"));
            // The filter array has ten slots, and only the first and last are non-empty; the page
            // index 1, the size 20 and the final 3 frame them in the procedure's arguments.
            DataSet data = rdlc.GetReportDataInFo(1, 20, new[] { " and id=88", "", "", "", "", "", "", "", "", " and flag=1" }, 3);
            Assert.Equal("1:2", new Zenberex.VCS_SAAS.BLL.Rdlc.BLLReportCondition().UpdatePrintFrequency("XS", "88"));

            Assert.Equal("XS0001", data.Tables[0].Rows[0]["DOCNO"]);
            // A trailing 0 is sent after the three given values.
            Assert.Equal(new object[] { "销售单", "XS", "3", 0 }, Call("UP_ReportStyle_Insert").Values.Select(v => v.Value));
            // Skip(3) drops three leading arguments. After the page, the size and the ten filters,
            // the procedure also gets "2" and "3" as strings and then the final 3 as an integer.
            Assert.Equal(new object[] { 1, 20, " and id=88", "", "", "", "", "", "", "", "", " and flag=1", "2", "3", 3 }, Call("up_Report_Print").Values.Skip(3).Select(v => v.Value));
            // The counter update is keyed by bill type XS and bill id 88, and is preceded by "3"
            // then "2", the reverse of the 2-then-3 order used in the other expected calls.
            Assert.Equal(new object[] { "3", "2", "XS", "88" }, Call("UP_PrintFrequency_Edit").Values.Select(v => v.Value));
        }

        [Fact]
        public void TemplateListOffersEditingOnlyForRdlcPrinting()
        {
            Declare("Up_RDLCSTYLE_getInfo", null, 6);
            StandInDb.PutRows("Up_RDLCSTYLE_getInfo", Table("id,name", new object[] { 4, "销售单A4" }));
            var list = new DropDownList();
            new BLLSystemRdlc().BindDropDownList(ref list, 12);
            Assert.Equal(new[] { "销售单A4" }, list.Items.Cast<ListItem>().Select(i => i.Text));
            // Without the session flag, the list holds only the returned names and has no onchange
            // handler.
            Assert.Null(list.Attributes["onchange"]);

            // With IsRDLCPrint set to "2", the list takes its editing form: an empty first item,
            // an 编辑 item, and an onchange handler that carries the id 12.
            HttpContext.Current.Session["IsRDLCPrint"] = "2";
            // No rows are queued this time, so both expected items come from the editing form
            // alone.
            StandInDb.PutRows("Up_RDLCSTYLE_getInfo", Table("id,name"));
            list = new DropDownList();
            new BLLSystemRdlc().BindDropDownList(ref list, 12);

            Assert.Equal(new[] { "", "编辑" }, list.Items.Cast<ListItem>().Select(i => i.Text));
            Assert.Equal("PrintSelectChange(12)", list.Attributes["onchange"]);
            JournalEntry[] calls = StandInDb.Journal.ToArray();
            Assert.Equal(new object[] { 12, 1, "1", "2", "3" }, calls[0].Values.Select(v => v.Value));
            // The first lookup's second value is 1, while this second lookup sends 3 in a2, so the
            // session flag changes this argument.
            Assert.Equal(3, calls[1]["a2"]);
        }

        // a template column showing the row's REMARK in a label
        private sealed class RemarkTemplate : ITemplate
        {
            public void InstantiateIn(Control container)
            {
                var label = new Label();
                // The label reads REMARK from its row's data item when the row is data-bound, so
                // the template cell holds a Label control rather than text.
                label.DataBinding += (s, e) => label.Text = (string)DataBinder.Eval(((GridViewRow)label.NamingContainer).DataItem, "REMARK");
                container.Controls.Add(label);
            }
        }

        [Fact]
        public void GridExportPutsEachCellUnderItsOwnHeader()
        {
            // Bound, template and button columns are mixed so that the column order shows how the
            // export handles each kind.
            var grid = new GridView { AutoGenerateColumns = false };
            grid.Columns.Add(new BoundField { DataField = "CODE", HeaderText = "编码" });
            grid.Columns.Add(new TemplateField { HeaderText = "备注", ItemTemplate = new RemarkTemplate() });
            grid.Columns.Add(new BoundField { DataField = "QTY", HeaderText = "数量" });
            grid.Columns.Add(new ButtonField { Text = "查看" });
            // The first row's empty REMARK is what makes its exported cell DBNull rather than an
            // empty string.
            grid.DataSource = Table("CODE,REMARK,QTY", new object[] { "A1", "", "2" }, new object[] { "A2", "急件", "5" });
            grid.DataBind();

            DataTable table = new BLLSystemRdlc().GridView2DataTable(grid);

            // The two bound fields come first, then the button column under &nbsp; because it has
            // no header text, and the template column comes last, so grid order is not kept.
            Assert.Equal(new[] { "编码", "数量", "&nbsp;", "备注" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "A1", "2", "查看", DBNull.Value }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "A2", "5", "查看", "急件" }, table.Rows[1].ItemArray);
        }
    }
}
