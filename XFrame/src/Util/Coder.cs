/*
 * Text encoding helpers: two reversible DES forms that differ only in their output text (uppercase
 * hex or Base64), an MD5 digest and a GUID code. Both DES forms run through the private Des method
 * with one fixed key and IV, so Encrypt pairs with Decrypt and DesEncrypt pairs with DesDecrypt.
 * Null input counts as an empty string. Both decrypt methods catch every failure and return an
 * empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace XFrame.Util
{
    /// <summary>
    /// 加密解密
    /// </summary>
    public static class Coder
    {
        private const string DesKey = "DES_KEY_PLACEHOLDER";
        private static readonly byte[] DesIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        /// <summary>
        /// 可逆加密，结果为十六进制字符串
        /// </summary>
        public static string Encrypt(string srcText)
        {
            var sb = new StringBuilder();
            foreach (byte b in Des(Encoding.UTF8.GetBytes(_c.IfNull(srcText)), true))
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// 解密 Encrypt 的结果，失败返回空
        /// </summary>
        public static string Decrypt(string encryptText)
        {
            try
            {
                string hex = _c.IfNull(encryptText);
                // The length is halved and rounded down, so an odd trailing character is ignored.
                // A pair that isn't hex throws inside the try and gives an empty string.
                byte[] data = new byte[hex.Length / 2];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                return Encoding.UTF8.GetString(Des(data, false));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// MD5，小写十六进制
        /// </summary>
        public static string EncryptByMD5(string srcText)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                // Each of the 16 hash bytes becomes two lowercase hex digits, giving 32
                // characters.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(_c.IfNull(srcText))))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// DES加密，结果为 Base64
        /// </summary>
        public static string DesEncrypt(string srcText)
        {
            return Convert.ToBase64String(Des(Encoding.UTF8.GetBytes(_c.IfNull(srcText)), true));
        }

        /// <summary>
        /// DES解密，失败返回空
        /// </summary>
        public static string DesDecrypt(string encryptText)
        {
            try
            {
                return Encoding.UTF8.GetString(Des(Convert.FromBase64String(_c.IfNull(encryptText)), false));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 唯一编码
        /// </summary>
        public static string GenerateUniqueCode()
        {
            // Format N gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }

        private static byte[] Des(byte[] input, bool encrypt)
        {
            using (var provider = new DESCryptoServiceProvider())
            using (var stream = new MemoryStream())
            {
                // DES needs an 8-byte key, so the key is built from the first eight characters of
                // the key text.
                byte[] key = Encoding.UTF8.GetBytes(DesKey.Substring(0, 8));
                var transform = encrypt ? provider.CreateEncryptor(key, DesIV) : provider.CreateDecryptor(key, DesIV);
                using (var cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                    // The final padded block is written only on this flush, so the buffer must be
                    // read after it. With the provider's default PKCS7 padding, 5 input bytes come
                    // out as 8, and 8 come out as 16.
                    cs.FlushFinalBlock();
                    return stream.ToArray();
                }
            }
        }
    }
}
