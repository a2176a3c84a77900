/*
 * Key/value pair used both as a request parameter and as a response item, plus the pager settings
 * a request carries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 参数(请求参数、返回结果项)：键和值
    /// <para>Mono 的 WCF 不认接口上的 ServiceKnownType，值里可能出现的类型在这里声明</para>
    /// </summary>
    [DataContract]
    [KnownType(typeof(List<string>))]
    [KnownType(typeof(STK_QueryEntiy))]
    [KnownType(typeof(DataTable))]
    [KnownType(typeof(DataSet))]
    [KnownType(typeof(List<object>))]
    [KnownType(typeof(List<Dictionary<string, object>>))]
    [KnownType(typeof(Dictionary<string, object>))]
    [KnownType(typeof(DBNull))]
    [KnownType(typeof(byte[]))]
    public class RequestParameter
    {
        [DataMember]
        public string Key { get; set; }

        /// <summary>
        /// Declared as object, so its runtime type is written into the serialized data. A
        /// non-primitive type that isn't listed in the KnownType attributes fails to serialize.
        /// </summary>
        [DataMember]
        public object Value { get; set; }
    }

    /// <summary>
    /// 分页
    /// </summary>
    [DataContract]
    public class Pager
    {
        [DataMember]
        public int PageIndex { get; set; }

        [DataMember]
        public int PageSize { get; set; }
    }
}
