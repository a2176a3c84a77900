/*
 * Adds, edits, deletes and pages through the part lines issued against a repair order. Reads go
 * through the paging helper and query the view v_getrepairprodetailinfo. Writes copy entity
 * fields, plus the logged-in rent, chain and user ids from LoginHelper, into a positional object
 * array. They then call a named stored procedure through the OracleDataAccess instance held by the
 * object. Each write also builds a log text stamped with the current time and the user id, and
 * returns the data layer's result as a string.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 维修领料销售业务逻辑类
    /// </summary>
    public class BLLRepairProductDetail
    {
        /// <summary>
        /// Created once per BLLRepairProductDetail instance and shared by the three write methods;
        /// the read methods use their own paging helper instead.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取维修配件销售表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetRepairProductDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // The paging helper reports its count through this variable, which is copied into
            // PageCount as text after the query, so callers read it from the ref parameter rather
            // than from the table.
            int intCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();//实例化分页
            DataTable dt = new DataTable();
            dt = objIPageDataHandle.GetDataObject("v_getrepairprodetailinfo", ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = intCount.ToString();
            return dt;
        }

        /// <summary>
        /// DataSet variant of the same query: the count comes back as an int through
        /// intRecordCount, and sort, aggregate and group-by expressions are passed straight
        /// through.
        /// </summary>
        public DataSet GetRepairProductDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            var ds = new DataSet();
            ds = objIPageDataHandle.GetDataObject(ref intRecordCount, "v_getrepairprodetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary> 
        /// 添加
        /// 2014-06-04 修改领料的数量、单位及实际数量字段
        /// </summary>
        public string AddRepairProductDetailInfo(SER_REPAIRPRODETAILEntity obj, int VENDORID)
        {
            // Values are placed by index starting at 1, with slot 0 never assigned here, so new
            // fields must be added at the position the insert procedure expects and the array size
            // raised to match.
            object[] objParameter = new object[17];
            // Tenant and chain come from the login session, not from the entity, so the caller
            // cannot insert a line under another rent or chain id.
            objParameter[1] = _c.ToInt(LoginHelper.RentID);
            objParameter[2] = _c.ToInt(LoginHelper.ChainId);
            objParameter[3] = obj.MID;
            objParameter[4] = obj.PRODID;
            objParameter[5] = obj.WHID;
            objParameter[6] = obj.STKID;
            objParameter[7] = obj.QTY;
            objParameter[8] = obj.PRICE;
            objParameter[9] = obj.SINGLEWEIGHT;
            objParameter[10] = obj.TOTALWEIGHT;
            objParameter[11] = obj.AMT;
            objParameter[12] = obj.EMPID;
            objParameter[13] = obj.EMPNAME;
            objParameter[14] = obj.BALANCETYPEID;
            objParameter[15] = _c.ToInt(LoginHelper.UserId);
            objParameter[16] = VENDORID; 

            // The log suffix has the form "   操作时间：<now>操作者ID：<user id>"; it is appended to the
            // action label passed as the second argument below.
            string remark = "   操作时间：";
            remark += DateTime.Now;
            remark += "操作者ID：" + LoginHelper.UserId;
            // "rmessage" names the output message argument of the call; its result is turned into
            // a string and returned unchanged, so callers inspect that text to tell success from
            // failure.
            var iResult = oracleDataAccess.ExecuteNonQuery("up_REPAIRPRODUCTDetail_Insert", "添加领料信息" + remark, "rmessage", objParameter);
            string result = iResult.ToString();
            return result;
        }
        /// <summary> 
        /// 编辑
        /// 2014-06-04 修改领料的数量、单位及实际数量字段
        /// </summary>
        public string EditRepairProductDetailInfo(SER_REPAIRPRODETAILEntity obj)
        {
            // Unlike the insert, the edit array has no product, warehouse or vendor slots, and the
            // row is identified by ID together with MID, so those three fields cannot be changed
            // here.
            object[] objParameter = new object[15];
            objParameter[1] = _c.ToInt(LoginHelper.RentID);
            objParameter[2] = _c.ToInt(LoginHelper.ChainId);
            objParameter[3] = obj.MID;
            // ID identifies the detail row being edited, and MID sits in slot 3 as in the insert.
            objParameter[4] = obj.ID;
            objParameter[5] = obj.STKID;
            objParameter[6] = obj.QTY;
            objParameter[7] = obj.PRICE;           
            objParameter[8] = obj.SINGLEWEIGHT;
            objParameter[9] = obj.TOTALWEIGHT;
            objParameter[10] = obj.AMT;
            objParameter[11] = obj.EMPID;
            objParameter[12] = obj.EMPNAME;
            objParameter[13] = obj.BALANCETYPEID;
            objParameter[14] = _c.ToInt(LoginHelper.UserId);
            string remark = "   操作时间：";
            remark += DateTime.Now;
            remark += "操作者ID：" + LoginHelper.UserId;
            var iResult = oracleDataAccess.ExecuteNonQuery("up_REPAIRPRODUCTDetail_Edit", "编辑领料信息" + remark, "rmessage", objParameter);
            string result = iResult.ToString();
            return result;
        }
        /// <summary>
        /// 删除
        /// </summary>
        public string DeleteRepairProductDetailInfo(int ID, int MID)
        {
            // In this array the row ID and MID come first, and the rent, chain and user ids follow
            // them, which is a different order from the insert and edit arrays.
            object[] objParameter = new object[6];
            objParameter[1] = ID;
            objParameter[2] = MID;
            objParameter[3] = _c.ToInt(LoginHelper.RentID);
            objParameter[4] = _c.ToInt(LoginHelper.ChainId);
            objParameter[5] = _c.ToInt(LoginHelper.UserId);
            string remark = "   操作时间：";
            remark += DateTime.Now;
            remark += "操作者ID：" + LoginHelper.UserId;
            // Only the delete log adds the row ID, so a delete can be traced to its row from the
            // log text alone.
            remark += "单据ID：" + ID;
            var iResult = oracleDataAccess.ExecuteNonQuery("up_REPAIRPRODUCTDetail_Delete", "删除领料子表信息" + remark, "rmessage", objParameter);
            string result = iResult.ToString();
            return result;
        }
    }
}
