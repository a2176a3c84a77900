/*
 * Data contract for a reply: a state code, a message, and result items stored as key/value
 * parameters. Items are read by key, with the first match winning. The typed helpers return null
 * or an empty string instead of throwing when a key is missing or its value has another type.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using XFrame.Util;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 返回包：State 为 1 表示成功，小于等于 0 表示失败，Message 为提示信息
    /// </summary>
    [DataContract]
    public class ResponsePacket
    {
        /// <summary>
        /// 新的返回包是未处理状态(-99)，直到处理方写入状态和信息
        /// </summary>
        public ResponsePacket() : this(-99, "未处理句柄")
        {
        }

        public ResponsePacket(int state, string message)
        {
            State = state;
            Message = message;
            Items = new List<RequestParameter>();
        }

        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// 结果项
        /// </summary>
        [DataMember]
        public List<RequestParameter> Items { get; set; }

        public object GetResultItemValue(string key)
        {
            var item = Items == null ? null : Items.FirstOrDefault(p => p.Key == key);
            return item == null ? null : item.Value;
        }

        public string GetStringItemValue(string key)
        {
            // A missing key, null and DBNull all give an empty string.
            return _c.IfNull(GetResultItemValue(key));
        }

        public DataTable GetDataTableItemValue(string key)
        {
            return GetResultItemValue(key) as DataTable;
        }

        public override string ToString()
        {
            // Lists only the item keys, comma-separated, not their values.
            return string.Format("State={0};Message={1};Items={2}", State, Message,
                Items == null ? "" : string.Join(",", Items.Select(p => p.Key)));
        }
    }
}
