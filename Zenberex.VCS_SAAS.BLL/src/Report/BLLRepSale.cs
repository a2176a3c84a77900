/*
 * Supplies sales, customer, purchase and performance reports by one of two routes. Grid-style
 * methods hand a database view name plus paging, filter, sort, aggregate and group-by strings to a
 * new DataHandleHelper and return what it produces. The other methods fill a positional object
 * array, call a named stored procedure through the oracleDataAccess field and, for paged reports,
 * read the total from the first cell of the second returned table. Where tenant values are passed,
 * they come either from LoginHelper.RentID and LoginHelper.ChainId or from the caller, depending
 * on the overload. Every Excel export goes through PRO_QUERY_Excel with a table name and a filter.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 销售报表
    /// </summary>
    public class BLLRepSale
    {
        /// <summary>
        /// Obtained from OracleDataAccess.CreateDataAccess when a BLLRepSale is constructed; every
        /// stored-procedure call below, including EditRepSale's ExecuteNonQuery, goes through it,
        /// while the view-based methods use DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 业务员销售月报表
        /// <summary>
        /// 业务员销售月报表
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataSet GetReportSalerSaleMonthInFo(ref int intRecordCount, int PageIndex,
            int pagesize, string beginDate, string endDate, string StrWhere)
        {
            // Ten slots are allocated but only 3 to 9 are set, so slots 0 to 2 stay null. Each
            // value's index, not the order of the assignments, fixes where it sits in the array
            // handed to up_report_SalerSaleMonth; the route and area monthly methods below use
            // this same layout.
            object[] obj = new object[10];

            obj[3] = PageIndex;

            obj[4] = pagesize;

            // The tenant values come from LoginHelper, not from the caller, so this report always
            // uses whatever RentID and ChainId LoginHelper holds at call time.
            obj[5] = LoginHelper.RentID;

            obj[6] = LoginHelper.ChainId;

            obj[7] = beginDate;

            obj[8] = endDate;

            obj[9] = StrWhere;

            DataSet ds = null;

            ds = oracleDataAccess.ExecuteDataSet("up_report_SalerSaleMonth", "业务员销售月报表", obj);

            // The row total is the first cell of the second returned table, converted through its
            // string form. If the result has fewer than two tables or that table has no rows, the
            // indexing throws; a DBNull cell becomes an empty string and Convert.ToInt32 then
            // throws FormatException. Example: a cell holding 37 sets intRecordCount to 37.
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            return ds;
        }
        #endregion.

        #region 线路销售业绩月统计
        /// <summary>
        /// 线路销售业绩月统计
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataSet GetReportSalerLineMonthInFo(ref int intRecordCount, int PageIndex,
            int pagesize, string beginDate, string endDate, string StrWhere)
        {
            // Same slot layout as the salesman monthly report (3 page index, 4 page size, 5
            // RentID, 6 ChainId, 7 begin date, 8 end date, 9 filter); only the procedure name
            // differs.
            object[] obj = new object[10];

            obj[3] = PageIndex;

            obj[4] = pagesize;

            obj[5] = LoginHelper.RentID;

            obj[6] = LoginHelper.ChainId;

            obj[7] = beginDate;

            obj[8] = endDate;

            obj[9] = StrWhere;

            DataSet ds = null;

            ds = oracleDataAccess.ExecuteDataSet("up_report_routesalemonth", "线路销售业绩月统计", obj);

            // Reads the total the same way as the salesman report, with the same need for a second
            // table holding at least one row.
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            return ds;
        }
        #endregion.

        #region 片区销售业绩月统计
        /// <summary>
        /// 片区销售业绩月统计
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataSet GetReportSalerAreaMonthInFo(ref int intRecordCount, int PageIndex,
            int pagesize, string beginDate, string endDate, string StrWhere)
        {
            // Third use of the 3-to-9 layout, here for up_report_AreaSaleMonth.
            object[] obj = new object[10];

            obj[3] = PageIndex;

            obj[4] = pagesize;

            obj[5] = LoginHelper.RentID;

            obj[6] = LoginHelper.ChainId;

            obj[7] = beginDate;

            obj[8] = endDate;

            obj[9] = StrWhere;

            DataSet ds = null;

            ds = oracleDataAccess.ExecuteDataSet("up_report_AreaSaleMonth", "片区销售业绩月统计", obj);

            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            return ds;
        }
        #endregion.

        #region 片区销售业绩月统计
        /// <summary>
        /// 片区销售业绩月统计
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataSet GetReportWareHousingInFo(ref int intRecordCount, int PageIndex,
            int pagesize, string beginDate, string endDate, string StrWhere)
        {
            // Unlike the three methods above, values start at slot 2 and the order changes: page
            // index 2, page size 3, dates 4 and 5, filter 6, then RentID 7 and ChainId 8, leaving
            // slots 0, 1 and 9 null. Copying another method's layout here would shift every value
            // by one slot.
            object[] obj = new object[10];

            obj[2] = PageIndex;

            obj[3] = pagesize;

            obj[4] = beginDate;

            obj[5] = endDate;

            obj[6] = StrWhere;

            obj[7] = LoginHelper.RentID;

            obj[8] = LoginHelper.ChainId;

            DataSet ds = null;

            ds = oracleDataAccess.ExecuteDataSet("up_Report_WareHousing", "片区销售业绩月统计", obj);

            // Same table-1 row-count read; a missing second table or an empty row set throws
            // before ds is returned.
            intRecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            return ds;
        }
        #endregion.

        public String  EditRepSale(string id,string bt) {
            // The id string goes through XFrame.Util._c.ToInt into slot 1, with bt in slot 2 and
            // slot 0 null; an empty description is passed, and the method returns the string form
            // of whatever ExecuteNonQuery yields.
            object[] param = { null,XFrame.Util._c.ToInt(id),bt};
            return oracleDataAccess.ExecuteNonQuery("up_RepSalePrint_Eide", "", param).ToString();
        }

        #region 销售明细
        /// <summary>
        /// 销售明细
        /// </summary>
        public DataSet GetSaleDetailListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            // A new DataHandleHelper is created for each call and used only through
            // IPageDataHandle; intRecordCount is passed on by ref, so any count the call writes
            // goes straight to the caller's variable.
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // SystemFlag picks the view: exactly "1" reads v_report_saledetail_vendor, and any
            // other value, null included, falls through to v_report_saledetail. The same paging,
            // filter and sort strings go to whichever view is chosen.
            if (LoginHelper.SystemFlag == "1")
            {
                ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_saledetail_vendor",
                    intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            else
            {
                ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_saledetail",
                    intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }

            return ds;
        }
        #endregion

        #region 产品组装
        /// <summary>
        /// 产品组装
        /// </summary>
        public DataSet GetPRODUCTASSEMBLEInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // Same switch as the sales detail: SystemFlag "1" selects v_PRODUCTASSEMBLE_vendor,
            // anything else v_report_PRODUCTASSEMBLE.
            if (LoginHelper.SystemFlag == "1")
            {
                ds = dataHandle.GetDataObject(ref intRecordCount, "v_PRODUCTASSEMBLE_vendor",
                    intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            else
            {
                ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_PRODUCTASSEMBLE",
                    intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }

            return ds;
        }
        #endregion

        #region 销售退货明细
        /// <summary>
        /// 销售退货明细
        /// </summary>
        public DataSet GetSaleReturnDetailListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // A single view with no SystemFlag switch; the filter, sort, aggregate and group-by
            // strings pass straight through.
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_salereturndetail",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }
        #endregion

        #region 销售出库查询
        /// <summary>
        /// 销售出库查询
        /// </summary>
        public DataSet GetSaleSettleInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // Grid route for the sales-settle data; GetUpSaleSettleInFo below reaches a stored
            // procedure with explicit dates instead.
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_salesettle",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 销售出库查询报表
        /// </summary>
        public DataSet GetUpSaleSettleInFo(ref int PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string RentID, string ChainId, string SortField, string strWhere)
        {
            // Eleven slots with 3 to 10 set: page index, page size, filter, sort field, RentID,
            // ChainId and the two dates, in that order; slots 0 to 2 stay null. The tenant values
            // here come from the arguments, not from LoginHelper.
            object[] obj = new object[11];

            obj[3] = PageIndex;

            obj[4] = Pagesize;

            obj[5] = strWhere;

            obj[6] = SortField;

            obj[7] = RentID;

            obj[8] = ChainId;

            obj[9] = vdates1;

            obj[10] = vdates2;

            DataSet ds = oracleDataAccess.ExecuteDataSet("Up_Salesettle_Report", "销售出库查询报表", obj);

            // Unlike the monthly reports, the total goes through XFrame.Util._c.ToInt rather than
            // Convert.ToInt32, but the cell is still taken from the second table's first row,
            // which must exist.
            PageCount = XFrame.Util._c.ToInt(ds.Tables[1].Rows[0][0].ToString());

            return ds;
        }

        /// <summary>
        /// 销售出库查询导出为Excel
        /// </summary>
        public DataTable OutSaleSettleExcel(string tableName, string strWhereCondition)
        {
            // Three slots: the table name in 0, the filter in 1 and slot 2 null. Only the first
            // returned table is kept, and each Out...Excel method below repeats this pattern.
            object[] obj = new object[3];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "销售出库查询导出为Excel报表", obj).Tables[0];
        }

        /// <summary>
        /// 销售出库查询表导出为Excel
        /// </summary>
        public DataTable OutSaleDetailListExcel(string tableName, string strWhereCondition)
        {
            // Identical to OutSaleSettleExcel apart from the description text; the caller's
            // tableName decides which data is exported.
            object[] obj = new object[3];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "销售出库查询表导出为Excel报表", obj).Tables[0];
        }
        #endregion

        #region 业务员业绩统计
        /// <summary>
        /// 业务员业绩统计
        /// </summary>
        public DataSet GetUserCommissionListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // Paged read of v_report_userCommission; GetUserCommissionListInFoLink below fetches
            // grouped data through a stored procedure instead.
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_userCommission",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 获取业务员分组信息
        /// </summary>
        public DataSet GetUserCommissionListInFoLink(ref string strPageCount, int pageIndex, int PageSize,
            string tableName, string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            // Twelve slots with 0 to 7 set in the order table name, filter, sort expression, sort
            // direction, page index, page size, aggregate and group-by; 8 to 11 stay null. The
            // guider link method below builds the identical array for the same procedure.
            object[] obj = new object[12];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            obj[2] = strSortExpression;

            obj[3] = strSortDirection;

            obj[4] = pageIndex;

            obj[5] = PageSize;

            obj[6] = strAggregate;

            obj[7] = strGroupBy;

            DataSet ds = oracleDataAccess.ExecuteDataSet("pro_query_report_link", "获取业务员分组信息", obj);

            // The count is returned as the raw string of table 1's first cell with no numeric
            // conversion, so a DBNull cell yields an empty string rather than an exception.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }

        /// <summary>
        /// 业务员业绩统计导出为Excel
        /// </summary>
        public DataTable OutUserCommissionListExcel(string tableName, string strWhereCondition)
        {
            object[] obj = new object[3];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "业务员业绩统计导出为Excel报表", obj).Tables[0];
        }
        #endregion

        #region 制单人业绩统计
        /// <summary>
        /// 制单人业绩统计
        /// </summary>
        public DataSet GetCreaterCommissionListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_creatercommission",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }
        #endregion

        #region 部门业绩统计
        /// <summary>
        /// 部门业绩统计
        /// </summary>
        public DataSet GetDepartmentListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // Reads v_report_departmentcommission with the same nine arguments as the salesman and
            // creator statistics.
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_departmentcommission",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }
        #endregion

        #region 导购员业绩统计
        /// <summary>
        /// 导购员业绩统计
        /// </summary>
        public DataSet GetGuiderCommissionListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            // The local counter, starting at 0, is what gets passed by ref, so the caller's
            // incoming intRecordCount never reaches GetDataObject; the result is copied out after
            // the call.
            int recordCount = 0;

            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            ds = dataHandle.GetDataObject(ref recordCount, "v_report_GUIDERCommission",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            intRecordCount = recordCount;

            return ds;
        }

        /// <summary>
        /// 获取导购员分组业绩统计
        /// </summary>
        public DataSet GetGuiderCommissionListInFoLink(ref string strPageCount, int pageIndex, int PageSize,
            string tableName, string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            // Same array as GetUserCommissionListInFoLink; only the description text differs, so
            // the caller's tableName is what separates guider from salesman grouping.
            object[] obj = new object[12];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            obj[2] = strSortExpression;

            obj[3] = strSortDirection;

            obj[4] = pageIndex;

            obj[5] = PageSize;

            obj[6] = strAggregate;

            obj[7] = strGroupBy;

            DataSet ds = oracleDataAccess.ExecuteDataSet("pro_query_report_link", "获取导购员分组业绩统计", obj);

            // Returned unconverted, as in the salesman link method.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }

        /// <summary>
        /// 导购员业绩统计导出为Excel
        /// </summary>
        public DataTable OutGuiderCommissionListExcel(string tableName, string strWhereCondition)
        {
            object[] obj = new object[3];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", obj).Tables[0];
        }
        #endregion

        #region 新增配件客户统计
        /// <summary>
        /// 新增配件客户统计
        /// </summary>
        public DataSet GetNewCustomerListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_NewCustomer",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 新增配件客户统计导出为Excel
        /// </summary>
        public DataTable OutNewCustomerListExcel(string tableName, string strWhereCondition)
        {
            object[] obj = new object[3];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "新增配件客户统计报表导出为Excel报表", obj).Tables[0];
        }
        #endregion

        #region 配件滞销查询
        /// <summary>
        /// 配件滞销查询
        /// </summary>
        public DataSet GetUnSalableListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // View-based counterpart of GetUnSalableListInFos below, which calls
            // up_report_unsalable with explicit paging and grouping.
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_unsalable",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 配件滞销查询报表
        /// </summary>
        public DataSet GetUnSalableListInFos(ref int PageCount, string StrWhere, int curpage, int PageSize,
            string Groupbystr, string StrOrder)
        {
            // Eight slots with 1 to 5 set (filter, page, page size, group-by text, order text); 0,
            // 6 and 7 stay null. No RentID or ChainId is placed in the array, so StrWhere is the
            // only filter this method passes.
            object[] obj = new object[8];

            obj[1] = StrWhere;

            obj[2] = curpage;

            obj[3] = PageSize;

            obj[4] = Groupbystr;

            obj[5] = StrOrder;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_report_unsalable", "配件滞销查询报表", obj);

            // Converted with XFrame.Util._c.ToInt from the string form of table 1's first cell.
            PageCount = XFrame.Util._c.ToInt(ds.Tables[1].Rows[0][0].ToString());

            return ds;
        }

        /// <summary>
        /// 配件滞销查询导出为Excel
        /// </summary>
        public DataTable OutUnSalableListExcel(string tableName, string strWhereCondition)
        {
            object[] obj = new object[3];

            obj[0] = tableName;

            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "配件滞销查询报表导出为Excel报表", obj).Tables[0];
        }
        #endregion

        #region 客户销售排行榜
        /// <summary>
        /// 查询客户销售排行榜信息
        /// </summary>
        public DataSet GetCustRankInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string vTypeid, string vAreaid, string vCustomerid, string vOrderBy,
            int vRouteID, string vUserName)
        {
            // Fifteen slots with 1 to 12 set, leaving 0, 13 and 14 null. In order: the two dates,
            // type, area and customer ids, page index, page size, order-by, LoginHelper's RentID
            // and ChainId, the route id as an int, then the user name. The overload below fills
            // the same slots but takes RentID and ChainId from its arguments.
            object[] obj = new object[15];

            obj[1] = vdates1;

            obj[2] = vdates2;

            obj[3] = vTypeid;

            obj[4] = vAreaid;

            obj[5] = vCustomerid;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            obj[8] = vOrderBy;

            obj[9] = LoginHelper.RentID;

            obj[10] = LoginHelper.ChainId;

            obj[11] = vRouteID;

            obj[12] = vUserName;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_customerRank", "查询客户销售排行榜信息", obj);

            // The page count stays a string, taken as-is from row 0, column 0 of table 1.
            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }

        /// <summary>
        /// 查询客户销售排行榜信息(指定租户与连锁)
        /// </summary>
        public DataSet GetCustRankInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string vTypeid, string vAreaid, string vCustomerid, string vOrderBy,
            string RentID, string ChainId, int vRouteID, string vUserName)
        {
            object[] obj = new object[15];

            obj[1] = vdates1;

            obj[2] = vdates2;

            obj[3] = vTypeid;

            obj[4] = vAreaid;

            obj[5] = vCustomerid;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            obj[8] = vOrderBy;

            // The only difference from the overload above: slots 9 and 10 take the caller's RentID
            // and ChainId.
            obj[9] = RentID;

            obj[10] = ChainId;

            obj[11] = vRouteID;

            obj[12] = vUserName;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_customerRank", "查询客户销售排行榜信息", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }

        /// <summary>
        /// 查询未交易客户信息
        /// </summary>
        public DataSet GetUnCustRankInFo(ref string PageCount, int PageIndex, int Pagesize, int intDays, string vOrderBy)
        {
            // Nine slots: days in 1, page index 2, page size 3, order-by 4, and LoginHelper's
            // RentID and ChainId in 5 and 6; 0, 7 and 8 stay null.
            object[] obj = new object[9];

            obj[1] = intDays;

            obj[2] = PageIndex;

            obj[3] = Pagesize;

            obj[4] = vOrderBy;

            obj[5] = LoginHelper.RentID;

            obj[6] = LoginHelper.ChainId;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_CustomerUnRank", "查询未交易客户信息", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }
        #endregion

        #region 客户流失率分析
        /// <summary>
        /// 查询客户流失率分析表信息
        /// </summary>
        public DataTable GetCustLossInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string vCnt, string vDays)
        {
            // Ten slots with 2 to 9 set: the two dates, vCnt and vDays as strings, page index,
            // page size, then the tenant values from LoginHelper; 0 and 1 stay null.
            object[] obj = new object[10];

            obj[2] = vdates1;

            obj[3] = vdates2;

            obj[4] = vCnt;

            obj[5] = vDays;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            obj[8] = LoginHelper.RentID;

            obj[9] = LoginHelper.ChainId;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_custLoss", "查询客户流失率分析表信息", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            // Only the first table is returned even though the count is read from the second, so
            // the caller gets the rows and the count separately, the count through PageCount.
            return ds.Tables[0];
        }

        /// <summary>
        /// 查询客户流失率分析表信息(指定租户与连锁)
        /// </summary>
        public DataTable GetCustLossInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string vCnt, string vDays, string RentID, string ChainId)
        {
            object[] obj = new object[10];

            obj[2] = vdates1;

            obj[3] = vdates2;

            obj[4] = vCnt;

            obj[5] = vDays;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            // Same as the other overload except that slots 8 and 9 take the caller's RentID and
            // ChainId.
            obj[8] = RentID;

            obj[9] = ChainId;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_custLoss", "查询客户流失率分析表信息", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds.Tables[0];
        }
        #endregion

        #region 客户排行联查
        /// <summary>
        /// 客户排行联查
        /// </summary>
        public DataSet GetCusRankLink(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_cusranklink",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 采购汇总联查
        /// </summary>
        public DataTable GetPurSumLink(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle dataHandle = new DataHandleHelper();

            DataTable dt = new DataTable();

            // Uses the other GetDataObject overload, with arguments in this order: view name
            // first, then the ref counter, page index, filter, sort field and direction, a
            // description and the literal 20. This method has no page-size parameter of its own.
            dt = dataHandle.GetDataObject("v_report_pursumlink", ref recordCount, PageIndex, strWhereCondition,
                SortField, SortDirectory, "查询配件滞销查询报表信息", 20);

            // PageCount receives the count written into recordCount as text; it stays "0" if the
            // call writes nothing.
            PageCount = recordCount.ToString();

            return dt;
        }

        /// <summary>
        /// [客户销售排行榜]:获取品种数信息
        /// </summary>
        public DataSet GetProductKinds(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string vCustomerid)
        {
            // Ten slots with 1 to 7 set; 0, 8 and 9 stay null. Here LoginHelper's RentID and
            // ChainId go through XFrame.Util._c.ToInt, so the array carries its results rather
            // than the raw strings that most methods above pass.
            object[] obj = new object[10];

            obj[1] = vdates1;

            obj[2] = vdates2;

            obj[3] = vCustomerid;

            obj[4] = PageIndex;

            obj[5] = Pagesize;

            obj[6] = XFrame.Util._c.ToInt(LoginHelper.RentID);

            obj[7] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_report_cusranklinkprokind", "[客户销售排行榜]:获取品种数信息", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }
        #endregion

        #region 销售退回原因分析
        /// <summary>
        /// 销售退回原因分析
        /// </summary>
        public DataSet GetSaleReturnReason(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string vReasonID, string strwhere)
        {
            // Slots 2 to 9 are set, and the array order differs from the parameter order: strwhere
            // goes to 4 and vReasonID to 5, followed by page index, page size and the two
            // converted tenant values.
            object[] obj = new object[10];

            obj[2] = vdates1;

            obj[3] = vdates2;

            obj[4] = strwhere;

            obj[5] = vReasonID;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            obj[8] = XFrame.Util._c.ToInt(LoginHelper.RentID);

            obj[9] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_SalreturnReason", "销售退回原因分析", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }
        #endregion

        #region 销售任务分析
        /// <summary>
        /// 销售任务分析表
        /// </summary>
        public DataTable GetSaleTask(string vdates1, string vdates2, string vGroupType, string vID)
        {
            // Seven slots with 1 to 6 set: the dates, vGroupType, vID and the converted tenant
            // values; slot 0 stays null. There is no paging, so no count is read and only table 0
            // is returned.
            object[] obj = new object[7];

            obj[1] = vdates1;

            obj[2] = vdates2;

            obj[3] = vGroupType;

            obj[4] = vID;

            obj[5] = XFrame.Util._c.ToInt(LoginHelper.RentID);

            obj[6] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_report_SaleTask", "销售任务分析表", obj);

            return ds.Tables[0];
        }
        #endregion

        #region 销售线路统计
        /// <summary>
        /// 销售线路统计报表
        /// </summary>
        public DataSet GetSaleRouteSum(ref string PageCount, int PageIndex, int Pagesize, string vdates1,
            string vdates2, string reasonid)
        {
            // Nine slots with 2 to 8 set: the dates, reasonid, page index, page size and the
            // converted tenant values; 0 and 1 stay null.
            object[] obj = new object[9];

            obj[2] = vdates1;

            obj[3] = vdates2;

            obj[4] = reasonid;

            obj[5] = PageIndex;

            obj[6] = Pagesize;

            obj[7] = XFrame.Util._c.ToInt(LoginHelper.RentID);

            obj[8] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_RouteSum", "销售线路统计报表", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }
        #endregion

        #region 采购产品质量分析
        /// <summary>
        /// 采购产品质量分析
        /// </summary>
        public DataTable GetPurProdQuality(string vdates1, string vdates2, string vwhere, string vGroupType)
        {
            // Same seven-slot shape as GetSaleTask, with vwhere in 3 and vGroupType in 4; only
            // table 0 is returned and no count is read.
            object[] obj = new object[7];

            obj[1] = vdates1;

            obj[2] = vdates2;

            obj[3] = vwhere;

            obj[4] = vGroupType;

            obj[5] = XFrame.Util._c.ToInt(LoginHelper.RentID);

            obj[6] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_report_purprodquality", "采购产品质量分析", obj);

            return ds.Tables[0];
        }
        #endregion

        #region 商品销售/采购明细
        /// <summary>
        /// 查询商品销售明细表
        /// </summary>
        public DataSet GetProductSaleDetailListInFo(ref string PageCount, int PageIndex, int Pagesize,
            string vdates1, string vdates2, string vendorid, string strWhid, string strProName,
            int vgroupby, string RentID, string ChainId)
        {
            // Thirteen slots with 2 to 11 set; 0, 1 and 12 stay null. The warehouse and
            // product-name arguments go last, into 10 and 11, even though they come before
            // vgroupby in the signature, and vgroupby sits in 5. The tenant values come from the
            // arguments.
            object[] obj = new object[13];

            obj[2] = vdates1;

            obj[3] = vdates2;

            obj[4] = vendorid;

            obj[5] = vgroupby;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            obj[8] = RentID;

            obj[9] = ChainId;

            obj[10] = strWhid;

            obj[11] = strProName;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_prosaledetail", "查询商品销售明细表", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }

        /// <summary>
        /// 查询商品采购明细表
        /// </summary>
        public DataSet GetProductPurDetailListInFo(ref string PageCount, int PageIndex, int Pagesize,
            string vdates1, string vdates2, string vendorid, string strWhid, string strProName,
            int vgroupby, string RentID, string ChainId)
        {
            // Same layout as the product sales detail method, for up_Report_proPurchasedetail.
            object[] obj = new object[13];

            obj[2] = vdates1;

            obj[3] = vdates2;

            obj[4] = vendorid;

            obj[5] = vgroupby;

            obj[6] = PageIndex;

            obj[7] = Pagesize;

            obj[8] = RentID;

            obj[9] = ChainId;

            obj[10] = strWhid;

            obj[11] = strProName;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_proPurchasedetail", "查询商品采购明细表", obj);

            PageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }
        #endregion

        #region 销售清货分析
        /// <summary>
        /// 查询销售清货分析表信息
        /// </summary>
        public DataTable GetSaleClearanceDetailInFo(ref string pageCount, int pageIndex, int pagesize, string where)
        {
            // Five slots: the where text in 2, page index in 3 and page size in 4; 0 and 1 stay
            // null, and no tenant values are added.
            object[] obj = new object[5];

            obj[2] = where;

            obj[3] = pageIndex;

            obj[4] = pagesize;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_saleClearance", "查询销售清货分析表信息", obj);

            pageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds.Tables[0];
        }
        #endregion
    }
}
