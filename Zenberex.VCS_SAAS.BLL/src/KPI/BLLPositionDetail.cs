/*
 * Maintains rows of a position KPI detail table. One method pages through v_getpositiondetailinfo
 * via DataHandleHelper. The read-by-ID, insert, edit and delete methods each call a stored
 * procedure through the shared oracleDataAccess field with a positional parameter array. Each of
 * these four takes the rent ID from LoginHelper. The chain ID comes from LoginHelper on insert and
 * edit, but from the caller on read and delete. Writes append the current time and user ID to the
 * description and return the procedure result as a string.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;



namespace Zenberex.VCS_SAAS.BLL.KPI
{
    /// <summary>
    /// 对岗位考核指标明细表各项信息维护的方法
    /// </summary>
    public class BLLPositionDetail
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 接口层调用接口

/// <summary>
        /// 查询岗位考核指标明细表信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetPositionDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize) {
            
            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // PageCount receives the total record count as text, and pageSize comes from the
            // caller.
            dt = pageDataHandle.GetDataObject("v_getpositiondetailinfo", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据ID获取岗位考核指标明细表信息
        /// </summary>
        /// <param name="intID">岗位考核指标明细表ID</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetPositionDetailInFo(int intID, string strOperateLog, int intFlag, int intChainid, int intMid,int intTempid)
        {
            // There are seven slots, with slot 0 left null. Rent comes from LoginHelper, while
            // chain, flag, MID and template ID come from the caller. strOperateLog is sent as the
            // call's description.
            object[] oParams = new object[7];
            oParams[1] = intID;
            oParams[2] = _c.ToInt(LoginHelper.RentID);
            oParams[3] = intChainid;
            oParams[4] = intFlag;
            oParams[5] = intMid;
            oParams[6] = intTempid;
            DataTable dt = new DataTable();
            dt = oracleDataAccess.ExecuteDataSet("up_PositionDetail_GetInFo", strOperateLog, oParams).Tables[0];
            return dt;

        }

        /// <summary>
        /// 添加岗位考核指标明细表信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <returns>返回添加结果标识</returns>
        public string AddPositionDetailInfo(KPI_POSITIONDETAILEntity objEntity)
        {
            // Slots 1, 2 and 15 take rent, chain and user IDs from LoginHelper, and the entity
            // fills the rest, with PARENTID and ORDERBY last. The procedure must expect this exact
            // order.
            object[] oParams = new object[18];
            oParams[1] = _c.ToInt(LoginHelper.RentID);
            oParams[2] = _c.ToInt(LoginHelper.ChainId);
            oParams[3] = objEntity.MID;
            oParams[4] = objEntity.NAME;
            oParams[5] = objEntity.WEIGHT;
            oParams[6] = objEntity.GRADE;
            oParams[7] = objEntity.METHOD;
            oParams[8] = objEntity.AIM;
            oParams[9] = objEntity.SOURCE;
            oParams[10] = objEntity.AUDITDEPID;
            oParams[11] = objEntity.AUDITDEPNAME;
            oParams[12] = objEntity.POSITIONID;
            oParams[13] = objEntity.POSITIONNAME;
            oParams[14] = objEntity.REMARK;
            oParams[15] = _c.ToInt(LoginHelper.UserId);
            oParams[16] = objEntity.PARENTID;
            oParams[17] = objEntity.ORDERBY;

            // No separator is added between the parts, so the description reads
            // "...操作时间：<now>操作者ID：<id>".
            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            object strResult = oracleDataAccess.ExecuteNonQuery("up_PositionDetail_Insert", "添加岗位考核指标明细表信息" + strOperateLog, "rMessage", oParams);
            return strResult.ToString();
        }

        /// <summary>
        /// 修改岗位考核指标明细表信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <returns>返回修改结果标识</returns>
        public string EditPositionDetailInfo(KPI_POSITIONDETAILEntity objEntity)
        {
            // Slots 1–17 follow the same order as AddPositionDetailInfo, and the record ID is
            // added in slot 18. The edit and insert procedures therefore differ only by that
            // trailing parameter.
            object[] oParams = new object[19];
            oParams[1] = _c.ToInt(LoginHelper.RentID);
            oParams[2] = _c.ToInt(LoginHelper.ChainId);
            oParams[3] = objEntity.MID;
            oParams[4] = objEntity.NAME;
            oParams[5] = objEntity.WEIGHT;
            oParams[6] = objEntity.GRADE;
            oParams[7] = objEntity.METHOD;
            oParams[8] = objEntity.AIM;
            oParams[9] = objEntity.SOURCE;
            oParams[10] = objEntity.AUDITDEPID;
            oParams[11] = objEntity.AUDITDEPNAME;
            oParams[12] = objEntity.POSITIONID;
            oParams[13] = objEntity.POSITIONNAME;
            oParams[14] = objEntity.REMARK;
            oParams[15] = _c.ToInt(LoginHelper.UserId);
            oParams[16] = objEntity.PARENTID;
            oParams[17] = objEntity.ORDERBY;
            oParams[18] = objEntity.ID;
            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            // The ID is also written into the description: ID 12 gives "修改岗位考核指标明细表ID为'12'的信息",
            // followed by the time and user.
            object strResult = oracleDataAccess.ExecuteNonQuery("up_PositionDetail_Edit", "修改岗位考核指标明细表ID为'" + objEntity.ID.ToString() + "'的信息" + strOperateLog, "rMessage", oParams);
            return strResult.ToString();
        }

        /// <summary>
        /// 删除岗位考核指标明细表信息
        /// </summary>
        /// <param name="intID">岗位考核指标明细表ID</param>
        /// <returns>返回删除结果标识</returns>
        public string DeletePositionDetailInfo(int intID, int intChainid)
        {
            // Chain comes from the caller here, not from LoginHelper as on insert and edit, and
            // the ID is the last parameter.
            object[] oParams = new object[4];
            oParams[1] = _c.ToInt(LoginHelper.RentID);
            oParams[2] = intChainid;
            oParams[3] = intID;
            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            object strResult = oracleDataAccess.ExecuteNonQuery("up_PositionDetail_Delete", "删除岗位考核指标明细表ID为'" + intID + "'的信息" + strOperateLog, "rMessage", oParams);
            return strResult.ToString();
        }
        #endregion
    }
}
