using System;
using System.Data;
using System.IO;
using Xunit;
using Zenberex.VCS_SAAS.Common;

namespace Common.Tests
{
    /// <summary>
    /// Runs CacheHelper in an AppDomain of its own, whose config file holds the given RemoteCacheAddress (or none):
    /// CacheHelper picks its provider once per process domain.
    /// </summary>
    public class CacheProbe : MarshalByRefObject
    {
        public static string StoreAndReadInDomain(string remoteCacheAddress, string key)
        {
            // A unique temp name keeps runs from sharing a config file.
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            // The RemoteCacheAddress entry is written only when an address is given; null leaves
            // appSettings empty.
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings>"
                + (remoteCacheAddress == null ? "" : "<add key=\"RemoteCacheAddress\" value=\"" + remoteCacheAddress + "\" />")
                + "</appSettings></configuration>");
            // The new domain uses the test's base directory so it can load this assembly.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("cache-" + (remoteCacheAddress ?? "local"), null, setup);
            try
            {
                // CacheProbe derives from MarshalByRefObject, so this returns a proxy and
                // StoreAndRead runs inside the new domain.
                var probe = (CacheProbe)domain.CreateInstanceAndUnwrap(typeof(CacheProbe).Assembly.FullName, typeof(CacheProbe).FullName);
                return probe.StoreAndRead(key);
            }
            finally
            {
                // The domain is unloaded and the config deleted even when the probe throws.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>Stores a string and a table through CacheHelper and reads them back.</summary>
        public string StoreAndRead(string key)
        {
            var table = new DataTable();
            table.Columns.Add("code");
            table.Rows.Add("A1");
            CacheHelper.AddCache(key, "value");
            CacheHelper.AddCache(key + "_t", table);
            // The result reads "value|A1|True" when both entries come back and the key that was
            // never stored reads as null.
            return CacheHelper.GetString(key) + "|" + CacheHelper.GetDataTable(key + "_t").Rows[0]["code"] + "|" + CacheHelper.IsValueNull(key + "_none");
        }
    }

    public class CacheTests
    {
        private const string Memcached = "127.0.0.1:11311";

        [Fact]
        public void FacadeChoosesRemoteOrLocalFromRemoteCacheAddress()
        {
            string key = Guid.NewGuid().ToString("N");
            // This provider lives in the test domain, so it sees only what reached the shared
            // server.
            var memcached = new RemoteCacheProvider(Memcached);

            Assert.Equal("value|A1|True", CacheProbe.StoreAndReadInDomain(Memcached, key + " remote"));
            Assert.Equal("value", memcached.GetValue(key + " remote"));
            Assert.Equal("A1", memcached.GetDataTable(key + " remote_t").Rows[0]["code"]);

            Assert.Equal("value|A1|True", CacheProbe.StoreAndReadInDomain(null, key + " local"));
            // The local-only run must leave nothing under its key on the server.
            Assert.True(memcached.IsValueNull(key + " local"));
        }

        [Fact]
        public void PageCountCacheIsRemovedByFile()
        {
            foreach (ICacheProvider provider in new ICacheProvider[] { new LocalCacheProvider(), new RemoteCacheProvider(Memcached) })
            {
                // A fresh key per provider keeps entries left by earlier runs from matching.
                string key = Guid.NewGuid().ToString("N");
                var table = new DataTable("t");
                table.Columns.Add("a");
                // The count and the table are both tied to "Bas_Product", while the third entry is
                // tied to "Bas_Customer".
                provider.AddPageCountCache(key + "count", "Bas_Product", "25");
                provider.AddCache(key + "rows", "Bas_Product", table);
                provider.AddPageCountCache(key + "other", "Bas_Customer", "7");
                Assert.Equal("25", provider.GetValue(key + "count"));

                // Removing by "Bas_Product" must drop both of its entries and leave the
                // "Bas_Customer" count in place.
                provider.RemoveCacheByFile("Bas_Product");

                Assert.True(provider.IsValueNull(key + "count"));
                Assert.Null(provider.GetDataTable(key + "rows"));
                Assert.Equal("7", provider.GetValue(key + "other"));
            }
        }
    }
}
