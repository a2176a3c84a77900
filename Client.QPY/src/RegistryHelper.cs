/*
 * Reads and writes values under HKEY_LOCAL_MACHINE through one shared instance, created on first
 * access. GetRegistry returns the value as a string: empty when the key or value is absent, or "0"
 * after a logged exception. SetRegistry creates the key if needed and writes each dictionary entry
 * as a DWORD, returning false on an empty dictionary or on error.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using XFrame.Util;

namespace Client.QPY
{
    /// <summary>
    /// 注册表操作助手
    /// </summary>
    public class RegistryHelper
    {
        #region variable

        /// <summary>
        /// 单例对象
        /// </summary>
        private static RegistryHelper _self;

        #endregion

        #region property

        /// <summary>
        /// 获取单例对象
        /// </summary>
        public static RegistryHelper Self
        {
            get
            {
                if (_self == null)
                {
                    _self = new RegistryHelper();
                }

                return _self;
            }
        }

        #endregion

        #region method

        /// <summary>
        /// 获取注册表数据
        /// </summary>
        /// <param name="pathStr"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetRegistry(string pathStr, string name)
        {
            // This check is outside the try, so name must not be null.
            if (name.Length == 0)
            {
                return string.Empty;
            }

            var data = string.Empty;
            try
            {
                var theKey = Registry.LocalMachine;
                // OpenSubKey opens the key under HKEY_LOCAL_MACHINE read-only and returns null
                // if it is absent.
                var childKey = theKey.OpenSubKey(pathStr);
                if (childKey != null)
                {
                    // The "" default means a missing value returns an empty string rather than
                    // null.
                    data = childKey.GetValue(name, "").IfNull();
                    theKey.Close();
                }
            }
            catch (Exception ex)
            {
                Loger.WriteLog("[Xilium.CefGlue.Common.RegistryHelper.GetRegistry]" + ex.Message);
                // "0" lets callers tell a failed read apart from a missing value, which returns
                // empty.
                return "0";
            }

            return data;
        }

        /// <summary>
        /// 设置注册表
        /// </summary>
        /// <param name="pathStr"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public bool SetRegistry(string pathStr, Dictionary<string,string> keys)
        {
            try
            {
                // An empty dictionary returns false without touching the registry.
                if (keys.Count == 0)
                {
                    return false;
                }

                var theKey = Registry.LocalMachine;
                // CreateSubKey opens the key if it exists or creates it. Writing under
                // HKEY_LOCAL_MACHINE can fail for lack of rights, which is caught below and
                // returns false.
                var childKey = theKey.CreateSubKey(pathStr);
                foreach (var key in keys.Keys)
                {
                    // Each string must convert to a 32-bit integer: "1" works, while "abc" throws.
                    // Values written before the failing entry stay in the registry.
                    childKey.SetValue(key, keys[key],RegistryValueKind.DWord);
                }

                theKey.Close();
            }
            catch (Exception ex)
            {
                Loger.WriteServerLog("[注册表操作类]异常:" + ex.Message.ToString(), "Common.RegistryHelper.SetRegistry", ex);
                return false;
            }

            return true;
        }

        #endregion
    }
}
