/*
 * Posts raw bytes to a URL as form data and returns the response body decoded as UTF-8. Any
 * failure, including the 15-second timeout, is logged and swallowed, and the caller then gets a
 * fixed JSON state of -1 in place of a body.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using XFrame.Data;
namespace Zenberex.VCS_SAAS.Common
{
    public static class HttpPostCommunication
    {
        public static string Send(String remoteAddress, byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                DateTime start = DateTime.Now;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(remoteAddress);
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Timeout = 15 * 1000;  //15 秒
                httpWebRequest.Method = "POST";
                Stream hwwrStream = httpWebRequest.GetRequestStream();
                hwwrStream.Write(data, 0, data.Length);
                hwwrStream.Close();

                HttpWebResponse webResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                hwwrStream = webResponse.GetResponseStream();
                Int32 iBufferSize = 1024 * 10;
                byte[] retValue = new byte[iBufferSize];
                Int32 ibRetLength = 0;
                // Copies the response in 10 KB chunks into ms, which is read after the try block.
                while ((ibRetLength = hwwrStream.Read(retValue, 0, iBufferSize)) > 0)
                {
                    ms.Write(retValue, 0, ibRetLength);
                }
                hwwrStream.Close();
                Double totalseconds = DateTime.Now.Subtract(start).TotalSeconds;
                // The elapsed time goes only to the console.
                Console.WriteLine("Time:" + Math.Round(totalseconds,4));
            }
            catch(Exception ex)
            {
                JLogger.Current.Error("HttpPostCommunication.Send", remoteAddress, ex);
            }

            //返回未知情况
            if (ms.Length > 0)
            {
                // An empty but successful response also yields the fallback below, while a failure
                // partway through the read returns whatever was buffered.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            else
            {
                return "{\"state\":\"-1\"}";
            }

        }
    }


}
