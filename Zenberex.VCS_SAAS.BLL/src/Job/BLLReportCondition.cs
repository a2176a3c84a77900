/*
 * Manages report query conditions: a paged list read from v_getconditionview, and insert, update
 * and delete through the UP_condition_* procedures. Every writer passes an empty log text and
 * "rMessage" with a positional array whose slot 0 is unset, and returns the call's result as a
 * string.
 */
using System.Data;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Data;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Job
{
    public class BLLReportCondition
    {

        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取报表查询条件信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetReportConditionInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int PageIndexCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Sort field and direction come from the caller. The total page count comes back
            // through PageIndexCount and is returned as a string.
            objDataTable = objDataHandle.GetDataObject("v_getconditionview", ref PageIndexCount, PageIndex,
                                strWhereCondition, SortField, SortDirectory, "查询报表信息");
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }
        /// <summary>
        /// 新增报表查询条件
        /// </summary>
        /// <returns></returns>
        public string AddReportCondition(int TYPEID, string NAME, int TAGID, int TYPEVALUE, string DATAFIELD, string CONTROLID, int FLAG, int OPERATEFLAG)
        {
            // The eight arguments go into slots 1 to 8 in signature order. TYPEID, TAGID,
            // TYPEVALUE, FLAG and OPERATEFLAG are ints; the others are strings.
            object[] objTemp = new object[9];
            objTemp[1] = TYPEID;
            objTemp[2] = NAME;
            objTemp[3] = TAGID;
            objTemp[4] = TYPEVALUE;
            objTemp[5] = DATAFIELD;
            objTemp[6] = CONTROLID;
            objTemp[7] = FLAG;
            objTemp[8] = OPERATEFLAG;

            string strResult = oracleDataAccess.ExecuteNonQuery("UP_condition_Insert", "", "rMessage", objTemp).ToString();
            return strResult;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public string EditReportCondition(int ID, int TYPEID, string NAME, int TAGID, int TYPEVALUE, string DATAFIELD, string CONTROLID, int FLAG, int OPERATEFLAG)
        {
            // ID takes slot 1 and every Add field moves up one slot. For example, CONTROLID is in
            // slot 6 in Add and slot 7 here.
            object[] objTemp = new object[10];
            objTemp[1] = ID;
            objTemp[2] = TYPEID;
            objTemp[3] = NAME;
            objTemp[4] = TAGID;
            objTemp[5] = TYPEVALUE;
            objTemp[6] = DATAFIELD;
            objTemp[7] = CONTROLID;
            objTemp[8] = FLAG;
            objTemp[9] = OPERATEFLAG;

            string strResult = oracleDataAccess.ExecuteNonQuery("UP_condition_update", "", "rMessage", objTemp).ToString();
            return strResult;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="strMid"></param>
        /// <returns></returns>
        public string DeleteReportCondition(string strMid)
        {
            // strMid is passed as a string, with no conversion to int.
            object[] objTemp = new object[2];
            objTemp[1] = strMid;

            string strResult = oracleDataAccess.ExecuteNonQuery("UP_condition_DELETE", "", "rMessage", objTemp).ToString();
            return strResult;
        }
    }
}
