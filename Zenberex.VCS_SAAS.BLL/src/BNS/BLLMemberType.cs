/*
 * Manages member types, their customer assignments, bonus balances, full bills and product
 * pictures through Oracle stored procedures and views. Paged readers go through DataHandleHelper
 * and report the total row count by ref. Writers fill a positional object array, run one procedure
 * and return its RMESSAGE result as a string. User identity comes from LoginHelper and BLLUser in
 * addErp, saveerp and the detail methods, and from BLLBNSCommon in add, save and addFullBill, so
 * addErp/add and saveerp/save feed the same procedures from different sources.
 */
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.BNS
{
	public class BLLMemberType
	{
		public System.Data.DataTable getMemberTypeList(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
		{
			int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			// Reads the bns_memtype table directly with an empty description. PageCount receives
			// the total row count.
			objDT = objDataHandle.GetDataObject("bns_memtype", ref _count, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
			PageCount = _count;
			return objDT;
		}

		/// <summary>
		/// Sends name, bonus rate and remark, then the logged-in user id, the user name from
		/// BLLUser, the rent id and the chain id.
		/// </summary>
		public string addErp(string MTNAME, decimal BONUSRATE, string REMARK)
		{
			object[] myPara = new object[8];
			myPara[0] = (object)MTNAME;
			myPara[1] = (object)BONUSRATE;
			myPara[2] = (object)REMARK;
			myPara[3] = LoginHelper.UserId;
			myPara[4] = new BLLUser().GetUserName();
			myPara[5] = LoginHelper.RentID;
			myPara[6] = LoginHelper.ChainId;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtype_insert", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Edit keyed by ID that sends the same fields as addErp except the rent and chain ids.
		/// </summary>
		public string saveerp(string ID, string MTNAME, decimal BONUSRATE, string REMARK)
		{
			object[] myPara = new object[7];
			myPara[0] = (object)ID;
			myPara[1] = (object)MTNAME;
			myPara[2] = (object)BONUSRATE;
			myPara[3] = (object)REMARK;
			myPara[4] = LoginHelper.UserId;
			myPara[5] = new BLLUser().GetUserName();
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtype_edit", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Changes the state of the row with this ID through up_bns_fullbill_EditState; the state
		/// value is sent as given.
		/// </summary>
		public string EditState(string ID, int state)
		{
			object[] myPara = new object[3];
			myPara[0] = (object)ID;
			myPara[1] = state;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_fullbill_EditState", "", "rMessage", myPara).ToString();
			return msg;
		}
		/// <summary>
		/// Page of v_getproductfullbill with the same paging contract as getMemberTypeList.
		/// </summary>
		public System.Data.DataTable ProdutFullBill(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
		{
			int countTemp = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			objDT = objDataHandle.GetDataObject("v_getproductfullbill", ref countTemp, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
			PageCount = countTemp;
			return objDT;
		}
		/// <summary>
		/// Page of v_bnsmembertypedetail with the same paging contract as getMemberTypeList.
		/// </summary>
		public System.Data.DataTable getMemberTypeDetail(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
		{
			int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			objDT = objDataHandle.GetDataObject("v_bnsmembertypedetail", ref _count, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
			PageCount = _count;
			return objDT;
		}

		public System.Data.DataTable getMemberTypeByID(string ID)
		{
			int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			long idValue;
			// TryParse leaves idValue at 0 when ID is not a whole number. So "15" gives " and
			// id=15", while "abc" or null gives " and id=0". Only the parsed number reaches the
			// condition text.
			long.TryParse(ID, out idValue);
			// Asks for page 1 with a page size of 1 and no sort, so at most one row comes back.
			// The count written into _count is not returned.
			objDT = objDataHandle.GetDataObject("bns_memtype", ref _count, 1, " and id=" + idValue, "", "", "", 1);
			return objDT;
		}

		/// <summary>
		/// Same insert procedure as addErp, but the user id and name come from two separate
		/// BLLBNSCommon instances, and no rent or chain ids are sent.
		/// </summary>
		public string add(string MTNAME, decimal BONUSRATE, string REMARK)
		{
			object[] myPara = new object[6];
			myPara[0] = (object)MTNAME;
			myPara[1] = (object)BONUSRATE;
			myPara[2] = (object)REMARK;
			myPara[3] = new BLLBNSCommon().Userid;
			myPara[4] = new BLLBNSCommon().UserName;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtype_insert", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Same edit procedure as saveerp, with the user id and name taken from BLLBNSCommon.
		/// </summary>
		public string save(string ID, string MTNAME, decimal BONUSRATE, string REMARK)
		{
			object[] myPara = new object[7];
			myPara[0] = (object)ID;
			myPara[1] = (object)MTNAME;
			myPara[2] = (object)BONUSRATE;
			myPara[3] = (object)REMARK;
			myPara[4] = new BLLBNSCommon().Userid;
			myPara[5] = new BLLBNSCommon().UserName;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtype_edit", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		public string delete(string ID)
		{
			object[] myPara = new object[2];
			myPara[0] = (object)ID;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtype_delete", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Links customer CUSTOMERID to member type MID, scoped by the logged-in rent and chain
		/// ids.
		/// </summary>
		public string addDetail(string MID, string CUSTOMERID)
		{
			object[] myPara = new object[5];
			myPara[0] = LoginHelper.RentID;
			myPara[1] = LoginHelper.ChainId;
			myPara[2] = (object)MID;
			myPara[3] = (object)CUSTOMERID;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtypedetail_insert", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// The delete is keyed by customer id together with the rent and chain ids; no member type
		/// id is sent.
		/// </summary>
		public string deleteDetail(string CUSTOMERID)
		{
			object[] myPara = new object[4];
			myPara[0] = LoginHelper.RentID;
			myPara[1] = LoginHelper.ChainId;
			myPara[2] = (object)CUSTOMERID;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_memtypedetail_delete", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Sends only the customer id to up_bns_balance_setEmpty.
		/// </summary>
		public string setEmpty(string CUSTOMERID)
		{
			object[] myPara = new object[2];
			myPara[0] = (object)CUSTOMERID;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_balance_setEmpty", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Page of v_getBNSBalance with the same paging contract as getMemberTypeList.
		/// </summary>
		public System.Data.DataTable queryBalance(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
		{
			int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			objDT = objDataHandle.GetDataObject("v_getBNSBalance", ref _count, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
			PageCount = _count;
			return objDT;
		}

		public System.Data.DataTable queryFullBill(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
		{
			int countTemp = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataTable objDT = new System.Data.DataTable();
			objDT = objDataHandle.GetDataObject("v_getBNSFullBill", ref countTemp, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
			PageCount = countTemp;
			return objDT;
		}

		/// <summary>
		/// DataSet variant over v_getBNSFullBill that adds aggregate and group-by text.
		/// intRecordCount is passed straight to the helper by ref, and the helper fills it.
		/// </summary>
		public System.Data.DataSet getDetailFullBill(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
		{
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
			System.Data.DataSet objDT = new System.Data.DataSet();
			objDT = objDataHandle.GetDataObject(ref intRecordCount, "v_getBNSFullBill", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
			return objDT;
		}

		public string setDel(string ID)
		{
			object[] myPara = new object[2];
			myPara[0] = (object)ID;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bns_fullbill_setDel", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Only the customer id, bonus and remarks come from the caller. Slots 3 and 4 are empty
		/// strings, slots 5, 6 and 10 are 0, and slot 9 is 1. The user name and id come from
		/// BLLBNSCommon.
		/// </summary>
		public string addFullBill(string CUSTOMERID, decimal BONUS, string REMARKS)
		{
			object[] myPara = new object[12];
			myPara[0] = (object)CUSTOMERID;
			myPara[1] = (object)BONUS;
			myPara[2] = (object)REMARKS;
			myPara[3] = (object)"";
			myPara[4] = (object)"";
			myPara[5] = (object)0;
			myPara[6] = (object)0;
			myPara[7] = new BLLBNSCommon().UserName;
			myPara[8] = new BLLBNSCommon().Userid;
			myPara[9] = (object)1;
			myPara[10] = (object)0;
			string msg = oracleDataAccess.ExecuteNonQuery("up_BNS_fullbill_insert", "", "RMESSAGE", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Sends the product id, the image value and the position index to up_bnsproduct_setPic.
		/// </summary>
		public string setPic(string PRODID, string PICIMG, int INDEX)
		{
			object[] myPara = new object[4];
			myPara[0] = (object)PRODID;
			myPara[1] = (object)PICIMG;
			myPara[2] = (object)INDEX;
			string msg = oracleDataAccess.ExecuteNonQuery("up_bnsproduct_setPic", "", "rmessage", myPara).ToString();
			return msg;
		}

		/// <summary>
		/// Declared last, but field initializers run before any method, so every method above sees
		/// it set. Each BLLMemberType gets its own instance.
		/// </summary>
		private Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();
	}
}
