namespace Zenberex.VCS_SAAS.Interface.Common
{
    /// <summary>
    /// 分页查询，即 XFrame.DAO.DB.IPageDataHandle（调用处两个名字都用）
    /// </summary>
    public interface IPageDataHandle : XFrame.DAO.DB.IPageDataHandle
    {
    }
}
