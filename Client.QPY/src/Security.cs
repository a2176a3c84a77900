using XFrame.Util;

namespace Client.QPY
{
    /// <summary>
    /// 解密调用方传入的加密参数
    /// </summary>
    public class Security
    {
        /// <summary>
        /// 解密查询参数(DES 加密、Base64)，失败返回空
        /// </summary>
        public string DecryptQueryString(string text)
        {
            return Coder.DesDecrypt(text);
        }

        /// <summary>
        /// 解码加密的编号(如连锁id，与启动参数中加密的连锁id同一编码)，失败返回空
        /// </summary>
        public object Decode(string text)
        {
            return Coder.Decrypt(text);
        }
    }
}
