/*
 * Starts the approval flow for a document by calling Up_WF_Run. The call passes the bill ID,
 * document number and module ID, plus the current RentID, ChainId and user ID from LoginHelper.
 * The call's result is returned as a string.
 */
using System;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    /// 启用流程
    /// </summary>
    public class BLLWorkFlow
    {
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 启用流程
        /// </summary>
        /// <param name="intBillID">单据ID</param>
        /// <param name="strDocno">单据编号</param>
        /// <param name="intModuleID">模块编号</param>
        /// <returns></returns>
        public string RunWorkFlow(int intBillID, string strDocno, int intModuleID)
        {
            // Index 0 stays null and the three session values are converted with ToInt. The fourth
            // argument to ExecuteNonQuery is "vmessage" rather than the "rMessage" used in the
            // other classes.
            var objParameters = new object[7];
            objParameters[1] = intBillID;
            objParameters[2] = strDocno;
            objParameters[3] = LoginHelper.RentID.ToInt();
            objParameters[4] = LoginHelper.ChainId.ToInt();
            objParameters[5] = LoginHelper.UserId.ToInt();
            objParameters[6] = intModuleID;
            var strLogMesg = "   操作时间：";
            strLogMesg = strLogMesg + DateTime.Now;
            var strMessage = oracleDataAccess.ExecuteNonQuery("Up_WF_Run", "【送呈】" + strLogMesg + "操作者ID：" + LoginHelper.UserId + "启用流程。单据ID为：" + intBillID.ToString(), "vmessage", objParameters).ToString();
            return strMessage;
        }
    }
}
