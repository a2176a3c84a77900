/*
 * Strips single quotes, script blocks, the words drop and truncate, and several punctuation
 * characters from input text. PageHandlerFactorys applies it to posted form fields.
 */
using System;
using System.Text.RegularExpressions;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 灵活处理类库
    /// 范例:
    /// 处理账号：if (account == Common.InputText(account))
    /// </summary>
    public class Common
    {

        /// <summary>
        /// 灵活处理输入资源
        /// </summary>
        /// <param name="text">需要处理的字符串</param>
        /// <returns>返回处理后的字符串</returns>
        public static string InputText(string text)
        {
            // Trim runs before the empty check, so null input throws and whitespace-only input
            // returns an empty string.
            text = text.Trim();
            if (string.IsNullOrEmpty(text)) return string.Empty;
            text = text.Replace("'", string.Empty);
            text = Regex.Replace(text, "<script[^>]*?>.*?</script>", string.Empty, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "drop", string.Empty, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "truncate", string.Empty, RegexOptions.IgnoreCase);
            text = text.Replace(">", string.Empty);
            text = text.Replace("*", string.Empty);
            text = text.Replace("--", string.Empty);
            text = text.Replace("?", string.Empty);
            text = text.Replace("_", string.Empty);
            text = text.Replace(";", string.Empty);
            // For example, " it's_a >test; " comes back as "itsa test".
            return text;
        }
    }

}
