/*
 * Wraps stage-advancement records for sales opportunities: one paged read of the view
 * V_CRMSTAGERECOMMENDED, plus insert, edit and delete, each passing a positional parameter array
 * to a stored procedure through the class's OracleDataAccess instance. The write methods take
 * tenant and chain ids from the LoginHelper session rather than from the entity. Each write
 * appends a log suffix with the current time, the user id and the record key to the operation
 * description. It then returns the text the procedure reports through its rmessage output.
 */
using System;
using System.Data;
using XFrame.Util;
using XFrame.Core.Security;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.CRM
{
    public class BLLStargeRecommended
    {
        /// <summary>
        /// Created once per instance and shared by all three write methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
       
        /// <summary>
        /// 返回阶段推进列表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable  GetStargeRecommendedInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            //获取 分页数，
            int TempCount = 0;
            IPageDataHandle _dataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();

            // TempCount goes in by ref and GetDataObject fills it. The value is handed back as a
            // string through PageCount, so the caller sees "0" if the helper leaves it untouched.
            // The last argument is only the operation description.
            dt = _dataHandle.GetDataObject("V_CRMSTAGERECOMMENDED", ref TempCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取所客户对应阶段推进信息");
            PageCount = TempCount.ToString();
            return dt;
        }
       
        /// <summary>
        /// 添加客户的阶段推进信息
        /// </summary>
        /// <param name="objChance"></param>
        /// <returns>执行消息</returns>
        public string AddStargeRecommended( CRM_STAGERECOMMENDEDEntity  objChance )
        {
            
            // Nine slots, and slot 0 is never assigned, so it stays null. Slots 1 to 8 hold
            // tenant, chain, stage date, state, possibility, remark, opportunity id and phase, in
            // that order.
            object[] objParam = new object[9];
            // Tenant and chain come from the logged-in session, so the entity's own tenant values,
            // if any, are not used.
            objParam[1] = XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.RentID);
            objParam[2] = XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId);
            objParam[3] = objChance.STARGEDATE;
            objParam[4] = objChance.STATE;
            objParam[5] = objChance.POSSIBILITY;
            objParam[6] = objChance.REMARK;
            objParam[7] = objChance.CHANCEID;
            objParam[8] = objChance.PHASE;
            //操作者和时间等日志记录
            string rnLog = "   操作时间：" + System.DateTime.Now + "。";
            rnLog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            rnLog += "商机主表ID：" + objChance.CHANCEID + "。";
            // ToString() is applied straight to the call's return value. A null return would throw
            // here instead of giving an empty message.
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_CRMSTAGERECOMMENDED_Insert", "新增客户对应阶段推进信息" + rnLog, "rmessage", objParam).ToString();
            return rMessage;
            
        }
       

        /// <summary>
        /// 修改阶段推进信息
        /// </summary>
        /// <param name="objChance"></param>
        /// <returns>执行消息</returns>
        public string EditStargeRecommended(CRM_STAGERECOMMENDEDEntity objChance)
        {

            // Same layout as the insert, with ten slots and slot 0 unset. Slot 9 adds the record's
            // own ID.
            object[] objParam = new object[10];
            objParam[1] = XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.RentID);
            objParam[2] = XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId);
            objParam[3] = objChance.STARGEDATE;
            objParam[4] = objChance.STATE;
            objParam[5] = objChance.POSSIBILITY;
            objParam[6] = objChance.REMARK;
            objParam[7] = objChance.CHANCEID;
            objParam[8] = objChance.PHASE;
            objParam[9] = objChance.ID;
            //操作者和时间等日志记录
            string rnLog = "   操作时间：" + System.DateTime.Now + "。";
            rnLog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            // The edit log keys on the record ID, whereas the insert log keys on the opportunity
            // id.
            rnLog += "ID：" + objChance.ID + "。";
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_CRMSTAGERECOMMENDED_Edit", "编辑客户对应阶段推进信息" + rnLog, "rmessage", objParam).ToString();
            return rMessage;

        }

        /// <summary>
        /// 删除阶段推进信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns>执行消息</returns>
        public string DeleteStargeRecommendedInFo( int id  )
        {

            // Only slot 1 is filled, with the id. Unlike insert and edit, no tenant or chain is
            // passed.
            object[] objParam = new object[2];
            objParam[1] = id;
            //操作者和时间等日志记录
            string rnLog = "   操作时间：" + System.DateTime.Now + "。";
            rnLog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            rnLog += "ID：" + id + "。";
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_CRMSTAGERECOMMENDED_Delete", "删除客户对应阶段推进信息" + rnLog, "rmessage", objParam).ToString();
            return rMessage;

        }

      
    }
}
