/*
 * Serves paged lists: every GetDataObject overload funnels into Query, which counts the filtered
 * rows and then fetches only the requested page. Queries go through an OracleDataAccess bound to
 * the default database, a tenant's database or a named database. The count comes back through the
 * ref parameter and is also kept in totalPage, so read totalPage only after a query on the same
 * instance.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 分页查询：对表、视图或带括号的子查询按 where（以 " and ..." 开头）与排序取第 pageIndex 页（从 1 开始），
    /// 用 Oracle 的 ROWNUM 取页，记录总数用 count(*) 取得。
    /// </summary>
    public class DataHandleHelper : Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle
    {
        private readonly OracleDataAccess _oda;

        public DataHandleHelper()
        {
            _oda = OracleDataAccess.CreateDataAccess();
        }

        /// <summary>租户的库</summary>
        public DataHandleHelper(string rentId, int n)
        {
            // A rentId that does not parse leaves id at 0, so the lookup tries connection string
            // "rent0" and falls back to the default database when that is absent.
            int id;
            int.TryParse(rentId, out id);
            _oda = OracleDataAccess.CreateDataAccess(id, n);
        }

        /// <summary>按名称取连接字符串（如 "DB4"）</summary>
        public DataHandleHelper(string dbKey)
        {
            _oda = OracleDataAccess.CreateDataAccess(dbKey);
        }

        /// <summary>最近一次查询的记录总数（唯一的调用处把它当作其它方法带回的记录总数来用）</summary>
        public int totalPage { get; private set; }

        public DataTable GetDataObject(string tableName, ref int recordCount, int pageIndex, string where = "", string sortField = "", string sortDirection = "", string log = "", int pageSize = 14)
        {
            return Query(ref recordCount, tableName, pageIndex, pageSize, where, sortField, sortDirection, "", "", log).Tables[0];
        }

        public DataTable GetDataObject(string tableName, ref int recordCount, int pageIndex, string where, string sortField, string sortDirection, string userId, string log, int pageSize = 14)
        {
            // userId and chainId only annotate the trace log; they do not filter rows.
            return GetDataObject(tableName, ref recordCount, pageIndex, where, sortField, sortDirection, log + "（用户ID：" + userId + "）", pageSize);
        }

        public DataTable GetDataObject(string tableName, ref int recordCount, int pageIndex, string where, string sortField, string sortDirection, string userId, string log, string chainId)
        {
            return GetDataObject(tableName, ref recordCount, pageIndex, where, sortField, sortDirection, log + "（用户ID：" + userId + "，门店ID：" + chainId + "）");
        }

        /// <summary>
        /// Unlike the other overloads, this one returns the whole DataSet, so callers can read the
        /// count table and the aggregate row, and it writes no log.
        /// </summary>
        public DataSet GetDataObject(ref int recordCount, string tableName, int pageIndex, int pageSize, string where, string sortField, string sortDirection = "", string aggregate = "", string groupBy = "")
        {
            return Query(ref recordCount, tableName, pageIndex, pageSize, where, sortField, sortDirection, aggregate, groupBy, null);
        }

        public DataTable GetDataObject(string tableName, int pageIndex, string where, string sortField, string sortDirection, string log)
        {
            int recordCount = 0;
            return GetDataObject(tableName, ref recordCount, pageIndex, where, sortField, sortDirection, log);
        }

        // Tables[0] 为当页数据，Tables[1] 为记录总数（一行一列）；groupBy 不为空时按它分组取它的列；aggregate 不为空时 Tables[2] 为全部记录的汇总行
        private DataSet Query(ref int recordCount, string tableName, int pageIndex, int pageSize, string where, string sortField, string sortDirection, string aggregate, string groupBy, string log)
        {
            string from = " from " + tableName + " where 1=1" + where;
            // With groupBy set, each group counts as one row, so recordCount and paging refer to
            // groups; e.g. groupBy "brandid" over 100 rows in 7 brands gives recordCount 7.
            string rows = string.IsNullOrEmpty(groupBy) ? "select *" + from : "select " + groupBy + from + " group by " + groupBy;
            string order = string.IsNullOrEmpty(sortField) ? "" : " order by " + sortField + " " + sortDirection;
            recordCount = Convert.ToInt32(_oda.ExecuteScalar("select count(*) from (" + rows + ")"));
            totalPage = recordCount;
            // A pageIndex below 1 is treated as page 1; e.g. pageIndex 3 with pageSize 14 gives
            // first 28, so rows 29 to 42 are returned. The long cast keeps large page numbers from
            // overflowing int.
            long first = (long)(Math.Max(pageIndex, 1) - 1) * pageSize;
            // ROWNUM is assigned after the inner ORDER BY, so the outer filter keeps the right
            // slice of the sorted rows; without the nesting, rows would be numbered before
            // sorting.
            DataSet ds = _oda.ExecuteDataSet("select * from (select t_.*, rownum rn_ from (" + rows + order + ") t_ where rownum <= :lastRow) where rn_ > :firstRow", log,
                new[] { new OracleParameter("lastRow", first + pageSize), new OracleParameter("firstRow", first) });
            // The count becomes a second table named Table1, so callers of the DataSet overload
            // read it as Tables[1].Rows[0][0].
            ds.Tables.Add("Table1").Columns.Add("RECORDCOUNT", typeof(int));
            ds.Tables[1].Rows.Add(recordCount);
            if (!string.IsNullOrEmpty(aggregate))
            {
                // The aggregate covers every filtered row, not just the page; a DataTable can
                // belong to only one DataSet, so the result is copied before being added.
                DataTable totals = _oda.ExecuteDataSet("select " + aggregate + from).Tables[0].Copy();
                totals.TableName = "Table2";
                ds.Tables.Add(totals);
            }
            return ds;
        }
    }
}
