/*
 * Records and lists customer complaints. The insert fills a positional parameter array from the
 * session's rent, chain and user ids, the entity's fields and the user name from BLLUser, runs
 * up_complain_insert and returns its integer result; the listing pages the v_getcomplaininfo view
 * sorted by id descending.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Interface.Common;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLComplain
    {

        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public int AddComplainInfo(BAS_COMPLAINEntity objComplain)
        {
            // A new BLLUser is created on each call just to fetch the operator's name for the
            // sixth slot; the order of the array must match up_complain_insert.
            object[] prams = { LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, objComplain.Contents, objComplain.Productid, new BLLUser().GetUserName(), objComplain.Contenttype, objComplain.Customerid, objComplain.Customername, objComplain.Businesstype };
            string strInfo = "   操作时间：" + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            int intResult = _oracleDataAccess.ExecuteNonQuery("up_complain_insert", "添加新投诉信息" + strInfo, prams);
            return intResult;
        }

        public DataTable GetComplainInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intCount = 0;
            IPageDataHandle pdh = new DataHandleHelper(); //得到接口实例

            DataTable dt = pdh.GetDataObject("v_getcomplaininfo", ref intCount, pageIndex,
                                             strWhereCondition,"id","desc","");

            // intCount is filled through ref by the paging call and handed back as a string.
            pageCount = intCount.ToString();
            return dt;
        }

    }
}
