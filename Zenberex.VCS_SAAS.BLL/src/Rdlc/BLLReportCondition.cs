/*
 * Stores and fetches saved report query conditions, reads report configuration and job listings,
 * and keeps RDLC print data such as summed quantities and print counts. Each call goes through one
 * OracleDataAccess chosen at construction, either the login's default or one bound to an explicit
 * tenant id. The paged listing methods instead use the generic DataHandleHelper with a view or
 * table name.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.OracleClient;

namespace Zenberex.VCS_SAAS.BLL.Rdlc
{
    public class BLLReportCondition
    {
        OracleDataAccess oracleDataAccess = null;
        public BLLReportCondition(){
            oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }

        /// <summary>
        /// An empty string or "0" means no explicit tenant and uses the default data access; any
        /// other value is converted to an int and passed with 1 to the tenant-specific factory.
        /// </summary>
        public BLLReportCondition(string RentId)
        {
            if (RentId == "" || RentId == "0")
            {
                oracleDataAccess = OracleDataAccess.CreateDataAccess();
            }
            else
            {
                oracleDataAccess = OracleDataAccess.CreateDataAccess(XFrame.Util._c.ToInt(RentId), 1);
            }
        }

        public DataTable GetdtReportConfigInFo(string intFlag, string strID)
        {
            // Tenant and chain come from the login and are passed as they are, without int
            // conversion.
            object[] os = { null, strID, intFlag,LoginHelper.RentID,LoginHelper.ChainId };
            DataTable dataTable = new DataTable();
            dataTable = oracleDataAccess.ExecuteDataSet("up_ReportConfig_GetInFo", "", os).Tables[0];

            return dataTable;
        }

        public DataTable GetJobDataInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            dataTable = pageHandle.GetDataObject("XT_JOBINFO", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", pageSize);
            PageCount = intRecordCount.ToString();

            return dataTable;
        }

        /// <summary>
        /// Saves a where clause so it can be looked up later by id; the procedure's rMessage output
        /// is returned.
        /// </summary>
        public string AddReportConditionInset(string sqlWhere)
        {
            object[] os = { null, sqlWhere };
            string strRs = oracleDataAccess.ExecuteNonQuery("Up_ReportCondition_Insert", "添加报表查询语句", "rMessage", os).ToString();

            return strRs;
        }

        public string GetReportConditionInfo(string id)
        {
            object[] os = { null, id};
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("Up_ReportCondition_GETINFO", "通过ID号获查询语句", os).Tables[0]; 
            
            // With no matching row the method returns an empty string rather than throwing;
            // otherwise it returns the first row's "condition" column.
            if(dataTable.Rows.Count>0)
            {
                return dataTable.Rows[0]["condition"].ToString();
            }
            else
            {
                return "";
            }
        }


        public string DeleteReportCondition(string id)
        {
            object[] os = { null,id };
            string strRs = oracleDataAccess.ExecuteNonQuery("UP_ReportCondition_DELETE", "删除查询语句", "rMessage", os).ToString();

            return strRs;
        }
        /// <summary>
        ///    用于计算出RDLC报表中产品的累计数量
        /// </summary>
        public string RDLCOutSumQty(string flagid, string mid)
        {
            // Both ids are converted to ints; the result comes from the procedure's rSumQty output
            // parameter, not rMessage.
            object[] os = { null,XFrame.Util._c.ToInt(flagid),XFrame.Util._c.ToInt(mid) };
            string strRs = oracleDataAccess.ExecuteNonQuery("up_OutSumQty_GetInfo", "获取产品统计的数量", "rSumQty", os).ToString();
            return strRs;
        }

        /// <summary>
        /// 修改打印次数
        /// </summary>
        public string UpdatePrintFrequency(string Flag,string Mid)
        {
            // Chain id comes before rent id here, the reverse of most calls, and this order must
            // match UP_PrintFrequency_Edit; the output parameter name is lower-case "rmessage".
            object[] os = { null,LoginHelper.ChainId, LoginHelper.RentID,Flag, Mid };
            string strMessage = "   操作时间：";
            strMessage += DateTime.Now+"。";
            strMessage += "操作者ID："+LoginHelper.UserId+"。";
            string rsBoolean =oracleDataAccess.ExecuteNonQuery("UP_PrintFrequency_Edit", "单据类型:"+Flag+"修改打印次数"+strMessage, "rmessage", os).ToString();
            return rsBoolean;
        }
        /// <summary>
        /// Generic paged read in which the caller names the table or view and the page size through
        /// intDisplayNum.
        /// </summary>
        public DataTable GetProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            dataTable = pageHandle.GetDataObject(strTableName, ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", intDisplayNum);
            PageCount = intRecordCount.ToString();

            return dataTable;
        }
    }
}
