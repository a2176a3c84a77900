/*
 * Handles delivery notes. Two paged reads cover the view v_getsaleDeliveryinfo: one returns a
 * DataTable with the page count as a string and a fixed page size, and the other returns a DataSet
 * with record count, aggregate and group-by. Stored-procedure writes insert, edit, delete, audit
 * and update the sent state. Each write builds an object array with a null slot 0. Most of them
 * compose a log text of time, operator and one key ID, and every write returns the ExecuteNonQuery
 * result as a string.
 */
using System;
using System.Data;
using XFrame.Util;
using XFrame.Web;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;


namespace Zenberex.VCS_SAAS.BLL.Sale
{
    public class BLLDelivery
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取发货单信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序条件</param>
        /// <param name="sortDirectory">排序方式（升序/降序）</param>
        /// <returns>DataTable类型的结果集</returns>
        public System.Data.DataTable GetSaleDeliveryInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            var pg = 0;
            IPageDataHandle handle = new DataHandleHelper();
            // Page size is fixed at 14 and the description is empty, so callers of this overload
            // cannot change either; the out page count is turned into the ref string.
            DataTable dt = handle.GetDataObject("v_getsaleDeliveryinfo", out pg, pageIndex, strWhereCondition, sortField, sortDirectory, "", 14);
            pageCount = pg.ToString();
            return dt;
        }

        /// <summary>
        /// 获取发货单信息(副本)
        /// </summary>
        /// <param name="intRecordCount">总记录数</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">页面显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">排序（升序/降序）</param>
        /// <param name="strAggregate">合计</param>
        /// <param name="strGroupBy">分组</param>
        /// <returns>dataset结果集</returns>
        public System.Data.DataSet GetSaleDeliveryInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle handle = new DataHandleHelper();
            DataSet ds = handle.GetDataObject(ref intRecordCount, "v_getsaleDeliveryinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }


        /// <summary>
        /// 删除发货单信息
        /// </summary>
        /// <param name="id">主表ID</param>
        /// <returns>执行结果</returns>
        public string DeleteSaleDelivery(string id)
        {
            // Only the ID follows the null slot, kept as a string with no conversion, and no
            // tenant or chain value is passed.
            object[] arrParam = 
			{ 
				null, id
			};

            var strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "主表ID：" + id + "。";

            string sReturnValue = _oracleDataAccess.ExecuteNonQuery("UP_SalDelivery_DELETE", "删除发货单信息" + strOperateLog, "rMessage", arrParam).ToString();

            return sReturnValue;
        }

        /// <summary>
        /// 发货单信息添加
        /// </summary>
        /// <param name="objOther">对象</param>
        /// <returns>执行结果</returns>
        public string AddDeliveryInfo(SAL_DELIVERYEntity objOther)
        {
            // Tenant, chain and operator ID come from LoginHelper at positions 1, 2 and 18; the
            // entity fields fill the rest in the procedure's order, so the element order here must
            // match it.
            object[] arrParam = 
			{ 
				null, LoginHelper.RentID, LoginHelper.ChainId, objOther.CUSTOMERID,objOther.CUSTOMERNAME,objOther.LINKMANID,objOther.PLANARRIVETIME,
                objOther.FREIGHTCOMPANYNAME,objOther.BUSINESSMAN,objOther.TEL,objOther.MOBILE,objOther.FREIGHTCODE,objOther.FREIGHTMONEY,
                objOther.PACKAGES,objOther.WEIGHT,objOther.PRODUCTPROTECTMONEY,objOther.TOTALMONEY,objOther.REMARK,LoginHelper.UserId,
                objOther.FREIGHTCOMPANPHONE,objOther.FREIGHTCOMPANYID,objOther.SHIPPINGGOODS,objOther.DELIVERYCOSTBAR
			};

            var strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "客户ID：" + objOther.CUSTOMERID + "。";

            string sReturnValue = _oracleDataAccess.ExecuteNonQuery("Up_SalDELIVERY_Insert", "添加发货单主表" + strOperateLog, "rMessage", arrParam).ToString();

            return sReturnValue;
        }

        /// <summary>
        /// 发货单修改
        /// </summary>
        /// <param name="objOther">对象</param>
        /// <returns>执行结果</returns>
        public string EditDeliveryInfo(SAL_DELIVERYEntity objOther)
        {
            // Starts with the record ID and passes no tenant, chain or operator value; the
            // remaining fields keep the insert order minus those three.
            object[] arrParam = 
			{ 
				null, objOther.ID,objOther.CUSTOMERID,objOther.CUSTOMERNAME,objOther.LINKMANID,objOther.PLANARRIVETIME,
                objOther.FREIGHTCOMPANYNAME,objOther.BUSINESSMAN,objOther.TEL,objOther.MOBILE,objOther.FREIGHTCODE,objOther.FREIGHTMONEY,
                objOther.PACKAGES,objOther.WEIGHT,objOther.PRODUCTPROTECTMONEY,objOther.TOTALMONEY,objOther.REMARK,
                objOther.FREIGHTCOMPANPHONE,objOther.FREIGHTCOMPANYID,objOther.SHIPPINGGOODS,objOther.DELIVERYCOSTBAR
			};

            var strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "发货单ID：" + objOther.ID + "。";

            string sReturnValue = _oracleDataAccess.ExecuteNonQuery("Up_SalDELIVERY_Edit", "修改发货单主表" + strOperateLog, "rMessage", arrParam).ToString();

            return sReturnValue;
        }

        /// <summary>
        /// 发货单物审核
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="salId"></param>
        /// <param name="flagId"></param>
        /// <returns></returns>
        public string auditDelivery(string mid, string salId, int flagId, int type)
        {
            // mid and salId are converted with _c.ToDecimal, while flagId and type pass unchanged
            // after the operator ID.
            object[] arrParam = 
			{ 
				null, LoginHelper.UserId, _c.ToDecimal(mid) ,_c.ToDecimal(salId),flagId,type
			};

            var strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "发货单明细MID：" + mid + "。";

            // The log text records mid but not salId, flagId or type.
            return _oracleDataAccess.ExecuteNonQuery("up_SAL_DELIVERY_audit", "审核发货单" + strOperateLog, "rmessage", arrParam).ToString();
        }
        /// <summary>
        /// 修改已发货
        /// </summary>
        /// <param name="issend"></param>
        /// <returns></returns>
        public string updateIssend(string issend)
        {
            // Only issend follows the null slot; the call passes an empty description, so no time
            // or operator text is built here.
            object[] arrParam = 
			{ 
				null, issend 
			};
            string strReturnValue = _oracleDataAccess.ExecuteNonQuery("up_saledelivery_editISSEND", "", "rMessage", arrParam).ToString();

            return strReturnValue;
        }
    }
}
