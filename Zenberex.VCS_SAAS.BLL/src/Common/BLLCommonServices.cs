namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 公共服务(KPI/BLLEvaluationSets 以别名引用)
    /// </summary>
    public class BLLCommonServices
    {
    }
}
