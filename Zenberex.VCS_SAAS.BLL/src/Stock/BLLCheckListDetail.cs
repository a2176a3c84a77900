/*
 * Returns one page of rows from the v_getCheckFoyAdd view and hands the total record count back as
 * text through pageCount.
 */
using System.Data;
using System.Data.OracleClient;
using System.Web;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLCheckListDetail
    {
        /// <summary>
        /// The filter and sort strings go to DataHandleHelper as given, and no page size is passed.
        /// </summary>
        public DataTable GetCheckListDetailInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle myPageDataHandle = new DataHandleHelper();
            DataTable dataTable = myPageDataHandle.GetDataObject("v_getCheckFoyAdd", ref recordCount, pageIndex,
                  strWhereCondition, sortField, sortDirectory, "查询用户信息");
            pageCount = recordCount.ToString();
            return dataTable;
        }
    }
}
