/*
 * Handles urgent sales records. Paged reads of one configured view go through DataHandleHelper, in
 * three forms: a string count, a DataSet with aggregates, or a single table. Status changes such
 * as conversion, check, part reassignment and warehouse move each run one stored procedure through
 * the shared OracleDataAccess. That call gets a positional array and a description made of fixed
 * text, the record id, the time and the operator id, and returns its result as a string. The
 * sales-by-product report takes tenant and chain from the caller rather than the session.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Entity.Publish;
using Zenberex.VCS_SAAS.BLL.Publish;

using XFrame.DBFrame;
namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// 急件销售单
    /// </summary>
    public class BLLExigence
    {
        /// <summary>
        /// One instance-level data access object, used by every stored procedure call in the class.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询主表信息
        /// </summary>
        /// <param name="pageCount">生成的总页数</param>
        /// <param name="pageIndex">页面对应的记录数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // The count is collected in a local and handed back as text, for example 120 becomes
            // "120".
            var pageTotlalCount = 0;
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
            DataTable dataTable = dataHandlHelper.GetDataObject(GlobalConfig.SalV_GetExigenceInfo, ref pageTotlalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询急件销售主表信息");
            pageCount = pageTotlalCount.ToString();
            return dataTable;
        }

        /// <summary>
        /// 查询主表信息
        /// </summary>
        /// <param name="intRecordCount">ref总记录数</param>
        /// <param name="intPageIndex">页索引</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序项</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <param name="strAggregate">汇总项</param>
        /// <param name="strGroupBy">分组字段</param>
        /// <returns></returns>
        public DataSet GetMasterInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // This overload passes the caller's ref count straight through and adds page size,
            // aggregate and group-by, returning the helper's whole DataSet.
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
            DataSet dataSet = dataHandlHelper.GetDataObject(ref intRecordCount, GlobalConfig.SalV_GetExigenceInfo, intPageIndex, pageSize, strWhereCondition,
                                                            strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSet;
        }

        /// <summary>
        /// 处理急件信息
        /// </summary>
        /// <param name="sdid">零件ID</param>
        /// <returns></returns>
        public string convertToJJ(string sdid)
        {
            // The id is sent as given, followed by the session's tenant, chain and operator; the
            // bracketed id also goes into the description text.
            object[] para = {
                                null,
                                sdid,LoginHelper.RentID,LoginHelper.ChainId,
                                LoginHelper.UserId
                            };
            string Logstr = "   操作时间：" + DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            string flag = _oracleDataAccess.ExecuteNonQuery("up_exigence_convert", "提取急件处理[" + sdid + "]。" + Logstr, "rMessage", para).ToString();
            return flag;
        }

        /// <summary>
        /// 急件修改
        /// </summary>
        /// <param name="ent">实体</param> 	
        public string updateExigenceDetail(SAL_EXIGENCEEntity ent)
        {
            // Unlike the other write calls, this array starts with ent.ID rather than a null.
            // ACCOUNTID and COLORID are sent as null when they are empty strings, while other
            // empty fields pass through as they are. A null slot sits between DEFWHID and
            // BRANDNAME, so new fields must keep those positions.
            object[] para = {
                                 ent.ID,
                                 LoginHelper.RentID,LoginHelper.ChainId,
                                 ent.PRODCODE,
                                 ent.FITCAR,
                                 ent.PRODNAME,
                                 ent.SPEC,
                                 ent.WHID,
                                 ent.DROWINGNO,
                                XFrame.Util._c.IfNull(XFrame.Util._c.ToInt(ent.VENDORID)),
                                 ent.QTY,
                                 ent.ORPRICE,
                                 ent.PRICE,
                                 ent.DISCOUNTRATE,
                                 LoginHelper.UserId,
                                 ent.REMARKS,
                                 ent.PURPRICE,
                                 ent.PAYMENTID,
                              ent.ACCOUNTID==""?null:ent.ACCOUNTID,
                              ent.COLORID==""?null:ent.COLORID,
                              ent.DEFWHID,
                              null,
                              ent.BRANDNAME,
                              ent.UNITNAME,
                              ent.PRODAREA,
                              ent.WHOLESALEPRICE,
                              ent.TRANSFERPRICE,
                              ent.STANDBYPRICE3
                            };
            string Logstr = "   操作时间：" + DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            Logstr += "ID：" + ent.ID + "。";
            // The description adds the record id after the time and operator to identify the
            // edited row.
            string flag = _oracleDataAccess.ExecuteNonQuery("up_exigence_edit", "修改急件处理。" + Logstr, "rMessage", para).ToString();
            return flag;
        }

        /// <summary>
        /// 查询主表信息
        /// </summary>
        /// <param name="pageCount">生成的总页数</param>
        /// <param name="pageIndex">页面对应的记录数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetMasterPageSizeInFo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // pageCount is passed by ref directly, so the helper writes the caller's variable
            // itself. The fixed final argument sits where GetLimitPricesInFo in the purchase
            // limit-price class passes pageNumber.
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
            DataTable dataTable = dataHandlHelper.GetDataObject(GlobalConfig.SalV_GetExigenceInfo, ref pageCount, pageIndex, strWhereCondition, sortField, sortDirectory,
                               "急件销售单", 1000000);
            return dataTable;
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="mid">急件ID</param>
        public string toCheck(string mid)
        {
            // Same array as toMove: null, tenant, chain, record id, operator. The two methods
            // differ only in procedure name and description text.
            object[] para = {
                                null,
                                LoginHelper.RentID,LoginHelper.ChainId,mid,
                                LoginHelper.UserId
                            };
            string Logstr = "   操作时间：" + DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            string flag = _oracleDataAccess.ExecuteNonQuery("up_EXIGENCE_toCheck", "盘盈处理[" + mid + "]。" + Logstr, "rMessage", para).ToString();
            return flag;
        }

        /// <summary>
        /// 重新指定零件
        /// </summary>
        /// <param name="mid">急件ID</param>
        /// <param name="prodCode">零件编码</param>
        public string IsNotNew(string mid, string prodCode)
        {
            // The part code goes in after the record id and before the operator, so it is one slot
            // longer than toCheck.
            object[] para = {
                                null,
                                LoginHelper.RentID,LoginHelper.ChainId,mid,prodCode,
                                LoginHelper.UserId
                            };
            string Logstr = "   操作时间：" + DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            string flag = _oracleDataAccess.ExecuteNonQuery("up_EXIGENCE_IsNotNew", "重新指定零件ID[" + mid + "]。" + Logstr, "rMessage", para).ToString();
            return flag;
        }

        /// <summary>
        /// 移仓
        /// </summary>
        /// <param name="mid">急件ID</param>
        public string toMove(string mid)
        {
            // Identical arguments to toCheck; only the procedure and description change.
            object[] para = {
                                null,
                                LoginHelper.RentID,LoginHelper.ChainId,mid,
                                LoginHelper.UserId
                            };
            string Logstr = "   操作时间：" + DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            string flag = _oracleDataAccess.ExecuteNonQuery("up_EXIGENCE_toMove", "移仓处理[" + mid + "]。" + Logstr, "rMessage", para).ToString();
            return flag;
        }
        #region 按产品款式统计销售报表

        /// <summary>
        /// 报表--合计产品统计
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strAggregate"></param>
        /// <returns></returns>
        public DataSet GetReportProductUserInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex,
            int pageSize, string strWhereCondition, string strAggregate, int rentId, int chainId, string Orderby)
        {
            // tenant and chain come from the caller as ints, not from LoginHelper, so this report
            // can run for ids other than the logged-in session's.
            object[] para = {
                                null,intPageIndex,pageSize,
                                rentId,chainId,beginDate,endDate,strAggregate,Orderby,strWhereCondition,
                                null,null
                            };
            // The total is taken from the first cell of the second table, as in the report class,
            // and the whole DataSet is returned.
            var dataSet = _oracleDataAccess.ExecuteDataSet("up_getProductUserinfo", "按产品统计业务员销售业绩统计", para);
            //总记录数
            intRecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            return dataSet;
        }   
        #endregion
    }
}
