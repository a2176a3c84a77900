/*
 * Maintains permission records and report permissions through stored procedures. Add, edit and
 * delete each build a positional parameter array from slot 1 onward and compose an operation note
 * with the current time and operator id. Each returns the call's result as a string. All reads go
 * through the five-argument GetPopedomInFo, whose intFlag picks the query. The by-id lookup, the
 * by-module list and the duplicate-code check ValidatePopedomCodeIsExit only vary the flag and the
 * filters they pass. The report-permission methods in the region follow the same pattern with
 * fixed note text.
 */
using System.Data;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;
    using Util = XFrame.Util;
    using System;
    using System.Data.SqlClient;

    /// <summary>系统模块业务逻辑层（BLL）。
    /// </summary>
    public class BLLPopedom
    {
        /// <summary>
        /// Shared by every method of the instance.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>添加权限
        /// </summary>
        /// <param name="objPopedom">权限实体类</param>
        /// <returns>操作数据库返回记录数量</returns>
        public string AddPopedom(XT_POPEDOMEntity objPopedom)
        {
            // Slot 0 is left null and the fields are placed by position from 1, with slot 6
            // carrying the operator id converted to int.
            object[] parms = new object[9];
            parms[1] = objPopedom.MODELID;
            parms[2] = objPopedom.OPERATETYPEID;
            parms[3] = objPopedom.POPEDOMCODE;
            parms[4] = objPopedom.FLAG;
            parms[5] = objPopedom.REMARK;
            parms[6] = Util._c.ToInt(LoginHelper.UserId);
            parms[7] = objPopedom.POPEDOMNAME;
            parms[8] = objPopedom.MODELNAME;

            // The note combines the current time, the logged-in user id and the entity's MODELID,
            // and is appended to the module label passed with the call.
            string strData = "   操作时间：" + DateTime.Now + "。";
            strData = strData + "操作者ID：" + LoginHelper.UserId + "。";
            strData = strData + "(添加权限)ID：" + objPopedom.MODELID;
            // Whatever ExecuteNonQuery returns is turned into a string for the caller.
            string strManager = oracleDataAccess.ExecuteNonQuery("up_Popedom_Insert", "[权限设置模块] 新增权限基础信息" + strData, "rMessage", parms).ToString();
            return strManager;
        }

        /// <summary>修改权限
        /// </summary>
        /// <param name="objPopedom">权限实体类</param>
        /// <returns>操作数据库返回记录数量</returns>
        public string EditPopedom(XT_POPEDOMEntity objPopedom)
        {
            // Same layout as AddPopedom except slot 6, which here holds the permission's own
            // POPEDOMID instead of the operator id.
            object[] parms = new object[9];
            parms[1] = objPopedom.MODELID;
            parms[2] = objPopedom.OPERATETYPEID;
            parms[3] = objPopedom.POPEDOMCODE;
            parms[4] = objPopedom.FLAG;
            parms[5] = objPopedom.REMARK;
            parms[6] = objPopedom.POPEDOMID;
            parms[7] = objPopedom.POPEDOMNAME;
            parms[8] = objPopedom.MODELNAME;

            string strData = "   操作时间：" + DateTime.Now + "。";
            strData = strData + "操作者ID：" + LoginHelper.UserId + "。";
            strData = strData + "(修改权限)ID：" + objPopedom.MODELID;
            string strManager = oracleDataAccess.ExecuteNonQuery("up_Popedom_Edit", "[权限设置模块] 修改权限基础信息" + strData, "rMessage", parms).ToString();
            return strManager;
        }

        /// <summary>删除权限
        /// </summary>
        /// <param name="strPopedomID">权限ID</param>
        /// <returns>操作数据库返回记录数量</returns>
        public string DeletePopedom(string strPopedomID)
        {
            // Only slot 1 is used, and the id is passed as the raw string.
            object[] parms = new object[2];
            parms[1] = strPopedomID;

            string strData = "   操作时间：" + DateTime.Now + "。";
            strData = strData + "操作者ID：" + LoginHelper.UserId + "。";
            strData = strData + "(删除权限)ID：" + strPopedomID;
            string strManager = oracleDataAccess.ExecuteNonQuery("up_Popedom_Delete", "[权限设置模块] 删除权限基础信息" + strData, "rMessage", parms).ToString();
            return strManager;
        }

        /// <summary>根据PopedomId获取权限详细信息
        /// </summary>
        ///<param name="strPopedomId">权限ID</param>
        /// <returns>例中：返回0：PopedomID|1：POPEDOMCODE|2：PopedomName|3：RootID|4：ParentID|5：Remark|6：Creator|7：CreatorName|8：Flag</returns>
        public DataTable GetPopedomInFoByPopedomId(string strPopedomId)
        {
            // Flag 1 selects by permission id, and the non-empty text is passed as the operation
            // note.
            return GetPopedomInFo(strPopedomId, 1, "", "", "浏览指定权限详细信息");
        }

        /// <summary>根据权限ModuleId获取权限列表信息
        /// </summary>
        /// <param name="strmodelid">模块ID</param>
        /// <returns>权限列表信息</returns>
        public DataTable GetPopedomInFo(string strmodelid)
        {
            // Flag 2 with only the module id filled lists that module's permissions.
            return GetPopedomInFo("", 2, "", strmodelid, "浏览权限详细信息");
        }

        /// <summary>权限号是否重复
        /// </summary>
        /// <param name="strPopedomCode">权限号</param>
        /// <param name="strPopedomID">权限ID</param>
        /// <param name="strModelID">模块ID</param>
        /// <returns>重复：返回false。不重复：返回true。</returns>
        public bool ValidatePopedomCodeIsExit(string strPopedomCode, string strPopedomID, string strModelID)
        {
            // An empty id means the code is checked for a new permission, so flag 3 looks it up
            // within the module; otherwise flag 4 also supplies the permission id. Any row found
            // means the code is taken, so the result is false. For example, checking code A01 in
            // module 5 when A01 already exists there returns false.
            if (strPopedomID == "")
            {
                if (GetPopedomInFo("", 3, strPopedomCode, strModelID, "").Rows.Count > 0) { return false; } else { return true; }
            }
            else
            {
                if (GetPopedomInFo(strPopedomID, 4, strPopedomCode, strModelID, "").Rows.Count > 0) { return false; } else { return true; }
            }
        }

        /// <summary>权限信息
        /// </summary>
        /// <param name="strPopedomId">权限ID</param>
        /// <param name="intFlag">查询类型。1：根据ID。2：全部。3：根据ParentID和rootid。</param>
        /// <param name="strPopedomCode">权限号，仅在intFlag=3时生效。</param>
        /// <param name="strModuleID">模块ID，仅在intFlag=3时生效。</param>
        /// <param name="strOperateLog">操作记录，当此注明时有日志记录。无则不记录日志。</param>
        /// <returns>返回DataTable，权限信息。</returns>
        public DataTable GetPopedomInFo(string strPopedomId, int intFlag, string strPopedomCode, string strModuleID, string strOperateLog)
        {
            // All four filters are always sent, with empty strings where the caller has no value.
            object[] parms = new object[5];
            parms[1] = strPopedomId;
            parms[2] = intFlag;
            parms[3] = strPopedomCode;
            parms[4] = strModuleID;

            string strData = "   操作时间：" + DateTime.Now + "。";
            strData = strData + "操作者ID：" + LoginHelper.UserId + "。";
            // The time and operator text is appended to strOperateLog, and only the first table of
            // the returned DataSet is handed back.
            return oracleDataAccess.ExecuteDataSet("up_Popedom_GetInFo", strOperateLog + strData, parms).Tables[0];
        }
        #region
        /// <summary>添加报表权限
        /// </summary>
        /// <param name="vReportID">报表ID</param>
        /// <param name="vpopedomcode">权限号</param>
        /// <param name="vremark">备注</param>
        /// <param name="vPOPEDOMNAME">权限名称</param>
        /// <param name="vReportNAME">报表名称</param>
        /// <returns>操作数据库返回记录数量</returns>
        public string AddReportPopedom(string vReportID, string vpopedomcode, string vremark, string vPOPEDOMNAME, string vReportNAME)
        {
            // Slots 1 to 6 are filled, and the operator id goes in as the login string without int
            // conversion.
            object[] parms = new object[7];
            parms[1] = vReportID;
            parms[2] = vpopedomcode;
            parms[3] = vremark;
            parms[4] = LoginHelper.UserId;
            parms[5] = vPOPEDOMNAME;
            parms[6] = vReportNAME;



            // Fixed note text, without the time and operator suffix used by the methods above.
            string strManager = oracleDataAccess.ExecuteNonQuery("up_ReportPopedom_Insert", "[添加报表权限] 新增添加报表权限基础信息", "rMessage", parms).ToString();
            return strManager;
        }

        /// <summary>删除报表权限
        /// </summary>
        /// <param name="vReportID">报表ID</param>
        /// <returns>操作数据库返回记录数量</returns>
        public string DeleteReportPopedom(string vReportID)
        {
            // Removes by report id alone, with only slot 1 set.
            object[] parms = new object[2];
            parms[1] = vReportID;

            string strManager = oracleDataAccess.ExecuteNonQuery("up_ReportPopedom_Delete", "[删除报表权限] ", "rMessage", parms).ToString();
            return strManager;
        }
        #endregion
    }
}
