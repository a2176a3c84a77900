using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 结果状态枚举
    /// </summary>
    [Serializable]
    public enum ResultStatus
    {
        /// <summary>
        /// 失败
        /// </summary>
        [Description("失败")]
        fail = 0,

        /// <summary>
        /// 成功
        /// </summary>
        [Description("成功")]
        success = 1
    }

    /// <summary>
    /// 平台配置设置委托声明
    /// </summary>
    /// <returns></returns>
    public delegate List<PlatformConfig> SetPlatformConfigHandle();
}
