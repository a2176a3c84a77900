/*
 * Runs the report stored procedures that return one page of rows together with a total count. Each
 * report method builds a positional argument array, calls ExecuteDataSet, and reads the total from
 * the first cell of the second table into its ref parameter. It then returns the whole DataSet to
 * the caller. The stock in/out summary picks between two procedures based on
 * LoginHelper.SystemFlag. GetReportStkoutinDetail and OutReportListExcel return a single table
 * instead.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Report;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepOutInAll
    {

        /// <summary>
        /// Shared by every method of this class; unlike the other classes' fields it is not
        /// readonly.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();



        #region GetReportListInFo

        /// <summary>
        /// 报表--销售/采购单汇总查询
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetReportListInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition, string strSortExpression,
                                         string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Layout is a leading null, the date range, the condition, page index and size, the
            // sort expression, aggregate and group-by, tenant and chain from the session, and two
            // trailing nulls. Here the session ids go in unconverted; the overload below takes
            // them as parameters.
            object[] para = {
                                null,
                                beginDate,endDate,
                                strWhereCondition,
                                intPageIndex,pageSize,strSortExpression,
                                strAggregate,strGroupBy,
                                LoginHelper.RentID,
                                LoginHelper.ChainId,
                                null,null
                            };
			// After the call, the total is read from row 0, column 0 of the second table. A
			// missing table or row throws, and a DBNull there becomes an empty string that
			// Convert.ToInt32 rejects with FormatException.
			DataSet ds = null;
			// Only the exact string "1" selects the vendor procedure; any other value, including
			// null, runs the standard one, and both get the same array.
			if (LoginHelper.SystemFlag == "1")
	{
		ds = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinall_vendor", "获取库存进出汇总报表", para);
	}
	else
	{
		ds = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinall", "获取库存进出汇总报表", para);
	}
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }

        /// <summary>
        /// 报表--销售/采购单汇总查询
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <param name="RentID"></param>
        /// <param name="ChainID"></param>
        /// <returns></returns>
        public DataSet GetReportListInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition, string strSortExpression,
                                         string strSortDirection, string strAggregate, string strGroupBy,string RentID,string ChainID)
        {
            // Same as the overload above except that the tenant and chain ids come from the caller
            // as strings instead of from the session.
            object[] para = {
                                null,
                                beginDate,endDate,
                                strWhereCondition,
                                intPageIndex,pageSize,strSortExpression,
                                strAggregate,strGroupBy,
                                _c.ToInt(RentID),
                                _c.ToInt(ChainID),
                                null,null
                            };
            DataSet ds = null;
			// Same SystemFlag rule as the session overload, so both overloads always choose the
			// same procedure for a given flag.
			if (LoginHelper.SystemFlag == "1")
			{
				ds = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinall_vendor", "获取库存进出汇总报表", para);
			}
			else
			{
            ds = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinall", "获取库存进出汇总报表", para);
			}
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }


        /// <summary>
        /// 报表--总销售/采购单汇总查询
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <param name="RentID"></param>
        /// <param name="ChainID"></param>
        /// <returns></returns>
        public DataSet GetReportListstkoutinInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition, string strSortExpression,
                                         string strSortDirection, string strAggregate, string strGroupBy, string RentID, string ChainID)
        {
            // beginDate is ignored and a fixed start value is sent instead, so the summary runs
            // from that value up to endDate. This method calls a different procedure and does not
            // check SystemFlag.
            object[] para = {
                                null,
                                "2000-01-01",endDate,
                                strWhereCondition,
                                intPageIndex,pageSize,strSortExpression,
                                strAggregate,strGroupBy,
                                _c.ToInt(RentID),
                                _c.ToInt(ChainID),
                                null,null
                            };
            DataSet ds = null;
            // The total is read from the second table in the same way as the other report methods.
            ds = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinhzall", "获取库存汇总报表", para);
            
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }
        #endregion

        #region GetReportAllPurchaseNewInFo
        /// <summary>
        /// 采购汇总报表
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strAggregate"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public DataSet GetReportAllPurchaseNewInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition,string strAggregate,string orderby)
        {
            // This procedure uses another order: page index and size first, then tenant and chain,
            // the dates, aggregate, order-by and condition, then two trailing nulls.
            object[] para = {
                            null,
                            intPageIndex,pageSize,_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)
                            ,beginDate,endDate
                            ,strAggregate,orderby,strWhereCondition
                            ,null,null
                            };
            DataSet ds = null;
            ds = oracleDataAccess.ExecuteDataSet("up_getAllPurchaseNewinfo", "获取采购汇总报表", para);
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }
        #endregion

        #region GetReportAllSaleInFo
        /// <summary>
        /// 销售汇总报表
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strAggregate"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public DataSet GetReportAllSaleInFo(string beginDate, string endDate,int monthFlag, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition, string strAggregate, string orderby)
        {
            // Same order as the purchase summary, with monthFlag added after the condition, so
            // this array is one slot longer.
            object[] para = {
                            null,
                            intPageIndex,pageSize,_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)
                            ,beginDate,endDate
                            ,strAggregate,orderby,strWhereCondition,monthFlag
                            ,null,null
                            };
            DataSet ds = null;
            ds = oracleDataAccess.ExecuteDataSet("up_getAllSaleinfo", "获取销售汇总报表", para);
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }
        #endregion

        #region get PurchaseDetailInFo
        /// <summary>
        /// 采购汇总报表明细
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strAggregate"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public DataSet GetReportAllPurchaseDetailInFo(string beginDate, string endDate,int monthFlag, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition, string strAggregate, string orderby)
        {
            // Same layout as the sales summary, monthFlag included, but it runs the purchase
            // detail procedure.
            object[] para = {
                         null,
                         intPageIndex,pageSize,_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)
                            ,beginDate,endDate
                            ,strAggregate,orderby,strWhereCondition,monthFlag
                            ,null,null
                            };
            DataSet ds = null;
            ds = oracleDataAccess.ExecuteDataSet("up_getAllPurchasedetailinfo", "获取采购汇总明细报表", para);
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }
        #endregion

        #region get SaleRequiteInFo


        /// <summary>
        /// 动态缺货报表
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strAggregate"></param>
        /// <returns></returns>
        public DataSet GetReportSaleRequiteInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex,
                                         int pageSize, string strWhereCondition, string strAggregate,string orderby)
        {
            // Same layout as the purchase summary, with no monthFlag slot.
            object[] para = {
                                null,
                                intPageIndex,pageSize,
                                _c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId),
                                beginDate,endDate,
                                strAggregate,orderby,strWhereCondition,
                                null,null
                            };
            DataSet ds = null;
            ds = oracleDataAccess.ExecuteDataSet("up_ReportSaleRequiteInFo", "动态缺货报表", para);
            //总记录数
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }
        #endregion

        #region GetReportStkoutinDetail

        /// <summary>
        /// 报表--汇总报表-销售/采购统计,库存进出汇总报表
        /// </summary>
        /// <param name="Flag">1表示入库,0表示出库</param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetReportStkoutinDetail(int Flag, string beginDate, string endDate, string strWhereCondition)
        {
            // Two leading nulls come before the dates, condition, and the session's tenant and
            // chain ids, which are sent unconverted.
            object[] para = {
                                null,null,
                                beginDate,endDate,strWhereCondition,LoginHelper.RentID,LoginHelper.ChainId
                            };
            DataTable dt = null;
            // Both branches call the same procedure and differ only in which result table they
            // keep. Flag 1 keeps Tables[0]; any other value, such as 0 or 2, keeps Tables[1].
            if (Flag == 1)
            {
                dt = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinDetail", "总入库数的类型和数量", para).Tables[0];
            }
            else
            {
                dt = oracleDataAccess.ExecuteDataSet("up_Report_stkoutinDetail", "获取总出库数的类型数量", para).Tables[1];
            }
            return dt;
        }
        #endregion

        #region OutReportListExcel

        /// <summary>
        /// 导出Excel报表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable OutReportListExcel(string tableName, string strWhereCondition)
        {
            // No leading null here: table name first, condition second, null last. No session id
            // is added, so any tenant filtering has to be written into strWhereCondition.
            object[] para = {
                                tableName,strWhereCondition,null
                            };
            DataTable dt = oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", para).Tables[0];
            return dt;
        }
        #endregion

    }
}
