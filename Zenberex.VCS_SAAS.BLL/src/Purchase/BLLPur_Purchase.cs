/*
 * Business-layer wrapper for purchase receipt bills and their invoice records, in which each
 * public method makes exactly one database call and returns what that call yields. Writes and
 * checks (add, edit, audit, stock in, sync, delete, freight sharing, copy, float rate) go to named
 * stored procedures through the shared _oracleDataAccess field. Most pass the logged-in tenant and
 * chain ids from LoginHelper ahead of the bill values, plus a Chinese operation-log sentence built
 * from the inputs. Paged reads instead go through a fresh DataHandleHelper against a named view
 * and hand the page count back through a ref argument. Only AddPurchaseInFo joins a caller's
 * transaction; other calls stand on their own, and no method depends on another having run first.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
	/// <summary>
	/// BLLPur_Purchase 的摘要说明
	/// </summary>
	public class BLLPur_Purchase
	{
		/// <summary>
		/// Single data-access object created through its factory when the instance is built and
		/// used by every stored-procedure call in the class; the paged view reads do not use it.
		/// </summary>
		private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

		/// <summary>
		/// Nothing to set up beyond the field initializer above, so an instance is ready as soon as
		/// it is constructed.
		/// </summary>
		public BLLPur_Purchase()
		{

		}
		      
		#region Insert方法

		/// <summary>
		/// 采购入库管理 -- 采购基础信息 添加
		/// </summary>
		/// <param name="objPurchase"></param>
		/// <returns></returns>
		public string AddPurchaseInFo(PUR_PURCHASEEntity objPurchase, DbTransaction objTransaction)
		{
			// Runs inside the caller's transaction, so the new bill is kept or rolled back
			// together with whatever else the caller does in that transaction. Arguments are
			// positional and must stay in the order the procedure declares them: tenant and chain
			// ids first, then header fields, the current user id and name, vendor and car data, a
			// literal 0, then priority, logistics, freight and consignee values. Inserting or
			// reordering a value shifts every later one.
			object obj = _oracleDataAccess.ExecuteNonQuery(objTransaction,
			                                               "up_Purchase_Insert",
			                                               "[采购入库模块] 新增 采购入库单，供应商ID为：'" + objPurchase.VENDORID +
			                                               "'，供应商名称为：'" + objPurchase.VENDORCODE + "'的信息。",
			                                               "rMessage",
			                                               _c.ToInt(LoginHelper.RentID),
			                                               _c.ToInt(LoginHelper.ChainId),
			                                               objPurchase.DATES,
			                                               objPurchase.INTYPE,
			                                               objPurchase.PAYMENT,
			                                               objPurchase.BANKNO,
			                                               objPurchase.TAXTYPE,
			                                               objPurchase.TICKETNO,
			                                               objPurchase.DILIVERTYPE,
			                                               objPurchase.EMPNAME,
			                                               objPurchase.EMPID,
			                                               objPurchase.REMARKS,
			                                               objPurchase.DETAILS,
			                                               objPurchase.TLWEIGHT,
			                                               objPurchase.TLAMT,
			                                               LoginHelper.UserId,
			                                               new BLLUser().GetUserName(),
			                                               objPurchase.VENDORID,
			                                               objPurchase.VENDORCODE,
			                                               objPurchase.CARNO,
			                                               0,
			                                               objPurchase.PRIORITYID,
			                                               objPurchase.SENDID,
			                                               objPurchase.SENDDOCNO,
														   objPurchase.TOTALFREIGHTAMT,
                                                           objPurchase.DEPRECIATE,
                                                           objPurchase.PRODUCENUM,
                                                           objPurchase.BOOKKEEPER,
                                                           objPurchase.ISINVOICE,
                                                           objPurchase.DEPARTMENTID,
                                                           objPurchase.ISCheckVendor,
														   objPurchase.ConsigneeID );


			// The call's result is handed back as text, so the caller reads the outcome from this
			// string rather than from an exception or a row count.
			string strCheck = obj.ToString();
			return strCheck;
		}


		/// <summary>
		/// 采购入库管理 -- 采购基础信息 采购退货反审方法
		/// </summary>
		/// <param name="id"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public string UpdateUnTaxPurbillSate(int id,string state) 
		{
			// Sends only the bill id and the requested state, with no tenant or chain id, so the
			// procedure alone decides which bill and which state change apply.
			object	obj = _oracleDataAccess.ExecuteNonQuery ( "UP_UnStatePurTaxbill_Edit" , 
																"[销售模块] 反审核采购单据 ID为'" + id + "'信息。",
                                                                id,
																state);
			return obj.ToString();
		}

		#endregion

		#region Update 方法
		/// <summary>
		/// 采购入库管理 -- 采购基础信息 修改
		/// </summary>
		/// <param name="objPurchase"></param>
		/// <returns></returns>
		public int EditPurchaseInFo(PUR_PURCHASEEntity objPurchase)
		{
			 // Unlike the insert, this overload returns an int directly and joins no transaction.
			 // As with the insert, values are matched by position, so the order from PAYMENT
			 // through ConsigneeID must mirror the procedure's parameter list.
			 int objCount = _oracleDataAccess.ExecuteNonQuery("up_Purchase_Edit",
                                                              "[采购入库模块] 修改 采购基础信息，采购ID为：'" + objPurchase.ID + "'的信息。",
                                                              objPurchase.PAYMENT,
                                                              objPurchase.BANKNO,
                                                              objPurchase.TAXTYPE,
                                                              objPurchase.TICKETNO,
                                                              objPurchase.DILIVERTYPE,
                                                              objPurchase.EMPNAME,
                                                              objPurchase.EMPID,
                                                              objPurchase.REMARKS,
                                                              objPurchase.EDITER,
                                                              objPurchase.EDITNAME,
                                                              objPurchase.ID,
                                                              objPurchase.CARNO,
                                                              objPurchase.VENDORID,
                                                              objPurchase.VENDORCODE,
                                                              objPurchase.WHID,
                                                              objPurchase.PRIORITYID,
                                                              objPurchase.SENDID,
                                                              objPurchase.SENDDOCNO,
                                                              objPurchase.TOTALFREIGHTAMT,
                                                              objPurchase.DEPRECIATE,
                                                              objPurchase.PRODUCENUM,
                                                              objPurchase.BOOKKEEPER,
                                                              objPurchase.ISINVOICE,
                                                              objPurchase.DEPARTMENTID,
                                                              objPurchase.INSPECTORID,
                                                              objPurchase.INSPECTORNAME,
															  objPurchase.ISCheckVendor,
															  objPurchase.ConsigneeID );

			// The count from the data layer is returned unchanged, so callers compare it with zero
			// or one themselves.
			return objCount;
		}

		#endregion

		#region Select 查找方法
		/// <summary>
		/// 采购入库管理 -- 采购基础信息 根据查询条件获取单行信息
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <returns></returns>
		public DataTable GetPurchaseInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Reads one page of the purchase view with the filter text appended as given, always
			// ordered by id descending, so the newest bills come first.
			DataTable objDataTable = objHelper.GetDataObject("v_getpurchaseinfo",
			  ref pCount,
			  pageIndex,
			  strWhereCondition,
			  "id",
			  "desc",
			  "根据查询条件获取单行信息");
			// The helper reports the page count as an int through pCount; it is copied into the
			// caller's string so the page control can show it.
			pageCount = pCount.ToString();
			return objDataTable;
		}


		/// <summary>
		///  采购入库管理 -- 采购基础信息 获取采购详细
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <returns></returns>
		public DataTable GetPurchaseLogInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Same paging pattern as the bill list, but against the purchase log view and ordered
			// by dates descending, so the latest log entries lead.
			DataTable objDataTable = objHelper.GetDataObject("V_Purchase_Log",
			  ref pCount,
			  pageIndex,
			  strWhereCondition,
			  "dates",
			  "desc",
			  "根据查询条件获取单行信息");
			pageCount = pCount.ToString();
			return objDataTable;
		}

		/// <summary>
		/// 根据采购ID获取该采购信息
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DataTable GetMasterByID(string id)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Asks for page 1 with no sort and a filter built as " and id=" plus the id passed
			// through _c.ToInt; for id "42" the filter reads " and id=42".
			DataTable objDataTable = objHelper.GetDataObject("v_getpurchaseinfo",
			  ref pCount,
			  1,
			  " and id=" + _c.ToInt(id),
			  "",
			  "",
			  "根据ID查询采购入库信息");
			// The page count is filled in but not returned, since only the matching row or rows
			// matter here.
			return objDataTable;
		}
		

				
		/// <summary>
		/// 采购入库管理 -- 采购基础信息 根据相应条件获取信息
		/// </summary>
		/// <param name="intFlag">0，打印的相关条件；</param>
		/// <param name="strOperateLog"></param>
		/// <param name="intId"></param>
		/// <returns></returns>
		public DataTable GetPurchaseInFo(int intFlag, string strOperateLog, int intId)
		{
			// Runs the info procedure with tenant, chain, bill id and the flag, and returns only
			// the first table of the resulting DataSet. A flag of 0 selects the print conditions,
			// as noted on the parameter.
			DataTable dtReturn =
				_oracleDataAccess.ExecuteDataSet("up_Purchase_GetInFo",
				                                 strOperateLog,
				                                 _c.ToInt(LoginHelper.RentID),
				                                 _c.ToInt(LoginHelper.ChainId),
				                                 intId,
				                                 intFlag).Tables[0];
			return dtReturn;
		}

		#endregion

		#region Update 方法
		/// <summary>
        /// 采购价审 -- 标记回写 
        /// </summary>
        /// <param name="prodid"></param>
        /// <returns></returns>
		public string UpdateIsCustSharttag(string prodid)
		{
			// Here the tenant and chain ids are passed as LoginHelper holds them, without the
			// _c.ToInt step used by the insert and audit calls.
			object obj = _oracleDataAccess.ExecuteNonQuery("UP_IsCustSharttagEdit",
			                                               "[采购价审] 修改，prodid为：'" + prodid + "'的信息。",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               prodid);
			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion

		#region Delete 方法
		/// <summary>
		/// 采购管理 -- 采购入库信息 删除
		/// </summary>
		/// <param name="strMid"></param>
		/// <returns></returns>
		public string DeletePurchaseInFo(string strMid)
		{
			// Deletes by the id string alone, with no tenant or chain id; the procedure's reply
			// text is what the caller gets back.
			object obj = _oracleDataAccess.ExecuteNonQuery("up_Purchase_Delete",
			                                               "[采购入库模块] 删除 采购单，ID为：'" + strMid + "'的信息。",
			                                               "rMessage",
			                                               strMid);
			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion

		#region Update 方法
		/// <summary>
		/// 采购管理 -- 采购入库信息 批量更新仓库ID
		/// </summary>
		/// <param name="strMid"></param>
		/// <param name="strWhid"></param>
		/// <returns></returns>
		public string BatchUpdateWhidInFo(string strMid,string strWhid)
		{
			// Passes the bill id string and the warehouse id string to the procedure as they are,
			// together with tenant and chain, so one call changes the warehouse on the bill or
			// bills that the procedure resolves from strMid.
			object obj = _oracleDataAccess.ExecuteNonQuery("up_PurchaseBatchWhild_Edit",
			                                               "[采购入库模块] 批量更新仓库ID 采购单,ID为：'" + strMid + "'",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               strMid,
			                                               strWhid);
			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion

		#region Select 查找方法
		/// <summary>
		/// 采购入库管理 -- 采购入库单 审核
		/// </summary>
		/// <param name="intState"></param>
		/// <param name="strBillCode"></param>
		/// <param name="intBillId"></param>
		/// <returns></returns>
		public string AuditingPurchaseInFo(int intState,string strBillCode,int intBillId)
		{
			// Audit goes through the shared check procedure with the fixed bill-type code "PP",
			// the target state, the current user id and name, and both the bill code and the bill
			// id. The reply name passed here is "aMessage", not the "rMessage" used elsewhere.
			object obj = _oracleDataAccess.ExecuteNonQuery("app_Check",
			                                               "[采购入库模块] 审核 采购入库单，采购单号为：'" + strBillCode + "'，采购ID为：'" + intBillId + "'",
			                                               "aMessage",
			                                               _c.ToInt(LoginHelper.RentID),
			                                               _c.ToInt(LoginHelper.ChainId),
			                                               "PP",
			                                               intState,
			                                               LoginHelper.UserId,
			                                               strBillCode,
			                                               intBillId, new BLLUser().GetUserName());
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		/// 保内占用数据查询
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <returns></returns>
		public DataTable GetUseQtyInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Paged read of the occupied-quantity view, ordered by refcode ascending.
			DataTable objDataTable = objHelper.GetDataObject("v_getuseqty",
			  ref pCount,
			  pageIndex,
			  strWhereCondition,
			  "refcode",
			  "asc",
			  "根据查询条件获取单行信息");
			pageCount = pCount.ToString();
			return objDataTable;
		}


		/// <summary>
		/// 采购入库管理 -- 采购基础信息 入仓操作
		/// </summary>
		/// <param name="billId"></param>
		/// <param name="billCode"></param>
		/// <returns></returns>
		public string StockIn(string billId,string billCode)
		{
			// Stock-in sends tenant, chain, bill id, bill code and the acting user's id and name.
			// A call to ValidateStockIn can be made beforehand to check the bill, but this method
			// does not make that call itself.
			object obj = _oracleDataAccess.ExecuteNonQuery("up_Purchase_stockin",
			                                               "[采购入库模块] 入仓操作，采购单号为：'" + billCode + "',采购ID为：'" + billId + "'",
			                                               "rMessage",
			                                               _c.ToInt(LoginHelper.RentID),
			                                               _c.ToInt(LoginHelper.ChainId),
			                                               billId,
			                                               billCode,
			                                               LoginHelper.UserId, new BLLUser().GetUserName());
			string strCheck = obj.ToString();
			return strCheck;
		}
	
		/// <summary>
		/// 采购入库管理 -- 采购基础信息 入仓前审核操作
		/// </summary>
		/// <param name="billCode"></param>
		/// <returns></returns>
		public string ValidateStockIn(string billCode)
		{
			// Uses the overload whose first argument is the literal 1 and passes no log text, only
			// the reply name, tenant, chain and bill code.
			object obj = _oracleDataAccess.ExecuteNonQuery(1,
			                                               "up_StockIn_validate",
			                                               "rMessage",
			                                               _c.ToInt(LoginHelper.RentID),
			                                               _c.ToInt(LoginHelper.ChainId),
			                                               billCode);
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		/// Asks the edit-validate procedure about a bill code before an edit, with an empty log
		/// text, and returns its reply as a string.
		/// </summary>
		public string EditValidate(string billCode)
		{
			object obj = _oracleDataAccess.ExecuteNonQuery("up_Purchase_EditValidate",
			                                               "",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               billCode);
			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion
		//同步仓库操作
		#region   同步仓库操作
		public string SyncToIn(string mid, string docno)
		{
			// Sync call uses the same leading literal 1 overload and carries the bill id, document
			// number and acting user's id and name.
			object obj = _oracleDataAccess.ExecuteNonQuery(1,
			                                               "up_Purchase_Sync",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               mid,
			                                               docno,
			                                               LoginHelper.UserId, new BLLUser().GetUserName());
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		/// Looks up a stock id for a product and warehouse pair. The answer arrives as the
		/// procedure's reply text under the lower-case name "rmessage", not as a query result set.
		/// </summary>
		public string getStkId(string prodid, string whid)
		{
			object obj = _oracleDataAccess.ExecuteNonQuery("up_saas_GetStkId",  
			                                               "",
			                                               "rmessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               prodid,
			                                               whid);
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		/// Saves only the remarks text for one bill id; other header fields are left to
		/// EditPurchaseInFo.
		/// </summary>
		public string save(string mid, string remarks)
		{
			object obj = _oracleDataAccess.ExecuteNonQuery("up_Purchase_savemarks",
			                                               "[采购入库模块] 修改 采购入库备注信息，采购ID为：'" + mid + "'",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               mid,
			                                               remarks);
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		/// 在修改采购入库单的时候，增加更改物流单，并且更新原来的物流单为未使用状态
		/// </summary>
		/// <param name="intId"></param>
		/// <param name="intNum"></param>
		/// <param name="strSendId"></param>
		/// <returns></returns>
		public string UpdateSendIdAndNum(int intId, double intNum, string strSendId)
		{
			// Hands the bill id, the new quantity and the new logistics id to one procedure. That
			// procedure both links the new logistics bill and sets the previously linked one back
			// to unused, so both changes arrive together in a single call.
			object obj = _oracleDataAccess.ExecuteNonQuery(1,
			                                               "up_PurchaseSendIdAndNum_Update",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               intId,
			                                               intNum,
			                                               strSendId);
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		///  修改采购单的总运费、是否开票和发票号
		/// </summary>
		/// <param name="intId"></param>
		/// <param name="dcTotalFreight"></param>
		/// <param name="intIsinvoice"></param>
		/// <param name="strTicketNo"></param>
		/// <returns></returns>
		public string UpdateTotalFreightAndTicketNo(int intId, decimal dcTotalFreight,int intIsinvoice, string strTicketNo)
		{
			// Updates total freight, the invoice flag and the ticket number for one bill in one
			// call; the decimal freight is passed without rounding here.
			object obj = _oracleDataAccess.ExecuteNonQuery(1,
			                                               "up_PurFreightAndTicket_Update",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               LoginHelper.ChainId,
			                                               intId,
			                                               dcTotalFreight,intIsinvoice,
			                                               strTicketNo);
			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion

		#region 单据的审核操作
		///<summary>
		/// 单据的审核操作
		///</summary>
		public string UpdateAuditState(int intId, int intFlag)
		{
			// The label only shapes the log text. Flag 1 logs "数审", 2 logs "价审", 3 and 4 the
			// matching reversals, and any other value logs an empty label while still being sent
			// to the procedure.
			string strAuditid;
			switch (intFlag)
			{
				case 1:
					strAuditid = "数审";
					break;
				case 2:
					strAuditid = "价审";
					break;
				case 3:
					strAuditid = "反数审";
					break;
				case 4:
					strAuditid = "反价审";
					break;
				default:
					strAuditid = "";
					break;
			}
			 // With intId 15 and intFlag 2, the log reads "[采购入库模块] 操作：点击'价审',采购ID为'15'", and 15
			 // and 2 are passed on along with the user's id and name.
			 object obj = _oracleDataAccess.ExecuteNonQuery("up_PurchaseAuditSate_Update",
			                                                "[采购入库模块] 操作：点击'" + strAuditid + "',采购ID为'" + intId + "'",
			                                                "rMessage",
			                                                LoginHelper.RentID,
			                                                LoginHelper.ChainId,
			                                                intId,
			                                                intFlag,
			                                                LoginHelper.UserId, new BLLUser().GetUserName());

			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion


		#region	验证物流仓库是否被停用
		/// <summary>
		/// 验证物流仓库是否被停用
		/// </summary>
		/// <param name="slId"></param>
		/// <param name="chainid"></param>
		/// <param name="flag"></param>
		/// <returns></returns>
		public string ValidateStkIsFaly(int slId, int chainid, int flag)
		{
			// The chain id comes from the argument rather than from LoginHelper, so the caller
			// picks which chain's logistics warehouse is checked, while the tenant still comes
			// from the login.
			object obj = _oracleDataAccess.ExecuteNonQuery(1,
			                                               "up_PurchaseStkIsFlag_Update",
			                                               "rMessage",
			                                               LoginHelper.RentID,
			                                               chainid,
			                                               slId,
			                                               flag);
			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion

		//发票管理

		#region 发票管理
		/// <summary>
		/// 发票管理
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <returns></returns>
		public DataTable GetNoteInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Invoice header page; unlike the purchase lists, the caller's sort field and
			// direction are passed through to the helper.
			DataTable objDataTable = objHelper.GetDataObject("v_taxpurbillinfo",
			  ref pCount,
			  pageIndex,
			  strWhereCondition,
			  sortField,
			  sortDirectory,
			  "查询票据主表信息");
			pageCount = pCount.ToString();
			return objDataTable;
		}

		/// <summary>
		/// 发票管理数据集回传
		/// </summary>
		/// <param name="recordCount"></param>
		/// <param name="intPageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="strSortExpression"></param>
		/// <param name="strSortDirection"></param>
		/// <param name="strAggregate"></param>
		/// <param name="strGroupBy"></param>
		/// <returns></returns>
		public DataSet GetNoteInFoDataSet(ref int recordCount, int intPageIndex, int pageSize,
		                                  string strWhereCondition, string strSortExpression,
		                                  string strSortDirection, string strAggregate, string strGroupBy)
		{
			IPageDataHandle objHelper = new DataHandleHelper();
			// DataSet form of the invoice header query with an explicit page size, aggregate and
			// group-by text, and the record count returned through ref.
			DataSet ds = objHelper.GetDataObject(ref recordCount,
			                                     "v_taxpurbillinfo",
			                                     intPageIndex,
			                                     pageSize,
			                                     strWhereCondition,
			                                     strSortExpression,
			                                     strSortDirection,
			                                     strAggregate,
			                                     strGroupBy);
			return ds;
		}
        
		/// <summary>
		/// 发票管理删除
		/// </summary>
		/// <param name="noteid"></param>
		/// <returns></returns>
		public string NoteDelete(string noteid)
		{

			// The log text embeds the current time and the acting user id; only the invoice id
			// reaches the procedure as a value.
			object obj = _oracleDataAccess.ExecuteNonQuery("up_tax_taxpurbill_delete",
			                                               "票据管理" + "   操作时间：" + DateTime.Now + "。" + "操作者ID：" + LoginHelper.UserId + "。" + "票据管理ID：" + noteid + "。",
			                                               "rMessage",
			                                               noteid);

			string strCheck = obj.ToString();
			return strCheck;
		}
		#endregion




		#region 发票从表管理
		/// <summary>
		/// 发票从表管理
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public DataTable GetNoteDetailInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Invoice detail page; the page size is passed as the helper's last argument, after
			// the log text.
			DataTable objDataTable = objHelper.GetDataObject("v_getnotpurdetailinfo",
			  ref pCount,
			  pageIndex,
			  strWhereCondition,
			  sortField,
			  sortDirectory,
			  "查询票据从表信息",
			  pageSize);
			pageCount = pCount.ToString();
			return objDataTable;
		}

		/// <summary>
		/// 发票从表管理数据集回传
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
		public DataSet GetNoteDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize,
										 string strWhereCondition, string strSortExpression,
										 string strSortDirection, string strAggregate, string strGroupBy)
		{
			IPageDataHandle objHelper = new DataHandleHelper();
			// Overload of the detail query returning a DataSet, taking aggregate and group-by text
			// and reporting the record count through ref.
			DataSet ds = objHelper.GetDataObject(ref intRecordCount,
												 "v_getnotpurdetailinfo",
												 intPageIndex,
												 pageSize,
												 strWhereCondition,
												 strSortExpression,
												 strSortDirection,
												 strAggregate,
												 strGroupBy);
			return ds;
		}
		#endregion

		#region 发票汇总明细管理
		/// <summary>
		/// 发票汇总明细管理
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public DataTable GetNoteDetailGroundByInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
		{
			int pCount = 0;
			IPageDataHandle objHelper = new DataHandleHelper();
			// Grouped invoice detail view, paged with the caller's sort and page size.
			DataTable objDataTable = objHelper.GetDataObject("v_getnotpurgroundbydetailinfo",
			  ref pCount,
			  pageIndex,
			  strWhereCondition,
			  sortField,
			  sortDirectory,
			  "查询信息",
			  pageSize);
			pageCount = pCount.ToString();
			return objDataTable;
		}
		#endregion



		#region 物流费分摊
		/// <summary>
		/// 物流费分摊
		/// </summary>
		/// <param name="id"></param>
		/// <param name="amount"></param>
		/// <returns></returns>
		public string SharePurchaseCarriage(int id, decimal amount)
		{
		    object[] parameters;
		    try
		    {
		        // Builds the parameter array first in its own try, so any failure while reading or
		        // converting the login values (tenant, chain, user) is reported separately from a
		        // database failure.
		        parameters = new object[]
		                         {
		                             _c.ToInt(LoginHelper.RentID),
		                             _c.ToInt(LoginHelper.ChainId),
		                             _c.ToInt(LoginHelper.UserId),
		                             id,
		                             amount
		                         };
		    }
		    catch
		    {
		        // Returns a string that starts with "0:" and asks the user to log in again,
		        // instead of letting the exception reach the caller.
		        return "0:登陆信息参数非法，请重新登陆后再操作";
		    }
		    try
		    {
		        // The prebuilt array supplies tenant, chain, user, bill id and the amount to
		        // share. The log text carries the time, user id and bill id, and the reply name
		        // here is "vmessage".
		        object obj = _oracleDataAccess.ExecuteNonQuery("up_purchase_share",
                                                               "采购入库单" + string.Format("操作时间:{0} 操作者ID：{1} 采购入库单ID：{2}。", DateTime.Now,LoginHelper.UserId,id),
                                                               "vmessage",
                                                               parameters);
		        string strCheck = obj.ToString();
                return strCheck;
		    }
		    catch(Exception ex)
		    {
		        // A failure in the procedure call comes back as the exception message text, so
		        // callers must tell success from failure by reading the string.
		        return ex.Message;
		    }
		}
		#endregion

		/// <summary>
		/// 复制采购单据
		/// </summary>
		/// <param name="mid"></param>
		/// <returns></returns>
		public string Copy4AddNewPurchase(int mid)
		{
			// Copies an existing bill by id into a new bill inside the procedure, passing tenant,
			// chain and user through _c.ToInt.
			object obj = _oracleDataAccess.ExecuteNonQuery("up_purchase_addbycopypur",
			                                               "复制采购单" + mid,
			                                               "rMessage",
			                                               _c.ToInt(LoginHelper.RentID),
			                                               _c.ToInt(LoginHelper.ChainId),
			                                               _c.ToInt(LoginHelper.UserId),
			                                               mid);
			string strCheck = obj.ToString();
			return strCheck;
		}

		/// <summary>
		/// 计算采购入库上浮率
		/// </summary>
		/// <param name="rate"></param>
		/// <param name="mid"></param>
		/// <returns></returns>
		public string CalculateFloatRate(string rate, string mid)
		{
			// Passes no reply name: tenant, chain and mid go through _c.IfNull and the rate
			// through _c.ToDecimal before reaching the float-rate procedure.
			object obj = _oracleDataAccess.ExecuteNonQuery("up_PurFloatingRate_Edit",
			                                               "[采购入库上浮率计算]" + mid,
			                                               _c.IfNull(LoginHelper.RentID),
			                                               _c.IfNull(LoginHelper.ChainId),
			                                               _c.ToDecimal(rate),
			                                               _c.IfNull(mid));

			// As with the other calls, the result is converted to text with ToString, and that
			// text is what the caller receives.
			string strCheck = obj.ToString();
			return strCheck;
		}
	}
}
