/*
 * Defines a WCF service with a single operation, Entrance, that takes a request packet and returns
 * a response packet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Zenberex.BelreMex.Contract.Data;


namespace Zenberex.BelreMex.Contract
{
    /// <summary>
    /// Known types let DataContractSerializer handle these types when they appear in members
    /// declared as a base type such as object.
    /// </summary>
    [ServiceKnownType(typeof(List<string>))]
    [ServiceKnownType(typeof(STK_QueryEntiy))]
    [ServiceKnownType(typeof(DataTable))]
    [ServiceKnownType(typeof(DataSet))]
    [ServiceKnownType(typeof(List<object>))]
    [ServiceKnownType(typeof(List<Dictionary<string, object>>))]
    [ServiceKnownType(typeof(Dictionary<string, object>))]
    [ServiceKnownType(typeof(DBNull))]
    [ServiceContract]
    public interface ISOADataGeter
    {
        /// <summary>
        /// 总入口
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns>返回结果</returns>
        [OperationContract]
        ResponsePacket Entrance(RequestPacket request);
    }
}
