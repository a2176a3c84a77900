namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 菜单查询类型（up_Module_GetInFo 的 flag）
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// 按菜单ID取菜单
        /// </summary>
        GetMenuInFo = 1,
        /// <summary>
        /// 顶层菜单串
        /// </summary>
        GetStrParenInFo = 5,
        /// <summary>
        /// 子菜单串
        /// </summary>
        GetStrChildInFo = 6,
        /// <summary>
        /// 上级菜单下拉
        /// </summary>
        GetParentInFo = 8,
        /// <summary>
        /// 数据字段菜单
        /// </summary>
        GetDataFieldInFo = 9
    }
}
