/*
 * Reads and changes the rows behind the v_ACC_CHECKRecDetail1 view for the logged-in tenant and
 * chain. Listing goes through a paging helper. Add, delete, single-row fetch and edit each fill a
 * positional object array and call a named Oracle stored procedure through one shared data-access
 * instance.
 */
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.Account
{
   /// <summary>
   /// 客户付款红单核销操作类
   /// </summary>
  public  class BLLACC_CheckRecDetailRed
    {
        /// <summary>
        /// Created once per object and reused by every procedure call below; the paged read builds
        /// its own DataHandleHelper instead.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

         #region 客户付款红单核销--查询操作

        //获得客户付款红单核销信息
      public DataTable GetCheckDetailRedInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory) 
      { 
        // The helper fills count with the total matching rows, which goes back to the caller as
        // text through pageCount; sorting is fixed to id descending.
        int count = 0;
        Interface.Common.IPageDataHandle pageData = new DataHandleHelper();
        DataTable dtInfo = pageData.GetDataObject("v_ACC_CHECKRecDetail1", ref count, pageIndex, strWhereCondition, "id", "desc", "查询付款核销红单明细信息");
        pageCount = count.ToString();
        return dtInfo;
      }
       #endregion

      #region 客户付款红单核销--增删改
      //新增
      public string AddCheckInfo(ACC_CHECKRECDETAIL1Entity objCheck)
      {
          // Values start at index 1 and slot 0 stays null, so the array is one longer than its
          // seven values; their order must match the procedure's parameter order.
          object[] parameterValues = new object[8];
          parameterValues[1] = _c.ToInt(LoginHelper.RentID);
          parameterValues[2] = _c.ToInt(LoginHelper.ChainId);
          parameterValues[3] = objCheck.MID;
          parameterValues[4] = objCheck.REFBILLID;
          parameterValues[5] = objCheck.REFCODE;
          parameterValues[6] =objCheck.REFBILLTYPEID;    
          parameterValues[7] = objCheck.AMT;
          // Whatever ExecuteNonQuery returns for this call, which also names rMessage, is turned
          // into a string and passed back unchanged.
          string ret = _oracleDataAccess.ExecuteNonQuery("UP_accCheckRecDetail1_INSERT" , "添加付款核销单", "rMessage", parameterValues).ToString();

          return ret;
      }

      //删除
      public string DeleteCheckInfo(string mid)
      {

          object[] parameterValues = new object[2];
          parameterValues[1] = (mid);
          string ret = _oracleDataAccess.ExecuteNonQuery("up_acccheckRecDetail1_delete" , "删除付款核销红单", "rMessage", parameterValues).ToString();
          return ret;

      }

      //通过ID,获得付款核销红单信息
      public DataTable GetCheckInfo(string id)
      {
          object[] parameterValues = new object[2];
          parameterValues[1] =  (id);
          return _oracleDataAccess.ExecuteDataSet(" up_accCheckRecDetail1_getinfo" , "通过ID号获得付款核销红单信息", parameterValues).Tables[0];
      }

      //编辑
      public string EditCheckInfo(decimal  checkId,decimal amt)
      {
          object[] parameterValues = new object[3];
        
          parameterValues[1] = checkId;
          parameterValues[2] = amt;
          string ret = _oracleDataAccess.ExecuteNonQuery("UP_acccheckRecdetail1_Edit" , "修改付款核销", "rMessage", parameterValues).ToString();
          return ret;
      }
      #endregion
    }
}
