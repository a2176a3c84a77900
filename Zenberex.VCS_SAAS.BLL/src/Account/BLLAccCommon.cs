/*
 * Reads summary views for the current login's rent and chain: a fund reminder preview, a fund
 * view, a fund ranking and a cost ranking. Each method calls one Oracle stored procedure and
 * returns the first table of its result. Every call puts the login's rent and chain ids, converted
 * to int, ahead of the caller's own arguments. Each call also hands the caller's strOperateLog
 * text to the data layer.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Util = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLAccCommon
    {
        /// <summary>
        /// One data-access instance per BLL object, reused by all four reads.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 获取资金需求预览信息
        /// <summary>
        /// 获取资金需求预览信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetRemindViewInfo(int getDays, int useDays, int soonDays, int needDays, string strOperateLog)
        {
            // The four day counts are forwarded unchanged after the rent and chain ids, in the
            // order getDays, useDays, soonDays, needDays; the procedure receives them by position.
            object[] objArray =
            {
                null,
                Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId), getDays, useDays,
                soonDays, needDays
            };

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccRemindView_GetInFo", strOperateLog, objArray).Tables[0];

            return dt;
        }
        #endregion

        #region 获取资金信息

        /// <summary>
        /// 获取资金信息
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetMoneyViewInfo(string strOperateLog)
        {
            // Only the rent and chain ids are sent; this view takes no other filter.
            object[] objArray = { null, Util._c.ToInt(LoginHelper.RentID), Util._c.ToInt(LoginHelper.ChainId) };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccMoneyView_GetInFo", strOperateLog, objArray).Tables[0];

            return dt;
        }
        #endregion

        #region 获取资金排名信息

        /// <summary>
        /// 获取资金排名信息
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetRankMoneyInfo(int dates, string strOperateLog)
        {
            // dates is appended as the last argument after the rent and chain ids and is not
            // validated here.
            object[] objArray = { null, Util._c.ToInt(LoginHelper.RentID), Util._c.ToInt(LoginHelper.ChainId), dates };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccRankMoney_GetInFo", strOperateLog, objArray).Tables[0];

            return dt;
        }
        #endregion 

        #region 获取费用排名信息

        /// <summary>
        /// 获取费用排名信息
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetRankCostInfo(int dates, string strOperateLog)
        {
            // Same argument layout as GetRankMoneyInfo; only the procedure called differs.
            object[] objArray = { null, Util._c.ToInt(LoginHelper.RentID), Util._c.ToInt(LoginHelper.ChainId), dates };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_accRankCost_GetInFo", strOperateLog, objArray).Tables[0];

            return dt;
        }
        #endregion 
    }
}
