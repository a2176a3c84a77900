/*
 * Reads and writes other-expense records through two paged readers over the v_getaccotherview
 * view, single-record fetches through Up_ACCOther_GETINFO, and insert, edit and delete procedures
 * that return their rMessage output as text. Writes build positional argument arrays that begin
 * with null. These arrays mix fields from ACC_OHTEREntity with the session's RentID, ChainId and
 * UserId from LoginHelper. The insert and edit arrays hold nearly the same values in different
 * orders, so each must be kept in step with its own procedure.
 */
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// Summary description for BLLOther
    /// </summary>
    public class BLLACCOther
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// Passes the caller's sort field and direction through. pageCount gets the total record
        /// count as text rather than a page count.
        /// </summary>
        public DataTable GetOtherListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dataTable = pageDataHandle.GetDataObject("v_getaccotherview", ref recordCount, pageIndex,
                    strWhereCondition, sortField, sortDirectory, "查询其他支出信息");
            pageCount = recordCount.ToString();
            return dataTable;
        }


        /// <summary>
        /// This overload lets the caller set the page size, an aggregate and a group-by clause. It
        /// fills intRecordCount by reference and returns the whole DataSet instead of a single
        /// table.
        /// </summary>
        public DataSet GetOtherListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet find = pageDataHandle.GetDataObject(ref intRecordCount, "v_getaccotherview", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return find;
        }

        /// <summary>
        /// The id goes to the procedure as a string, without conversion.
        /// </summary>
        public string DeleteOther(string id)
        {
            object[] paras ={
                                        null,
                                        id
                                   };
            string strMessage = _oracleDataAccess.ExecuteNonQuery("UP_ACCOther_DELETE", "删除出纳账户", "rMessage", paras).ToString();
            return strMessage;
        }


        /// <summary>
        /// The id is converted to int before the call, and only the first result table is returned.
        /// </summary>
        public DataTable GetOtherInFo(string id)
        {
            object[] paras ={
                                       null,
                                       XFrame.Util._c.ToInt( id)
                                   };
            return _oracleDataAccess.ExecuteDataSet("Up_ACCOther_GETINFO", "通过ID号获得其他支出信息", paras).Tables[0];
        }
       
       /// <summary>
       /// Sends RentID and ChainId as LoginHelper gives them, followed by the amount, flag and
       /// other fields and the operator id. It also sends the operator name, fetched through a new
       /// BLLUser instance. ACCOUNTID goes through _c.ToDecimal here, while the edit passes it as
       /// is.
       /// </summary>
       public string AddOtherInfo(ACC_OHTEREntity objOther)      
        {
         object[] paras ={
                                        null,
                                        LoginHelper.RentID,
                                        LoginHelper.ChainId,
                            
                                        objOther.TLAMT,
                                        objOther.FLAG,
                                        objOther.REMARKS,
                                        objOther.VOUCHERNO,
                                        objOther.EMPID,
                                        objOther.EMPNAME,
                                        LoginHelper.UserId,
                                        new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName(),
                                        XFrame.Util._c.ToDecimal( objOther.ACCOUNTID),
                                        objOther.TYPE,
                                        objOther.RECMENTID,
                                        objOther.DeparmentId,
                                        objOther.DeparmentName,
                                        objOther.spendtype
                                   };
         string _rIdvalue = _oracleDataAccess.ExecuteNonQuery("UP_accOther_INSERT", "添加其他费用主表", "rMessage", paras).ToString();         
         return _rIdvalue;
        }

        /// <summary>
        /// Sends the same values as the insert minus the operator name, with ACCOUNTID and then the
        /// record ID placed after UserId. The later fields, TYPE through spendtype, keep the
        /// insert's order.
        /// </summary>
        public string EditOtherInfo(ACC_OHTEREntity objOther)   
        {
         object[] paras ={
                                        null,
                                        LoginHelper.RentID,
                                        LoginHelper.ChainId,
                                        objOther.TLAMT,
                                        objOther.FLAG,
                                        objOther.REMARKS,
                                        objOther.VOUCHERNO,
                                        objOther.EMPID,
                                        objOther.EMPNAME,
                                        LoginHelper.UserId,
                                        objOther.ACCOUNTID,
                                        objOther.ID,
                                        objOther.TYPE,
                                        objOther.RECMENTID,
                                        objOther.DeparmentId,
                                        objOther.DeparmentName,
                                        objOther.spendtype
                                  
                                   };
         return _oracleDataAccess.ExecuteNonQuery("UP_accOhter_edit", "编辑其他费用主表", "rMessage", paras).ToString();               
        }

        /// <summary>
        /// Calls the same procedure as GetOtherInFo, but sends RentID and ChainId where that method
        /// sends a single id. The log text is whatever the caller passes in strOperateLog.
        /// </summary>
        public DataTable GetAccOther(string strOperateLog)
        {
            object[] parms = {null,
                                        LoginHelper.RentID,
                                        LoginHelper.ChainId
                                        };
            return _oracleDataAccess.ExecuteDataSet("Up_ACCOther_GETINFO", strOperateLog,parms).Tables[0];
        }

    }
}
