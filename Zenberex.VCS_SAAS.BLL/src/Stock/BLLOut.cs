/*
 * Business logic for outbound stock documents: it pages lists of documents and their detail lines,
 * runs the picking steps (assign picker, begin picking, scan barcodes, clear scans, check lines,
 * complete lines), and edits quantities, document state and the linked sale's finish date. Writes
 * and most lookups go to Oracle stored procedures through _oracleDataAccess, and paged reads go to
 * views or tables through _iPageDataHandle. Most write methods return the procedure's rMessage
 * output as a string, and some also build a log text from the time, operator and document id.
 * Tenant and chain ids come from LoginHelper, or from explicit parameters in the overloads that
 * take them. The class enforces no order between the picking steps.
 */
using System;
using System.Data;
using ZenbeRex.VCS.Entity.Stock;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using ZenbeRex.VCS.Entity;
using ZenbeRex.VCS.Entity.Sales;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// O:00:08:00B一般出库
    /// </summary>
    public class BLLOut
    {
        /// <summary>
        /// Runs stored procedures and raw SQL, bound to one tenant when built from a rent id or to
        /// the default connection otherwise.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;
        /// <summary>
        /// Paging helper that reads a named view or table (or a subquery string) with a where
        /// clause, sort and page index.
        /// </summary>
        private readonly IPageDataHandle _iPageDataHandle;
        /// <summary>
        /// Tenant-bound constructor. The string rent id is converted with ToInt and passed with the
        /// constant 1 to both the data access factory and the paging helper, so both fields point
        /// at the same tenant.
        /// </summary>
        public  BLLOut(string strRentId)
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(strRentId.ToInt(), 1);
            _iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }
        /// <summary>
        /// Default constructor that leaves tenant selection to the parameterless factory and
        /// helper.
        /// </summary>
        public BLLOut()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _iPageDataHandle = new DataHandleHelper();
        }
        /// <summary>
        /// 获取出仓单列表
        /// </summary>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序的字段</param>
        /// <param name="sortDirectory">排序的方向</param>
        /// <returns>出仓单数据表</returns>
        public DataTable GetOutListInFo(ref string pageCount, int pageIndex,
    string strWhereCondition, string sortField, string sortDirectory)
        {
            // The helper overwrites this through ref, and the value is handed back to the caller
            // as a string.
            var intCount = 0;
            var dataTable = _iPageDataHandle.GetDataObject("v_getOutInfo", ref intCount, pageIndex,
     strWhereCondition, sortField, sortDirectory, "查询出仓单信息");
            pageCount = intCount.ToString();
            return dataTable;
        }

        /// <summary>
        /// 通过单据Id获取出仓单详细信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable getOutDetailById(ref string pageCount, int pageIndex,
                                                string strWhereCondition, string sortField,
                                                string sortDirectory)
        {
            var intCount = 0;
            // Same paging pattern as the list method, but it reads the detail-line view instead of
            // the header view.
            var infoTable = _iPageDataHandle.GetDataObject("v_getOutDetailInfo", ref intCount,
                                                               pageIndex, strWhereCondition, sortField,
                                                               sortDirectory, "查询出仓单明细信息");
            pageCount = intCount.ToString();
            return infoTable;
        }

        /// <summary>
        /// 修改整散件数
        /// </summary>
        /// <param name="id">单据ID</param>
        /// <param name="wQty">整件数</param>
        /// <param name="pQty">散件数</param>
        /// <returns></returns>
        public string setQtys(string id, decimal wQty, decimal pQty)
        {
            // Index 0 is never assigned, and inputs fill slots 1 to 6. The procedure call names
            // rMessage as its output, and that output becomes the returned string.
            var args = new object[7];
            //输入参数
            args[1] = LoginHelper.RentID;
            args[2] = LoginHelper.ChainId;
            args[3] = id;
            args[4] = wQty;
            args[5] = pQty;
            args[6] = LoginHelper.UserId;
            //日志相关
            var log = "   操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + LoginHelper.UserId + "。";
            log += "ID：" + id + "。";

            var result =
                _oracleDataAccess.ExecuteNonQuery("up_out_edit_Qtys", "出仓单修改整散件数。" + log, "rMessage", args).ToString();
            return result;
        }
        /// <summary>
        /// Convenience overload that takes the operator, tenant and chain from the logged-in
        /// session.
        /// </summary>
        public string PickCheck(string id, decimal wQty, decimal pQty, string strChecker, int intPickerId)
        {
            return PickCheck(id, wQty, pQty, strChecker, intPickerId, LoginHelper.UserId, LoginHelper.RentID, LoginHelper.ChainId);
        } 
        /// <summary>
        /// The document id is sent twice, in slots 3 and 8, and the operator id goes last. The
        /// picker id travels as an int while the checker is free text.
        /// </summary>
        public string PickCheck(string id, decimal wQty, decimal pQty, string strChecker, int intPickerId,string userId,string rentId,string chainId)
        {
            var args = new object[10];
            //输入参数
            args[1] = rentId;
            args[2] = chainId;
            args[3] = id;
            args[4] = wQty;
            args[5] = pQty;
            args[6] = strChecker;
            args[7] = intPickerId;
            args[8] = id;
            args[9] = userId;
            //日志相关
            var log = "   操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + userId + "。";
            log += "ID：" + id + "。";
            var result =
                _oracleDataAccess.ExecuteNonQuery("up_OutDeail_Check", "捡货确认。" + log, "rMessage", args).ToString();
            return result;
        }
        /// <summary>
        /// Completes picking for a document. Both the id and the user id appear twice in the
        /// argument list, and the exception flag is mapped to a number: true gives 2, false gives
        /// 1.
        /// </summary>
        public  string ConfirmComplete(
            string id,
            string userId,
            string rentId,
            string chainId,
            decimal wholeQty,
            decimal partsQty,
            string checker, bool isException)
        {
            var args = new object[11];
            //输入参数
            args[1] = rentId;
            args[2] = chainId;
            args[3] = id;
            args[4] = wholeQty;
            args[5] = partsQty;
            args[6] = checker;
            args[7] = userId;
            args[8] = id;
            args[9] = userId;
            // For example, isException = false sends 1 to up_stkOutDetail_complete.
            args[10] = isException ? 2 : 1;
            //日志相关
            var log = "   操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + userId + "。";
            log += "ID：" + id + "。";
            // The log text reuses the same prefix as PickCheck, so both procedures are logged
            // under the same label.
            var result =
                _oracleDataAccess.ExecuteNonQuery("up_stkOutDetail_complete", "捡货确认。" + log, "rMessage", args).ToString();
            return result;
        }
        /// <summary>
        /// 通过出仓单条码获取出仓单明细信息
        /// </summary>
        /// <param name="pageCount">输出参数，返回总的页数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序的字段</param>
        /// <param name="sortDirectory">排序的方向</param>
        /// <returns>出仓单数据表</returns>
        public DataTable getInDetailByCode(ref string pageCount, int pageIndex, string strWhereCondition,
                                                      string sortField, string sortDirectory)
        {
            var intCount = 0;
            // Reads outbound detail lines from v_getoutdetailsbyid. Only the log label differs in
            // wording from the other detail query.
            var infoTable = _iPageDataHandle.GetDataObject("v_getoutdetailsbyid", ref intCount, pageIndex, strWhereCondition,
                                                               sortField, sortDirectory, "查询入仓单明细信息");
            pageCount = intCount.ToString();
            return infoTable;
        }
        /// <summary>
        /// 过条码
        /// </summary>
        /// <param name="intQty">数量</param>
        /// <param name="strCode">条码</param>
        /// <param name="intMid">单据ID</param>
        /// <returns></returns>
        public string SetPickQty(int intQty, string strCode, int intMid)
        {
            // The int quantity widens to decimal, so this resolves to the string/decimal overload
            // below using the session user.
            var con = LoginHelper.UserId;
            return SetPickQty(con,intQty, strCode, intMid);
        }

        /// <summary>
        /// Records one barcode scan. Only the code, quantity and document id reach the procedure,
        /// and the user id is used only for the log.
        /// </summary>
        public string SetPickQty(string userId,decimal qty, string code, int mid)
        {
            var args = new object[4];
            args[1] = code;
            args[2] = qty;
            args[3] = mid;
            //日志相关
            var log = " 操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + userId + "。";
            // The code and quantity are joined with no separator, so code "A1" with qty 5 logs as
            // "A15".
            log += "过条码" + code + qty + "。";

            return _oracleDataAccess.ExecuteNonQuery("up_OutDetail_Pick", "过条码" + log, "rMessage", args).ToString();
        }
        /// <summary>
        /// 开始捡货时的操作
        /// </summary>
        /// <param name="id">单据ID</param>
        /// <param name="log">日志生成</param>
        /// <returns>1:更新成功。0:更新失败</returns>
        public string BeginPickQty(string id, string log,string userId,string rentId, string chainId)
        {
            // Slot 5 carries the user's display name, resolved through BLLUser for the same
            // tenant. This means userId must parse as a number via ToInt. The log text is supplied
            // by the caller rather than built here.
            object[] param = new object[6];
            param[1] = id;
            param[2] = rentId;
            param[3] = chainId;
            param[4] = userId;
            param[5] = new BLLUser(rentId).GetUserNameByUserId(userId.ToInt());
            var result = _oracleDataAccess.ExecuteNonQuery("up_out_pickQty_begin", log, "rMessage", param).ToString();
            return result;
        }

        /// <summary>
        /// 获取出仓单信息
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public DataTable GetInInFo(string strCode)
        {
            // Plain SQL lookup by document number, scoped to the session tenant and chain. A null
            // code becomes an empty string, and each single quote is doubled, so O'1 is sent as
            // O''1. It returns the first table of the result set.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("select * from stk_Out where DOCNO='" + (strCode ?? "").Replace("'", "''") + "' and RentID=" + LoginHelper.RentID + "  and  ChainID=" + LoginHelper.ChainId + " ").Tables[0];
            return dt;
        }
        /// <summary>
        /// 清空条码
        /// </summary>
        /// <param name="intMid">单据ID</param>
        /// <param name="intFlag">清除标志1：真空所有 2：清空已捡货条码 3：清空未捡条码</param>
        /// <returns></returns>
        public string CleanPickQty(int intMid, int intFlag)
        {
            // The flag is passed through unchanged. Per the doc comment, 1 clears all scans, 2
            // clears picked barcodes and 3 clears unpicked ones.
            var args = new object[3];
            //输入参数
            args[1] = intMid;
            args[2] = intFlag;
            //日志相关
            var log = "   操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + LoginHelper.UserId + "。";

            var result =
                _oracleDataAccess.ExecuteNonQuery("up_OutDetail_Clean", "清空条码" + log, "rMessage", args).ToString();
            return result;
        }
        /// <summary>
        /// 修改出仓单状态
        /// </summary>
        /// <param name="id">出仓单单据ID</param>
        public void SetIsNew(int id)
        {
            // Unlike the other writes, this fills index 0 and uses the overload without an
            // rMessage name, so nothing is returned.
            var param = new object[1];
            param[0] = id;
            var log = "   操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + LoginHelper.UserId + "。";
            log += "ID：" + id + "。";
            _oracleDataAccess.ExecuteNonQuery("up_Out_edit_IsNew", "修改单据状态" + log, param);
        }
        /// <summary>
        /// 获取出仓单信息
        /// </summary>
        /// <returns></returns>
        public DataTable getStockOutInFo()
        {
            // Only tenant and chain are sent, in slots 1 and 2, and the first result table is
            // returned.
            object[] param = new object[3];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            DataTable data = _oracleDataAccess.ExecuteDataSet("UP_StkOut_GetInFo", param).Tables[0];
            return data;
        }
        /// <summary>
        /// 修改拣货人和拣货完成时间
        /// </summary>
        /// <param name="id">单据ID</param>
        /// <param name="userid">拣货人ID</param>
        /// <param name="targetTime">计划时间</param>
        /// <returns></returns>
        public string setEmpid(string id, string userid, string targetTime)
        {
            // Assigns the picker and the target time. targetTime is passed as the caller's string
            // without parsing, and the session user is recorded in slot 6.
            var param = new object[7];
            //输入参数
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = id;
            param[4] = userid;
            param[5] = targetTime;
            param[6] = LoginHelper.UserId;
            //日志相关
            var log = "   操作时间：" + DateTime.Now + "。";
            log += "操作者ID：" + LoginHelper.UserId + "。";
            log += "单据ID：" + id + "。";

            var result = _oracleDataAccess.ExecuteNonQuery("up_out_edit_Empid", "出仓单指定拣货人" + log, "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 根据出仓单号获取出仓单信息
        /// </summary>
        /// <param name="strDocno"></param>
        /// <returns></returns>
        public DataTable GetIsCheckByDocno(string strDocno, int intFlag)
        {
            // The flag is forwarded as the procedure's fourth input alongside the document number.
            // Its meaning is defined by the procedure, not here.
            object[] kk = new object[5];
            kk[1] = LoginHelper.RentID;
            kk[2] = LoginHelper.ChainId;
            kk[3] = strDocno;
            kk[4] = intFlag;
            DataTable dd = _oracleDataAccess.ExecuteDataSet("UP_StkIsCheckByDocno_GetInFo", kk).Tables[0];
            return dd;
        }
        /// <summary>
        /// 通过来源单据Id获取出仓单
        /// </summary>
        /// <param name="pageCount">分页总数</param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序的字段</param>
        /// <param name="sortDirectory">排序的方向</param>
        /// <returns>出仓单数据表</returns>
        public DataTable getOutStkRid(ref string pageCount, int pageIndex,
    string strWhereCondition, string sortField, string sortDirectory)
        {
            var intCount = 0;
            // Pages the base table stk_Out directly rather than a view, so the where condition
            // must use that table's column names.
            var dataTable = _iPageDataHandle.GetDataObject("stk_Out", ref intCount, pageIndex,
     strWhereCondition, sortField, sortDirectory, "通过来源单据ID查询该单据的出仓单");
            pageCount = intCount.ToString();
            return dataTable;
        }
        /// <summary>
        /// 修改销售单完成日期为今天
        /// </summary>
        /// <returns></returns>
        public string EditSaleFinish(string mid)
        {
            // Session-based overload. The explicit overload below serves callers that have no
            // logged-in context.
            return EditSaleFinish(mid, LoginHelper.RentID, LoginHelper.ChainId);
        }
        public string EditSaleFinish(string mid, string rentId, string chainId)
        {
            // Marks the sale document given by mid as finished. The log label is fixed and carries
            // no operator or time.
            var param = new object[4];
            param[1] = rentId;
            param[2] = chainId;
            param[3] = mid;

            var result = _oracleDataAccess.ExecuteNonQuery("up_salsale_editfinishdate", "修改销售单完成日期", "rMessage", param).ToString();
            return result;
        }

        /// <summary>
        /// 获取出库管理出仓单信息,带分页显示
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序</param>
        /// <param name="pageSize">每页行数</param>
        /// <returns>数据表</returns>
        public DataTable GetStkOutInFoManage(
            ref string pageCount, int pageIndex, string strWhereCondition, string sortField,
            string sortDirectory, int pageSize, string rentId, string chainId)
        {

            // Slots 0 to 2 are left unassigned. Sort field and direction are joined with a space,
            // so "DOCNO" and "desc" become "DOCNO desc".
            object[] param = new object[9];
            param[3] = pageIndex;
            param[4] = pageSize;
            param[5] = strWhereCondition;
            param[6] = sortField + " " + sortDirectory;
            param[7] = rentId;
            param[8] = chainId;
            DataSet data = _oracleDataAccess.ExecuteDataSet("up_StkOut_GetInFoManage", param);
            // The total comes from the first cell of the second result table. If the procedure
            // returns fewer than two tables or an empty second table, this line throws.
            pageCount = data.Tables[1].Rows[0][0].ToString();
            return data.Tables[0];
        }
        public DataTable GetStkOutInFoManage(
            ref string pageCount, int pageIndex, string strWhereCondition, string sortField,
            string sortDirectory, int PageSize)
        {
            // Fills the tenant and chain from the session and otherwise forwards unchanged.
            return GetStkOutInFoManage(ref pageCount, pageIndex, strWhereCondition, sortField, sortDirectory, PageSize, LoginHelper.RentID, LoginHelper.ChainId);
        }


        /// <summary>
        /// 分页显示/转保记录
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="recordCount"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataTable GetOtherStorageHistory(string strWhere, ref int recordCount, int pageSize, int pageIndex)
        {
            // Builds a derived table that joins report rows to product code, name and spec on
            // matching tenant, chain and product id. strWhere is appended right after the chain
            // filter, so it must begin with a conjunction such as " and ...", or be empty.
            var from = $@"(select this_.*,bp_.code as prodcode,bp_.name as prodname,bp_.spec,bp_.addressname,bp_.drawingno,bp_.fitcarname from stk_otheroutinstorereport this_ 
left join bas_product bp_ on this_.rentid=bp_.rentid and this_.chainid=bp_.chainid and this_.prodid=bp_.id where 1=1 and this_.rentid={LoginHelper.RentID} and this_.chainid={LoginHelper.ChainId} {strWhere})";
            // The subquery string is used as the data source with no sort and no log label. The
            // page size is passed explicitly, and recordCount is filled through ref.
            var dt = _iPageDataHandle.GetDataObject(from, ref recordCount, pageIndex, "", "", "", "", pageSize);
            return dt;
        }
    }
}
