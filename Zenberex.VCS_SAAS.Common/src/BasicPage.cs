/*
 * Base page that adds stylesheet and script links to the page head during OnInit. Each resource
 * URL is built from AppResourceUrl, which reads a configured base or falls back to a folder under
 * the application root, plus an optional version query taken from configuration. Subclasses supply
 * their own files by overriding CssResources and JsResources, and the shared application script is
 * appended after them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Configuration;


namespace Zenberex.VCS_SAAS.Common
{
    public class BasicPage : System.Web.UI.Page
    {
        #region 属性
        /// <summary>
        /// 资源路径
        /// </summary>
        public string AppResourceUrl
        {
            get
            {
                // Without the setting, the base becomes the application URL plus 'Resourse'.
                // Either way the result ends with a slash: for a root application
                // GetApplicationUrl already ends in '/', so the result ends in '/Resourse/'.
                string url = ConfigurationManager.AppSettings.Get("App_Resources.URL");
                if (string.IsNullOrEmpty(url))
                {
                    url = GetApplicationUrl();
                    if (!url.EndsWith("/") && !url.EndsWith(@"\"))
                    {
                        url += @"/";
                    }
                    url += @"Resourse";
                }
                if (!url.EndsWith("/") && !url.EndsWith(@"\"))
                {
                    url += @"/";
                }
                return url;
            }
        }

        /// <summary>
        /// 资源版本
        /// </summary>
        public string AppResoureVersion
        {
            get
            {
                // Null when unset, in which case AppendCss and AppendJS add no version query.
                string vs = ConfigurationManager.AppSettings.Get("App_Resources.Ver");
                return vs;
            }
        }

        /// <summary>
        /// 样式文件，相对于资源路径的位置，如js/jquery/jquery-1.7.js
        /// </summary>
        protected virtual List<string> CssResources
        {
            // Returns a new empty list on each read. Overriding pages return the relative paths to
            // load, in order.
            get { return new List<string>(); }
        }

        /// <summary>
        /// 脚本文件
        /// </summary>
        protected virtual List<string> JsResources
        {
            get { return new List<string>(); }
        }

        #endregion

        #region 方法
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Forces the page to emit its postback script even when no control on it would
            // otherwise need it.
            Page.ClientScript.GetPostBackEventReference(Page, string.Empty, false);


            // Pages without a server-side head get no CSS or scripts at all, including the shared
            // script.
            if(Header==null)
            {
                return;
            }
            //将来自资源的CSS样式系统加载
            foreach (string css in CssResources)
            {
                AppendCss(css);
            }
            //将来自资源的Js库加载的页面中
            foreach (string js in JsResources)
            {
                AppendJS(js);
            }
            //如系统的Javascript
            AppendJS("Javascript/app.belremex.js");

        }


        #region 获取当前程序的地址
        /// <summary>
        /// 获取当前程序的地址
        /// </summary>
        /// <returns>返回不带绝对路径的URL</returns>
        public string GetApplicationUrl()
        {
            // Removes the path and query from the absolute URL to keep the scheme, host and port,
            // then adds the application path. For example, a request to /app/sub/page.aspx?id=1 in
            // application /app yields the origin followed by /app.
            string appName = Request.ApplicationPath;
            string absoluteUrl = Request.Url.AbsoluteUri;
            string url = string.Empty;
            if (this.Context.Request.Url.Query.Length > 0)
            {
                url = absoluteUrl.Replace(Request.Url.AbsolutePath, string.Empty).Replace(Request.Url.Query, string.Empty) + appName;
            }
            else
            {
                url = absoluteUrl.Replace(Request.Url.AbsolutePath, string.Empty) + appName;
            }
            return url;
        }
        #endregion

        #region 添加CSS前台页面引用

        /// <summary>
        /// 添加CSS前台页面引用
        /// </summary>
        /// <param name="file">引入文件URL</param>
        public void AppendCss(string file)
        {
            #region 使用HtmlLink
            HtmlLink css = new HtmlLink();
            css.Attributes.Add("type", "text/css");
            css.Attributes.Add("rel", "stylesheet");
            // Header must be present, and file must not be null because of the Trim call.
            string path = AppResourceUrl + file.Trim();
            if(!string.IsNullOrEmpty(AppResoureVersion))
            {
                path += "?v=" + AppResoureVersion;
            }
            css.Attributes.Add("href", path);
            Header.Controls.Add(css);
            #endregion
        }
        #endregion

        #region 添加脚本文件
        /// <summary>
        /// 添加脚本文件
        /// </summary>
        /// <param name="file">脚本URL地址</param>
        public void AppendJS(string file)
        {
            HtmlScript js = new HtmlScript();
            js.Src = AppResourceUrl + file.Trim();
            if(!string.IsNullOrEmpty(AppResoureVersion))
            {
                js.Src += "?v=" + AppResoureVersion;
            }
            Header.Controls.Add(js);
        }
        #endregion

        #endregion
    }
}
