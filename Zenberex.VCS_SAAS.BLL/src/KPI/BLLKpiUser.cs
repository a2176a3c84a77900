/*
 * Manages employee KPI assignment records. It offers a paged list read through IPageDataHandle, a
 * single-record read, and insert, edit and delete through Oracle stored procedures. The write
 * methods pack the LoginHelper tenant, the chain and the entity's fields into an object array
 * starting at slot 1, and return the procedure result as a string. The single read and the delete
 * take the chain ID from the caller rather than from LoginHelper.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Xml;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.ExceptionHandling;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.KPI
{
    public class BLLKpiUser
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable GetKpiUserInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // GetDataObject fills iCount by reference, and it is returned to the caller as text
            // through PageCount.
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            RetDT = objIPageDataHandle.GetDataObject("v_GetKpiUserInfo", ref iCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息", pageSize);
            PageCount = iCount.ToString();
            return RetDT;
        }
        /// <summary>
        /// 查询员工考核指标表信息
        /// </summary>
        /// <param name="intID">编码</param>
        /// <param name="strOperateLog">日志记录</param>
        /// <param name="intFlag">0,直接显示 ; 1,加载编辑数据</param>
        /// <returns></returns>
        public DataTable GetKpiUserInFo(int intID, string strOperateLog, int intFlag, int intChainid)
        {
            DataTable retDt = new DataTable();
            // Slot 1 holds the record ID, slot 2 the tenant, slot 3 the caller's chain ID and slot
            // 4 the flag. strOperateLog is passed as the description.
            object[] parames = new object[5];
            parames[1] = intID;
            parames[2] = _c.ToInt(LoginHelper.RentID);
            parames[3] = intChainid;
            parames[4] = intFlag;
            retDt = oracleDataAccess.ExecuteDataSet("up_KpiUser_GetInFo", strOperateLog, parames).Tables[0];
            return retDt;
        }
        /// <summary>
        /// 添加员工考核指标表信息
        /// </summary>
        /// <param name="objEntity">员工考核指标表实体类</param>
        /// <returns></returns>
        public string AddKpiUserInfo(KPI_USEREntity objEntity)
        {
            // Slots 1 to 9 hold tenant, chain, NAME, BEGINDATE, ENDDATE, USERID, ISFLAG, REMARK
            // and the operator ID. Slot 0 stays null.
            object[] objSqlParamArray = new object[10];
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = objEntity.NAME;
            objSqlParamArray[4] = objEntity.BEGINDATE;
            objSqlParamArray[5] = objEntity.ENDDATE;
            objSqlParamArray[6] = objEntity.USERID;
            objSqlParamArray[7] = objEntity.ISFLAG;
            objSqlParamArray[8] = objEntity.REMARK;
            objSqlParamArray[9] = _c.ToInt(LoginHelper.UserId);
            // The time and the operator ID are joined here with no separator between them.
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_KpiUser_Insert", "添加员工考核指标表信息" + strLogText, "rMessage", objSqlParamArray).ToString();
            return strErrText;
        }

        /// <summary>
        /// 修改员工考核指标表信息
        /// </summary>
        /// <param name="objEntity">员工考核指标表实体类</param>
        /// <returns></returns>
        public string EditKpiUserInfo(KPI_USEREntity objEntity)
        {
            // Same slot order as AddKpiUserInfo, with the record ID appended at slot 10. Keep both
            // layouts in step when adding fields.
            object[] objSqlParamArray = new object[11];
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = objEntity.NAME;
            objSqlParamArray[4] = objEntity.BEGINDATE;
            objSqlParamArray[5] = objEntity.ENDDATE;
            objSqlParamArray[6] = objEntity.USERID;
            objSqlParamArray[7] = objEntity.ISFLAG;
            objSqlParamArray[8] = objEntity.REMARK;
            objSqlParamArray[9] = _c.ToInt(LoginHelper.UserId);
            objSqlParamArray[10] = objEntity.ID;
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            // The record ID is embedded in quotes in the description.
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_KpiUser_Edit", "修改员工考核指标表ID为'" + objEntity.ID.ToString() + "'的信息" + strLogText, "rMessage", objSqlParamArray).ToString();
            return strErrText;
        }
        public string DeleteKpiUserInfo(int intID, int intChainid)
        {
            // Deletes by tenant, the caller-supplied chain and the record ID. No operator ID is
            // sent.
            object[] objSqlParamArray = new object[4];
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = intChainid;
            objSqlParamArray[3] = intID;
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_KpiUser_Delete", "删除员工考核指标表ID为'" + intID.ToString() + "'的信息" + strLogText, "rMessage", objSqlParamArray).ToString();
            return strErrText;
        }
    }
}
