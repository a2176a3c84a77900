/*
 * Lenient converters that turn null, DBNull and text that doesn't parse into a default value.
 * Several of them are extension methods on object. Numbers are trimmed and parsed with the
 * invariant culture, while dates use the current culture. The XML file helpers differ: their file
 * and serializer errors reach the caller. ConvertExtensions, c and ConvertHelper add no logic of
 * their own.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace XFrame.Util
{
    /// <summary>
    /// 类型转换：空值、格式不对的值都转换成默认值，不抛异常
    /// </summary>
    public static class _c
    {
        /// <summary>
        /// 空值(null、DBNull)转换成空字符串，否则返回其字符串
        /// </summary>
        public static string IfNull(this object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            return value.ToString();
        }

        public static string ToString(object value)
        {
            return IfNull(value);
        }

        public static int ToInt(this object value)
        {
            if (value is int i)
                return i;
            int result;
            // The Integer style rejects thousands separators and decimals, so those cases fall
            // through to the decimal parse: "1,234" gives 1234, and "12.7" gives 12 because the
            // cast drops the fraction. Values outside the int range, such as "3000000000", give 0.
            if (int.TryParse(IfNull(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            decimal d;
            if (decimal.TryParse(IfNull(value).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d)
                && d >= int.MinValue && d <= int.MaxValue)
                return (int)d;
            return 0;
        }

        public static long ToLong(object value)
        {
            long result;
            // There is no decimal fallback here, so "12.7" gives 0.
            return long.TryParse(IfNull(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0L;
        }

        public static decimal ToDecimal(this object value)
        {
            if (value is decimal m)
                return m;
            decimal result;
            // Exponent form is allowed; e.g. "1e3" gives 1000.
            return decimal.TryParse(IfNull(value).Trim(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out result) ? result : 0m;
        }

        public static bool ToBoolean(this object value)
        {
            if (value is bool b)
                return b;
            string s = IfNull(value).Trim();
            bool result;
            // bool.TryParse accepts "true" and "false" in any case. Apart from those, only "1" is
            // true, so "0", "2" or "yes" give false.
            if (bool.TryParse(s, out result))
                return result;
            return s == "1";
        }

        /// <summary>
        /// 转换成日期，不能转换时返回 DateTime.MinValue
        /// </summary>
        public static DateTime ToDate(object value)
        {
            if (value is DateTime dt)
                return dt;
            DateTime result;
            // Parsing follows the current culture, unlike the numeric converters.
            return DateTime.TryParse(IfNull(value).Trim(), out result) ? result : DateTime.MinValue;
        }

        /// <summary>
        /// 转换成指定格式的日期字符串
        /// </summary>
        public static string ToDate(object value, string format)
        {
            // A value that doesn't parse is formatted as DateTime.MinValue, not as an empty
            // string.
            return ToDate(value).ToString(format);
        }

        /// <summary>
        /// SQL 字符串中的单引号转义
        /// </summary>
        public static string ConvertQuotation(this string value)
        {
            // Doubles each quote for use in a SQL string literal; e.g. it's becomes it''s.
            return IfNull(value).Replace("'", "''");
        }

        public static string ToBase64String(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(IfNull(value)));
        }

        public static string FromBase64String(string value)
        {
            try
            {
                // Only bad Base64 is caught. Invalid UTF-8 bytes decode to replacement characters
                // rather than throwing.
                return Encoding.UTF8.GetString(Convert.FromBase64String(IfNull(value)));
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        public static T XmlFile2Object<T>(string path)
        {
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        /// <summary>
        /// Uses the runtime type, so a derived object is written with its own members. An existing
        /// file is overwritten.
        /// </summary>
        public static void Object2XmlFile(object value, string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(value.GetType()).Serialize(stream, value);
        }
    }

    /// <summary>
    /// 链式写法：value._c().ToInt()、value._v().IsNotEmpty()
    /// </summary>
    public static class ConvertExtensions
    {
        /// <summary>
        /// Returns its argument unchanged, so value._c() only starts a chain of the extension
        /// converters.
        /// </summary>
        public static object _c(this object value)
        {
            return value;
        }

        public static object _v(this object value)
        {
            return value;
        }
    }

    /// <summary>
    /// 同 _c
    /// </summary>
    public static class c
    {
        public static int ToInt(object value) { return _c.ToInt(value); }

        public static decimal ToDecimal(object value) { return _c.ToDecimal(value); }
    }

    /// <summary>
    /// 同 _c
    /// </summary>
    public static class ConvertHelper
    {
        public static int ToInt(object value) { return _c.ToInt(value); }

        public static decimal ToDecimal(object value) { return _c.ToDecimal(value); }
    }
}
