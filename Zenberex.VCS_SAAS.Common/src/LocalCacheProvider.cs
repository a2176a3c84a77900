/*
 * Keeps query results, strings and page counts behind ICacheProvider in the in-process ASP.NET
 * cache, so each web server has its own copy. Every key is stored with a prefix, which lets
 * CacheManage find and clear only these entries. Items added with a file name depend on a marker
 * entry for that file, so RemoveCacheByFile drops the marker and the cache evicts all its
 * dependents at once. Items added without a file name leave only through the 20-minute sliding
 * window, RemoveCache or CacheManage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 本机缓存：ASP.NET 的 HttpRuntime.Cache。
    /// 项目 20 分钟不用即过期；按文件放的项目依赖该文件的标记项，移除标记即一并移除。
    /// </summary>
    public class LocalCacheProvider : ICacheProvider
    {
        /// <summary>
        /// KeyPrefix marks data items and FilePrefix marks file markers; neither is a prefix of the
        /// other, so removing a file marker never hits a data key.
        /// </summary>
        private const string KeyPrefix = "VCS_SAAS:";
        private const string FilePrefix = "VCS_SAAS_FILE:";
        private static readonly TimeSpan SlidingExpiration = TimeSpan.FromMinutes(20);

        private static Cache Cache
        {
            get { return HttpRuntime.Cache; }
        }

        public string CreateKeyCode(string key)
        {
            return KeyPrefix + key;
        }

        public void RemoveCache(string key)
        {
            Cache.Remove(CreateKeyCode(key));
        }

        public void RemoveCacheByFile(string fileName)
        {
            Cache.Remove(FilePrefix + fileName);
        }

        public void AddCache(string key, string fileName, DataTable table)
        {
            Insert(key, fileName, table);
        }

        public void AddCache(string key, DataTable table)
        {
            Cache.Insert(CreateKeyCode(key), table, null, Cache.NoAbsoluteExpiration, SlidingExpiration);
        }

        public void AddCache(string key, string value)
        {
            Cache.Insert(CreateKeyCode(key), value, null, Cache.NoAbsoluteExpiration, SlidingExpiration);
        }

        public void AddPageCountCache(string key, string fileName, string rowsCount)
        {
            Insert(key, fileName, rowsCount);
        }

        public DataTable GetDataTable(string key)
        {
            // Returns null both when the key is absent and when it holds a value that is not a
            // DataTable, such as a page-count string.
            return Cache[CreateKeyCode(key)] as DataTable;
        }

        public object GetValue(string key)
        {
            return Cache[CreateKeyCode(key)];
        }

        /// <summary>
        /// 清除本类放入的全部缓存
        /// </summary>
        public void CacheManage()
        {
            List<string> keys = new List<string>();
            foreach (DictionaryEntry entry in Cache)
            {
                string key = (string)entry.Key;
                if (key.StartsWith(KeyPrefix, StringComparison.Ordinal) || key.StartsWith(FilePrefix, StringComparison.Ordinal))
                {
                    keys.Add(key);
                }
            }
            foreach (string key in keys)
            {
                Cache.Remove(key);
            }
        }

        public bool IsValueNull(string key)
        {
            return Cache[CreateKeyCode(key)] == null;
        }

        private void Insert(string key, string fileName, object value)
        {
            string fileKey = FilePrefix + fileName;
            // 依赖的键不存在时项目会立即失效，所以先放文件标记
            Cache.Add(fileKey, fileName, null, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration, CacheItemPriority.NotRemovable, null);
            // Cache.Add leaves an existing marker in place, so all items of one file depend on the
            // same marker; it is NotRemovable with no expiry and lives until RemoveCacheByFile or
            // CacheManage.
            Cache.Insert(CreateKeyCode(key), value, new CacheDependency(null, new[] { fileKey }), Cache.NoAbsoluteExpiration, SlidingExpiration);
        }
    }
}
