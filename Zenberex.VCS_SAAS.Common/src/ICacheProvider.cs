/*
 * Declares cache operations keyed by string: building key codes, adding DataTables, strings and
 * page counts, reading them back, removing entries by key or by file name, and a general
 * CacheManage step. Some add overloads also take a file name. Only signatures are declared, so
 * behaviour depends on the implementing class.
 */
using System.Data;
using System.Web;

namespace Zenberex.VCS_SAAS.Common
{
    public interface ICacheProvider
    {
        /// <summary>
        /// 仅生成key的缓存键
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string CreateKeyCode(string key);
        
        /// <summary>
        /// 清除指定key的缓存
        /// </summary>
        /// <param name="key"></param>
        void RemoveCache(string key);
        
        /// <summary>
        /// 移除生成的sql缓存文件
        /// </summary>
        /// <param name="fileName"></param>
        void RemoveCacheByFile(string fileName);
        void AddCache(string key, string fileName, DataTable table);
        void AddCache(string key, DataTable table);
        void AddCache(string key, string value);
        void AddPageCountCache(string key, string fileName , string rowsCount);
        DataTable GetDataTable(string key);
        object GetValue(string key);
        void CacheManage();
        bool IsValueNull(string key);
        
    }
}
