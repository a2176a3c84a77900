/*
 * Reads and maintains follow-up visit item settings. Listing reads ser_callback through the paged
 * reader. Reading a single item, inserting, editing and deleting each call a stored procedure
 * through the instance's OracleDataAccess. Each passes an object array whose slot 0 stays null.
 * Writes return the call's result as a string. Each write also passes a log text made of a
 * description, the current time and the operator ID.
 */
using SAAS.DAL;
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLCallBack
    {
        /// <summary>
        /// Used by the single-item read and all three write methods; the list method uses
        /// DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取回访项目设置
        /// </summary>
        public DataTable GetCallBackInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Page index, sort and pageSize are passed straight through; no tenant clause is
            // added, so the caller's condition is the only filter applied here.
            dt = ob.GetDataObject("ser_callback", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息",pageSize);
            PageCount = iPageCount.ToString();
            return dt;
        }
        /// <summary>
        /// 获取回访项目设置信息
        /// </summary>
        /// <param name="intID">回访项目ID</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intFlag">标志</param>
        public DataTable GetCallBackInFo(int intID, string strOperateLog,int intFlag)
        {
            object[] obj = new object[5];
            obj[1] = intID;//回访项目ID
            obj[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            obj[4] = intFlag;
            // Tenant and chain go through _c.ToInt and intFlag goes in slot 4; the caller's text
            // serves as the log, and only the first table of the result is returned.
            return oracleDataAccess.ExecuteDataSet("up_CallBack_GetInFo", strOperateLog, obj).Tables[0];
        }
        /// <summary>
        /// 新增一条回访项目设置信息
        /// </summary>
        /// <param name="objCallBack">回访项目设置</param>
        public string AddCallBackInfo(SER_CALLBACKEntity objCallBack)
        {
            object[] obj = new object[11];//参数个数
            obj[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            obj[3] = objCallBack.NAME;//回访项目名称
            obj[4] = objCallBack.OPTION1;//选项1
            obj[5] = objCallBack.OPTION2;//选项2
            obj[6] = objCallBack.OPTION3;//选项3
            obj[7] = objCallBack.OPTION4;//选项4
            obj[8] = objCallBack.OPTION5;//选项5
            obj[9] = LoginHelper.UserId;//创建人
            // A new BLLUser supplies the current user's name, so the row gets both the creator ID
            // in slot 9 and a name in slot 10.
            obj[10] = new BLLUser().GetUserName();

            // The time and the operator ID are joined with no separator between them, and the
            // operation description is put in front at the call.
            string opInfo = "   操作时间：";//操作信息
            opInfo += DateTime.Now;
            opInfo += "操作者ID：" + LoginHelper.UserId;
            
            string rs = oracleDataAccess.ExecuteNonQuery("up_CallBack_Insert", "添加回访项目设置信息" + opInfo, "rMessage", obj).ToString();
            return rs;
        }
        /// <summary>
        /// 修改回访项目设置信息
        /// </summary>
        /// <param name="objCallBack">回访项目设置</param>
        public string EditCallBackInfo(SER_CALLBACKEntity objCallBack)
        {
            object[] obj = new object[8];//参数个数
            // Edit sends only the ID, name and five options; tenant, chain and the creator fields
            // are not sent again.
            obj[1] = objCallBack.ID;//回访项目ID
            obj[2] = objCallBack.NAME;//回访项目名称
            obj[3] = objCallBack.OPTION1;//选项1
            obj[4] = objCallBack.OPTION2;//选项2
            obj[5] = objCallBack.OPTION3;//选项3
            obj[6] = objCallBack.OPTION4;//选项4
            obj[7] = objCallBack.OPTION5;//选项5
            string opInfo = "   操作时间：";//操作信息
            opInfo += DateTime.Now;
            opInfo += "操作者ID：" + LoginHelper.UserId;
            string rs = oracleDataAccess.ExecuteNonQuery("up_CallBack_Edit", "修改回访项目ID为'" + objCallBack.ID + "'的信息" + opInfo, "rMessage", obj).ToString();
            return rs;
        }
        /// <summary>
        /// 删除一条回访项目设置信息
        /// </summary>
        /// <param name="intID">回访项目ID</param>
        public string DeleteCallBackInfo(int intID)
        {
            object[] obj = new object[2];//参数个数
            obj[1] = intID;//回访项目ID
            string opInfo = "   操作时间：";//操作信息
            opInfo += DateTime.Now;
            opInfo += "操作者ID：" + LoginHelper.UserId;

            // Only the ID is sent; the log text names the deleted ID in quotes before the time and
            // operator.
            string rs = oracleDataAccess.ExecuteNonQuery("up_CallBack_Delete", "删除回访项目ID为'" + intID + "'的信息" + opInfo, "rMessage", obj).ToString();
            return rs;
        }

    }
}
