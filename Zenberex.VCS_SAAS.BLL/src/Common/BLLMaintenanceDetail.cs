/*
 * Maintenance-item detail operations: a paged read of the v_getmaintenancedetailinfo view through
 * DataHandleHelper, and a lookup, insert, edit and delete that each run a stored procedure through
 * the instance's OracleDataAccess. Every procedure call builds an object array whose index 0 is
 * left null and whose later slots hold values in a fixed order, so slot positions must match the
 * procedure's parameter order. The writers return the call's result converted to a string.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 保养项目明细业务逻辑层
    /// </summary>
    public class BLLMaintenanceDetail
    {
        #region 变量
        /// <summary>
        /// Created once per instance and reused by every procedure call in the class.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 查找保养项目明细信息
        /// <summary>
        /// 查找保养项目明细信息
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetMaintenanceDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition,
            string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle PageData = new DataHandleHelper();
            // This empty DataSet is replaced by the helper's result on the next statement.
            DataSet ds = new DataSet();

            // intRecordCount goes by ref, so the caller's variable holds the count after the call;
            // the text arguments pass through unchanged.
            ds = PageData.GetDataObject(ref intRecordCount, "v_getmaintenancedetailinfo", intPageIndex, pageSize,
                strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 查找保养项目明细信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="flag">查询方式</param>
        /// <returns></returns>
        public DataTable GetMaintenanceDetailInFo(string id, int flag)
        {
            object[] objParams = new object[3];

            // The id arrives as text and is passed through _c.ToInt before sending; flag follows
            // it in slot 2.
            objParams[1] = _c.ToInt(id);
            objParams[2] = flag;
            // Only the first table of the returned DataSet is handed back.
            return oracleDataAccess.ExecuteDataSet("Up_MaintenanceDetail_GETINFO", "通过ID号获得车辆保养明细信息", objParams).Tables[0];
        }
        #endregion

        #region 新增保养项目明细信息
        /// <summary>
        /// 新增保养项目明细信息
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string AddMaintenanceDetailInFo(BAS_MAINTENANCEDETAILEntity objEntity)
        {
            object[] objParams = new object[5];

            // Slots 1 to 4 hold MID, PROJECTNAME, AMT and REMARK; the edit method uses the same
            // layout except that slot 1 carries ID instead of MID.
            objParams[1] = objEntity.MID;
            objParams[2] = objEntity.PROJECTNAME;
            objParams[3] = objEntity.AMT;
            objParams[4] = objEntity.REMARK;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MaintenanceDetail_Insert", "添加车辆保养从表信息", "rMessage", objParams).ToString();

            return strRecode;
        }
        #endregion

        #region 修改保养项目明细信息
        /// <summary>
        /// 重置保养项目明细信息
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string EditMaintenanceDetailInFo(BAS_MAINTENANCEDETAILEntity objEntity)
        {
            object[] objParams = new object[5];

            // ID replaces MID in slot 1, so an edit targets one detail row.
            objParams[1] = objEntity.ID;//id号;
            objParams[2] = objEntity.PROJECTNAME;
            objParams[3] = objEntity.AMT;
            objParams[4] = objEntity.REMARK;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MaintenanceDetail_Edit", "修改车辆保养从表信息", "rMessage", objParams).ToString();

            return strRecode;
        }
        #endregion

        #region 删除保养项目明细信息
        /// <summary>
        /// 删除保养项目明细信息
        /// </summary>
        /// <param name="flag">旗标;0:删除;1:恢复</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public string DeleteMaintenanceDetailInFo(string id, int flag)
        {
            object[] objParams = new object[3];

            objParams[1] = id;//id号;
            // Unlike the lookup, the id string is sent without conversion; one procedure handles
            // both flag values.
            objParams[2] = flag;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MaintenanceDetail_Delete", "删除车辆保养从表信息", "rMessage", objParams).ToString();

            return strRecode;
        }
        #endregion
    }
}
