/*
 * Builds and checks login tokens that pair a user id with an hour stamp packed as
 * year*1000000+month*10000+day*100+hour. GenerateToken adds the id to the stamp, doubles the sum
 * and passes 'id:value' through _c.ToBase64String. CheckToken URL-decodes the token and reverses
 * this with _c.FromBase64String. It then halves the value, subtracts the id and compares the stamp
 * with the current one.
 */
using System;

using System.Text.RegularExpressions;


using System.Web;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 用户登录验证
    /// </summary>
    public static class TokenUtil
    {
        public static string RepalceWrap(string str)
        {
            // Removes every whitespace run and then turns each 卍 into a space, so only 卍 marks
            // yield spaces in the result.
            Regex rgx = new Regex(@"\s+", RegexOptions.Singleline);
            string val = rgx.Replace(str, "").Replace("卍", " ");
            return val;
        }
        /// <summary>
        /// 通过ID格式化Token
        /// </summary>
        /// <param name="id">登录的Id</param>
        /// <returns></returns>
        public static string GenerateToken(int id)
        {
            DateTime now = DateTime.Now;
            Int64 val = now.Year * 1000000 + now.Month * 10000 + now.Day * 100 + now.Hour;
            val = val + id;
            val = val << 1;
            return _c.ToBase64String(string.Format("{0}:{1}",id,val));
        }

        public static bool CheckToken(string token,int userId)
        {
            if(string.IsNullOrEmpty(token))
            {
                return false;
            }
            token = HttpUtility.UrlDecode(token);
            string value = _c.FromBase64String(token);
            if(string.IsNullOrEmpty(value))
            {
                return false;
            }
            string[] data = value.Split(':');
            if(data.Length !=2)
            {
                return false;
            }
            int id;
            if(!int.TryParse(data[0],out id)||id==0)
            {
                return false;
            }
            if(id!=userId)
            {
                return false;
            }
            long val;
            if(!long.TryParse(data[1],out val)||val==0)
            {
                return false;
            }

            val=val >> 1;
            val = val - id;


            DateTime now = DateTime.Now;
            long nVal = now.Year * 1000000 + now.Month * 10000 + now.Day * 100 + now.Hour;
            long nowVal = nVal - val;
            // The test is on the packed number, not on elapsed hours. Within one day the gap is
            // the hour difference, but the next day starts at least 77 above an hour-23 stamp, so
            // only tokens from the current calendar day pass.
            if(nowVal<0 ||nowVal>24)
            {
                return false;
            }

            return true; 
        }
    }




}
