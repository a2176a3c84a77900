/*
 * Records page errors (message, URL, line) against the logged-in tenant, chain and user, deletes
 * them by ID, and pages through them via a view. Insert and delete go through the shared data
 * access object with values from index 1, while the list uses DataHandleHelper with a
 * caller-supplied page size.
 */
using Zenberex.VCS_SAAS.Common;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.DbBase;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPageAbnormity
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public int AddAbnormity(string strMessage,string strUrl,string strLine)
        {
            object[] objPara = new object[7];
            // Tenant and chain go through _c.ToInt while the user ID is stored as given. The log
            // text is a fixed description with no time or operator.
            objPara[1] = _c.ToInt(LoginHelper.RentID);
            objPara[2] = _c.ToInt(LoginHelper.ChainId);
            objPara[3] = strMessage;
            objPara[4] = strUrl;
            objPara[5] = strLine;
            objPara[6] = LoginHelper.UserId;
            int result = oracleDataAccess.ExecuteNonQuery("up_PageAbnormity_Insert", "添加页面异常信息", objPara);
            return result;
        }
        public string DeleteAbnormity(string strId)
        {
            object[] objPara = new object[2];
            objPara[1] = strId;
            // Uses the overload whose first argument is 1 and passes no log description, returning
            // the result as a string.
            return oracleDataAccess.ExecuteNonQuery(1, "up_PageAbnormity_Delete", "rMessage", objPara).ToString();
        }
        public DataTable GetAbnormity(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            
            int count = 0;
            IPageDataHandle pdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = pdh.GetDataObject("v_PageAbnormity_GetInFo", out count, PageIndex, strWhereCondition, SortField, SortDirectory, "查询页面异常信息", pageSize);
            // The count filled in by GetDataObject is written to PageCount as text.
            PageCount = count.ToString();
            return dt;
        }
    }
}
