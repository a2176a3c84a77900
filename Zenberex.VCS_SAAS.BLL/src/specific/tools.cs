/*
 * Generic helpers that page through any table or view by name and list a table's columns, both
 * built on DataHandleHelper. getColInfo wraps an Oracle data-dictionary query as a subquery and
 * reads it as one very large page.
 */
using System;
using System.Linq;
using System.Data;
using Zenberex.VCS_SAAS.Common;//引用
using Zenberex.VCS_SAAS.Interface.Common;//引用

namespace Zenberex.VCS_SAAS.BLL.specific
{
    //通用动态方法
    public class tools
    {
        #region 根据表名动态获取数据
        /// <summary>
        /// 根据表名动态获取数据
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns>数据集</returns>
        public DataSet getDataByTable(string TableName, ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            //根据表名动态读取表数据
            IPageDataHandle page = new DataHandleHelper();
            DataSet ds = new DataSet();
            // TableName is passed to GetDataObject unchanged, and the record count comes back
            // through the ref argument.
            ds = page.GetDataObject(ref intRecordCount, TableName, intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

        #region 根据表名动态获取列信息
        /// <summary>
        /// 根据表名动态获取列信息
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns>数据集</returns>
        public DataTable getColInfo(string TableName)
        {
            //根据表名动态读取列信息
            IPageDataHandle page = new DataHandleHelper();
            DataSet ds = new DataSet();
            // Joins user_tab_columns to user_col_comments for the current schema. The name match
            // ignores case, single quotes in TableName are doubled, and colname falls back to the
            // column name when there is no comment. The outer parentheses let the query stand
            // where a table name is expected.
            string sql = "(select tc.*,cc.comments,nvl(cc.comments,tc.COLUMN_NAME) as colname from user_tab_columns tc left join user_col_comments cc on tc.TABLE_NAME=cc.table_name and tc.COLUMN_NAME=cc.column_name where upper(tc.TABLE_NAME)=upper('" + (TableName ?? "").Replace("'", "''") + "'))";
            int intRecordCount=0;
            // Page 1 with a page size of 99999999, so all columns come back in one page; only the
            // first table is returned.
            ds = page.GetDataObject(ref intRecordCount, sql, 1, 99999999,"", "", "","","");
            return ds.Tables[0];
        }
        #endregion

    }
}
