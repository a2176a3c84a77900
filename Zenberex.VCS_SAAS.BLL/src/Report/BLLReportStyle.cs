/*
 * Report style settings: paged reads over three style views through the helper, plus insert, edit
 * and delete through procedures that return rMessage. The delete works per tenant and chain. The
 * insert and edit record the login user's id and name.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLReportStyle
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// <para>描述: 获取报表样式.</para>
        /// <para>日期: 2014年11月19日</para> 
        /// </summary>
        public DataTable GetReportStyleInFo(ref int PageCount, int PageIndex, int pageSize, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            DataSet dataSet = new DataSet();
            // Nine-argument DataSet overload with empty aggregate and group-by; only its first
            // table is returned, and the count stays an int rather than text.
            dataSet = pageHandle.GetDataObject(ref intRecordCount, "v_repotrstylegetinfo", PageIndex, pageSize, strWhereCondition, SortField, SortDirectory, "", "");
            dataTable = dataSet.Tables[0];
            PageCount = intRecordCount;
            return dataTable;
        }

        public string DeleteReportStyle(string rentid, string chainid)
        {
            // Removes styles for the given tenant and chain with no log text; the ids are passed
            // as strings.
            object[] os ={ null, rentid, chainid };
            string strRs = oracleDataAccess.ExecuteNonQuery("up_reportstyle_delete", "", "rMessage", os).ToString();

            return strRs;
        }

        public string InsertReportInsert(string styleid, string code, string reportname, string typeid, string rentid, string chainid)
        {
            // The style is written under the tenant and chain given by the caller, while the
            // operator id and name come from the login.
            object[] os ={ null, rentid, chainid, styleid, code, reportname, typeid, LoginHelper.UserId, new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName() };
            string strRs = oracleDataAccess.ExecuteNonQuery("UP_REPORTNEWSTYLE_INSERT", "添加报表样式", "rMessage", os).ToString();

            return strRs;
        }

        public string EditReportStyle(string styleid, string code, string reportname, string typeid)
        {
            // The edit identifies the style only by styleid, with no tenant or chain arguments.
            object[] os = { null,styleid, code, reportname, typeid, LoginHelper.UserId,new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName() };
            string strRs = oracleDataAccess.ExecuteNonQuery("UP_REPORTNEWSTYLE_Edit", "修改报表样式", "rMessage", os).ToString();

            return strRs;
        }

        public DataTable GetrepotrstyleIDgetinfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            // Paging over v_repotrstyleIDgetinfo with the helper's default page size and empty log
            // text.
            dataTable = pageHandle.GetDataObject("v_repotrstyleIDgetinfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "");
            PageCount = intRecordCount.ToString();
            return dataTable;
        }

        public DataTable GetrepotrselectStyleIDgetinfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            // Same paging over v_repotrselectStyleIDgetinfo; only the view name differs from the
            // method above.
            dataTable = pageHandle.GetDataObject("v_repotrselectStyleIDgetinfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "");
            PageCount = intRecordCount.ToString();
            return dataTable;
        }
    }
}
