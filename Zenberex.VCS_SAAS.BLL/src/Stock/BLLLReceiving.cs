/*
 * Handles stock receiving records. Reads go through DataHandleHelper, which returns a paged
 * DataSet from the v_stockreceiving view. Add, edit, delete and state changes each call one Oracle
 * stored procedure through a shared OracleDataAccess instance. Every write call sends the
 * logged-in RentID and ChainId from LoginHelper before its record values and returns the call's
 * result converted to a string.
 */
using System.Data;

using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

using XFrame;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public  class BLLLReceiving
    {
        #region 定义
        /// <summary>
        /// Created once per BLLLReceiving instance and used by all four write methods.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        //获取卸货信息
        public DataSet GetStockReceivInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // The where, sort, aggregate and group-by strings are handed to the helper unchanged,
            // so callers must supply text in the form the helper expects.
            IPageDataHandle datahandle = new DataHandleHelper();
            // intRecordCount is passed by ref so the helper can set it for the caller, alongside
            // the requested page of rows.
            DataSet ds = datahandle.GetDataObject(ref intRecordCount, "v_stockreceiving", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 添加卸货信息
        /// </summary>
        /// <returns></returns>
        public string AddStockReceivInFo(Zenberex.VCS_SAAS.Entity.STOCK_RECEIVINGEntity obj)
        {
            // No record ID is sent for an add; the procedure receives tenant, chain and then the
            // entity fields in this fixed sequence.
            string rtn = _oracleDataAccess.ExecuteNonQuery("up_stockreceiving_add",
                "",
                "aMessage",
                null,
                LoginHelper.RentID.ToInt(),
                LoginHelper.ChainId.ToInt(),
                obj.CONNECTDATE,
                obj.CONNECTMAN,
                obj.CONNECTTEL,
                obj.CONNECTREMARKS,
                obj.CFSVALUE,
                obj.CFSTEL,
                obj.RECEIVID,
                obj.LOGISTICSDOCNO,
                obj.PICKERID,
                obj.FREIGHT,
                obj.ABSTRACT,
                obj.SFCADDR,
                obj.FQTY).ToString();
            return rtn;
        }

        /// <summary>
        /// 编辑卸货信息
        /// </summary>
        public string EditStockReceivInFo(Zenberex.VCS_SAAS.Entity.STOCK_RECEIVINGEntity obj)
        {
            // Matches the add call except that obj.ID is inserted between ABSTRACT and SFCADDR, so
            // the two argument lists must not be copied between methods without adjusting for it.
            string rtn = _oracleDataAccess.ExecuteNonQuery("up_stockreceiving_edit",
                "",
                "aMessage",
                null,
                LoginHelper.RentID.ToInt(),
                LoginHelper.ChainId.ToInt(),
                obj.CONNECTDATE,
                obj.CONNECTMAN,
                obj.CONNECTTEL,
                obj.CONNECTREMARKS,
                obj.CFSVALUE,
                obj.CFSTEL,
                obj.RECEIVID,
                obj.LOGISTICSDOCNO,
                obj.PICKERID,
                obj.FREIGHT,
                obj.ABSTRACT,
                obj.ID,
                obj.SFCADDR,
                obj.FQTY).ToString();
            return rtn;
        }

        /// <summary>
        /// 删除卸货信息
        /// </summary>
        public string DeleteStockReceivInFo(string strid)
        {
            // Only the ID string and the login's tenant and chain values are sent for a delete.
            string rtn = _oracleDataAccess.ExecuteNonQuery("up_stockreceiving_Del",
                                                          "",
                                                          "aMessage",
                                                          null,
                                                          LoginHelper.RentID.ToInt(),
                                                          LoginHelper.ChainId.ToInt(),
                                                          strid).ToString();
            return rtn;
        }

        /// <summary>
        /// 修改卸货单状态
        /// </summary>
        public string EditStateInFo(string strid, int statevalue)
        {
            // The new state is passed as a plain int after the record ID, with the same tenant and
            // chain scoping.
            string rtn = _oracleDataAccess.ExecuteNonQuery("up_stockreceiving_editstate",
                                                          "",
                                                          "aMessage",
                                                          null,
                                                          LoginHelper.RentID.ToInt(),
                                                          LoginHelper.ChainId.ToInt(),
                                                          strid,
                                                          statevalue).ToString();
            return rtn;
        }
    }
}
