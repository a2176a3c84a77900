/*
 * Common shape of the SOA callers: the endpoint name and URL that locate a service, the tenant and
 * chain ids, and Entrance, which sends one request packet and returns the response.
 */
using XFrame;
using XFrame.Data;
using XFrame.Util;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;
using System.ChannelFactory;

namespace BelreMex.Service.Utils
{
    public interface ICaller
    {
        string EndPointName { get; set; }
        string ServiceUrl { get; set; }
        int RentId { get; set; }
        int ChainId { get; set; }
        ResponsePacket Entrance(RequestPacket request);
    }
}
