/*
 * Reads base workflow info for one record through a single stored procedure and returns the first
 * table of its result, sending the logged-in user id with the request.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    /// WorkFlow基础类
    /// </summary>
    public class BLLWorkFlowBase
    {
        Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        #region 发送WorkFlow基准信息

        /// <summary>
        /// 全局参数的基准参数信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFlag"></param>
        /// <param name="intModuleID"></param>
        /// <returns></returns>
        public DataTable GetWFBaseInfoByID(string strID, int intFlag, int intModuleID)
        {
            // Slot 2 takes intModuleID and slot 3 takes intFlag, even though the method lists the
            // flag first. The user id goes through XFrame.Util._c.ToInt into slot 4.
            object[] myPara = new object[5];
            myPara[1] = strID;
            myPara[2] = intModuleID;
            myPara[3] = intFlag;
            myPara[4] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            return oracleDataAccess.ExecuteDataSet("Up_WFBaseInfo_GETINFO", myPara).Tables[0];
        }
        #endregion
    }
}
