/*
 * Handles stock check documents. Headers and detail lines are listed through IPageDataHandle over
 * v_getcheckinfo and v_getcheckdetailinfo. Lookups, edits, recheck, audit, reversal, deletion and
 * penalty-slip generation each run one stored procedure through OracleDataAccess. Both helpers are
 * fixed at construction, either by the parameterless factories or from a given tenant id, so one
 * instance keeps one setup for its lifetime. Some methods read tenant, company and user from
 * LoginHelper, while others take them as arguments. RecheckDetail and AuditDetail call the same
 * procedure and differ only in one status value.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// 盘点业务类
    /// </summary>
    public class BLLCheck
    {
        /// <summary>
        /// Assigned once in a constructor; every query and write in the class goes through these
        /// two fields, so the constructor choice decides the setup used by all calls.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;
        private readonly IPageDataHandle _iPageDataHandle;
        /// <summary>
        /// 分公司的初始化方法
        /// </summary>
        /// <param name="strRentId"></param>
        public BLLCheck(string strRentId)
        {
            // The tenant id goes through _c.ToInt for the data access but stays a string for the
            // paging helper; both also receive the constant 1.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            _iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }

        /// <summary>
        /// 默认初始化方法
        /// </summary>
        public BLLCheck()
        {
            // Uses the parameterless overloads of both factories.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _iPageDataHandle = new DataHandleHelper();
        }
        #region 盘点单查询列表

        /// <summary>
        /// 获取盘点单列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param> 
        /// <param name="sortDirectory">asc或者desc</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        /// <since>2009-1-29</since>
        public DataSet GetCheckInFo(ref int intRecordCount,int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // All paging, sort, aggregate and group-by arguments are forwarded unchanged, and the
            // count comes back through intRecordCount.
            DataSet ds = _iPageDataHandle.GetDataObject(ref intRecordCount, "v_getcheckinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection,strAggregate,strGroupBy);
            return ds;
        }

        /// <summary>
        /// 通过ID号获得盘点单信息
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        /// <since>2009-1-5</since>
        public DataTable GetCheckByID(string id)
        {
            // Tenant and company are read from the session here; the fixed 1 in the second slot is
            // the same value GetCheckInfoById sends.
            object[] parms = { null, 1, id, LoginHelper.RentID, LoginHelper.ChainId };
            // The log text records time, session user and id; it is passed as the description
            // argument, separate from the parameter array.
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + id + "。";
            // Only the first table of the result is returned.
            return _oracleDataAccess.ExecuteDataSet(" up_check_getinfo", "通过ID号获得盘点调整单信息" + operateLog, parms).Tables[0];
        }

        /// <summary>
        /// 通过ID，租户ID，公司ID获得盘点单信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userId"></param>
        /// <param name="rentId"></param>
        /// <param name="chainId"></param>
        /// <returns></returns>
        public DataTable GetCheckInfoById(string id, string userId, string rentId, string chainId)
        {
            // Same procedure and slot layout as GetCheckByID, but tenant, company and the logged
            // user come from the arguments, so nothing is read from LoginHelper.
            object[] parms = { null, 1, id , rentId, chainId};
            string operateLog = " 操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + userId + "。";
            operateLog = operateLog + "主表id：" + id + "。";
            return _oracleDataAccess.ExecuteDataSet(" up_check_getinfo", "通过ID号获得盘点调整单信息" + operateLog, parms).Tables[0];
        }

        /// <summary>
        /// 获得盘点单详细信息
        /// </summary>
        /// <param name="id">盘点单ID</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param> 
        /// <param name="sortDirectory">asc或者desc</param>
        /// <param name="pagesize">每页记录数</param>
        /// <returns></returns>
        /// <since>2009-1-29</since>
        public DataTable getCheckDetailByListId
                                (   
                                    string id,
                                    ref string pageCount, int pageIndex, string strWhereCondition, 
                                    string sortField, string sortDirectory, int pagesize
                                )
        {
            int totalPageCounts = 0;
            long mid;
            // A non-numeric id leaves mid at 0, so the filter becomes mid=0 instead of throwing;
            // for example id "45" with condition "1=1" gives "1=1 and mid=45".
            long.TryParse(id, out mid);
            // The clause is appended with a leading and, so strWhereCondition must already hold a
            // condition it can follow.
            strWhereCondition = strWhereCondition + " and mid=" + mid;

            // Ordered by id descending with a fixed label text; the page count is handed back as
            // text.
            DataTable dt = _iPageDataHandle.GetDataObject("v_getcheckdetailinfo", ref totalPageCounts, pageIndex, strWhereCondition, "id", "desc", "查询盘点调整单明细信息", pagesize);
            pageCount = totalPageCounts.ToString();
            return dt;
        }

        /// <summary>
        /// Pages detail lines with the filter exactly as given; no mid clause is added, so any
        /// restriction to one document has to be inside strWhereCondition.
        /// </summary>
        public DataSet getCheckDetailByListId
                    (
                        ref int intRecordCount,
                        int intPageIndex,
                        int pageSize,
                        string strWhereCondition,
                        string strSortExpression,
                        string strSortDirection,
                        string strAggregate,
                        string strGroupBy
                    )
        {
            
            DataSet ds = _iPageDataHandle.GetDataObject(ref intRecordCount, "v_getcheckdetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }


        /// <summary>
        /// 修改盘点调整单明细
        /// </summary>
        /// <param name="chainid">公司ID</param>
        /// <param name="rentid">租户ID</param>
        /// <param name="creater">当前修改人</param>
        /// <param name="vid">从表ID</param>
        /// <param name="realQty">盘盈数量</param>
        /// <param name="realPrice">盘盈价格</param>
        /// <param name="reMarks">单据备注</param>
        /// <returns></returns>
        /// <since>2009-1-5</since>
        public string EditCheckDetail(string chainid, string rentid, string creater, string vid, decimal realQty, string realPrice, string reMarks)
        {
            // Positional order is company, tenant, then editor id; realQty is sent as a decimal
            // while realPrice stays a string.
            object[] parms = { null, chainid, rentid, creater, vid, realQty, realPrice, reMarks };
            // The detail id is written into the description text.
            string results = _oracleDataAccess.ExecuteNonQuery("UP_CheckDetail_Edit", "[盘点调整单模块] 修改 盘点调整单明细并反写总表，从表ID为：'" + vid + "'", "rMessage", parms).ToString();
            return results;
        }

        /// <summary>
        /// 修改盘点单表头信息
        /// </summary>
        /// <param name="id">盘点单ID</param>
        /// <param name="remarks">备注</param>
        /// <param name="empid">员工ID</param>
        /// <param name="empname">员工姓名</param>
        /// <param name="deparmentId">部门ID</param>
        /// <param name="deparmentName">部门名称</param>
        /// <returns>修改成功/失败</returns>
        /// <since>2009-1-6</since>
        public string updateCheckInfo(string id,string remarks,string empid, string empname, string deparmentId, string deparmentName)
        {

            // Tenant and company come from LoginHelper and the editor name from a new BLLUser's
            // GetUserName; department id and name go last.
            object[] parms = {null, Zenberex.VCS_SAAS.Common.LoginHelper.RentID, Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,id,
												remarks,empid,empname,new BLLUser().GetUserName(), deparmentId, deparmentName };

            string results = _oracleDataAccess.ExecuteNonQuery("up_check_update", "[盘点调整单模块] 修改 主表信息，主表ID为：'" + id + "'" , "rMessage", parms).ToString();
            return results;
        }

        /// <summary>
        /// 修改复核备注,反写总表状态为2
        /// </summary>
        /// <param name="vid">盘点调整单明细表ID</param>
        /// <param name="rentid">租户ID</param>
        /// <param name="chainid">公司ID</param>
        /// <param name="userid">当前该操作的人的id</param>
        /// <param name="username">当前操作人的姓名</param>
        /// <returns></returns>
        /// <since>2009-1-4</since>
        public string RecheckDetail(string vid, string rentid, string chainid, string userid, string username)
        {
            // Same procedure as AuditDetail, with "SK" and an empty string in fixed slots; the
            // fifth value, 2 here and 1 there, is the only difference between the two arrays.
            object[] parms = { null, rentid, chainid, "SK", 2, userid, "", vid, username };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            // The log uses LoginHelper.UserId, not the userid argument, so the logged user can
            // differ from the one sent to the procedure.
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + vid + "。";
            string results = _oracleDataAccess.ExecuteNonQuery("App_Check", "复核盘点单并修改明细表备注" + operateLog, "aMessage", parms).ToString();
            return results;
        }
        /// <summary>
        /// 修改复核备注,反写总表状态为2
        /// </summary>
        /// <param name="vid">盘点调整单明细表ID</param>
        /// <param name="rentid">租户ID</param>
        /// <param name="chainid">公司ID</param>
        /// <param name="username">当前操作人的姓名</param>
        /// <returns></returns>
        /// <since>2012-09-25</since>
        public string RecheckForExcelDetail(string vid, string rentid, string chainid, string username)
        {
            // Sends the user name but no user id, unlike RecheckDetail, and calls a separate
            // procedure.
            object[] parms = { null, rentid, chainid, username, vid };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + vid + "。";
            string results = _oracleDataAccess.ExecuteNonQuery("UP_CheckdetailForExcel_Recheck", "复核盘点单并修改明细表备注" + operateLog, "aMessage", parms).ToString();
            return results;
        }

        /// <summary>
        /// Sends user name and detail id first, then session user, tenant and company, and asks for
        /// the output named "v_message" rather than "aMessage" or "rMessage".
        /// </summary>
        public string AutiRecheckDetail(string vid, string username)
        {
            object[] parms = { null, username,vid, LoginHelper.UserId, LoginHelper.RentID, LoginHelper.ChainId };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + vid + "。";
            string results = _oracleDataAccess.ExecuteNonQuery("UP_Checkdetail_AutiRecheck", "反初审操作。"+operateLog, "v_message", parms).ToString();
            return results;
        }

        /// <summary>
        /// 审核过账
        /// </summary>
        /// <param name="vid">盘点调整单明细表ID</param>
        /// <param name="rentid">租户ID</param>
        /// <param name="chainid">公司ID</param>
        /// <param name="userid">当前该操作的人的id</param>
        /// <param name="username">当前操作人的姓名</param>
        /// <returns></returns>
        /// <since>2009-1-4</since>
        public string AuditDetail(string vid, string rentid, string chainid, string userid, string username)
        {
            // Only the value 1 in the fifth slot differs from RecheckDetail's array.
            object[] parms = { null, rentid, chainid, "SK", 1, userid, "", vid, username };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + vid + "。";
            string results = _oracleDataAccess.ExecuteNonQuery("App_Check", "盘点调整单审核过账" + operateLog, "aMessage", parms).ToString();
            return results;
        }

        /// <summary>
        /// 删除盘点单
        /// </summary>
        /// <param name="id">ID编号</param>
        /// <returns></returns>
        /// <since>2009-1-5</since>
        public string DeleteCheckInfo(string id)
        {
            // Only the id goes into the array.
            object[] parms = { null, id };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + id + "。";
            return _oracleDataAccess.ExecuteNonQuery("up_check_delete", "删除盘点调整信息"+operateLog, "rMessage", parms).ToString();
        }
         /// <summary>
         /// 生成处罚单
         /// </summary>
         /// <param name="id"></param>
         /// <param name="whId"></param>
         /// <returns></returns>
        /// <since>2009-1-5</since>
        public string CheckGenerationInfo(int id, int whId)
         {

            // whId is placed before id, the reverse of the method's parameter order.
            object[] Params = { null, LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, whId, id };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "主表id：" + id + "。";
            return _oracleDataAccess.ExecuteNonQuery("UP_OtherReceive_Check", "生成处罚单" + operateLog, "rMessage", Params).ToString();

        }
        /// <summary>
         ///获取盘点调整单类型
         /// </summary>
         ///<param name="checkId"></param>
         /// <returns></returns>
         /// <since>2009-1-5</since>
         public DataTable GetCheckType(string checkId)
         {

             // Session tenant and company, then the check id.
             object[] Params ={ null, LoginHelper.RentID, LoginHelper.ChainId, checkId };

             // Passes an empty description and returns only the first table.
             return _oracleDataAccess.ExecuteDataSet("up_checktype_getinfo", "", Params).Tables[0];
         }
         /// <summary>
         /// 修改盘点单从表数据
         /// </summary>
         /// <param name="stk"></param>
         /// <returns></returns>
         /// <since>2009-1-6</since>
         public string EditCheckDetail(STK_CHECKDETAILEntity stk)
         {
             // Fills the same slots as the string overload (company, tenant, user, detail id,
             // quantity, price, remarks) from LoginHelper and the entity.
             object[] parms = { null, LoginHelper.ChainId, LoginHelper.RentID, LoginHelper.UserId, stk.ID, stk.REALQTY,
												stk.REALPRICE, stk.REMARKS };

             // Empty description text, unlike the string overload, which writes the detail id into
             // it.
             string results = _oracleDataAccess.ExecuteNonQuery("UP_CheckDetail_Edit", "",
                 "rMessage", parms).ToString();
             return results;
         }
        #endregion
    }
}
