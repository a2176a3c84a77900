using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;

namespace WebJobs
{
    /// <summary>
    /// What the login page does for the business layer: a request whose session holds the logged-in tenant, chain and
    /// user (the values LoginHelper reads).
    /// </summary>
    public static class WebLogin
    {
        public static HttpContext SignIn(int rentId, int chainId, int userId, string systemFlag = "1", bool isErp = true)
        {
            // Mono's System.Web swaps in its web configuration system when the first request is built; outside a web
            // host that finds no connection strings, so the program's own configuration (App.config) is put back. The
            // application's virtual path, which a host would set, lets System.Web read its own sections (e.g. the cache's).
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object programConfig = configSystem == null ? null : configSystem.GetValue(null);
            var context = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/erp/Default.aspx", string.Empty), new HttpResponse(new StringWriter()));
            var items = new SessionStateItemCollection();
            items["RentID"] = rentId.ToString();
            items["ChainId"] = chainId.ToString();
            items["UserId"] = userId.ToString();
            items["SystemFlag"] = systemFlag;
            items["IsErp"] = isErp;
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("erp", items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            if (programConfig != null) configSystem.SetValue(null, programConfig);
            return context;
        }
    }
}
