/*
 * Wraps bank-transfer records in Oracle stored procedures and one paged view, so callers never
 * build SQL here. Insert, edit and delete each send a positional object array that starts with
 * null, and return the procedure's rMessage output as a string. Reads return the first table of
 * the result. New records take their RentID and ChainId from LoginHelper, while edits and deletes
 * find a row by its ID alone.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// Summary description for BLLBankaccess
    /// </summary>
    public class BLLACCBankaccess
    {
        /// <summary>
        /// Created once per instance and used by every method except the paged list, which goes
        /// through DataHandleHelper instead.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// Inserts a transfer for the current rent and chain, with LoginHelper.UserId passed last
        /// as the operator. The entries carry no names, so their order must match the procedure's
        /// argument list; adding or moving a field means changing both sides together.
        /// </summary>
        public string AddBankaccessInset(ACC_BANKACCESSEntity objCheck)
        {
            object[] paras ={
                                        null,
                                        XFrame.Util._c.ToDecimal( LoginHelper.RentID),
                                        XFrame.Util._c.ToDecimal(LoginHelper.ChainId),
                                        objCheck.VOUCHERNO,
                                        objCheck.AMT,
                                        objCheck.REMARKS,
                                        objCheck.OUTACCOUNTID,
                                        objCheck.INACCOUNTID,
                                        objCheck.EMPID,
                                        objCheck.EMPNAME,
                                        LoginHelper.UserId
                                   };
            string _rIdvalue = _oracleDataAccess.ExecuteNonQuery("Up_ACCBankaccess_Insert", "添加银行转账信息", "rMessage", paras).ToString();         
            return _rIdvalue;
        }


        /// <summary>
        /// Unlike the insert, this array carries the record ID where the insert sends RentID and
        /// ChainId, so the two procedures take differently shaped argument lists.
        /// </summary>
        public string AddBankaccessEdit(ACC_BANKACCESSEntity objCheck)
        {
            object[] paras ={
                                        null,
                                        objCheck.ID,
                                        objCheck.VOUCHERNO,
                                        objCheck.AMT,
                                        objCheck.REMARKS,
                                        objCheck.OUTACCOUNTID,
                                        objCheck.INACCOUNTID,
                                        objCheck.EMPID,
                                        objCheck.EMPNAME,
                                        LoginHelper.UserId
                                   };
            string _rIdvalue = _oracleDataAccess.ExecuteNonQuery("Up_ACCBankaccess_Edit", "修改银行转账信息", "rMessage", paras).ToString();
            return _rIdvalue;
        }

        /// <summary>
        /// flag is passed straight to the procedure beside the numeric ID, and the caller decides
        /// what it selects. Tables[0] is read without a check, so the procedure must return at
        /// least one result set.
        /// </summary>
        public DataTable GetBankaccessInFo(string id,int flag)
        {
            object[] paras ={
                                       null,
                                       XFrame.Util._c.ToInt(id),
                                       flag
                                   };
            return _oracleDataAccess.ExecuteDataSet("Up_ACCBankaccess_GETINFO", "通过ID号获得银行信息", paras).Tables[0];
        }


        /// <summary>
        /// Rows come ordered by id descending. pageCount receives the total matching record count
        /// as text, not a number of pages.
        /// </summary>
        public DataTable GetBankAccessListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dataTable = pageDataHandle.GetDataObject("v_GETBankaccess", ref recordCount, pageIndex,
                    strWhereCondition, "id", "desc", "银行转账信息");
            pageCount = recordCount.ToString();
            return dataTable;
        }

        /// <summary>
        /// The id string is passed unconverted, unlike GetBankaccessInFo, which turns it into an
        /// int first.
        /// </summary>
        public string  DeleteBankaccess(string id)
        {
            object[] paras ={
                                        null,
                                        id
                                   };
            string strMessage = _oracleDataAccess.ExecuteNonQuery("UP_ACCBankaccess_DELETE", "删除银行转账信息", "rMessage", paras).ToString();
            return strMessage;
        }
     }
}
