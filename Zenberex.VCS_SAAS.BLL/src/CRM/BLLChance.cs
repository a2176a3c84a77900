/*
 * Handles opportunity (商机) records for the CRM module: a paged read from the v_crmchance view,
 * plus insert, edit and delete calls. Each write packs its values into an object array and runs
 * one Oracle stored procedure through the shared oracleDataAccess field. Insert and edit add the
 * tenant and chain from LoginHelper, every write builds a timestamped log text with the operator
 * ID, and each returns what the procedure gives back through rmessage as a string. No method keeps
 * state between calls, so they can be called in any order.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

using Zenberex.VCS_SAAS.Entity;
using System;

using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.CRM
{
    /// <summary>
    /// 商机信息
    /// </summary>
    public class BLLChance
    {
        /// <summary>
        /// One data-access object per BLLChance instance, used by all three write methods; the
        /// paged read goes through DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 查询商机信息
        public DataTable GetChanceInFo(ref String PageCount,
            int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int totalCount = 0;
           IPageDataHandle myHandle = new DataHandleHelper();

            DataTable myDT = new DataTable();
            // Passes 10 where the other paged reads in this program pass their pageSize argument,
            // so callers cannot change the page length here; totalCount is filled by reference.
            myDT = myHandle.GetDataObject("v_crmchance", ref totalCount,
                PageIndex, strWhereCondition, SortField, SortDirectory, "查看商机信息", 10);

            // PageCount receives totalCount as text, so 53 becomes "53"; any conversion to a page
            // number is left to the caller.
            PageCount = totalCount.ToString();
            return myDT;
        }
        #endregion

        #region 新增商机
        /// <summary>
        /// 新增会员销售机会信息
        /// </summary>
        /// <returns></returns>
        public string AddChanceInFo(CRM_CHANCEEntity objChance)
        {
            // Index 0 is never assigned and stays null, and values fill 1 to 13; moving an entry
            // changes which value lands in each position the procedure receives.
            object[] objparam = new object[14];
            objparam[1] = objChance.TITLE;
            objparam[2] = objChance.CUSTOMERID;
            objparam[3] = objChance.LINKMAINID;
            objparam[4] = objChance.SIGNDATE;
            objparam[5] = objChance.PLANMONEY;
            objparam[6] = objChance.PHASE;
            objparam[7] = objChance.POSSIBILITY;
            objparam[8] = objChance.STATE;
            // Tenant and chain come from the logged-in session, not from objChance.
            objparam[9] = _c.ToDecimal(LoginHelper.RentID);
            objparam[10] = _c.ToDecimal(LoginHelper.ChainId);
            objparam[11] = objChance.DEMAND;
            objparam[12] = objChance.DISPLAYDATE;
            objparam[13] = objChance.REMARK;

            // DateTime.Now is turned into text with the current culture, so the time in the log
            // varies with server settings.
            string logRemark = "   操作时间：" + DateTime.Now + "。";
            logRemark += "操作者ID：" + LoginHelper.UserId + "。";
            logRemark += "标题：" + objChance.TITLE + "。";
            logRemark += "供应商ID：" + objChance.CUSTOMERID + "。";

            // The description is the operation label followed by logRemark, e.g. "新增商机信息
            // 操作时间：…。操作者ID：7。标题：…。"; the call's result is returned as text.
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_CrmChance_Insert", "新增商机信息" + logRemark, "rmessage", objparam).ToString();
            return rMessage;
        }
        #endregion

        #region 编辑商机信息
        /// <summary>
        /// 编辑商机信息
        /// </summary>
        /// <param name="objChance"></param>
        /// <returns></returns>
        public string EditChanceInFo(CRM_CHANCEEntity objChance)
        {
            // Same layout as the insert shifted by one: ID goes first at index 1, so TITLE moves
            // to 2 and REMARK ends at 14.
            object[] objparam = new object[15];
            objparam[1] = objChance.ID;
            objparam[2] = objChance.TITLE;
            objparam[3] = objChance.CUSTOMERID;
            objparam[4] = objChance.LINKMAINID;
            objparam[5] = objChance.SIGNDATE;
            objparam[6] = objChance.PLANMONEY;
            objparam[7] = objChance.PHASE;
            objparam[8] = objChance.POSSIBILITY;
            objparam[9] = objChance.STATE;
            objparam[10] = _c.ToDecimal(LoginHelper.RentID);
            objparam[11] = _c.ToDecimal(LoginHelper.ChainId);
            objparam[12] = objChance.DEMAND;
            objparam[13] = objChance.DISPLAYDATE;
            objparam[14] = objChance.REMARK;

            string logRemark = "   操作时间：" + DateTime.Now + "。";
            logRemark += "操作者ID：" + LoginHelper.UserId + "。";
            logRemark += "ID：" + objChance.ID + "。";
            logRemark += "标题：" + objChance.TITLE + "。";
            logRemark += "供应商ID：" + objChance.CUSTOMERID + "。";

            string rMessage = oracleDataAccess.ExecuteNonQuery("up_CrmChance_Edit", "修改商机信息" + logRemark, "rmessage", objparam).ToString();
            return rMessage;
        }
        #endregion

        #region 删除商机信息
        /// <summary>
        /// 删除商机信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteChanceInFo(int id)
        {
            // Only the id is sent, at index 1; no tenant or chain is passed from here.
            object[] objparam = new object[2];
            objparam[1] = id;

            string logRemark = "   操作时间：" + DateTime.Now + "。";
            logRemark += "操作者ID：" + LoginHelper.UserId + "。";
            logRemark += "ID：" + id + "。";
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_CrmChance_Delete", "删除商机信息" + logRemark, "rmessage", objparam).ToString();
            return rMessage;
        }
        #endregion
    }
}
