/*
 * Sends a request packet to the data center SOA service. Entrance first fills an empty ServiceUrl
 * from configuration, then builds a channel, has SignHelper stamp a token and a signature, and
 * forwards the packet. Timeouts become a -408 response and other errors a -400 response, each
 * logged with the request text. ServiceCallerFactory uses this caller directly, and also to look
 * up storage details when it builds ERP callers.
 */
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;
using XFrame;
using XFrame.Data;
using XFrame.Util;
using System;
using System.Configuration;
using System.ChannelFactory;


namespace BelreMex.Service.Utils
{
    public class DataCenterServiceCaller : ICaller
    {
        public string EndPointName { get; set; }

        public string ServiceUrl { get; set; }

        public int RentId { get; set; }

        public int ChainId { get; set; }

        /// <summary>
        /// 调用数据中心服务函数
        /// </summary>
        /// <param name="request">内部交互包</param>
        /// <returns></returns>
        public ResponsePacket Entrance(RequestPacket request)
        {
            // The resolved URL is written back to the property, so later calls on the same
            // instance skip the lookup. "ZenberexServiceLorsaNex" is read only when
            // "DataCenter.SOA.URL" leaves the URL empty.
            if (string.IsNullOrEmpty(ServiceUrl))
            {
                ServiceUrl = _c.IfNull(ConfigurationManager.AppSettings.Get("DataCenter.SOA.URL"));
            }
            if (string.IsNullOrEmpty(ServiceUrl))
            {
                ServiceUrl = _c.IfNull(ConfigurationManager.AppSettings.Get("ZenberexServiceLorsaNex"));
            }
            var factory = new Channel<ISOADataGeter>();
            var client = factory.CreateChannel(EndPointName, ServiceUrl);
            // Version is overwritten with 3 on every call, unlike the EPC and online pay callers,
            // which keep a non-zero version.
            request.Version = 3;
            try
            {
                SignHelper.SetRequestToken(request);
                SignHelper.AddRequestSign(request);
                var result = client.Entrance(request);
                return result;
            }
            catch (TimeoutException ex)
            {
                // The wrapper exception carries the request's string form and the original
                // message, and keeps the original as its inner exception, so the log shows what
                // was sent.
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error("DataCenterServiceCaller.Entrance", string.Format("0:数据中心服务接口无法连接[{0}:{1}]", request.Version, ServiceUrl), exp);
                return new ResponsePacket(-408, string.Format("0:数据中心服务接口无法连接[{0}]", ex.Message));
            }
            catch (Exception ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error("DataCenterServiceCaller.Entrance", string.Format("0:数据中心服务接口无法连接[{0}:{1}]", request.Version, ServiceUrl), exp);
                return new ResponsePacket(-400, string.Format("0:数据中心服务接口无法连接[{0}]", ex.Message));
            }

        }

    }
}
