/*
 * Signs and checks SOA request packets. Senders call SetRequestToken and then AddRequestSign. The
 * token is the reversed tick count of the local clock run through Coder.Encrypt, and the signature
 * covers every parameter in AsciiComparer order plus the token under "_timestamp". Receivers use
 * CheckToken and CheckSign to undo and recompute these. The app variants use an "app_time_token"
 * parameter and a signature built with Coder.DesEncrypt and MD5 over the action and the parameter
 * values. Each check has its own on/off setting, and any exception it hits is logged and turned
 * into false.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using XFrame;
using XFrame.Data;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;

namespace BelreMex.Service.Utils
{
    public class SignHelper
    {
        /// <summary>
        /// token验证
        /// </summary>
        private static readonly bool TokenVerify = _c.ToInt(ConfigurationManager.AppSettings["if_token_verify"]) == 1;

        /// <summary>
        /// sign验证
        /// </summary>
        private static readonly bool SignVerify = _c.ToInt(ConfigurationManager.AppSettings["if_sign_verify"]) == 1;

        /// <summary>
        /// app系统下token验证
        /// </summary>
        private static readonly bool AppTokenVerify = _c.ToInt(ConfigurationManager.AppSettings["app_if_token_verify"]) == 1;

        /// <summary>
        /// app系统下sign验证
        /// </summary>
        private static readonly bool AppSignVerify = _c.ToInt(ConfigurationManager.AppSettings["app_if_sign_verify"]) == 1;

        /// <summary>
        /// 汽配网站Request添加签名
        /// </summary>
        /// <param name="requestPacket"></param>
        public static void AddRequestSign(RequestPacket requestPacket)
        {
            // Call this after SetRequestToken, because the signature includes the packet's Token.
            var sign = GetRequestSign(requestPacket);
            requestPacket.SetParameter("_sign", sign);
        }

        /// <summary>
        /// 获取ASCII码顺序的汽配网站请求包签名
        /// </summary>
        /// <param name="requestPacket"></param>
        /// <returns></returns>
        public static string GetRequestSign(RequestPacket requestPacket)
        {
            // AsciiComparer sorts by raw character codes, independent of culture, so sender and
            // receiver order keys the same way. For example, "B" (66) sorts before "_timestamp"
            // (95), which sorts before "a" (97).
            var paramList = new SortedDictionary<string, string>(new AsciiComparer());
            if (requestPacket.Parameteres != null)
            {
                foreach (var parameter in requestPacket.Parameteres)
                {
                    //排除重复参数
                    if (!paramList.ContainsKey(parameter.Key))
                    {
                        // Floating values are printed with the invariant culture so their decimal
                        // separator does not depend on either side's thread culture.
                        if (parameter.Value is decimal || parameter.Value is double || parameter.Value is float)
                        {
                            paramList.Add(parameter.Key, _c.ToDecimal(parameter.Value).ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            paramList.Add(parameter.Key, _c.ToString(parameter.Value));
                        }
                    }
                }
            }

            // The packet already holds "_sign" when this runs from CheckSign, and a signature
            // cannot cover itself, so that entry is dropped.
            if (paramList.ContainsKey("_sign"))
            {
                paramList.Remove("_sign");
            }

            // The token is signed under "_timestamp", which ties the signature to this token. If
            // the packet already has a "_timestamp" parameter, Add throws ArgumentException.
            paramList.Add("_timestamp", requestPacket.Token);
            var sign = GetSign(paramList);
            return sign;
        }

        /// <summary>
        /// Builds appKey, then each key directly followed by its value in sorted order, then appKey
        /// again, and passes the result through Coder.Encrypt and Coder.EncryptByMD5. Example:
        /// entries a=1, b=2 and _timestamp=T give appKey + "_timestampT" + "a1" + "b2" + appKey. It
        /// removes "_sign" from the dictionary it is given, so the caller's dictionary is changed.
        /// </summary>
        public static string GetSign(SortedDictionary<string, string> paramList, string appKey = "YOUR_APP_KEY")
        {
            paramList.Remove("_sign");

            var sign = new StringBuilder(256);
            sign.Append(appKey);
            foreach (var item in paramList)
            {
                sign.Append(item.Key).Append(item.Value);
            }
            sign.Append(appKey);
            var signstr = Coder.EncryptByMD5(Coder.Encrypt(sign.ToString()));
            return signstr;
        }

        /// <summary>
        /// 云平台系统获取ASCII码顺序的汽配网站请求包签名
        /// </summary>
        /// <param name="requestPacket"></param>
        /// <returns></returns>
        public static string GetAppRequestSign(RequestPacket requestPacket)
        {
            var paramList = new SortedDictionary<string, string>(new AsciiComparer());
            if (requestPacket.Parameteres != null)
            {
                foreach (var parameter in requestPacket.Parameteres)
                {
                    //排除重复参数
                    if (!paramList.ContainsKey(parameter.Key))
                    {
                        // Lists of dictionaries and object arrays are signed as their JSON text,
                        // so both sides must serialize them the same way. Floating values get no
                        // invariant-culture step here.
                        if (parameter.Value is List<Dictionary<string, object>> || parameter.Value is object[])
                        {
                            paramList.Add(parameter.Key, JsonConvert.SerializeObject(parameter.Value));
                        }
                        else
                        {
                            paramList.Add(parameter.Key, _c.ToString(parameter.Value));
                        }
                    }
                }
            }

            if (paramList.ContainsKey("_appsign"))
            {
                paramList.Remove("_appsign");
            }

            // Only the action and the values go into the string: no keys, app key or token.
            // Example: action "GetX" with parameters b=2 and a=1 gives "GetX12".
            var sign = new StringBuilder(256);
            sign.Append(requestPacket.Action);
            foreach (var item in paramList)
            {
                sign.Append(item.Value);
            }
            var signstr = Coder.DesEncrypt(sign.ToString());
            // The output of Coder.DesEncrypt is hashed with MD5 over its Encoding.Default bytes.
            // BitConverter's dash-separated hex is then stripped of dashes and lowered, giving 32
            // lowercase hex characters.
            signstr = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.Default.GetBytes(signstr)));
            signstr = signstr.Replace("-", string.Empty).ToLower();
            return signstr;
        }

        /// <summary>
        /// 汽配网站设置request包token
        /// </summary>
        /// <param name="requestPacket"></param>
        public static void SetRequestToken(RequestPacket requestPacket)
        {
            // Ticks come from local time, and their decimal digits are reversed before
            // Coder.Encrypt. Example: ticks 638000000012345 become "543210000000836".
            var day = DateTime.Now.Ticks;
            var tickstring = day.ToString().ToCharArray();
            Array.Reverse(tickstring);
            var tstring = new string(tickstring);
            requestPacket.Token = Coder.Encrypt(tstring);
        }

        /// <summary>
        /// 对服务端来的token进行验证
        /// </summary>
        /// <param name="token"></param>
        public static bool CheckToken(string token)
        {
            try
            {
                if (!TokenVerify) return true;//配置上控制不做token验证
                if (string.IsNullOrEmpty(token)) return false;
                // This undoes SetRequestToken: decrypt, reverse the digits back, and read them as
                // ticks.
                var tokenString = Coder.Decrypt(token).ToCharArray();
                Array.Reverse(tokenString);
                var tick = _c.ToLong(new string(tokenString));
                DateTime serverTime = new DateTime(tick);
                // The token passes while it is at most 30 seconds older than the local clock.
                // Example: a token stamped 10:00:00 fails at 10:00:31, because 10:00:30 is
                // earlier, and passes at 10:00:29. Both sides use local time, so a clock or
                // time-zone difference between them shifts this window.
                if (serverTime.AddSeconds(30).CompareTo(DateTime.Now) < 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any error while decrypting or parsing counts as a failed check.
                JLogger.Current.Error("SignHelper.CheckToken", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// 汽配网站校验request包Sign参数
        /// </summary>
        /// <param name="requestPacket"></param>
        public static bool CheckSign(RequestPacket requestPacket)
        {
            try
            {
                if (!SignVerify) return true;//配置上控制不做sign验证
                // Recomputing through GetRequestSign needs the same parameters and Token the
                // sender signed; "_sign" itself is left out of the recomputation.
                var sign = requestPacket.GetStringParameter("_sign");
                if (string.IsNullOrEmpty(sign)) return false;
                var paramSign = GetRequestSign(requestPacket);
                return FixedTimeEquals(sign, paramSign);
            }
            catch (Exception ex)
            {
                JLogger.Current.Error("SignHelper.CheckSign", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// 云平台校验request包apptoken参数
        /// </summary>
        /// <param name="requestPacket"></param>
        public static bool CheckAppToken(RequestPacket requestPacket)
        {
            try
            {
                if (!AppTokenVerify) return true;//配置上控制不做token验证
                var apptoken = requestPacket.GetStringParameter("app_time_token");
                if (string.IsNullOrEmpty(apptoken)) return false;

                // After Coder.DesDecrypt and reversal, the text must match yyyyMMddHHmmss exactly.
                // Any other text makes ParseExact throw FormatException, which the catch turns
                // into false.
                var tokenString = Coder.DesDecrypt(apptoken).ToCharArray();
                Array.Reverse(tokenString);
                var dateCurrent = DateTime.ParseExact(new string(tokenString), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                // This is the same 30-second window as CheckToken, at one-second precision, since
                // the format has no fraction of a second.
                if (dateCurrent.AddSeconds(30).CompareTo(DateTime.Now) < 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                JLogger.Current.Error("SignHelper.CheckAppToken", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// 云平台校验request包AppSign参数
        /// </summary>
        /// <param name="requestPacket"></param>
        public static bool CheckAppSign(RequestPacket requestPacket)
        {
            try
            {
                if (!AppSignVerify) return true;//配置上控制不做sign验证
                // The sign travels in "_appsign", which GetAppRequestSign leaves out of the values
                // it signs.
                var sign = requestPacket.GetStringParameter("_appsign");
                if (string.IsNullOrEmpty(sign)) return false;
                var paramSign = GetAppRequestSign(requestPacket);
                return FixedTimeEquals(sign, paramSign);
            }
            catch (Exception ex)
            {
                JLogger.Current.Error("SignHelper.CheckSign", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Compares without stopping at the first difference. diff starts as the XOR of the two
        /// lengths, so strings of unequal length never match, and every character of the shorter
        /// string is XORed in. Example: "ab" and "abc" give diff 2^3=1, so the result is false.
        /// Null on either side is false.
        /// </summary>
        private static bool FixedTimeEquals(string a, string b)
        {
            if (a == null || b == null) return false;
            var diff = a.Length ^ b.Length;
            for (var i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }




    }

    /// <summary>
    /// Orders strings by UTF-16 code unit from left to right. Null and empty sort first, and a
    /// prefix sorts before any longer string that starts with it. Examples: "ab" vs "abc" is -1,
    /// "b" vs "abc" is 1 at the first character, and "Z" vs "a" is -1 since 90 &lt; 97.
    /// </summary>
    public class AsciiComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // This catches both the same string and two nulls.
            if (x == y) return 0;
            if (string.IsNullOrEmpty(x)) return -1;
            if (string.IsNullOrEmpty(y)) return 1;
            // Each loop runs only over the shorter length, so indexing never goes out of range;
            // when the prefixes are equal, the shorter string ranks first.
            if (x.Length <= y.Length)
            {
                for (var i = 0; i < x.Length; i++)
                {
                    if (x[i] < y[i]) return -1;
                    if (x[i] > y[i]) return 1;
                }
                if (x.Length != y.Length)
                    return -1;
                return 0;
            }
            for (int i = 0; i < y.Length; i++)
            {
                if (x[i] < y[i]) return -1;
                if (x[i] > y[i]) return 1;
            }
            // Reached when y is a prefix of the longer x, so x sorts after y.
            return 1;
        }
    }
}
