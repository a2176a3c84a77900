/*
 * Logs a client-side error in two places. WriteServerLog first writes it through JLogger. It then
 * builds a LogManageAction.AddClientLog request and sends it through EpcEntrance, which picks the
 * service endpoint from the configured URL.
 */
using System;
using System.Linq;
using XFrame.Data;
using Zenberex.BelreMex.Contract.Data;
using BelreMex.Service.Utils;
using XFrame.Util;

namespace BarCode
{
    public class LogHelper
    {
        //写Log表
        public static bool WriteServerLog(string log, string action, Exception ex)
        {
            // The result turns false only when an exception is caught; a response whose State is
            // zero or less still ends with true.
            bool returnSuccess = true;  
            try
            {
                //写入到文件中
                JLogger.Current.Error(action, log, ex);
                RequestPacket requestPacket = new RequestPacket("LogManageAction.AddClientLog");
                requestPacket.SetParameter("log", log);
                requestPacket.SetParameter("actionname", action);
                // A null exception is sent as an empty string, so the logex parameter is set on
                // every call.
                requestPacket.SetParameter("logex", ex == null ? "" : ex.ToString());
                ResponsePacket response = EpcEntrance(requestPacket);
                if (response.State > 0)
                {
                    return true;
                }

            }
            catch (Exception)
            {
                returnSuccess = false;
            }
            return returnSuccess;
        }


        public static ResponsePacket EpcEntrance(RequestPacket request)
        {
            // EpcSoaUrl must be set; a null or empty URL throws before any service call is made.
            if (string.IsNullOrEmpty(AppUtil.EpcSoaUrl))
            {
                throw new Exception("服务请求地址不存在！");
            }
            const string s_soaUrlPrefix = "SOADataGeter";
            const string s_xunSoaUrlPrefix = "XunPeiSOADataGeter";
            // The endpoint name follows the URL. Any URL containing https in any letter case uses
            // XunPeiSOADataGeter; a plain http address uses SOADataGeter.
            EPCServiceCaller caller = new EPCServiceCaller
            {
                EndPointName = AppUtil.EpcSoaUrl.ToLower().Contains("https") ? s_xunSoaUrlPrefix : s_soaUrlPrefix,
                ServiceUrl = AppUtil.EpcSoaUrl
            };
            ResponsePacket rsp = caller.Entrance(request);
            return rsp;
        }
    }
}
