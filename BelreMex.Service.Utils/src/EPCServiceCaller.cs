/*
 * Sends request packets to the EPC SOA service through a channel named by EndPointName, which
 * defaults to "EPCSOADataGeter". An empty ServiceUrl is loaded from the "ZenberexServiceEPC"
 * setting and kept on the instance. A zero Version becomes 3, and SignHelper adds the token and
 * then the signature before the call. Timeouts are logged and returned as state -408, and other
 * exceptions raised while signing or calling are returned as -400.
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
    public class EPCServiceCaller : ICaller
    {
        /// <summary>
        /// The backing field gives the endpoint name a default even when the caller is built
        /// without ServiceCallerFactory.
        /// </summary>
        private string _endPointName = "EPCSOADataGeter";

        public string EndPointName
        {
            get { return _endPointName; }
            set { _endPointName = value; }
        }

        public string ServiceUrl { get; set; }

        public int RentId { get; set; }

        public int ChainId { get; set; }

        public ResponsePacket Entrance(RequestPacket request)
        {
            if (string.IsNullOrEmpty(ServiceUrl))
            {
                ServiceUrl = _c.IfNull(ConfigurationManager.AppSettings.Get("ZenberexServiceEPC"));
            }
            // The channel is built before the try block, so an error while creating it reaches the
            // caller as an exception.
            var factory = new Channel<ISOADataGeter>();
            var client = factory.CreateChannel(EndPointName, ServiceUrl);
            // Only a zero Version is replaced; a packet built with any other version is sent as it
            // is.
            if (request.Version == 0)
            {
                request.Version = 3;
            }
            try
            {
                SignHelper.SetRequestToken(request);
                SignHelper.AddRequestSign(request);
                var result = client.Entrance(request);
                return result;
            }
            catch (TimeoutException ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error("EPCServiceCaller.Entrance", string.Format("0:EPC服务接口无法连接[{0}:{1}]", request.Version, ServiceUrl), exp);
                return new ResponsePacket(-408, string.Format("0:EPC服务接口无法连接[{0}]", ex.Message));
            }
            catch (Exception ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error("EPCServiceCaller.Entrance", string.Format("0:EPC服务接口无法连接[{0}:{1}]", request.Version, ServiceUrl), exp);
                return new ResponsePacket(-400, string.Format("0:EPC服务接口无法连接[{0}]", ex.Message));
            }
        }
    }

}
