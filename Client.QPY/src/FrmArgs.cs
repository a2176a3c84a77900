/*
 * Carries per-form context from the caller into each form: tenant, chain, token, ERP user id and a
 * free-form string dictionary. GetKeyValue reads that dictionary and returns an empty string when
 * the dictionary is null or the key is absent.
 */
using System.Collections.Generic;
using XFrame.Util;

namespace Client.QPY
{
    /// <summary>
    /// 窗体参数
    /// </summary>
    public class FrmArgs
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public int CurrentRentId { get; set; }

        /// <summary>
        /// 链ID
        /// </summary>
        public int CurrentChainId { get; set; }

        /// <summary>
        /// 当前用户登陆成功返回的业务Token
        /// </summary>
        public string CurrentToken { get; set; }

        /// <summary>
        /// 当前登陆客户端的ERP系统[业务服务端系统]用户ID
        /// </summary>
        public int CurrentErpUserId { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public Dictionary<string, string> KeyValues { get; set; }

        /// <summary>
        /// Unlike reading KeyValues directly, this lookup tolerates a null dictionary as well as a
        /// missing key.
        /// </summary>
        public string GetKeyValue(string key)
        {
            if (KeyValues != null && KeyValues.ContainsKey(key))
            {
                return _c.IfNull(KeyValues[key]);
            }

            return string.Empty;
        }
    }
}
