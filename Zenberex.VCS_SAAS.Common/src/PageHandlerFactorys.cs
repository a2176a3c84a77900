/*
 * Replaces the default page handler factory. Each request still gets its page from
 * PageHandlerFactory. For POST requests, the page's PreLoad event is hooked so that posted
 * TextBox, HtmlInputControl and HtmlTextArea values are passed through Common.InputText before
 * page code reads them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 调用页面处理类
    /// </summary>

    public class PageHandlerFactorys : IHttpHandlerFactory
    {
        public virtual IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            // PageHandlerFactory's constructor is not public, so CreateInstance is told to allow a
            // non-public one; a new factory is created for every request.
            PageHandlerFactory pageHandlerFactory = (PageHandlerFactory)Activator.CreateInstance(typeof(PageHandlerFactory), true);
            IHttpHandler httpHandler = pageHandlerFactory.GetHandler(context, requestType, url, pathTranslated);
            if ("POST".Equals(requestType, StringComparison.OrdinalIgnoreCase))
            {
                Page p = httpHandler as Page;
                if (p != null)
                {
                    // PreLoad runs after postback data has been loaded into controls, so the
                    // filtered values replace the posted ones before Page_Load sees them.
                    p.PreLoad += new EventHandler(FilterStrFactoryHandler_PreLoad);
                }
            }
            return httpHandler;
        }

        /// <summary>
        /// 页面载入时，过滤特殊字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterStrFactoryHandler_PreLoad(object sender, EventArgs e)
        {
            // Any exception is swallowed; fields not yet reached keep their posted values and the
            // request continues.
            try
            {
                Page p = sender as Page;
                System.Collections.Specialized.NameValueCollection n = p.Request.Form;
                foreach (string strItem in n.Keys)
                {
                    // Form keys with no matching control make FindControl return null, which fails
                    // every type test, so they are skipped.
                    Control c = p.FindControl(strItem);
                    if ((c as System.Web.UI.WebControls.TextBox) != null)
                    {
                        ((System.Web.UI.WebControls.TextBox)c).Text = Common.InputText(((System.Web.UI.WebControls.TextBox)c).Text);
                    }
                    else if ((c as HtmlInputControl) != null)
                    {
                        ((HtmlInputControl)c).Value = Common.InputText(((HtmlInputControl)c).Value);
                    }
                    else if ((c as HtmlTextArea) != null)
                    {
                        ((HtmlTextArea)c).Value = Common.InputText(((HtmlTextArea)c).Value);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Does nothing, so this factory never reuses or pools handlers.
        /// </summary>
        public virtual void ReleaseHandler(IHttpHandler handler)
        {
        }
    }
}
