/*
 * Loads dashboard figures for the purchase module. Each method puts the session's tenant and chain
 * ids after a leading null in a positional array, adds its own numeric options, and runs one
 * stored procedure. It returns only the first table of the resulting DataSet, and the caller's log
 * text is passed through as the description.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    public class BLLPurCommon
    {
        /// <summary>
        /// One data access object per instance, shared by all four query methods.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取首页温馨提示信息
        /// </summary>
        /// <param name="orderDays">临近交货</param>
        /// <param name="moneyDays">临近付款</param>
        /// <returns></returns>
        public DataTable GetRemindViewInfo(int orderDays, int moneyDays, string strOperateLog)
        {
            // orderDays and moneyDays follow tenant and chain unchanged, with no range check, and
            // strOperateLog is passed through as given.
            object[] para = {
                                                        null,
                                                        _c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId),orderDays,moneyDays
                            };


            // Any later tables in the DataSet are dropped. If the procedure returns no table at
            // all, indexing Tables[0] throws IndexOutOfRangeException.
            return _oracleDataAccess.ExecuteDataSet("up_purRemindView_GetInFo", strOperateLog, para).Tables[0];
        }
        /// <summary>
        /// 获取首页采购单据支付比率信息
        /// </summary>
        /// <param name="strOperateLog">操作日志</param>
        /// <returns></returns>
        public DataTable GetPayoutViewInfo(string strOperateLog)
        {
            object[] para = {
                                null,
                                _c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)
                            };


            return _oracleDataAccess.ExecuteDataSet("up_PurPayoutViewView_GetInFo", strOperateLog, para).Tables[0];
        }
        /// <summary>
        /// 获取采购单排行信息
        /// </summary>
        /// <param name="dates">日期</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <returns></returns>
        public DataTable GetRankOrderInfo(int dates, int orderBy, string strOperateLog)
        {
            // dates and orderBy are sent as plain integers; what each value selects is decided
            // entirely inside the procedure.
            object[] para = {
                                    	null,
                                    	_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId),dates,orderBy
                            };


            return _oracleDataAccess.ExecuteDataSet("up_PurchaseRankOrder_GetInFo", strOperateLog, para).Tables[0];
        }

        /// <summary>
        /// 获取采购排行榜数量、金额
        /// </summary>
        /// <returns></returns>
        public DataTable GetRankMoneyInfo(string strOperateLog)
        {
            // Takes no options beyond the session ids, like GetPayoutViewInfo.
            object[] para = {
                                null,
                                _c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)
                            };


            return _oracleDataAccess.ExecuteDataSet("up_PurchaseRankMoney_GetInFo", strOperateLog, para).Tables[0];
        }

    }
}
