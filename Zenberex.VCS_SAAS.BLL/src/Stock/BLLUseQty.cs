/*
 * Reads one page of stock occupancy data, covering not-yet-received and in-transit quantities,
 * from the view V_useqty through DataHandleHelper. It returns the rows and the total count.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// 库存信息业务处理类
    /// </summary>
    public class BLLUseQty
    {
        //调用ORACLE数据处理类
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        /// <summary>
        /// 根据条件获取库存占用(未入数、在途数)相关信息
        /// </summary>
        /// <param name="pageCount">返回总条数</param>
        /// <param name="pageIndex">查询页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">正序还是倒序</param>
        /// <param name="pagesize">每一页显示的条数</param>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField,
                                       string sortDirectory, int pagesize)
        {
            // The sort field, direction and page size come from the caller. The total row count
            // arrives in reCount and is returned as a string through pageCount.
            int reCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = pageDataHandle.GetDataObject("V_useqty", ref reCount, pageIndex, strWhereCondition,
                                                          sortField, sortDirectory, "查询库存占用数、未入数、在途数信息", pagesize);
            pageCount = reCount.ToString();
            return dt;

        }

    }
}
