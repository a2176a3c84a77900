/*
 * Business-layer access to inbound warehouse receipts. Each method does one of three things: it
 * pages a database view through a new DataHandleHelper, runs a raw select on stk_in, or calls a
 * stored procedure through the shared OracleDataAccess field. Tenant and chain scope is read from
 * the static LoginHelper and placed into SQL text or positional parameter arrays, so the login
 * context has to be set before any call. Write methods build an audit text from the current time,
 * LoginHelper.UserId and usually the record id, and pass it along with the procedure name. They
 * hand back the procedure's message output as a string and leave its meaning to the caller.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Interface.Stock;
using XFrame.Util;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Entity.Stock;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLIn
    {
        /// <summary>
        /// Created once per BLLIn instance and reused by every non-paged method. The three paged
        /// queries instead construct their own DataHandleHelper on each call.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 查询
        /// <summary>
        /// 入仓单信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetInListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Pages the v_getInInfo view. Whatever count the helper writes into total comes back
            // to the caller as text through pageCount; for example, 57 becomes "57". The final
            // string argument is only a descriptive label for the helper.
            int total = 0;
            IPageDataHandle dataHandleHelper = new DataHandleHelper();
            DataTable dataTable = dataHandleHelper.GetDataObject("v_getInInfo", ref total, pageIndex, strWhereCondition, sortField, sortDirectory, "查询入仓单信息");
            pageCount = total.ToString();
            return dataTable;
        }
        /// <summary>
        /// 入仓单明细
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable getInDetailById(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Same paging pattern as GetInListInFo but over v_getInDetailInfo. No receipt id is
            // added here, so any restriction to a single receipt has to come from
            // strWhereCondition.
            int total = 0;
            IPageDataHandle dataHandleHelper = new DataHandleHelper();
            DataTable dataTable = dataHandleHelper.GetDataObject("v_getInDetailInfo", ref total, pageIndex, strWhereCondition, sortField, sortDirectory, "查询入仓单明细信息");
            pageCount = total.ToString();
            return dataTable;
        }

        /// <summary>
        /// Differs from getInDetailById only in the view it pages, v_getindetailsbyid. The
        /// descriptive label passed to the helper is the same text.
        /// </summary>
        public DataTable getInDetailByCode(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int total = 0;
            IPageDataHandle dataHandleHelper = new DataHandleHelper();
            DataTable dataTable = dataHandleHelper.GetDataObject("v_getindetailsbyid", ref total, pageIndex, strWhereCondition, sortField, sortDirectory, "查询入仓单明细信息");
            pageCount = total.ToString();
            return dataTable;
        }

        /// <summary>
        /// 查询指定单号入库单信息
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public DataTable GetInInFo(string strCode)
        {
            // Single quotes in strCode are doubled, and a null code is treated as an empty string,
            // so ab'c is matched as the literal ab'c. RentID and ChainId are appended unquoted.
            // The first table is returned, and it has no rows when no receipt matches.
            DataSet tds = _oracleDataAccess.ExecuteDataSet("select * from stk_in where DOCNO='" + (strCode ?? "").Replace("'", "''") + "' and RentID=" + LoginHelper.RentID + "  and  ChainID=" + LoginHelper.ChainId + " ");
            return tds.Tables[0];
        }

        public DataTable GetInInFoByPurchaseID(string strId)
        {
            // Matches on REFCODE alone, with no RentID or ChainId filter, unlike GetInInFo. strId
            // goes through _c().ToDecimal() before being appended, so a decimal value rather than
            // the raw text reaches the SQL.
            DataSet tds = _oracleDataAccess.ExecuteDataSet("select * from stk_in where REFCODE=" + strId._c().ToDecimal());
            return tds.Tables[0];
        }

        #endregion

        #region 过条码

        /// <summary>
        /// 过条码
        /// </summary>
        /// <param name="intQty"></param>
        /// <param name="strCode"></param>
        /// <param name="intMid"></param>
        /// <returns></returns>
        public string SetPickQty(int intQty, string strCode, int intMid)
        {
            // The array is positional and its order must match up_InDetail_Pick: a leading null,
            // then strCode, intQty and intMid.
            object[] para = {
                                 null,
								 strCode,
								 intQty,
								 intMid
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            // The code and the quantity are concatenated with no separator, so code ABC with
            // quantity 3 is logged as ABC3.
            sLogmsg = sLogmsg + "过条码" + strCode + intQty + "。";
            // Whatever the data layer reports for the rMessage output is returned as text.
            // Interpreting success or failure is left to the caller.
            string result = _oracleDataAccess.ExecuteNonQuery("up_InDetail_Pick", "过条码" + sLogmsg, "rMessage", para).ToString();
            return result;
        }

        /// <summary>
        /// 清空条码
        /// </summary>
        /// <param name="intMid"></param>
        /// <param name="intFlag">入库单标识，区分主生产入库单1和非主生产入库单0</param>
        /// <returns></returns>
        public string CleanPickQty(int intMid, int intFlag)
        {
            // Unlike SetPickQty, no code or quantity is sent. After the leading null the procedure
            // receives only intMid and then intFlag.
            object[] para = {
                                 null,
								 intMid,
                                 intFlag
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_InDetail_Clean", "清空条码" + sLogmsg, "rMessage", para).ToString();
            return result;
        }

        /// <summary>
        /// 查询所有入库单状态
        /// </summary>
        /// <returns></returns>
        public DataTable getStockInInFo()
        {
            // Filters only by the logged-in tenant and chain. Only the first table of the
            // procedure's result is returned; any further tables are discarded.
            object[] para = {
                                null,
								LoginHelper.RentID,
								LoginHelper.ChainId
							   };
            DataTable ds = _oracleDataAccess.ExecuteDataSet("UP_StkIn_GetInFo", para).Tables[0];
            return ds;
        }

        /// <summary>
        /// 3功能合并处理：保存/批量修改入库单 整、散件数 , 批量提交整/散件数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="wQty"></param>
        /// <param name="pQty"></param>
        /// <returns></returns>
        public string setQtys(string id, decimal wQty, decimal pQty)
        {
            // The method picks no mode itself. The same seven values go to up_in_edit_Qtys for all
            // three uses named in its summary, with LoginHelper.UserId sent last as the acting
            // user.
            object[] para = {
                                null,
								LoginHelper.RentID,
								LoginHelper.ChainId,
								id,
								wQty,
								pQty,
								LoginHelper.UserId
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "ID：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_in_edit_Qtys", "入仓单修改整散件数。" + sLogmsg, "rMessage", para).ToString();
            return result;
        }

        /// <summary>
        /// 捡货确认
        /// </summary>
        /// <param name="id">入库单ID</param>
        /// <param name="wQty">入库整件数</param>
        /// <param name="pQty">入库散件数</param>
        /// <param name="strCheckerCode">验货员编码</param>
        /// <param name="intPickerID">捡库员ID</param>
        /// <returns></returns>
        public string PickCheck(string id, decimal wQty, decimal pQty, string strCheckerCode, int intPickerID)
        {
            // id appears twice, as the fourth and the ninth element, so two procedure parameters
            // receive the same receipt id. Inserting or removing an element would shift every
            // later argument.
            object[] para = {
                                null,
								LoginHelper.RentID,
								LoginHelper.ChainId,
								id,
								wQty,
								pQty,
								strCheckerCode,
								intPickerID,
								id,
								LoginHelper.UserId
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "ID：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_inDeail_Check", "捡货确认。" + sLogmsg, "rMessage", para).ToString();
            return result;
        }

        /// <summary>
        /// 修改单据状态('新增')
        /// </summary>
        /// <param name="id"></param>
        public void SetIsNew(int id)
        {
            // Only the id is sent, and the overload used names no output parameter, so this method
            // cannot report whether the status change happened. Exceptions from the data layer are
            // not caught here.
            object[] para = {
								id
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "ID：" + id + "。";
            _oracleDataAccess.ExecuteNonQuery("up_in_edit_IsNew", "修改单据状态" + sLogmsg, para);

        }

        /// <summary>
        /// 入仓单指定提货人
        /// </summary>
        /// <param name="userid">userid</param>
        /// <returns></returns>
        public string setEmpid(string id, string userid, string targetTime)
        {
            // targetTime is forwarded as the raw string the caller supplies; no date parsing or
            // validation happens in this method.
            object[] para = {
                                null,
								LoginHelper.RentID,
								LoginHelper.ChainId,
								id,
								userid,
								targetTime,
								LoginHelper.UserId
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "ID：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_in_edit_Empid", "入仓单指定提货人" + sLogmsg, "rMessage", para).ToString();
            return result;
        }
        #endregion

        #region 一键配货

        public DataTable GetReadAllMid(string flagid, string docno)
        {
            object[] para = {
                                null,
                                flagid._c().ToInt(),
                                docno,
                                LoginHelper.RentID._c().ToDecimal(),
                                LoginHelper.ChainId._c().ToDecimal()
                            };
            return _oracleDataAccess.ExecuteDataSet("Up_ReadAllMid_GetInfo", para).Tables[0];
        }

        #endregion

        #region 更新库存接口
        /// <summary>
        /// 更新库存接口
        /// </summary>
        /// <param name="prodid">产品表ID</param>
        /// <param name="whid">库房ID</param>
        /// <param name="stkid">货架ID</param>
        /// <param name="strId">入库单ID</param>
        /// <returns></returns>
        public string updateStkByProdWh(string prodid, string whid, string stkid, string strId)
        {
            object[] para = {
                                null,
								LoginHelper.RentID,
								LoginHelper.ChainId,
								prodid,
								whid,
								stkid,
								LoginHelper.UserId,
								strId
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            // This procedure's message output is named aMessage rather than rMessage. The log text
            // records the three ids in brackets, for example prodid=[12] whid=[3] stkid=[7].
            string result = _oracleDataAccess.ExecuteNonQuery("up_Indetail_updatestk", "修改stk_Indetail中stkid：prodid=[" + prodid + "] whid=[" + whid + "] stkid=[" + stkid + "]" + sLogmsg, "aMessage", para).ToString();

            return result;

        }
        #endregion

        #region 入库驳回
        /// <summary>
        /// 根据入仓单驳回其所有单据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag"></param>
        public string BacktoPurchaseDetail(string id, int flag)
        {
            // flag is passed after the receipt id without any interpretation here; what it selects
            // is up to up_InDetail_back.
            object[] para = {
                                null,
								LoginHelper.RentID,
								LoginHelper.ChainId,
                                id,
                                flag
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "ID：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_InDetail_back", "根据入仓单明细单号驳入仓单" + sLogmsg, "rMessage", para).ToString();
            return result;
        }
        #endregion

        #region GetStockStkID
        /// <summary>
        /// 根据产品ID和库房ID查询货架ID
        /// </summary>
        /// <param name="whid"></param>
        /// <param name="proid"></param>
        /// <returns></returns>
        public DataTable GetStockStkID(string whid, string proid)
        {
            // whid is placed before proid, the opposite of updateStkByProdWh, which sends prodid
            // before whid. Keep this order when editing, because the parameters are matched by
            // position.
            object[] para = {
                                null,
                                whid,
                                proid,
								LoginHelper.RentID,
								LoginHelper.ChainId
							   };
            return _oracleDataAccess.ExecuteDataSet("up_StockStkID_GetInFo", para).Tables[0];
        }
        #endregion

        #region 根据条件查询 主单ID等
        /// <summary>
        /// 根据条件查询 主单ID等
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="flagId">标识ID</param>
        /// <returns></returns>
        public DataTable getStkInOutIsNewDocnoInFo(string strWhere, string flagId)
        {
            // strWhere is passed as a procedure argument rather than spliced into SQL here. No
            // tenant or chain id is added, so any scoping has to come from strWhere or the
            // procedure itself.
            object[] para = {
                                null,
                                strWhere,
                                flagId
                            };
            DataTable ds = _oracleDataAccess.ExecuteDataSet("up_StkInOut_IsNewDocno", para).Tables[0];
            return ds;
        }
        #endregion

        #region GetStkInInFoManage
        /// <summary>
        /// PDA入库管理
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStkInInFoManage(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // The first three elements are the string ret, the view name v_StkIn and a null. The
            // sort field and direction are joined with one space, so DOCNO and desc become "DOCNO
            // desc".
            object[] para = {
                                "ret",
                                "v_StkIn",
                                null,
								pageIndex,
								pageSize,
								strWhereCondition,
								sortField + " " + sortDirectory,
								LoginHelper.RentID,
                                LoginHelper.ChainId
							};
            DataSet tds = _oracleDataAccess.ExecuteDataSet("up_StkIn_GetInFoManage", para);
            // The total is read from the first cell of the second table. The procedure therefore
            // has to return at least two result sets, with a row in the second, or this indexing
            // throws.
            pageCount = tds.Tables[1].Rows[0][0].ToString();
            return tds.Tables[0];
        }

        #endregion

    }
}
