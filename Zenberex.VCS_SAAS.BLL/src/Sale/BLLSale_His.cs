/*
 * Reads sales history for the current login through paged views and one stored procedure.
 * getSaleHisInFo is the common path: the ByCustomer and ByProdID helpers build a WHERE fragment
 * and call it with an empty sort, so its default order of dates descending applies to them.
 * SearchSaleHisDetailInFos instead calls up_getSaleHisDetailinfo directly and takes the page count
 * from the procedure's second result set.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;


using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// 描述：销售历史表业务逻辑。
    /// </summary>
    public class BLLSale_His
    {
        /// <summary>
        /// Created with the instance and used only by SearchSaleHisDetailInFos. The paged queries
        /// go through DataHandleHelper instead.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 查询销售历史表信息
        /// </summary>
        /// <param name="pageCount">返回参数[总页数]</param>
        /// <param name="pageIndex">查询参数[当前索引]</param>
        /// <param name="strWhereCondition">查询参数[动态条件]</param>
        /// <param name="sortField">查询参数[排序字段]</param>
        /// <param name="sortDirectory">查询参数[asc,desc]</param>
        /// <returns>销售用户列表</returns>
        public DataTable getSaleHisInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            //检查排序条件如果空则设置默认值
            string sortData = sortField;
            string sortWay = sortDirectory;
            // Only an empty string triggers the default, and the caller's sortDirectory is then
            // replaced too, so "" with "asc" still sorts by dates descending. A null sortField is
            // passed on unchanged.
            if (sortData == "")
            {
                sortData = "dates";
                sortWay = "desc";
            }

            int vPageCount = 0;
            IPageDataHandle dhlp = new DataHandleHelper();
            // strWhereCondition goes to the helper as given, and the fragments built below start
            // with "and".
            DataTable dt=dhlp.GetDataObject("v_getSaleHisInfo", ref vPageCount, pageIndex, strWhereCondition, sortData, sortWay, "查询销售历史信息");
            pageCount = vPageCount.ToString();
            return dt;
        }
        /// <summary>
        /// 查询销售历史详细信息
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="prodId"></param>
        /// <param name="customerId"></param>
        /// <param name="strWhere"></param>
        /// <param name="curPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="Orderby"></param>
        /// <returns></returns>
        public DataSet SearchSaleHisDetailInFos(ref string strPageCount, string prodId, string customerId, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // strPageCount is sent in as an argument as well as read back. prodId and customerId
            // pass through _c.ToInt and back to text, and the tenant and chain come from the
            // login.
            object[] arrPara ={  
                              null,
                              strPageCount,
                              XFrame.Util._c.ToInt(prodId).ToString(),
                              XFrame.Util._c.ToInt(customerId).ToString(),
                              XFrame.Util._c.ToInt(LoginHelper.RentID),
                              XFrame.Util._c.ToInt(LoginHelper.ChainId),
                              strWhere,
                              curPage,
                              pageSize,
                              Orderby
                             };
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getSaleHisDetailinfo", arrPara);
            // The total page count is the first cell of the second result set. A reply with fewer
            // tables or no rows makes this line throw.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
        /// <summary>
        /// 取得某一客户某种配件的配件信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="prodId"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataTable getSaleHisInFoByCustomer(string customerId, string prodId, string strWhereCondition, ref string pageCount, int pageIndex)
        {
            // For example, customerId "12", prodId "7" and an empty strWhereCondition give "and
            // CustomerID=12 and ProdID=7". Extra conditions are appended with no separator, so
            // they should begin with a space and "and".
            string whereCondition = "and CustomerID=" + XFrame.Util._c.ToInt(customerId) + " and ProdID=" + XFrame.Util._c.ToInt(prodId) + strWhereCondition ;
            return getSaleHisInFo(ref pageCount, pageIndex, whereCondition, "", "");
        }
        /// <summary>
        /// 取得配件ID某销售记录
        /// </summary>
        /// <param name="prodId"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataTable getSaleHisInFoByProdID(string prodId, string strWhereCondition, ref string pageCount, int pageIndex)
        {
            string whereCondition = " and ProdID=" + XFrame.Util._c.ToInt(prodId) + strWhereCondition;
            return getSaleHisInFo(ref pageCount, pageIndex, whereCondition, "", "");
        }
        /// <summary>
        /// 查询销售手推车主表信息
        /// </summary>
        /// <param name="pageCount">返回参数[总页数]</param>
        /// <param name="pageIndex">查询参数[当前索引]</param>
        /// <param name="strWhereCondition">查询参数[动态条件]</param>
        /// <param name="sortField">查询参数[排序字段]</param>
        /// <param name="sortDirectory">查询参数[asc,desc]</param>
        /// <returns>销售手推车主表列表</returns>
        public DataTable GetSaleShoppingInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int vPageCount = 0;
            IPageDataHandle dhlp = new DataHandleHelper();
            // Unlike getSaleHisInFo, no default sort is applied here.
            DataTable dt = dhlp.GetDataObject("v_salShoppingHisview", ref vPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售手推车主表信息");
            //总页数
            pageCount = vPageCount.ToString();
            return dt;
        }
    }
}
