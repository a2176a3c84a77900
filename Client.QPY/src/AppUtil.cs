/*
 * Holds process-wide static state: ids, service addresses, the token, and a writable copy of the
 * app settings. XunPeiSoaUrl reads from that copy. SaveConfig writes to both the copy and the
 * exe's config file, so the running process sees the new value without re-reading the file.
 */
using System;
using System.Configuration;
namespace Client.QPY
{
    /// <summary>
    /// AppUtil
    /// </summary>
    public class AppUtil
    {
        // Mono 下 ConfigurationManager.AppSettings 只读且不重读保存后的文件：运行中的配置值读写这里
        private static System.Collections.Specialized.NameValueCollection _appSettings = new System.Collections.Specialized.NameValueCollection(ConfigurationManager.AppSettings);
        /// <summary>
        /// 业主id
        /// </summary>
        public static int RentId { get; set; }
        /// <summary>
        /// 连锁总部id
        /// </summary>
        public static int ChainId { get; set; }
        /// <summary>
        /// ERPID
        /// </summary>
        public static int ErpUserId { get; set; }
        /// <summary>
        /// 服务地址
        /// </summary>
        public static string XunPeiSoaUrl {
            get {
                try {
                    // A missing key returns null from the collection. The fallback address below
                    // is used only if the read throws.
                    string str = _appSettings["XunPei.SOA.URL"];
                    return str;
                } catch {
                    return "https://dc.service.example/Hosting/SOADataGeter.svc";
                }
            }
        }

        /// <summary>
        /// 条码服务地址
        /// </summary>
        public static string BarCodeSoaUrl { get; set; }

        /// <summary>
        /// 打印服务地址
        /// </summary>
        public static string PrintSoaUrl { get; set; }

        /// <summary>
        /// 移动端令牌
        /// </summary>
        public static string Token { get; set; }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static bool SaveConfig(string key, string value) {
            try {
                // The in-memory copy is updated first, so the running process keeps the new value
                // even if writing the file fails below.
                _appSettings[key] = value;

                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The key must already exist in the config file's appSettings. Otherwise
                // Settings[key] is null, the assignment throws, and control goes to the catch.
                cfa.AppSettings.Settings[key].Value = value;
                cfa.Save();
                return true;
            } catch (Exception ex) {
                Loger.WriteServerLog(ex.Message + string.Format(",key:{0},value:{1}",key,value), "AppUtil.SaveConfig", ex);
                // The error is logged with key and value and then passed on, so this method either
                // returns true or throws. It never returns false.
                throw ex;
            }
        }
    }
}
