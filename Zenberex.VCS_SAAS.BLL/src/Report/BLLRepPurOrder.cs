/*
 * Supplies purchase report data. Paged listings of purchase-order and purchase views go through
 * the paging helper, Excel exports go through PRO_QUERY_Excel, and summary, annual task,
 * return-reason and vendor ranking reports come from stored procedures. Those procedure methods
 * return the whole DataSet and copy the first cell of a count table into PageCount as text.
 * GetPurchaseListInFo picks its view by LoginHelper.SystemFlag. Outside the "1" case, it
 * overwrites the freight total in the helper's result with a sum computed per document number.
 */
using Zenberex.VCS_SAAS.BLL.Common;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
	/// <summary>
	/// 采购订单报表
	/// </summary>
	public class BLLRepPurOrder
	{
		/// <summary>
		/// 调用Oracle数据访问层
		/// </summary>
		private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
		#region 订单追踪表

		/// <summary>
		/// 订单追踪表
		/// </summary>
		public DataSet GetOrderListInFo(ref int intRecordCount, int intPageIndex,int pageSize,string strWhereCondition,string strSortExpression,string strSortDirection,string strAggregate,string strGroupBy)
		{
			IPageDataHandle bll =new DataHandleHelper();
			DataSet ds = new DataSet();
			// The helper fills intRecordCount through its out parameter and returns a new DataSet,
			// replacing the empty one created above.
			ds = bll.GetDataObject (out intRecordCount,"v_report_purOrder", intPageIndex,pageSize, strWhereCondition ,strSortExpression,strSortDirection,strAggregate,strGroupBy);
			return ds;
		}
		/// <summary>
		/// 重载表格数据集.用Excel导出
		/// </summary>
		/// <param name="tableName">查询视图表名</param>
		/// <param name="strWhereCondition">查询条件</param>
		/// <returns></returns>
		public DataTable OutOrderListExcel(string tableName, string strWhereCondition)
		{
			object[] openParam = { tableName, strWhereCondition, null };
			// The view name and the where text are handed to the procedure as given, and only the
			// first result table is returned.
			return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", openParam).Tables[0];
		}
		#endregion

		#region 采购报表查询
		/// <summary>
		/// 获得采购报表查询数据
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
		public DataSet GetPurchaseListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
		{

			IPageDataHandle bll = new DataHandleHelper();
			DataSet ds=new DataSet();
			//运费在厂商的主页中
			if (LoginHelper.SystemFlag == "1")
			{
				// With SystemFlag "1" the vendor view is read, and the helper's totals are
				// returned without the freight adjustment below.
				ds = bll.GetDataObject(out intRecordCount, "v_report_purchase_vendor", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy); 
			}
			else
			{
				ds = bll.GetDataObject(out intRecordCount, "v_report_purchase", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

				// Freight is counted once per document. The inner query groups rows by docno and
				// keeps min(TOTALFREIGHTAMT), and the outer query sums those values. For example,
				// document A on three rows showing 10 each plus document B on one row showing 5
				// gives 10 + 5 = 15, not 35. strWhereCondition is appended after "where 1=1", so
				// it must start with a connector such as "and".
				string strSqlFreight = string.Format(@"select sum(TOTALFREIGHTAMT) from ( select min(t.TOTALFREIGHTAMT) as TOTALFREIGHTAMT,t.docno  from v_report_purchase t where 1=1 {0} group by t.docno) m  ", strWhereCondition);

				// Any exception from the scalar query, or from a result without a third table or
				// row, is caught and ignored. In that case the DataSet keeps the helper's own
				// TOTALFREIGHTAMT.
				try
				{
					decimal decFreight = _c.ToDecimal(oracleDataAccess.ExecuteScalar(strSqlFreight));
					// Writes into the first row of the third table the helper returned, in column
					// TOTALFREIGHTAMT.
					ds.Tables[2].Rows[0]["TOTALFREIGHTAMT"] = decFreight;
				}
				catch
				{ }
			}		
			return ds;
		}
		/// <summary>
		/// 重载表格数据集.用Excel导出
		/// </summary>
		/// <param name="tableName">查询视图表名</param>
		/// <param name="strWhereCondition">查询条件</param>
		/// <returns></returns>
		public DataTable OutPurchaseListExcel(string tableName, string strWhereCondition)
		{
			object[] openParam = { tableName, strWhereCondition, null };
			// Same export path as OutOrderListExcel: the caller chooses the view and the filter.
			return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", openParam).Tables[0];
		}
		#endregion
		#region 采购分析报表
		/// <summary>
		/// Takes RentID and ChainId from LoginHelper. The overload below is identical except that
		/// it takes them from its arguments.
		/// </summary>
		public DataSet GetPurSumInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string vendorid, int vgroupby)
		{
			// Eleven positions in up_report_pursum's order. The three nulls fill slots that get no
			// input value, and vgroupby is passed through unchanged.
			object[] param = {null, null, vdates1, vdates2, vendorid, vgroupby, PageIndex, Pagesize, LoginHelper.RentID, LoginHelper.ChainId, null };
			DataSet dtResult = oracleDataAccess.ExecuteDataSet("up_report_pursum", "查询采购汇总表信息",param);
			// The page count is the first cell of the second result table, so this line throws if
			// that table comes back empty.
			PageCount = dtResult.Tables[1].Rows[0][0].ToString();
			return dtResult;
		}
		public DataSet GetPurSumInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string vendorid, int vgroupby,string RentID,string ChainId)
		{
			// Same layout as the overload above, with the caller's RentID and ChainId in the ninth
			// and tenth positions.
			object[] param = { null, null, vdates1, vdates2, vendorid, vgroupby, PageIndex, Pagesize, RentID, ChainId, null };
			DataSet dtResult = oracleDataAccess.ExecuteDataSet("up_report_pursum", "查询采购汇总表信息", param);
			PageCount = dtResult.Tables[1].Rows[0][0].ToString();
			return dtResult;
		}
		#endregion
		/// <summary>
		/// 年度任务
		/// </summary>
		/// <param name="PageCount"></param>
		/// <param name="PageIndex"></param>
		/// <param name="Pagesize"></param>
		/// <param name="vdates1"></param>
		/// <param name="vdates2"></param>
		/// <param name="where"></param>
		/// <param name="StrAggregate"></param>
		/// <returns></returns>
		public DataSet GetAnnualtaskInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2,string where,string StrAggregate)
		{
			// No LoginHelper values are in this parameter list. StrAggregate and the where text
			// are passed straight to up_getAnnualtask.
			object[] param = {null, vdates1, vdates2, where, PageIndex, Pagesize, StrAggregate, null, null};
			DataSet dtResult = oracleDataAccess.ExecuteDataSet("up_getAnnualtask", "查询采购汇总表信息", param);
			PageCount = dtResult.Tables[1].Rows[0][0].ToString();
			return dtResult;
		}
		/// <summary>
		/// 采购退回原因分析
		/// </summary>
		/// <param name="PageCount"></param>
		/// <param name="PageIndex"></param>
		/// <param name="Pagesize"></param>
		/// <param name="vdates1"></param>
		/// <param name="vdates2"></param>
		/// <param name="vReasonID"></param>
		/// <param name="strwhere"></param>
		/// <returns></returns>
		public DataSet GetPurReturnReason(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string vReasonID,string strwhere)
		{
			// Here RentID and ChainId are converted to int, whereas the pur-sum calls pass them as
			// strings. strwhere comes before vReasonID in the procedure order.
			object[] param = {null, null, vdates1, vdates2, strwhere, vReasonID, PageIndex, Pagesize, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId) };
			DataSet dtResult = oracleDataAccess.ExecuteDataSet("up_Report_purReturnReason", "采购退回原因分析", param);
			PageCount = dtResult.Tables[1].Rows[0][0].ToString();
			return dtResult;
		}
		/// <summary>
		/// 供应商销售排行榜
		/// </summary>
		/// <param name="PageCount"></param>
		/// <param name="PageIndex"></param>
		/// <param name="Pagesize"></param>
		/// <param name="vOrderBy"></param>
		/// <param name="vdates1"></param>
		/// <param name="vdates2"></param>
		/// <param name="vISDIE"></param>
		/// <param name="vBlackList"></param>
		/// <returns></returns>
		public DataSet GetPurVendorSalRank(ref string PageCount, int PageIndex, int Pagesize, string vOrderBy, string vdates1, string vdates2, string vISDIE, int vBlackList)
		{
			// The trailing comma is allowed by C# and adds no element, so the array holds 11
			// values, with paging arguments last.
			object[] param = {null, null, vdates1, vdates2, vISDIE, vBlackList, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), vOrderBy, PageIndex, Pagesize, };
			DataSet dtResult = oracleDataAccess.ExecuteDataSet("up_report_vendorSalRank", "供应商销售排行榜", param);
			// Unlike the other report methods, the count is read from the first table rather than
			// the second.
			PageCount = dtResult.Tables[0].Rows[0][0].ToString();
			return dtResult;
		}
	}
}
