/*
 * Adds, lists, edits, deletes and submits exchange orders, each through one stored procedure or
 * the shared paging helper. Write methods place their values by position in an object array and
 * return the procedure's message as a string. List methods return one page of v_getbnsexchange and
 * hand the total row count back through an out parameter. The second EditBnsEchangeState runs
 * inside a transaction that the caller supplies.
 */
namespace Zenberex.VCS_SAAS.BLL.BNS
{
	/// <summary>
	/// 兑换类
	/// </summary>
	public class BLLBNSExchange
	{
		/// <summary>
		/// Created with each instance and shared by every write method in the class.
		/// </summary>
		Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

		#region 综合查询
		public System.Data.DataTable ViewBnsEchange(out int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int PageSize)
		{
			int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			// The empty DataTable from the line above is replaced by the helper's result.
			// PageCount then receives the total the helper wrote into _count.
			objDT = objDataHandle.GetDataObject("v_getbnsexchange", ref _count, PageIndex, strWhereCondition, SortField, SortDirectory, "查询我的订单", PageSize);
			PageCount = _count;
			return objDT;
		}
		#endregion

		#region  添加
		public string AddBnsEchange(string memberid, string prodid, string qty)
		{
			object[] myPara = new object[4];
			myPara[0] = memberid;
			myPara[1] = prodid;
			myPara[2] = qty;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_exchange_insert", "添加订单信息", "rMessage", myPara).ToString();
			return msg;
		}
		#endregion
		#region 列表显示
		public System.Data.DataTable GetExchangeListInFo(out int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int PageSize)
		{
			int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			// Same view, arguments and description text as ViewBnsEchange, so both return the same
			// page for the same input.
			objDT = objDataHandle.GetDataObject("v_getbnsexchange", ref _count, PageIndex, strWhereCondition, SortField, SortDirectory, "查询我的订单", PageSize);
			PageCount = _count;
			return objDT;
		}
		#endregion
		#region 修改数量
		public string EditBnsEchangeQty(string id, string qty)
		{
			object[] myPara = new object[3];
			myPara[0] = id;
			myPara[1] = qty;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_exchange_Editqty", "修改订单数量", "rMessage", myPara).ToString();
			return msg;
		}
		#endregion
		#region 删除表
		public string DeleteBnsEchange(string id)
		{
			object[] myPara = new object[2];
			myPara[0] = id;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_exchange_delete", "删除订单信息", "rMessage", myPara).ToString();
			return msg;
		}
		#endregion

		/// <summary>
		/// Without a transaction only the id is sent, in slot 0.
		/// </summary>
		public string EditBnsEchangeState(string id)
		{
			object[] myPara = new object[2];
			myPara[0] = id;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_exchange_check", "提交订单", "rmessage", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// 完成结转包含事务
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public string EditBnsEchangeState(string id, System.Data.Common.DbTransaction dbTransaction)
		{
			BLLBNSCommon objCommon = new BLLBNSCommon();
			object[] myPara = new object[4];
			myPara[0] = id;
			// The rent and chain ids come from a new BLLBNSCommon and are passed through
			// XFrame.Util._c.ToInt before joining the id in slots 1 and 2.
			myPara[1] = XFrame.Util._c.ToInt(objCommon.UserRendid);
			myPara[2] = XFrame.Util._c.ToInt(objCommon.UserChainid);
			// The call runs on dbTransaction. Nothing here commits or rolls back, so that stays
			// with whoever passed the transaction in.
			string msg = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_bns_exchange_check", "提交订单", "rmessage", myPara).ToString();
			return msg;
		} 
	}
}
