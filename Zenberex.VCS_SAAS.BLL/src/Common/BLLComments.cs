/*
 * Saves one comment through up_Comments_insert. It attaches the current rent, chain, user id and
 * user name, plus a log text that records the current time and user id, and returns the
 * procedure's rMessage output as text.
 */
using System;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLComments
    {
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 添加评论信息
        /// </summary>
        public string AddCommentsInFo(int intType, string strContents, string strDataValue)
        {
            // This instance is used only to fetch the user name passed to the procedure.
            BLLUser MyUser = new BLLUser();
            //操作日志       
            string Log = "   操作时间：" + DateTime.Now + "。";
            Log += "操作者ID：" + LoginHelper.UserId + "。";
            //调用PLS保存过程
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_Comments_insert",
                                                             "[评论管理模块] 添加评论信息。" + Log,
                                                             "rMessage", LoginHelper.RentID,
                                                             LoginHelper.ChainId, intType, strContents,
                                                             LoginHelper.UserId, MyUser.GetUserName(), strDataValue).
                ToString();
            return strResult;
        }
    }
}
