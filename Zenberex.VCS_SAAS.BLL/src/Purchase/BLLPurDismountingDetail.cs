/*
 * Business methods for package dismounting detail rows, held in PUR_PACKAGEDETAILEntity. There are
 * two paged reads over the same view, a single-row read for edit display, and insert, edit and
 * delete through stored procedures. The DataTable read returns its total as a string through a ref
 * parameter. The DataSet read also forwards aggregate and group-by text and returns the total as
 * an int. Writes add the login's RentID and ChainId, and insert also records the user ID and the
 * name from BLLUser, so a login context must exist before these calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    public class BLLPurDismountingDetail
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataTable GetPurDismountingDetailInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // The helper fills intCount by ref with its total, which is returned to the caller as
            // text through pageCount.
            var intCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable returnDataTable = iPageDataHandle.GetDataObject("v_getPurDismountingdetailinfo", ref intCount, pageIndex, strWhereCondition, sortField, sortDirectory
                , "查询回访项目设置信息", pageSize);
            pageCount = intCount.ToString();
            return returnDataTable;
        }

        //查询套件拆装明细列表信息：分页查询(返回数据集，带汇总)
        public DataSet GetPurDismountingDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize
                                                , string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // This overload forwards aggregate and group-by strings unchanged and lets the helper
            // set intRecordCount directly.
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataSet returnDataSet = new DataSet();
            returnDataSet = iPageDataHandle.GetDataObject(ref intRecordCount, "v_getPurDismountingdetailinfo", intPageIndex, pageSize
                                               , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return returnDataSet;
        }

        /// <summary>
        /// 查询编辑回显数据
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetPurDismountingDetailInFo(int intId, string strOperateLog, int intFlag)
        {
            // Slot 0 is null, then come the row ID, the login rent and chain IDs, and intFlag. The
            // caller's strOperateLog goes to the access call, and only Tables[0] is returned, so
            // the procedure must return at least one table.
            object[] objMyParam = new object[] {  null, intId, _c.ToInt(LoginHelper.RentID),
                                                  _c.ToInt(LoginHelper.ChainId),  intFlag };
            return _oracleDataAccess.ExecuteDataSet("up_PurDismountinDetail_GetInFo", strOperateLog, objMyParam).Tables[0];
        }

        public string AddPurDismountingDetailInfo(PUR_PACKAGEDETAILEntity objEntity, DbTransaction dbTransaction)
        {
            // Positions matter. After the null slot come rent and chain, PRODUCTID, QTY, MID,
            // TOTALQTY, the login user ID and the user name from a new BLLUser, then WHID,
            // PRODCODE, VENDORID, STKID and PRICE.
            object[] objMyParam = new object[] { null, _c.ToInt(LoginHelper.RentID),
                                                _c.ToInt(LoginHelper.ChainId),
                                                objEntity.PRODUCTID,
                                                objEntity.QTY,
                                                 objEntity.MID,
                                                objEntity.TOTALQTY,
                                                LoginHelper.UserId,
                                                new BLLUser().GetUserName(), objEntity.WHID, objEntity.PRODCODE,objEntity.VENDORID,objEntity.STKID,objEntity.PRICE};
            string myString = null;
            // A non-null transaction runs the insert inside the caller's unit of work. Otherwise
            // the standalone overload gets string.Empty as its second argument.
            if (dbTransaction != null)
            {
                myString = _oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PurDismountingDetail_Insert", "rMessage", objMyParam).ToString();
            }
            else
            {
                myString = _oracleDataAccess.ExecuteNonQuery("up_PurDismountingDetail_Insert", string.Empty, "rMessage", objMyParam).ToString();
            }
            return myString;
        }

        public string EditPurDismountingDetailInfo(PUR_PACKAGEDETAILEntity objEntity,decimal mQty)
        {
            // mQty goes as the last argument after the entity's QTY, MID, ID and PRICE, so the
            // procedure receives both quantities in one call. No rent or chain ID is sent.
            object[] objMyParam = new object[] {null,objEntity.QTY,objEntity.MID,objEntity.ID,objEntity.PRICE,mQty };
            // A suffix of the current time and user ID is appended to the description text that
            // names the edited ID.
            string RMessage = "   操作时间：";
            RMessage +=(System.DateTime.Now);
            RMessage += "操作者ID：" + LoginHelper.UserId;

            string myString = _oracleDataAccess.ExecuteNonQuery("up_PurDismountingDetail_Edit", "编辑套件拆装明细信息ID为'" + objEntity.ID + "'的信息" 
                + RMessage, "rMessage", objMyParam).ToString();
            return myString;
        }

        public string DeletePurDismountingDetail(int intId)
        {
            // Unlike edit, delete scopes the row by the login's rent and chain IDs as well as by
            // the row ID.
            object[] objMyParam = new object[] {  null, _c.ToInt(LoginHelper.RentID),
                                                 _c.ToInt(LoginHelper.ChainId),intId};
            string RMessage = "   操作时间：";
            RMessage += (System.DateTime.Now);
            RMessage += "操作者ID：" + LoginHelper.UserId;

            string myString = _oracleDataAccess.ExecuteNonQuery("up_PurDismountingDetail_Delete", "编辑套件拆装信息ID为'" + intId + "'的信息"
                + RMessage, "rMessage", objMyParam).ToString();
            return myString;
        }
    }
}
