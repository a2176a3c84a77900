/*
 * Implements the same ICacheProvider contract on a memcached cluster shared by all servers. Keys
 * are hashed to fixed-length hex codes before use. Memcached has no dependencies, so each file
 * name maps to a list entry that holds the hashed keys of its items, one per line. Set appends to
 * that list, and RemoveCacheByFile deletes every listed item and then the list itself. CacheManage
 * flushes the whole server, not just this application's keys.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using BeIT.MemCached;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 远程缓存：memcached（RemoteCacheAddress，如 "127.0.0.1:11211"，多台用逗号分隔）。
    /// 键取 MD5（memcached 的键不能有空格）；项目 20 分钟过期；
    /// 按文件放的项目，其键记在该文件的键列表里，移除文件时逐个删除。
    /// </summary>
    public class RemoteCacheProvider : ICacheProvider
    {
        private const string ClientName = "VCS_SAAS";
        private static readonly TimeSpan Expiry = TimeSpan.FromMinutes(20);
        private readonly MemcachedClient _client;

        public RemoteCacheProvider(string cacheAddress)
        {
            // Setup registers the server list under ClientName and GetInstance fetches that named
            // client; empty parts of the address, such as after a trailing comma, are dropped.
            MemcachedClient.Setup(ClientName, cacheAddress.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            _client = MemcachedClient.GetInstance(ClientName);
        }

        public string CreateKeyCode(string key)
        {
            // Any key becomes "VCS_SAAS_" plus 32 uppercase hex characters, so keys of any length
            // or content fit memcached's key rules.
            return "VCS_SAAS_" + Md5(key);
        }

        public void RemoveCache(string key)
        {
            _client.Delete(CreateKeyCode(key));
        }

        public void RemoveCacheByFile(string fileName)
        {
            string fileKey = FileKey(fileName);
            string keys = _client.Get(fileKey) as string;
            if (keys != null)
            {
                foreach (string keyCode in keys.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    _client.Delete(keyCode);
                }
            }
            _client.Delete(fileKey);
        }

        public void AddCache(string key, string fileName, DataTable table)
        {
            Set(key, fileName, table);
        }

        public void AddCache(string key, DataTable table)
        {
            _client.Set(CreateKeyCode(key), table, Expiry);
        }

        public void AddCache(string key, string value)
        {
            _client.Set(CreateKeyCode(key), value, Expiry);
        }

        public void AddPageCountCache(string key, string fileName, string rowsCount)
        {
            Set(key, fileName, rowsCount);
        }

        public DataTable GetDataTable(string key)
        {
            return _client.Get(CreateKeyCode(key)) as DataTable;
        }

        public object GetValue(string key)
        {
            return _client.Get(CreateKeyCode(key));
        }

        /// <summary>
        /// 清空 memcached 服务器上的全部缓存
        /// </summary>
        public void CacheManage()
        {
            _client.FlushAll();
        }

        public bool IsValueNull(string key)
        {
            return _client.Get(CreateKeyCode(key)) == null;
        }

        private void Set(string key, string fileName, object value)
        {
            string keyCode = CreateKeyCode(key);
            _client.Set(keyCode, value, Expiry);
            string fileKey = FileKey(fileName);
            string keys = _client.Get(fileKey) as string ?? string.Empty;
            // Each listed code ends with a newline, so the search matches whole entries and an
            // item stored again is listed once.
            if (keys.IndexOf(keyCode + "\n", StringComparison.Ordinal) < 0)
            {
                keys += keyCode + "\n";
            }
            // Rewriting the list with a fresh 20-minute expiry on each Set keeps it alive at least
            // as long as the newest item it names.
            _client.Set(fileKey, keys, Expiry);
        }

        private static string FileKey(string fileName)
        {
            return "VCS_SAAS_FILE_" + Md5(fileName);
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
