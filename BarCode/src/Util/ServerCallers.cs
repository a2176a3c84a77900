namespace BarCode.Util
{
    /// <summary>
    /// 汽配云(ERP)服务呼叫器：即 Client.QPY 的 Client.QPY.BelreMexERPServerCaller
    /// </summary>
    public class BelreMexERPServerCaller : Client.QPY.BelreMexERPServerCaller
    {
        public BelreMexERPServerCaller(int shardId, string url) : base(shardId, url)
        {
        }
    }

    /// <summary>
    /// 数据中心服务呼叫器：即 Client.QPY 的 Client.QPY.DataCenterServerCaller
    /// </summary>
    public class DataCenterServerCaller : Client.QPY.DataCenterServerCaller
    {
    }
}
