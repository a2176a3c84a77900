/*
 * Adds out-parameter forms of the handle's two paging queries, a DataTable one and a DataSet one,
 * each passing every argument unchanged to the matching ref form.
 */
using System.Data;
using XFrame.DAO.DB;

namespace Zenberex.VCS_SAAS
{
    /// <summary>
    /// 以 out 取记录总数的写法，与 IPageDataHandle 中 ref 的写法相同
    /// </summary>
    public static class PageDataHandleExtensions
    {
        public static DataTable GetDataObject(this IPageDataHandle handle, string tableName, out int recordCount, int pageIndex, string where = "", string sortField = "", string sortDirection = "", string log = "", int pageSize = 14)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so the
            // count starts at 0 and ends as whatever the ref call leaves in it.
            recordCount = 0;
            return handle.GetDataObject(tableName, ref recordCount, pageIndex, where, sortField, sortDirection, log, pageSize);
        }

        public static DataSet GetDataObject(this IPageDataHandle handle, out int recordCount, string tableName, int pageIndex, int pageSize, string where, string sortField, string sortDirection = "", string aggregate = "", string groupBy = "")
        {
            recordCount = 0;
            return handle.GetDataObject(ref recordCount, tableName, pageIndex, pageSize, where, sortField, sortDirection, aggregate, groupBy);
        }
    }
}
