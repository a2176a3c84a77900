/*
 * Reads, adds, edits and deletes advance-receipt records and can reassign a record's customer.
 * Reads go through a paging helper over database views or through a stored procedure, and writes
 * go through stored procedures on one OracleDataAccess held by each instance. List methods create
 * a DataHandleHelper per call and pass back the helper's record count through a ref argument.
 * Write methods pack their values into an untyped object array and return the procedure's result
 * as a string. Add, edit and customer change take identity from LoginHelper and the user name from
 * BLLUser, so a login session must exist before they are called.
 */
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Interface;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.BLL.Common;
namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 描述: [预收付款-查询与编辑]
    /// </summary>
    public class BLLACC_Predictreceive
    {

        #region 查询预收款信息
        /// <summary>
        /// Rows come from V_GETPREDICTRECEIVE ordered by id descending. pageCount receives the
        /// helper's total record count as text, for example "37" when 37 rows match.
        /// </summary>
        public DataTable GetPredInfo(ref string pageCount, int pageIndex
           , string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle pagehandle = new DataHandleHelper();
            DataTable _dt = pagehandle.GetDataObject("V_GETPREDICTRECEIVE", ref recordCount, pageIndex, strWhereCondition, "id", "desc", "查询预收款信息");
            pageCount = recordCount.ToString();
            return _dt;
        }
        /// <summary>
        /// Unlike GetPredInfo, this passes the page size, sort, aggregate and group-by through to
        /// the DataSet overload of the helper, which fills intRecordCount by reference.
        /// </summary>
        public DataSet GetPredSumInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition,
            string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pagehandle = new DataHandleHelper();
            DataSet _ds = pagehandle.GetDataObject(ref intRecordCount, "V_GETPREDICTRECEIVE", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return _ds;
        }
        #endregion

        #region 查询发预收款到账确认

        /// <summary>
        /// 查询发预收款到账确认
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetPredListCheckInfo(ref string pageCount,
            int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle pagehandle = new DataHandleHelper();
            DataTable _dt = new DataTable();
            // Reads the view v_getapinfoview, ordered by id descending; pageCount gets the total
            // record count as text.
            _dt = pagehandle.GetDataObject("v_getapinfoview", ref recordCount, pageIndex, strWhereCondition, "id", "desc", "查询预收款信息");
            pageCount = recordCount.ToString();
            return _dt;
        }
        #endregion

        #region 添加预收款单
        /// <summary>
        /// RentID, ChainId and UserId come from the login session and the user name from BLLUser,
        /// not from objPred, so only the document fields are taken from the entity.
        /// </summary>
        public string AddPredInfo(ACC_PREDICTRECEIVEEntity objPred)
        {
            // The array carries no parameter names, so the position of each entry is what pairs it
            // with a procedure argument. The leading null takes the first slot, and everything
            // after it must keep this order.
            object[] objs = new object[] {
            null,
            objPred.CUSTOMERID,
            objPred.EMPID,
            objPred.EMPNAME,
            objPred.VOUCHERNO,
            objPred.AMT,
            objPred.PAYMENTID,
            objPred.ACCOUNTID,
            LoginHelper.RentID,
            LoginHelper.ChainId,
            LoginHelper.UserId,
            new BLLUser().GetUserName(),
            objPred.REMARKS
            };
            // The value ExecuteNonQuery returns is converted to a string and handed back unchanged
            // for the caller to interpret.
            return _oracleDataAccess.ExecuteNonQuery("UP_Accpred_INSERT", "添加预收款单", "rMessage", objs).ToString();
        }
        #endregion

        #region 删除预收款单
        /// <summary>
        /// 删除预收款单*
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeletePredInfo(string id)
        {
            // Only the record id follows the leading null; no session scope is sent with the
            // delete.
            object[] objs = new object[] { 
                null,
                id
            };

            string result = _oracleDataAccess.ExecuteNonQuery("up_accpred_delete", "删除预收款单", "rMessage", objs).ToString();
            return result;
        }
        #endregion

        #region 根据ID获取预收款单信息
        /// <summary>
        /// 根据ID获取预收款单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPredInfo(string id)
        {
            object[] objs = new object[] { 
                null,
                id
            };
            // Tables[0] assumes the procedure returns at least one result set.
            DataTable dt = _oracleDataAccess.ExecuteDataSet(" up_accpred_getinfo", "通过ID号获得预收账款信息", objs).Tables[0];
            return dt;
        }
        #endregion

        #region 根据系统配置，获得操作人
        /// <summary>
        /// 根据系统配置，获得操作人
        /// </summary>
        /// <returns></returns>
        public DataTable GetGetControlNameInfo()
        {
            int recordCount = 0;
            IPageDataHandle pagehandle = new DataHandleHelper();
            // Only page 1 is requested, with no sort. The filter is built as " and userid=" plus
            // the session user, for example " and userid=15" for user 15, so the result holds the
            // logged-in user's rows.
            DataTable _dt = pagehandle.GetDataObject("v_getCotrolUsernameinfo", ref recordCount, 1,
                " and userid=" + LoginHelper.UserId, "", "", "根据当前登录员获取账户默认操作员");
            return _dt;
        }

        #endregion

        #region 修改预收款单

        public string EditPredInfo(ACC_PREDICTRECEIVEEntity objPred)
        {
            // The order differs from AddPredInfo: RentID and ChainId are not sent, the user id and
            // name follow ACCOUNTID directly, and objPred.ID sits just before REMARKS.
            object[] objs = new object[] {
                null,
                objPred.CUSTOMERID,
                objPred.EMPID,
                objPred.EMPNAME,
                objPred.VOUCHERNO,
                objPred.AMT,
                objPred.PAYMENTID,
                objPred.ACCOUNTID,
                LoginHelper.UserId,
                new BLLUser().GetUserName(),
                objPred.ID,
                objPred.REMARKS
            
            };

            string result = _oracleDataAccess.ExecuteNonQuery("UP_accpred_Edit", "修改结算方式", "rMessage", objs).ToString();
            return result;
        }
        #endregion

        #region 指定客户
        /// <summary>
        /// 指定客户
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="custid"></param>
        /// <returns></returns>
        public string ChangeCust(string mid, string custid)
        {
            // mid and custid are followed by the session user id, the user name, RentID and
            // ChainId, in that order.
            object[] objs = new object[] { 
                null,
                mid,
                custid,
                LoginHelper.UserId,
                new BLLUser().GetUserName(),
                LoginHelper.RentID,
                LoginHelper.ChainId
            };

            // This call names aMessage, where the other procedure calls in the class name
            // rMessage.
            string result = _oracleDataAccess.ExecuteNonQuery("UP_accpred_ChangeCust", "指定客户", "aMessage", objs).ToString();
            return result;
        }
        #endregion
        /// <summary>
        /// Field initializers run before any constructor, so this data access object exists before
        /// any method runs even though it is declared last. Each instance of the class creates its
        /// own.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
    }
}
