/*
 * Converts loosely typed values to int, returning the given default (0 if none) instead of
 * throwing when the trimmed text does not parse as an int.
 */
namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 类型转换：空值、格式不对的值取默认值
    /// </summary>
    public static class TypeConverter
    {
        public static int ObjectToInt(object obj)
        {
            return ObjectToInt(obj, 0);
        }

        public static int ObjectToInt(object obj, int defValue)
        {
            int value;
            return int.TryParse(ObjectToStr(obj).Trim(), out value) ? value : defValue;
        }

        public static string ObjectToStr(object obj)
        {
            return XFrame.Util._c.IfNull(obj);
        }
    }
}
