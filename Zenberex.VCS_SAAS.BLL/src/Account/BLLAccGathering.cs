/*
 * Reads and writes receipt records for the current tenant and company. The two list methods page
 * over the v_getaccgatheringview view through DataHandleHelper. Lookup, insert, edit and delete
 * each build a positional object array and run one stored procedure through the shared
 * OracleDataAccess instance. Tenant, company and user ids are read from LoginHelper at call time,
 * so results follow whichever session is current. Only the insert takes a caller's DbTransaction;
 * the other writes use the overload without one.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 收款单信息业务类
    /// </summary>
    public class BLLAccGathering
    {
        /// <summary>
        /// Created once per instance by the parameterless factory and shared by every procedure
        /// call in the class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取收款单列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param> 
        /// <param name="sortDirectory">asc或者desc</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns></returns>
        public DataTable GetGatheringListInFo(ref string pageCount, int pageIndex, string strWhereCondition,
                                                        string sortField, string sortDirectory, int pageSize)
        {
            
            int pagecount = 0;

            IPageDataHandle objPageDataHandle = new DataHandleHelper();
            // Rows are ordered by id descending with a fixed label text, and the helper's page
            // count is turned into text for the ref string parameter just after.
            DataTable dt = objPageDataHandle.GetDataObject("v_getaccgatheringview", ref pagecount, pageIndex,
                                                strWhereCondition, "id", "desc", "查询收款作业信息", pageSize);
            pageCount = pagecount.ToString();
            return dt;
        }

                                                 /// <summary>
        /// 获取收款单列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param> 
        /// <param name="sortDirectory">asc或者desc</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns></returns>
        public DataSet GetGatheringListInFo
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
            IPageDataHandle objPageDataHandle = new DataHandleHelper();
            // Forwards the sort, aggregate and group-by arguments as given and returns the whole
            // DataSet; the count comes back through intRecordCount as an int rather than as text.
            DataSet ds = objPageDataHandle.GetDataObject(ref intRecordCount, "v_getaccgatheringview", intPageIndex,
                   pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
            }

       

        /// <summary>
        /// 删除收款单
        /// </summary>
        /// <param name="id"></param>
        public string DeleteAccGathering(string id)
        {
            // The leading null fills the first slot, as in each array in this class; the rest are
            // tenant, company and user from the session, then the record id.
            object[] parms = { null, LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, id };
            // The call's result is converted with ToString and returned as is, so callers decide
            // success by comparing this text.
            string results = _oracleDataAccess.ExecuteNonQuery("UP_ACCGathering_DELETE", "删除收款作业", "rMessage", parms).ToString();
            return results;
        }

        /// <summary>
        /// 获取收款单信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag">1表示查看</param>
        /// <returns></returns>
        public DataTable GetGatheringInfo(string id, int flag)
        {
            // Tenant and company ids go through _c.ToInt here, whereas DeleteAccGathering passes
            // the LoginHelper values unconverted.
            object[] parms = { null, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId),id, flag };
            // Only the first table of the returned DataSet is used; any further tables are
            // dropped.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccGathering_GetInFo", "获取收款作业信息", parms).Tables[0];
            return dt;
        }

        /// <summary>
        ///   添加收款单(事务)
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="objTransaction"></param>
        /// <returns></returns>
        public string AddAccGatheringInFo(ACC_GATHERINGEntity entity,DbTransaction objTransaction)
        {
            // Customer, payment, account and employee come from the entity, while creator id comes
            // from LoginHelper and creator name from a new BLLUser's GetUserName.
            object[] parms = { null, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), entity.CUSTOMERID,
							 entity.PAYMENTID, entity.ACCOUNTID, entity.VOUCHERNO, 
				 entity.EMPID, entity.EMPNAME, LoginHelper.UserId, 
				  new BLLUser().GetUserName(), entity.REMARKS };

            // Runs on objTransaction; nothing here commits or disposes it, so the caller does that
            // once all its steps succeed.
            string results = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_AccGathering_Insert", "[仓库移货模块] 新增仓库移货单", "rMessage", parms).ToString();
            return results;
        }

        /// <summary>
        /// 修改收款单信息
        /// </summary>
        /// <param name="entity"></param>
        public string EditAccGatheringInfo(ACC_GATHERINGEntity entity)
        {
            // Editor id and name are taken from the entity rather than from LoginHelper, so the
            // caller must fill EDITER and EDITNAME before calling.
            object[] parms = { null, entity.ID, entity.PAYMENTID, 
							 entity.ACCOUNTID, entity.VOUCHERNO,
				 entity.EMPID, entity.EMPNAME, entity.EDITER, 
				 entity.EDITNAME, entity.REMARKS };
            // No output name is passed here, unlike insert and delete, and the call runs outside
            // any transaction.
            string results = _oracleDataAccess.ExecuteNonQuery("Up_AccGathering_Edit", "修改收款作业表头", parms).ToString();
            return results;
        }
    }
}
