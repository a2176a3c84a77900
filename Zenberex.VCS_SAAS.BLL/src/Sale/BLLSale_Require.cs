/*
 * Manages require orders (求货单) for the sales layer. List queries pass through DataHandleHelper's
 * paged GetDataObject, over either a view or the sal_require table. Deletes, closes, lookups and
 * inserts call Oracle stored procedures through the shared _oracleDataAccess, with parameters in
 * positional object arrays. Only the remark and flag methods build SQL text themselves, and
 * GetRemarkInFo reads back the two columns that EditRemark sets. Lookups and inserts add the
 * current LoginHelper rent, chain and user values, so that login state must be set.
 */
namespace Zenberex.VCS_SAAS.BLL.Sale
{
    using System.Data;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.Interface.Common;
    using Zenberex.VCS_SAAS.BLL.Common;
    using Zenberex.VCS_SAAS.BLL.Stock;
    using System;
    using XFrame;

    public class BLLSale_Require
    {
        /// <summary>
        /// One data-access object per instance, created by CreateDataAccess and shared by every
        /// procedure and SQL call below.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 根据拓展条件查询“求货单管理”信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">附加条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>成功返回“求货单管理”信息，失败返回“求货单管理”信息</returns>
        public DataTable GetRequireInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            // totalCount starts at 0 and is filled through the ref argument. pageCount receives it
            // as text, so the caller gets "0" if the helper leaves it unchanged.
            int totalCount = 0;
            IPageDataHandle ipDh = new DataHandleHelper();
            DataTable dt = ipDh.GetDataObject("v_getSalrequireinfo", ref totalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询求货单信息", pagesize);
            pageCount = totalCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据拓展条件查询“求货单管理”信息-销售求货单列表调用
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">附加条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>成功返回“求货单管理”信息，失败返回“求货单管理”信息</returns>
        public DataTable GetRequireInFoBySale(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            int totalCount = 0;
            IPageDataHandle ipDh = new DataHandleHelper();
            // Unlike GetRequireInFo, this pages over the sal_require table itself rather than the
            // v_getSalrequireinfo view.
            DataTable dt = ipDh.GetDataObject("sal_require", ref totalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询求货单信息", pagesize);
            pageCount = totalCount.ToString();
            return dt;
        }
        /// <summary>
        /// DataSet overload over the same view. The count comes back as an int through
        /// intRecordCount, and the aggregate and group-by text pass to the helper unchanged.
        /// </summary>
        public DataSet GetRequireInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_getSalrequireinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 删除求货单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteRequireById(string id)
        {
            // Slot 0 stays null and the raw id string goes in slot 1. The close and lookup calls
            // below use the same layout.
            var objValuesMELROZA = new object[2];
            objValuesMELROZA[1] = id;
            return _oracleDataAccess.ExecuteNonQuery(1, "up_require_delete",
                "rMessage", objValuesMELROZA).ToString();
        }

        public void EditRemark(string id, string typeId, string strRemarks)
        {
            // Single quotes in the remark are doubled so that a remark such as O'Neil stays inside
            // the SQL literal. A null remark is written as empty, typeId sets FLAG and id selects
            // the row.
            _oracleDataAccess.ExecuteNonQuery("update sal_require set REMARK='" + (strRemarks ?? string.Empty).Replace("'", "''") + "',FLAG=" + XFrame.Util._c.ToInt(typeId) + " where id=" + XFrame.Util._c.ToDecimal(id));
        }

        public DataTable GetRemarkInFo(string id)
        {
            // An id that matches no row gives an empty table.
            return _oracleDataAccess.ExecuteDataSet("select Flag,REMARK From sal_require where id=" + XFrame.Util._c.ToDecimal(id)).Tables[0];
        }

        /// <summary>
        /// 关闭求货单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string CloseRequireById(string id)
        {
            var objValuesMELROZA = new object[2];
            objValuesMELROZA[1] = id;
            return _oracleDataAccess.ExecuteNonQuery(1, "up_require_close",
                "rMessage", objValuesMELROZA).ToString();
        }

        /// <summary>
        /// 根据键值查询“求货单管理”详细信息
        /// </summary>
        /// <param name="id">Id，主键</param>
        /// <param name="strLog">日志</param>
        /// <returns>成功返回“求货单管理”信息，失败返回“求货单管理”信息</returns>
        public DataTable GetRequireInfoById(string id, string strLog)
        {
            var objValuesMELROZA = new object[2];
            objValuesMELROZA[1] = id;
            // The log is the caller's strLog followed by time, user and id. For strLog "查看" and id
            // "5" it reads "查看   操作时间：….。操作者ID：….。求货单信息ID：5。".
            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";
            strLogMELROZA += "求货单信息ID：" + id + "。";
            return _oracleDataAccess.ExecuteDataSet("up_Require_GetInFo",
                strLog + strLogMELROZA, objValuesMELROZA).Tables[0];
        }

        /// <summary>
        /// 添加求货单信息
        /// </summary>
        /// <param name="salRequire">SAL_REQUIREEntity“求货单管理”实体</param>
        /// <returns>成功返回rMessage，失败返回rMessage</returns>
        public string insertRequireInfo(SAL_REQUIREEntity salRequire, string customerid, int replenishmentflag)
        {
            // Slot 0 is unused. Slots 1–10 carry, in order: rent, chain, product, quantity,
            // customer, user, price, department, replenishment flag and remarks.
            var objValuesMELROZA = new object[11];
            objValuesMELROZA[1] = LoginHelper.RentID;
            objValuesMELROZA[2] = LoginHelper.ChainId;
            objValuesMELROZA[3] = salRequire.PRODID;
            objValuesMELROZA[4] = salRequire.QTY;
            objValuesMELROZA[5] = customerid;
            objValuesMELROZA[6] = LoginHelper.UserId;
            objValuesMELROZA[7] = salRequire.PRICE;
            objValuesMELROZA[8] = salRequire.DEPARTMENTID;
            objValuesMELROZA[9] = replenishmentflag;
            objValuesMELROZA[10] = salRequire.REMARKS;

            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";
            var s = _oracleDataAccess.ExecuteNonQuery("up_Require_Insert", "添加求货单信息" + strLogMELROZA, "rMessage", objValuesMELROZA).ToString();
           
          
           
            return s;
        }

        /// <summary>
        /// 添加求货单信息  针对报价订单记录套件组装过程中缺货的记录
        /// </summary>
        /// <param name="salRequire">SAL_REQUIREEntity“求货单管理”实体</param>
        /// <returns>成功返回rMessage，失败返回rMessage</returns>
        public string InsertrequireForPurPackInfo(SAL_REQUIREEntity salRequire, string customerid, int qouteMid)
        {
            // Compared with insertRequireInfo, there is no department or remark here. Slot 8 is
            // fixed at 1 and slot 9 carries qouteMid.
            var objValuesMELROZA = new object[10];
            objValuesMELROZA[1] = LoginHelper.RentID;
            objValuesMELROZA[2] = LoginHelper.ChainId;
            objValuesMELROZA[3] = salRequire.PRODID;
            objValuesMELROZA[4] = salRequire.QTY;
            objValuesMELROZA[5] = customerid;
            objValuesMELROZA[6] = LoginHelper.UserId;
            objValuesMELROZA[7] = salRequire.PRICE;
            objValuesMELROZA[8] = 1;
            objValuesMELROZA[9] = qouteMid;
           

            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";
            var s = _oracleDataAccess.ExecuteNonQuery("up_requireForPurPack_insert", "添加求货单信息 针对报价订单记录套件组装过程中缺货的记录" + strLogMELROZA, "rMessage", objValuesMELROZA).ToString();
            
            return s;
        }

    }
}
