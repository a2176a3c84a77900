/*
 * Handles work plans and the customers attached to them. Stored procedures are called with an
 * "rMessage" argument and their result is returned as a string. Three paged lists read views
 * through DataHandleHelper and write the total row count into PageCount. AddPlanInFo and
 * AddPlanobjectInFo take the caller's DbTransaction, so a plan and its customer links can be
 * inserted together; edit and delete run outside any transaction. Each plan–customer link is one
 * call, identified by the plan mid and customer objectid along with RentID and ChainId.
 */
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.OA
{
    /// <summary>
    /// 说明：计划管理模块业务逻辑类
    /// </summary>
   public class BLLOAPlan
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
         /// <summary>
        /// 获取 会员了列表
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
        /// <returns>返回记录集</returns>
       public DataTable GetCustomerOAInFo(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Reads view v_getcustomerinfooa with the GetDataObject overload that takes no page
            // size. PageCount receives the total row count, not a number of pages.
            returnValue = pageDataHandle.GetDataObject("v_getcustomerinfooa", ref intRecordCount, PageIndex, strWhereCondition,
               SortField, SortDirectory, "获取客户信息");
            PageCount = intRecordCount.ToString();
            return returnValue;
        }

       /// <summary>
       /// 添加计划信息
       /// </summary>
       public string AddPlanInFo(OA_PLANEntity objDetail, DbTransaction dbTransaction)//规定方法名称AddXXXInFo
       {
           // Slot 0 stays null. Slots 1 to 10 hold RentID and ChainId, name, begin and end dates,
           // DUTYER, DUTYMAN, the operator's UserId, REMARKS and LEVELS. EditPlanInFo uses a
           // different order, so each array must follow its own procedure.
           object[] arrParam = new object[11];
           arrParam[1] = _c.ToInt(LoginHelper.RentID);
           arrParam[2] = _c.ToInt(LoginHelper.ChainId);
           arrParam[3] = objDetail.NAME;
           arrParam[4] = objDetail.BEGINDATE;
           arrParam[5] = objDetail.ENDDATE;
           arrParam[6] = objDetail.DUTYER;
           arrParam[7] = objDetail.DUTYMAN;
           arrParam[8] = _c.ToInt(LoginHelper.UserId );
           arrParam[9] = objDetail.REMARKS;
           arrParam[10] = objDetail.LEVELS;
           // Runs inside the caller's transaction with an empty log description; the return value
           // is converted to a string and not parsed here.
           string rup = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_oaplan_Insert", "", "rMessage", arrParam).ToString();

           return rup;
       }

       /// <summary>
       /// 添加计划关系
       /// </summary>
       /// <param name="mid">主键</param>
       /// <param name="objectid">客户ID</param>
       public string AddPlanobjectInFo(string mid, string objectid, DbTransaction dbTransaction)//规定方法名称AddXXXInFo
       {
           object[] arrParam = new object[5];
           arrParam[1] = _c.ToInt(LoginHelper.RentID);
           arrParam[2] = _c.ToInt(LoginHelper.ChainId);
           // mid and objectid pass through _c.ToInt as the login IDs do; EditPlanobjectInFo builds
           // the same array.
           arrParam[3] = _c.ToInt(mid);
           arrParam[4] = _c.ToInt(objectid);
           string rup = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_oaplanobject_Insert", "", "rMessage", arrParam).ToString();

           return rup;
       }

     
       /// <summary>
       /// 获取 计划信息列表
       /// </summary>
       /// <param name="PageCount"> 返回的总记录</param>
       /// <param name="PageIndex">当前页索引</param>
       /// <param name="strWhereCondition">查询条件</param>
       /// <param name="SortField">排序字段</param>
       /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
       /// <returns>返回记录集</returns>
       public DataTable GetOAplanInFo(ref string PageCount, int PageIndex, string strWhereCondition,
           string SortField, string SortDirectory)
       {
           int intRecordCount = 0;
           IPageDataHandle pageDataHandle = new DataHandleHelper();
           DataTable returnValue = new DataTable();
           // Reads view v_oa_plan with an empty description; the sort field and direction come
           // from the caller.
           returnValue = pageDataHandle.GetDataObject("v_oa_plan", ref intRecordCount, PageIndex, strWhereCondition,
              SortField, SortDirectory, "");
           PageCount = intRecordCount.ToString();
           return returnValue;
       }

       /// <summary>
       /// 编辑 计划信息
       /// </summary>
       /// <param name="objDetail">计划对象</param>
       public string EditPlanInFo(OA_PLANEntity objDetail)
       {
           // The order differs from AddPlanInFo. ID comes first to pick the row, REMARKS moves to
           // slot 5 ahead of DUTYER and DUTYMAN, and LEVELS is followed by the operator's UserId
           // last. RentID and ChainId are not sent.
           object[] arrParam = new object[10];
           arrParam[1] = objDetail.ID;
           arrParam[2] = objDetail.NAME;
           arrParam[3] = objDetail.BEGINDATE;
           arrParam[4] = objDetail.ENDDATE;
           arrParam[5] = objDetail.REMARKS;
           arrParam[6] = objDetail.DUTYER;
           arrParam[7] = objDetail.DUTYMAN;
           arrParam[8] = objDetail.LEVELS;
           arrParam[9] = _c.ToInt(LoginHelper.UserId);
           string rup = oracleDataAccess.ExecuteNonQuery("up_oaplan_Edit", "", "rMessage", arrParam).ToString();

           return rup;
       }

       /// <summary>
       /// 删除计划关系
       /// </summary>
       /// <param name="mid">主键</param>
       public string DeletePlanObjectInFo(string mid)
       {
           object[] arrParam = new object[4];
           // Unlike the insert methods, mid, RentID and ChainId are passed as raw strings without
           // conversion.
           arrParam[1] = mid;
           arrParam[2] = LoginHelper.RentID;
           arrParam[3] = LoginHelper.ChainId;
           string rup = oracleDataAccess.ExecuteNonQuery("up_oaplanobject_Delete", "", "rMessage", arrParam).ToString();

           return rup;
       }


       /// <summary>
       /// 编辑计划信息
       /// </summary>
       /// <param name="mid">计划ID</param>
       /// <param name="objectid">客户ID</param>
       public string EditPlanobjectInFo(string mid, string objectid)
       {
           object[] arrParam = new object[5];
           arrParam[1] = _c.ToInt(LoginHelper.RentID);
           arrParam[2] = _c.ToInt(LoginHelper.ChainId);
           arrParam[3] = _c.ToInt(mid);
           arrParam[4] = _c.ToInt(objectid);
           // Calls up_oaplanobject_Insert with the same array as AddPlanobjectInFo, but without a
           // transaction.
           string rup = oracleDataAccess.ExecuteNonQuery("up_oaplanobject_Insert", "", "rMessage", arrParam).ToString();
           return rup;
       }


       /// <summary>
       /// 获取已删除计划信息列表
       /// </summary>
       /// <param name="PageCount"> 返回的总记录</param>
       /// <param name="PageIndex">当前页索引</param>
       /// <param name="strWhereCondition">查询条件</param>
       /// <param name="SortField">排序字段</param>
       /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
       /// <returns>返回记录集</returns>
       public DataTable GetOAplanDelInFo(ref string PageCount, int PageIndex, string strWhereCondition,
           string SortField, string SortDirectory)
       {
           int intRecordCount = 0;
           IPageDataHandle pageDataHandle = new DataHandleHelper();
           DataTable returnValue = new DataTable();
           // Reads view v_oa_planobject; paging and count handling match GetOAplanInFo.
           returnValue = pageDataHandle.GetDataObject("v_oa_planobject", ref intRecordCount, PageIndex, strWhereCondition,
              SortField, SortDirectory, "");
           PageCount = intRecordCount.ToString();
           return returnValue;

       }


       /// <summary>
       /// 删除计划信息
       /// </summary>
       /// <param name="mid">计划ID</param>
       public string DeletePlanInFo(string mid)
       {
           object[] arrParam = new object[2];
           // Only the plan ID is sent, as a string without conversion.
           arrParam[1] = mid;
           string rup = oracleDataAccess.ExecuteNonQuery("up_oaplan_delete", "", "rMessage", arrParam).ToString();
           return rup;
       }

    }
}
