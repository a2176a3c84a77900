/*
 * Static helpers used across the pages. They build pager HTML, make HTTP GET or POST calls, handle
 * XML serialization and image-to-Base64 conversion, and provide null and text cleanup extensions,
 * a pattern-based JSON to DataTable parser and an app-setting read. GetHttpGet and GetHttpPost
 * only choose the verb and pass through to GetHttp, which for https URLs installs
 * CheckValidationResult as the process-wide certificate check. The other helpers are independent
 * and keep no state between calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Configuration;
using System.IO.Compression;
using System.Threading;
using System.Data.OleDb;
using System.Drawing;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// Must be static so that IsNull, ToStr and ClearSpecialStr can be used as extension methods.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 循环分页
        /// </summary>
        /// <param name="curPage">当前页</param>
        /// <param name="countPage">总页数</param>
        /// <param name="url">地址</param>
        /// <param name="extendPage">页数</param>
        /// <param name="pagetag">页数变量名称</param>
        /// <param name="anchor">锚</param>
        /// <returns></returns>
        public static string GetPageNumbers(int curPage, int countPage, string url, int extendPage, string pagetag, string anchor)
        {
            if (string.IsNullOrEmpty(pagetag)) pagetag = "page";
            int start = 1;//开始页
            int end = 1;//结束也
            // A URL with '?' after its first character gets '&', otherwise '?', so page links can
            // append pagetag=i directly; for example list.aspx?t=1 becomes list.aspx?t=1&.
            url = url.IndexOf("?", StringComparison.OrdinalIgnoreCase) > 0 ? url + "&" : url + "?";
            // The first and last page links are built before countPage is clamped below, so the
            // last link uses the countPage passed in.
            string prevpage = "<a href=\"" + url + "&" + pagetag + "=1";//首页
            string nextpage = "<a href=\"" + url + "&" + pagetag + "=" + countPage + "";//末页
            if (anchor != null)
            {
                prevpage += anchor;
                nextpage += anchor;
            }
            prevpage += "\">&laquo;</a>";
            nextpage += "\">&raquo;</a>";
            // Fewer than one page is treated as one, and a window below 3 becomes 2.
            if (countPage < 1) countPage = 1;
            if (extendPage < 3) extendPage = 2;
            // With countPage 20 and extendPage 10: curPage 5 gives 5-5=0, so pages 1 to 10 show
            // without the first link. curPage 12 gives start 7 and end 16 with both links. For
            // curPage 18, 18+5 is not below 20, so pages 11 to 20 show without the last link.
            if (countPage > extendPage)
            {
                if (curPage - extendPage / 2 > 0)
                {
                    if (curPage + extendPage / 2 < countPage)
                    {
                        start = curPage - extendPage / 2;
                        end = start + extendPage - 1;
                    }
                    else
                    {
                        end = countPage;
                        start = end - extendPage + 1;
                        nextpage = string.Empty;
                    }
                }
                else
                {
                    end = extendPage;
                    prevpage = string.Empty;
                }
            }
            else
            {
                // When all pages fit in the window, every page is shown and neither arrow link is
                // needed.
                start = 1;
                end = countPage;
                prevpage = string.Empty;
                nextpage = string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(prevpage);
            for (int i = start; i <= end; i++)
            {
                // The current page is plain text in a span; every other page is a link carrying
                // the anchor if one was given.
                if (i == curPage)
                {
                    sb.Append("<span>");
                    sb.Append(i);
                    sb.Append("</span>");
                }
                else
                {
                    sb.Append("<a href=\"");
                    sb.Append(url);
                    sb.Append(pagetag);
                    sb.Append("=");
                    sb.Append(i);
                    if (anchor != null)
                    {
                        sb.Append(anchor);
                    }
                    sb.Append("\">");
                    sb.Append(i);
                    sb.Append("</a>");
                }
            }
            sb.Append(nextpage);
            return sb.ToString();
        }

        /// <summary>
        /// GET形式提交
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string GetHttpGet(string url, string postData)
        {
            return GetHttp(url, postData, "GET");
        }
        /// <summary>
        /// POST形式提交
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string GetHttpPost(string url, string postData)
        {
            return GetHttp(url, postData, "POST");
        }
        /// <summary>
        /// 提交
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param name="reqMethod">POST、GET</param>
        /// <returns></returns>
        public static string GetHttp(string url, string postData, string reqMethod)
        {
            // The callback is set on ServicePointManager, so it stays in force for later
            // certificate checks in the whole AppDomain, not just this call.
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Utils.CheckValidationResult);
            }
            string sResult = "";
            if (string.IsNullOrEmpty(reqMethod)) reqMethod = "GET";
            // postData is encoded even for GET, so it must not be null; for GET the bytes are
            // never sent.
            byte[] buff = System.Text.Encoding.UTF8.GetBytes(postData);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = reqMethod.ToUpper();
            req.ContentType = "application/x-www-form-urlencoded";
            // Timeout is in milliseconds, so 20000 allows 20 seconds before GetRequestStream or
            // GetResponse throws.
            req.Timeout = 20000;
            System.IO.Stream reqStream;
            // A body is written only for POST with non-empty data, and ContentLength has to be set
            // before the request stream is opened.
            if ("POST".Equals(reqMethod, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(postData) && buff.Length > 0)
            {
                req.ContentLength = buff.Length;
                reqStream = req.GetRequestStream();
                reqStream.Write(buff, 0, buff.Length);
                reqStream.Close();
            }
            HttpWebResponse response = null;
            try
            {
                // GetResponse throws WebException on failure, and the finally block closes the
                // response whenever one was obtained.
                response = (HttpWebResponse)req.GetResponse();
                StreamReader readerPost = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                sResult = readerPost.ReadToEnd();
                readerPost.Close();
                response.Close();
            }
            finally
            {
                if (response != null) response.Close();
            }
            return sResult;
        }
        /// <summary>
        /// XML格式转换为业务对象实例
        /// </summary>
        /// <param name="type">对象实例类型</param>
        /// <param name="xml">XML数据</param>
        /// <returns>业务对象实例（实现反序列化）</returns>
        public static object Deserialize(Type type, string xml)
        {
            // Any failure, such as malformed XML or a type mismatch, returns null instead of
            // throwing.
            try
            {
                using (StringReader sr = new StringReader(xml))
                {
                    XmlSerializer xmldes = new XmlSerializer(type);
                    return xmldes.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the string overload, exceptions propagate, and the caller keeps ownership of the
        /// stream.
        /// </summary>
        public static object Deserialize(Type type, Stream stream)
        {
            XmlSerializer xmldes = new XmlSerializer(type);
            return xmldes.Deserialize(stream);
        }

        /// <summary>
        /// 将一个对象序列化为XML字符串
        /// </summary>
        /// <param name="obj">要序列化的对象</param>
        /// <returns>序列化产生的XML字符串</returns>
        public static string Serializer(Type type, object obj)
        {
            MemoryStream Stream = new MemoryStream();
            XmlSerializer xml = new XmlSerializer(type);
            try
            {
                //序列化对象
                xml.Serialize(Stream, obj);
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            // Serialize leaves the position at the end, so the stream is rewound before the text
            // is read back.
            Stream.Position = 0;
            StreamReader sr = new StreamReader(Stream);
            string str = sr.ReadToEnd();

            sr.Dispose();
            Stream.Dispose();

            return str;
        }

        /// <summary>
        /// 验证是否为手机号
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        public static bool IsMobileNumber(string tel)
        {
            // Accepts exactly 11 digits that start with 1 followed by a digit from 3 to 9, e.g.
            // 13812345678; a null argument throws.
            Regex objReg = new Regex(@"^1[3-9][0-9]{9}$");//验证手机号
            return objReg.IsMatch(tel);
        }

        /// <summary>
        
        /// 图片转为base64编码的字符串
        
        /// </summary>
        
        /// <param name="img"></param>
        /// <returns>base64编码的字符串</returns>
        public static string ImgToBase64String(Bitmap img)
        {
          try
          {
    
                MemoryStream ms = new MemoryStream();
    
                // Always encoded as JPEG, whatever the source format, to match the data URI prefix
                // added below.
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
    
                Byte[] arr = new Byte[ms.Length];
    
                ms.Position = 0;
    
                ms.Read(arr, 0, (int)ms.Length);
    
                ms.Close();
    
                return "data:image/jpeg;base64," + Convert.ToBase64String(arr);
    
         }
    
         catch (Exception)
    
        {
    
          // Any failure while saving or reading returns null.
          return null;
    
        }
    
        }

        /// <summary>
        /// 二进制转换图像
        /// </summary>
        /// <param name="strbase64"></param>
        /// <returns></returns>
        public static Bitmap Base64StringToImage(string strbase64)
        {

            try
            {
                byte[] arr = Convert.FromBase64String(strbase64);

                MemoryStream ms = new MemoryStream(arr);

                Bitmap bmp;
                using (var src = new Bitmap(ms))
                {
                    // Copying into a new Bitmap detaches the result from the MemoryStream, which
                    // GDI+ otherwise needs open for the bitmap's lifetime, so the stream can be
                    // closed.
                    bmp = new Bitmap(src);
                }
                ms.Close();

                return bmp;
            }

            catch (Exception)
            {
                // Invalid Base64 text or undecodable image data returns null.
                return null;
            }
        }


        /// <summary>
        /// object 扩展方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsNull(this object obj)
        {

            // DBNull counts as null so database values can be tested the same way as ordinary
            // references.
            return obj == null || obj is DBNull;
        }

        /// <summary>
        /// Returns an empty string for null or DBNull, otherwise the object's ToString.
        /// </summary>
        public static string ToStr(this object obj)
        {
            if (IsNull(obj))
            {
                return string.Empty;
            }
            return obj.ToString();
        }
        /// <summary>
        /// 灵活处理输入资源
        /// </summary>
        /// <param name="text">需要处理的字符串</param>
        /// <returns>返回处理后的字符串</returns>
        public static string ClearSpecialStr(this string text)
        {
            // Unlike Common.InputText, this also removes delete and keeps punctuation other than
            // the single quote; null input throws at Trim.
            text = text.Trim();
            if (string.IsNullOrEmpty(text)) return string.Empty;
            text = Regex.Replace(text, "<script[^>]*?>.*?</script>", string.Empty, RegexOptions.IgnoreCase);
            // Words are removed case-insensitively wherever they occur, including inside longer
            // words.
            text = Regex.Replace(text, "drop", string.Empty, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "delete", string.Empty, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "truncate", string.Empty, RegexOptions.IgnoreCase);
            text = text.Replace("'", string.Empty);
            return text;
        }
        // 字符串预处理。
        public static string IniStr(string p)
        { 

            // Every occurrence of null becomes two double quotes, e.g. {"a":null} becomes
            // {"a":""}.
            p = p.Replace("null", "\"\"");
            return p;
        }

        /// <summary>
        /// Json转DataTable  格式  {table name:[ {column1#value1,column2#value2,... },{column1#value1,column2#value2,... } ]}
        /// </summary>
        /// <param name="strJson">输入Json串</param>
        /// <returns></returns>
        public static DataTable JsonToDataTable(string strJson)
        {
            // Separators are rewritten for the later splits: a comma before a quote becomes '*'
            // between cells, and quote-colon becomes quote-'#' between name and value, e.g.
            // {"a":"1","b":"2"} becomes {"a"#"1"*"b"#"2"}.
            strJson = strJson.Replace(",\"", "*\"").Replace("\":", "\"#");
            //取Json[]中的Array   
            Regex rg = new Regex(@"(?<={)[^:]+(?=:\[)", RegexOptions.IgnoreCase);
            // If the pattern finds nothing, Value is an empty string and so is the table name.
            string m = rg.Match(strJson).Value;
            string strName = m.TrimStart('"').TrimEnd('"');
            DataTable tb = null;
            //去除表名
            strJson = strJson.Substring(strJson.IndexOf("[", StringComparison.Ordinal) + 1);
            // Together with the line above, this keeps only the text between the first '[' and the
            // first ']' after it.
            strJson = strJson.Substring(0, strJson.IndexOf("]", StringComparison.Ordinal));

            //获取数据 
            rg = new Regex(@"(?<={)[^}]+(?=})");
            // Each {...} group in that text becomes one row; if none match, tb stays null and null
            // is returned.
            MatchCollection mc = rg.Matches(strJson);

            for (int i = 0; i < mc.Count; i++)
            {
                string strRow = mc[i].Value;
                string[] strRows = strRow.Split('*');

                //创建表    
                if (tb == null)
                {
                    tb = new DataTable { TableName = strName };
                    foreach (string str in strRows)
                    {
                        DataColumn dc = new DataColumn();
                        string[] strCell = str.Split('#');

                        // Columns come from the first row only, with surrounding quotes removed
                        // from each name.
                        if (strCell[0].Substring(0, 1) == "\"")
                        {
                            int a = strCell[0].Length;
                            dc.ColumnName = strCell[0].Substring(1, a - 2);
                        }
                        else
                        {
                            dc.ColumnName = strCell[0];
                        }
                        tb.Columns.Add(dc);
                    }
                    tb.AcceptChanges();
                }

                //增加内容 
                DataRow dr = tb.NewRow();
                for (int r = 0; r < strRows.Length; r++)
                {
                    // Values are assigned by position, so a later row with more cells than the
                    // first, or a cell without '#', throws. Quotes are removed, and full-width
                    // comma and colon become their ASCII forms.
                    dr[r] = strRows[r].Split('#')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                }
                tb.Rows.Add(dr);
                tb.AcceptChanges();
            }

            return tb;
        }

        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when there are no chain, name or availability
            // errors.
            return errors == SslPolicyErrors.None;
        }

        public static int ActiveRentArea
        {
            get
            {
                // A missing or empty active_rent_area setting falls back to 7000; otherwise the
                // value goes through _c.ToInt.
                string key_value = ConfigurationManager.AppSettings.Get("active_rent_area");
                if (string.IsNullOrEmpty(key_value))
                {
                    return 7000;
                }
                return XFrame.Util._c.ToInt(key_value);
            }
        }

    }

}
