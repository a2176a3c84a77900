/*
 * Handles repair material-issue records. Four paged listings each read a different view through
 * DataHandleHelper. Add, edit and delete call stored procedures with an extra "rmessage" or
 * "rMessage" argument and return the call's result as a string. Every paged method follows one
 * pattern: GetDataObject fills a local record count by ref, that count is written back into the
 * caller's PageCount string, and the page's rows are returned. Two lookups by ID return the first
 * table of a procedure's result.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 说明：维修领料管理模块业务逻辑类
    /// </summary>
    public class BLLRepairProduct
    {
        /// <summary>
        /// Used by the write methods and the two direct lookups; the paged methods go through
        /// DataHandleHelper instead.
        /// </summary>
        private  OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取维修领料信息列表
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
        /// <returns>返回记录集</returns>
        public DataTable GetRepairProductInFo(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory,int pageSize)
        {
            // GetDataObject sets this to the total row count across all pages, and it is copied
            // into PageCount after the call. The returned table holds only page PageIndex of size
            // pageSize.
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Reads view v_getSerRepairProduct, filtered by strWhereCondition and sorted by
            // SortField and SortDirectory; the fixed description string is passed along to the
            // data layer.
            returnValue = pageDataHandle.GetDataObject("v_getSerRepairProduct", ref intRecordCount, PageIndex, strWhereCondition,
               SortField, SortDirectory, "获取领料产品信息",pageSize);
            PageCount = intRecordCount.ToString();
            return returnValue;
        }


        /// <summary>
        /// 获取维修领料明细信息
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
        /// <returns>返回记录集</returns>
        public DataTable GetRepairProductDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Same pattern as GetRepairProductInFo, but reads view v_getrepairproductinfo.
            returnValue = pageDataHandle.GetDataObject("v_getrepairproductinfo", ref intRecordCount, PageIndex, strWhereCondition,
               SortField, SortDirectory,"获取领料产品信息",pageSize);
            PageCount = intRecordCount.ToString();
            return returnValue;
        }

        /// <summary>
        /// 获取维修领料信息列表
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
        /// <returns>返回记录集</returns>
        public DataTable GetRepairProductInFo(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory,int pageSize,int intFlag)
        {
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Differs from the first GetRepairProductInFo overload in the view it reads,
            // v_getrepairproductDetail; paging and the PageCount hand-back are the same.
            returnValue = pageDataHandle.GetDataObject("v_getrepairproductDetail", ref intRecordCount, PageIndex, strWhereCondition,
               SortField, SortDirectory, "获取领料产品信息", pageSize);
            PageCount = intRecordCount.ToString();
            return returnValue;
        }

        /// <summary>
        /// 获取维修领料信息列表
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式 默认示(desc)降序</param>
        /// <returns>返回记录集</returns>
        public DataTable GetRepairProductAndReturnInFo(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory, int pageSize, int intFlag)
        {
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Reads view v_getrepairproductandreturn with the same paging and count handling.
            returnValue = pageDataHandle.GetDataObject("v_getrepairproductandreturn", ref intRecordCount, PageIndex, strWhereCondition,
               SortField, SortDirectory, "获取领料产品信息", pageSize);
            PageCount = intRecordCount.ToString();
            return returnValue;
        }
        /// <summary>
        /// 添加维修领料表信息
        /// </summary>
        /// <param name="obj">维修领料对象</param>
        /// <returns>返回操作状态码</returns>
     public string AddRepairProductInfo(SER_REPAIRPRODUCTEntity obj)//规定方法名称AddXXXInFo
     {
         // Slot 0 stays null. RentID and ChainId take slots 1 and 2; employee name and ID, source
         // document, repair ID and price type take slots 3 to 7; the operator's UserId and DATES
         // follow. AddRepairDemandProductInfo builds an identical array for its own procedure.
         object[] arrParam = new object[10];
         arrParam[1] = _c.ToInt(LoginHelper.RentID);
         arrParam[2] = _c.ToInt(LoginHelper.ChainId);
         arrParam[3] = obj.EMPNAME;
         arrParam[4] = obj.EMPID;
         arrParam[5] = obj.REFDOCNO;
         arrParam[6] = obj.REPAIRID;
         arrParam[7] = obj.PRICETYPE;
         arrParam[8] = _c.ToInt(LoginHelper.UserId);
         arrParam[9] = obj.DATES;

         string operateLog = "   操作时间：";
         operateLog += System.DateTime.Now;
         operateLog += "操作者ID：" + LoginHelper.UserId;
         
         // The extra argument "rmessage" sits between the log text and the array. Whatever the
         // call returns is converted to a string and returned unchanged as the status code.
         string rMessage = oracleDataAccess.ExecuteNonQuery("up_SERREPAIRPRODUCT_Insert", "添加领料信息"+operateLog, "rmessage", arrParam).ToString();
 
         return rMessage;
     }
        /// <summary>
        /// 添加维修领料表信息(需求中添加)
        /// </summary>
        /// <param name="obj">维修领料对象</param>
        /// <returns>返回操作状态码</returns>
     public string AddRepairDemandProductInfo(SER_REPAIRPRODUCTEntity obj)//规定方法名称AddXXXInFo
     {
         object[] arrParam = new object[10];
         arrParam[1] = _c.ToInt(LoginHelper.RentID);
         arrParam[2] = _c.ToInt(LoginHelper.ChainId);
         arrParam[3] = obj.EMPNAME;
         arrParam[4] = obj.EMPID;
         arrParam[5] = obj.REFDOCNO;
         arrParam[6] = obj.REPAIRID;
         arrParam[7] = obj.PRICETYPE;
         arrParam[8] = _c.ToInt(LoginHelper.UserId);
         arrParam[9] = obj.DATES;

         string operateLog = "   操作时间：";
         operateLog += System.DateTime.Now;
         operateLog += "操作者ID：" + LoginHelper.UserId;

         // Same array as AddRepairProductInfo, but sent to up_RepairDemandProduct_Insert with its
         // own log text, for records added from a demand.
         string rMessage = oracleDataAccess.ExecuteNonQuery("up_RepairDemandProduct_Insert", "从需求中添加领料信息" + operateLog, "rMessage", arrParam).ToString();

         return rMessage;
     }

        /// <summary>
        /// 修改维修领料信息
        /// </summary>
        /// <param name="obj">维修领料对象</param>
        /// <returns>返回操作状态码</returns>
        public string EditRepairProductInfo(SER_REPAIRPRODUCTEntity obj)//规定方法名称EditXXXInFo
        {
            // Edit sends neither RentID nor ChainId. Employee, price type, operator and DATES fill
            // slots 1 to 5, and the record's ID comes last in slot 6.
            object[] arrParam = new object[7];
            arrParam[1] = obj.EMPNAME;
            arrParam[2] = obj.EMPID;
            arrParam[3] = obj.PRICETYPE;
            arrParam[4] = _c.ToInt(LoginHelper.UserId);
            arrParam[5] = obj.DATES;
            arrParam[6] = obj.ID;


            string operateLog = "   操作时间：";
            operateLog += System.DateTime.Now;
            operateLog += "操作者ID：" + LoginHelper.UserId;

            string rMessage = oracleDataAccess.ExecuteNonQuery("up_SERREPAIRPRODUCT_Edit", "编辑领料信息" + operateLog, "rmessage", arrParam).ToString();

            return rMessage;

        }


        /// <summary>
        /// 删除维修领料信息
        /// </summary>
        /// <param name="MID">维修领料ID</param>
        /// <returns>返回操作状态码</returns>
     public string DeleteRepairProductInfo(int MID)//规定方法名称DeleteXXXInFo
     {
         // Only the record ID goes to the procedure; it is also appended to the log text, so the
         // description names the deleted record.
         object[] arrParam = new object[2];
         arrParam[1] = MID;
         string operateLog = "   操作时间：";
         operateLog += System.DateTime.Now;
         operateLog += "操作者ID：" + LoginHelper.UserId;
         operateLog += "单据ID："+ MID;
         string rMessage = oracleDataAccess.ExecuteNonQuery("up_SERREPAIRPRODUCT_Delete", "删除领料信息"+operateLog, "rmessage", arrParam).ToString();

         return rMessage;
     }

     /// <summary>
     /// 根据记录号查询维修领料信息
     /// </summary>
     /// <param name="strID">记录号</param>
     /// <param name="intFlag">查询条件 1：来源单据，2：记录号，3：会员ID</param>
     /// <returns>记录集</returns>
     public DataTable GetRepairProductInFoByID(string strID, int intFlag)
     {
         // Unlike the write methods, no log description is passed; strID and intFlag fill slots 1
         // and 2.
         object[] arrParam = new object[3];
         arrParam[1] = strID;
         arrParam[2] = intFlag;
         // Only the first table of the returned DataSet is returned; a result with no table makes
         // Tables[0] throw.
         return oracleDataAccess.ExecuteDataSet("Up_RepairProduct_GETINFO", arrParam).Tables[0];
     }

     /// <summary>
     /// Passes the same strID and intFlag pair as GetRepairProductInFoByID, plus prodID in slot 3,
     /// to a separate procedure and returns its first table.
     /// </summary>
     public DataTable GetProductByprodId(string strID, int intFlag,int prodID)
     {
         object[] arrParam = new object[4];
         arrParam[1] = strID;
         arrParam[2] = intFlag;
         arrParam[3] = prodID;
         return oracleDataAccess.ExecuteDataSet("Up_ProductByprodId_GETINFO ", arrParam).Tables[0];
     }
      
    }
}
