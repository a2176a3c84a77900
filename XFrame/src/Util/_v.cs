/*
 * Null and emptiness checks that treat DBNull like null. The emptiness checks also ignore
 * surrounding whitespace, so "  " counts as empty.
 */
using System;
using System.Globalization;

namespace XFrame.Util
{
    /// <summary>
    /// 值校验
    /// </summary>
    public static class _v
    {
        public static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        public static bool IsNotNull(object value)
        {
            return !IsNull(value);
        }

        public static bool IsEmpty(object value)
        {
            return string.IsNullOrEmpty(_c.IfNull(value).Trim());
        }

        public static bool IsNotEmpty(this object value)
        {
            return !IsEmpty(value);
        }

        public static bool IsNumeric(string value)
        {
            decimal d;
            // Accepts thousands separators but not exponents, so "1e3" fails here even though
            // ToDecimal reads it as 1000.
            return decimal.TryParse(_c.IfNull(value).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d);
        }
    }
}
