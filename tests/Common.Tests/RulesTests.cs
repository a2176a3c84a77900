/*
 * Pins down the string, paging, JSON and token helpers by exact expected outputs. Each assertion
 * is a worked example of one rule. The rules cover which pieces of text are removed, how Oracle
 * date filters and quoting are built, and how a page-number window is laid out. They also cover
 * how JSON rows become string columns and when a token is refused.
 */
using System;
using System.Data;
using Xunit;
using Zenberex.VCS_SAAS.Common;

namespace Common.Tests
{
    public class RulesTests
    {
        [Fact]
        public void InputTextStripsSqlAndScript()
        {
            // The quote, the word drop, the semicolon, the double dash, the underscore, the
            // question mark, the script block and the stray angle bracket are all expected to
            // vanish while spaces stay. All-space input gives an empty string.
            Assert.Equal(" table x ab ", Zenberex.VCS_SAAS.Common.Common.InputText(" dr'op table x; --a_b? <script>alert(1)</script>> "));
            Assert.Equal("", Zenberex.VCS_SAAS.Common.Common.InputText("   "));
        }

        [Fact]
        public void StringerHelpConvertsWidthBuildsOracleDatesAndCuts()
        {
            // Half-width letters and digits map to full-width and back. The Chinese character is
            // already full-width and stays as it is.
            Assert.Equal("ａｂ１汉", StringerHelp.ToSBCCase("ab1汉"));
            Assert.Equal("ab1汉", StringerHelp.ToDBCCase("ａｂ１汉"));

            // With both dates the filter becomes a Between from the start at 00:00:00 to the end
            // at 23:59:59, and the given prefix is not kept. With only a start that already
            // carries a time, the result is a >= filter with no leading And. With neither date,
            // the result is empty.
            Assert.Equal(" And t.dates Between to_date('2024-01-02 00:00:00','yyyy-mm-dd hh24:mi:ss') And to_date('2024-01-31 23:59:59','yyyy-mm-dd hh24:mi:ss')",
                StringerHelp.JoinDateString(" and 1=1", "t.dates", "2024-01-02", "2024-01-31"));
            Assert.Equal("d >= to_date('2024-01-02 08:30:00','yyyy-mm-dd hh24:mi:ss')", StringerHelp.JoinDateString("", "d", "2024-01-02 08:30:00", ""));
            Assert.Equal("", StringerHelp.JoinDateString(" and 1=1", "d", "", ""));
            // A single quote in the value is doubled inside the to_date literal.
            Assert.Equal("to_date('x'' or 1=1','yyyy-mm-dd hh24:mi:ss')", StringerHelp.GetOracleDate("x' or 1=1"));

            // a Chinese character takes two places
            Assert.Equal("汉字...", StringerHelp.CutString("汉字abc", 3, true));
            // A string shorter than the limit comes back unchanged, with no ellipsis.
            Assert.Equal("abc", StringerHelp.CutString("abc", 5));

            // initials through the characters' GB2312 codes
            Assert.Equal("SCPa1", StringerHelp.GetChineseSpell("刹车片a1"));
        }

        [Fact]
        public void PageNumbersShowAWindowAroundTheCurrentPage()
        {
            // Current page 5 of 20 with a window of 5 shows pages 3 to 7, with 5 as a span. First
            // and last links are added, and their href puts ?& before the parameter.
            Assert.Equal("<a href=\"list.aspx?&page=1\">&laquo;</a>"
                + "<a href=\"list.aspx?page=3\">3</a><a href=\"list.aspx?page=4\">4</a><span>5</span>"
                + "<a href=\"list.aspx?page=6\">6</a><a href=\"list.aspx?page=7\">7</a>"
                + "<a href=\"list.aspx?&page=20\">&raquo;</a>",
                Utils.GetPageNumbers(5, 20, "list.aspx", 5, "page", null));
            // near the start no first-page link; when all pages fit, no end links
            Assert.StartsWith("<span>1</span><a href=\"list.aspx?a=1&p=2#top\">2</a>", Utils.GetPageNumbers(1, 20, "list.aspx?a=1", 5, "p", "#top"));
            // Two pages fit in a window of 5, so there are no end links, and an empty parameter
            // name falls back to page.
            Assert.Equal("<a href=\"l?page=1\">1</a><span>2</span>", Utils.GetPageNumbers(2, 2, "l", 5, "", null));
        }

        [Fact]
        public void JsonToDataTableReadsRowsAsStrings()
        {
            // Columns come from the keys of the rows. The full-width comma in a value is expected
            // to come back as an ASCII comma.
            DataTable table = Utils.JsonToDataTable("{\"rows\":[{\"a\":\"1\",\"b\":\"x，y\"},{\"a\":\"2\",\"b\":\"z\"}]}");
            Assert.Equal(new[] { "a", "b" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("x,y", table.Rows[0]["b"]);
            Assert.Equal("2", table.Rows[1]["a"]);
        }

        [Fact]
        public void TokenHoldsForItsUserAndADay()
        {
            string token = TokenUtil.GenerateToken(42);
            Assert.True(TokenUtil.CheckToken(token, 42));
            Assert.False(TokenUtil.CheckToken(token, 43));
            Assert.False(TokenUtil.CheckToken("", 42));
            Assert.False(TokenUtil.CheckToken("not-a-token!", 5));

            // The test builds a token of the user id, a colon and the shifted number, dated two
            // days back, and encodes it. CheckToken must refuse it as too old even though the user
            // id matches.
            DateTime old = DateTime.Now.AddDays(-2);
            long val = old.Year * 1000000L + old.Month * 10000 + old.Day * 100 + old.Hour + 42;
            Assert.False(TokenUtil.CheckToken(XFrame.Util._c.ToBase64String("42:" + (val << 1)), 42));
        }
    }
}
