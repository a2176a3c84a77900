/*
 * Format template for a JSON reply: state quoted, table inserted raw.
 */
using System.Security.Cryptography;

namespace Zenberex.VCS_SAAS.BLL.YcbPlatform
{
    public static class YcbDefine 
    {
        public const string ReturnStruct = @"{{ ""state"":""{0}"", ""table"":{1} }}";
    }
}
