/*
 * Static front end that sends every caching call for tables, strings and page counts to one
 * provider, created on first use and kept for the process. The provider is chosen once: a remote
 * provider when the "RemoteCacheAddress" app setting is non-empty, otherwise a local one. Each
 * public method only forwards to that provider, sometimes in a different argument order.
 */
using System.Configuration;
using System.Data;
using BeIT.MemCached;


namespace Zenberex.VCS_SAAS.Common {
    public static class CacheHelper {
        /// <summary>
        /// Stays null until Provider is first read, then holds the chosen provider for every later
        /// call.
        /// </summary>
        private static ICacheProvider _provider;
        private static ICacheProvider Provider {
            get {
                // Once set, the provider is returned without reading configuration again, so a
                // later change to the setting has no effect.
                if (_provider != null) return _provider;
                var cacheAddr = ConfigurationManager.AppSettings.Get("RemoteCacheAddress");
                // A missing or empty address skips the remote provider and falls through to the
                // local one below.
                if (!string.IsNullOrEmpty(cacheAddr))
                {
                    _provider = new RemoteCacheProvider(cacheAddr);
                }
                // The local provider is built only when no remote provider was assigned above.
                return _provider ?? (_provider = new LocalCacheProvider());
            }
        }

        /// <summary>移除快取內特定keycode的快取。</summary>
        /// <param name="key">
        /// Keycode
        /// </param>
        public static void RemoveCache(string key) {
            Provider.RemoveCache(key);
        }
        /// <summary>移除快取內特定資料檔，包含該檔案被快取的key值內容都會一併移除。</summary>
        /// <param name="fileName">檔案名稱。</param>
        public static void RemoveCacheByFile(string fileName) {
            Provider.RemoveCacheByFile(fileName);
        }
        /// <summary>放置指定的資料內容與key值到快取區。</summary>
        /// <param name="dtCache">欲快取的資料表。</param>
        /// <param name="fileName">檔案名稱，用此檔案相關的key值移除舊快取。</param>
        /// <param name="key">該筆快取的key值。</param>
        public static void AddCache(DataTable dtCache, string fileName, string key) {
            // The provider takes the key first and the table last, the reverse of this method's
            // parameter order.
            Provider.AddCache(key, fileName, dtCache);
        }

        /// <summary>新增一個快取key到CacheHash</summary>
        /// <param name="key">快取keycode</param>
        /// <param name="value">快取的資料內容</param>
        public static void AddCache(string key, string value) {
           Provider.AddCache(key, value);
        }

        /// <summary>新增一個快取key到CacheHash</summary>
        /// <param name="key">快取keycode</param>
        /// <param name="table">快取的資料內容</param>
        public static void AddCache(string key, DataTable table) {
            Provider.AddCache(key, table);
        }
       

        /// <summary>放置一個回傳廢頁面用的key值到Cache(若有該檔案放置之廢快取則一併移除。)</summary>
        /// <param name="rowsCount">廢快取頁數(TotalCount)</param>
        /// <param name="fileName">檔案名稱</param>
        /// <param name="key">keycode</param>
        public static void AddPageCountCache(string rowsCount, string fileName, string key) {
            // The row count stays a string and is forwarded last, after key and fileName.
            Provider.AddPageCountCache(key, fileName, rowsCount);
        }

        /// <summary>
        /// 取得快取過的DataTable內容
        /// </summary>
        /// <param name="key">快取keycode</param>
        public static DataTable GetDataTable(string key) {
            return Provider.GetDataTable(key);
        }

        /// <summary>
        /// 取得快取過的string內容
        /// </summary>
        /// <param name="key">快取keycode</param>
        public static string GetString(string key) {
            // A cached value that is not a string, such as a DataTable, gives null here instead of
            // throwing, because of the as cast.
            return Provider.GetValue(key) as string;
        }

        /// <summary>
        /// Returns the stored object without any cast, unlike GetString.
        /// </summary>
        private static object GetValue(string key) {
            return Provider.GetValue(key);
        }

        /// <summary>
        /// 將原本的keycode做一次封裝
        /// </summary>
        /// <param name="key">原本的keycode</param>
        public static string GetKeyCode(string key) {
            return Provider.CreateKeyCode(key);
        }
        /// <summary>
        /// 判斷是否有該快取
        /// </summary>
        /// <param name="key">快取的key</param>
        public static bool IsValueNull(string key) {
            return Provider.IsValueNull(key);
        }

        /// <summary>
        /// 快取管理
        /// </summary>
        public static void CacheManage()
        {
            Provider.CacheManage();
        }
    }
}
