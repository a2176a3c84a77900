/*
 * Lists, adds, deletes, fetches and edits rows through the v_getPREDICTPAY view and the
 * UP_AccpredPay procedures. Paged reads build a DataHandleHelper per call: one form returns a
 * single table with the total count as text, the other a DataSet with caller-chosen paging, sort,
 * aggregate and grouping. Writes fill a positional object array starting at index 1, add session
 * values from LoginHelper and the current user's name, and return the procedure result as a
 * string.
 */
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.Account
{
   /// <summary>
   /// 预负款信息操作类
   /// </summary>
  public  class BLLACC_PredictPay
    {
        /// <summary>
        /// One data-access instance per object, shared by the add, delete, fetch and edit calls.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

         #region 预负款主界面--查询操作

        //获得预负款信息
      public DataTable GetPredInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
      {
          int count = 0;
          Interface.Common.IPageDataHandle pageData = new DataHandleHelper();
          // Sorting is fixed to id descending, and the helper writes the total row count into
          // count.
          DataTable dtInfo = pageData.GetDataObject("v_getPREDICTPAY", ref count, pageIndex, strWhereCondition, "id", "desc", "查询预负款信息");
          pageCount = count.ToString();
          return dtInfo;
      }

      //获得预负款信息列表
      public DataSet GetPredSumInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
      {
          Interface.Common.IPageDataHandle pageData = new DataHandleHelper();
          // The helper fills intRecordCount; page size, sort, aggregate and group-by are passed
          // through exactly as given.
          DataSet dsPro = pageData.GetDataObject(ref intRecordCount, "v_getPREDICTPAY", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
          return dsPro;
      }

      //获得审核信息
      public DataTable GetPredCheckInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
      { 
        int count = 0;
        Interface.Common.IPageDataHandle pageData = new DataHandleHelper();
        // Reads v_getatinfoview with an empty sort field and direction, leaving row order to the
        // helper.
        DataTable dtInfo = pageData.GetDataObject("v_getatinfoview", ref count, pageIndex, strWhereCondition, "", "","查询预负款信息");
        pageCount = count.ToString();
        return dtInfo;
      }
       #endregion

      #region 预负款主界面--增删改
      //新增

      public string AddPredInfo(ACC_PREDICTPAYEntity objPred)
      {
          // Thirteen slots for twelve values, with slot 0 left null; positions must match the
          // insert procedure's parameter order.
          object[] parameterValues = new object[13];
          parameterValues[1] = objPred.VENDORID;
          parameterValues[2] = objPred.EMPID;
          parameterValues[3] = objPred.EMPNAME;
          parameterValues[4] = objPred.VOUCHERNO;
          parameterValues[5] = objPred.AMT;
          parameterValues[6] = objPred.PAYMENTID;
          parameterValues[7] = objPred.ACCOUNTID;
          // Tenant, chain and user ids come from LoginHelper rather than from objPred.
          parameterValues[8] = LoginHelper.RentID;
          parameterValues[9] = LoginHelper.ChainId;      
          parameterValues[10] = LoginHelper.UserId;
          // A new BLLUser is created on each call only to look up the current user's name for this
          // row.
          parameterValues[11] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();
          parameterValues[12] = objPred.REMARKS;
          string ret = _oracleDataAccess.ExecuteNonQuery("UP_AccpredPay_INSERT" , "添加预付款单", "rMessage", parameterValues).ToString();

          return ret;
      }

      //删除
      public string DeletePredInfo(string id)
      {
          
              object[] parameterValues = new object[2];
              parameterValues[1] = (id);
              string ret = _oracleDataAccess.ExecuteNonQuery("up_accpredpay_delete" , "删除预付款单", "rMessage", parameterValues).ToString();
              return ret;
          
      }

      //通过id,获得预付款单说明
      public DataTable GetPredInfo(string id)
      {
          object[] parameterValues = new object[2];
          // Here id goes through _c.ToInt, whereas DeletePredInfo sends the id string as it is.
          parameterValues[1] = _c.ToInt(id);
          return _oracleDataAccess.ExecuteDataSet(" up_accpredpay_getinfo" , "通过ID号获得预付账款信息", parameterValues).Tables[0];
      }

      //编辑
      public string EditPredInfo(ACC_PREDICTPAYEntity objPred)
      {
          // The slot order differs from AddPredInfo: there are no tenant or chain values, user id
          // and name sit at 8 and 9, and the row ID at 10 comes before REMARKS at 11.
          object[] parameterValues = new object[12];
          
          parameterValues[1] = objPred.VENDORID;
          parameterValues[2] = objPred.EMPID;
          parameterValues[3] = objPred.EMPNAME;
          parameterValues[4] = objPred.VOUCHERNO;
          parameterValues[5] = objPred.AMT;
          parameterValues[6] = objPred.PAYMENTID;
          parameterValues[7] = objPred.ACCOUNTID;
          parameterValues[8] = LoginHelper.UserId;
          parameterValues[9] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();
          parameterValues[10] = objPred.ID; 
          parameterValues[11] = objPred.REMARKS;
          string ret = _oracleDataAccess.ExecuteNonQuery("UP_accpredpay_Edit" , "修改结算方式", "rMessage", parameterValues).ToString();
          return ret;
      }
      #endregion
    }
}
