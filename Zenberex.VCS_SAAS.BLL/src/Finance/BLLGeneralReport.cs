/*
 * Provides the finance reports and period operations. Paged lists are read through an
 * IPageDataHandle, while report data comes from stored procedures on the shared OracleDataAccess.
 * Account opening and month-end settlement run as non-query procedures that return their result as
 * text. The paged methods hand their count back through a ref string. The procedure methods fill
 * object arrays with LoginHelper's tenant and chain values plus the caller's dates or filter text.
 * Several methods come in pairs that call the same procedure: one returns only the first table,
 * the other the whole DataSet.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Xml;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.ExceptionHandling;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLGeneralReport
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        //期初余额报表
        public DataTable GetGeneralReportInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // GetDataObject writes the count into iCount by reference, and it is handed back to
            // the caller as text through pageCount.
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            RetDT = objIPageDataHandle.GetDataObject("v_getbalancegroundbyview", ref iCount, pageIndex, strWhereCondition, sortField, sortDirectory, "期初余额报表查询 ", pageSize);
            pageCount = iCount.ToString();
            return RetDT;
        }
        //会计序时账报表
        public DataTable GetJournalReportInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            // Uses the same view and the same label as GetGeneralReportInFo, so both methods
            // return the same rows for the same arguments.
            RetDT = objIPageDataHandle.GetDataObject("v_getbalancegroundbyview", ref iCount, pageIndex, strWhereCondition, sortField, sortDirectory, "期初余额报表查询 ", pageSize);
            pageCount = iCount.ToString();
            return RetDT;
        }
        /// <summary>
        /// 会计序时账查询
        /// </summary>
        /// <param name="beginperiod">开始期间</param>
        /// <param name="endperiod">结束期间</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public DataTable GeCWVoucherSumGet(string beginperiod, string endperiod, string strWhere)
        {
            DataTable retDt = new DataTable();
            // Slots 1 to 5 hold tenant, chain, begin period, end period and filter text, and slot
            // 0 stays null. strWhere goes to the procedure as a parameter value.
            object[] parames = new object[6];
            parames[1] = LoginHelper.RentID;
            parames[2] = LoginHelper.ChainId;
            parames[3] = beginperiod;
            parames[4] = endperiod;
            parames[5] = strWhere;
            retDt = _oracleDataAccess.ExecuteDataSet("up_CW_FullBillSum", "", parames).Tables[0];
            return retDt;
        }
        public DataSet GeCWVoucherSumGet(string beginDate, string endDate, ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition)
        {
            DataSet retDs = new DataSet();
            // This overload calls the same procedure with a nine-slot array. Slots 0 and 1 stay
            // null, and the values start at slot 2, ending with page index and page size. Keep
            // these offsets in step with the other overload when changing either one.
            object[] storedProcedureParameters = new object[9];
            storedProcedureParameters[2] = LoginHelper.RentID;
            storedProcedureParameters[3] = LoginHelper.ChainId;
            storedProcedureParameters[4] = beginDate;
            storedProcedureParameters[5] = endDate;
            storedProcedureParameters[6] = strWhereCondition;
            storedProcedureParameters[7] = intPageIndex;
            storedProcedureParameters[8] = pageSize;
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_FullBillSum", "", storedProcedureParameters);
            // The procedure's second result table must hold the total record count in its first
            // cell. If that table or row is missing, or the text is not an integer, this line
            // throws.
            intRecordCount = Convert.ToInt32(retDs.Tables[1].Rows[0][0].ToString());
            return retDs;
        }
        /// <summary>
        /// Returns only the first table of up_CW_FullBillDay. GeCWFullBillDayGets sends the same
        /// parameters and returns every table.
        /// </summary>
        public DataTable GeCWFullBillDayGet(string subjecid, string beginTimeDate, string endTimeDate)
        {
            DataTable retDt = new DataTable();
            object[] storedProcedureParameters = new object[6];
            storedProcedureParameters[1] = LoginHelper.RentID;
            storedProcedureParameters[2] = LoginHelper.ChainId;
            storedProcedureParameters[3] = subjecid;
            storedProcedureParameters[4] = beginTimeDate;
            storedProcedureParameters[5] = endTimeDate;
            retDt = _oracleDataAccess.ExecuteDataSet("up_CW_FullBillDay", "", storedProcedureParameters).Tables[0];
            return retDt;
        }
        /// <summary>
        /// Same parameters as GeCWFullBillDayGet, so callers can reach tables after the first.
        /// </summary>
        public DataSet GeCWFullBillDayGets(string subjecid, string beginTimeDate, string endTimeDate)
        {
            DataSet retDt = new DataSet();
            object[] storedProcedureParameters = new object[6];
            storedProcedureParameters[1] = LoginHelper.RentID;
            storedProcedureParameters[2] = LoginHelper.ChainId;
            storedProcedureParameters[3] = subjecid;
            storedProcedureParameters[4] = beginTimeDate;
            storedProcedureParameters[5] = endTimeDate;
            retDt = _oracleDataAccess.ExecuteDataSet("up_CW_FullBillDay", "", storedProcedureParameters);
            return retDt;
        }
        public DataSet GeCWFullbillGatherGet(string beginTimeDate, string endTimeDate, string strWhere)
        {
            DataSet retDs = new DataSet();
            // As in the paged GeCWVoucherSumGet, the values start at slot 2 and slots 0 and 1 stay
            // null.
            object[] storedProcedureParameters = new object[7];
            storedProcedureParameters[2] = LoginHelper.RentID;
            storedProcedureParameters[3] = LoginHelper.ChainId;
            storedProcedureParameters[4] = beginTimeDate;
            storedProcedureParameters[5] = endTimeDate;
            storedProcedureParameters[6] = strWhere;
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_FullbillGather", "", storedProcedureParameters);
            return retDs;
        }
        public string GeCWOpenAccount(int openAccountYear, int openAccountDate)
        {
            object[] objSqlParamArray = new object[6];
            // Tenant, chain and user IDs pass through _c.ToInt, while the year and date already
            // arrive as int.
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = openAccountYear;
            objSqlParamArray[4] = openAccountDate;
            objSqlParamArray[5] = _c.ToInt(LoginHelper.UserId);
            string strLogText = "   操作时间：" + DateTime.Now + "。";
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId + "。";
            // The description names table cw_period as the table being modified.
            strLogText = strLogText + "修改表cw_period信息：" + "。";
            // Uses the overload that also takes the name "aMessage", as GeCWMonthSettle does.
            string strErrText = _oracleDataAccess.ExecuteNonQuery("up_cw_openAccount", strLogText, "aMessage", objSqlParamArray).ToString();
            return strErrText;
        }
        //制单日期段科目汇总表
        public DataTable GetCWSystemInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            // Passes a single space as the label.
            RetDT = objIPageDataHandle.GetDataObject("v_getCWSystem", ref iCount, pageIndex, strWhereCondition, sortField, sortDirectory, " ", pageSize);
            pageCount = iCount.ToString();
            return RetDT;
        }
        //月结
        public DataTable GetCWMonthInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            // Reads table cw_month directly and reuses the label text of the opening balance
            // report.
            RetDT = objIPageDataHandle.GetDataObject("cw_month", ref iCount, pageIndex, strWhereCondition, sortField, sortDirectory, "期初余额报表查询 ", pageSize);
            pageCount = iCount.ToString();
            return RetDT;
        }
        public string GeCWMonthSettle(int mode)
        {
            object[] objSqlParamArray = new object[5];
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = mode;
            // Unlike the tenant and chain values above, the user ID is placed without _c.ToInt.
            objSqlParamArray[4] = LoginHelper.UserId;
            string strLogText = "   操作时间：" + DateTime.Now + "。";
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId + "。";
            strLogText = strLogText + "修改表cw_period信息：" + "。";
            string strErrText = _oracleDataAccess.ExecuteNonQuery("up_CW_MonthSettle", strLogText, "aMessage", objSqlParamArray).ToString();
            return strErrText;
        }
        public DataTable GetCMonthInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            // Reads view v_getMonthSettle, whereas GetCWMonthInFo reads table cw_month.
            RetDT = objIPageDataHandle.GetDataObject("v_getMonthSettle", ref iCount, pageIndex, strWhereCondition, sortField, sortDirectory, " ", pageSize);
            pageCount = iCount.ToString();
            return RetDT;
        }
    }
}
