/*
 * Lists, reads, adds, edits and deletes vehicle maintenance records. Two overloads page over the
 * v_getmaintenanceinfo view through DataHandleHelper, while the single-record read and the three
 * writes call stored procedures through a shared OracleDataAccess. Add and edit share one
 * parameter layout for slots 1–12, with edit adding the record ID at slot 13. Tenant, chain and
 * user come from LoginHelper, and slot 0 is left unset in each procedure call.
 */
using System.Data;
using XFrame.Util;
using XFrame.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using System.Data.OracleClient;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 车辆保养业务逻辑类
    /// </summary>
    public class BLLMaintenance
    {
        /// <summary>
        /// Used only by the stored-procedure methods; the paged queries create their own
        /// DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        /// <summary>
        /// 查询车辆保养信息
        /// </summary>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="PageIndex">页码</param>
        /// <returns>返回datatable格式车辆保养信息</returns>
        public DataTable GetMaintenanceInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // The helper fills this ref int, which is turned into the caller's string PageCount
            // only after the query succeeds.
            int iPageCount = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable dt = new DataTable();

            // This overload passes no page size, and strWhereCondition goes to the helper
            // unchanged.
            dt = page.GetDataObject("v_getmaintenanceinfo", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询车辆保养信息");
            PageCount = iPageCount.ToString();

            return dt;
        }

        /// <summary>
        /// 查询车辆保养从表明细
        /// </summary>
        /// <param name="id">查询条件</param>
        /// <returns>返回DataTable格式信息</returns>
        public DataTable GetMaintenanceInFo(string id, int flag)
        {
            // id goes through _c.ToInt, and flag goes in slot 2; only the first result table is
            // returned.
            object[] objParams = new object[3];

            objParams[1] = _c.ToInt(id);
            objParams[2] = flag;

            DataTable dt = oracleDataAccess.ExecuteDataSet("Up_Maintenance_GETINFO", "通过ID号获得车辆保养信息", objParams).Tables[0];
            return dt;
        }


        /// <summary>
        /// 添加车辆保养信息
        /// </summary>
        /// <param name="objEntity">车辆保养实体</param>
        /// <returns></returns>
        public string AddMaintenanceInFo(BAS_MAINTENANCEEntity objEntity)
        {
            // Slots in the order up_Maintenance_Insert expects: CARID, CARNUMBER, DRIVERID,
            // tenant, chain, user, TOTALAMT, REMARK, DRIVERNAME, then lastkm, nowkm and nextkm.
            // RentID and ChainId are passed without _c conversion.
            object[] objParams = new object[13];
            objParams[1] = objEntity.CARID;
            objParams[2] = objEntity.CARNUMBER;
            objParams[3] = objEntity.DRIVERID;
            objParams[4] = LoginHelper.RentID;
            objParams[5] = LoginHelper.ChainId;
            objParams[6] = LoginHelper.UserId;
            objParams[7] = objEntity.TOTALAMT;
            objParams[8] = objEntity.REMARK;
            objParams[9] = objEntity.DRIVERNAME;
            objParams[10] = objEntity.lastkm;
            objParams[11] = objEntity.nowkm;
            objParams[12] = objEntity.nextkm;

            // The rMessage output comes back as the result; the descriptive text is fixed and
            // carries no time or operator.
            string message = oracleDataAccess.ExecuteNonQuery("up_Maintenance_Insert", "添加车辆保养主表信息", "rMessage", objParams).ToString();
            return message;

        }

        /// <summary>
        /// 修改车辆保养信息
        /// </summary>
        /// <param name="objEntity">车辆保养实体</param>
        /// <returns></returns>
        public string EditMaintenanceInFo(BAS_MAINTENANCEEntity objEntity)
        {
            // Slots 1–12 match AddMaintenanceInFo, and the ID at slot 13 is the only addition, so
            // both methods must change together if the layout changes.
            object[] objParams = new object[14];

            objParams[1] = objEntity.CARID;
            objParams[2] = objEntity.CARNUMBER;
            objParams[3] = objEntity.DRIVERID;
            objParams[4] = LoginHelper.RentID;
            objParams[5] = LoginHelper.ChainId;
            objParams[6] = LoginHelper.UserId;
            objParams[7] = objEntity.TOTALAMT;
            objParams[8] = objEntity.REMARK;
            objParams[9] = objEntity.DRIVERNAME;
            objParams[10] = objEntity.lastkm;
            objParams[11] = objEntity.nowkm;
            objParams[12] = objEntity.nextkm;
            objParams[13] = objEntity.ID;

            string message = oracleDataAccess.ExecuteNonQuery("up_Maintenance_Edit", "修改车辆保养主表信息", "rMessage", objParams).ToString();
            return message;

        }

        /// <summary>
        /// 删除车辆保养信息
        /// </summary>
        /// <param name="id">车辆保养ＩＤ</param>
        /// <returns></returns>
        public string DeleteMaintenanceInFo(string id)
        {
            // The ID is sent alongside the tenant and chain from LoginHelper.
            object[] objParams = new object[4];

            objParams[1] = id;
            objParams[2] = LoginHelper.RentID;
            objParams[3] = LoginHelper.ChainId;

            string message = oracleDataAccess.ExecuteNonQuery("up_Maintenance_Delete" , "删除车辆保养主表信息", "rMessage", objParams).ToString();
            return message;

        }
        /// <summary>
        /// 查询车辆保养信息(JQGird专用)
        /// </summary>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回datatable格式车辆保养信息</returns>
        public System.Data.DataSet GetMaintenanceInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate,
           string strGroupBy)
        {
            // The record count comes back through intRecordCount, and the aggregate and group-by
            // text pass straight to the helper. The whole DataSet is returned rather than a single
            // table.
            IPageDataHandle page = new DataHandleHelper();
            DataSet ds = new DataSet();

            ds = page.GetDataObject(ref intRecordCount, "v_getmaintenanceinfo", intPageIndex, pageSize,
                   strWhereCondition,
                  strSortExpression, strSortDirection, strAggregate,strGroupBy);

            return ds;
        }
    }
}
