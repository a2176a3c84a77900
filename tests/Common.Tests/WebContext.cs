/*
 * Supplies the hand-built hosting pieces that the web tests share. TestWorkerRequest plays the
 * server side of one request for the app at /app. It answers the runtime's questions about path,
 * verb and headers, and keeps every response header and body byte so a test can inspect them.
 * CreateApplication lays out a temporary application folder for ApplicationHost. Start sets
 * HttpContext.Current to a plain request with an optional session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;

// The tests build and unload AppDomains (ASP.NET hosts, cache config); under Mono that must not run beside other
// tests loading assemblies on other threads, so the tests of this assembly run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    /// <summary>
    /// A request built by hand (no web server): headers in, response bytes and headers out.
    /// </summary>
    internal class TestWorkerRequest : HttpWorkerRequest
    {
        /// <summary>
        /// The page name under /app, used to build both the URI path and the translated file path.
        /// </summary>
        private readonly string _page;
        /// <summary>
        /// Request headers by name; a null from the caller becomes an empty set.
        /// </summary>
        private readonly Dictionary<string, string> _headers;
        /// <summary>
        /// Every body byte the runtime sends, in order, including chunk framing when the response
        /// is chunked.
        /// </summary>
        public readonly MemoryStream Body = new MemoryStream();
        /// <summary>
        /// Header lookups ignore case, so tests can ask for Content-Type however the runtime
        /// spelled it.
        /// </summary>
        public readonly Dictionary<string, string> ResponseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set by EndOfRequest; PageHost.Get waits on it.
        /// </summary>
        public readonly System.Threading.ManualResetEvent Ended = new System.Threading.ManualResetEvent(false);

        public TestWorkerRequest(string page, Dictionary<string, string> headers)
        {
            _page = page;
            _headers = headers ?? new Dictionary<string, string>();
        }

        public override string GetUriPath() { return "/app/" + _page; }
        public override string GetQueryString() { return string.Empty; }
        public override string GetRawUrl() { return GetUriPath(); }
        public override string GetHttpVerbName() { return "GET"; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 50000; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        public override string GetServerName() { return "localhost"; }
        public override string GetAppPath() { return "/app"; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string MapPath(string virtualPath)
        {
            // Strips the five characters of /app/, so /app/x.aspx maps to x.aspx under the
            // application folder. The four-character /app itself maps to the folder.
            string relative = virtualPath.Length > 4 ? virtualPath.Substring(5) : string.Empty;
            return System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, relative.Replace('/', System.IO.Path.DirectorySeparatorChar));
        }
        /// <summary>
        /// AppDomainAppPath can be null when the HttpContext is built directly in the test domain,
        /// so an empty base is used then.
        /// </summary>
        public override string GetFilePathTranslated() { return System.IO.Path.Combine(HttpRuntime.AppDomainAppPath ?? "", _page); }

        public override string GetKnownRequestHeader(int index)
        {
            string value;
            // Looks the header up by its standard name, such as Accept-Encoding. A missing header
            // gives null, which the runtime reads as absent.
            return _headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }

        /// <summary>
        /// Status and file sends are dropped; only headers and in-memory body bytes are kept.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { }
        public override void SendKnownResponseHeader(int index, string value) { ResponseHeaders[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { ResponseHeaders[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Ended.Set(); }
    }

    internal static class WebContext
    {
        /// <summary>
        /// A temporary ASP.NET application folder: this test's assemblies in bin/ and a web.config with the given
        /// httpHandlers entry. The caller deletes it.
        /// </summary>
        public static string CreateApplication(string handler)
        {
            // A GUID in the name gives each call its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "common-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            // Every DLL beside the tests goes to bin, so the hosted domain can load the test types
            // and the handler types named in web.config.
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(dll, Path.Combine(dir, "bin", Path.GetFileName(dll)));
            }
            File.WriteAllText(Path.Combine(dir, "web.config"), "<?xml version=\"1.0\"?><configuration><system.web><httpHandlers>"
                + handler + "</httpHandlers></system.web></configuration>");
            return dir;
        }

        /// <summary>
        /// HttpContext.Current for a plain request, with a session holding the given values (none: no session).
        /// </summary>
        public static HttpContext Start(Dictionary<string, object> session)
        {
            var context = new HttpContext(new HttpRequest("x.aspx", "http://localhost/app/x.aspx", string.Empty), new HttpResponse(new StringWriter()));
            // With no dictionary the request has no session at all, not an empty one.
            if (session != null)
            {
                var items = new SessionStateItemCollection();
                foreach (var pair in session)
                {
                    items[pair.Key] = pair.Value;
                }
                // The container is a new, writable, in-process session with id s1 and a 20-minute
                // timeout. It is attached to the context so HttpContext.Session returns it.
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s1", items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            }
            HttpContext.Current = context;
            return context;
        }
    }
}
