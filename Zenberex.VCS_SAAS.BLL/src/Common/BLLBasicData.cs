/*
 * Reads and creates tenant and chain basic data. Paged reads go through DataHandleHelper, and the
 * other methods pack their inputs into a positional object array for a stored procedure run by one
 * OracleDataAccess instance. The insert methods send the logged-in tenant and chain from
 * LoginHelper together with the target tenant and chain given by the caller, and append a log text
 * built from the current time and user ID. Results come back either as the first DataTable of the
 * procedure's DataSet or as the string form of its return value.
 */
using System;
using System.Data;

using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLBasicData
    {
        /// <summary>
        /// Obtained from CreateDataAccess when the object is constructed, and used by every
        /// procedure call in the class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 查询基础数据信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <param name="strView"></param>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public DataTable GetBasicDataInfo(ref string pageCount, int pageIndex, string strWhereCondition,
           string sortField, string sortDirectory, string strView, string strMessage)
        {
            // GetDataObject writes the total count back through ref, and it is handed to the
            // caller as text in pageCount.
            int intCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // No page size is passed, so this uses the seven-argument GetDataObject form;
            // strMessage is forwarded as its log text.
            DataTable dtSource = objDataHandle.GetDataObject(strView, ref intCount, pageIndex, strWhereCondition,
                                                   sortField, sortDirectory, strMessage);
            pageCount = intCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// 获取基础数据信息
        /// </summary>
        /// <param name="strRentId">租户ID</param>
        /// <param name="strChainId">工场ID</param>
        /// <param name="flag">基础数据类别</param>
        /// <returns></returns>
        public DataTable GetBasicDataInfo(string strRentId, string strChainId, int flag)
        {
            // Slot order must match up_BasicData_GetInFo: the leading "0", then tenant and chain
            // through _c.ToInt, then the category flag.
            object[] obj = {
                                   "0",
                                   XFrame.Util._c.ToInt(strRentId),
                                   XFrame.Util._c.ToInt(strChainId),
                                   flag
                           };
            return _oracleDataAccess.ExecuteDataSet("up_BasicData_GetInFo", "获取基础数据信息", obj).Tables[0];
        }

        /// <summary>
        /// 新增基础数据信息
        /// </summary>
        /// <param name="strRentId"></param>
        /// <param name="strChainId"></param>
        /// <returns></returns>
        public string AddAllBasicDataInfo(string strRentId, string strChainId, int flag)
        {
            // Two tenant/chain pairs are sent: first the logged-in pair from LoginHelper, then the
            // caller's strRentId and strChainId, then flag.
            object[] obj = {
                                   "0",
                                   XFrame.Util._c.ToInt(LoginHelper.RentID),
                                   XFrame.Util._c.ToInt(LoginHelper.ChainId),
                                   XFrame.Util._c.ToInt(strRentId),
                                   XFrame.Util._c.ToInt(strChainId),
                                   flag
                           };
            // DateTime.Now is formatted with the current culture's default pattern, and the whole
            // log text follows the fixed description given to ExecuteNonQuery.
            string strlog = "   操作时间：";
            strlog += DateTime.Now + "。";
            strlog += "操作者ID：" + LoginHelper.UserId + "。";

            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_BasicData_AllInsert", "新增基础数据信息。" + strlog,
                                    "rMessage", obj).ToString();
            return strMessage;
        }

        /// <summary>
        /// 新增基础数据信息
        /// </summary>
        /// <param name="strRentId"></param>
        /// <param name="strChainId"></param>
        /// <returns></returns>
        public string AddBasicDataInfo(int id, string strRentId, string strChainId, int flag)
        {
            // Uses the same layout as AddAllBasicDataInfo with id appended last, and calls
            // up_BasicData_Insert instead of up_BasicData_AllInsert.
            object[] obj = {
                                   "0",
                                   XFrame.Util._c.ToInt(LoginHelper.RentID),
                                   XFrame.Util._c.ToInt(LoginHelper.ChainId),
                                   XFrame.Util._c.ToInt(strRentId),
                                   XFrame.Util._c.ToInt(strChainId),
                                   flag,
                                   id
                           };
            string strlog = "   操作时间：";
            strlog += DateTime.Now + "。";
            strlog += "操作者ID：" + LoginHelper.UserId + "。";

            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_BasicData_Insert", "新增基础数据信息。" + strlog,
                                    "rMessage", obj).ToString();
            return strMessage;
        }
    }
}
