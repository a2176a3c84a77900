/*
 * Static string utilities with no shared state: width conversion between ASCII and full-width
 * forms, DES encryption and decryption to and from Base64, numeric-format checks, substring
 * counting, keyword and character stripping, first-letter extraction for two-byte characters, and
 * Base64 re-encoding. A few methods build on others: IsDouble checks each side of the dot with
 * IsInteger, the array overload of GetStringCount joins its input with GetArrayString, and
 * GetChineseSpell calls getSpell once per character. The one-argument DES overloads pass the same
 * fixed key, so text encrypted by one decrypts only through the other or with that key given
 * explicitly.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.IO; 
namespace Zenberex.VCS_SAAS.Common
{
	public class StringerHelp
	{
		 
		/// <summary>
		/// 半角字转全角
		/// </summary>
		/// <param name="s">要转换的字符串</param>
		/// <returns>转换完成后的字符串</returns>
		public static string ToSBCCase(string s)
		{
			//半角转全角：
			char[] c = s.ToCharArray();
			for (int i = 0; i < c.Length; i++)
			{
				// Each char encodes as two UTF-16 little-endian bytes, so b[0] is the low byte and
				// b[1] the high byte.
				byte[] b = System.Text.Encoding.Unicode.GetBytes(c, i, 1);
				if (b.Length == 2)
				{
					if (b[1] == 0 && b[0] == 32)
					{
						// An ASCII space becomes U+3000; ToDBCCase does not map it back, because
						// its high byte is not 255.
						c[i] = (char)12288;
					}
					else if (b[1] == 0 && b[0] > 32 && b[0] < 127)
					{
						// The char is moved into the U+FFxx block: 'A' (65) becomes low byte 33
						// (0x21) with high byte 0xFF, giving U+FF21.
						b[0] = (byte)(b[0] - 32);
						b[1] = 255;
						c[i] = System.Text.Encoding.Unicode.GetChars(b)[0];
					}
				}
			}
			string strNew = new string(c);
			return strNew;
		}

		/// <summary>
		/// 全角字转半角
		/// </summary>
		/// <param name="s">要转换的字符串</param>
		/// <returns></returns>		
		public static string ToDBCCase(string s)
		{
			//全角转半角：
			char[] c = s.ToCharArray();
			for (int i = 0; i < c.Length; i++)
			{
				byte[] b = System.Text.Encoding.Unicode.GetBytes(c, i, 1);
				if (b.Length == 2)
				{
					// Any char from U+FF00 to U+FFFF is shifted back by 32; the byte cast wraps
					// low bytes above 223, so 0xFFE5 becomes 0x0005.
					if (b[1] == 255)
					{
						b[0] = (byte)(b[0] + 32);
						b[1] = 0;
						c[i] = System.Text.Encoding.Unicode.GetChars(b)[0];
					}
				}
			}
			string strNew = new string(c);
			return strNew;
		}


		/// <summary>  
		/// DES加密字符串 未指定私钥  则使用默认私钥
		/// </summary>  
		/// <param name="srcText">待加密的字符串</param>  
		/// <returns></returns>  
		public static string DesEncrypt(string srcText)
		{
			return DesEncrypt(srcText, "DES_KEY_PLACEHOLDER");
		}


		/// <summary>  
		/// DES加密字符串  
		/// </summary>  
		/// <param name="srcText">待加密的字符串</param>  
		/// <param name="encryptKey">加密密钥,要求为8位</param>  
		/// <returns></returns>  
		public static string DesEncrypt(string srcText, string encryptKey)
		{
			// Only the first 8 characters are used as the key, and it must encode to 8 UTF-8
			// bytes; otherwise the exception is caught and "" returned.
			if (encryptKey.Length < 8) return "";
			byte[] keyBytes = null;
			string returnStr;
			// The IV is fixed, so the same text and key always give the same Base64 output, which
			// DesDecrypt needs to use the same IV.
			byte[] ivBytes = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
			try
			{
				keyBytes = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
				var provider = new DESCryptoServiceProvider();
				byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(srcText);
				MemoryStream mStream = new MemoryStream();
				CryptoStream cStream = new CryptoStream(mStream,
					provider.CreateEncryptor(keyBytes, ivBytes), CryptoStreamMode.Write);
				cStream.Write(inputBytes, 0, inputBytes.Length);
				// Flushing writes the padded final block, without which the last bytes of the
				// input would be missing from the stream.
				cStream.FlushFinalBlock();
				returnStr = Convert.ToBase64String(mStream.ToArray());
			}
			catch (Exception)
			{
				// Any failure, including a null srcText, yields "", the same result as an invalid
				// key.
				returnStr = "";
			}
			return returnStr;
		}

		/// <summary>  
		/// DES解密字符串 未指定私钥  则使用默认私钥
		/// </summary>  
		/// <param name="encryptText">待解密的字符串</param>  
		/// <returns>解密成功返回解密后的字符串，失败返回空</returns>  
		public static string DesDecrypt(string encryptText)
		{
			return DesDecrypt(encryptText, "DES_KEY_PLACEHOLDER");
		}


		/// <summary>  
		/// DES解密字符串  
		/// </summary>  
		/// <param name="encryptText">待解密的字符串</param>  
		/// <param name="decryptKey">解密密钥,要求为8位,密钥要与加密时的密钥匹配</param>  
		/// <returns>解密成功返回解密后的字符串，失败返回空</returns>  
		public static string DesDecrypt(string encryptText, string decryptKey)
		{
			if (decryptKey.Length < 8) return ""; ;
			byte[] keyBytes = null;
			byte[] ivBytes = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
			byte[] inputBytes = new byte[encryptText.Length];
			string returnStr;
			try
			{
				keyBytes = System.Text.Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
				var provider = new DESCryptoServiceProvider();
				// Text that is not Base64, the wrong key, or bad padding all throw here or at the
				// flush and end in "".
				inputBytes = Convert.FromBase64String(encryptText);
				MemoryStream mStream = new MemoryStream();
				CryptoStream cStream = new CryptoStream(mStream, provider.CreateDecryptor(keyBytes, ivBytes),
					CryptoStreamMode.Write);
				cStream.Write(inputBytes, 0, inputBytes.Length);
				cStream.FlushFinalBlock();
				System.Text.Encoding encoding = new System.Text.UTF8Encoding();
				returnStr = encoding.GetString(mStream.ToArray());
			}
			catch (Exception)
			{
				returnStr = "";
			}
			return returnStr;
		}
		/// <summary>
		/// 判断一个字符串是否为合法整数(否定整数)
		/// </summary>
		/// <param name="Value"> 字符串 </param>
		/// <returns> 是整数 </returns>
		public static bool IsInteger(string Value)
		{
			if (Value == "")
				return false;

			// A lone "-" is not stripped and then fails the digit check; "-12" passes, while "+12"
			// and " 12" fail. Length is not limited, so values beyond any integer type still
			// return true.
			if (Value.StartsWith("-") && Value.Length > 1)
				Value = Value.Substring(1);

			foreach (char c in Value)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			return true;
		}

		public static string GetSubString(string sourceString, string startString)
		{
			try
			{
				// Only the source is upper-cased, so startString must be upper case to match:
				// ("abcDEF", "DEF") finds 3 and returns "DEF". If it is missing or at 0, the whole
				// source comes back.
				int startPosition = sourceString.ToUpper().IndexOf(startString);
				if (startPosition > 0)
					return sourceString.Substring(startPosition);
				else
					return sourceString;
			}
			catch
			{
				return "";
			}
		}

		public static int GetStringCount(string[] stringArray, string findString)
		{
			// Starting at -1 returns one less than the match count: ["a,b", ",c"] with "," holds
			// two commas and returns 1.
			int intCount = -1;
			string testString = GetArrayString(stringArray);
			string substring = testString;
			while (substring.IndexOf(findString) >= 0)
			{
				substring = substring.Substring(substring.IndexOf(findString) + findString.Length);
				intCount++;
			}
			return intCount;
		}

		public static int GetStringCount(string sourceString, string findString)
		{
			int intCount = 0;
			int intLength = findString.Length;
			string substring = sourceString;
			while (substring.IndexOf(findString) >= 0)
			{
				// Matches are counted without overlap: "aaaa" with "aa" gives 2.
				substring = substring.Substring(substring.IndexOf(findString) + intLength);
				intCount++;
			}
			return intCount;
		}

		/// <summary>
		/// 合并数组中的所有字符串。
		/// </summary>
		/// <param name="stringArray">String数组</param>
		/// <returns>合并后的字符串</returns>
		public static string GetArrayString(string[] stringArray)
		{
			string returnString = string.Empty;
			for (int index = 0; index < stringArray.Length; index++)
			{
				returnString += stringArray[index];
			}
			return returnString;
		}

		/// <summary>
		/// 判断一个字符串是否为合法双精度数(可带小数点的数字)
		/// </summary>
		/// <param name="Value"> 字符串 </param>
		/// <returns> 是双精度数 </returns>
		public static bool IsDouble(string Value)
		{
			if (Value == "")
				return false;

			int pointPos = Value.IndexOf(".");
			if (pointPos < 0)
			{
				return IsInteger(Value);
			}
			else
			{
				// A dot at either end is rejected (".5", "5."). A second dot lands in the right
				// part and fails IsInteger, and the sign test applies to the left part: "-1.5"
				// passes.
				if (pointPos == 0 || pointPos == Value.Length - 1)
					return false;
				else
					return IsInteger(Value.Substring(0, pointPos)) && IsInteger(Value.Substring(pointPos + 1));
			}
		}
		/// <summary>
		/// 文本安全输入过滤
		/// </summary>
		/// <param name="text">要检测的文本</param>
		/// <returns>检测后的文本</returns>
		public static string InputText(string text)
		{
			text = text.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			text = text.Replace("'", "");
			// Script blocks are removed before '>' is stripped, because the pattern needs the
			// closing brackets.
			text = Regex.Replace(text, "<script[^>]*?>.*?</script>", "", RegexOptions.IgnoreCase);
			// Keywords are removed wherever they occur, even inside words: "Dropbox" becomes
			// "box".
			text = Regex.Replace(text, "drop", "", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "delete", "", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "truncate", "", RegexOptions.IgnoreCase);
			text = text.Replace(">", "");
			text = text.Replace("*", "");
			// Only pairs of dashes are removed: "---" leaves "-".
			text = text.Replace("--", "");
			text = text.Replace("?", "");
			text = text.Replace("_", "");
			text = text.Replace("/", "");
			text = text.Replace(";", "");
			return text;
		}
		/// <summary>
		/// 获取一串汉字的首拼音字母
		/// </summary>
		/// <param name="strText"></param>
		/// <returns></returns>
		public static string GetChineseSpell(string strText)
		{
			int len = strText.Length;
			string myStr = "";
			for (int i = 0; i < len; i++)
			{
				myStr += getSpell(strText.Substring(i, 1));
			}
			return myStr;
		}
		public static string getSpell(string cnChar)
		{
			// Encoding.Default decides the byte form; a character that encodes to one byte is
			// returned unchanged.
			byte[] arrCN = Encoding.Default.GetBytes(cnChar);
			if (arrCN.Length > 1)
			{
				int area = (short)arrCN[0];
				int pos = (short)arrCN[1];
				// The first two bytes form a big-endian code: 0xB0, 0xA1 give (176 << 8) + 161 =
				// 45217, which falls in the first range and returns "A".
				int code = (area << 8) + pos;
				int[] areacode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481 };
				for (int i = 0; i < 26; i++)
				{
					int max = 55290;
					// Range i runs from areacode[i] up to the next entry, and the last one ends at
					// 55290; a code in no range gives "*".
					if (i != 25) max = areacode[i + 1];
					if (areacode[i] <= code && code < max)
					{
						return Encoding.Default.GetString(new byte[] { (byte)(65 + i) });
					}
				}
				return "*";
			}
			else return cnChar;
		}
		/// <summary>
		/// 转换编码格式
		/// </summary>
		/// <param name="sourceString">字符串</param>
		/// <returns>BASE64编码后的字符串</returns>
		public static string EncodingForString(string sourceString)
		{
			try
			{
				// Any failure, such as code page 54936 being unavailable, returns the input
				// unchanged.
				return Convert.ToBase64String(Encoding.GetEncoding(54936).GetBytes(sourceString));
			}
			catch
			{
				return sourceString;
			}

		}
	}
}
