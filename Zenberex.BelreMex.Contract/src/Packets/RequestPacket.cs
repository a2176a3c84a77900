/*
 * Data contract for a request: an action name, version, shard id, token and optional pager, plus a
 * list of key/value parameters. Parameters are looked up by exact, case-sensitive key, and the
 * first match wins. The constructors create the list, but DataContractSerializer skips
 * constructors, so a received packet may carry a null list; the accessors check for this.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using XFrame.Util;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 请求包
    /// </summary>
    [DataContract]
    public class RequestPacket
    {
        public RequestPacket(string action)
        {
            Action = action;
            Parameteres = new List<RequestParameter>();
        }

        public RequestPacket(string token, string action) : this(action)
        {
            Token = token;
        }

        /// <summary>
        /// 动作，如 PrintAction.GetPrintStyleList
        /// </summary>
        [DataMember]
        public string Action { get; set; }

        /// <summary>
        /// 接口版本
        /// </summary>
        [DataMember]
        public int Version { get; set; }

        /// <summary>
        /// 分片(租户)
        /// </summary>
        [DataMember]
        public int ShardId { get; set; }

        /// <summary>
        /// 时间戳令牌
        /// </summary>
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public Pager Pager { get; set; }

        [DataMember]
        public List<RequestParameter> Parameteres { get; set; }

        /// <summary>
        /// 设置参数，已有同名参数时替换其值
        /// </summary>
        public void SetParameter(string key, object value)
        {
            if (Parameteres == null)
                Parameteres = new List<RequestParameter>();
            // Replacing the value in place keeps one entry per key for callers of this method.
            // Items added straight to the list can still repeat a key.
            var parameter = Parameteres.FirstOrDefault(p => p.Key == key);
            if (parameter == null)
                Parameteres.Add(new RequestParameter { Key = key, Value = value });
            else
                parameter.Value = value;
        }

        public RequestParameter GetParameter(string key)
        {
            return Parameteres == null ? null : Parameteres.FirstOrDefault(p => p.Key == key);
        }

        public string GetStringParameter(string key)
        {
            var parameter = GetParameter(key);
            // Returns null when the key is missing, but an empty string when its value is null or
            // DBNull, so callers can tell the two apart.
            return parameter == null ? null : _c.IfNull(parameter.Value);
        }

        public override string ToString()
        {
            // Token and Pager are left out of this text.
            return string.Format("Action={0};Version={1};ShardId={2};{3}", Action, Version, ShardId,
                Parameteres == null ? "" : string.Join(";", Parameteres.Select(p => p.Key + "=" + _c.IfNull(p.Value))));
        }
    }
}
