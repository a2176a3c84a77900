/*
 * Wraps the paged list, insert, delete, single-row read and amount edit for a payment write-off
 * detail table. Each of these goes through the Oracle access field or a fresh paging helper. The
 * paged list returns its count as text through a ref string. The insert stamps tenant and chain
 * ids from the login context ahead of the entity's reference fields.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 类名：BLLACC_CheckPayDetailRed
    /// </summary>
    public class BLLACC_CheckPayDetailRed
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region  方法(Method)

        /// <summary>
        /// 付款核销查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetCheckDetailRedInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intPageCount = 0;
            IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            // The list always reads the table sorted by id descending, so the highest id comes
            // first.
            DataTable dt = dataHandle.GetDataObject("ACC_CHECKPAYDetail1", out intPageCount, pageIndex, strWhereCondition, "id", "desc", "查询付款核销红单明细信息");

            // The helper's out argument replaces the initial 0. The count is then returned as text
            // because the ref parameter is a string.
            pageCount = intPageCount.ToString();
            return dt;
        }
        /// <summary>
        /// 添加付款核销
        /// </summary>
        /// <param name="objCheck"></param>
        /// <returns></returns>
        public string AddCheckInfo(ACC_CHECKPAYDETAIL1Entity objCheck)
        {
            // Tenant and chain ids from the login context go first. Then come the master id, the
            // referenced bill's id, code and type, and finally the amount.
            object[] parameters = {                                   
                                   _c.ToInt(LoginHelper.RentID),
                                   _c.ToInt(LoginHelper.ChainId),
                                   objCheck.MID,
                                   objCheck.REFBILLID,
                                   objCheck.REFCODE,
                                   objCheck.REFBILLTYPEID,
                                   objCheck.AMT
                                };
            return _oracleDataAccess.ExecuteNonQuery("UP_accCheckPayDetail1_INSERT", "添加付款核销单", "rMessage", parameters).ToString();
        }

        /// <summary>
        /// 删除付款核销
        /// </summary>
        /// <param name="mid"></param>
        public string DeleteCheckInfo(string mid)
        {
            object[] parameters = { mid };
            // Only the id is sent, with no tenant or chain ids, and the stringified result is
            // returned unchanged.
            string result = _oracleDataAccess.ExecuteNonQuery("up_acccheckpayDetail1_delete",
                                                                  "删除付款核销红单", "rMessage", parameters).ToString();
            return result;
        }

        /// <summary>
        /// 获取付款核销单详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetCheckInfo(string id)
        {
            object[] parameters = { id };
            // Only the first result table is returned.
            return _oracleDataAccess.ExecuteDataSet(" up_accCheckPayDetail1_getinfo", "通过ID号获得付款核销红单信息", parameters).Tables[0];

        }


        /// <summary>
        /// Changes the amount of the one write-off row named by checkId. Both values are sent as
        /// decimals, with no tenant, chain or user id attached.
        /// </summary>
        public string EditCheckInfo(decimal checkId, decimal amt)
        {
            object[] parameters = {  
                                   checkId ,amt
                                };

            return _oracleDataAccess.ExecuteNonQuery("UP_acccheckpaydetail1_Edit", "修改付款核销", "rMessage", parameters).ToString();

        }
        

        #endregion
    }
}
