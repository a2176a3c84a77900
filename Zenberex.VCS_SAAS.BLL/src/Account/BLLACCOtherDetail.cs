/*
 * Wraps the stored-procedure calls for detail rows of other-expense records: it deletes and adds
 * rows by master id, reads one row, pages a report view, and exports a caller-chosen table for
 * spreadsheet output. Every method except the report query goes through the single Oracle access
 * field. The report query builds its own paging helper. None of the parameter arrays carry names,
 * so entry order is the only link between each array and its procedure.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 类名：BLLACCOtherDetail
    /// </summary>
    public class BLLACCOtherDetail
    {
        /// <summary>
        /// Created once per instance and shared by every stored-procedure call in this class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 删除其他支出子表
        /// </summary>
        /// <param name="mid"></param>
        public string  DeleteOtherDetail(string mid)
        {
            // The id is passed as the raw string, unlike GetOtherDetailInFo, which runs it through
            // _c.ToInt first.
            object[] parameters = { mid

                                };
            string result = _oracleDataAccess.ExecuteNonQuery("UP_ACCOtherDetail_DELETE", "其它支出子表", "rMessage", parameters).ToString();
            return result;

        }
        /// <summary>
        /// 通过ID号获得其他支出子表信息
        /// </summary>
        /// <param name="mid"></param>
        public DataTable GetOtherDetailInFo(string mid)
        {
            object[] parameters = { _c.ToInt(mid) };
            // Only the first table of the returned set is handed back, and any further result sets
            // are dropped.
            return _oracleDataAccess.ExecuteDataSet("Up_ACCOtherdetail_GETINFO", "通过ID号获得其他支出子表信息", parameters).Tables[0];

        }

        /// <summary>
        ///增加其他支出子表
        /// </summary>
        /// <returns></returns>
        public string AddOtherDetailInfo(ACC_OHTERDETAILEntity objOther)
        {
            // Tenant and chain ids come from the current login rather than from the entity, so an
            // added row carries the caller's context. The nine entity fields follow in a fixed
            // order after them.
            object[] parameters = { 
                                   LoginHelper.RentID,
                                   LoginHelper.ChainId, 
                                    objOther.MID,
                                    objOther.EXPENSESNAME, 
                                    objOther.AMT,
                                    objOther.REMARKS,
                                    objOther.EXPENSESID,
                                    objOther.OBJECTS,
                                    objOther.INVOICE,
                                    objOther.OBJECTSID,
                                    objOther.DJQTY
                                };

            // The call's result is turned into a string and returned as is. Nothing in this class
            // checks it.
            return _oracleDataAccess.ExecuteNonQuery("UP_ACCOtherDetail_insert", "其它支出子表", "rMessage", parameters).ToString();
        }

        /// <summary>
        /// 其它支出报表查询
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetAccOtherDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // A new paging helper is made per call. The record count comes back through its out
            // parameter straight into the caller's ref argument.
            IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            // The view name is fixed here. The filter, sort, aggregate and grouping strings pass
            // through unchanged, so the caller shapes the whole query.
            DataSet ds = dataHandle.GetDataObject(out intRecordCount, "v_report_accotherdetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 出纳账户EXCEL
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable OutAccOtherDetailExcel(string tableName, string strWhereCondition)
        {
            // The table to export is chosen by the caller, not fixed by the method. The third
            // entry is left null.
            object[] parameters ={ tableName, strWhereCondition, null };
            return _oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "出纳账户导出为Excel报表", parameters).Tables[0];
        }
    }
}
