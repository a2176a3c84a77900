/*
 * Handles the repair items attached to a warranty claim, all through stored procedures or a view.
 * A paged read of v_getclaimprojectinfo and a single read through up_claimproject_GetInFo return
 * DataTables. Insert, edit, pay-out update and delete each build an object array from index 1, add
 * a log text with time and operator, and return the procedure's rMessage output as a string. The
 * claim ID (MID) travels with every write, and tenant and chain come from LoginHelper on every
 * write except delete.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System;

using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLClaimProject
    {
        /// <summary>
        /// Shared by the three-argument read and all four writes; the paged read uses
        /// DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 查询维修索赔对应的维修项目信息
        /// <summary>
        /// 查询维修索赔对应的维修项目信息
        /// </summary>
        /// <param name="PageCount">返回总行数</param>
        /// <param name="PageIndex">请求页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序条件</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <returns></returns>
        public DataTable GetClaimProjectInFo(ref String PageCount, int PageIndex, string strWhereCondition,
                                             string SortField, string SortDirectory, int pageSize)
        {
            int totalCount = 0;
            IPageDataHandle myHandle = new DataHandleHelper();
            DataTable myDT = new DataTable();
            // Unlike BLLChance, the caller chooses the page length through pageSize; totalCount
            // comes back by reference.
            myDT = myHandle.GetDataObject("v_getclaimprojectinfo", ref totalCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取维修套餐对应维修项目信息", pageSize);
            PageCount = totalCount.ToString();
            return myDT;
        }
        #endregion

        #region 取得某郑维修索赔对于的维修项目信息
        /// <summary>
        /// 取得某郑维修套餐对于的维修项目信息
        /// </summary>
        /// <param name="intID"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetClaimProjectInFo(int intID, string strOperateLog, int intFlag)
        {
            // intFlag is passed straight through at index 2 and is not interpreted here;
            // strOperateLog is the caller's own log text.
            object[] objParam = new object[3];
            objParam[1] = intID;
            objParam[2] = intFlag;
            // Only the first table of the returned DataSet is used and any further tables are
            // dropped; if there are none, the Tables[0] lookup throws.
            return oracleDataAccess.ExecuteDataSet("up_claimproject_GetInFo", strOperateLog, objParam).Tables[0];
        }
        #endregion

        #region 添加维修索赔对应的维修项目信息
        /// <summary>
        /// 添加维修索赔对应的维修项目信息
        /// </summary>
        /// <param name="objEntity">实体对像</param>
        /// <returns></returns>
        public string AddClaimProjectInfo(SER_CLAIMPROJECTEntity objEntity)
        {
            object[] objparam = new object[9];
            objparam[1] = _c.ToInt(LoginHelper.RentID);
            objparam[2] = _c.ToInt(LoginHelper.ChainId);
            objparam[3] = objEntity.MID;
            objparam[4] = objEntity.PROJECTID;
            objparam[5] = objEntity.PROJECTNAME;
            objparam[6] = objEntity.WORKTIME;
            objparam[7] = objEntity.AMT;
            objparam[8] = objEntity.REASON;
            string logRemark = "   操作时间：";
            // No separator is added between the time and the operator text, so in the log the time
            // runs straight into "操作者ID".
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_claimproject_Insert", "添加维修索赔对应的维修项目信息" + logRemark, "rMessage", objparam).ToString();
            return rMessage;
        }
        #endregion

        #region 修改维修索赔对应的维修项目信息-仅用于手动添加
        /// <summary>
        /// 修改维修索赔对应的维修项目信息
        /// </summary>
        /// <param name="objEntity">实体对像</param>
        /// <returns></returns>
        public string EditClaimProjectInfo(SER_CLAIMPROJECTEntity objEntity)
        {
            object[] objparam = new object[10];
            objparam[1] = _c.ToInt(LoginHelper.RentID);
            objparam[2] = _c.ToInt(LoginHelper.ChainId);
            // Edit sends ID at index 3 and moves MID to the last slot, 9, whereas the insert puts
            // MID at 3 and sends no ID.
            objparam[3] = objEntity.ID;
            objparam[4] = objEntity.PROJECTID;
            objparam[5] = objEntity.PROJECTNAME;
            objparam[6] = objEntity.WORKTIME;
            objparam[7] = objEntity.AMT;
            objparam[8] = objEntity.REASON;
            objparam[9] = objEntity.MID;
            string logRemark = "   操作时间：";
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_claimproject_Edit", "编辑维修索赔对应的维修项目信息" + logRemark, "rMessage", objparam).ToString();
            return rMessage;
        }
        #endregion

        #region 修改维修索赔对应的维修项目信息
        /// <summary>
        /// 修改维修索赔对应的维修项目信息
        /// </summary>
        /// <param name="objEntity">实体对像</param>
        /// <returns></returns>
        public string UpdateClaimProjectInfo(SER_CLAIMPROJECTEntity objEntity)
        {
            object[] objparam = new object[9];
            objparam[1] = _c.ToInt(LoginHelper.RentID);
            objparam[2] = _c.ToInt(LoginHelper.ChainId);
            objparam[3] = objEntity.ID;
            // This update sends only the payment fields PAYDATE, PAYAMT, RMARK and CUSTOMERPAYAMT
            // plus ID and MID; project, hours and amount are not passed.
            objparam[4] = objEntity.PAYDATE;
            objparam[5] = objEntity.PAYAMT;
            objparam[6] = objEntity.RMARK;
            objparam[7] = objEntity.CUSTOMERPAYAMT;
            objparam[8] = objEntity.MID;
            string logRemark = "   操作时间：";
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_claimproject_Update", "赔付:维修索赔对应的维修项目信息" + logRemark, "rMessage", objparam).ToString();
            return rMessage;
        }
        #endregion


        #region 删除指定维修索赔对应的维修项目信息
        /// <summary>
        ///  删除指定维修索赔对应的维修项目信息
        /// </summary>
        /// <returns></returns>
        public string DeleteClaimProjectInfo(int intID,int intMid)
        {
            object[] objparam = new object[3];
            // Both the item ID and its claim ID are sent; no tenant or chain is included.
            objparam[1] = intID;
            objparam[2] = intMid;
            string logRemark = "   操作时间：";
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            // The log text quotes the item ID, so ID 15 gives "…ID为'15'的信息".
            string rMessage =
                oracleDataAccess.ExecuteNonQuery("up_claimproject_Delete", "删除维修索赔对应的维修项目信息ID为'" + intID + "'的信息" + logRemark, "rMessage", objparam).
                    ToString();
            return rMessage;
        }
        #endregion
    }
}
