/*
 * Reads and writes per-module default settings for the logged-in tenant and chain through stored
 * procedures. GetDefaulsetInfo is the single read path. SetControlIndex and ReadReportID both call
 * it with flag 1 and use only the TYPEVALUE column of the first row. AddDefaulset and
 * EditDefaulSet fill the same parameter layout and differ only in the procedure they run. Every
 * call takes tenant, chain and user from LoginHelper and sends a log text built from time, user
 * and module ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common.Helper;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLDefaulset
    {
        /// <summary>
        /// 数据库访问
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 取默认选择信息
        /// </summary>
        /// <param name="Moduleid"></param>
        /// <param name="intFlagID"></param>
        /// <returns></returns>
        public DataTable GetDefaulsetInfo(string Moduleid, int intFlagID)
        {
            // Slot 0 is left unset and the values start at slot 1: tenant, chain, module ID and
            // flag. The positions must match the parameters of UP_DefaultSet_GetInfo.
            object[] objParas = new object[5];
            objParas[1] = ((_c.ToDecimal(LoginHelper.RentID)));
            objParas[2] =(_c.ToDecimal(LoginHelper.ChainId));
            objParas[3] = Moduleid;
            objParas[4] = intFlagID;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "获取默认值ID:" + Moduleid;
            // Only the first table of the returned set is used.
            return oracleDataAccess.ExecuteDataSet("UP_DefaultSet_GetInfo",strLog, objParas).Tables[0];
        }
        /// <summary>
        /// 插入值
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="typevalue"></param>
        /// <param name="Moduleid"></param>
        /// <returns></returns>
        public string AddDefaulset(string typeid, string typevalue, string Moduleid)
        {

            // Slots 1 to 5 hold tenant, chain, type ID, type value and module ID, the same layout
            // EditDefaulSet uses.
            object[] objParas = new object[6];
            objParas[1] = (_c.ToDecimal(LoginHelper.RentID));
            objParas[2] =(_c.ToDecimal(LoginHelper.ChainId));
            objParas[3] = typeid;
            objParas[4] = typevalue;
            objParas[5] = Moduleid;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "插入默认值ID:" + Moduleid;
            // The call's result is turned into text and handed back unchanged; this method does
            // not inspect it.
            string intResult = oracleDataAccess.ExecuteNonQuery("Up_DefaultSet_Insert", strLog, "rMessage", objParas).ToString();            
            return intResult;
        }
        /// <summary>
        /// 为下拉框设置默认值
        /// </summary>
        /// <param name="Ddl">下拉框控件ID</param>
        /// <param name="strModuleId">报表ID</param>
        public void SetControlIndex(ref DropDownList Ddl, string strModuleId)
        {
            // The empty DataTable is replaced at once by the query result.
            DataTable dtbls = new DataTable();
            dtbls = GetDefaulsetInfo(strModuleId, 1);
            if (dtbls.Rows.Count > 0)
            {
                // FindByValue gives null when no item has the stored value. IndexOf(null) then
                // gives -1, which clears the selection instead of picking an item.
                Ddl.SelectedIndex = Ddl.Items.IndexOf(Ddl.Items.FindByValue(dtbls.Rows[0]["TYPEVALUE"].ToString()));
            }
        }
        /// <summary>
        /// 读取默认值
        /// </summary>
        /// <param name="strModuleId">模块id</param>
        public string ReadReportID(string strModuleId)
        {
            DataTable dtbls = new DataTable();
            dtbls = GetDefaulsetInfo(strModuleId, 1);
            if (dtbls.Rows.Count > 0)
            {
                // A stored TYPEVALUE of 7 returns "7". With no row the method returns an empty
                // string, so callers must treat "" as "no default".
                return dtbls.Rows[0]["TYPEVALUE"].ToString();
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// 修改值
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="typevalue"></param>
        /// <param name="Moduleid"></param>
        /// <returns></returns>
        public string EditDefaulSet(string typeid, string typevalue, string Moduleid)
        {
            // Mirrors AddDefaulset; only the procedure name and the log wording differ.
            object[] objParas = new object[6];
            objParas[1] = (_c.ToDecimal(LoginHelper.RentID));
            objParas[2] = (_c.ToDecimal(LoginHelper.ChainId));
            objParas[3] = typeid;
            objParas[4] = typevalue;
            objParas[5] = Moduleid;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "修改默认值ID:" + Moduleid;
            string intResult = oracleDataAccess.ExecuteNonQuery("UP_DefaultSet_Edit", strLog, "rMessage", objParas).ToString();
            return intResult;
        }
    }
}
