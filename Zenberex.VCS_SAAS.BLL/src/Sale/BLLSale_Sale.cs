/*
 * Handles sale/shipment documents and tax bills for the current login. Paged lists go through the
 * paging helper over views or an inline subquery. Reads and state changes of single documents
 * (delete, sign-in, dispatch, edit, copy to order, cancel dispatch) go through stored procedures.
 * Most calls add LoginHelper's RentID, ChainId or UserId to the parameters. Many also pass a
 * descriptive text built from the document id and, in some, the operator and current time. Results
 * are procedure outputs converted to strings, an int from EditSaleInfo, or DataTables and
 * DataSets. Several list queries exist both as a string-count DataTable method and as an int-count
 * or DataSet method over the same view.
 */
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using System;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
	/// <summary>
	/// 销售单BLL
	/// </summary>
	public class BLLSale_Sale
	{
		/// <summary>
		/// 调用Oracle数据访问层
		/// </summary>
		private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

		#region 销售/发运单列表

		//销售/发运单列表 ※
		public DataTable GetSaleInFo(ref string pageCount,int pageIndex,string strWhereCondition,string sortField,string sortDirectory)
		{
			int PageCount = 0;
			IPageDataHandle bll =new DataHandleHelper();
			// The helper fills the int count through its out parameter, and the next line converts
			// it to the string the caller receives.
			DataTable dtResult = bll.GetDataObject("v_getSalsaleInfo",out PageCount ,  pageIndex , strWhereCondition,sortField,sortDirectory ,"查询销售手推车主表信息");
			pageCount =PageCount.ToString() ;
			return dtResult;
		}
        /// <summary>
        /// 根据条件计算出未签收的总比数和总金额
        /// </summary>
        /// <param name="pageCount">总比数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">传入的条件</param>
        /// <param name="sortField">排序</param>
        /// <param name="sortDirectory">方向</param>
        /// <returns></returns>
        public DataTable GetUnSignIn(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int PageCount = 0;
            IPageDataHandle bll = new DataHandleHelper();
            // The source is a parenthesised subquery instead of a view. It joins sal_sale to
            // bas_accbalance on rentid, chainid and paymentid = id, and exposes the balance flag
            // as accflag. The caller's where text can then filter on accflag, signin, customerid
            // and state.
            DataTable dtResult = bll.GetDataObject("(select e.flag as accflag, a.rentid,a.chainid,a.signin,a.customerid,a.state from sal_sale a  join bas_accbalance e on a.rentid=e.rentid and a.chainid=e.chainid and a.paymentid = e.id)", out PageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售手推车主表信息");
            pageCount = PageCount.ToString();
            return dtResult;
        }
		//销售/发运单列表 ※
		public DataTable GetSaleInfoDoPrc(ref string pageCount,int pageIndex,string strWhereCondition,string sortField,string sortDirectory)
		{
			// Page size is fixed at 14, and sort field and direction are joined with a space, e.g.
			// "DOCNO desc". The two leading nulls fill slots that get no input value.
			object[] param = new object[]{null,null,strWhereCondition,pageIndex,14,string.Format ("{0} {1}",sortField,sortDirectory)};
			DataSet ds=this._oracleDataAccess.ExecuteDataSet("up_getSalsaleInfo","查询销售单主表信息",param);
			// pageCount comes from the first cell of the second result table, passed through
			// _c.IfNull. Only the first table is returned.
			pageCount =_c.IfNull( ds.Tables[1].Rows[0][0]);
			return ds.Tables[0];
		}
		#endregion

		#region 销售强制调价表

		/// <summary>
		/// 销售强制调价表
		/// </summary>
		public DataTable GetSaleAdpriceInFo(ref string pageCount,int pageIndex,string strWhereCondition,string sortField,string sortDirectory)
		{
			int PageCount = 0;
			IPageDataHandle bll =new DataHandleHelper();
			DataTable dtResult = bll.GetDataObject("v_getsaleforadprice",out PageCount ,  pageIndex , strWhereCondition,sortField,sortDirectory ,"查询销售手推车主表信息");
			pageCount =PageCount.ToString() ;
			return dtResult;
		}
		#endregion

		#region 删除销售单 ※

		/// <summary>
		/// 删除销售单
		/// </summary>
		/// <param name="id">销售单ID</param>
		/// <returns></returns>
		public string DeleteSaleById(string id)
		{

			object[] param = {null,id};
			// The id is embedded in quotes in the description text. The result is the "rMessage"
			// output as a string.
			return (this._oracleDataAccess.ExecuteNonQuery("up_salSale_Delete", "[销售单模块] 删除 销售单ID为'"+ id +"'","rMessage", param)).ToString();
		}
		#endregion

		#region 签收 ※
		/// <summary>
		/// 签收
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns></returns>
		public string SignIn(string id)
		{
			// The sale id and tenant values are converted to int. A new BLLUser is created on each
			// call to get the user name. This call names no output parameter, unlike
			// DeleteSaleById.
			object[] param = { null, _c.ToInt(id),_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId), new BLLUser().GetUserName(), _c.ToInt(LoginHelper.UserId)};
			return _oracleDataAccess.ExecuteNonQuery("up_salsale_signin", "[销售单模块] 签收 销售单ID为'" + id + "'的信息。", param).ToString();
		}
		#endregion

		#region 修改销售单状态
		/// <summary>
		/// 修改销售单状态
		/// </summary>
		/// <param name="ss">修改销售单状态</param>
		/// <returns>返回修改数</returns>
		public string EditEditIsCase(SAL_SALEEntity ss)
		{	
			// Only the sale ID and ISPASSCASE reach the procedure. The time, operator and id below
			// go only into the description text.
			object[] param ={null,ss.ID,ss.ISPASSCASE};
	
			string strLog= "   操作时间："+System.DateTime.Now+"。";
			strLog+= "操作者ID："+LoginHelper.UserId+"。";
			strLog+="销售单ID："+ss.ID +"。";
		
			return _oracleDataAccess.ExecuteNonQuery("up_salEditIsCase_Eide", "[销售销售单模块]编辑销售单信息。"+strLog,param).ToString();

		}
		#endregion

		#region 根据ID获得销售单信息
		/// <summary>
		/// 根据ID获得销售单信息
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>返回datatable</returns>
		public DataTable GetSaleInfoById(string id,String strLog)
		{
			object[] param={null,id};
			string strOper= "   操作时间："+System.DateTime.Now+"。";
			strOper+= "操作者ID："+LoginHelper.UserId+"。";
			strOper+="销售单ID："+id+"。";
			// The caller's strLog is placed in front of the fixed description and operator
			// details.
			return _oracleDataAccess.ExecuteDataSet("up_Salsale_GetInFo", strLog + "根据ID获得销售单信息。" + strOper, param).Tables[0];
		}
		#endregion

		#region 根据销售单号得到销售单信息
		/// <summary>
		/// 根据销售单号得到销售单信息
		/// </summary>
		/// <param name="docno">销售单号</param>
		/// <returns>返回销售单号为传入值的销售单表数据集</returns>
		public DataTable GetSaleInfoByDocno(string docno,String strLog)
		{
			// The tenant ids are sent with the document number, converted to int.
			object[] param={null,docno,_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)};
			string strOper= "   操作时间："+System.DateTime.Now+"。";
			strOper+= "操作者ID："+LoginHelper.UserId+"。";
			strOper+="销售单单号："+docno+"。";
			return _oracleDataAccess.ExecuteDataSet("up_salsale_GetInFoByDocno", strLog + "根据ID获得销售单信息。" + strOper, param).Tables[0];
		}
		#endregion

		#region 编辑销售单信息 ※

		/// <summary>
		/// 编辑销售单信息
		/// </summary>
		/// <param name="objSale">销售单实体</param>
		/// <returns></returns>
		public int EditSaleInfo(SAL_SALEEntity objSale)
		{
			// The element order must match up_salsale_edit. The current UserId and user name come
			// from the login, not the entity, and sit between REMARKS and EDITDATE.
			object[] param ={null, objSale.ID, objSale.PAYMENTID, objSale.DELIVERID, objSale.TLAMT,
								objSale.TLOAMT,objSale.AUTAMT, objSale.DECAMT, objSale.PRIORITYID,
								objSale.EMPNAME, objSale.EMPID, objSale.TAXTYPE,
								objSale.TICKETNO, objSale.REMARKS,LoginHelper.UserId,new BLLUser().GetUserName(),objSale.EDITDATE,objSale.ACCID
			};

			// Returns ExecuteNonQuery's int result directly, unlike the string-returning edit
			// methods.
			return _oracleDataAccess.ExecuteNonQuery("up_salsale_edit", "[销售单模块] 修改 销售单ID为'" + objSale.ID + "'信息。", param);
		}
		#endregion

		#region 销售/发运单列表
		/// <summary>
		/// 销售发运单列表
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <param name="pagesize"></param>
		/// <returns></returns>
		public DataTable GetSaleInFo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
		{
			int PageCount = 0;
			IPageDataHandle bll = new DataHandleHelper();
			// Same view as the string-count GetSaleInFo, but with a caller-chosen page size, and
			// the count stays an int.
			DataTable dtResult = bll.GetDataObject("v_getSalsaleInfo", out PageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售手推车主表信息", pagesize);
			pageCount = PageCount;
			return dtResult;
		}
		#endregion

		#region 销售/发运单列表更改发半标志※
		/// <summary>
		/// 销售/发运单列表更改发半标志
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns></returns>
		public string updateIssend(string id)
		{
			object[] param = { null, id };
			// Only the id is sent. The "rMessage" output is returned as a string.
			string aa = this._oracleDataAccess.ExecuteNonQuery("up_salsale_editissend", "", "rMessage", param).ToString();
			return aa;

		}
		#endregion

		#region 发运 ※
		/// <summary>
		/// 发运
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns></returns>
		public string Despatch(string id)
		{
			// The id is converted with _c.ToInt before being sent.
			object[] param = { null, _c.ToInt(id) };
			return _oracleDataAccess.ExecuteNonQuery("up_salsale_Despatch", "[销售单模块] 发运 销售单ID为'" + id + "'的信息。", param).ToString();
		}
		#endregion

		#region 修改销售单备注信息
		/// <summary>
		/// 修改销售单备注信息
		/// </summary>
		/// <returns></returns>
		public string EditSaleRemarks(SAL_SALEEntity ss)
		{
			// Only the ticket number and remarks are updated for the given ID.
			object[] param = {null, ss.ID, ss.TICKETNO, ss.REMARKS};
			return _oracleDataAccess.ExecuteNonQuery("up_salsaleremark_Eide", "[销售模块] 修改 销售单备注 ID为'" + ss.ID + "'信息。", param).ToString();
		}
		#endregion
		#region 票据管理列表
		/// <summary>
		/// 获得票据管理列表信息
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="pageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <param name="sortField"></param>
		/// <param name="sortDirectory"></param>
		/// <returns></returns>
		public DataTable GetNoteInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
		{ 
			int PageCount = 0;
			IPageDataHandle bll = new DataHandleHelper();
			// Uses the same view as the DataSet overload below, which adds page size, aggregate
			// and group-by arguments.
			DataTable dtResult = bll.GetDataObject("v_taxbillinfo", out PageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询票据主表信息");
			pageCount = PageCount.ToString();
			return dtResult;
		}

		public DataSet GetNoteInFo(ref int recordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression,string strSortDirection,string strAggregate,string strGroupBy)
		{
			IPageDataHandle bll = new DataHandleHelper();
			DataSet ds = bll.GetDataObject(out recordCount, "v_taxbillinfo", intPageIndex, pageSize, strWhereCondition,strSortExpression,strSortDirection,strAggregate,strGroupBy);
			return ds;
		}
		#endregion

		#region 删除票据
		/// <summary>
		/// 删除票据
		/// </summary>
		/// <param name="noteid">票据ID</param>
		/// <returns></returns>
		public string NoteDelete(string noteid)
		{
			// The null is last here, after noteid, whereas most other calls in this class start
			// with null.
			object[] param = {noteid, null};
			string strLog = "   操作时间：" + DateTime.Now + "。";
			strLog += "操作者ID：" + LoginHelper.UserId + "。";
			strLog += "票据管理ID：" + noteid + "。";
			return (this._oracleDataAccess.ExecuteNonQuery("up_tax_taxbill_delete", "票据管理" + strLog, "rMessage",
												  param)).ToString();
		}
		#endregion

		#region 修改票据信息
		/// <summary>
		/// 修改票据信息
		/// </summary>
		/// <param name="noteid"></param>
		/// <param name="taxno"></param>
		/// <param name="taxtype"></param>
		/// <param name="decamt"></param>
		/// <param name="remark"></param>
		/// <returns></returns>
		public string NoteEdit(string noteid, string taxno, string taxtype, string decamt, string remark)
		{
			// decamt arrives as text and is converted with _c.ToDecimal. The user id and name are
			// taken from the login.
			object[] param ={noteid, _c.ToInt(LoginHelper.RentID),
								_c.ToInt(LoginHelper.ChainId), taxno, taxtype,
								_c.ToDecimal(decamt), remark,
								LoginHelper.UserId, new BLLUser().GetUserName(), null
			};
			string strLog = "   操作时间：" + DateTime.Now + "。";
			strLog += "操作者ID：" + LoginHelper.UserId + "。";
			strLog += "票据管理ID：" + noteid + "。";
			return (this._oracleDataAccess.ExecuteNonQuery("up_tax_taxbill_edit", "票据管理" + strLog,"rMessage",param)).ToString();

		}
		#endregion
		#region 获得票据从表信息
		/// <summary>
		/// 获得票据从表信息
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
			int PageCount = 0;
			IPageDataHandle bll = new DataHandleHelper();
			// Same view as the DataSet overload of GetNoteDetailInFo further down.
			DataTable dtResult = bll.GetDataObject("v_getnotsaldetailinfo", out PageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询票据从表信息", pageSize);
			pageCount = PageCount.ToString();
			return dtResult;
		}


		#endregion
		#region 修改票据单据状态
		/// <summary>
		/// 修改票据单据状态
		/// </summary>
		/// <param name="id">票据ID</param>
		/// <param name="state">状态</param>
		/// <returns></returns>
		public string UpdateUnTaxbillSate(int id, string state)
		{
			// The state string is passed unchanged with the int id.
			object[] param = { null, id, state };
			return this._oracleDataAccess.ExecuteNonQuery("UP_UnStateTaxbill_Edit", "[销售模块] 反审核销售单据 ID为'" + id + "'信息。", param).ToString();
		}
		#endregion
		#region 获得票据分组信息
		public DataTable GetNoteDetailGroundByInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
		{
			int PageCount = 0;
			IPageDataHandle bll = new DataHandleHelper();
			// Reads the grouped detail view with the caller's page size. The count is returned as
			// a string.
			DataTable dtResult = bll.GetDataObject("v_getnotsalgroundbydetailinfo", out PageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询信息", pageSize);
			pageCount = PageCount.ToString();
			return dtResult;
		}

		public DataTable EditCancelSaleDisptch(int mid)
		{
			object[] parms =new object[]{null,mid,_c.ToInt(LoginHelper.UserId)
										 ,_c.ToInt(LoginHelper.RentID),_c.ToInt(LoginHelper.ChainId)};
			// This ExecuteDataSet call passes no description text and returns only the first
			// table.
			return _oracleDataAccess.ExecuteDataSet("up_cancelDispatch_del", parms).Tables[0];
		}

		public string Copy4AddOrder(int mid,int type)
		{
			// type is passed through unchanged after the sale id. The "rMessage" output is
			// returned as a string.
			object[] parms = new object[] {null, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId),_c.ToInt(LoginHelper.UserId),mid,type
										 };
			return _oracleDataAccess.ExecuteNonQuery("up_salorder_addbycopysale", "复制销售单" + mid, "rMessage", parms).ToString();
		}
		#endregion
		#region 获得票据从表信息
		/// <summary>
		/// 获得票据从表信息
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
		public DataSet GetNoteDetailInFo(ref int intRecordCount,int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression,string strSortDirection,string strAggregate,string strGroupBy)
		{
			IPageDataHandle bll = new DataHandleHelper();
			DataSet ds = bll.GetDataObject(out intRecordCount, "v_getnotsaldetailinfo", intPageIndex, pageSize, strWhereCondition,strSortExpression,strSortDirection,strAggregate,strGroupBy);
			return ds;

		}
		/// <summary>
		/// 通过销售单明细Id获得对应单据的编号
		/// </summary>
		/// <param name="saleDetailId"></param>
		/// <returns></returns>
		public DataTable GetSaleDetailBySaleDetailId(int saleDetailId)
		{
			// string.Format places ChainId at {0}, RentID at {1} and the int saleDetailId at {2}
			// in the SQL text. Only detail-row columns are selected, so the left join to sal_sale
			// adds no columns to the result.
			string strSql = string.Format(@"select sd.docno,sd.prodcode,sd.prodname,sd.qty
                                    from sal_saledetail sd left join sal_sale sal
                                    on sd.mid = sal.id  and sd.chainid = sal.chainid  and sd.rentid = sal.rentid where sd.chainid={0} and sd.rentid={1} and sd.id={2}", LoginHelper.ChainId, LoginHelper.RentID, saleDetailId);
			return _oracleDataAccess.ExecuteDataSet(strSql).Tables[0];
		}

		/// <summary>
		/// 获得销售急件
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
		public DataSet GetSaleExigenceinfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
		{
			IPageDataHandle bll = new DataHandleHelper();
			DataSet ds = new DataSet();
			// The helper fills intRecordCount through its out parameter, and the pre-created
			// DataSet is replaced by its result.
			ds = bll.GetDataObject(out intRecordCount, "v_salexigenceinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
			return ds;
		}
		#endregion
		/// <summary>
		/// 销售急件取消
		/// </summary>
		/// <param name="ids"></param>
		/// <returns></returns>
		public string EditBatchCancelDisptch(string ids)
		{
			object[] parms = new object[] { null, ids, _c.ToInt(LoginHelper.UserId)
										 , _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId) };
			// All ids go to the procedure as one string. The output read here is named "rMsg", not
			// "rMessage".
			return (_oracleDataAccess.ExecuteNonQuery("up_batchcancelDispatch_del", "销售急件取消的ID为'" + ids + "'信息。", "rMsg", parms)).ToString();
		}
	}
}
