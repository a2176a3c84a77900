/*
 * Uploads images to an Alibaba Cloud OSS bucket and deletes them again. ImageUnload stores the
 * stream under a key made from the sub-folder and a generated unique name with the original
 * extension. It then returns either a short-lived signed URL or a public URL, depending on the
 * bucket's ACL. ImageDelete turns the public URL form back into a key. Both go through one lazily
 * created OssClient per instance.
 */
using System;
using System.IO;
using System.Linq;
using Aliyun.OpenServices.OpenStorageService;
using Util = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class AliUploader
    {
        private OssClient _ossClienter;
        /// <summary>
        /// Bucket used for every put, ACL read and delete; the Bucket property passes it through
        /// IfNull and lower-cases it on each read.
        /// </summary>
        private string _bucket = "belremex";

        public string Bucket
        {
            get
            {
                string bucket = XFrame.Util._c.IfNull(_bucket);
                return bucket.ToLower();
            }
            set { _bucket = value; }
        }

        protected OssClient OssClienter
        {
            get
            {
                // The client is created on first access and reused for later calls on this
                // instance.
                if (this._ossClienter == null)
                {
                    string accessId = "YOUR_ACCESS_KEY_ID";
                    string accessKey = "YOUR_ACCESS_KEY_SECRET";
                    const string endpoint = "http://oss-cn-qingdao.aliyuncs.com";
                    this._ossClienter = new OssClient(endpoint, accessId, accessKey);
                }
                return this._ossClienter;
            }
        }

        public string ImageUnload(string subFolder, string fileName, string remark, string contentType, Stream fs)
        {
            ObjectMetadata metadata = new ObjectMetadata()
            {
                ContentType = contentType
            };

            // For example, "goods\\pic\\" becomes "goods/pic/", and the loop below strips trailing
            // slashes to leave "goods/pic".
            string keyName = Util._c.IfNull(subFolder).Replace("\\", "/");
            while (keyName.EndsWith("/") && keyName.Length > 0)
            {
                keyName = keyName.Remove(keyName.Length - 1);
            }
            // The caller's file name contributes only its extension, and the key becomes the
            // cleaned folder, a slash, the generated code, a dot and the extension.
            fileName = Util.Coder.GenerateUniqueCode() + "." + Util.FileUtil.GetExtName(fileName);
            keyName = string.Format("{0}/{1}", keyName, fileName);
            try
            {
                PutObjectResult result = OssClienter.PutObject(Bucket, keyName, fs, metadata);
                AccessControlList acl = OssClienter.GetBucketAcl(Bucket);
                string url;
                // An ACL with no grants is handled as private, and the presigned link expires five
                // minutes after DateTime.Now; otherwise the plain public address is built from the
                // bucket and key.
                if (acl.Grants.Any() == false)
                {//是私有bucket
                    //生成签名URL
                    url = OssClienter.GeneratePresignedUri(Bucket, keyName, DateTime.Now.AddMinutes(5)).AbsoluteUri;
                }
                else
                {
                    url = string.Format("http://{0}.oss-cn-qingdao.aliyuncs.com/{1}", Bucket, keyName);
                }

                return url;
            }
            catch (Exception ex)
            {
                // A failure in the upload or the ACL read is logged and turned into an empty
                // string, so callers test for "" instead of catching.
                XFrame.Data.JLogger.Current.Error("AliUploader.ImageUnload", "上传图片到阿里云失败!", ex);
            }
            return "";
        }

        public bool ImageDelete(string url)
        {
            if (XFrame.Util._v.IsEmpty(url)) //如果图片路径为空，则视为删除成功
            {
                return true;
            }

            // The URL is lower-cased and the public prefix removed; for example, the bucket
            // address followed by "/goods/a.jpg" leaves "goods/a.jpg" as the key.
            string strPath = url.ToLower().Replace(string.Format("http://{0}.oss-cn-qingdao.aliyuncs.com/", Bucket).ToLower(), "");
            // An unchanged length means the prefix was not found, so nothing is deleted and the
            // call still counts as success.
            if (strPath.Length == url.Length) //图片不是上传到'阿里'上OSS服务器(七牛)上的(如：手机上传直接存储在系统上的图片)
            {
                return true;
            }

            try
            {
                // Any error from the delete is reported as false rather than thrown.
                OssClienter.DeleteObject(Bucket, strPath);
            }
            catch
            {
                return false;
            }
            return true;
        }

    }


}
