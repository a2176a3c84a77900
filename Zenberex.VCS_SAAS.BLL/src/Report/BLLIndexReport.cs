/*
 * Reads and writes per-month rate bases, goal-setting status and report module ("band") values.
 * Each call goes through a stored procedure on one Oracle data access object, except the band
 * listing, which uses the paging helper. Every procedure call sends LoginHelper's RentID and
 * ChainId except Editbandvalue. GetRateById depends on EditRateById: when the first lookup finds
 * no rows, it writes an amount of zero for that id and month and then runs the lookup again. The
 * write methods return the procedure's "rMessage" output as a string.
 */
using System.Data ; 
using Zenberex.VCS_SAAS.Common ;
using Zenberex.VCS_SAAS.Interface.Common ;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
	/// <summary>
	/// 首页报表统计
	/// </summary>
	public class BLLIndexReport
	{
		/// <summary>
		/// 调用Oracle数据访问层
		/// </summary>
		private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
		#region 获得比率通过id
		/// <summary>
		/// 获得通过id获得比率
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DataTable GetRateById(string id,string strMonth)
		{
			// An empty strMonth becomes "0" before _c.ToInt, so "" sends month 0 and "7" sends 7.
			// The element order must match up_ReportRate_getinfo's parameters, and the null
			// entries fill positions that get no input value.
			object[] param = {null, LoginHelper.RentID,LoginHelper.ChainId, id, _c.ToInt(strMonth=="" ?"0":strMonth)};
			DataTable dtResult = oracleDataAccess.ExecuteDataSet(" up_ReportRate_getinfo", "通过id获得比率基数", param).Tables[0] ;
			//如果没有查询出记录，则插入所有报表记录
			if (dtResult.Rows.Count == 0)
			{
				// Writes an amount of 0 for the same id and month. The message returned by the
				// edit is not used here.
				EditRateById(id,(decimal) 0,strMonth);
			}
			// Reuses the same param array and runs whether or not the edit ran, so the returned
			// table always comes from this second query.
			DataTable dt = oracleDataAccess.ExecuteDataSet(" up_ReportRate_getinfo", "通过id获得比率基数", param).Tables[0];
			return dt;
		}
		#endregion
		#region 更新比率通过id
		/// <summary>
		/// 更新比率通过id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public string EditRateById(string id, decimal amt,string strMonth)
		{
			// Converts the month the same way as GetRateById, so an empty month addresses the same
			// month-0 record the lookup reads.
			object[] param ={ null, LoginHelper.RentID, LoginHelper.ChainId, id,amt, _c.ToInt(strMonth == "" ? "0" : strMonth) };
			string mes = oracleDataAccess.ExecuteNonQuery("up_ReportRate_edit", "修改比率基数信息","rMessage",param).ToString();
			return mes;
		}
		#endregion

		#region 修改目标设定信息状态
		/// <summary>
		/// 修改目标设定信息状态
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns></returns>
		public string EditISGOALSETcheck(string id)
		{
			object[] param ={ null, LoginHelper.RentID, LoginHelper.ChainId, id };
			// The result is the value the data layer returns for the output named "rMessage",
			// converted to a string.
			string mes = oracleDataAccess.ExecuteNonQuery("up_ISGOALSETcheck_update", "修改目标设定的状态", "rMessage", param).ToString();
			return mes;
		}
		#endregion

		#region 添加一条新的报表模块信息
		/// <summary>
		/// 添加一条新的报表模块信息
		/// </summary>
		/// <param name="reportid"></param>
		/// <param name="bandvalue"></param>
		/// <param name="bandname"></param>
		/// <returns></returns>
		public string Addbandvalue(string reportid,string bandvalue, string bandname,int orderid)
		{
			object[] param ={ null, LoginHelper.RentID, LoginHelper.ChainId, reportid,bandvalue,bandname,orderid };
			string mes = oracleDataAccess.ExecuteNonQuery("up_bandvalue_insert","","rMessage",param).ToString();
			return mes;
		}

		/// <summary>
		/// 获得报表模块数据通过报表ID
		/// </summary>
		/// <param name="PageCount"></param>
		/// <param name="PageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="SortField"></param>
		/// <param name="SortDirectory"></param>
		/// <returns></returns>
		public DataTable GetBandvalueInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
		{
			int recordCount = 0;
			IPageDataHandle bll = new DataHandleHelper();
			DataTable ds = new DataTable();
			// Reads the v_getbandvalueinfo view through the paging helper with a fixed final
			// argument of 200. recordCount is filled through the out parameter.
			ds = bll.GetDataObject("v_getbandvalueinfo", out recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "",200);
			PageCount = recordCount.ToString();
			return ds;
		}

		public string Editbandvalue(string vid, string bandname, string bandvalue,string reportid)
		{
			// The order differs from Addbandvalue: vid comes first and RentID/ChainId follow the
			// band fields, matching up_bandvalue_Edit's parameter order.
			object[] param ={ null, vid, bandname, bandvalue, LoginHelper.RentID,LoginHelper.ChainId,reportid };
			string mes = oracleDataAccess.ExecuteNonQuery("up_bandvalue_Edit", "", "rMessage", param).ToString();
			return mes;
		}


		#endregion
	}
}
