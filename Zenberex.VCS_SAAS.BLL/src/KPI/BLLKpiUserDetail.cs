/*
 * Wraps reads and writes of employee KPI detail records. There is one paged read through
 * IPageDataHandle over the view v_GetKpiUserDetailInFo. The other methods are stored-procedure
 * calls on a per-instance OracleDataAccess: a read, insert, edit, delete, and a copy between
 * position and employee indicators. Each procedure call fills an object array from index 1 upward
 * and leaves index 0 null. Tenant and, in most calls, chain and operator come from LoginHelper
 * rather than the caller. Write calls build a log text from the current time and operator ID, and
 * return the ExecuteNonQuery result as a string. The methods share no state beyond the data access
 * field and can be called in any order.
 */
using System;
using System.Data;
using XFrame.Util;
using XFrame.Web;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;



namespace Zenberex.VCS_SAAS.BLL.KPI
{

    public class BLLKpiUserDetail
    {
        /// <summary>
        /// Created once per instance by the factory and used by every stored-procedure method here;
        /// the paged read does not use it and builds its own DataHandleHelper instead.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取考核指标信息(索引)
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序（升序/降序）</param>
        /// <returns>DataTable结果集</returns>
        public DataTable GetKpiUserDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // pg receives the page count from the handle's out parameter and is turned into a
            // string at the end; whatever the caller passed in PageCount is overwritten, never
            // read.
            var pg = 0;
            IPageDataHandle handle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The empty DataTable made above is replaced by the handle's result; view name, page
            // index, condition, sort field, direction and pageSize go through unchanged with a
            // fixed description text.
            dt = handle.GetDataObject("v_GetKpiUserDetailInFo", out pg, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息", pageSize);
            PageCount = pg.ToString();
            return dt;
        }

        /// <summary>
        /// 获取考核指标信息(副本)
        /// </summary>
        /// <param name="intID">返回控制，如果为0返回所以数据，如果有值返回单一数据</param>
        /// <param name="strOperateLog">写入系统日志参数</param>
        /// <param name="intFlag">数据权限验证</param>
        /// <param name="intChainid">链ID</param>
        /// <param name="intMid">岗位ID</param>
        /// <param name="intTempId">模板ID</param>
        /// <returns>DataTable结果集</returns>
        public DataTable GetKpiUserDetailInFo(int intID, string strOperateLog, int intFlag, int intChainid, int intMid, int intTempId)
        {
            // Seven slots for six values: index 0 is never assigned and stays null, so the values
            // sit at 1 to 6 in the order the procedure receives them, and swapping two lines swaps
            // the procedure arguments. Tenant comes from the login context, while chain is taken
            // from the caller here.
            var arrParam = new object[7];
            arrParam[1] = intID;
            arrParam[2] = _c.ToInt(LoginHelper.RentID);
            arrParam[3] = intChainid;
            arrParam[4] = intFlag;
            arrParam[5] = intMid;
            arrParam[6] = intTempId;
            DataTable myDataTable = new DataTable();
            // Only the first table of the returned DataSet is used, and Tables[0] throws if none
            // comes back; strOperateLog is passed straight through, so the caller supplies the log
            // text.
            myDataTable = oracleDataAccess.ExecuteDataSet("up_KpiUserDetail_GetInFo", strOperateLog, arrParam).Tables[0];
            return myDataTable;
        }

        /// <summary>
        /// 添加员工考核指标表
        /// </summary>
        /// <param name="objEntity">对象</param>
        /// <returns>执行结果</returns>
        public string AddKpiUserDetailInfo(KPI_USERDETAILEntity objEntity)
        {
            // Eighteen slots with index 0 left null and 1 to 17 filled; tenant, chain and operator
            // ID at 1, 2 and 15 come from LoginHelper, so the entity cannot set them, and the
            // entity fields fill the rest in the order shown.
            var arrParam = new object[18];
            arrParam[1] = _c.ToInt(LoginHelper.RentID);
            arrParam[2] = _c.ToInt(LoginHelper.ChainId);
            arrParam[3] = objEntity.MID;
            arrParam[4] = objEntity.NAME;
            arrParam[5] = objEntity.WEIGHT;
            arrParam[6] = objEntity.GRADE;
            arrParam[7] = objEntity.METHOD;
            arrParam[8] = objEntity.AIM;
            arrParam[9] = objEntity.SOURCE;
            arrParam[10] = objEntity.AUDITDEPID;
            arrParam[11] = objEntity.AUDITDEPNAME;
            arrParam[12] = objEntity.USERID;
            arrParam[13] = objEntity.USERNAME;
            arrParam[14] = objEntity.REMARK;
            arrParam[15] = _c.ToInt(LoginHelper.UserId);
            arrParam[16] = objEntity.PARENTID;
            arrParam[17] = objEntity.ORDERBY;
            // The log text is the time label, DateTime.Now in the current culture's format, then
            // the operator label and ID with no separator, and it is appended to the fixed
            // description passed below.
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // The parameter name "rMessage" is handed to ExecuteNonQuery with the array; its
            // result is converted with ToString and returned as is, without being checked here.
            string sReturnValue = oracleDataAccess.ExecuteNonQuery("up_KpiUserDetail_Insert", "添加员工考核指标明细表信息"
                                                                     + strOperateLog, "rMessage", arrParam).ToString();
            return sReturnValue;

        }

