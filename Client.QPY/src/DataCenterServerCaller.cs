/*
 * Sends a RequestPacket to the data-center SOA service through a DataCenterServiceCaller and
 * returns its ResponsePacket. The service URL is read from BarCode.AppUtil.LorsaNexSoaUrl on every
 * access. The constructor refuses to build the object when that URL is null or empty. Entrance
 * picks the HTTPS or plain endpoint name from the URL, and it turns any exception from the call
 * into a ResponsePacket with state -1.
 */
using System;
using Zenberex.BelreMex.Contract.Data;
using BelreMex.Service.Utils;

namespace Client.QPY
{
    /// <summary>
    /// 数据中心服务呼叫器
    /// </summary>
    public class DataCenterServerCaller
    {
        /// <summary>
        /// 服务方终结点URL
        /// </summary>
        private readonly string END_POINT_NAME = "EComSOADataGeter";

        /// <summary>
        /// 服务方终结点URL HTTPS版本
        /// </summary>
        private readonly string END_POINT_NAME_HTTPS = "LorsaNexSOADataGeter";

        /// <summary>
        /// 初始化数据中心服务呼叫器
        /// </summary>
        public DataCenterServerCaller()
        {
            // The URL is read through the property here and again on every Entrance call, so a
            // setting that is empty at construction time stops the caller from being created at
            // all.
            if (string.IsNullOrEmpty(this.LorsaNexSoaUrl))
            {
                throw new Exception("SOA服务地址不允许为空！");
            }
        }

        /// <summary>
        /// SOA服务地址
        /// </summary>
        private string LorsaNexSoaUrl
        {
            get
            {
                return BarCode.AppUtil.LorsaNexSoaUrl;
            }
        }

        /// <summary>
        /// SOA数据入口调用
        /// </summary>
        /// <param name="request">请求数据包</param>
        /// <returns>响应数据包</returns>
        public ResponsePacket Entrance(RequestPacket request)
        {
            ICaller caller = new DataCenterServiceCaller();
            // The whole URL is lower-cased first, so "https" anywhere in it, in any letter case,
            // selects the HTTPS endpoint name.
            caller.EndPointName = this.LorsaNexSoaUrl.ToLower().Contains("https") ? END_POINT_NAME_HTTPS : END_POINT_NAME;
            caller.ServiceUrl = this.LorsaNexSoaUrl;
            try
            {
                var result = caller.Entrance(request);
                return result;
            }
            catch (Exception ex)
            {
                // Connection and call failures are not rethrown. The caller gets state -1 with the
                // exception message in the text.
                return new ResponsePacket(-1, string.Format("0:数据中心服务接口无法连接[{0}]", ex.Message));
            }
        }
    }
}
