/*
 * Base for service callers: DoEntrance opens a channel from the subclass's EndPointName and
 * ServiceUrl, adds a token and signature to the request, then calls Entrance on it. Failures after
 * the channel is opened are not thrown to the caller: they are logged and turned into -408 or -400
 * responses.
 */
using System;
using BelreMex.Service.Utils.TimeoutIntercept;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;
using XFrame.Data;

namespace BelreMex.Service.Utils
{
    /// <summary>
    /// 基类调用者
    /// </summary>
    public abstract class BaseCaller
    {
        /// <summary>
        /// 服务显示名称
        /// </summary>
        protected abstract string ServiceDisplayName { get; }

        /// <summary>
        /// 节点名称
        /// </summary>
        public abstract string EndPointName { get; set; }

        /// <summary>
        /// 服务平台的WCF地址
        /// </summary>  
        public abstract string ServiceUrl { get; set; }

        /// <summary>
        /// 请求入口
        /// <para> 封装了服务器异常捕捉、反馈报警；</para>
        /// <para> 属于阻塞式，调用会等待到返回为止；</para>
        /// </summary>
        /// <param name="callerType">调用方标志</param>
        /// <param name="request">请求包</param>
        /// <returns>反馈包对象
        ///  <para> 错误码： -408 代表 服务超时，对方文件找不到或者web服务出错；</para>
        ///  <para> -400 代表 服务器未开启，通信异常等；</para>
        /// </returns>

        protected ResponsePacket DoEntrance(CallerType callerType, RequestPacket request)
        {
            ResponsePacket result = null;

            // Created outside the try, so an exception while building the channel reaches the
            // caller instead of becoming a -400 response.
            ISOADataGeter proxy = new System.ChannelFactory.Channel<ISOADataGeter>().CreateChannel(EndPointName, ServiceUrl);
            try
            { 
                // Both helpers run inside the try, so an exception from them is caught below and
                // returned as -400.
                SignHelper.SetRequestToken(request);
                SignHelper.AddRequestSign(request); 
                result = proxy.Entrance(request);
            }
            catch (TimeoutException ex)
            {
                // Keeps the original exception as the inner exception and adds the request's
                // string form for the log.
                Exception exception = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error(ServiceDisplayName + "请求入口", string.Format("0:{1}接口连接超时：[{0}]", ex.Message, ServiceDisplayName), exception);
                // Uses the same text as the log entry, so the caller sees what was logged.
                result = new ResponsePacket(-408, string.Format("0:{1}接口连接超时：[{0}]", ex.Message, ServiceDisplayName));
            }
            catch (Exception ex)
            {
                Exception exception = new Exception(string.Format("请求包：{0}，异常信息：{1}", request, ex.Message), ex);
                JLogger.Current.Error(ServiceDisplayName + "请求入口", string.Format("0:{1}接口无法连接：[{0}]", ex.Message, ServiceDisplayName), exception);
                result = new ResponsePacket(-400, string.Format("0:{1}接口无法连接：[{0}]", ex.Message, ServiceDisplayName));
            }
       
            // Null only if Entrance itself returned null.
            return result;
        }

        
    }
}
