/*
 * Runs the stock-age summary and detail stored procedures for the signed-in rent and chain. Each
 * method packs its filters into a positional object array and calls the shared Oracle instance. It
 * then reads the total record count from the first cell of the second result table and returns the
 * whole DataSet.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 库龄汇总表的数据操作层
    /// </summary>
    public class BLLReportStkAge
    {

        /// <summary>
        /// 根据数据访问层实例化的操作数据库的实例
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();




        /// <summary>
        /// 得到汇总表的数据集
        /// </summary>
        /// <param name="intRecordCount">总共记录数</param>
        /// <param name="strVendorID">供应商ID</param>
        /// <param name="pageIndex">当前索引页</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>返回汇总表的数据集</returns>
        public DataSet GetReportStkAgeInFo(ref int intRecordCount, string strVendorID, int pageIndex, int pageSize, int Daynum,string strorderby,string strGroupBy,string strWhere)
        {
            // Slots 0 to 2 stay null and the values start at slot 3. Rent and chain IDs come from
            // LoginHelper, not from parameters, so the caller cannot pick them.
            object[] temp = new object[12];
            temp[3] = LoginHelper.RentID;
            temp[4] = LoginHelper.ChainId;
            temp[5] = strVendorID;
            temp[6] = pageIndex;
            temp[7] = pageSize;
            temp[8] = Daynum;
            temp[9] = strorderby;
            temp[10] = strGroupBy;
            temp[11] = strWhere;
            DataSet table = null;
            table = oracleDataAccess.ExecuteDataSet("up_Report_StkAge", "库龄汇总表", temp);
            // The second result table must have at least one row whose first cell converts to an
            // int; otherwise this line throws. That value becomes intRecordCount.
            intRecordCount = Convert.ToInt32(table.Tables[1].Rows[0][0].ToString());
            return table;
        }

        /// <summary>
        /// 得到明细表的数据集
        /// </summary>
        public DataSet GetReportStkAgeDetailInFo(ref int intRecordCount, string strVendorID, int pageIndex, int pageSize, int Daynum, string strorderby, string strGroupBy, string strWhere, string WhID)
        {
            object[] temp = new object[13];
            temp[3] = LoginHelper.RentID;
            temp[4] = LoginHelper.ChainId;
            temp[5] = strVendorID;
            // This is the same layout as the summary call, except WhID is placed at slot 6. That
            // pushes the paging, day and filter values one slot later, so the array grows to 13.
            temp[6] = WhID;
            temp[7] = pageIndex;
            temp[8] = pageSize;
            temp[9] = Daynum;
            temp[10] = strorderby;
            temp[11] = strGroupBy;
            temp[12] = strWhere;
            DataSet table = null;
            table = oracleDataAccess.ExecuteDataSet("up_Report_StkAgeDetail", "库龄明细表", temp);
            intRecordCount = Convert.ToInt32(table.Tables[1].Rows[0][0].ToString());
            return table;
        }

    }
}
