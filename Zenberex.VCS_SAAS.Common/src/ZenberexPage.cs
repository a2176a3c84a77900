/*
 * Base page that reads action, module and modal values from the request, turns away requests whose
 * login data is missing, and compresses output. OnPreLoad checks LoginHelper's user, chain and
 * rent ids. If any is empty, it logs the request, writes an alert script that sends the browser to
 * the login page, and ends the response. Render installs gzip or deflate on the response filter
 * before the base page writes markup. ModuleName looks up the module name in xt_module and keeps
 * it in a field for the page's lifetime.
 */
using System;
using System.Web.UI;

namespace Zenberex.VCS_SAAS.Common
{
    public class ZenberexPage : BasicPage
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public string Action
        {
            // A missing query value becomes an empty string, so callers can compare without null
            // checks.
            get { return Request.QueryString["Action"] ?? string.Empty; }
        }

        /// <summary>
        /// 模块编号
        /// </summary>
        private string _moduleCode=string.Empty;
        public string ModuleCode
        {
            set
            {
                _moduleCode = value;
            }
            get { return _moduleCode; }
        }

        /// <summary>
        /// 是否默认启动
        /// </summary>
        private string _isStartCustomer=string.Empty;
        public string IsStartCustomer
        {
            set
            {
                _isStartCustomer = value;
            }
            get { return _isStartCustomer; }
        }

        /// <summary>
        /// 是否弹出窗口
        /// </summary>
        public string IsModal
        {
            // Request[...] searches the query string, form, cookies and server variables, so
            // is_modal may come from any of them, unlike ModuleID, which is read from the query
            // string only.
            get{ return Request["is_modal"] ?? string.Empty;}
        }

        /// <summary>
        /// 功能编号
        /// </summary>
        public string ModuleId
        {
            get { return Request.QueryString["ModuleID"] ?? string.Empty; }
        }

        /// <summary>
        /// 模块名称
        /// </summary>
        private string _modeulName = string.Empty;
        protected string ModuleName
        {
            get 
            {
                // The lookup runs only while the cached name is empty and _c.ToInt(ModuleId) is
                // above zero, so an empty result is looked up again on the next access.
                if (string.IsNullOrEmpty(_modeulName) && XFrame.Util._c.ToInt(ModuleId) > 0)
                {
                    DAL.OracleDataAccess da = DAL.OracleDataAccess.CreateDataAccess();
                    try
                    {
                        // A number rather than the raw ModuleID text is formatted into the query;
                        // any query failure is swallowed and leaves the name empty.
                        string sqlCmd = string.Format("select t.modulename from xt_module t where t.moduleid={0} ", XFrame.Util._c.ToInt(ModuleId));
                        _modeulName = XFrame.Util._c.IfNull(da.ExecuteScalar(sqlCmd));
                    }
                    catch
                    { }
                }
                return _modeulName;
            }

        }

        /// <summary>
        /// Returns null when the VedioDomain app setting is absent.
        /// </summary>
        public virtual string VedioDomain
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["VedioDomain"]; }
        }

        protected override void OnPreLoad(EventArgs e)
        {
            base.OnPreLoad(e);
            // Any one of the three session values being empty counts as a timeout. Logging comes
            // first because the redirect call ends the response.
            if (string.IsNullOrEmpty(LoginHelper.UserId) || string.IsNullOrEmpty(LoginHelper.ChainId) || string.IsNullOrEmpty(LoginHelper.RentID))
            {
                XFrame.Data.JLogger.Current.Info("ZenberexPage.OnPreLoad",string.Format("用户请求超时:<Path:{0}><RentID:{1}><Chainid:{2}><UserID:{3}><IP:{4}>", Request.Path, LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, System.Web.HttpContext.Current.Request.UserHostAddress));
                MyJavaScriptAlertAndOpenNewWindowCloseSelf("登录超时，当前会话已失效，请重新登录！", "../default.aspx");
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The filter has to be installed before base.Render writes markup, so that all page
            // output passes through compression.
            doCompression();
            base.Render(writer);
        }

        /// <summary>
        /// 对响应流施用 GZip 或 Deflate 压缩。
        /// </summary>
        public static void doCompression()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            System.Web.HttpRequest request = context.Request;
            string accept_encoding = request.Headers["Accept-Encoding"];
            System.Web.HttpResponse response = context.Response;

            if (!string.IsNullOrEmpty(accept_encoding))
            {
                // Upper-casing makes the match case-insensitive; gzip wins when both are offered,
                // e.g. "gzip, deflate, br" gives gzip.
                accept_encoding = accept_encoding.ToUpperInvariant();

                if (accept_encoding.Contains("GZIP"))
                {
                    response.Filter = new System.IO.Compression.GZipStream(context.Response.Filter, System.IO.Compression.CompressionMode.Compress);
                    response.AppendHeader("Content-encoding", "gzip");
                }
                else if (accept_encoding.Contains("DEFLATE"))
                {
                    response.Filter = new System.IO.Compression.DeflateStream(context.Response.Filter, System.IO.Compression.CompressionMode.Compress);
                    response.AppendHeader("Content-encoding", "deflate");
                }
            }
            // Vary on Accept-Encoding is set even when nothing is compressed, so caches keep
            // compressed and plain copies apart.
            response.Cache.VaryByHeaders["Accept-Encoding"] = true;
        }

        /// <summary>
        /// Alert JS提示框
        /// </summary>
        /// <param name="strMessage"></param>
        /// <param name="strUrl"></param>
        public static void MyJavaScriptAlertAndOpenNewWindowCloseSelf(string strMessage, string strUrl)
        {
            // The script tries the parent window first so that a page inside a frame redirects the
            // whole frameset; if accessing the parent throws, the current window navigates
            // instead.
            string JavaScriptAlert = string.Format(@"
                <script language=""javascript"">
                    alert('{0}');
                    try{{
                        window.parent.location='{1}';
                    }}catch(ex){{
                        window.location='{1}';
                    }}
                </script>
                ", strMessage, strUrl);

            System.Web.HttpContext.Current.Response.Write(JavaScriptAlert);
            // Ending the response stops further page processing once the script has been written.
            System.Web.HttpContext.Current.Response.End();
        }

        /// <summary>
        /// An empty override lets controls render outside a server form, for example through
        /// RenderControl, without the usual exception.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsPostBack)
            {
                //是否启动提示
                if (IsStartCustomer == "1")
                {
                }
            }
        }
    }
}
