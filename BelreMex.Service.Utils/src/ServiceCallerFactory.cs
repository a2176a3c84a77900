/*
 * Creates SOA callers by type, each with a fixed endpoint name and a service URL read from
 * application settings. An ERP caller can first ask the data center, through a data center caller
 * running the "GetDetailBelreMexSoa" action, for the tenant id, chain id and service URL of a
 * given storage. Creating it can therefore involve a network round trip. Every call returns a new
 * caller; nothing is cached between calls.
 */
using System.ChannelFactory;
using System.Configuration;
using XFrame;
using XFrame.Util;

namespace BelreMex.Service.Utils
{
    /// <summary>
    /// 服务调用入口类型
    /// </summary>
    public enum CallerType
    {
        /// <summary>
        /// 数据中心SOA
        /// </summary>
        DataCenter,//数据中心SOA
        /// <summary>
        /// ERP动态库SOA
        /// </summary>
        ECommer,//ERP动态库SOA
        /// <summary>
        /// EPC服务SOA
        /// </summary>
        EPC,//EPC服务SOA
        /// <summary>
        /// 云金融服务接口SOA
        /// </summary>
        CloudFinance,//云金融服务接口SOA
        /// <summary>
        /// 线上支付服务接口SOA
        /// </summary>
        OnlinePay,//线上支付服务接口SOA
    }

    /// <summary>
    /// 服务调用入口工厂类
    /// </summary>
    public static class ServiceCallerFactory
    {
        /// <summary>
        /// 创建服务调用入口
        /// </summary>
        /// <param name="callerType">入口类型</param>
        /// <param name="zenberexId">存储ID</param>
        /// <param name="rule">分配规则</param>
        /// <returns></returns>
        public static ICaller Create(CallerType callerType, int zenberexId = 0, int rule = 0)
        {
            // zenberexId and rule matter only for ECommer; the other types ignore them. A value
            // outside the five enum members leaves caller null.
            ICaller caller = null;
            switch (callerType)
            {
                case CallerType.DataCenter:
                    // If "DataCenter.SOA.URL" is empty, DataCenterServiceCaller tries its own
                    // fallback settings at call time.
                    caller = new DataCenterServiceCaller
                                {
                                    EndPointName = "LorsaNexSOADataGeter",
                                    ServiceUrl = ConfigurationManager.AppSettings.Get("DataCenter.SOA.URL")
                                };
                    break;
                case CallerType.CloudFinance:
                    // CloudFinanceServiceCaller has no fallback of its own, so
                    // "CloudFinance.SOA.URL" is the only source of its URL.
                    caller = new CloudFinanceServiceCaller
                                 {
                                     EndPointName = "CloudFinanceSOADataGeter",
                                     ServiceUrl = ConfigurationManager.AppSettings.Get("CloudFinance.SOA.URL")
                                 };
                    break;
                case CallerType.ECommer:
                    caller = CreateErpCaller(zenberexId, rule);
                    break;
                case CallerType.EPC:
                    caller = new EPCServiceCaller
                                 {
                                     EndPointName = "EPCSOADataGeter",
                                     ServiceUrl = ConfigurationManager.AppSettings.Get("ZenberexServiceEPC")
                                 };
                    break;
                case CallerType.OnlinePay:
                    caller = new OnlinePayServiceCaller
                                 {
                                     EndPointName = "OnlinePaySOADataGeter",
                                     ServiceUrl = ConfigurationManager.AppSettings.Get("OnlinePay.SOA.URL")
                                 };
                    break;
            }
            return caller;
        }


        private static ICaller CreateErpCaller(int zenberexId, int rule)
        {
            // The ?? operator falls back only when "ECommerce.SOA.URL" is missing, not when it is
            // present but empty.
            ICaller caller = new ECommerceServiceCaller
            {
                EndPointName = "EComSOADataGeter",
                ServiceUrl = ConfigurationManager.AppSettings.Get("ECommerce.SOA.URL") ?? ConfigurationManager.AppSettings.Get("ZenberexServiceSaas")
            };
            //指定存储
            if (zenberexId != 0)
            {
                // With zenberexId 0 no lookup happens and the caller keeps RentId 0. ERP packets
                // built for it then get ShardId 1, which ECommerceServiceCaller refuses.
                var vCaller = ServiceCallerFactory.Create(CallerType.DataCenter);
                var vRequest = RequestFactory.CreateRequest(vCaller, CallerType.DataCenter, "GetDetailBelreMexSoa");
                vRequest.SetParameter("ShardId", zenberexId);
                vRequest.SetParameter("Rule", rule);
                // A failed lookup comes back as a response with state -400 or -408 rather than an
                // exception, so the state check below decides whether the storage details are
                // applied.
                var vResponse = vCaller.Entrance(vRequest);
                // On state 0 or below, the caller keeps RentId 0, ChainId 0 and the configured
                // URL. Example: if zenberexId 5 with rule 2 is answered with rentid 42, chainid 7
                // and an SOA2 URL, the caller gets RentId 42, ChainId 7 and that URL.
                if (vResponse.State > 0)
                {
                    var soa2 = (vResponse.GetResultItemValue("SOA2") as string);
                    var rentId = _c.ToInt(vResponse.GetResultItemValue("rentid"));
                    var chainId = _c.ToInt(vResponse.GetResultItemValue("chainid"));
                    caller.RentId = rentId;
                    caller.ChainId = chainId;
                    // A missing or empty SOA2 keeps the configured URL, but the ids are still
                    // applied.
                    if (!string.IsNullOrEmpty(soa2))
                    {
                        caller.ServiceUrl = soa2;
                    }
                }
            }
            return caller;
        }
    }
}
