using System.IO;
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
            var context = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/erp/Default.aspx", string.Empty), new HttpResponse(new StringWriter()));
            var items = new SessionStateItemCollection();
            items["RentID"] = rentId.ToString();
            items["ChainId"] = chainId.ToString();
            items["UserId"] = userId.ToString();
            items["SystemFlag"] = systemFlag;
            items["IsErp"] = isErp;
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("erp", items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return context;
        }
    }
}
