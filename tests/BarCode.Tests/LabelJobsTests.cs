/*
 * Drives the label forms end to end through their own controls, inside Modal.Run so any modal
 * window is answered. Each test opens a form, fills its search fields and prints. It then reads
 * back the rows written to the print output file and, for bill forms, reads the stock's isreplay
 * flag from the service's store. LabelTestBase logs in by token and points STI_PRINT_OUT at a new
 * temporary file, so each test starts from an empty output. Output parses that file into one
 * dictionary per label. Open, PrintFromPreview, Type, Click and Raise imitate what a user would
 * do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BarCode.Tests
{
    /// <summary>
    /// A label form test: logged in with the token as the token start `T1 <billid> <type> 3` does first (chain 3 of
    /// rent 2: company 1001, shop domain "demo"), the print output in a temporary file; afterwards the windows are
    /// closed and the saved settings restored.
    /// </summary>
    public abstract class LabelTestBase : IClassFixture<SoaStandInFixture>, IDisposable
    {
        protected readonly SoaStandInFixture fixture;
        /// <summary>
        /// Path.GetTempFileName creates an empty file. xUnit builds a new instance of the test
        /// class for each test, so every test writes to a file of its own.
        /// </summary>
        protected readonly string printOut = Path.GetTempFileName();

        protected LabelTestBase(SoaStandInFixture fixture)
        {
            this.fixture = fixture;
            // This is set before the login and before any form opens, so everything the test
            // prints lands in its own printOut file.
            Environment.SetEnvironmentVariable("STI_PRINT_OUT", printOut);
            // The login must succeed with token "T1" and chain "3"; if it does not, every test of
            // the derived class fails here before its body runs.
            Assert.Equal(1, new BLLBarCode().CheckUserByToken("T1", "3"));
        }

        public void Dispose()
        {
            // ToList takes a snapshot of the open forms first, because closing a form removes it
            // from Application.OpenForms, and changing that collection during enumeration would
            // throw.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            // Puts back the settings that a login or a chain choice during the test may have
            // saved.
            fixture.RestoreSettings();
            Environment.SetEnvironmentVariable("STI_PRINT_OUT", null);
            File.Delete(printOut);
        }
    }

    /// <summary>
    /// A bill's label form, opened as the token start opens it (bill id, type, online styles), against the SOA
    /// stand-in; the labels show in the Stimulsoft stand-in's print output, the print marks in the stand-in's data.
    /// </summary>
    public class LabelJobsTests : LabelTestBase
    {
        public LabelJobsTests(SoaStandInFixture fixture) : base(fixture)
        {
        }

        /// <summary>The rows the stand-in wrote under its headers of the given action ("print", "design").</summary>
        internal static List<Dictionary<string, string>> Output(string file, string action = "print")
        {
            // The file holds sections that each start with a "== <action> ..." header line. Data
            // lines belong to the latest header. Each data line is a set of tab-separated "name:
            // value" pairs, split at the first ": " only, so a value may itself contain ": ". For
            // example, "prodid: 4\t货位: A-01-01" gives {prodid: "4", 货位: "A-01-01"}. Every pair
            // must contain ": " and names must be unique within a line, or the parse throws.
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            // Starts false, so any lines before the first header are skipped.
            bool inAction = false;
            foreach (string line in File.ReadAllLines(file))
            {
                // The trailing space in the match means "== print " is accepted but a longer
                // action name such as "== printx" is not.
                if (line.StartsWith("== "))
                    inAction = line.StartsWith("== " + action + " ");
                else if (inAction)
                    rows.Add(line.Split('\t').Select(p => p.Split(new[] { ": " }, 2, StringSplitOptions.None)).ToDictionary(p => p[0], p => p[1]));
            }
            // The list is empty when the file is empty or has no header for the action.
            return rows;
        }

        /// <summary>Shows the form (its Load searches the bill) and gives it back.</summary>
        internal static T Open<T>(T form) where T : Form
        {
            // Show raises Load, which runs the form's initial bill search.
            form.Show();
            // Lets queued window messages run before the test reads the form's controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>The print preview the print button opened (online styles): its print button, then closed.</summary>
        internal static void PrintFromPreview()
        {
            Application.DoEvents();
            // Last picks the most recently opened preview; if the print button opened none, Last
            // throws and the test fails.
            frmPrint preview = Application.OpenForms.OfType<frmPrint>().Last();
            Modal.Find<Button>(preview, "tbPrint").PerformClick();
            // The preview is closed so that the next print or test does not find it.
            preview.Close();
        }

        private int Replayed(int prodId, int whId)
        {
            // Reads the isreplay flag for one product in one warehouse of chain 3; 1 means its
            // labels were printed.
            return Convert.ToInt32(fixture.Host.Service.Store.Scalar("SELECT isreplay FROM stock WHERE prodid = @p AND whid = @w AND chainid = 3", "@p", prodId, "@w", whId));
        }

        [Fact]
        public void BillFormPrintsTheLinesLabelsAndMarksTheStockPrinted()
        {
            // Assert.Empty requires that the whole job showed no message box.
            Assert.Empty(Modal.Run(() =>
            {
                frmBarCodeByBill form = Open(new frmBarCodeByBill
                {
                    CurrentBillType = new BillType { Title = "销售单", Code = "SS", Mid = "8" },
                    IsOnline = true
                });
                Modal.Find<TextBox>(form, "txtBillCode").Text = "ss2000";
                Modal.Find<Button>(form, "btnSearch").PerformClick();
                // Searching "ss2000" must find exactly one bill, SS20000001.
                Assert.Equal(new object[] { "SS20000001" }, Modal.Find<DataGridView>(form, "gvBill").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单号"].Value));
                // Tab 1 holds the lines grid of the chosen bill.
                Modal.Find<TabControl>(form, "tabMain").SelectedIndex = 1;
                DataGridView lines = Modal.Find<DataGridView>(form, "gvDetail");
                // 数量/包装数: 5 of pack 1, 8 of pack 4
                Assert.Equal(new object[] { 5m, 2m }, lines.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["打印张数"].Value));
                // The "qty" source counts pieces, so the counts become 5 and 8.
                Modal.Find<ComboBox>(form, "cbCntField").SelectedValue = "qty";
                Assert.Equal(new object[] { 5m, 8m }, lines.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["打印张数"].Value));
                // the first line's count by hand
                Modal.Find<NumericUpDown>(form, "nudPrintCnt").Value = 3;
                Assert.Equal("销售单A4", Modal.Find<ComboBox>(form, "cbReportStyle").Text);
                // With IsOnline set, the print button opens a preview rather than printing
                // directly; PrintFromPreview presses its print button.
                Modal.Find<Button>(form, "btnPrint").PerformClick();
                PrintFromPreview();
            }));
            // The first line prints 3 labels (the count set by hand) and the second prints 8 (by
            // qty). That gives 11 rows, product 1 first and then product 4.
            Assert.Equal(new[] { "1", "1", "1", "4", "4", "4", "4", "4", "4", "4", "4" }, Output(printOut).Select(r => r["prodid"]));
            // The print marked product 4's stock in warehouse 1 as printed.
            Assert.Equal(1, Replayed(4, 1));
        }

        [Fact]
        public void SalesReturnFormPrintsTheTickedBillsLabelsOfAWarehouse()
        {
            Assert.Empty(Modal.Run(() =>
            {
                frmBarCodeByST form = Open(new frmBarCodeByST
                {
                    CurrentBillType = new BillType { Title = "销售退货单", Code = "ST", Mid = "4" },
                    IsOnline = true
                });
                Modal.Find<TextBox>(form, "txtCustomer").Text = "hsqx";
                Modal.Find<ComboBox>(form, "ddlRoute").Text = "城东线";
                Modal.Find<TextBox>(form, "txtCreater").Text = "店员";
                Modal.Find<DateTimePicker>(form, "dateBegin").Value = DateTime.Today.AddDays(-3);
                // The search filters on customer, route, creator, and a start date three days
                // back.
                Modal.Find<Button>(form, "btnSearch").PerformClick();
                DataGridView bills = Modal.Find<DataGridView>(form, "gvBill");
                Assert.Equal(new object[] { "ST20000001" }, bills.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单号"].Value));
                // tick the bill, 合并打印
                bills.Rows[0].Cells["cb_check"].Value = true;
                // Merging acts on the ticked bills only, so the tick above must come first.
                Modal.Find<Button>(form, "btnMerge").PerformClick();
                Modal.Find<ComboBox>(form, "cbx_store").SelectedValue = 1L;
                Modal.Find<Button>(form, "btnSearch_Det").PerformClick();
                // 数量/包装数: 2 of pack 1, 4 of pack 2
                Assert.Equal(new object[] { 2m, 2m }, Modal.Find<DataGridView>(form, "gvDetail").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["打印张数"].Value));
                Modal.Find<Button>(form, "btnPrint").PerformClick();
                PrintFromPreview();
            }));
            // Two labels each for products 1 and 5, matching the counts 2 and 2.
            Assert.Equal(new[] { "1", "1", "5", "5" }, Output(printOut).Select(r => r["prodid"]));
            Assert.Equal(1, Replayed(5, 1));
        }

        [Fact]
        public void ReturnsPendingFormPrintsOneLabelPerPieceWhenCountedByQuantity()
        {
            Assert.Empty(Modal.Run(() =>
            {
                frmBarCodeByTP form = Open(new frmBarCodeByTP
                {
                    CurrentBillType = new BillType { Title = "退货待处理", Code = "TP", Mid = "5" },
                    IsOnline = true
                });
                Modal.Find<TextBox>(form, "txtCustomer").Text = "东风";
                Modal.Find<DateTimePicker>(form, "dateBegins").Value = DateTime.Today.AddDays(-7);
                Modal.Find<Button>(form, "btnSearch").PerformClick();
                Assert.Equal(new object[] { "TP20000001" }, Modal.Find<DataGridView>(form, "gvBill").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单号"].Value));
                Modal.Find<TabControl>(form, "tabMain").SelectedIndex = 1;
                DataGridView lines = Modal.Find<DataGridView>(form, "gvDetail");
                // 3 of pack 2
                Assert.Equal(2m, lines.Rows[0].Cells["打印张数"].Value);
                Modal.Find<ComboBox>(form, "cbCntField").SelectedValue = "qty";
                // Counted by quantity, the same line gives one label per piece: 3.
                Assert.Equal(3m, lines.Rows[0].Cells["打印张数"].Value);
                Modal.Find<Button>(form, "btnPrint").PerformClick();
                PrintFromPreview();
            }));
            Assert.Equal(new[] { "2", "2", "2" }, Output(printOut).Select(r => r["prodid"]));
            // This bill's stock is in warehouse 2.
            Assert.Equal(1, Replayed(2, 2));
        }

        [Fact]
        public void StockLabelsPrintForTheShelvesMatchedFromTheLeft()
        {
            Assert.Empty(Modal.Run(() =>
            {
                // This form takes BillType rather than CurrentBillType and has no IsOnline
                // setting.
                frmKCBarCodeBill form = Open(new frmKCBarCodeBill { BillType = new BillType { Title = "补打条码", Code = "KC", Mid = "14" } });
                Modal.Find<ComboBox>(form, "cbbwhname").SelectedValue = 1L;
                Modal.Find<TextBox>(form, "txtStkid").Text = "A-01";
                // This is the match rule that the test's name calls matching from the left: "A-01"
                // matches A-01-01 and A-01-02.
                Modal.Find<ComboBox>(form, "cbbmatchrule").SelectedValue = "2";
                Modal.Find<Button>(form, "BtnSerch").PerformClick();
                Assert.Equal("配件条码.mrt", Modal.Find<ComboBox>(form, "cbReportStyle").Text);
                Modal.Find<Button>(form, "btnPrint").PerformClick();
                // No preview is looked for here; one DoEvents lets pending messages run before
                // Modal.Run returns.
                Application.DoEvents();
            }));
            List<Dictionary<string, string>> labels = Output(printOut);
            Assert.Equal(new[] { "A-01-01", "A-01-02" }, labels.Select(r => r["货位"]));
            // The part's QR code carries company 1001 of chain 3.
            Assert.Equal("https://r.partscloud.example?a=p&pcd=JL-0001&pid=1&x=1001", labels[0]["汽配云统一二维码"]);
        }

        [Fact]
        public void ShelfLabelsIncludeTheShelvesPickedFromTheStock()
        {
            List<string> messages = Modal.Run(() =>
            {
                frmKCBarCodeBill form = Open(new frmKCBarCodeBill { BillType = new BillType { Title = "制作货架标签", Code = "XX", Mid = "15" } });
                // Collects the shelves from the stock; the only message expected is its completion
                // notice, checked below.
                Modal.Find<Button>(form, "btnSyncStk").PerformClick();
                Modal.Find<ComboBox>(form, "cbbwhname").SelectedValue = 1L;
                Modal.Find<Button>(form, "BtnSerch").PerformClick();
                DataGridView shelves = Modal.Find<DataGridView>(form, "gvStkDetail");
                Assert.Equal(new object[] { "A-01-01", "A-01-02", "A-02-01", "A-03-01", "A-03-02" }, shelves.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["货位"].Value));
                // 全部清理, then two labels of one shelf
                Modal.Find<Button>(form, "btnEdit").PerformClick();
                // Row 2 is shelf A-02-01; after the clear, it is the only row with a count.
                Type(shelves, 2, "打印张数", "2");
                Assert.Equal("货架标签.mrt", Modal.Find<ComboBox>(form, "cbReportStyle").Text);
                // Click is used rather than PerformClick so that focus leaves the grid first and
                // the typed count is committed before printing.
                Click(form, "btnPrint");
                Application.DoEvents();
            });
            Assert.Equal(new[] { "提取配件库存货架完成" }, messages);
            // Two identical shelf codes for A-02-01, one per copy; the cleared rows print nothing.
            Assert.Equal(new[] { "https://r.partscloud.example?a=hj&id=1&c=A-02-01&x=1001", "https://r.partscloud.example?a=hj&id=1&c=A-02-01&x=1001" },
                Output(printOut).Select(r => r["仓位统一二维码"]));
        }

        [Fact]
        public void TheHiddenEditStyleButtonOpensTheDesignerWithTheLabels()
        {
            Assert.Empty(Modal.Run(() =>
            {
                frmKCBarCodeBill form = Open(new frmKCBarCodeBill { BillType = new BillType { Title = "补打条码", Code = "KC", Mid = "14" } });
                Modal.Find<TextBox>(form, "txtStkid").Text = "B-0";
                Modal.Find<Button>(form, "BtnSerch").PerformClick();
                Button edit = Modal.Find<Button>(form, "btnEditStyle");
                // The button starts hidden.
                Assert.False(edit.Visible);
                // double-clicking the search panel shows it
                Raise(Modal.Find<TableLayoutPanel>(form, "tlpSearch"), "OnDoubleClick", EventArgs.Empty);
                edit.PerformClick();
            }));
            // Edit-style writes a design section instead of a print section; its header is the
            // file's first line.
            Assert.StartsWith("== design report 5f0c2a61d3b84e0e9a1f6c2b7d4e8a10 table Table ", File.ReadAllLines(printOut)[0]);
            // The designer gets the rows the "B-0" search found.
            Assert.Equal(new[] { "B-01-01", "B-01-03", "B-02-01" }, Output(printOut, "design").Select(r => r["货位"]));
        }

        /// <summary>Types into a grid cell: the cell is chosen, edited, and left for the next control.</summary>
        internal static void Type(DataGridView grid, int row, string column, string text)
        {
            // The grid takes focus first so that BeginEdit can create its editing control;
            // EditingControl is null unless an edit is in progress.
            grid.Focus();
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            // The text sits only in the editing control until the grid loses focus, which is why
            // callers print through Click.
            grid.EditingControl.Text = text;
        }

        /// <summary>Clicks a button as the mouse does: it takes the focus (the control left commits its input), then clicks.</summary>
        internal static void Click(Control form, string name)
        {
            Button button = Modal.Find<Button>(form, name);
            // Moving focus triggers the Leave and validation of the control that had it, which
            // commits its input.
            button.Focus();
            // Lets those focus events finish before the click handler reads the values.
            Application.DoEvents();
            button.PerformClick();
        }

        /// <summary>Raises a control's event as the user's input would (its protected On... method).</summary>
        internal static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control by its exact parameter type, so KeyEventArgs
            // finds OnKeyUp(KeyEventArgs). Invoke calls it virtually, so an override in the
            // control's own class runs. An unknown name returns null from GetMethod and the call
            // then throws.
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }
    }
}
