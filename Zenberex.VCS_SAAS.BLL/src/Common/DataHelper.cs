namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// BLL层，数据控制层的实现
    /// </summary>
    class DataHelper
    {

    }
}
