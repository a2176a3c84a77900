/*
 * Adds and deletes sales delivery detail rows, and pages through them. The insert and both deletes
 * put the session's rent and chain IDs in slots 1 and 2 and append a log of time, user and key to
 * the description. They then call a stored procedure through ExecuteNonQuery and return its result
 * as a string. The listing uses the paging helper against the view v_getsaledeliveryDetailinfo.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Sale;
using System.Data.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// 发货单子表相关操作实现层
    /// </summary>
    public class BLLDeliveryDetail
    {
        /// <summary>
        /// 根据数据访问层实例化的操作数据库的实例
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 增加子表信息
        /// </summary>
        /// <param name="objOther">发货单子表的实体类类</param>
        /// <returns>返回成功或失败</returns>
        public string AddDeliveryDetailInfo(SAL_DELIVERYDETAILEntity objOther)
        {
            // Slot 0 stays null, and MID, SALID and SAL_DOCNO are copied from the entity
            // unchanged.
            object[] temp = new object[6];
            temp[1] = LoginHelper.RentID;
            temp[2] = LoginHelper.ChainId;
            temp[3] = objOther.MID;
            temp[4] = objOther.SALID;
            temp[5] = objOther.SAL_DOCNO;

            // DateTime.Now is turned into text with the current culture, so the logged time format
            // depends on the server's locale.
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "MID：" + objOther.MID + "。";
            // The name "rMessage" is passed along with the array. The result goes through ToString
            // and is returned unchanged, so callers must read success or failure from that string.
            string returnValue = _oracleDataAccess.ExecuteNonQuery("Up_SalDeliveryDetail_Insert",
                                                                   "添加发货单子表" + operateLog, "rMessage", temp).
                ToString();

            return returnValue;
        }
        /// <summary>
        /// 删除一条信息
        /// </summary>
        /// <param name="mid">要删除的主键</param>
        /// <returns>返回成功或失败</returns>
        public string DeleteDeliveryDetailInfo(string mid)
        {
            object[] temp = new object[5];
            temp[1] = LoginHelper.RentID;
            temp[2] = LoginHelper.ChainId;
            // The key is converted to decimal for the call, while the log below records the
            // original string.
            temp[3] = mid._c().ToDecimal();
            // Flag "1" goes with a detail MID in slot 3. DELDeliveryDetail calls the same
            // procedure with "2" and a sale ID, so this flag is what tells the two deletes apart.
            temp[4] = "1";
            //调用存储过程

            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "MID：" + mid + "。";
            string returnValue = _oracleDataAccess.ExecuteNonQuery("Up_SalDeliveryDetail_Delete", "删除发货单子表" + operateLog,
                                                                   "rMessage", temp).ToString();

            return returnValue;
        }

        /// <summary>
        /// 查询发货单子表的信息
        /// </summary>
        /// <param name="pageCount">总的页数</param>
        /// <param name="pageIndex">当前索引页</param>
        /// <returns>返回一个数据集</returns>
        public DataTable GetDeliveryDetailInFo(ref string pageCount, int pageIndex, string
            strWhereCondition, string sortField, string sortDirectory)
        {
            int totalNum = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            // Unlike the allot report, this call passes an empty description and a fixed 14. The
            // total count comes back through totalNum.
            DataTable table = pageHandle.GetDataObject("v_getsaledeliveryDetailinfo", ref totalNum, pageIndex
                , strWhereCondition, sortField, sortDirectory, "", 14);

            pageCount = totalNum.ToString();

            return table;

        }
        /// <summary>
        /// 删除销售单对应的发货单信息
        /// </summary>
        /// <param name="salId">销售单ID</param>
        /// <returns>返回成功或失败</returns>
        public string DELDeliveryDetail(string salId)
        {
            object[] temp = new object[5];
            temp[1] = LoginHelper.RentID;
            temp[2] = LoginHelper.ChainId;
            // Slot 3 holds a sale ID here rather than a detail MID, so the delete targets the
            // detail rows of one sale, not a single row.
            temp[3] = salId._c().ToDecimal();
            temp[4] = "2";
            //调用存储过程

            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "销售单ID：" + salId + "。";
            string returnValue = _oracleDataAccess.ExecuteNonQuery("Up_SalDeliveryDetail_Delete", "删除销售单对应的发货单信息" + operateLog,
                                                                   "rMessage", temp).ToString();

            return returnValue;
        }
    }
}
