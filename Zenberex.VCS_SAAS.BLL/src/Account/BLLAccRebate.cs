/*
 * Business layer for rebates. It offers paged queries over a header view and a detail view,
 * stored-procedure calls that add, edit, delete and approve a rebate header, and a paged summary
 * of rebate details by type. The paged queries hand all paging, sorting, aggregate and grouping
 * arguments to the page helper and return its whole data set, with the record total coming back
 * through the ref argument. The write calls build positional object arrays that start at index 1
 * and mix caller values with the signed-in tenant, store and user; each returns the data layer's
 * result as a message string. The summary reads its page count from the second table of the
 * procedure's result.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Basis;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 功能描述：返利逻辑层
    /// </summary>
    public class BLLAccRebate
    {
        #region "构造函数"
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 查询返利主表
        /// <summary>
        /// 功能描述：查询返利主表
        /// </summary>
        /// <param name="intRecordCount">返回总记录数</param>
        /// <param name="intPageIndex">第几页</param>
        /// <param name="pageSize">每页记录条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">升序降序</param>
        /// <param name="strAggregate">汇总表达式</param>
        /// <param name="strGroupBy">分组字段</param>
        /// <returns>返回数据集</returns>
        public DataSet GetAccRebateInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, String strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();
            // intRecordCount is passed straight through by ref, so the helper writes the total
            // into the caller's variable with no string conversion.
            DataSet ds = dataHandle.GetDataObject(ref intRecordCount, "v_getaccrebate", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;  
        }
        #endregion

        #region 查询主细表明细信息
        /// <summary>
        /// 功能描述：查询主细表明细信息
        /// </summary>
        /// <param name="intRecordCount">返回总记录数</param>
        /// <param name="intPageIndex">第几页</param>
        /// <param name="pageSize">每页记录条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">升序降序</param>
        /// <param name="strAggregate">汇总表达式</param>
        /// <param name="strGroupBy">分组字段</param>
        /// <returns>返回数据集</returns>
        public DataSet GetAccRebateDetalieInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, String strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();
            // Same call as GetAccRebateInFo but against view v_getaccrebatedetail, so filter,
            // sort, aggregate and group names must refer to that view's columns.
            DataSet ds = dataHandle.GetDataObject(ref intRecordCount, "v_getaccrebatedetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

        #region 添加返利主表
        /// <summary>
        /// 功能描述：添加返利主表
        /// </summary>
        /// <param name="customerid">客户ID</param>
        /// <param name="tlamt">金额</param>
        /// <param name="remark">备注</param>
        /// <param name="checkuserid">审核人ID</param>
        /// <param name="checkusername">审核人姓名</param>
        /// <returns>返回提示信息</returns>
        public string AddAccRebateInfo(string customerid, string tlamt, string remark, string checkuserid, string checkusername)
        {
            object[] param = new object[10];
            // RentID and ChainId are passed as LoginHelper returns them, without _c.ToInt, unlike
            // the report call below.
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = customerid;
            // tlamt is placed as the caller's string and is not parsed here.
            param[4] = tlamt;
            param[5] = remark;
            param[6] = LoginHelper.UserId;
            // A new BLLUser is built only to read the current user's name for the operator slot;
            // the operator id goes at index 6.
            param[7] = new BLLUser().GetUserName();
            param[8] = checkuserid;
            param[9] = checkusername;
            string message = _oracleDataAccess.ExecuteNonQuery("up_AccRebate_Insert", "添加返利主表", "rMessage", param).ToString();
            return message;
        }
        #endregion

        #region 编辑返利主表
        /// <summary>
        ///  功能描述：编辑返利主表
        /// </summary>
        /// <param name="id">返利ID</param>
        /// <param name="customerid">客户ID</param>
        /// <param name="tlamt">金额</param>
        /// <param name="remark">备注</param>
        /// <param name="checkuserid">审核人ID</param>
        /// <param name="checkusername">审核人姓名</param>
        /// <returns>返回提示信息</returns>
        public string EditRebateInfo(string id, string customerid, string tlamt, string remark, string checkuserid, string checkusername)
        {
            object[] param = new object[9];
            // Edit starts with the rebate id and omits tenant and store, so positions differ from
            // AddAccRebateInfo: customer at 2, amount at 3, operator id at 5.
            param[1] = id;
            param[2] = customerid;
            param[3] = tlamt;
            param[4] = remark;
            param[5] = LoginHelper.UserId;
            param[6] = new BLLUser().GetUserName();
            param[7] = checkuserid;
            param[8] = checkusername;
            string message = _oracleDataAccess.ExecuteNonQuery("UP_accrebate_Edit", "编辑返利主表", "rMessage", param).ToString();
            return message;
        }

        #endregion

        #region 删除返利主表
        /// <summary>
        /// 功能描述：删除返利主表
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回提示信息</returns>
        public string DeleteAccRebate(string id)
        {
            object[] param = new object[2];
            param[1] = id;
            // Deletes by id alone, and the description passed with the call is just the table
            // name.
            string message = _oracleDataAccess.ExecuteNonQuery("UP_ACCREBATE_DELETE", "返利主表", "rMessage", param).ToString();
            return message;
        }
        #endregion

        #region 审核返利主表
        /// <summary>
        /// 功能描述：审核返利主表
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回提示信息</returns>
        public string AppAccRebate(string id)
        {
            object[] param = new object[5];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = LoginHelper.UserId;
            param[4] = id;

            // Unlike the other writes, the result is named aMessage. The rebate id comes last at
            // index 4, after tenant, store and approving user.
            string message = _oracleDataAccess.ExecuteNonQuery("App_Check_Rebate", "审核", "aMessage", param).ToString();
            return message;

        }
        #endregion

        #region 返利明细汇总查询
        /// <summary>
        /// 功能描述：返利明细汇总查询（针对返利明细按返利类型汇总）
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pagesize">每页记录条数</param>
        /// <param name="vdates1">开始日期</param>
        /// <param name="vdates2">结束日期</param>
        /// <param name="vReasonId">返利类型</param>
        /// <param name="strwhere">查询条件</param>
        /// <returns>返回数据集</returns>
        public DataSet GetRebateDetailType(ref string pageCount, int pageIndex, int pagesize, string vdates1, string vdates2, string vReasonId, string strwhere)
        {
            // Indexes 0 and 1 are left unset. Dates, filter, rebate type and paging fill indexes 2
            // to 7, and tenant and store close the list at 8 and 9.
            object[] param = new object[10];
            param[2] = vdates1;
            param[3] = vdates2;
            param[4] = strwhere;
            param[5] = vReasonId;
            param[6] = pageIndex;
            param[7] = pagesize;
            // Tenant and store ids pass through _c.ToInt here, unlike in the write calls above.
            param[8] = _c.ToInt(LoginHelper.RentID);
            param[9] = _c.ToInt(LoginHelper.ChainId);
            
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_Report_RebateDetailType", "其他应收汇总（针对返利明细汇总）", param);
            // The total page count is the first cell of the first row of the second table, so the
            // procedure must return at least two tables with a row in the second. For example, a
            // value 4 there reaches the caller as "4". The full set, including that count table,
            // is returned.
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
            
        }
        #endregion

    }
}
