/*
 * Returns one page of purchase order history from the v_getpurorderHisinfo view through the shared
 * paging helper, filtered and sorted by the caller's strings, and passes the total record count
 * back as text through pageCount.
 */
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;


namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    public class BLLPur_OrderHis
    {
        public DataTable GetOrdersHisInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle page = (new DataHandleHelper());
            DataTable dataSource = page.GetDataObject("v_getpurorderHisinfo", ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "");
            pageCount = intRecordCount.ToString();
            return dataSource;
        }
    }
}
