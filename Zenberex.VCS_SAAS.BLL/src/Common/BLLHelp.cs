/*
 * Wraps the stored procedures for system help entries: a lookup by ID, insert, edit and delete,
 * plus a paged query over a help view. The four procedure calls fill an object array from index 1
 * upward. They pass it with an operation-log string built from the current time and
 * LoginHelper.UserId, so they depend on a logged-in user being set. The paged query goes through
 * DataHandleHelper instead.
 */
using Zenberex.VCS_SAAS.Common;
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using XFrame.DbBase;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLHelp
    {
        /// <summary>
        /// Created once per instance and shared by the four procedure calls.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable GetHelpInFo(string strID)
        {
            // Slot 0 stays null and parameters start at index 1, so each array is one longer than
            // the number of values it carries.
            object[] objPara = new object[2];
            objPara[1] = strID;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "系统帮助信息ID：" + strID;
            // Only the first table of the returned set is used, and the log text records the
            // requested ID.
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_Help_GetInFo", strOperateLog, objPara).Tables[0];
            return dt;
        }

        public string AddHelp(string ModuleId, string ModuleName, string Path)
        {
            object[] objPara = new object[4];
            objPara[1] = ModuleId;
            objPara[2] = ModuleName;
            objPara[3] = Path;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // Uses the overload that also takes the name "rMessage". Whatever it returns is
            // converted with ToString and handed back as the result.
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_Help_Insert",strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }

        public string EditHelp(string ModuleId, string ModuleName, string Path)
        {
           
            object[] objPara = new object[4];
            objPara[1] = ModuleId;
            objPara[2] = ModuleName;
            objPara[3] = Path;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // Unlike AddHelp, the edit log also records the module ID being changed.
            strOperateLog += "帮助信息ID：" + ModuleId;
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_Help_Edit", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }
        public string DeleteHelp(string ModuleId)
        {
                object[] objPara = new object[2];
                objPara[1] = ModuleId;
                string strOperateLog = "   操作时间：" + DateTime.Now + "。";
                strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
                strOperateLog += "被删除的帮助信息ID：" + ModuleId;
                string strResult = oracleDataAccess.ExecuteNonQuery
                            ("up_Help_Delete",strOperateLog, "rMessage", objPara).ToString();
                return strResult;
        }

        public DataTable GetHelpInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
                int count = 0;
                IPageDataHandle pdh = new DataHandleHelper();
                DataTable dt = new DataTable();
                // The count comes back through the out argument.
                dt = pdh.GetDataObject("v_gethelpinfo", out count, PageIndex, strWhereCondition, SortField, SortDirectory, "查询帮助信息");
                // The count is written into PageCount as text; for example, 37 becomes "37".
                PageCount = count.ToString();
                return dt;
        }
    }
}
