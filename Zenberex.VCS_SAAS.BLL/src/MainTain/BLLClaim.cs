/*
 * Business logic for repair claims. A paged query reads v_getclaiminfo via DataHandleHelper. Read,
 * insert, edit, delete, a collection step and an approval step each build a positional parameter
 * array and call one Oracle stored procedure through the shared oracleDataAccess field. Insert,
 * edit and approval also create a BLLUser to send the current user's name alongside LoginHelper's
 * user ID. Writes add the current time and user ID to the description and return the call result
 * as a string. The collection and approval calls pass "aMessage" where the other writes pass
 * "rMessage".
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 业务逻辑处理类 该类负责处理维修索赔信息的业务逻辑
    /// </summary>
    public class BLLClaim
    {
        #region 接口层调用

        /// <summary>
        /// One instance per BLLClaim, used by every method except the paged query.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询维修索赔信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetClaimInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // PageCount receives the total record count as text; the page size comes from the
            // caller.
            dt = pageDataHandle.GetDataObject("v_getclaiminfo", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取领料退货信息", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据ID获取维修索赔信息
        /// </summary>
        /// <param name="intID">维修索赔ID</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetClaimInFo(int intID, string strOperateLog, int intFlag)
        {
            // Only the ID and the flag are sent, with no rent or chain values. strOperateLog
            // becomes the call's description.
            object[] oParams = new object[3];
            oParams[1] = intID;
            oParams[2] = intFlag;
            return oracleDataAccess.ExecuteDataSet("up_Claim_GetInFo", strOperateLog, oParams).Tables[0];
        }

        /// <summary>
        /// 添加维修索赔信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <returns>返回添加结果标识</returns>
        public string AddClaimInFo(SER_CLAIMEntity objEntity)
        {
            // Rent and chain pass through _c.ToInt. Slot 11 sends LoginHelper.UserId as it is, and
            // slot 12 sends the name from a new BLLUser.
            object[] oParams = new object[21];
            oParams[1] = _c.ToInt(LoginHelper.RentID);
            oParams[2] = _c.ToInt(LoginHelper.ChainId);
            oParams[3] = objEntity.TYPEID;
            oParams[4] = objEntity.PLATECODE;
            oParams[5] = objEntity.SERVERID;
            oParams[6] = objEntity.ENTRYDATE;
            oParams[7] = objEntity.SETTLEMENTDATE;
            oParams[8] = objEntity.ENTRYMILE;
            oParams[9] = objEntity.THREEBEGINDATE;
            oParams[10] = objEntity.REMARK;
            oParams[11] = LoginHelper.UserId;
            oParams[12] = new BLLUser().GetUserName();
            oParams[13] = objEntity.SOURCECOMPANYID;
            oParams[14] = objEntity.SOURCECOMPANYNAME;
            oParams[15] = objEntity.SAFECOMPANYID;
            oParams[16] = objEntity.SAFECOMPANYNAME;
            oParams[17] = objEntity.CUSTOMERID;
            oParams[18] = objEntity.CUSTOMERNAME;
            oParams[19] = objEntity.REPAIRID;
            oParams[20] = objEntity.REPAIRCODE;

            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            object strResult = oracleDataAccess.ExecuteNonQuery("up_Claim_Insert", "添加维修索赔信息(主表)" + strOperateLog, "rMessage", oParams);
            return strResult.ToString();
        }

        /// <summary>
        /// 修改维修索赔信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <returns>返回修改结果标识</returns>
        public string EditClaimInFo(SER_CLAIMEntity objEntity)
        {
            // The edit layout differs from insert. ID comes first, and rent, chain and TYPEID are
            // not sent, so this call cannot change them. User ID and name sit in slots 15–16,
            // ahead of the customer fields.
            object[] oParams = new object[19];
            oParams[1] = objEntity.ID;
            oParams[2] = objEntity.PLATECODE;
            oParams[3] = objEntity.SERVERID;
            oParams[4] = objEntity.ENTRYDATE;
            oParams[5] = objEntity.SETTLEMENTDATE;
            oParams[6] = objEntity.ENTRYMILE;
            oParams[7] = objEntity.THREEBEGINDATE;
            oParams[8] = objEntity.REMARK;
            oParams[9] = objEntity.SOURCECOMPANYID;
            oParams[10] = objEntity.SOURCECOMPANYNAME;
            oParams[11] = objEntity.SAFECOMPANYID;
            oParams[12] = objEntity.SAFECOMPANYNAME;
            oParams[13] = objEntity.REPAIRID;
            oParams[14] = objEntity.REPAIRCODE;
            oParams[15] = LoginHelper.UserId;
            oParams[16] = new BLLUser().GetUserName();
            oParams[17] = objEntity.CUSTOMERID;
            oParams[18] = objEntity.CUSTOMERNAME;

            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            object strResult = oracleDataAccess.ExecuteNonQuery("up_Claim_Edit", "编辑维修索赔信息(主表)" + strOperateLog, "rMessage", oParams);
            return strResult.ToString();
        }

        /// <summary>
        /// 删除维修索赔信息
        /// </summary>
        /// <param name="intID">维修索赔ID</param>
        /// <returns>返回删除结果标识</returns>
        public string DeleteClaimInfo(int intID)
        {
            object[] oParams = new object[2];
            oParams[1] = intID;

            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            // The ID is written into the description: 7 gives "删除维修索赔信息ID为'7'的信息", followed by the
            // time and user.
            object strResult = oracleDataAccess.ExecuteNonQuery("up_Claim_Delete", "删除维修索赔信息ID为'" + intID + "'的信息" + strOperateLog, "rMessage", oParams);
            return strResult.ToString();
        }


        /// <summary>
        /// 维修索赔收款操作
        /// </summary>
        /// <param name="intID">维修单ID</param>
        /// <param name="strCode">单据号</param>
        /// <param name="strCreater">创建人名称</param>
        /// <param name="intPayID">付款方式ID</param>
        /// <param name="intAmt">应付金额</param>
        /// <param name="intRebateAmt">优惠金额</param>
        /// <param name="intTlamt">实付金额</param>
        /// <param name="intAccountID">付款账号ID</param>
        /// <param name="intFlag">结算方式 1维修结算 2索赔结算</param>
        /// <returns>返回结算结果</returns>
        public string ClaimBalanceInFo(int intID, string strCode, string strCreater, int intPayID, int intAmt, int intRebateAmt, int intTlamt, int intAccountID, int intFlag)
        {
            // The nine caller values go out in the documented order, and the amounts are sent as
            // the ints received. No rent, chain or LoginHelper user values are included in this
            // call.
            object[] oParams = new object[10];
            oParams[1] = intID;
            oParams[2] = strCode;
            oParams[3] = strCreater;
            oParams[4] = intPayID;
            oParams[5] = intAmt;
            oParams[6] = intRebateAmt;
            oParams[7] = intTlamt;
            oParams[8] = intAccountID;
            oParams[9] = intFlag;

            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            // Passes "aMessage" as the third argument, unlike the insert, edit and delete calls.
            object strResult = oracleDataAccess.ExecuteNonQuery("app_check_repairclaimGathering", "收到索赔操作" + strOperateLog, "aMessage", oParams);
            return strResult.ToString();
        }


        /// <summary>
        /// 索赔审核
        /// </summary>
        /// <param name="Billtypeid">单据类型ID</param>
        /// <param name="State">操作 1,2,3...</param>
        /// <param name="DocNo">单据号</param>
        /// <param name="Billid">单据ID</param>
        /// <param name="intFlag">结算方式 1维修结算 2索赔结算</param>
        /// <returns>返回审核结果</returns>
        public string check(string Billtypeid, int State, string DocNo, string Billid, int intFlag)
        {
            // Rent, chain and user ID come from LoginHelper, and the user name from a new BLLUser.
            // The caller supplies bill type, state, document number, bill ID and flag.
            object[] oParams = new object[10];
            oParams[1] = LoginHelper.RentID;
            oParams[2] = LoginHelper.ChainId;
            oParams[3] = Billtypeid;
            oParams[4] = State;
            oParams[5] = LoginHelper.UserId;
            oParams[6] = DocNo;
            oParams[7] = Billid;
            oParams[8] = new BLLUser().GetUserName();
            oParams[9] = intFlag;

            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            // The result is returned as text for the caller to act on; this method does not branch
            // on State or intFlag itself.
            object strResult = oracleDataAccess.ExecuteNonQuery("App_Check_RepairClaim", "收到索赔操作" + strOperateLog, "aMessage", oParams);
            return strResult.ToString();
        }
        #endregion
    }
}
