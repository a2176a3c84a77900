/*
 * Reads, creates, edits and deletes payment write-off records by packing arguments into object
 * arrays and passing them to named Oracle stored procedures. All calls go through one shared
 * data-access instance, except the paged list, which reads the v_getCHECKPAY view through the
 * paging helper instead. Each array leaves slot 0 unset and fills parameters from index 1 in the
 * order the procedure expects. Inserts and edits stamp the current user from LoginHelper, and
 * inserts also stamp the chain and rent IDs. For writes, the procedure's result is returned to the
 * caller as a string.
 */
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLACC_CheckPay
    {
        /// <summary>
        /// Created once per BLLACC_CheckPay instance and shared by every method of that instance.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获得付款核销单信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public System.Data.DataTable GetCheckInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // The paging helper fills this int through its ref parameter. It is then handed back
            // to the caller as a string through pageCount. Rows are always ordered by id
            // descending.
            int PageCount = 0;
            IPageDataHandle PageDataHandle = new DataHandleHelper();
            System.Data.DataTable objDT = new System.Data.DataTable();
            objDT = PageDataHandle.GetDataObject("v_getCHECKPAY", ref PageCount, pageIndex, strWhereCondition, "id", "desc", "查询付款核销信息");
            pageCount = PageCount.ToString();
            return objDT;
        }

        /// <summary>
        /// 新增付款核销单
        /// </summary>
        /// <param name="objCheck"></param>
        /// <returns></returns>
        public string AddCheckInfo(ACC_CHECKPAYEntity objCheck)
        {
            // Twelve slots. Slots 1–7 come from the entity, slots 8–9 are the chain and rent IDs
            // converted to decimal, and slots 10–11 are the current user's ID and name.
            object[] objParams = new object[12];
           objParams[1] = objCheck.VENDORID;
           objParams[2] = objCheck.FTYPE;
           objParams[3] = objCheck.AMT;
           objParams[4] = objCheck.VOUCHERNO;
           objParams[5] = objCheck.EMPNAME;
           objParams[6] = objCheck.EMPID ;
            objParams[7] = objCheck.REMARKS ;
           objParams[8] = objParams[8] = _c.ToDecimal(LoginHelper.ChainId);
            objParams[9] = objParams[9] = _c.ToDecimal(LoginHelper.RentID);
            objParams[10] = LoginHelper.UserId;
            objParams[11] = new BLL.Common.BLLUser().GetUserName();
            string strResult = _oracleDataAccess.ExecuteNonQuery("UP_accCheckPay_INSERT", "添加付款核销单", "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// 根据ID删除付款核销单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteCheckInfo(string id)
        {
            // Only slot 1 is filled, and the ID is passed as the raw string without conversion.
            object[] objParams = new object[2];
            objParams[1] = id;
            string delResult = _oracleDataAccess.ExecuteNonQuery("up_acccheckpay_delete", "删除付款核销单", "rMessage", objParams).ToString();
            return delResult;
        }

        /// <summary>
        /// 根据ID获得付款核销单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public System.Data.DataTable GetCheckInfo(string id)
        {
            // Same two-slot layout as the delete call, and only the first table of the returned
            // DataSet is handed back.
            object[] objParams = new object[2];
            objParams[1] = id;
            return _oracleDataAccess.ExecuteDataSet(" up_accCheckPay_getinfo", "通过ID号获得付款核销单信息", objParams).Tables[0];
        }

         /// <summary>
        /// 编辑付款核销单信息
       /// </summary>
        /// <param name="checkId"></param>
        /// <param name="checkamt"></param>
        /// <returns></returns>
        public string EditCheckInfo(string checkId,string checkamt)
        {
            // Slots 1–2 record who made the edit. Slots 3–4 carry the new amount and the record
            // ID, both converted to decimal.
            object[] objParams = new object[5];
            objParams[1] = LoginHelper.UserId;
            objParams[2] = new BLLUser().GetUserName();
            objParams[3] = _c.ToDecimal(checkamt);
            objParams[4] = _c.ToDecimal(checkId);
            string strResult = _oracleDataAccess.ExecuteNonQuery("UP_acccheckpay_Edit", "修改付款核销", "rMessage", objParams).ToString();
            return strResult;
        }
    }
}
