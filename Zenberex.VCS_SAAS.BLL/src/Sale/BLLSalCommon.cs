/*
 * Runs sales queries scoped to the current login and returns each result as a DataTable. Most
 * methods convert LoginHelper.RentID and ChainId into slots 1 and 2 of a positional array, leave
 * slot 0 null and append their own arguments in the following slots. They then build a log text
 * from a prefix plus the current time and UserId, and return the first table from an Oracle stored
 * procedure. The sign-in lookup instead goes through a paging helper over a database view, and
 * reports its count back through a ref parameter.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Sale;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    public class BLLSalCommon
    {
        /// <summary>
        /// This is the only field, so no query result or login value is cached between calls, and
        /// each call rereads LoginHelper.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 提醒查询
        /// </summary>
        /// <param name="outDays"></param>
        /// <param name="willDays"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetRemindViewInfo(int outDays, int willDays, String strOperateLog)
        {
            // Slots 3 and 4 hold outDays and willDays as given. For example, outDays 3 and
            // willDays 7 gives {null, RentID, ChainId, 3, 7}.
            Object[] paramValue = new object[5];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            paramValue[3] = outDays;
            paramValue[4] = willDays;
            // The log text is the caller's strOperateLog followed by the time and operator ID. For
            // example, 提醒查询 becomes 提醒查询   操作时间：<now>。操作者ID：<UserId>。, and DateTime.Now is
            // formatted by the current culture.
            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_SalRemindView_GetInFo", strOperateLog + logString, paramValue).Tables[0];
        }

        public DataTable GetSaleViewInfo(String strOperateLog, String flagId)
        {
            Object[] paramValue = new object[4];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            // flagId goes into slot 3 as a string without conversion, unlike the integer arguments
            // of the other queries.
            paramValue[3] = flagId;

            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_SalSaleView_GetInFo", strOperateLog + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 销售排行榜查询
        /// </summary>
        /// <param name="dates"></param>
        /// <param name="orderBy"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetRankSaleInfo(int dates, int orderBy, String strOperateLog)
        {
            Object[] paramValue = new object[5];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            // dates and orderBy are passed through unchecked, so any range rule is left to the
            // procedure.
            paramValue[3] = dates;
            paramValue[4] = orderBy;

            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_SalRankSale_GetInFo", strOperateLog + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 获取客户挂单金额TOP查询
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetRankMoneyInfo(String strOperateLog)
        {
            // There is no filter beyond RentID and ChainId, so the array needs only three slots.
            Object[] paramValue = new object[3];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);

            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_SalRankMoney_GetInFo", strOperateLog + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 获取需要发货的订单信息
        /// </summary>
        public DataTable GetNeedSeedView(string days)
        {
            object[] paramValue = new object[4];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            // days arrives as text and is converted for slot 3, while the raw text is also written
            // to the log. For example, "7" adds 日期：7。 to the log.
            paramValue[3] = _c.ToInt(days);
            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            logString += "日期：" + days + "。";
            // Unlike the methods above, the log prefix is fixed here rather than supplied by the
            // caller.
            return _oracleDataAccess.ExecuteDataSet("up_NeedSeed_getinfo", "需要发货订单。" + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 获取未完成发货的订单信息
        /// </summary>
        public DataTable OutOfDateSeedView()
        {
            // This uses the same two-value filter as GetRankMoneyInfo, and only the procedure name
            // and log prefix differ.
            object[] paramValue = new object[3];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_OutOfDateSeed_getinfo", "未完成发货订单。" + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 获取即将到期应收款的订单信息
        /// </summary>
        public DataTable GetComeSoonView(string days)
        {
            object[] paramValue = new object[4];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            // days is converted as in GetNeedSeedView but is not echoed into the log.
            paramValue[3] = _c.ToInt(days);
            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_ComeSoon_getinfo", "即将到期应收款。" + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 获取到期后仍然没有收现金收银业务的数据
        /// </summary>
        public DataTable OutOfDateView()
        {
            // This is another two-value query with its own fixed log prefix.
            object[] paramValue = new object[3];
            paramValue[1] = _c.ToInt(LoginHelper.RentID);
            paramValue[2] = _c.ToInt(LoginHelper.ChainId);
            string logString = "   操作时间：" + DateTime.Now + "。";
            logString += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteDataSet("up_OutOfDate_getinfo", "未收现金收银。" + logString, paramValue).Tables[0];
        }

        /// <summary>
        /// 获取本月未签收的数据
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <param name="paesize"></param>
        /// <returns></returns>
        public DataTable GetSaleSainInInFo(ref string pageCount, int pageIndex, string strWhereCondition, String sortField, String sortDirectory, int paesize)
        {
            // totalCount starts at 0 and is filled in by GetDataObject through ref.
            Int32 totalCount = 0;
            IPageDataHandle pdh = new DataHandleHelper();
            // Paging, filtering and sorting happen inside the IPageDataHandle helper over
            // v_getsignininfo. The caller's where clause, sort field, direction, page index and
            // paesize are passed straight through.
            DataTable dt = pdh.GetDataObject("v_getsignininfo", ref totalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取本月未签收信息", paesize);
            // pageCount receives whatever count GetDataObject wrote back, converted to text, so 42
            // becomes "42".
            pageCount = totalCount.ToString();
            return dt;

        }
    }
}
