/*
 * Maintains the link between a delivery route and its customers (路线客户). It can add a customer to a
 * route with an order number, list rows page by page from a named table or view, update the order
 * and address, and delete a link. Each write is a positional call to an Oracle procedure through
 * the one OracleDataAccess instance each object creates. Only the insert can join a caller's
 * transaction; the delete turns any non-success reply into an exception.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.SqlDAL.Common;
using Zenberex.VCS_SAAS.DAL;

using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLRouteDetail
    {


        #region 新品退货 路线客户添加信息
        /// <summary>
        /// 路线客户添加
        /// </summary>
        /// <param name="objRouteDetail">路线客户信息</param>
        /// <returns>返回结果</returns>
        public string AddRouteDetailInFo(DRP_ROUTEDETAILEntity objRouteDetail, DbTransaction dbTransaction)
        {
            // Slot 0 is unset; slots 1 to 5 hold tenant, branch, route master ID (MID), car order
            // and customer ID.
            object[] objParameters = new Object[5 + 1];
            objParameters[1] = objRouteDetail.RENTID;
            objParameters[2] = objRouteDetail.CHAINID;
            objParameters[3] = objRouteDetail.MID;
            objParameters[4] = objRouteDetail.CARORDER;
            objParameters[5] = objRouteDetail.CUSTOMERID;

            string strResult = "";
            #region 判断是否有执行事物
            // With a transaction the insert joins it and passes no log text; without one it runs
            // on its own with an empty log text. Both paths return the call's result as text.
            if (dbTransaction != null)
            {
                strResult = this.oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_RouteDetail_Insert", "rMessage", objParameters).ToString();
            }
            else
            {
                strResult = this.oracleDataAccess.ExecuteNonQuery("up_RouteDetail_Insert", "", "rMessage", objParameters).ToString();
            }
            #endregion

            return strResult;
        }
        #endregion

        #region 新品退货 分页查询
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前位置</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <returns>返回结果</returns>
        public DataTable GetRouteCustomerInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum)
        {
            int intPageCount = 0;
            IPageDataHandle idal = new DataHandleHelper();
            DataTable dtbDataTable = new DataTable();
            // strTableName and strWhereCondition are passed through unchanged, so the caller picks
            // the source and writes the whole filter. The log description is empty, and
            // intDisplayNum is passed as the last argument.
            dtbDataTable = idal.GetDataObject(strTableName, ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", intDisplayNum);
            PageCount = intPageCount.ToString();
            return dtbDataTable;
        }
        #endregion

        #region 新品退货 删除
        /// <summary>
        /// 删除路线客户明细
        /// </summary>
        /// <param name="intDID">明细ID</param>
        /// <param name="intMid">母表ID</param>
        /// <returns>返回结果</returns>
        public bool DeleteRouteDetailInFo(int intDID, int intMid)
        {
            object[] objParameters = new Object[2 + 1];
            objParameters[1] = intDID;
            objParameters[2] = intMid;
            string rmessage = this.oracleDataAccess.ExecuteNonQuery(1, "up_RouteDetail_Delete", "rmessage", objParameters).ToString();
            // Returns true only when the procedure's reply is exactly "1". Any other text is
            // thrown as an Exception carrying that text, so this method never returns false.
            if (rmessage == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(rmessage);
            }
        }
        #endregion

        #region 新品路线客户对应关系表
        /// <summary>
        /// 更新路线客户
        /// </summary>
        /// <param name="intdid">明细ID</param>
        /// <param name="intMid">母表ID</param>
        /// <param name="intCarorder">顺序号</param>
        ///  <param name="strAddress">送货地址</param>
        public int EditRouteDetailInFo(int intdid, int intMid, int intCarorder, string strAddress)
        {
            // Slots 1 to 4 hold the detail ID, master ID, new order number and delivery address;
            // the integer from ExecuteNonQuery is returned unchanged.
            object[] objParameters = new Object[4 + 1];
            objParameters[1] = intdid;
            objParameters[2] = intMid;
            objParameters[3] = intCarorder;
            objParameters[4] = strAddress;
            return this.oracleDataAccess.ExecuteNonQuery("up_RouteDetailInFo_Update", objParameters);
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The field initializer creates the data access object per instance, before the
        /// constructor body runs.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public BLLRouteDetail()
        {
        }
        #endregion
    }
}
