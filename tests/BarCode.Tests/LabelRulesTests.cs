/*
 * Checks the rules the label jobs rest on. GenBarCodePrintTable is called on hand-built tables to
 * test copy counts and QR code columns. The bill form is driven to see which print count each
 * count source and pack size give. Printing is refused when every count is cleared. Each bill type
 * is checked for the form it opens from a token start. Through LabelTestBase, each test is logged
 * in to chain 3 with a fresh print file, and controls are driven with LabelJobsTests' helpers.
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
    /// The rules the label jobs rest on: the label table (copies, QR codes), the count sources and the pack size of
    /// the label forms, and which form a bill type opens at a token start.
    /// </summary>
    public class LabelRulesTests : LabelTestBase
    {
        public LabelRulesTests(SoaStandInFixture fixture) : base(fixture)
        {
        }

        private static object[] Counts(DataGridView lines)
        {
            // Returns the print counts in grid row order.
            return lines.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["打印张数"].Value).ToArray();
        }

        [Fact]
        public void EachRowPrintsAsManyCopiesAsItsCountRoundedUp()
        {
            DataTable source = new DataTable("Table");
            source.Columns.Add("配件编码");
            source.Columns.Add("打印张数", typeof(decimal));
            source.Rows.Add("A", 2.2m);
            source.Rows.Add("B", 0m);
            source.Rows.Add("C", -1m);
            source.Rows.Add("D", 1m);
            // Copies are rounded up: 2.2 gives 3 copies of A. Counts of 0 and -1 give none, and 1
            // gives one copy of D. Output follows the source row order.
            DataTable labels = AppUtil.GenBarCodePrintTable(source);
            Assert.Equal(new object[] { "A", "A", "A", "D" }, labels.Rows.Cast<DataRow>().Select(r => r["配件编码"]));
            // the form's own table stays as it was
            Assert.Equal(4, source.Rows.Count);
            Assert.Equal(2, source.Columns.Count);
        }

        [Fact]
        public void PartAndShelfLabelsGetTheQrCodesOfTheCurrentChainsCompany()
        {
            DataTable source = new DataTable("Table");
            source.Columns.Add("prodcode");
            source.Columns.Add("prodid", typeof(int));
            source.Columns.Add("批次条码");
            source.Columns.Add("whid", typeof(int));
            source.Columns.Add("stkid");
            source.Columns.Add("打印张数", typeof(decimal));
            // The first row has an empty batch code, the second a real one.
            source.Rows.Add("JL-0001", 1, "", 1, "A-01-01", 1m);
            source.Rows.Add("SCP-003", 3, "PC2000010001", 1, "A-01-02", 1m);
            DataTable labels = AppUtil.GenBarCodePrintTable(source);
            Assert.Equal("https://r.partscloud.example?a=p&pcd=JL-0001&pid=1&x=1001", labels.Rows[0]["汽配云统一二维码"]);
            // The batch code is added to the part code only when it is not empty.
            Assert.Equal("https://r.partscloud.example?a=p&pcd=SCP-003&pid=3&x=1001&batchcode=PC2000010001", labels.Rows[1]["汽配云统一二维码"]);
            // The shop code uses the domain "demo" of the logged-in chain.
            Assert.Equal("http://demo.partscloud.example?pcd=JL-0001&pid=1", labels.Rows[0]["本店电商二维码"]);
            Assert.Equal("https://r.partscloud.example?a=hj&id=1&c=A-01-02&x=1001", labels.Rows[1]["仓位统一二维码"]);
        }

        [Fact]
        public void StockCountLabelsFollowTheChosenCountSource()
        {
            Assert.Empty(Modal.Run(() =>
            {
                frmBarCodeByBill form = LabelJobsTests.Open(new frmBarCodeByBill
                {
                    CurrentBillType = new BillType { Title = "盘点调整单", Code = "SK", Mid = "6" },
                    IsOnline = true
                });
                Modal.Find<TabControl>(form, "tabMain").SelectedIndex = 1;
                DataGridView lines = Modal.Find<DataGridView>(form, "gvDetail");
                ComboBox source = Modal.Find<ComboBox>(form, "cbCntField");
                // lines: difference -3, counted 17 of pack 4; difference 2, counted 12 of pack 2
                // 盈亏数: the signed difference in packs
                Assert.Equal(new object[] { 0m, 1m }, Counts(lines));
                source.SelectedValue = "realqty";
                // Counted stock in packs: 17/4 = 4.25 rounds up to 5, and 12/2 = 6.
                Assert.Equal(new object[] { 5m, 6m }, Counts(lines));
                // 数量: pieces, a loss as many as a gain
                source.SelectedValue = "printnumber";
                Assert.Equal(new object[] { 3m, 2m }, Counts(lines));
                // 数量/包装数: packs, a loss as many as a gain
                source.SelectedValue = "pageqty";
                // 3/4 rounds up to 1, and 2/2 = 1.
                Assert.Equal(new object[] { 1m, 1m }, Counts(lines));
            }));
        }

        [Fact]
        public void APackSizeEndsTheBarcodeAndDividesTheCount()
        {
            Assert.Empty(Modal.Run(() =>
            {
                frmBarCodeByBill form = LabelJobsTests.Open(new frmBarCodeByBill
                {
                    CurrentBillType = new BillType { Title = "采购入库单", Code = "PP", Mid = "1" },
                    IsOnline = true
                });
                Modal.Find<TabControl>(form, "tabMain").SelectedIndex = 1;
                DataGridViewRow line = Modal.Find<DataGridView>(form, "gvDetail").Rows[0];
                // 10 pieces of pack 1
                Assert.Equal(10m, line.Cells["打印张数"].Value);
                TextBox pack = Modal.Find<TextBox>(form, "txtBZ");
                pack.Text = "4";
                // Key-up pads the pack size to three digits and puts it at the end of the line's
                // barcode.
                LabelJobsTests.Raise(pack, "OnKeyUp", new KeyEventArgs(Keys.D4));
                Assert.Equal("004", pack.Text);
                Assert.Equal("6900000000011004", line.Cells["条形码"].Value);
                Assert.Equal("004", line.Cells["包装数"].Value);
                LabelJobsTests.Raise(pack, "OnLeave", EventArgs.Empty);
                // Leaving the box divides the count: 10/4 = 2.5 rounds up to 3.
                Assert.Equal(3m, Convert.ToDecimal(line.Cells["打印张数"].Value));
                pack.Text = "0";
                LabelJobsTests.Raise(pack, "OnKeyUp", new KeyEventArgs(Keys.D0));
                LabelJobsTests.Raise(pack, "OnLeave", EventArgs.Empty);
                // A pack size of 0 gives a count of 0.
                Assert.Equal(0m, Convert.ToDecimal(line.Cells["打印张数"].Value));
            }));
        }

        [Fact]
        public void ClearingAllCountsLeavesNothingToPrint()
        {
            List<string> messages = Modal.Run(() =>
            {
                frmBarCodeByBill form = LabelJobsTests.Open(new frmBarCodeByBill
                {
                    CurrentBillType = new BillType { Title = "其他出库单", Code = "OO", Mid = "12" },
                    IsOnline = true
                });
                Modal.Find<TabControl>(form, "tabMain").SelectedIndex = 1;
                // Click moves focus as a mouse click would, so each button sees committed input.
                LabelJobsTests.Click(form, "btnSetEmpty");
                LabelJobsTests.Click(form, "btnPrint");
            });
            Assert.Equal(new[] { "打印数量为空，无法打印！" }, messages);
            // The file is still empty, so nothing was printed after the refusal.
            Assert.Equal("", File.ReadAllText(printOut));
        }

        [Theory]
        [InlineData("PP", "frmBarCodeByBill")]
        [InlineData("ST", "frmBarCodeByST")]
        [InlineData("TP", "frmBarCodeByTP")]
        [InlineData("XX", "frmKCBarCodeBill")]
        [InlineData("PO", null)]
        public void TheBillTypeDecidesTheFormATokenStartOpens(string type, string expected)
        {
            // Token "T1", bill id "1", the bill type, and chain "3".
            PrintMenu menu = new PrintMenu("T1", "1", type, "3");
            string opened = null;
            // Records the type of the first dialog seen; returning false lets Modal.Run close it.
            Modal.Run(menu.Show, form =>
            {
                opened = form.GetType().Name;
                return false;
            });
            menu.Close();
            // For "PO", no form opens and opened stays null.
            Assert.Equal(expected, opened);
        }
    }
}
