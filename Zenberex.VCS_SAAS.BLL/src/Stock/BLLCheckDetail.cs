/*
 * Supports stocktaking adjustment bills. It pages candidate rows and detail lines, reads the bill
 * list and its details through stored procedures that also return a page count, and inserts or
 * edits header and detail rows. Paged reads of the views go through DataHandleHelper.
 * up_StkCheckList_GetInFo and up_getCheckDetailinfo return a data set whose second table's first
 * cell is read as the page count. Writes build positional arrays and return the procedure's
 * message text; AddCheckInfo, and AddCheckDetailInFo when intFlag is 1, run on a transaction
 * supplied by the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common ;
using Zenberex.VCS_SAAS.DAL ;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
   public  class BLLCheckDetail
    {


        /// <summary>
        /// Each instance holds its own readonly OracleDataAccess.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataTable GetCheckForAddInfo(ref string pageCount,int pageIndex,string strWhereCondition,string sortField,string sortDirectory, int pageSize)
        {
            int pageCount1 = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // Pages over v_getCheckFoyAdd with the given pageSize, and the count comes back
            // through pageCount as a string.
            DataTable tmpDataTable = iPageDataHandle.GetDataObject("v_getCheckFoyAdd", ref pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "查询用户信息", pageSize);
            pageCount = pageCount1.ToString();
            return tmpDataTable;

        }
        /// <summary>
        /// [盘点调整单] 随机调用查询(筛选相关单据列表)
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="typeid"></param>
        /// <param name="strSqlWhere"></param>
        /// <param name="ordername"></param>
        /// <returns></returns>
        public DataTable GetCheckListInfo(ref string pageCount, int pageIndex, int pagesize, string typeid, string strSqlWhere, string ordername)
        {

            // Slots 0 and 1 stay unset; the where text, page index, page size, type id, chain and
            // order name fill slots 2 to 7.
            object[] objParams = new object[8];
            objParams[2] = strSqlWhere;
            objParams[3] = pageIndex;
            objParams[4] = pagesize;
            objParams[5] = typeid;
            objParams[6] = _c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId);
            objParams[7] = ordername;
            // This overload is called without a log label.
            DataSet ds = this._oracleDataAccess.ExecuteDataSet("up_StkCheckList_GetInFo", objParams);
            // The result must hold a second table with at least one row. Its first cell is the
            // page count, and the rows themselves come from the first table.
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }


        public DataSet SearchCheckDetailInFos(ref string strPageCount, string mid,
            string strWhere, int curPage, decimal pageSize, string Orderby)
        {


            object[] objArrayParam = new object[7];

            // The incoming strPageCount is also sent in slot 1 before it is overwritten from the
            // result.
            objArrayParam[1] = strPageCount;
            objArrayParam[2] = mid;
            objArrayParam[3] = strWhere;
            objArrayParam[4] = curPage;
            objArrayParam[5] = pageSize;
            objArrayParam[6] = Orderby;


            DataSet objDs = _oracleDataAccess.ExecuteDataSet("up_getCheckDetailinfo", objArrayParam);
            strPageCount = objDs.Tables[1].Rows[0][0].ToString();
            // The whole DataSet is returned, including the count table at index 1.
            return objDs;

        }


        public DataTable GetCheckForAddDetailInfo(ref string pageCount, int pageIndex,
               string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int pageCount1 = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // Pages over v_getCheckForAddDetail with the given pageSize, and the count is handed
            // back as a string.
            DataTable tmpDataTable = iPageDataHandle.GetDataObject("v_getCheckForAddDetail", ref pageCount1, pageIndex, strWhereCondition,
                                          sortField, sortDirectory, "查询用户信息", pageSize);
            pageCount = pageCount1.ToString();
            return tmpDataTable;
        }


        public string AddCheckDetailInFo(STK_CHECKDETAILEntity objCheck, DbTransaction dbTransaction, int intFlag, string checkType)
        {

            object[] objArrayParam = new object[15];

            objArrayParam[1] = objCheck.MID;
            // Tenant and chain come from LoginHelper without conversion, while product, warehouse,
            // stock, quantities and prices come from the entity.
            objArrayParam[2] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            objArrayParam[3] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            objArrayParam[4] = objCheck.PRODID;
            objArrayParam[5] = objCheck.WHID;
            objArrayParam[6] = objCheck.STKID;
            objArrayParam[7] = objCheck.PAPERQTY;
            objArrayParam[8] = objCheck.REALQTY;
            objArrayParam[9] = objCheck.PAPERPRICE;
            objArrayParam[10] = objCheck.REALPRICE;
            objArrayParam[11] = objCheck.REMARKS;
            // checkType is a method argument, not an entity field, and sits between REMARKS and
            // VENDORID.
            objArrayParam[12] = checkType;
            objArrayParam[13] = objCheck.VENDORID;
            objArrayParam[14] = objCheck.CheckDetailReason;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "从表Mid：" + objCheck.MID + "。";
            strOperateLog += "从表PRODID：" + objCheck.PRODID + "。";

            string strSql;
            // With intFlag 1 the insert runs on dbTransaction with DbTransLevel.None and no log
            // text. Any other value ignores dbTransaction and runs on its own with the log built
            // above.
            if (intFlag == 1)
            {
                strSql = _oracleDataAccess.ExecuteNonQuery(DbTransLevel.None, dbTransaction, "up_checkdetail_insert", "rMessage", objArrayParam).ToString();
                return strSql;

            }
            else
            {
                strSql = _oracleDataAccess.ExecuteNonQuery("up_checkdetail_insert", "添加盘点调整单从表" + strOperateLog, "rMessage", objArrayParam).ToString();
                return strSql;
            }
        }


        /// <summary>
        /// [盘点调整单] 删除盘点调整单从表记录
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public int DeleteCheckDetailInFo(string strId,string mid)
        {
            object[] objArrayParam=new object[3];
            // Both ids go through _c.ToInt before reaching the procedure.
            objArrayParam[1] =_c.ToInt(strId)  ;
            objArrayParam[2] = _c.ToInt(mid); 
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "从表id：" + strId + "。";
            // Returns the integer result of up_checkdetail_delete.
            int intResult = _oracleDataAccess.ExecuteNonQuery("up_checkdetail_delete", "删除盘点调整单明细信息。" + strOperateLog, objArrayParam);
            return intResult;
        }
        /// <summary>
        /// 编辑盘点单
        /// </summary>
        /// <param name="objCheck"></param>
        /// <returns></returns>
        public Boolean EditCheckDetaillInFo(STK_CHECKEntity objCheck)
        {

            object[] objArrayParam = new object[18];

            string strsql = _oracleDataAccess.ExecuteNonQuery(1, "", "rmessage", objArrayParam).ToString();
            // Only an exact "1" yields true; any other text is thrown as the exception message, so
            // the method never returns false.
            if (strsql == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(strsql);
            }
        }



        public string AddCheckInfo(STK_CHECKEntity objCheck, DbTransaction objTransaction)
        {
            object[] objArrayParam = new object[9];
            // Tenant, chain and the operator id in slot 7 come from LoginHelper, not from the
            // entity.
            objArrayParam[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            objArrayParam[2] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            objArrayParam[3] = objCheck.FTYPE;
            objArrayParam[4] = objCheck.WHID;
            objArrayParam[5] = objCheck.REMARKS;
            objArrayParam[6] = objCheck.EMPID;
            objArrayParam[7] = Zenberex.VCS_SAAS.Common.LoginHelper.UserId;
            objArrayParam[8] = objCheck.DEPARTMENTID;

            string operatelog = "   操作时间：" + DateTime.Now + "。";
            operatelog = operatelog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            // Runs on objTransaction and returns the message without checking it.
            string strsql = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Check_Insert", "新增盘点调整单" + operatelog, "rMessage", objArrayParam).ToString();
            return strsql;
        }


        public string EditCheckDetailIfo(string checktype, decimal checkprice, decimal checknumber, decimal detailid, decimal mid,string stkid,int intCheckDetailReason)
        {
            object[] objArrayParam = new object[8];
            objArrayParam[1] = checktype;
            // Slot 2 receives checknumber and slot 3 checkprice, the reverse of the parameter
            // order: callers pass price before quantity, but the procedure's array holds quantity
            // first.
            objArrayParam[2] = checknumber;
            objArrayParam[3] = checkprice;
            objArrayParam[4] = detailid;
            objArrayParam[5] = mid;
            objArrayParam[6] = stkid;
            objArrayParam[7] = intCheckDetailReason;

            string operatelog = "   操作时间：" + DateTime.Now + "。";
            operatelog = operatelog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            operatelog += "主表Mid：" + mid + "。";
            // Runs without a transaction, and the message is returned unchecked.
            string strsql = _oracleDataAccess.ExecuteNonQuery("UP_CheckDetailAdd_Edit", "编辑盘点调整单" + operatelog, "rMessage", objArrayParam).ToString();
            return strsql;
        }


    }
}
