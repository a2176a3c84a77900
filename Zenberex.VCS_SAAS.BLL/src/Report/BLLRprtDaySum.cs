/*
 * Builds the daily summary report and related queries from the up_day_sum, up_Month_sum and
 * up_Report_counsel procedures. The day-report methods fill an 11-slot array at indexes 3-7 with
 * tenant, chain, begin date, end date and balance flag, and paged ones also set page index and
 * page size in 8-9. They differ mainly in where tenant and chain come from and which result they
 * return. Paged variants read the count from the first cell of the second result table. Given an
 * empty chain id, the chain-aware SearchDaySumInfo runs the report once per chain and merges rows
 * and totals into one DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using XFrame.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 日报表类
    /// </summary>
    public class BLLRprtDaySum
    {
        /// <summary>
        /// Created per report instance and used for every query it makes.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        /// <summary>
        /// 查询日报表信息
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <param name="isBalance"></param>
        /// <returns></returns>
        public DataTable GetDaySumInfo(string bgnDate, string endDate, int isBalance)
        {
            DataTable dt = null;
            DataSet ds = null;

            // Without paging, slots 8 and 9 stay null and the first result table is returned
            // whole.
            object[] param = new object[11];

            param[3] = _c.ToInt(LoginHelper.RentID);
            param[4] = _c.ToInt(LoginHelper.ChainId);
            param[5] = bgnDate;
            param[6] = endDate;
            param[7] = isBalance;

            ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
            dt = ds.Tables[0];

            return dt;
        }

        /// <summary>
        /// 分页查询日报表
        /// </summary>
        /// <returns></returns>
        public DataSet SearchDaySumInfo(ref string strPageCount, string bgnDate, string endDate, int isBalance, int pageIndex, int PageSize)
        {

            DataSet ds = new DataSet();

            object[] param = new object[11];

            param[3] = _c.ToInt(LoginHelper.RentID);
            param[4] = _c.ToInt(LoginHelper.ChainId);
            param[5] = bgnDate;
            param[6] = endDate;
            param[7] = isBalance; ;
            param[8] = pageIndex;
            param[9] = PageSize;

            ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
            // The procedure must return at least two tables with a row in the second; that row's
            // first cell becomes strPageCount.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// Same as SearchDaySumInfo, but tenant and chain come from the arguments, not from
        /// LoginHelper.
        /// </summary>
        public DataSet SearchDaySumNewInfo(ref string strPageCount, string bgnDate, string endDate, int isBalance, int pageIndex, int PageSize, int intRentid, int intChainid)
        {
            DataSet ds = new DataSet();
            object[] param = new object[11];
            param[3] = intRentid;
            param[4] = intChainid;
            param[5] = bgnDate;
            param[6] = endDate;
            param[7] = isBalance; ;
            param[8] = pageIndex;
            param[9] = PageSize;

            ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
        /// <summary>
        /// Calls up_Month_sum with tenant, chain and the year string in slots 2-4 of a 6-slot array
        /// and returns every table it produces; no page count is read.
        /// </summary>
        public DataSet SearchMonthSumNewInfo(string Yeardate, int pageIndex, int intRentid, int intChainid)
        {
            DataSet ds = new DataSet();
            object[] param = new object[6];
            param[2] = intRentid;
            param[3] = intChainid;
            param[4] = Yeardate;

            ds = oracleDataAccess.ExecuteDataSet("up_Month_sum", "查询日报表", param);

            return ds;
        }

        /// <summary>
        /// 分页查询日报表,添加店铺ID
        /// </summary>
        /// <returns></returns>
        public DataSet SearchDaySumInfo(ref string strPageCount, string bgnDate, string endDate, int isBalance, int pageIndex, int PageSize, string ChainID)
        {
            // A non-empty chain id queries just that chain; an empty string switches to the
            // all-chains merge below.
            if (ChainID != "")
            {
                DataSet ds = new DataSet();

                object[] param = new object[11];

                param[3] = _c.ToInt(LoginHelper.RentID);
                param[4] = _c.ToInt(ChainID);
                param[5] = bgnDate;
                param[6] = endDate;
                param[7] = isBalance; ;
                param[8] = pageIndex;
                param[9] = PageSize;

                ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
                strPageCount = ds.Tables[1].Rows[0][0].ToString();
                return ds;
            }
            else
            {
                object[] param = new object[11];
                DataTable chainTable = new DataTable();
                // The chain list comes from BLLChain.BindsChainInFo, and each row's id column is
                // used as the chain in slot 4.
                chainTable = new Common.BLLChain().BindsChainInFo();
                DataSet dsall = new DataSet();

                DataTable dtAll = new DataTable();
                bool isFirst = true;

                // Running totals for the ten columns of the first row of table2, one per column.
                decimal sumInCounts = 0;
                decimal sumInDetails = 0;
                decimal suminTlamt = 0;
                decimal sumoutCounts = 0;
                decimal sumoutDetails = 0;
                decimal sumoutTlfamt = 0;
                decimal sumoutMl = 0;
                decimal sumoutTlamt = 0;
                decimal sumdecAmt = 0;
                decimal sumoutTlamtA = 0;


                for (int i = 0; i < chainTable.Rows.Count; i++)
                {
                    DataSet ds = new DataSet();
                    // The one array is refilled on each pass, and the same pageIndex and PageSize
                    // go to every chain.
                    param[3] = _c.ToInt(LoginHelper.RentID);
                    param[4] = _c.ToInt(chainTable.Rows[i]["id"].ToString());
                    param[5] = bgnDate;
                    param[6] = endDate;
                    param[7] = isBalance; ;
                    param[8] = pageIndex;
                    param[9] = PageSize;

                    ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
                    // Only the last chain's DataSet survives in dsall; it becomes the shell of the
                    // returned result, and its table2 row is replaced and its second table read
                    // below.
                    dsall = ds;
                    // Example: if two chains return inTlamt 100 and 250 in table2, suminTlamt ends
                    // at 350, which is written back to that column below.
                    sumInCounts += _c.ToDecimal(ds.Tables["table2"].Rows[0]["inCounts"].ToString());
                    sumInDetails += _c.ToDecimal(ds.Tables["table2"].Rows[0]["inDetails"].ToString());
                    suminTlamt += _c.ToDecimal(ds.Tables["table2"].Rows[0]["inTlamt"].ToString());
                    sumoutCounts += _c.ToDecimal(ds.Tables["table2"].Rows[0]["outCounts"].ToString());
                    sumoutDetails += _c.ToDecimal(ds.Tables["table2"].Rows[0]["outDetails"].ToString());
                    sumoutTlfamt += _c.ToDecimal(ds.Tables["table2"].Rows[0]["outTlfamt"].ToString());
                    sumoutMl += _c.ToDecimal(ds.Tables["table2"].Rows[0]["outMl"].ToString());
                    sumoutTlamt += _c.ToDecimal(ds.Tables["table2"].Rows[0]["outTlamt"].ToString());
                    sumdecAmt += _c.ToDecimal(ds.Tables["table2"].Rows[0]["decAmt"].ToString());
                    sumoutTlamtA += _c.ToDecimal(ds.Tables["table2"].Rows[0]["outTlamtA"].ToString());

                    if (isFirst)
                    {
                        // The first chain's Tables[0] fixes the schema of the merged table; Clone
                        // copies columns only, no rows.
                        dtAll = ds.Tables[0].Clone();
                        isFirst = false;
                    }

                    object[] temp = new object[dtAll.Columns.Count];

                    for (int j = 0; j < ds.Tables["table"].Rows.Count; j++)
                    {
                        // Rows.Add(object[]) creates a new row from the values, so one temp buffer
                        // can be reused for every copied row.
                        ds.Tables[0].Rows[j].ItemArray.CopyTo(temp, 0);
                        dtAll.Rows.Add(temp);
                    }

                }

                DataTable newdt = new DataTable();
                newdt = dtAll;
                // Clearing the last chain's rows before the merge leaves only the combined rows
                // from all chains in Tables[0].
                dsall.Tables[0].Clear();
                dsall.Tables[0].Merge(newdt);

                // The totals overwrite the last chain's table2 row, so the returned totals cover
                // all chains.
                dsall.Tables["table2"].Rows[0]["inCounts"] = sumInCounts;
                dsall.Tables["table2"].Rows[0]["inDetails"] = sumInDetails;
                dsall.Tables["table2"].Rows[0]["inTlamt"] = suminTlamt;
                dsall.Tables["table2"].Rows[0]["outCounts"] = sumoutCounts;
                dsall.Tables["table2"].Rows[0]["outDetails"] = sumoutDetails;
                dsall.Tables["table2"].Rows[0]["outTlfamt"] = sumoutTlfamt;
                dsall.Tables["table2"].Rows[0]["outMl"] = sumoutMl;
                dsall.Tables["table2"].Rows[0]["outTlamt"] = sumoutTlamt;
                dsall.Tables["table2"].Rows[0]["decAmt"] = sumdecAmt;
                dsall.Tables["table2"].Rows[0]["outTlamtA"] = sumoutTlamtA;



                // The count still comes from the last chain's second table, not from a sum over
                // chains.
                strPageCount = dsall.Tables[1].Rows[0][0].ToString();
                return dsall;
            }
        }
        /// <summary>
        /// 分页查询日报表
        /// </summary>
        /// <returns></returns>
        public DataSet SearchDaySumInfo(ref string strPageCount, string bgnDate, string endDate, int isBalance, int pageIndex, int PageSize, string RentID, string ChainId)
        {
            DataSet ds = new DataSet();

            object[] param = new object[11];

            // Tenant and chain strings from the caller replace the LoginHelper values; otherwise
            // identical to the first paged overload.
            param[3] = _c.ToInt(RentID);
            param[4] = _c.ToInt(ChainId);
            param[5] = bgnDate;
            param[6] = endDate;
            param[7] = isBalance; ;
            param[8] = pageIndex;
            param[9] = PageSize;

            ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
        /// <summary>
        /// Paged call like SearchDaySumInfo, but only the first table is returned and strPageCount
        /// is never assigned, so the caller's value stays as it was.
        /// </summary>
        public DataTable GetDaySumInfo1(ref string strPageCount, string bgnDate, string endDate, int isBalance, int pageIndex, int PageSize)
        {
            DataTable dt = null;
            DataSet ds = null;

            object[] param = new object[11];

            param[3] = _c.ToInt(LoginHelper.RentID);
            param[4] = _c.ToInt(LoginHelper.ChainId);
            param[5] = bgnDate;
            param[6] = endDate;
            param[7] = isBalance; ;
            param[8] = pageIndex;
            param[9] = PageSize;

            ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
            dt = ds.Tables[0];

            return dt;
        }
        /// <summary>
        /// 查询日报表列表
        /// </summary>
        /// <param name="bgnDate"></param>
        /// <param name="endDate"></param>
        /// <param name="isBalance"></param>
        /// <param name="RentID"></param>
        /// <param name="ChainId"></param>
        /// <returns></returns>
        public DataTable GetDaySumInfo(string bgnDate, string endDate, int isBalance, string RentID, string ChainId)
        {
            DataTable dt = null;
            DataSet ds = null;

            object[] param = new object[11];

            // Unpaged like the first GetDaySumInfo, with tenant and chain taken from the string
            // arguments.
            param[3] = _c.ToInt(RentID);
            param[4] = _c.ToInt(ChainId);
            param[5] = bgnDate;
            param[6] = endDate;
            param[7] = isBalance;

            ds = oracleDataAccess.ExecuteDataSet("up_day_sum", "查询日报表", param);
            dt = ds.Tables[0];

            return dt;
        }

        /// <summary>
        /// 查询出谋划策信息
        /// </summary>
        /// <param name="firstDay"></param>
        /// <returns></returns>
        public DataTable GetCounselInfo(string firstDay)
        {
            DataTable dt = null;
            DataSet ds = null;

            // up_Report_counsel takes the first-day string, tenant and chain in slots 1-3, and
            // only its first table is returned.
            object[] param = new object[4];

            param[1] = firstDay;
            param[2] = _c.ToInt(LoginHelper.RentID);
            param[3] = _c.ToInt(LoginHelper.ChainId);

            ds = oracleDataAccess.ExecuteDataSet("up_Report_counsel", "查询出谋划策信息", param);
            dt = ds.Tables[0];

            return dt;
        }

    }
}
