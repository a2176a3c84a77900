/*
 * Business layer for settlement methods: a paged list read through the paging contract, and a
 * single lookup through a stored procedure.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 功能描述：结算方式业务层(bas_accbalance)
    /// </summary>
    public class BLLAccBalance
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 功能描述：查询结算方式信息
        /// </summary>
        /// <param name="pageCount">总记录数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">升序降序</param>
        public DataTable GetAccBalanceListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // This call matches the overload that takes a log text, so the page size is the
            // default of 14.
            DataTable dt = iDataHandle.GetDataObject("bas_accbalance", ref iPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询结算方式信息");
            // The count comes back as an int and is handed to the caller as text.
            pageCount = iPageCount.ToString();
            return dt;
        }

        /// <summary>
        /// 功能描述：获得结算方式信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag">查询标志</param>
        public DataTable GetAccBalanceInFo(string id, int flag)
        {
            // The slots are filled by position: id, flag, tenant id and chain id go into slots 1
            // to 4, and slot 0 stays null.
            object[] param = new object[5];
            param[1] = id;
            param[2] = flag;
            param[3] = LoginHelper.RentID;
            param[4] = LoginHelper.ChainId;
            // Only the first result table is returned.
            return _oracleDataAccess.ExecuteDataSet("up_accbalance_getinfo", "通过ID号获得结算方式信息", param).Tables[0];
        }
    }
}
