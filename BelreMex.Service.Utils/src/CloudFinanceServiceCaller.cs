/*
 * Sends a request packet to the cloud finance SOA service over a channel built from EndPointName
 * and ServiceUrl, after SignHelper stamps a token and a signature on it. Once the try block is
 * entered, failures do not escape Entrance as exceptions: they are logged with the request text
 * and returned as a ResponsePacket with state -408 for timeouts or -400 for anything else.
 */
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;
using XFrame;
using XFrame.Data;
using XFrame.Util;
using System;
using System.ChannelFactory;

namespace BelreMex.Service.Utils
{
    public class CloudFinanceServiceCaller : ICaller
    {
        public string EndPointName { get; set; }

        public string ServiceUrl { get; set; }

        public int RentId { get; set; }

        public int ChainId { get; set; }

        public ResponsePacket Entrance(RequestPacket request)
        {
            // The channel is built before the try block, so an error while creating it reaches the
            // caller as an exception instead of a -400 response. ServiceUrl is used exactly as
            // set, with no configuration fallback.
            var factory = new Channel<ISOADataGeter>();
            var client = factory.CreateChannel(EndPointName, ServiceUrl);
            // Version is overwritten with 3 whatever the caller passed in.
            request.Version = 3;
            try
            {
                // The token has to be set before the signature, because GetRequestSign signs the
                // packet's Token under the name "_timestamp".
                SignHelper.SetRequestToken(request);
                SignHelper.AddRequestSign(request);
                var result = client.Entrance(request);
                return result;
            }
            catch (TimeoutException ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error("DataCenterServiceCaller.Entrance", string.Format("0:云金融服务接口无法连接[{0}:{1}]", request.Version, ServiceUrl), exp);
                return new ResponsePacket(-408, string.Format("0:云金融服务接口无法连接[{0}]", ex.Message));
            }
            catch (Exception ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error("DataCenterServiceCaller.Entrance", string.Format("0:云金融服务接口无法连接[{0}:{1}]", request.Version, ServiceUrl), exp);
                return new ResponsePacket(-400, string.Format("0:云金融服务接口无法连接[{0}]", ex.Message));
            }

        }
    }
}
