/*
 * Manages coupon rows in MK_COUPON. Inserts go through the UP_MK_COUPON_INSERT procedure on the
 * _oracleDataAccess instance chosen by the constructor, and the list goes through the paging
 * helper. Delete, state update, lookup and edit instead build SQL text with string.Format and run
 * it through ODA. Text values in the edit pass through SqlText, which doubles single quotes so
 * they stay inside their quoted literals.
 */
using System;
using System.Data;
using XFrame.Util;
using XFrame.Core.Security;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity.ECommerce;

namespace Zenberex.VCS_SAAS.BLL.ECommerce
{
    public class MK_CouponBLL : BaseBLL
    {

        private readonly OracleDataAccess _oracleDataAccess;

        #region Constructors

        public MK_CouponBLL(string strRentId)
        {
            // The rent id arrives as a string and is converted with _c.ToInt before
            // CreateDataAccess receives it along with 1.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
        }
        /// <summary>
        /// 分布式数据库初始化
        /// </summary>
        public MK_CouponBLL()
        {

            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }
        #endregion
        /// <summary>
        /// 增加优惠券信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Coupon_Insert(MK_CouponEntity model)
        {
            // Eleven slots, and slot 0 is never assigned. Tenant and chain are read from the model
            // here, not from the session. Slot 10 carries the quantity on offer.
            object[] objParam = new object[11];
            objParam[1] = model.Rentid;
            objParam[2] = model.Chainid;
            objParam[3] = model.Name;
            objParam[4] = model.Totalamt;
            objParam[5] = model.Flag;
            objParam[6] = model.Deductionamt;
            objParam[7] = model.Bengindate;
            objParam[8] = model.Enddate;
            objParam[9] = 0;//已领用优惠券的数量，在此时插入为0
            objParam[10] = model.Quantity;

            string rMessage = _oracleDataAccess.ExecuteNonQuery("UP_MK_COUPON_INSERT", "添加优惠券", "rMessage", objParam).ToString();

            return rMessage;
        }
        /// <summary>
        /// 查询优惠券列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public DataTable GetMkCouponInfo(string where, int pageindex, int pagesize, out int record)
        {
            // An out parameter must be set on every path, including the catch below that returns
            // null.
            record = 0;
            try
            {
                IPageDataHandle hanlder = new DataHandleHelper();
               
                // Empty sort field and direction are passed, and pagesize goes in as the final
                // argument. On any exception the error is logged and null is returned, so callers
                // must check for null.
                return hanlder.GetDataObject("MK_COUPON", ref record, pageindex, where, "", "", "查询优惠券", pagesize);
            }
            catch (Exception ex)
            {
                Log.Error("MK_CouponBLL.GetMkCouponInfo", string.Empty, ex);
                return null;
            }
        }
        /// <summary>
        /// 删除优惠券
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteById(int id)
        {
            string sql = string.Format("delete from MK_COUPON where id={0}", id);
            // The result is whatever ODA.ExecuteNonQuery returns as an int, not the message string
            // that Coupon_Insert returns.
            return ODA.ExecuteNonQuery(sql);
        }
        public int UpdateById(int id, int state)
        {
            // Only the state column changes; state and id are both formatted as plain integers.
            string sql = string.Format("update MK_COUPON a set a.state={0} where a.id={1}", state, id);
            return ODA.ExecuteNonQuery(sql); ;
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetModelById(int id)
        {
            string sql = string.Format("select * from MK_COUPON where id={0}", id);
            // Returns only the first table of the result set.
            return ODA.ExecuteDataSet(sql).Tables[0];
        }
        /// <summary>
        /// 优惠券修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Coupon_Update(MK_CouponEntity model)
        {
            // Dates are parsed by to_date with the mask 'yyyy-mm-dd hh24:mi:ss', so Bengindate and
            // Enddate must already be text in that shape. Numeric fields are inlined unquoted, and
            // the claimed-count column is not touched by an edit.
            string sql = string.Format("update MK_COUPON t set t.name='{0}',t.totalamt={1} ,t.flag={2},t.deductionamt={3},t.begindate=to_date('{4}','yyyy-mm-dd hh24:mi:ss'),t.enddate=to_date('{5}','yyyy-mm-dd hh24:mi:ss'),t.quantity={6} where t.id={7}", SqlText(model.Name), model.Totalamt, model.Flag, model.Deductionamt, SqlText(model.Bengindate), SqlText(model.Enddate), model.Quantity, model.Id);
            return ODA.ExecuteNonQuery(sql);
        }

        private static string SqlText(object value)
        {
            // Convert.ToString turns null into an empty string, and each ' becomes '', so it's
            // becomes it''s.
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
