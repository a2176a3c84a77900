/*
 * Contract for paged queries. The overloads differ in the extra context they pass, such as a user
 * id, a chain id or a page size, and in whether the record count comes back through the ref
 * argument or through totalPage.
 */
using System.Data;

namespace XFrame.DAO.DB
{
    /// <summary>
    /// 分页查询：对一个表、视图或带括号的子查询 "(select ...)" 按条件、排序取一页数据。
    /// where 条件以 " and ..." 开头；页码从 1 开始；记录总数经 recordCount 带回。
    /// </summary>
    public interface IPageDataHandle
    {
        /// <summary>最近一次查询的记录总数</summary>
        int totalPage { get; }

        /// <summary>
        /// The log text travels with the query; the settlement method list uses this form with the
        /// default page size of 14.
        /// </summary>
        DataTable GetDataObject(string tableName, ref int recordCount, int pageIndex, string where = "", string sortField = "", string sortDirection = "", string log = "", int pageSize = 14);

        DataTable GetDataObject(string tableName, ref int recordCount, int pageIndex, string where, string sortField, string sortDirection, string userId, string log, int pageSize = 14);

        /// <summary>
        /// This form takes a chain id in place of a page size, so the caller cannot choose the page
        /// size.
        /// </summary>
        DataTable GetDataObject(string tableName, ref int recordCount, int pageIndex, string where, string sortField, string sortDirection, string userId, string log, string chainId);

        /// <summary>Tables[0] 为当页数据；Tables[1] 为记录总数（一行一列）；aggregate（如 "sum(qty) as qty"）不为空时 Tables[2] 为全部记录的汇总行；groupBy 不为空时按它分组</summary>
        DataSet GetDataObject(ref int recordCount, string tableName, int pageIndex, int pageSize, string where, string sortField, string sortDirection = "", string aggregate = "", string groupBy = "");

        /// <summary>不带回记录总数（见 totalPage）</summary>
        DataTable GetDataObject(string tableName, int pageIndex, string where, string sortField, string sortDirection, string log);
    }
}
