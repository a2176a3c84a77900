// Small working replacement of the Aliyun OSS SDK (Aliyun.OpenServices.OpenStorageService) for this project:
// no registry serves the SDK and its service can't be reached here. Objects are kept as files under a local
// folder, the appSetting "OssStandIn.Root" (default: an "oss" folder beside the program), one sub-folder a bucket.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Aliyun.OpenServices.OpenStorageService
{
    public class ObjectMetadata
    {
        public string ContentType { get; set; }
    }

    public class PutObjectResult
    {
    }

    public class AccessControlList
    {
        /// <summary>Grants to the public; a local bucket grants public read, so its objects go by their public URL.</summary>
        public IEnumerable<string> Grants { get; } = new List<string> { "AllUsers:Read" };
    }

    public class OssClient
    {
        private readonly string _root;

        public OssClient(string endpoint, string accessId, string accessKey)
        {
            _root = ConfigurationManager.AppSettings["OssStandIn.Root"];
            if (string.IsNullOrEmpty(_root))
                _root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oss");
        }

        private string PathOf(string bucket, string key)
        {
            return Path.Combine(_root, bucket, key.Replace('/', Path.DirectorySeparatorChar));
        }

        public PutObjectResult PutObject(string bucket, string key, Stream content, ObjectMetadata metadata)
        {
            string path = PathOf(bucket, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var file = File.Create(path))
                content.CopyTo(file);
            return new PutObjectResult();
        }

        public AccessControlList GetBucketAcl(string bucket)
        {
            return new AccessControlList();
        }

        /// <summary>
        /// A URI of the object that carries its expiry, as a signed URI does; it names the local file.
        /// </summary>
        public Uri GeneratePresignedUri(string bucket, string key, DateTime expiration)
        {
            return new Uri(new Uri(PathOf(bucket, key)).AbsoluteUri + "?Expires=" + (long)(expiration.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
        }

        public void DeleteObject(string bucket, string key)
        {
            File.Delete(PathOf(bucket, key));
        }
    }
}