        /// <summary>
        /// 修改员工考核指标表
        /// </summary>
        /// <param name="objEntity">对象</param>
        /// <returns>执行结果</returns>
        public string EditKpiUserDetailInfo(KPI_USERDETAILEntity objEntity)
        {
            // Slots 1 to 17 match the insert layout exactly and the record ID is added at 18,
            // giving nineteen slots; a change to one procedure's argument list needs the same
            // change in both arrays.
            var arrParam = new object[19];
            arrParam[1] = _c.ToInt(LoginHelper.RentID);
            arrParam[2] = _c.ToInt(LoginHelper.ChainId);
            arrParam[3] = objEntity.MID;
            arrParam[4] = objEntity.NAME;
            arrParam[5] = objEntity.WEIGHT;
            arrParam[6] = objEntity.GRADE;
            arrParam[7] = objEntity.METHOD;
            arrParam[8] = objEntity.AIM;
            arrParam[9] = objEntity.SOURCE;
            arrParam[10] = objEntity.AUDITDEPID;
            arrParam[11] = objEntity.AUDITDEPNAME;
            arrParam[12] = objEntity.USERID;
            arrParam[13] = objEntity.USERNAME;
            arrParam[14] = objEntity.REMARK;
            arrParam[15] = _c.ToInt(LoginHelper.UserId);
            arrParam[16] = objEntity.PARENTID;
            arrParam[17] = objEntity.ORDERBY;
            arrParam[18] = objEntity.ID;

            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // The description embeds the record ID in quotes before the time and operator text,
            // e.g. ID 12 gives "...ID为'12'的信息" followed by the log text.
            string sReturnValue = oracleDataAccess.ExecuteNonQuery("up_KpiUserDetail_Edit", "修改员工考核指标明细表ID为'"
                                                                     + objEntity.ID.ToString() + "'的信息"
                                                                     + strOperateLog, "rMessage", arrParam).ToString();
            return sReturnValue;
        }

        /// <summary>
        /// 删除员工考核指标表
        /// </summary>
        /// <param name="intID">标识ID</param>
        /// <returns>执行结果</returns>
        public string DeleteKpiUserDetailInfo(int intID, int intChainid)
        {
            // Four slots: tenant from the login, and chain and ID from the caller. Unlike insert
            // and edit, chain is not read from LoginHelper.
            var arrParam = new object[4];
            arrParam[1] = _c.ToInt(LoginHelper.RentID);
            arrParam[2] = intChainid;
            arrParam[3] = intID;
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string sReturnValue = oracleDataAccess.ExecuteNonQuery("up_KpiUserDetail_Delete", "删除员工考核指标明细表ID为'"
                                                                     + intID + "'的信息"
                                                                     + strOperateLog, "rMessage", arrParam).ToString();
            return sReturnValue;
        }

        /// <summary>
        /// 设置岗位指标与员工的复制与继承
        /// </summary>
        /// <param name="intMid">用户ID或者岗位ID</param>
        /// <param name="intTempMid">模板ID</param>
        /// <param name="intFlag">控制标识0岗位 1员工</param>
        /// <returns>执行结果</returns>
        public string CopyKpiPositionAndUser(int intMid, int intTempMid, int intFlag)
        {
            // intFlag goes to the procedure unchanged; the doc lists 0 for position and 1 for
            // employee, but no value is checked here, so any other number reaches the procedure as
            // is.
            var arrParam = new object[6];
            arrParam[1] = _c.ToInt(LoginHelper.RentID);
            arrParam[2] = _c.ToInt(LoginHelper.ChainId);
            arrParam[3] = intMid;
            arrParam[4] = intTempMid;
            arrParam[5] = intFlag;
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string sReturnValue = oracleDataAccess.ExecuteNonQuery("up_KpiPositionAndUser_Copy", "岗位指标与员工指标的复制与继承信息"
                                                                     + strOperateLog, "rMessage", arrParam).ToString();
            return sReturnValue;

        }

    }
}
