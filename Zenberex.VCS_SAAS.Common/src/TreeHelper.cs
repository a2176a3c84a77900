using System.Web;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 获取树
    /// </summary>
    public class TreeHelper
    {
       
    }

}
