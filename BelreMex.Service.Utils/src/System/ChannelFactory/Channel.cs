/*
 * Each call builds a new ChannelFactory<T> for the endpoint name and url and returns a proxy
 * created from it.
 */
using System.ServiceModel;

namespace System.ChannelFactory
{
    /// <summary>
    /// WCF 通道：绑定取自配置文件 system.serviceModel/client 下的同名终结点，地址用传入的 url
    /// </summary>
    public class Channel<T>
    {
        public T CreateChannel(string endPointName, string url)
        {
            return new ChannelFactory<T>(endPointName, new EndpointAddress(url)).CreateChannel();
        }
    }
}
