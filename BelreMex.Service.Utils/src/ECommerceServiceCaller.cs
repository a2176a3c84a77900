/*
 * Forwards request packets to the ERP SOA service and refuses packets whose shard cannot identify
 * a tenant. Entrance sets a zero Version to 3 and uses RentId as the shard when the packet has
 * none. It rejects shard 0 or 1 locally with state -1; any other packet is signed and sent.
 * ServiceCallerFactory.CreateErpCaller fills RentId, ChainId and ServiceUrl, and
 * RequestFactory.CreateErpRequest builds packets to match.
 */
using System;
using System.ChannelFactory;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;
using XFrame;
using XFrame.Data;
using XFrame.Util;

namespace BelreMex.Service.Utils
{
    public class ECommerceServiceCaller : ICaller
    {
        public const string END_POINT_NAME = "EComSOADataGeter";//调用端点名称

        public string EndPointName { get; set; }

        public string ServiceUrl { get; set; }

        public int RentId { get; set; }

        public int ChainId { get; set; }

        /// <summary>
        /// 调用汽配云ERP动态库服务函数
        /// </summary>
        /// <param name="request">内部交互包</param>
        /// <returns></returns>
        public ResponsePacket Entrance(RequestPacket request)
        {
            // The channel always uses END_POINT_NAME; the EndPointName property is not read in
            // this method.
            const string _DefaultEndPointName = END_POINT_NAME;//默认配置
            try
            {
                // Channel creation sits inside the try block here, so an error while creating the
                // channel also becomes a -400 response.
                var factory = new Channel<ISOADataGeter>();
                var client = factory.CreateChannel(_DefaultEndPointName, ServiceUrl);
                if (request.Version == 0)
                {
                    request.Version = 3;
                }
                // Example: a packet with ShardId 0 sent through a caller with RentId 42 goes out
                // with ShardId 42. With RentId 0 the shard stays 0 and is rejected below.
                if (request.ShardId <= 0 && RentId > 0)
                {
                    request.ShardId = RentId;
                }
                // Shard 1 is the default RequestFactory gives a packet when the caller has no
                // RentId, so such packets are stopped here without any network call.
                if (request.ShardId == 0 || request.ShardId == 1)
                {
                    var response = new ResponsePacket();
                    response.State = -1;
                    response.Message = "租户信息异常！";
                    return response;
                }
                SignHelper.SetRequestToken(request);
                SignHelper.AddRequestSign(request);
                var result = client.Entrance(request);
                return result;
            }
            catch (TimeoutException ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request.ToString(), ex.Message), ex);
                JLogger.Current.Error("ECommerceServiceCaller.Entrance", string.Format("汽配云服务接口[{0}]无法连接", ServiceUrl), exp);
                return new ResponsePacket(-408, string.Format("0:汽配云服务接口无法连接[{0}]", ex.Message));
            }
            catch (Exception ex)
            {
                var exp = new Exception(string.Format("请求包：{0}，异常信息：{1}", request.ToString(), ex.Message), ex);
                JLogger.Current.Error("ECommerceServiceCaller.Entrance", string.Format("汽配云服务接口[{0}]无法连接", ServiceUrl), exp);
                return new ResponsePacket(-400, string.Format("0:汽配云服务接口无法连接[{0}]", ex.Message));
            }
        }

    }
}
