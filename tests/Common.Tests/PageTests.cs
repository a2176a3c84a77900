/*
 * Runs ZenberexPage behaviour in two ways. One is a full request through the ASP.NET runtime, in
 * an application domain that ApplicationHost creates over a folder from
 * WebContext.CreateApplication. The other is a direct call to doCompression under a hand-built
 * HttpContext. The first checks that a page requested without a login gets an alert script and
 * never runs its own Load output. The second checks the response filter and Content-Encoding
 * chosen from Accept-Encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Xunit;
using Zenberex.VCS_SAAS.Common;

namespace Common.Tests
{
    /// <summary>A page that needs a login; Load leaves a mark in the output.</summary>
    public class NoLoginPage : ZenberexPage
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The test expects this mark to be missing, so the base class must end the response
            // before this line runs.
            Response.Write("LOADED");
        }
    }

    /// <summary>Runs requests through the ASP.NET runtime of an application domain that ApplicationHost set up.</summary>
    public class PageHost : MarshalByRefObject
    {
        /// <summary>
        /// Called across the application-domain boundary, which is why the class derives from
        /// MarshalByRefObject.
        /// </summary>
        public string Get(string page)
        {
            var wr = new TestWorkerRequest(page, null);
            HttpRuntime.ProcessRequest(wr);
            // EndOfRequest sets Ended once the runtime finishes the request. The wait is capped at
            // 20 seconds so a stuck request cannot hang the test.
            wr.Ended.WaitOne(20000);
            return Encoding.UTF8.GetString(wr.Body.ToArray());
        }
    }

    public class PageTests
    {
        [Fact]
        public void PageWithoutLoginWritesAlertAndEnds()
        {
            string dir = WebContext.CreateApplication("<add verb=\"*\" path=\"nologin.test\" type=\"Common.Tests.NoLoginPage, Common.Tests\" />");
            try
            {
                // The virtual path /app matches the app path that TestWorkerRequest reports.
                var host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/app", dir);

                string body = host.Get("nologin.test");

                Assert.Contains("alert('登录超时，当前会话已失效，请重新登录！');", body);
                Assert.Contains("window.parent.location='../default.aspx';", body);
                Assert.DoesNotContain("LOADED", body);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CompressesAsAcceptEncodingAsks()
        {
            // Each case pairs an Accept-Encoding value with the expected encoding. Gzip wins when
            // both are offered, deflate is matched regardless of case, and no header means no
            // compression.
            var cases = new[] { new[] { "gzip, deflate", "gzip" }, new[] { "DEFLATE", "deflate" }, new string[] { null, null } };
            foreach (string[] c in cases)
            {
                var wr = new TestWorkerRequest("x.aspx", c[0] == null ? null : new Dictionary<string, string> { { "Accept-Encoding", c[0] } });
                var context = new HttpContext(wr);
                HttpContext.Current = context;
                try
                {
                    ZenberexPage.doCompression();
                    context.Response.Write("hello");
                    context.Response.Flush();
                }
                finally
                {
                    HttpContext.Current = null;
                }
                string sent;
                // TryGetValue leaves sent null when no Content-Encoding header was sent, which
                // matches the null expected in the last case.
                wr.ResponseHeaders.TryGetValue("Content-Encoding", out sent);
                Assert.Equal(c[1], sent);
                Assert.Equal(c[1] == "gzip", context.Response.Filter is GZipStream);
                Assert.Equal(c[1] == "deflate", context.Response.Filter is DeflateStream);
            }
        }
    }
}
