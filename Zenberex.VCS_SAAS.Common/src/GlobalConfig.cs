namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 业务视图名称
    /// </summary>
    public static class GlobalConfig
    {
        /// <summary>
        /// 急件销售信息
        /// </summary>
        public const string SalV_GetExigenceInfo = "v_salexigenceinfo";

        /// <summary>
        /// 客户对应的委托代销信息
        /// </summary>
        public const string V_getlimitCustomer = "v_getlimitcustomer";

        /// <summary>
        /// 委托代销的产品
        /// </summary>
        public const string V_getlimitProd = "v_getlimitprod";
    }
}
