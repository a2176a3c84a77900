/*
 * Stores a packet's status code and message as string entries under the "state" and "message" keys
 * of the dictionary it inherits. The constructor seeds both entries with the default "-99" code
 * and its matching message, so a new packet reads as unhandled until State is set.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using XFrame;
using XFrame.Util;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 打包数据包
    /// </summary>
    [Serializable]
    public class JsonPacket : XmlDictionary<string, object>, IXmlSerializable
    {
        /// <summary>
        /// 数据包状态
        /// </summary>
        public int State
        {
            get
            {
                // A missing "state" key resets both entries, overwriting any message already set,
                // so the pair goes back to the default together.
                if (!ContainsKey("state"))
                {
                    this["state"] = "-99";
                    this["message"] = "未处理句柄";
                }
                return _c.ToInt(this["state"]);
            }
            set
            {
                // The code is stored as text, so setting 5 stores "5", and the getter converts it
                // back.
                this["state"] = value.ToString();
            }
        }

        /// <summary>
        /// Json信息
        /// </summary>
        public string Message
        {
            get
            {
                if (!ContainsKey("message"))
                {
                    this["state"] = "-99";
                    this["message"] = "未处理句柄";
                }
                return _c.IfNull(this["message"]);
            }
            set
            {
                this["message"] = value;
            }
        }

        public JsonPacket()
        {
            this["state"] = "-99";
            this["message"] = "未处理句柄";
        }
    }
}
