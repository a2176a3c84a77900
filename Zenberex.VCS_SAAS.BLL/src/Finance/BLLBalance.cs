/*
 * Queries opening balances and balances by account through the paging handler, and updates an
 * opening balance through a stored procedure. The two queries differ only in the view they read,
 * and both return the handler's count through pageCount. The update reads tenant and chain from
 * LoginHelper.
 */
using System.Web;
using Zenberex.VCS_SAAS.DAL.Finance;

using System.Data;
using Zenberex.VCS_SAAS.Entity.Finance;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.FinanceView;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLBalance
    {
        /// <summary>
        /// The default data access object, used only by the update.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 按明细科目查询期初余额,明细科目和试算平衡用的同一个存储过程
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetPeriodInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int count = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // The caller supplies the page size, and the count written back is returned as text.
            DataTable dt = iPageDataHandle.GetDataObject("v_getBalanceview", ref count, pageIndex, strWhereCondition, sortField, sortDirectory, "期初余额报表查询 ", pageSize);
            pageCount = count.ToString();
            return dt;
        }
        /// <summary>
        /// 按科目查询科目余额表
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetBalanceGroundByInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int count = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Same as the query above, but reads the grouped-balance view.
            DataTable dt = iPageDataHandle.GetDataObject("v_getbalancegroundbyview", ref count, pageIndex, strWhereCondition, sortField, sortDirectory, "期初余额报表查询 ", pageSize);
            pageCount = count.ToString();
            return dt;
        }

        /// <summary>
        /// 修改初始余额
        /// </summary>
        public string UpdateBalanceAndSubject(int subJectId, double amtBegin, double debitAmtBegin, double creditAmtBegin)
        {
            // Tenant and chain are converted with ToInt and the first slot is null. The amounts
            // follow the account ID in the order the procedure takes them, since the array carries
            // no names.
            object[] parames =
            {
                null,
                LoginHelper.RentID.ToInt(),
                LoginHelper.ChainId.ToInt(), subJectId, amtBegin, debitAmtBegin, creditAmtBegin
            };
            // The message returned by the procedure is the method's result.
            string str =
                _oracleDataAccess.ExecuteNonQuery("UP_Cw_BALANCESet", "修改期初余额 ", "rMessage", parames).ToString();
            return str;
        }
    }
}
