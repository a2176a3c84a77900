/*
 * Serves the payment-job screens: two paged queries over the same payment view, delete and single
 * read by id, an insert inside a caller-supplied transaction, and an edit of the header. Reads and
 * writes use one Oracle access field. The paged queries each build a paging helper and return the
 * page count as text through a ref string. Delete, read and insert take tenant, chain or user ids
 * from the login context, while the edit takes identity and editor fields only from the entity.
 * The insert only joins the transaction it is given, so commit or rollback stays with the caller.
 */
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;
using System.Data.OracleClient;
using System.Data.Common;
namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 类名：BLLAccPayMent
    /// </summary>
    public class BLLAccPayMent
    {
        #region 字段及构造函数(Fields and constructor)

        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();//基于Oracle数据库的泛型访问类

        #endregion

        #region  方法(Method)
        /// <summary>
        /// 查询付款列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetPayMentListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intPageCount = 0;
            IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            // The table overload always sorts by id descending, so the highest id comes first.
            DataTable dt = dataHandle.GetDataObject("v_getaccpaymentinfoview",
                out intPageCount, pageIndex, strWhereCondition, "id", "desc", "查询付款作业信息");

            pageCount = intPageCount.ToString();

            return dt;
        }

        /// <summary>
        /// 查询付款列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataSet GetPayMenLbListInFo(ref string pageCount, int pageIndex, int pageSize, string strWhereCondition, string sortField, string sortDirectory, string strAggregate, string strGroupBy)
        {
            int intPageCount = 0;
            IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            // Unlike GetPayMentListInFo, this overload takes a page size plus caller-chosen sort,
            // aggregate and grouping. It returns the whole DataSet rather than one table.
            DataSet ds = dataHandle.GetDataObject(out intPageCount,
                "v_getaccpaymentinfoview", pageIndex, pageSize, strWhereCondition, sortField, sortDirectory, strAggregate, strGroupBy);
            pageCount = intPageCount.ToString();
            return ds;
        }

        /// <summary>
        /// 删除付款作业信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteAccPayMent(string id)
        {
            // Besides the row id, the procedure receives the tenant, chain and current user ids
            // from the login context, in that order ahead of the id.
            object[] parameters = { 
                                    LoginHelper.RentID,
                                    LoginHelper.ChainId,
                                    LoginHelper.UserId,
                                    id
                                };
            string result = _oracleDataAccess.ExecuteNonQuery("UP_ACCPayMent_DELETE", "删除付款作业", "rMessage", parameters).ToString();
            return result;
        }
        /// <summary>
        /// 获取付款作业信息
        /// </summary>
        /// <param name="id"></param>
        public DataTable GetPayMentInfo(string id, int flag)
        {
            // The flag is forwarded as the fourth argument without being checked here.
            object[] parameters = { 
                                    _c.ToInt(LoginHelper.RentID),
                                    _c.ToInt(LoginHelper.ChainId),
                                    id,
                                    flag
                                };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccPayMent_GetInFo", "获取付款作业信息", parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 增加付款作业
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string AddAccPayMentInFo(ACC_PAYMENTEntity entity, DbTransaction objTransaction)
        {
            // The creator id comes from LoginHelper and the creator name from a fresh BLLUser
            // lookup on every insert, so the entity's own creator fields are not sent.
            object[] parameters = { 
                                    _c.ToInt(LoginHelper.RentID),
                                    _c.ToInt(LoginHelper.ChainId), 
                                     entity.VENDORID, 
                                     entity.PAYMENTID,
                                     entity.ACCOUNTID, 
                                     entity.VOUCHERNO, 
                                     entity.EMPID,
                                     entity.EMPNAME,
                                     LoginHelper.UserId,
                                     new Common.BLLUser().GetUserName(),
                                     entity.REMARKS,
                                     entity.ACCTOUNTVENDORID
                                };

            
            // The call runs on the caller's transaction and nothing here commits. An exception
            // from the call is not caught, so it reaches the caller, who still holds the
            // transaction.
            string result = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_AccPayMent_Insert",
                                                              "[付款作业模块] 新增付款作业", "rMessage", parameters).ToString();
            return result;
        }

        /// <summary>
        /// 编辑付款作业表头
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string EditAccPayMent(ACC_PAYMENTEntity entity)
        {
            // Editor id and name come from the entity, not from the login context as in the
            // insert, so callers must fill EDITER and EDITNAME first. VENDORID is not sent by this
            // call.
            object[] parameters ={ 
                                     entity.ID,
                                     entity.PAYMENTID,
                                     entity.ACCOUNTID, 
                                     entity.VOUCHERNO, 
                                     entity.EMPID, 
                                     entity.EMPNAME,
                                     entity.EDITER,
                                     entity.EDITNAME,
                                     entity.REMARKS,
                                     entity.ACCTOUNTVENDORID
                                  };

            // Unlike the other writes in this class, this call passes no "rMessage" argument. The
            // stringified result is returned as is.
            return _oracleDataAccess.ExecuteNonQuery("Up_AccPayMent_Edit", "修改付款作业表头", parameters).ToString();
        }

        #endregion
    }
}
