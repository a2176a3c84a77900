/*
 * Stores and edits lines of online stock in/out requests through Oracle stored procedures, and
 * reads them back by paging over the stk_onlinestoredetail table. Insert, edit and delete build
 * positional argument arrays that mix entity fields with the rent and chain ids from LoginHelper.
 * Each call also passes a description string stamped with the current time and user id. The insert
 * can join a caller-supplied DbTransaction. GetOnlineStoreDetialById builds a filter and reuses
 * the paged query.
 */
namespace Zenberex.VCS_SAAS.BLL.Stock
{
    using System;
    using Zenberex.BelreMex.Contract.Data;
    using System.Data;
    using System.Data.Common;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity.Stock;
    using Zenberex.VCS_SAAS.Interface.Common;
    using XFrame.Util;

    public class BLLOnlineStoreDetial
    {
        /// <summary>
        /// Set only by one of the two constructors, which decides how the data access is created.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;

        public BLLOnlineStoreDetial()
        {
            this._oracleDataAccess = OracleDataAccess.CreateDataAccess();

        }

        public BLLOnlineStoreDetial(string strRentId)
        {
            // Here the data access is built from the given rent id instead of the logged-in
            // session, with a fixed second argument of 1.
            this._oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
        }

     

        public string AddOnlineStoreDetialInfo(STK_OnlineStoreDetailEntity entity, string whidName, DbTransaction objTransaction)
        {
            // Order is fixed by the procedure's parameters, and whidName travels last after the
            // entity fields. Rent and chain ids are converted before being sent.
            object[] objArray1 = new object[] { null, entity.Price, entity.QTY, entity.Remark, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), entity.ProdId, entity.MId, entity.Whid, entity.Code, entity.ProdName, entity.FitcharName, entity.SPEC, entity.UnitName, entity.AddressName, entity.Drawon, entity.FeatureCode, whidName };
            // Built on every call, so the label carries the time and user of this particular
            // insert.
            string oraProName = string.Format("新增在线申请出入库明细。 操作时间：{0}。操作者ID：{1}。", DateTime.Now, LoginHelper.UserId);
            // With a transaction the insert runs inside the caller's transaction; without one it
            // is issued as a standalone call.
            if (objTransaction != null)
            {
                return this._oracleDataAccess.ExecuteNonQuery(objTransaction, "up_StkOnlineStoreDetail_Insert", oraProName, "rMessage", objArray1).ToString();
            }
            return this._oracleDataAccess.ExecuteNonQuery("up_StkOnlineStoreDetail_Insert", oraProName, "rMessage", objArray1).ToString();
        }

        public string DeleteOnlineStoreInfo(string id, string mid)
        {
            // mid precedes id in the arguments, the reverse of the method's parameter order.
            object[] objArray1 = new object[] { null, _c.ToInt(mid), _c.ToInt(id), _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId) };
            string oraProName = string.Format(" 删除在线申请出入库明细记录。操作时间{0}。操作者ID：{1}。主表ID：{2}。", DateTime.Now, LoginHelper.UserId, id);
            return this._oracleDataAccess.ExecuteNonQuery("up_StkOnlinestoredetail_Delete", oraProName, "rMessage", objArray1).ToString();
        }

        public DataTable GetOnlineStoreDetialById(string id)
        {
            // Only id is escaped, by doubling single quotes, so a'b becomes 'a''b'. A null id
            // becomes an empty string, giving Id=''. Rent and chain ids are inserted as they are.
            string strWhereCondition = string.Format(" AND Id='{0}' AND rentid='{1}' AND chainid='{2}'", (id ?? string.Empty).Replace("'", "''"), LoginHelper.RentID, LoginHelper.ChainId);
            int pageCount = 0;
            // Requests page 1 with a page size of 1 and no sort, and ignores the count returned
            // through pageCount.
            DataTable onlineStoreDetialInfo = this.GetOnlineStoreDetialInfo(ref pageCount, 1, strWhereCondition, "", "", 1);
            return onlineStoreDetialInfo;
        }

        public DataTable GetOnlineStoreDetialInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int num = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Unlike the depot query, this call passes pageSize through to the helper and hands
            // the count back as an int.
            DataTable table = objDataHandle.GetDataObject("stk_onlinestoredetail", ref num, pageIndex, strWhereCondition, sortField, sortDirectory, "获取在线申请出库信息", pageSize);
            pageCount = num;
            return table;
        }

        public string EditOnlineStoreInfo(STK_OnlineStoreDetailEntity entity)
        {
            // RefBillId is sent here but not on insert, while the insert's descriptive fields
            // (code, names, spec and others) are not sent. Id and MId come last.
            object[] objArray1 = new object[] { null, entity.Price, entity.QTY, entity.Remark, entity.RefBillId, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), entity.Id, entity.MId };
            string oraProName = string.Format("更新在线申请出入库明细表信息。 操作时间：{0}。操作者ID：{1}。主表ID：{2}", DateTime.Now, LoginHelper.UserId, entity.MId);
            return this._oracleDataAccess.ExecuteNonQuery("up_StkOnlinestoredetail_Edit", oraProName, "rMessage", objArray1).ToString();
        }
    }
}
