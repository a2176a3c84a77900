/*
 * Reads and writes each user's desktop module layout through two data paths. Paged queries go
 * through a DataHandleHelper against a named view or table. The insert and the per-user data set
 * go through the shared OracleDataAccess instance, which calls a stored procedure by name with a
 * positional object array. Tenant, chain and user IDs are read from LoginHelper at call time
 * rather than taken as parameters, so the writes and the data-set read are scoped to the signed-in
 * session. The paged methods report the total row count back through a ref string.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;
using XFrame.Util;
using XFrame.Data;
using System.Web;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLIndexDesk
    {
        #region OracleDataAccess对象
        /// <summary>
        /// One data-access instance per BLLIndexDesk object, used by the insert and the data-set
        /// read; the paged queries create their own DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion
        #region GetIndexDeskListInFo (传入页码和显示条数获取桌面模块信息)
        /// <summary>
        /// 传入页码和显示条数获取桌面模块信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        public DataTable GetIndexDeskListInFo(ref string PageCount, int PageIndex, string strWhereCondition, int pageNum)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Fetches the requested page from v_IndexDeskGetInfo sorted by id descending, and
            // fills recordCount with the total number of matching rows, not the number on this
            // page. strWhereCondition is passed through unchanged, so the caller must supply a
            // well-formed fragment.
            dt = ipdh.GetDataObject("v_IndexDeskGetInfo", ref recordCount, PageIndex, strWhereCondition, "id", "desc", "获取桌面模块信息",pageNum);
            // The total goes back as text, e.g. 23 matching rows gives "23" whatever pageNum is.
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion
        #region AddIndexDesk(增加桌面模块信息)
        /// <summary>
        /// 添加桌面模块信息
        /// </summary>
        /// <param name="module1"></param>
        /// <param name="module2"></param>
        /// <param name="module3"></param>
        /// <param name="module4"></param>
        /// <param name="module5"></param>
        /// <param name="module6"></param>
        /// <returns></returns>
        public string AddIndexDesk(string module1, string module2, string module3, string module4, string module5, string module6)
        {
            string result = "";
            // Slot 0 stays null; slots 1 to 9 carry tenant, chain and user, then the six module
            // values in order.
            object[] objValue = new object[10];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = LoginHelper.UserId;
            objValue[4] = module1;
            objValue[5] = module2;
            objValue[6] = module3;
            objValue[7] = module4;
            objValue[8] = module5;
            objValue[9] = module6;
            // The time and operator ID only go into the description argument, not into objValue.
            string strdate = "   操作时间：" + DateTime.Now + "。";
            strdate += "操作者ID：" + LoginHelper.UserId + "。";
            // The call's result is converted to text and returned unchanged, leaving its
            // interpretation to the caller.
            result = oracleDataAccess.ExecuteNonQuery("UP_XtDeskOrder_INSERT", "添加用户模块显示顺序" + strdate, "rMessage", objValue).ToString();
            return result;
        }
        #endregion
        #region GetrDeskOrderListInFo (传入页码和显示条数获取GetrDeskOrderListInFo信息)
        /// <summary>
        /// 传入页码和显示条数获取GetrDeskOrderListInFo信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        public DataTable GetDeskOrderListInFo(ref string PageCount, int PageIndex, string strWhereCondition, int pageNum)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Empty sort field and direction leave ordering to DataHandleHelper; the rows come
            // from xt_deskorder.
            dt = ipdh.GetDataObject("xt_deskorder", ref recordCount, PageIndex, strWhereCondition, "", "", "获取用户设置的模块显示顺序", pageNum);
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion
        #region GetDataTableNameInFo (传入模块名称获取GetrDeskOrderListInFo信息)
        /// <summary>
        /// 传入模块名称获取GetrDeskOrderListInFo信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        public DataTable GetDataTableNameInFo(ref string PageCount, int PageIndex, string strWhereCondition, int pageNum,string TableName)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // TableName is used directly as the source, so whatever table or view the caller names
            // is queried with the given condition.
            dt = ipdh.GetDataObject(TableName, ref recordCount, PageIndex, strWhereCondition, "", "", "获取模块的内容信息", pageNum);
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion
        #region GetDataSetInFo (获取用户设置的模块信息)
        /// <summary>
        /// 获取用户设置的模块信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataSetInFo()
        {
            // Unlike the insert, this array starts at slot 0 with tenant, chain and user; slots 3
            // to 8 remain null.
            object[] objValue = new object[9];
            objValue[0] = LoginHelper.RentID;
            objValue[1] = LoginHelper.ChainId;
            objValue[2] = LoginHelper.UserId;
            DataSet dt = new DataSet();
            // The whole DataSet is returned, so the caller reads whichever tables the procedure
            // produces.
            dt = oracleDataAccess.ExecuteDataSet("Up_DeskData_GETINFO", "传入ID获取用户设置的模块信息", objValue);
            return dt;
        }
        #endregion
    }
}
