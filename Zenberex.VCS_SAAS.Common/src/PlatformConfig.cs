namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 平台配置项（SetPlatformConfigHandle 委托返回的列表元素）
    /// </summary>
    public class PlatformConfig
    {
    }
}
