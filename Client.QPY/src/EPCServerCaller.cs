/*
 * Wraps EPCServiceCaller. The constructor requires a configured service URL, and Entrance chooses
 * the endpoint name from that URL, defaults the request version to 3, and turns timeouts into an
 * error packet.
 */
using System;
using System.Configuration;
using Zenberex.BelreMex.Contract.Data;
using XFrame.Util;
using BelreMex.Service.Utils;

namespace Client.QPY {
    public class EPCServerCaller {
        public EPCServerCaller() {
            // ServiceUrl is read from configuration on every access, so an empty setting stops
            // construction here.
            if(string.IsNullOrEmpty(ServiceUrl)) {
                throw new Exception("服务请求地址不存在！");
            }
        }

        /// <summary>
        /// 服务请求地址
        /// </summary>
        public string ServiceUrl {
            get {
                return ConfigurationManager.AppSettings["EPC.SOA.URL"].IfNull();
            }
        }
        private readonly string END_POINT_NAME = "EPCSOADataGeter";
        private readonly string END_POINT_NAME_HTTPS = "XunPeiSOADataGeter";
        /// <summary>
        /// 服务请求入口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponsePacket Entrance(RequestPacket request) {
            ICaller caller = new EPCServiceCaller();
            caller.EndPointName = ServiceUrl.ToLower().Contains("https")?END_POINT_NAME_HTTPS:END_POINT_NAME;
            caller.ServiceUrl = this.ServiceUrl;
            if(request.Version == 0)
                request.Version = 3;
            try {
                var resp = caller.Entrance(request);
                return resp;
            } catch(System.TimeoutException ex) {
                return new ResponsePacket(-408, string.Format("0:EPC服务接口无法连接[{0}]", ex.Message));
            }
        }
    }
}
