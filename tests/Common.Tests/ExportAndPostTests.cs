/*
 * Checks the Excel export and the HTTP post helpers through real plumbing rather than mocks. The
 * export runs under an HttpContext built on TestWorkerRequest. Its captured chunked body is
 * unchunked and read back with NPOI to check the sheet names, headers, chosen columns and the
 * split of rows across sheets. The post helpers are called against an HttpListener on a free
 * loopback port. The listener echoes each request's verb, path, content type and body, so each
 * assertion compares what a helper sent with what it returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using XFrame.Data;
using Xunit;
using Zenberex.VCS_SAAS.Common;

namespace Common.Tests
{
    /// <summary>The Excel export written to the response, and the HTTP post helpers against a server on 127.0.0.1.</summary>
    public class ExportAndPostTests
    {
        /// <summary>
        /// Binding port 0 on loopback lets the OS pick a free port. The port is read and then
        /// released so the caller can bind it.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // runs the export as a page would, and gives back what the response sent
        private static TestWorkerRequest Export(DataTable rows, string fileName, List<ExpColumn> columns)
        {
            var wr = new TestWorkerRequest("list.aspx", null);
            var context = new HttpContext(wr);
            // HttpContext.Current is set only for the call. The finally clears it so no later test
            // sees this request.
            HttpContext.Current = context;
            try
            {
                ExcelExportHelper.ExportDataTableToExcel(rows, fileName, columns);
                context.Response.Flush(); // the end of the request sends what was written
            }
            catch (ThreadAbortException)
            {
                // Response.End raises ThreadAbortException. ResetAbort cancels it so this thread
                // goes on to return the captured request.
                Thread.ResetAbort();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return wr;
        }

        // the body of a chunked response
        private static byte[] Unchunk(byte[] sent)
        {
            var body = new MemoryStream();
            // Each chunk is a hex size line ending in CRLF, then the data, then CRLF. For a body
            // of hello and then the final zero chunk, size 5 copies bytes 3 to 7 and moves at to
            // 10. The zero chunk copies nothing and moves at to 15, the full length, which ends
            // the loop.
            for (int at = 0; at < sent.Length;)
            {
                int end = Array.IndexOf(sent, (byte)'\r', at);
                int size = Convert.ToInt32(Encoding.ASCII.GetString(sent, at, end - at), 16);
                body.Write(sent, end + 2, size);
                at = end + 2 + size + 2;
            }
            return body.ToArray();
        }

        [Fact]
        public void TableIsExportedAsXlsWithTheChosenColumnsInSheetsOf65533Rows()
        {
            // The metadata maps field to header. Its row order, NAME then CODE, sets the column
            // order, and QTY, which it lacks, is left out of the sheet.
            var meta = new DataTable();
            meta.Columns.Add("field");
            meta.Columns.Add("name");
            meta.Rows.Add("NAME", "名称");
            meta.Rows.Add("CODE", "编码");
            var rows = new DataTable();
            rows.Columns.Add("CODE");
            rows.Columns.Add("NAME");
            rows.Columns.Add("QTY", typeof(int));
            // There are 65534 data rows. The first sheet holds the header in row 0 and 65533 rows,
            // A0 to A65532, so its LastRowNum is 65533. The one row left, A65533, goes to row 1 of
            // the second sheet.
            for (int i = 0; i < 65534; i++) rows.Rows.Add("A" + i, "刹车片", i);

            TestWorkerRequest wr = Export(rows, "库存", ExcelExportHelper.GetColumnsFromMetaData(meta));

            // Only the media type is compared, since a charset parameter may follow the semicolon.
            Assert.Equal("application/ms-excel", wr.ResponseHeaders["Content-Type"].Split(';')[0]);
            Assert.Equal("attachment;filename=" + HttpUtility.UrlEncode("库存") + ".xls", wr.ResponseHeaders["Content-Disposition"]);
            Assert.Equal("chunked", wr.ResponseHeaders["Transfer-Encoding"]);
            var book = new HSSFWorkbook(new MemoryStream(Unchunk(wr.Body.ToArray())));
            Assert.Equal(new[] { "库存(0)", "库存(1)" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
            ISheet first = book.GetSheetAt(0), second = book.GetSheetAt(1);
            Assert.Equal(new[] { "名称", "编码" }, first.GetRow(0).Cells.Select(c => c.StringCellValue));
            Assert.Equal(new[] { "刹车片", "A0" }, first.GetRow(1).Cells.Select(c => c.StringCellValue));
            Assert.Equal(65533, first.LastRowNum);
            Assert.Equal(1, second.LastRowNum);
            Assert.Equal("A65533", second.GetRow(1).GetCell(1).StringCellValue);

            // An empty table is expected to send no body bytes at all.
            rows.Clear();
            Assert.Equal(0, Export(rows, "库存", ExcelExportHelper.GetColumnsFromMetaData(meta)).Body.Length);
        }

        [Fact]
        public void PostHelpersSendTheFormAndReadTheAnswer()
        {
            int port = FreePort();
            string url = "http://127.0.0.1:" + port + "/api/order?id=7";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task serving = Task.Run(() =>
            {
                // The server answers exactly four requests, one per helper call below, and
                // serving.Wait returns once all four are done.
                for (int i = 0; i < 4; i++)
                {
                    HttpListenerContext c = listener.GetContext();
                    string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery + " " + c.Request.ContentType + " " + body);
                    c.Response.OutputStream.Write(answer, 0, answer.Length);
                    c.Response.Close();
                }
            });
            try
            {
                Assert.Equal("POST /api/order?id=7 application/x-www-form-urlencoded code=A1&name=刹车片", HttpPostCommunication.Send(url, Encoding.UTF8.GetBytes("code=A1&name=刹车片")));
                Assert.Equal("POST /api/order?id=7 application/x-www-form-urlencoded qty=2", HttpsRequestUtils.Post(url, "qty=2"));
                Assert.Equal("POST /api/order?id=7 application/x-www-form-urlencoded a=1", Utils.GetHttpPost(url, "a=1"));
                // The GET helper with an empty body is still expected to report the form content
                // type.
                Assert.Equal("GET /api/order?id=7 application/x-www-form-urlencoded ", Utils.GetHttpGet(url, ""));
                serving.Wait();
            }
            finally
            {
                // The listener is closed even when an assertion fails, so the port and the serving
                // thread are released.
                listener.Close();
            }

            // Nothing listens on this fresh port, so Send cannot connect. It is expected to return
            // a JSON state of -1 rather than throw.
            Assert.Equal("{\"state\":\"-1\"}", HttpPostCommunication.Send("http://127.0.0.1:" + FreePort() + "/", new byte[] { 1 }));
        }
    }
}
