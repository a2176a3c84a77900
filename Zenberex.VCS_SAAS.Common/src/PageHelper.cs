/*
 * Builds the application's base URL from the current request's scheme, host, port and application
 * path.
 */
using System.Web;

namespace Zenberex.VCS_SAAS.Common
{
    public class PageHelper
    {
        /// <summary>
        /// 当前应用的地址，如 http://host/app（末尾不带 /）
        /// </summary>
        public string GetUrlBefore()
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.Url.GetLeftPart(System.UriPartial.Authority) + request.ApplicationPath.TrimEnd('/');
        }
    }
}
