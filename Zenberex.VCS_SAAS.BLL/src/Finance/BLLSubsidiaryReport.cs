/*
 * Fetches finance report data from three stored procedures, each exposed as a pair of methods. In
 * each pair, one method returns the first table of the result and the other returns the whole
 * DataSet, so callers can reach later tables. Every method builds a six-slot array with slot 0
 * null and the tenant and chain in slots 1 and 2, both passed through _c.ToInt. Slots 3 to 5 carry
 * the caller's account code or dates and filter. These calls use the ExecuteDataSet overload that
 * takes no description text.
 */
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
    public class BLLSubsidiaryReport
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable SubsidiaryReportInFo(string subjecid, string beginDate, string endDate)
        {
            DataSet retDs = new DataSet();
            // Slot 3 holds the account code, and slots 4 and 5 hold the begin and end values
            // exactly as the caller passes them.
            object[] storedProcDateObjects = new object[6];
            storedProcDateObjects[1] = _c.ToInt(LoginHelper.RentID);
            storedProcDateObjects[2] = _c.ToInt(LoginHelper.ChainId);
            storedProcDateObjects[3] = subjecid ;//会计科目代码
            storedProcDateObjects[4] = beginDate;//beginperiod
            storedProcDateObjects[5] = endDate; //endperiod
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_FullBillDetail",storedProcDateObjects);
            // Tables[0] throws if the procedure returns no table. SubsidiaryReportInFos returns
            // the full set instead.
            return retDs.Tables[0];
        }
        /// <summary>
        /// Sends the same parameters as SubsidiaryReportInFo to up_CW_FullBillDetail.
        /// </summary>
        public DataSet SubsidiaryReportInFos(string subjecid, string beginDate, string endDate)
        {
            DataSet retDs = new DataSet();
            object[] storedProcDateObjects = new object[6];
            storedProcDateObjects[1] = _c.ToInt(LoginHelper.RentID);
            storedProcDateObjects[2] = _c.ToInt(LoginHelper.ChainId);
            storedProcDateObjects[3] = subjecid;//会计科目代码
            storedProcDateObjects[4] = beginDate;//beginperiod
            storedProcDateObjects[5] = endDate; //endperiod
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_FullBillDetail", storedProcDateObjects);
            return retDs;
        }
public DataTable EquationtReportInFo(string beginDate, string endDate, string strwhere)
        {
            DataSet retDs = new DataSet();
            // Slot 3 holds the begin date here, not an account code. Slot 5 carries the caller's
            // filter text unchanged.
            object[] storedProcDateObjects = new object[6];
            storedProcDateObjects[1] = _c.ToInt(LoginHelper.RentID);
            storedProcDateObjects[2] = _c.ToInt(LoginHelper.ChainId);
            storedProcDateObjects[3] = beginDate;
            storedProcDateObjects[4] = endDate;
            storedProcDateObjects[5] = strwhere;
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_ReportEquationt", storedProcDateObjects);
            return retDs.Tables[0];
        }
        /// <summary>
        /// Same parameters as EquationtReportInFo, but returns the whole DataSet.
        /// </summary>
        public DataSet EquationtReportInFos(string beginDate, string endDate, string strwhere)
        {
            DataSet retDs = new DataSet();
            object[] storedProcDateObjects = new object[6];
            storedProcDateObjects[1] = _c.ToInt(LoginHelper.RentID);
            storedProcDateObjects[2] = _c.ToInt(LoginHelper.ChainId);
            storedProcDateObjects[3] = beginDate;
            storedProcDateObjects[4] = endDate;
            storedProcDateObjects[5] = strwhere;
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_ReportEquationt", storedProcDateObjects);
            return retDs;
        }
public DataTable SubBalanceReportInFo(string beginDate, string endDate, string strwhere)
        {
            DataSet retDs = new DataSet();
            // Same slot layout as the equation report, sent to up_CW_subjectBalance.
            object[] storedProcDateObjects = new object[6];
            storedProcDateObjects[1] = _c.ToInt(LoginHelper.RentID);
            storedProcDateObjects[2] = _c.ToInt(LoginHelper.ChainId);
            storedProcDateObjects[3] = beginDate;
            storedProcDateObjects[4] = endDate;
            storedProcDateObjects[5] = strwhere;
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_subjectBalance", storedProcDateObjects);
            return retDs.Tables[0];
        }
        /// <summary>
        /// Same parameters as SubBalanceReportInFo, but returns every table.
        /// </summary>
        public DataSet SubBalanceReportInFos(string beginDate, string endDate, string strwhere)
        {
            DataSet retDs = new DataSet();
            object[] storedProcDateObjects = new object[6];
            storedProcDateObjects[1] = _c.ToInt(LoginHelper.RentID);
            storedProcDateObjects[2] = _c.ToInt(LoginHelper.ChainId);
            storedProcDateObjects[3] = beginDate;
            storedProcDateObjects[4] = endDate;
            storedProcDateObjects[5] = strwhere;
            retDs = _oracleDataAccess.ExecuteDataSet("up_CW_subjectBalance", storedProcDateObjects);
            return retDs;
        }
    }
}
