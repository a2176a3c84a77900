/*
 * Sends UTF-8 form data by POST and returns the response text decoded as UTF-8. For https
 * addresses it first installs a certificate check that accepts a server certificate only when
 * there are no SSL policy errors. Unlike HttpPostCommunication, it does not catch errors, so they
 * reach the caller.
 */
using System;
using System.Text;
using System.Web;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.IO;

namespace Zenberex.VCS_SAAS.Common
{
    public class HttpsRequestUtils
    {
        /// <summary>
        /// 回调验证证书问题
        /// </summary>
        /// <param name="sender">流对象</param>
        /// <param name="certificate">证书</param>
        /// <param name="chain">X509Chain</param>
        /// <param name="errors">SslPolicyErrors</param>
        /// <returns>bool</returns>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None; //仅接受有效证书
        }

        /// <summary>
        /// 通过Post方法请求第三方系统
        /// </summary>
        /// <param name="url">第三方URL地址</param>
        /// <param name="data">需要发送的报文</param>
        public static string Post(string url,string data)
        {
            //请求的Url地址
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                // ServicePointManager is process-wide, so this callback then applies to every
                // later HttpWebRequest in the application, not just to this one.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            }
            //需要发送的数据
            byte[] byteData = Encoding.UTF8.GetBytes(data);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "post";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength must match the bytes written below, which is the UTF-8 length, not
            // data.Length.
            request.ContentLength = byteData.Length;

            //往请求体中写入请求报文
            request.GetRequestStream().Write(byteData,0,byteData.Length);

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            using(StreamReader sr=new StreamReader(response.GetResponseStream(),Encoding.UTF8))
            {
               return sr.ReadToEnd();
            }

        }
    }
}
