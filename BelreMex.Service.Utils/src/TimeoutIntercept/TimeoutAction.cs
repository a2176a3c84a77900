using System;

namespace BelreMex.Service.Utils.TimeoutIntercept
{
    /// <summary>
    /// 超时调用动作
    /// </summary>
    public class TimeoutAction
    {
        /// <summary>
        /// 调用者枚举类型
        /// </summary>
        public CallerType CallerType { get; set; }

        /// <summary>
        /// 请求操作
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 超时次数
        /// </summary>
        public int TimeoutCount { get; set; }

        /// <summary>
        /// 最后时间
        /// </summary>
        public DateTime LastTimeout { get; set; }
    }
}
