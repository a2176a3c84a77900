/*
 * Static string utilities: half-width/full-width conversion, number checks, substring counting,
 * input stripping, JS escaping, pinyin initials, Oracle date filters for SQL text, query-string
 * parsing and width-aware truncation. The methods stand alone with a few links: IsDouble relies on
 * IsInteger, GetChineseSpell calls GetSpell for each character, JoinDateString builds its literals
 * through GetOracleDate, and the array overload of GetStringCount joins its input with
 * GetArrayString.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections.Specialized;



namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 处理字符串全局类
    /// </summary>
    public class StringerHelp
    {
        /// <summary>
        /// Converts half-width ASCII to full-width forms by working on the UTF-16 little-endian
        /// bytes of each char, low byte first.
        /// </summary>
        public static string ToSBCCase(string s)
        {
            char[] c = s.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                byte[] b = System.Text.Encoding.Unicode.GetBytes(c, i, 1);
                if (b.Length == 2)
                {
                    // Space (32) maps to the ideographic space 12288. Other printable ASCII from
                    // 33 to 126 shifts into the full-width block: 'A' is bytes 0x41,0x00, which
                    // become 0x21,0xFF, that is U+FF21.
                    if (b[1] == (byte)0 && b[0] == 32)
                    {
                        c[i] = (char)12288;
                    }
                    else if (b[1] == (byte)0 && b[0] > 32 && b[0] < 127)
                    {
                        b[0] = (byte)(b[0] - 32);
                        b[1] = 255;
                        c[i] = System.Text.Encoding.Unicode.GetChars(b)[0];
                    }
                }
            }
            string newString = new string(c);
            return newString;
        }

        public static string ToDBCCase(string s)
        {
            char[] c = s.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                byte[] b = System.Text.Encoding.Unicode.GetBytes(c, i, 1);
                if (b.Length == 2)
                {
                    // Any char whose high byte is 0xFF gets its low byte raised by 32 and its high
                    // byte cleared. This reverses ToSBCCase for codes 33 to 126, while the
                    // ideographic space is left as it is.
                    if (b[1] == (byte)255)
                    {
                        b[0] = (byte)(b[0] + 32);
                        b[1] = (byte)0;
                        c[i] = System.Text.Encoding.Unicode.GetChars(b)[0];
                    }
                }
            }
            string newString = new string(c);
            return newString;
        }

        /// <summary>
        /// 判断是否为整数的字符串。负整数返回False
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>是否为整数</returns>
        public static bool IsInteger(string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            // One leading minus is dropped before the digit check, so '-12' is accepted while '-'
            // alone and '--1' are not.
            if (value.StartsWith("-") && value.Length > 1) value = value.Substring(1);
            System.CharEnumerator CEnumerator = value.GetEnumerator();
            while (CEnumerator.MoveNext())
            {
                // Only the ASCII digits 48 to 57 pass; full-width digits, signs and spaces fail.
                if (CEnumerator.Current < 48 || CEnumerator.Current > 57) return false;
            }
            return true;
        }

        /// <summary>
        /// 从指定字符串中获取子字符串
        /// </summary>
        /// <param name="sourceString">原字符串</param>
        /// <param name="startString">起始字符串</param>
        /// <returns>子字符串</returns>
        public static string GetSubString(string sourceString, string startString)
        {
            try
            {
                // A match at index 0 and no match both return the whole source; otherwise the text
                // from the match onward is returned. Any exception, such as one from a null
                // argument, gives an empty string.
                int j = sourceString.ToUpper().IndexOf(startString, StringComparison.OrdinalIgnoreCase);
                if (j > 0)
                {
                    return sourceString.Substring(j);
                }
                return sourceString;
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 获取字符串位于字符串数组中的次数，从零开始
        /// </summary>
        /// <param name="stringArray">字符串数组</param>
        /// <param name="findString">待查询的字符串</param>
        /// <returns>待查询的字符串位于其中的次数</returns>
        public static int GetStringCount(string[] stringArray, string findString)
        {
            // Starts at -1, so the result is one less than the number of non-overlapping matches
            // in the joined array: no match gives -1 and one match gives 0.
            int findStringCount = -1;
            // Elements are joined with no separator, so a match can span two elements: {'ab','c'}
            // contains 'bc'.
            string tempAllString = GetArrayString(stringArray) ?? string.Empty;
            string tempString = tempAllString;
            while (!(tempString.IndexOf(findString, StringComparison.OrdinalIgnoreCase) < 0))
            {
                //获取当前搜索到的字符串位置
                tempString = tempString.Substring(tempString.IndexOf(findString, StringComparison.OrdinalIgnoreCase) + findString.Length);

                findStringCount += 1;
            }

            return findStringCount;
        }

        /// <summary>
        /// 获取字符串位于指定字符串中的次数
        /// </summary>
        /// <param name="sourceString">原字符串</param>
        /// <param name="findString">待查询的字符串</param>
        /// <returns>待查询的字符串位于其中的次数</returns>
        public static int GetStringCount(string sourceString, string findString)
        {
            int findStringCount = 0;
            //待查询的字符串名称长度
            int findStringLength = findString.Length;
            string tempString = sourceString;
            // Each match cuts the text just after it, so matches never overlap and 'aaaa' contains
            // 'aa' twice. findString must be non-empty, since an empty match never shortens
            // tempString.
            while (!(tempString.IndexOf(findString, StringComparison.OrdinalIgnoreCase) < 0))
            {
                //获取当前搜索到的字符串位置
                tempString = tempString.Substring(tempString.IndexOf(findString, StringComparison.OrdinalIgnoreCase) + findStringLength);
                findStringCount += 1;
            }
            return findStringCount;
        }



        /// <summary>
        /// 将字符串数组转换为字符类型
        /// </summary>
        /// <param name="stringArray">字符串数组</param>
        /// <returns></returns>
        public static string GetArrayString(string[] stringArray)
        {
            // Starts null, so an empty array returns null rather than an empty string; the caller
            // above coalesces it.
            string sreturnString = null;
            for (int i = 0; i < stringArray.Length; i++)
            {
                sreturnString += stringArray[i];
            }

            return sreturnString;
        }




        /// <summary>
        /// 判断是否为小数（正小数）
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>是否为小数</returns>
        public static bool IsDouble(string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            // '12.5' splits into '12' and '5', and both parts are checked by IsInteger. A minus on
            // either side fails, yet a dot-free '-3' passes through IsInteger. '.5' and '5.' fail,
            // and so does '1.2.3', because '2.3' holds a dot.
            int i = value.IndexOf(".", StringComparison.OrdinalIgnoreCase);
            //不含小数部分
            if (i < 0) return IsInteger(value);
            //小数点在最前或最后 视为非小数
            if (i == 0 || i == value.Length - 1) return false;
            //判断整数部分和小数部分
            if (!value.StartsWith("-") && IsInteger(value.Substring(0, i))) return !value.Substring(i + 1).StartsWith("-") && IsInteger(value.Substring(i + 1));
            return false;

        }


        /// <summary>
        /// 清理字符串
        /// </summary>
        /// <param name="text">用户输入的字符串</param>
        /// <returns>清理后的字符串</returns>
        public static string InputText(string text)
        {
            //判断是否为null或空值
            if (string.IsNullOrEmpty(text)) return string.Empty;
            //去掉首尾空格
            text = text.Trim();
            // The order of steps matters: quotes are gone before the script pattern runs, and '>'
            // is removed only after it, so the pattern still sees complete tags. The words match
            // inside longer words too, so 'Undelete' becomes 'Un'.
            if (string.IsNullOrEmpty(text)) return string.Empty;
            //删除单引号
            text = text.Replace("'", string.Empty);
            //删除script标记
            text = System.Text.RegularExpressions.Regex.Replace(text, @"<script[^>]*?>.*?</script>", string.Empty, RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, @"drop", string.Empty, RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, @"delete", string.Empty, RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, @"truncate", string.Empty, RegexOptions.IgnoreCase);
            //删除单个>
            text = text.Replace(">", string.Empty);
            //删除* 
            text = text.Replace("*", string.Empty);
            text = text.Replace("--", string.Empty);
            text = text.Replace("?", string.Empty);
            text = text.Replace("_", string.Empty);
            text = text.Replace("/", string.Empty);
            text = text.Replace(";", string.Empty);
            return text;
        }

        public static string SafeTextForJsParams(string value, bool isSingleQuotesAround)
        {
            // Backslashes are doubled first so that the backslashes added for quotes below are not
            // doubled again. Only the quote type named by the flag is escaped.
            value = value.Replace(@"\", @"\\");
            if (isSingleQuotesAround)
            {
                value = value.Replace("'", @"\'");
            }
            else
            {
                value = value.Replace("\"", "\\\"");
            }
            return value;
        }

        /// <summary>
        /// 获取一个字符中的汉字的拼音首字符串
        /// </summary>
        /// <param name="text">文本</param>
        /// <returns>返回拼音首字符串</returns>
        public static string GetChineseSpell(string text)
        {
            // Builds one initial per character: letters come from GetSpell for GB2312 characters,
            // and single-byte characters are copied as they are.
            int len = text.Length;
            string mychar = string.Empty;
            for (int i = 0; i < len; i++)
            {
                mychar += GetSpell(text.Substring(i, 1));
            }
            return mychar;
        }
        /// <summary>
        /// 后去指定单个汉字的拼音首字母--
        /// </summary>
        /// <param name="cnChar">要检索的汉字</param>
        /// <returns></returns>
        public static string GetSpell(string cnChar)
        {
            byte[] arrCn = System.Text.Encoding.GetEncoding("GB2312").GetBytes(cnChar);
            // Characters that encode to a single byte, such as ASCII, are returned unchanged.
            if (arrCn.Length > 1)
            {
                // The two GB2312 bytes form one number, with the first byte high, and that number
                // is looked up against the ascending range starts in areacode.
                int area = (short)arrCn[0];
                int pos = (short)arrCn[1];
                int code = (area << 8) + pos;
                int[] areacode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481 };
                for (int i = 0; i < 26; i++)
                {
                    int max = 55290;
                    if (i != 25) max = areacode[i + 1];
                    // Index i yields letter 65+i ('A'+i) when the code falls in [areacode[i], next
                    // start), and the last range ends at 55290. An entry equal to the next one
                    // makes an empty range that is never chosen, and codes outside all ranges give
                    // '*'.
                    if (areacode[i] <= code && code < max)
                    {
                        return System.Text.Encoding.Default.GetString(new byte[] { (byte)(65 + i) });
                    }
                }
                return "*";
            }
            else return cnChar;
        }

        /// <summary>
        /// 字符串编码转换
        /// </summary>
        /// <param name="sourceString">源字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string EncodingForString(string sourceString)
        {
            try
            {
                // Encodes the string with code page 54936 and returns those bytes as Base64. If
                // that fails, the input comes back unchanged.
                return Convert.ToBase64String(Encoding.GetEncoding(54936).GetBytes(sourceString));
            }
            catch
            {
                return sourceString;
            }
        }

      public static string JoinDateString(string where, string dateFieldName, string beginDateValue, string endDateValue)
        {
            string whereString = string.Empty;
            // 像这样的 YYYY-MM-DD 格式，执行上需要转换
            bool autoAppendTime = (beginDateValue ?? endDateValue ?? string.Empty).IndexOf(":", StringComparison.OrdinalIgnoreCase) < 0;
            string beginDate = autoAppendTime ? string.Format("{0} 00:00:00", beginDateValue) : beginDateValue;
            string endDate = autoAppendTime ? string.Format("{0} 23:59:59", endDateValue) : endDateValue;
            beginDate = GetOracleDate(beginDate);
            endDate = GetOracleDate(endDate);
            // A non-empty where means this clause is appended to it, hence the leading ' And '.
            // When neither date is given the result is empty, which drops that prefix.
            if (!string.IsNullOrEmpty(where))
            {
                whereString += " And ";
            }
            if (!string.IsNullOrEmpty(beginDateValue) && !string.IsNullOrEmpty(endDateValue))
            {
                // Both dates give field Between to_date('B 00:00:00',...) And to_date('E
                // 23:59:59',...). A single date gives >= or <= against that date.
                whereString += string.Format("{0} Between {1} And {2}", dateFieldName, beginDate, endDate);
            }
            else if (!string.IsNullOrEmpty(beginDateValue) && string.IsNullOrEmpty(endDateValue))
            {
                whereString += string.Format("{0} >= {1}", dateFieldName, beginDate);
            }
            else if (string.IsNullOrEmpty(beginDateValue) && !string.IsNullOrEmpty(endDateValue))
            {
                whereString += string.Format("{0} <= {1}", dateFieldName, endDate);
            }
            else
            {
                whereString = string.Empty;
            }
            return whereString;
        }

        /// <summary>
        /// 转换为Oracle查询条件中指定时间的格式 如yyyy-mm-dd HH:mm:ss
        /// </summary>
        /// <param name="date"></param>
        /// <returns>转换后的表示</returns>
        public static string GetOracleDate(string date)
        {
            // Single quotes are doubled so the value stays inside the SQL literal, and null
            // becomes an empty literal.
            return string.Format("to_date('{0}','yyyy-mm-dd hh24:mi:ss')", (date ?? string.Empty).Replace("'", "''"));
        }

        /// <summary>
        /// 从URL中取出参数的解析
        /// </summary>
        /// <param name="url">URL地址</param>
        /// <returns>参数集合</returns>
        public static NameValueCollection GetUrlParms(string url)
        {
            // Null throws. An empty URL, one without '?', or one ending at '?' returns null, not
            // an empty collection.
            if (url == null)
                throw new ArgumentNullException("url");
            NameValueCollection nvc = new NameValueCollection();
            if (url == "")
                return null;
            int nPosStart = url.IndexOf('?');
            if (nPosStart == -1)
            {
                return null;
            }
            if (nPosStart == url.Length - 1)
                return null;
            string strParms = url.Substring(nPosStart + 1);
            Regex regex = new Regex(
                "(^|&)?(\\w+)=([^&]+)(&|$)?",
                RegexOptions.Compiled
                );
            // Each pair needs a word-character name and a non-empty value, so for 'a=1&b=&c=3'
            // only a and c are added. Repeated names keep every value under one key, and values
            // are not URL-decoded.
            MatchCollection mc = regex.Matches(strParms);
            foreach (Match mcItem in mc)
            {
                nvc.Add(mcItem.Result("$2"), mcItem.Result("$3"));
            }

            return nvc;
        }


        
        public static string CutString(string str, int len, bool flag = false)
        {
            if (string.IsNullOrEmpty(str) || len <= 0)
            {
                return string.Empty;
            }

            int strLen = str.Length;
            int i = 0;
            while (i < len && i < strLen)
            {
                // Characters above 128 count as two, because each one shrinks the limit by one.
                // With len 4, '中文ab' stops after two characters and returns '中文'.
                if (str[i] > 128)
                {
                    len--;
                }
                i++;
            }
            // The ellipsis is added only when characters were cut.
            if (i < strLen)
            {
                return flag ? str.Substring(0, i) + "..." : str.Substring(0, i);
            }

            return str;

        }

    }
}
