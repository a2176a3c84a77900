/*
 * Adds a login check and response compression on top of BasicPage for the site's pages. Render
 * turns on gzip or deflate output just before the page writes its markup. OnLoad stops any request
 * whose login values are missing: it logs the request, writes an alert script that sends the
 * browser to the login page, and ends the response. ReportBasePage runs the same check earlier, in
 * OnPreLoad, and uses its own redirect script with a path one level further up. Action and
 * ModuleId give pages their query-string values as empty strings rather than null.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Configuration;
using Zenberex.VCS_SAAS.Common;
using XFrame.Data;

using System.Security.Cryptography.X509Certificates;

using System.IO.Compression;
using System.IO;
using System.Web.UI.WebControls;
using System.Text;
namespace Zenberex.VCS_SAAS.Common
{
    public class BasePage : BasicPage
    {
        /// <summary>
        /// 功能编码 后台人员可以编辑
        /// 如果页面还有按钮权限，可继续设计，继续加属性设计为  ButtonAction ，将一并调用 具体功能重载实现即可
        /// </summary>
        public string ModuleCode
        {
            get { return _moduleCode; }
            set { _moduleCode = value; }
        } //系统模块编码

        private string _isStartCustomer = string.Empty; //是否启用客户单位检验 0 不启用 1 启用
        public string IsStartCustomer
        {
            get { return _isStartCustomer; }
            set { _isStartCustomer = value; }
        }
        /// <summary>
        /// Empty string when the query has no Action key, so callers can compare it without a null
        /// check.
        /// </summary>
        protected virtual string Action
        {
            get
            {
                return Request.QueryString["Action"] ?? string.Empty;
            }
        }
        private string _moduleCode = string.Empty;

        protected override void Render(HtmlTextWriter writer)
        {
            // The filter is set before base.Render so that all markup the page writes passes
            // through the compressing stream.
            doCompression();
            base.Render(writer);
        }

        /// <summary>
        /// 启用Gzip压缩
        /// </summary>
        public static void doCompression()
        {
            HttpContext context = HttpContext.Current;
            var request = context.Request;
            string acceptEncoding = request.Headers["Accept-Encoding"];
            var response = context.Response;
            // With no Accept-Encoding header the output stays uncompressed. Gzip is chosen over
            // deflate when a client lists both, and the header is upper-cased so that 'gzip' and
            // 'GZip' match alike.
            if (!string.IsNullOrEmpty(acceptEncoding))
            {
                acceptEncoding = acceptEncoding.ToUpperInvariant();

                if (acceptEncoding.Contains("GZIP"))
                {
                    response.Filter = new GZipStream(context.Response.Filter, CompressionMode.Compress);
                    response.AppendHeader("Content-encoding", "gzip");
                }
                else if (acceptEncoding.Contains("DEFLATE"))
                {
                    response.Filter = new DeflateStream(context.Response.Filter, CompressionMode.Compress);
                    response.AppendHeader("Content-encoding", "deflate");
                }
            }
            //设置基于编码的缓存变化
            response.Cache.VaryByHeaders["Accept-Encoding"] = true;
        }

        protected void MyJavaScriptAlertAndOpenNewWindowCloseSelf(string strMessage, string strUrl)
        {
            string strReturn = string.Format(@"
                <script language=""javascript"">
                    alert('{0}');
                    try{{
                        window.parent.location='{1}';
                    }}catch(ex){{
                        window.location='{1}';
                    }}
                </script>
                ", strMessage, strUrl);
            HttpContext.Current.Response.Write(strReturn);
            // Response.End stops the rest of the page lifecycle, so nothing after a call to this
            // method runs for the request.
            HttpContext.Current.Response.End();
        }

        public virtual string ModuleId
        {
            get { return Request.QueryString["ModuleID"] ?? string.Empty; }
        }

        /// <summary>
        /// Left empty so that controls rendered outside a server-side form, such as through
        /// RenderControl, do not throw.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }
        protected override void OnLoad(EventArgs e)
        {
            // A request missing any of the three login values is logged and redirected.
            // base.OnLoad is skipped on that path, so the page's Load handlers never run.
            if (string.IsNullOrEmpty(LoginHelper.UserId) || string.IsNullOrEmpty(LoginHelper.ChainId) || string.IsNullOrEmpty(LoginHelper.RentID))
            {
                JLogger.Current.Info("BasePage.OnLoad", string.Format("用户请求超时:<Path:{0}><RentID:{1}><Chainid:{2}><UserID:{3}><IP:{4}>", Request.Path,LoginHelper.RentID,LoginHelper.ChainId, LoginHelper.UserId, System.Web.HttpContext.Current.Request.UserHostAddress));
                MyJavaScriptAlertAndOpenNewWindowCloseSelf("登录超时，当前会话已失效，请重新登录！", "../default.aspx");
            }
            else
            {
                base.OnLoad(e);
                if (!IsPostBack)
                {
                    if ("1".Equals(IsStartCustomer, StringComparison.OrdinalIgnoreCase))
                    {
                    }

                }

            }

            
        }

        /// <summary>
        /// Null when the setting is absent.
        /// </summary>
        public virtual string VedioDomain
        {
            get { return ConfigurationManager.AppSettings["VedioDomain"]; }
        }
    }

    #region 报表基类页面
    public class ReportBasePage:BasePage
    {
          protected override  void OnPreLoad(EventArgs e)
        {
            base.OnPreLoad(e);
            // This runs before Load, so report pages stop an expired session before any Load
            // handler runs. The call here resolves to this class's static redirect, not to
            // BasePage's.
            if (string.IsNullOrEmpty(LoginHelper.UserId) || string.IsNullOrEmpty(LoginHelper.ChainId) || string.IsNullOrEmpty(LoginHelper.RentID))
            {
                JLogger.Current.Info("ReportBasePage.OnPreLoad", string.Format("用户请求超时:<Path:{0}><RentID:{1}><Chainid:{2}><UserID:{3}><IP:{4}>", Request.Path, LoginHelper.RentID,LoginHelper.ChainId,LoginHelper.UserId, System.Web.HttpContext.Current.Request.UserHostAddress));
                MyJavaScriptAlertAndOpenNewWindowCloseSelf("登录超时，当前会话已失效，请重新登录！", "../../default.aspx");
            }
        }

        /// <summary>
        /// Hides the inherited instance method of the same name. Unlike that method, this one sets
        /// only window.location, not the parent frame's location.
        /// </summary>
        public static void MyJavaScriptAlertAndOpenNewWindowCloseSelf(string message, string url)
        {
            string str = string.Empty;
            str += "<script language=\"javascript\">\n";
            str += "alert('"+message+"');window.location='"+ url+ "';\n";
            str += "</script>\n";
            HttpContext.Current.Response.Write(str);
            HttpContext.Current.Response.End();
        }

       
    }
    #endregion
}
