/*
 * Saves and reads mail account settings for the current tenant: POP and SMTP hosts and ports, user
 * name, address, password, ISVALIDATE and ISBACKUP. Both insert overloads and the edit run a
 * stored procedure through the shared data access object with a log text of time and operator id,
 * and return the "rMessage" result as a string. Both reads call Up_XTEMailSet_GETINFO and return
 * its first table. The overloads differ in one slot each: insert sends either the session user id
 * or -1, and the read sends either the user id or a caller-given biaos.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Logistics;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>

    /// 用户邮箱设置

    /// </summary>
    /// 
    public class BLLEmailSet
    {
        /// <summary>
        /// Created with the object and shared by every method in it.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>

        /// 添加

        /// </summary>

        ///<param name="objXtEMailSet">实体类对象</param>
        /// <returns>0:成功，大于0:失败</returns>
        public string AddXtEMailSet(XT_EMAILSETEntity objCheck)
        {
            // Session ids are converted with ToInt; the tenth slot takes the operator's id.
            object[] prams = { LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), objCheck.POP, objCheck.SMTP, objCheck.USERNAME, objCheck.POPPORT, objCheck.SMTPPORT, objCheck.ISVALIDATE, objCheck.ISBACKUP, LoginHelper.UserId.ToInt(), objCheck.EMAIL, objCheck.PWD };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteNonQuery("Up_XTEMailSet_Insert", "添加邮件信息。" + strInfo, "rMessage", prams).ToString();
        }
        public string AddXtEMailSet(XT_EMAILSETEntity objCheck, string flag)
        {
            // Identical to the overload above except that -1 goes in the tenth slot where the
            // operator's id would be.
            object[] prams = { LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), objCheck.POP, objCheck.SMTP, objCheck.USERNAME, objCheck.POPPORT, objCheck.SMTPPORT, objCheck.ISVALIDATE, objCheck.ISBACKUP, -1, objCheck.EMAIL, objCheck.PWD };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteNonQuery("Up_XTEMailSet_Insert", "添加邮件信息。" + strInfo, "rMessage", prams).ToString();
        }
        /// <summary>

        /// 修改邮件信息

        /// </summary>

        ///<param name="objXtEMailSet">实体类对象</param>
        /// <returns>0:成功，大于0:失败</returns>
        public string EditXtEMailSet(XT_EMAILSETEntity objCheck)
        {
            // Unlike insert, the array leads with objCheck.ID and carries no rent, chain or user
            // id, so it holds ten values instead of twelve.
            object[] prams = { objCheck.ID, objCheck.POP, objCheck.SMTP, objCheck.USERNAME, objCheck.POPPORT, objCheck.SMTPPORT, objCheck.ISVALIDATE, objCheck.ISBACKUP, objCheck.EMAIL, objCheck.PWD };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "邮件ID：" + objCheck.ID;
            return oracleDataAccess.ExecuteNonQuery("UP_XTEMailSet_Edit", "修改邮件信息" + strInfo, "rMessage", prams).ToString();
        }

        /// <summary>
        /// 个人邮件设置
        /// </summary>
        /// <param name="id">邮箱ID</param>
        /// <param name="flag">公司 - 个人标记位:1表示公司，2表示个人</param>
        /// <returns></returns>
        public DataTable GetXtEMailSetInFo(string id, string flag)
        {
            // Rent and chain ids go as decimals here, and the operator id as its raw LoginHelper
            // value in the fifth slot.
            object[] prams = { id, LoginHelper.RentID.ToDecimal(), LoginHelper.ChainId.ToDecimal(), flag, LoginHelper.UserId };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "邮件ID：" + id;
            // Only the first result table is returned; a data set with no tables makes Tables[0]
            // throw.
            return oracleDataAccess.ExecuteDataSet("Up_XTEMailSet_GETINFO", strInfo, prams).Tables[0];
        }
        /// <summary>
        /// 获取邮件配置信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag"></param>
        /// <param name="biaos"></param>
        /// <returns></returns>
        public DataTable GetXtEMailSetInFo(string id, string flag, int biaos)
        {
            // Same procedure and order as the overload above, but the fifth slot carries biaos
            // instead of the operator id.
            object[] prams = { id, LoginHelper.RentID.ToDecimal(), LoginHelper.ChainId.ToDecimal(), flag, biaos };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "邮件ID：" + id;
            return oracleDataAccess.ExecuteDataSet("Up_XTEMailSet_GETINFO", strInfo, prams).Tables[0];
        }
    }
}
