/*
 * Runs the barcode program end to end and checks what it prints and saves. Some tests invoke its
 * entry point with command-line arguments, and others open StyleList directly. Its buttons are
 * then clicked while Modal answers the dialogs they raise. Three results are checked: the grid's
 * rows, the print_style rows read through the fixture's store, and the lines written to the file
 * named by STI_PRINT_OUT. Each test instance has its own print-out file, which the constructor
 * names in the variable and Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using XFrame.Util;
using Xunit;

namespace BarCode.Tests
{
    /// <summary>
    /// Six arguments (a document printed with its server template) and the bill type's template list
    /// (add, edit, rename and printer, copy, set default, delete, print), against the SOA stand-in; printing
    /// shows in the Stimulsoft stand-in's print-out file.
    /// </summary>
    public class StyleJobsTests : IClassFixture<SoaStandInFixture>, IDisposable
    {
        /// <summary>
        /// Shared by every test in the class through IClassFixture, so anything a test changes in
        /// it is still there for the next test unless restored.
        /// </summary>
        private readonly SoaStandInFixture fixture;
        /// <summary>
        /// GetTempFileName creates an empty file with a unique name, and xUnit builds a new
        /// instance per test, so no two tests in the class read the same print-out.
        /// </summary>
        private readonly string printOut = Path.GetTempFileName();

        public StyleJobsTests(SoaStandInFixture fixture)
        {
            this.fixture = fixture;
            // The fixture lives for the whole class, so it is restored at the start of each test
            // rather than once.
            fixture.RestoreSettings();
            // The variable is process-wide, so it only points at this test's file while the test
            // runs; Dispose removes it again.
            Environment.SetEnvironmentVariable("STI_PRINT_OUT", printOut);
        }

        public void Dispose()
        {
            // Setting an environment variable to null deletes it.
            Environment.SetEnvironmentVariable("STI_PRINT_OUT", null);
            File.Delete(printOut);
        }

        private string[] Printed()
        {
            // Read as UTF-8 because the printed lines carry Chinese field text that the asserts
            // match.
            return File.ReadAllLines(printOut, Encoding.UTF8);
        }

        private static List<string> RunMain(params string[] args)
        {
            // The args array is wrapped in an object[] so that Main gets it as its single string[]
            // parameter; passed bare, a string[] would be taken as the argument list itself. The
            // returned list is what Modal.Run gathers, which the tests compare with the expected
            // messages.
            return Modal.Run(() => typeof(PrintMenu).Assembly.EntryPoint.Invoke(null, new object[] { args }));
        }

        /// <summary>Opens the template list as Main does for "edit", and waits for it to load.</summary>
        private static StyleList OpenList(string billType, string billId)
        {
            // Same six-slot layout as the print run in
            // SixArgumentsPrintTheBillWithItsServerTemplate, but with "edit" in the fourth slot
            // where that run passes template id 28.
            return OpenList(new[] { "T1", billType, billId, "edit", "0", "3" });
        }

        private static StyleList OpenList(string[] args)
        {
            // The grid only gets its DataSource some time after Show, so the loop pumps messages
            // until it is set.
            StyleList list = new StyleList(args);
            list.Show();
            DataGridView grid = Grid(list);
            // At most 500 rounds of 10 ms, about five seconds; if the grid never loads, the list
            // is returned anyway and the later asserts fail.
            for (int i = 0; i < 500 && grid.DataSource == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return list;
        }

        private static DataGridView Grid(Form list)
        {
            return Modal.Find<DataGridView>(list, "dGridView");
        }

        /// <summary>The list's rows: id → name, default flag, category and printer.</summary>
        private static Dictionary<int, string> Listed(Form list)
        {
            // Keys come from the id column through _c.ToInt, so duplicate ids would make
            // ToDictionary throw. Each value joins the four columns with '|' after _c.IfNull; row
            // 1, for example, gives "采购入库标签|否|系统样式|", where the trailing empty field is the unset
            // printer.
            return Grid(list).Rows.Cast<DataGridViewRow>().ToDictionary(r => _c.ToInt(r.Cells["编号"].Value),
                r => string.Join("|", new[] { "报表样式", "是否默认样式", "样式类别", "默认打印机" }.Select(c => _c.IfNull(r.Cells[c].Value))));
        }

        private static void Choose(Form list, int id)
        {
            DataGridView grid = Grid(list);
            // Single throws when the id is missing or listed twice, which fails the test at the
            // choice rather than at a later click.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => _c.ToInt(r.Cells[0].Value) == id);
            // Selection is cleared first so that only the chosen row is selected. Both CurrentCell
            // and Selected are then set, so the row counts as chosen whichever of the two the form
            // reads.
            grid.ClearSelection();
            grid.CurrentCell = row.Cells[1];
            row.Selected = true;
        }

        private static List<string> Click(Form form, string button, Func<Form, bool> answer = null)
        {
            // The answer callback gets the dialog the click opens, can fill it in and press its
            // buttons, and returns true; when it is left null, no dialog is answered.
            return Modal.Run(() => Modal.Find<Button>(form, button).PerformClick(), answer);
        }

        private DataTable Style(int id)
        {
            // Parameterised by id. The column order matters because the rename test compares the
            // first two fields (reportname, printername) through Take(2).
            return fixture.Host.Service.Store.Query("SELECT reportname, printername, rentid, flagid, rguid, reports FROM print_style WHERE id = @id", "@id", id);
        }

        [Fact]
        public void SixArgumentsPrintTheBillWithItsServerTemplate()
        {
            // The args are a token, bill type PP, bill id 1, template id 28, then "0" and "3".
            RunMain("T1", "PP", "1", "28", "0", "3");
            string[] printed = Printed();
            // Two report passes come out: Table1 with one bill line, then Table with three detail
            // lines tied to mid 1. That makes 1 + 1 + 1 + 3 = 6 lines in all.
            Assert.Equal("== print report rent2-pp-1 table Table1 printer Label-Printer ==", printed[0]);
            Assert.StartsWith("ID: 1\t", printed[1]);
            Assert.Equal("== print report rent2-pp-1 table Table printer Label-Printer ==", printed[2]);
            Assert.Equal(3, printed.Skip(3).Count(l => l.Contains("\tmid: 1\t")));
            Assert.Equal(6, printed.Length);
        }

        [Fact]
        public void EncryptedBillTypeAndIdAreDecryptedAndTheTokensTenantPrints()
        {
            // zhang's token (tenant 5) while the config names tenant 2
            RunMain("T3", Coder.DesEncrypt("SS"), Coder.DesEncrypt("19"), "22", "1", "6");
            // Bill type and id are passed through Coder.DesEncrypt, so Main must decrypt them
            // before looking up the SS template and bill 19.
            string[] printed = Printed();
            // Nothing follows "printer" here, so this template prints with no printer named.
            Assert.Equal("== print report sys-bill-SS table Table1 printer  ==", printed[0]);
            Assert.Contains("单号: SS50000001", printed[1]);
        }

        [Fact]
        public void TheListShowsTheBillTypesTemplatesAndAddsOneMadeInTheDesigner()
        {
            StyleList list = OpenList("PP", "1");
            Assert.Equal(new Dictionary<int, string>
            {
                { 28, "采购入库标签60x40|是|私有样式|Label-Printer" },
                { 1, "采购入库标签|否|系统样式|" },
                { 16, "采购入库单据|否|系统样式|" },
            }, Listed(list));

            // The add dialog is answered by typing the new name and pressing save; the message
            // list must then hold the single success text.
            List<string> messages = Click(list, "btnAdd", form =>
            {
                Modal.Find<TextBox>(form, "textBox1").Text = "入库标签40x30";
                Modal.Find<Button>(form, "btnSave").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "新增样式成功！" }, messages);
            // The server assigns the new id, so it is found by the name prefix instead of being
            // assumed.
            int id = Listed(list).Single(p => p.Value.StartsWith("入库标签40x30|")).Key;
            Assert.Equal("入库标签40x30|否|私有样式|", Listed(list)[id]);
            DataRow saved = Style(id).Rows[0];
            // A new template takes tenant 2 and the bill type PP as its flag.
            Assert.Equal(2, _c.ToInt(saved["rentid"]));
            Assert.Equal("PP", saved["flagid"]);
            // the designer's template, under its own guid
            Assert.Contains("ReportGuid=" + saved["rguid"], Encoding.UTF8.GetString((byte[])saved["reports"]));
            list.Close();
        }

        [Fact]
        public void EditingATemplateLoadsItInTheDesignerAndSavesItUnderItsName()
        {
            StyleList list = OpenList("PP", "1");
            Choose(list, 28);
            string name = null, guid = null;
            List<string> messages = Click(list, "btnEdit", form =>
            {
                TextBox text = Modal.Find<TextBox>(form, "textBox1");
                // The name is only taken when the box is disabled, since an edited template's name
                // is read-only. If the box is enabled, name stays "" and the assert below fails.
                name = text.Enabled ? "" : text.Text;
                guid = Modal.Find<Stimulsoft.Report.Design.StiDesignerControl>(form, "stiDesignerControl1").Report.ReportGuid;
                Modal.Find<Button>(form, "btnSave").PerformClick();
                return true;
            });
            Assert.Equal("采购入库标签60x40", name);
            // The designer holds the server template itself, with the same guid that the
            // six-argument print run shows.
            Assert.Equal("rent2-pp-1", guid);
            Assert.Equal(new[] { "保存样式成功！" }, messages);
            list.Close();
        }

        [Fact]
        public void RenamingSetsTheNameAndPrinterOnTheServerAndInTheList()
        {
            StyleList list = OpenList("SS", "8");
            Choose(list, 29);
            string shown = null;
            Click(list, "btnEditName", form =>
            {
                shown = Modal.Find<TextBox>(form, "txtname").Text;
                // The name is typed with a single quote, but the asserts below expect it without
                // one, both in the list and on the server.
                Modal.Find<TextBox>(form, "txtname").Text = "销售单'A5";
                Modal.Find<ComboBox>(form, "cbPrinterName").Text = "Zebra-1";
                Modal.Find<Button>(form, "btnok").PerformClick();
                return true;
            });
            Assert.Equal("销售单A4", shown);
            Assert.Equal("销售单A5|是|私有样式|Zebra-1", Listed(list)[29]);
            // Take(2) relies on the query's column order, reportname then printername.
            Assert.Equal(new object[] { "销售单A5", "Zebra-1" }, Style(29).Rows[0].ItemArray.Take(2));
            list.Close();
        }

        [Fact]
        public void CopySetDefaultAndDeleteReachTheServerAndShowInTheList()
        {
            StyleList list = OpenList("SE", "7");
            Choose(list, 6);
            // Copy opens no dialog. The copy appears with a suffixed name, as a private template
            // that is not the default.
            Click(list, "btnCopyAdd");
            int copy = Listed(list).Single(p => p.Value == "盘点清单标签_复制|否|私有样式|").Key;

            Choose(list, 21);
            // Setting 21 as default also clears the flag on 6, so the list keeps a single default.
            Click(list, "btnDefault");
            Assert.Equal("是", Listed(list)[21].Split('|')[1]);
            Assert.Equal("否", Listed(list)[6].Split('|')[1]);

            Choose(list, copy);
            Assert.Equal(new[] { "删除样式成功！" }, Click(list, "btnDelete"));
            Assert.False(Listed(list).ContainsKey(copy));
            // Deleting the copy removes its print_style row as well as its list row.
            Assert.Equal(0, Style(copy).Rows.Count);
            list.Close();
        }

        [Fact]
        public void SystemTemplatesAreNeitherDeletedNorRenamed()
        {
            StyleList list = OpenList("PP", "1");
            Choose(list, 1);
            // System template 1 refuses both delete and rename. The asserts after this check that
            // neither the list row nor the server row changed.
            Assert.Equal(new[] { "系统样式不允许删除！" }, Click(list, "btnDelete"));
            Assert.Equal(new[] { "系统样式不允许编辑！" }, Click(list, "btnEditName"));
            Assert.Equal("采购入库标签|否|系统样式|", Listed(list)[1]);
            Assert.Equal(1, Style(1).Rows.Count);
            list.Close();
        }

        [Fact]
        public void NineArgumentsListTheStatementTemplatesAndPrintTheQueriedBills()
        {
            // the statement layout: type 05, template type 3, the parameter id names the queried bills (read-only print)
            StyleList list = OpenList(new[] { "05", "0", "30", "3", "8,10", "", "3", "T1", "admin" });
            // Only template 30 is listed for this layout.
            Assert.Equal(new Dictionary<int, string> { { 30, "客户对账单|是|系统样式|" } }, Listed(list));
            Choose(list, 30);
            // The print dialog is accepted as shown, since the callback returns true without
            // changing anything.
            Click(list, "btnPrint", form => true);
            string[] printed = Printed();
            // Datatable_Report carries the two queried bills, and a second pass then prints
            // Datatable_Report1.
            Assert.Equal("== print report sys-bill-05 table Datatable_Report printer  ==", printed[0]);
            Assert.Contains("单号: SS20000001", printed[1]);
            Assert.Contains("单号: SL20000001", printed[2]);
            Assert.Equal("== print report sys-bill-05 table Datatable_Report1 printer  ==", printed[3]);
            list.Close();
        }

        [Fact]
        public void PrintingFromTheListPrintsTheBillWithTheChosenTemplate()
        {
            // Bill type ST, bill 4, printed with template 18 chosen from the list.
            StyleList list = OpenList("ST", "4");
            Choose(list, 18);
            Click(list, "btnPrint", form => true);
            string[] printed = Printed();
            Assert.Equal("== print report sys-bill-ST table Table1 printer  ==", printed[0]);
            Assert.Contains("单号: ST20000001", printed[1]);
            list.Close();
        }
    }
}
