/*
 * Report queries for usage and error statistics. Three methods call stored procedures through the
 * shared oracleDataAccess field and return the first result table. Three others page through a
 * view, an inline subquery over Oracle's V$SQLAREA, or a caller-supplied source via
 * DataHandleHelper, and report the total record count as text through PageCount. Rent and chain
 * IDs come from the caller in some methods and from LoginHelper in others, so each method's
 * scoping has to be read on its own.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using XFrame;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class ReportSystemLog
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取租户使用频率报表
        /// </summary>
        public DataTable GetSystemLogInFo(string BeginDate, string EndDate, string RentID, string FlagID)
        {
            object[] oParams = new object[5];
            oParams[1] = BeginDate;
            oParams[2] = EndDate;
            // RentID and FlagID arrive as strings and pass through _c.ToInt; the two dates are
            // sent as the strings received.
            oParams[3] = _c.ToInt( RentID );
            oParams[4] = _c.ToInt( FlagID );
      
            return oracleDataAccess.ExecuteDataSet("up_report_systemLog", "获取租户使用频率报表", oParams).Tables[0];
        }

        /// <summary>
        /// 获取系统报错频率
        /// </summary>
        public DataTable GetErrorFrequencyInFo(string BeginDate, string EndDate,string RentID)
        {
            object[] oParams = new object[5];
            // Rent comes from the caller but chain comes from LoginHelper. The IDs come before the
            // dates here, the reverse of GetSystemLogInFo's order.
            oParams[1] = _c.ToInt( RentID );
            oParams[2] = _c.ToInt( LoginHelper.ChainId);
            oParams[3] = BeginDate;
            oParams[4] = EndDate;
            return oracleDataAccess.ExecuteDataSet("up_ErrorFrequency_GetInFo", "系统报错频率", oParams).Tables[0];
        }

        /// <summary>
        /// 获取系统报错频率最高的前10个bug
        /// </summary>
        public DataTable GetErrorFrequencyTop10InFo(int FlagID,  string BeginDate, string EndDate)
        {
            object[] oParams = new object[6];
            // Rent and chain both come from LoginHelper, so the caller chooses only the flag and
            // the date range.
            oParams[1] = _c.ToInt( LoginHelper.RentID );
            oParams[2] = _c.ToInt( LoginHelper.ChainId);
            oParams[3] = FlagID;
            oParams[4] = BeginDate;
            oParams[5] = EndDate;
            return oracleDataAccess.ExecuteDataSet("up_ErrorFrequencyTop10_GetInFo", "系统报错频率最高的前10个bug", oParams).Tables[0];
        }

   
        /// <summary>
        /// 统计数据库使用频率最高的前10条
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetDataBaseCountTop10InFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Builds an inline subquery that serves as the paged data source. Hit_radio is
            // (BUFFER_GETS-DISK_READS)/BUFFER_GETS and Reads_per_run is DISK_READS/EXECUTIONS,
            // both rounded to two places. Requiring EXECUTIONS>0 and BUFFER_GETS>0 keeps both
            // divisors non-zero. Only rows with a ratio under 0.8 remain: 1000 buffer gets and 300
            // disk reads give 0.7 and stay, and with 50 executions give 6 reads per run.
            string StrTable = @"(";
            StrTable += @"SELECT EXECUTIONS,DISK_READS,BUFFER_GETS,ROUND((BUFFER_GETS-DISK_READS)/BUFFER_GETS,2) Hit_radio, ";
            StrTable += @"ROUND((DISK_READS/EXECUTIONS),2) Reads_per_run,SQL_TEXT FROM V$SQLAREA ";
            StrTable += @"WHERE　EXECUTIONS>0 AND BUFFER_GETS>0 AND (BUFFER_GETS-DISK_READS)/BUFFER_GETS<0.8 ";
            StrTable += @" ORDER BY EXECUTIONS desc)";
            // The page size is fixed at 100 here rather than taken from the caller.
            dt = pageDataHandle.GetDataObject(StrTable, ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, " 统计数据库使用频率最高的前10条", 100);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 统计各个连锁的字典个数
        /// </summary>
        public DataTable GetCountDictionaryInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = pageDataHandle.GetDataObject("v_GetCountDictionaryinfo", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "统计各个连锁的字典表个数", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 按传入的数据源统计当日报错信息
        /// </summary>
        public DataTable GetErrorToDayCountInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize,string StrTable)
        {

            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // StrTable is used as the data source exactly as passed, so the caller decides which
            // table, view or subquery is paged.
            dt = pageDataHandle.GetDataObject( StrTable, ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "统计各个连锁的字典表个数", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }
    }
}
