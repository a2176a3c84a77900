namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 公共缓存：表名即缓存键，TAG 为 CacheHelper.RemoveCacheByFile 用的文件名
    /// </summary>
    public static class ComCacheEntity
    {
        /// <summary>
        /// 单据扩展字段设置
        /// </summary>
        public const string EXPANDSETTING = "XT_EXPANDSETTING";
        public const string EXPANDSETTINGTAG = "xt_expandsetting";
    }
}
