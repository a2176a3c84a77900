using System.Web;
using System.Web.SessionState;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 当前登录信息：租户、门店、用户及系统标志，取自登录页写入的 Session。
    /// 没有请求或没有 Session 时，字符串为空串，标志为 false。
    /// </summary>
    public static class LoginHelper
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public static string RentID
        {
            get { return Get("RentID"); }
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public static string ChainId
        {
            get { return Get("ChainId"); }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public static string UserId
        {
            get { return Get("UserId"); }
        }

        /// <summary>
        /// 当前租户、门店的查询条件，如 " and rentid=1 and chainid=2"；未登录时为空串
        /// </summary>
        public static string whereSQL
        {
            get
            {
                if (string.IsNullOrEmpty(RentID) || string.IsNullOrEmpty(ChainId))
                {
                    return string.Empty;
                }
                return string.Format(" and rentid={0} and chainid={1}", _c.ToInt(RentID), _c.ToInt(ChainId));
            }
        }

        /// <summary>
        /// 系统标志：1 供应商
        /// </summary>
        public static string SystemFlag
        {
            get { return Get("SystemFlag"); }
        }

        /// <summary>
        /// 系统类型ID
        /// </summary>
        public static string SystemTypeID
        {
            get { return Get("SystemTypeID"); }
        }

        /// <summary>
        /// 是否总店：1 是
        /// </summary>
        public static string IsMain
        {
            get { return Get("IsMain"); }
        }

        /// <summary>
        /// 打印方式：2 RDLC 打印
        /// </summary>
        public static string IsRDLCPrint
        {
            get { return Get("IsRDLCPrint"); }
        }

        /// <summary>
        /// 是否 ERP 用户
        /// </summary>
        public static bool IsErp
        {
            get { return _c.ToBoolean(Get("IsErp")); }
        }

        /// <summary>
        /// 登录令牌
        /// </summary>
        public static string Token
        {
            get { return Get("Token"); }
        }

        private static string Get(string name)
        {
            HttpContext context = HttpContext.Current;
            HttpSessionState session = context == null ? null : context.Session;
            return session == null ? string.Empty : _c.IfNull(session[name]);
        }
    }
}
