namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// Minimal string-keyed cache. Expiry and missing-key behaviour are left to each
    /// implementation.
    /// </summary>
    public interface ICacheContext
    {

        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void Set(string key, object value);

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        object Get(string key);

        /// <summary>
        /// 清除所有缓存
        /// </summary>
        void Clear();

        /// <summary>
        /// 移除指定缓存
        /// </summary>
        /// <param name="key"></param>
        void Remove(string key);
    }
}
