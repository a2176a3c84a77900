/*
 * Business logic for maintenance project records: a paged list read, a single-record lookup,
 * insert, edit and delete, plus a duplicate-code check. Apart from the paged read, every method
 * builds a positional object array whose slot 0 is left unset and hands it, by stored-procedure
 * name, to one shared Oracle data-access instance. Each write also builds an operation-log string
 * from the current time and the logged-in user ID. ValidateCodeIsExit adds no query of its own and
 * reuses the single-record lookup with flag 3 or 4.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface;
using XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 描 述 ：维修项目BLL（维修项目业务逻辑层）
    /// 功能说明：增，删，该，查维修项目及其它相关功能
    /// 创建日期：2011年01月
    /// 更新时间：2011年01月 
    /// </summary>
    public class BLLMainTainProject
    {
        /// <summary>
        /// Shared by the lookup, insert, edit and delete calls; the paged read uses its own
        /// DataHandleHelper instead.
        /// </summary>
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 维修项目BLL接口

        /// <summary>
        /// 描述:分页获取维修项目信息 
        /// 参数：分页参数，where条件（可选）
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件（可选）</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向（ASC或DESC）</param>
        /// <returns>DataTable</returns>
        public DataTable GetMainTainProjectInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int pageCount = 0;

            // The paged read goes through the IPageDataHandle interface rather than the shared
            // Oracle instance.
            IPageDataHandle db = new DataHandleHelper();

            DataTable dt = new DataTable();

            // The handler queries the view with the caller's filter, sort and paging values and
            // writes the total page count into pageCount by reference; the Chinese string is the
            // log label.
            dt = db.GetDataObject("v_GetMaintainprojectinfo", ref pageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询维修项目信息", pageSize);

            // PageCount is assigned only after the query returns, so if GetDataObject throws, the
            // caller's variable keeps its previous value.
            PageCount = pageCount.ToString();

            return dt;
        }

        /// <summary>
        /// 获取维修项目信息 
        /// </summary>
        /// <param name="intID">维修项目标识</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intFlag">标识</param>
        /// <param name="strCode">维修项目编号</param>
        /// <returns></returns>
        public DataTable GetMainTainProjectInFo(int intID, string strOperateLog, int intFlag,string strCode)
        {
            // Slot 0 is left unset; slots 1 to 5 hold, in order, the ID, RentID and ChainId from
            // LoginHelper, the flag and the code.
            object[] objValue = new object[6];
            objValue[1] = intID;
            objValue[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[4] = intFlag;
            objValue[5] = strCode;
            // Only the first table of the returned DataSet is used.
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_Maintainproject_GetInFo", strOperateLog, objValue).Tables[0];

            return dt;
        }
        /// <summary>
        /// 增加维修项目信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <param name="objTransaction">Transoper</param>
        /// <param name="intRate">作业单上浮比</param>
        /// <returns>维修项目ID</returns>
        public string AddMainTainProjectInfo(SER_MAINTAINPROJECTEntity objEntity, DbTransaction objTransaction, double intRate)
        {
            // Seventeen slots with slot 0 unset; RentID and ChainId come from LoginHelper, not
            // from the entity, so the new record takes the current session's values.
            object[] objValue = new object[17];
            objValue[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[3] = objEntity.CODE;
            objValue[4] = objEntity.NAME;
            objValue[5] = objEntity.TYPEID;
            objValue[6] = objEntity.FAILURECODE;
            objValue[7] = objEntity.DESCRIBE;
            objValue[8] = objEntity.REMARK;
            objValue[9] = objEntity.PRICE;
            objValue[10] = objEntity.FPRICE;
            objValue[11] = objEntity.FLAGID;
            objValue[12] = objEntity.STRUCTCODE;
            objValue[13] = objEntity.ENGLISHNAME;
            objValue[14] = LoginHelper.UserId;
            // A new BLLUser is created on every call just to read the current user name.
            objValue[15] = new BLL.Common.BLLUser().GetUserName();
            objValue[16] = intRate;
            // The log text is the action label followed by the current time and the operator ID.
            string strOp = "   操作时间：";
            strOp += System.DateTime.Now;
            strOp += "操作者ID：" + LoginHelper.UserId;
            // Runs inside the caller's transaction; the procedure's result is converted to a
            // string and returned unchanged.
            string strInfo = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Maintainproject_Insert", "添加维修项目信息" + strOp, "rMessage", objValue).ToString();

            return strInfo;
        }

        /// <summary>
        /// 编辑维修项目信息
        /// </summary>
        /// <param name="objEntity">维修项目实体</param>
        /// <param name="objTransaction">Transoper</param>
        /// <returns></returns>
        /// <param name="intRate">作业单上浮比</param>
        public string EditMainTainProjectInfo(SER_MAINTAINPROJECTEntity objEntity, DbTransaction objTransaction, double intRate)
        {
            // Unlike the insert, there are no RentID or ChainId slots, and the record ID takes
            // slot 1, so each entity field sits one slot lower than in AddMainTainProjectInfo.
            object[] objValue = new object[16];
            objValue[1] = objEntity.ID;
            objValue[2] = objEntity.CODE;
            objValue[3] = objEntity.NAME;
            objValue[4] = objEntity.TYPEID;
            objValue[5] = objEntity.FAILURECODE;
            objValue[6] = objEntity.DESCRIBE;
            objValue[7] = objEntity.REMARK;
            objValue[8] = objEntity.PRICE;
            objValue[9] = objEntity.FPRICE;
            objValue[10] = objEntity.FLAGID;
            objValue[11] = objEntity.STRUCTCODE;
            objValue[12] = objEntity.ENGLISHNAME;
            objValue[13] = LoginHelper.UserId;
            objValue[14] = new BLL.Common.BLLUser().GetUserName();
            objValue[15] = intRate;
          
           
            string strOp = "   操作时间：";
            strOp += System.DateTime.Now;
            strOp += "操作者ID：" + LoginHelper.UserId;
            // The log label embeds the record ID so the entry names the edited row.
            string strInfo = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Maintainproject_Edit", "修改维修项目ID为'" + objEntity.ID + "'的信息" + strOp, "rMessage", objValue).ToString();

            return strInfo;
        }
        /// <summary>
        /// 是否可以删除操作
        /// </summary>
        /// <param name="intID">维修项目ID</param>
        /// <returns></returns>
        public string DeleteMainTainProjectInfo(int intID)
        {
            // Only slot 1 is filled, with the ID; unlike add and edit, this call takes no
            // transaction.
            object[] objValue = new object[2];
            objValue[1] = intID;
            string strOp = "   操作时间：";
            strOp += System.DateTime.Now;
            strOp += "操作者ID：" + LoginHelper.UserId;
            string strInfo = oracleDataAccess.ExecuteNonQuery("up_Maintainproject_Delete", "删除维修项目ID为'" + intID + "'的信息" + strOp, "rMessage", objValue).ToString();
            return strInfo;
        }

        /// <summary>
        /// 检查同一分公司 同一vin下是否存在相同的维修项目代码
        /// </summary>
        /// <param name="strCode">代码</param>
        /// <returns></returns>
        public Boolean ValidateCodeIsExit(string strCode, string strID)
        {
            // An empty strID selects flag 3 with ID 0; for example, ("A01", "") queries flag 3 and
            // returns true if any row comes back.
            if (strID == "")
            {
                if (GetMainTainProjectInFo(0, "", 3, strCode).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A non-empty strID is converted to an int and passed with flag 4; for example,
                // ("A01", "12") queries ID 12 with flag 4, and any returned row counts as a match.
                if (GetMainTainProjectInFo(XFrame.Util._c.ToInt(strID), "", 4, strCode).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            
        }
        #endregion
    }
}
