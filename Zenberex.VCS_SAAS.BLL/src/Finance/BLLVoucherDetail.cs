/*
 * Reads and writes accounting voucher detail lines and fetches three financial reports through
 * Oracle stored procedures, plus one paged view query. The client-side methods fill positional
 * object arrays with the login's RentID and ChainId converted by _c.ToInt, leaving the leading
 * slots unset. The reads return the procedure's DataSet or its first table. The writes call
 * ExecuteNonQuery with "rMessage" as an extra argument and turn its result into a string. The
 * server-side overload hands paging, filtering and sorting to DataHandleHelper and passes the page
 * count back through a ref string.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    /// <summary>
    /// Holds no state besides the data access object. Client-side calls read tenant and chain from
    /// LoginHelper at call time, so the result depends on who is logged in when the method runs.
    /// </summary>
    public class BLLVoucherDetail
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 给客户端的
        /// <summary>
        /// 获取凭证
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="mid">mid</param>
        /// <param name="intFlag">标识</param>
        /// <returns></returns>
        public DataTable GetVoucherDetailInFo(int id, int mid, int intFlag)
        {
            // Slots 1 to 5 carry the detail ID, the master ID (mid), RentID, ChainId and the flag.
            // Only Tables[0] of the returned DataSet is kept, so indexing throws if the procedure
            // yields no table.
            object[] objValue = new object[6];
            objValue[1] = id;
            objValue[2] = mid;
            objValue[3] = _c.ToInt(LoginHelper.RentID);
            objValue[4] = _c.ToInt(LoginHelper.ChainId);
            objValue[5] = intFlag;

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_VoucherDetail_GetInFo", "", objValue).Tables[0];
            return dt;
        }

        /// <summary>
        /// 插入一条凭证明细数据
        /// </summary>
        /// <param name="objVoucher">凭证明细实体类</param>
        /// <returns>执行结果</returns>
        public string AddVoucherDetail(CW_VOUCHERDETAILEntity objVoucher)
        {
            // Indexes 1 to 22 are filled from the entity. RentID and ChainId sit at 18 and 19,
            // between PERIOD and CURRENTBALANCE. Adding a field means keeping this order in step
            // with up_CWVoucherDetail_Insert.
            object[] objValue = new object[23];
            objValue[1] = objVoucher.MID;
            objValue[2] = objVoucher.SUBJECTID;
            objValue[3] = objVoucher.DEBITAMT;
            objValue[4] = objVoucher.CREDITAMT;
            objValue[5] = objVoucher.SUMMARY;
            objValue[6] = objVoucher.PROJECTID;
            objValue[7] = objVoucher.CUSTOMERID;
            objValue[8] = objVoucher.SUBJECTNAME;
            objValue[9] = objVoucher.DEPARTMENTID;
            objValue[10] = objVoucher.USERID;
            objValue[11] = objVoucher.SALESMANID;
            objValue[12] = objVoucher.TICKETCODE;
            objValue[13] = objVoucher.DATES;
            objValue[14] = objVoucher.QTY;
            objValue[15] = objVoucher.PRICE;
            objValue[16] = objVoucher.SIMPLENAME;
            objValue[17] = objVoucher.PERIOD;
            objValue[18] = _c.ToInt(LoginHelper.RentID);
            objValue[19] = _c.ToInt(LoginHelper.ChainId);
            objValue[20] = objVoucher.CURRENTBALANCE;
            objValue[21] = objVoucher.DIRECTION;
            objValue[22] = objVoucher.dfsubjectid;

            // Whatever ExecuteNonQuery returns for this call is converted with ToString and handed
            // back as the method's result.
            string strInfo = _oracleDataAccess.ExecuteNonQuery("up_CWVoucherDetail_Insert", "", "rMessage", objValue).ToString();
            return strInfo;
        }

        /// <summary>
        /// 更新指定凭证主键的凭证记录
        /// </summary>
        /// <param name="objVoucher">凭证明细实体类</param>
        /// <returns>执行结果</returns>
        public string EditVoucherDetail(CW_VOUCHERDETAILEntity objVoucher)
        {
            // Same layout as AddVoucherDetail, with the row's ID appended at slot 23. The edit is
            // therefore keyed by objVoucher.ID.
            object[] objValue = new object[24];
            objValue[1] = objVoucher.MID;
            objValue[2] = objVoucher.SUBJECTID;
            objValue[3] = objVoucher.DEBITAMT;
            objValue[4] = objVoucher.CREDITAMT;
            objValue[5] = objVoucher.SUMMARY;
            objValue[6] = objVoucher.PROJECTID;
            objValue[7] = objVoucher.CUSTOMERID;
            objValue[8] = objVoucher.SUBJECTNAME;
            objValue[9] = objVoucher.DEPARTMENTID;
            objValue[10] = objVoucher.USERID;
            objValue[11] = objVoucher.SALESMANID;
            objValue[12] = objVoucher.TICKETCODE;
            objValue[13] = objVoucher.DATES;
            objValue[14] = objVoucher.QTY;
            objValue[15] = objVoucher.PRICE;
            objValue[16] = objVoucher.SIMPLENAME;
            objValue[17] = objVoucher.PERIOD;
            objValue[18] = _c.ToInt(LoginHelper.RentID);
            objValue[19] = _c.ToInt(LoginHelper.ChainId);
            objValue[20] = objVoucher.CURRENTBALANCE;
            objValue[21] = objVoucher.DIRECTION;
            objValue[22] = objVoucher.dfsubjectid;
            objValue[23] = objVoucher.ID;

            string strInfo = _oracleDataAccess.ExecuteNonQuery("up_CWVoucherDetail_Edit", "", "rMessage", objValue).ToString();
            return strInfo;
        }

        /// <summary>
        /// 物理删除指定主键集合的多条凭证明细记录
        /// </summary>
        /// <param name="strVoucherid">编号集</param>
        /// <param name="strFlagid">调整标识</param>
        /// <returns></returns>
        public string DeleteVoucherDetail(string strVoucherid, string strFlagid)
        {
            object[] objValue = new object[5];
            // strVoucherid and strFlagid each go through _c.ToInt and are sent as one value in
            // slots 1 and 2.
            objValue[1] = _c.ToInt(strVoucherid);
            objValue[2] = _c.ToInt(strFlagid);
            objValue[3] = _c.ToInt(LoginHelper.RentID);
            objValue[4] = _c.ToInt(LoginHelper.ChainId);

            string strInfo = _oracleDataAccess.ExecuteNonQuery("up_CWVoucherDetail_Delete", "", "rMessage", objValue).ToString();
            return strInfo;
        }

        /// <summary>
        /// 资产负债表报表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="strEndDate">截止时间</param>
        /// <returns></returns>
        public DataSet GetAsSetReport(string strWhere, string strEndDate)
        {
            // Slots 0 and 1 stay unset. RentID, ChainId, the end date and the where text fill
            // slots 2 to 5.
            object[] objValue = new object[6];
            objValue[2] = _c.ToInt(LoginHelper.RentID);
            objValue[3] = _c.ToInt(LoginHelper.ChainId);
            objValue[4] = strEndDate;
            objValue[5] = strWhere;

            // The whole DataSet is returned, so every table the procedure yields reaches the
            // caller.
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_cw_GetasSetReport", "", objValue);
            return ds;
        }

        /// <summary>
        /// 损益表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="strEndDate">截止时间</param>
        /// <returns></returns>
        public DataSet GetProfitReport(string strWhere, string strEndDate)
        {
            // Slots 0 to 2 stay unset here, one slot more than in the balance-sheet and cash-flow
            // calls. The four inputs therefore start at index 3.
            object[] objValue = new object[7];
            objValue[3] = _c.ToInt(LoginHelper.RentID);
            objValue[4] = _c.ToInt(LoginHelper.ChainId);
            objValue[5] = strEndDate;
            objValue[6] = strWhere;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_cw_GetProfitReport", "", objValue);
            return ds;
        }

        /// <summary>
        /// 获取现金流量表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="strEndDate">截止时间</param>
        /// <returns></returns>
        public DataSet GetCWCashFlowReport(string strWhere, string strEndDate)
        {
            // Same layout as GetAsSetReport: slots 2 to 5 hold RentID, ChainId, the end date and
            // the where text.
            object[] objValue = new object[6];
            objValue[2] = _c.ToInt(LoginHelper.RentID);
            objValue[3] = _c.ToInt(LoginHelper.ChainId);
            objValue[4] = strEndDate;
            objValue[5] = strWhere;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_cw_GetCWCashFlowReport", "", objValue);
            return ds;
        }
        #endregion

        #region 给服务端的
        /// <summary>
        /// 描述:分页获取系统管理详细信息 
        /// 参数：分页参数，where条件（必选）
        /// 时间：2011年5月9日 
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件（必选）</param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns>DataTable</returns>
        public DataTable GetVoucherDetailInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // GetDataObject queries v_getvoucherDetailinfo with the caller's where text, sort
            // field and direction, and sets intPageCount through ref. That count is then copied
            // out as a string. No RentID or ChainId is added here, so any such limit has to be in
            // strWhereCondition.
            int intPageCount = 0;

            IPageDataHandle db = new DataHandleHelper();

            DataTable dt = db.GetDataObject("v_getvoucherDetailinfo", ref intPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询凭证主表信息");

            pageCount = intPageCount.ToString();
            return dt;
        }
        #endregion
    }
}
