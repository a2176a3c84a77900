/*
 * Sends a request packet to a remote service through a new ECommerceServiceCaller set up with the
 * shard id and URL given at construction. Any exception becomes an error packet, so a failure
 * never reaches the caller as a throw.
 */
using System;
using System.Linq;

using BelreMex.Service.Utils;

using Zenberex.BelreMex.Contract.Data;

namespace Client.QPY
{
    /// <summary>
    /// 汽配——>晴天服务器  服务调用对象
    /// </summary>
    public class BelreMexERPServerCaller
    {
        private readonly string END_POINT_NAME = "EComSOADataGeter";

        private readonly string END_POINT_NAME_HTTPS = "LorsaNexSOADataGeter";

        private int _targetSID = -1;
        private string _targetUrl = "";

        public BelreMexERPServerCaller(int shardId, string url)
        {
            _targetSID = shardId;
            _targetUrl = url;
        }

        public ResponsePacket Entrance(RequestPacket request)
        {
            try
            {
                ICaller caller = new ECommerceServiceCaller();

                caller.EndPointName = _targetUrl.ToLower().Contains("https") ? END_POINT_NAME_HTTPS : END_POINT_NAME;
                caller.RentId = _targetSID;
                caller.ServiceUrl = _targetUrl;

                ResponsePacket response = caller.Entrance(request);

                return response;
            }
            catch (Exception ex)
            {
                // Callers must check State rather than catch: a failure comes back as state -1
                // with the exception text in the message.
                return new ResponsePacket(-1, String.Format("0:汽配云服务接口无法连接[{0}]", ex.Message));
            }
        }
    }
}
