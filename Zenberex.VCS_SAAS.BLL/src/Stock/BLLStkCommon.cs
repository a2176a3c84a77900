/*
 * Runs stock queries scoped to the logged-in tenant and chain: warnings, stock money, balances,
 * part turnover, low and high stock, and incoming stock. Each non-paged method puts _c.ToInt of
 * RentID and ChainId at indexes 1 and 2 of a positional array and adds its own arguments after
 * them. It then calls a stored procedure through the shared data-access instance and returns the
 * first table of the result. The low and high stock lists also have paged overloads that read a
 * view through DataHandleHelper.
 */
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// 库存操作类
    /// </summary>
    public class BLLStkCommon
    {
        /// <summary>
        /// Shared by every non-paged query of this instance.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 浏览界面预警信息查询

        public DataTable GetRemindViewInfo(int pastDays,int willDays,int pastDays1, string strOperateLog)
        {
            // Slots 3 to 5 carry the three day counts in the order pastDays, willDays, pastDays1;
            // slot 0 is left null.
            var parameterValues = new object[6];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            parameterValues[3] = pastDays;
            parameterValues[4] = willDays;
            parameterValues[5] = pastDays1;
            // The current local time, formatted by the current culture, and the user id are
            // appended to the log text, so the caller's strOperateLog becomes only its prefix.
            string strTemp = "   操作时间：" + System.DateTime.Now + "。";
            strTemp = strTemp + "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_StkRemindView_GetInFo", strOperateLog + strTemp, parameterValues).Tables[0];
        }
        #endregion

        #region 获得消息中心--库存资金信息

        public DataTable GetStkMoneyViewInfo(string strOperateLog)
        {
            var parameterValues = new object[3];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            // Takes no filter beyond tenant and chain; strOperateLog is passed as the log text
            // unchanged.
            return _oracleDataAccess.ExecuteDataSet("up_StkMoneyView_GetInFo", strOperateLog, parameterValues).Tables[0];
        }
        #endregion

        #region 浏览界面库存信息查询

        public DataTable GetBalanceViewInfo(int queryBy, int whid, string strOperateLog)
        {
            var parameterValues = new object[5];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            // queryBy and whid go to slots 3 and 4 as given, with no range check here.
            parameterValues[3] = queryBy;
            parameterValues[4] = whid;
            return _oracleDataAccess.ExecuteDataSet("up_StkbalanceView_GetInFo", strOperateLog, parameterValues).Tables[0];
        }
        #endregion


        #region 零件周转率

        public DataTable GetProdRateInfo(int rateDays, string strOperateLog)
        {
            var parameterValues = new object[4];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            // rateDays is the only extra parameter, at slot 3.
            parameterValues[3] = rateDays;
            return _oracleDataAccess.ExecuteDataSet("up_stkProdRate_GetInFo", strOperateLog, parameterValues).Tables[0];
        }
        #endregion

        #region 库存偏低

        //****库存偏低****
        public DataTable GetUnderStockInfo()
        {
            var parameterValues = new object[3];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            // Passes an empty string as the log text, as do GetOverStockInfo and GetSoonInInfo.
            return _oracleDataAccess.ExecuteDataSet("up_UnderStock_GetInFo", "", parameterValues).Tables[0];
        }
        //****库存偏低****
        public DataSet GetUnderStockInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // This paged form reads v_getunderstockinfo instead of calling the procedure, and the
            // helper fills intRecordCount with the total matching rows.
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle pageData = new DataHandleHelper();
            DataSet dsPro = pageData.GetDataObject(ref intRecordCount, "v_getunderstockinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsPro;
        }
        #endregion
        #region 库存偏高
        //****库存偏高****
        public DataTable GetOverStockInfo()
        {
            var parameterValues = new object[3];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            return _oracleDataAccess.ExecuteDataSet("up_OverStock_GetInFo", "", parameterValues).Tables[0];
        }
        //****库存偏高****
        public DataSet GetOverStockInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Same paging path as the low-stock overload, but over v_getoverstockinfo.
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle pageData = new DataHandleHelper();
            DataSet dsPro = pageData.GetDataObject(ref intRecordCount, "v_getoverstockinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsPro;
        }
        #endregion


        #region 即将入库的数据查询
        public DataTable GetSoonInInfo(int days)
        {
            var parameterValues = new object[4];
            parameterValues[1] = _c.ToInt(LoginHelper.RentID);
            parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
            // days is forwarded at slot 3 with no check for zero or negative values.
            parameterValues[3] = days;
            return _oracleDataAccess.ExecuteDataSet("up_SoonIn_GetInFo", "", parameterValues).Tables[0];
        }
        #endregion
    }
}
