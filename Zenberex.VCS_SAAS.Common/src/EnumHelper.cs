/*
 * Reflection helpers that turn enum values into display text, into name/value lists and back.
 * Display text comes from a DescriptionAttribute when one is present and from the member name
 * otherwise.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Specialized;


namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 枚举助手类
    /// </summary>
    public class EnumHelper
    {


        /// <summary>
        /// 获取枚举对应的说明
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription(Enum value)
        {
            // ToString gives the member name only for a single defined member. For undefined
            // values or combined flags no such field exists, so fi is null and the next call
            // throws.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes =
            (DescriptionAttribute[])fi.GetCustomAttributes(
                typeof(DescriptionAttribute), false);

            return (attributes.Length > 0) ? attributes[0].Description : value.ToString();
        }


        /// <summary>
        /// 将枚举转化为键值对的集合
        /// </summary>
        /// <param name="enumType">枚举的类型</param>
        /// <returns>NameValueCollection，其中Name为枚举值表述，Value为枚举值</returns>
        public static NameValueCollection GetNameVlaueCollection(Type enumType)
        {
            NameValueCollection statuses = new NameValueCollection();

            Type typeDescription = typeof(DescriptionAttribute);

            System.Reflection.FieldInfo[] fields = enumType.GetFields();
            string showValue = string.Empty;
            string tempValue = string.Empty;

            foreach (System.Reflection.FieldInfo field in fields)
            {
                // GetFields also returns the instance field that holds the underlying value, and
                // its type is not the enum, so this test keeps only the named members.
                if (field.FieldType.IsEnum)
                {
                    // The unboxing cast to int throws for enums whose underlying type is not int.
                    tempValue = ((int)enumType.InvokeMember(field.Name, BindingFlags.GetField, null, null, null)).ToString();

                    object[] arr = field.GetCustomAttributes(typeDescription, true);
                    if (arr.Length > 0)
                    {
                        DescriptionAttribute aa = (DescriptionAttribute)arr[0];

                        showValue = aa.Description;
                    }
                    else
                    {
                        showValue = field.Name;
                    }

                    // The description is the key and the number is the value. Two members with the
                    // same description share one key that holds both values.
                    statuses.Add(showValue, tempValue);
                }
            }
            return statuses;
        }




        /// <summary>
        /// 将枚举装换为String
        /// </summary>
        /// <param name="enmu"></param>
        /// <returns></returns>
        public static string EnumToString(Enum enmu)
        {
            return Enum.GetName(enmu.GetType(), enmu);
        }

        /// <summary>
        /// 枚举的值转换为枚举
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static T StringToEnum<T>(string enumValue)
        {
            // Case-sensitive. It accepts a member name or a number and throws for unknown names.
            return (T)Enum.Parse(typeof(T), enumValue);
        }
    }
}
