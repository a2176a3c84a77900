/*
 * Business-layer access to accounting subjects (科目) and the ledgers and balance reports built on
 * them, all through one shared Oracle data-access object. Most methods put the logged-in tenant
 * (RentID) and chain ids, plus their own arguments, into an object array in a fixed order and pass
 * it to one stored procedure. Other methods page over a view through DataHandleHelper, and
 * CountSubjectVoucher runs a SQL count. Reads return DataTables or DataSets, and writes return the
 * procedure's message as a string. The paged procedure calls take their total from the second
 * result table. The two list-save methods open a transaction through BeginTrans, then commit or
 * roll back the whole list and close the connection themselves.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLSubject
    {
        /// <summary>
        /// One data-access object per BLLSubject instance, created by the factory and used by every
        /// method here. BeginTrans also uses it to create the connections that the two save methods
        /// open and close.
        /// </summary>
        private readonly Zenberex.VCS_SAAS.DAL.OracleDataAccess _oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 根据科目编码和类型编码获取查找信息
        /// </summary>
        /// <param name="subjectid">科目编码</param>
        /// <param name="typeid">类型编码</param>
        /// <param name="intFlag">标识:0:获取所有的类型;1,根据ID获取相应的数据库;2根据父节点ID获取数据;3根据父节点ID获取相关数据;4备用;5备用</param>
        /// <returns></returns>
        public DataTable GetSubjectInFo(int subjectid, int typeid, string strParentid, int intFlag)
        {
            // Slot 0 is left null and the arguments start at index 1, the layout most calls in
            // this class use. Only the position tells the procedure what each value is: subject
            // id, type id, tenant, chain, flag, then parent id. Reordering them changes which
            // argument each value feeds.
            object[] param = new object[7];
            param[1] = subjectid;
            param[2] = typeid;
            // If these login ids are strings, Convert.ToInt32 throws on non-numeric text and gives
            // 0 for null. The other methods pass the same ids through the XFrame helper instead.
            param[3] = Convert.ToInt32(LoginHelper.RentID);
            param[4] = Convert.ToInt32(LoginHelper.ChainId);
            param[5] = intFlag;
            param[6] = strParentid;

            // This ExecuteDataSet overload takes no log text, unlike the calls below that pass an
            // empty one. Only the first result table is returned.
            return _oracleDataAccess.ExecuteDataSet("up_Subject_GetInFo", param).Tables[0];
        }

        /// <summary>
        /// 获取科目明细信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSubjectDetailInFo(string strWhere)
        {
            // The tenant and chain are passed as they are, without conversion. Flag 1 goes in slot
            // 3 and the filter text in slot 4. FindSubjectDetail and GetAssistSubjects call the
            // same procedure with flag 2, so they differ from this method only by that value and
            // the filter.
            object[] param = new object[5];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = 1;
            param[4] = strWhere;

            return _oracleDataAccess.ExecuteDataSet("up_Cw_GetSubjectDetailInFo", "", param).Tables[0];
        }
       /// <summary>
        /// 添加科目
       /// </summary>
       /// <param name="objSubject"></param>
       /// <returns></returns>
        public string AddSubject(Zenberex.VCS_SAAS.Entity.CW_SUBJECTEntity objSubject)
        {
        

            // Fifteen slots with values in 1 to 14: tenant, chain, the subject's code, name, short
            // name, type and balance direction, the acting user, PARENTID, and the five
            // auxiliary-accounting flags.
            object[] param = new object[15];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = objSubject.CODE;//科目代码
            param[4] = objSubject.NAME;//科目名称
            param[5] = objSubject.SIMPLENAME;//科目简称
            param[6] = objSubject.TYPEID;//科目类型
            param[7] = objSubject.DIRECTION;//余额方向
            param[8] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            param[9] = objSubject.PARENTID;//父节点ID
            param[10] = objSubject.CHECKCUSTOMER;//辅助核算客户
            param[11] = objSubject.CHECKSUPPLY;//辅助核算供应商
            param[12] = objSubject.CHECKDEP;//辅助核算部门
            param[13] = objSubject.CHECKUSER;//辅助核算人员
            param[14] = objSubject.CHECKCASH;//辅助核算现金流 现汇


            // rMessage names the output parameter, and the call's result is returned as a string.
            // The save loops below treat a result that starts with "0" as a failure.
            return _oracleDataAccess.ExecuteNonQuery("up_Subject_Insert", "", "rMessage", param).ToString();
        }

        /// <summary>
        /// 修改科目
        /// </summary>
        /// <param name="objSubject"></param>
        /// <returns></returns>
        public string EditSubject(Zenberex.VCS_SAAS.Entity.CW_SUBJECTEntity objSubject )
        {

            // Same layout as AddSubject, with the subject ID appended in slot 15. The ID picks the
            // row to edit, while slots 1 to 14 carry the new values.
            object[] param = new object[16];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = objSubject.CODE;//科目代码
            param[4] = objSubject.NAME;//科目名称
            param[5] = objSubject.SIMPLENAME;//科目简称
            param[6] = objSubject.TYPEID;//科目类型
            param[7] = objSubject.DIRECTION;//余额方向
            param[8] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            param[9] = objSubject.PARENTID;//父节点ID
            param[10] = objSubject.CHECKCUSTOMER;//辅助核算客户
            param[11] = objSubject.CHECKSUPPLY;//辅助核算供应商
            param[12] = objSubject.CHECKDEP;//辅助核算部门
            param[13] = objSubject.CHECKUSER;//辅助核算人员
            param[14] = objSubject.CHECKCASH;//辅助核算现金流 现汇
            param[15] = objSubject.ID;//科目ID
            return _oracleDataAccess.ExecuteNonQuery("up_Subject_Edit", "", "rMessage", param).ToString();
        }


        /// <summary>
        /// 删除科目
        /// </summary>
        /// <returns></returns>
        public string DeleteSubject(string strSubjectid, string strTypeid)
        {
            // Unlike the add and edit calls, the subject and type ids come first here and the
            // tenant and chain follow in slots 3 and 4. Both ids arrive as strings and pass
            // through the same helper as the login ids.
            object[] param = new object[5];
            param[1] = XFrame.Util._c.ToInt(strSubjectid);
            param[2] = XFrame.Util._c.ToInt(strTypeid);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[4] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            return _oracleDataAccess.ExecuteNonQuery("up_Subject_Delete", "", "rMessage", param).ToString();
        }

        /// <summary>
        /// Pages any view or table source named by strViewName, with intPageCount as the page size
        /// and an empty description. pageCount receives, as text, the value the helper writes to
        /// totalRecords.
        /// </summary>
        public DataTable GetSubjectInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int intPageCount, string strViewName)
        {
            int totalRecords = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle DataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtBusiUnit = DataHandleHelper.GetDataObject(strViewName, out totalRecords, pageIndex, strWhereCondition, sortField, sortDirectory, "", intPageCount);
            pageCount = totalRecords.ToString();
            return dtBusiUnit;
        }

        /// <summary>
        /// 从视图获取科目信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetSubjectInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Fixed to the view v_getsubjectinfo, with a description text and no page-size
            // argument, so the page size is whatever this GetDataObject overload uses.
            int totalRecords = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtBusiUnit = dataHandleHelper.GetDataObject("v_getsubjectinfo", out totalRecords, pageIndex, strWhereCondition, sortField, sortDirectory, "查询会计科目信息");
            pageCount = totalRecords.ToString();
            return dtBusiUnit;
        }

        /// <summary>
        /// Uses the DataSet overload of GetDataObject, which also takes an aggregate expression and
        /// a group-by clause. It writes the record count straight into the caller's ref variable
        /// through its out parameter.
        /// </summary>
        public DataSet GetCustomerDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();

            DataSet dsSubject=dataHandleHelper.GetDataObject(out intRecordCount, "v_cw_getcustomerdetail", intPageIndex, pageSize, strWhereCondition,
                                       strSortExpression, strSortDirection, strAggregate,
                                       strGroupBy);
            return dsSubject;
        }

        /// <summary>
        /// Same as GetCustomerDetailInFo except for the view v_cw_getvendordetail.
        /// </summary>
        public DataSet GetVendorDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize,
         string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();

            DataSet dsSubject = dataHandleHelper.GetDataObject(out intRecordCount, "v_cw_getvendordetail", intPageIndex, pageSize, strWhereCondition,
                                       strSortExpression, strSortDirection, strAggregate,
                                       strGroupBy);
            return dsSubject;
        }

        /// <summary>
        /// 获得往来客户明细账
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <param name="strwhere"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataTable GetCustomerBalanceSubjectInFo(ref string PageCount, string begindate, string enddate, string strwhere, int pageindex, int pagesize)
        {
            // Nine slots with values only in 2 to 8. Slots 0 and 1 stay null, ahead of tenant,
            // chain, the begin and end dates, the filter, the page index and the page size.
            // GetCustomerBalanceSubjectInFos calls the same procedure with a six-slot array that
            // starts at 1 and carries no paging values.
            object[] param = new object[9];
            param[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[4] = begindate;
            param[5] = enddate;
            param[6] = strwhere;
            param[7] = pageindex;
            param[8] = pagesize;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_Customerbalance", "", param);

            // The total sits in the first cell of the procedure's second result table and is read
            // as text into PageCount. The rows of the requested page come from the first table. If
            // the second table is missing or has no rows, this indexing throws.
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the whole DataSet rather than one table and sets no count, so the caller picks
        /// the tables it needs.
        /// </summary>
        public DataSet GetCustomerBalanceSubjectInFos( string begindate, string enddate, string strwhere)
        {
            object[] param = new object[6];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = begindate;
            param[4] = enddate;
            param[5] = strwhere;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_Customerbalance", "", param);

            return ds;
        }


        /// <summary>
        /// Vendor counterpart of GetCustomerBalanceSubjectInFo, calling up_CW_Vendorbalance. It
        /// uses the same nine-slot layout and reads the count from the second table in the same
        /// way.
        /// </summary>
        public DataTable GetVendorBalanceSubjectInFo(ref string pageCount, string begindate, string enddate, string strwhere, int pageindex, int pagesize)
        {
            object[] param = new object[9];
            param[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[4] = begindate;
            param[5] = enddate;
            param[6] = strwhere;
            param[7] = pageindex;
            param[8] = pagesize;
 
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_Vendorbalance", "", param);
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// Vendor counterpart of GetCustomerBalanceSubjectInFos, with the same six-slot layout and
        /// no count.
        /// </summary>
        public DataSet GetVendorBalanceSubjectInFos(string begindate, string enddate, string strwhere)
        {
            object[] param = new object[6];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = begindate;
            param[4] = enddate;
            param[5] = strwhere;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_Vendorbalance", "", param);
           
            return ds;
        }

         /// <summary>
        /// 从视图获取科目凭证信息表信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetVoucherSubjectInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Same as the fixed-view GetSubjectInFo overload, with the same description text, but
            // reads v_getsubjectinfo_voucher.
            int totalRecords = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtBusiUnit = dataHandleHelper.GetDataObject("v_getsubjectinfo_voucher", out totalRecords, pageIndex, strWhereCondition, sortField, sortDirectory, "查询会计科目信息");
            pageCount = totalRecords.ToString();
            return dtBusiUnit;
        }
        /// <summary>
        /// 损益结转 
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
        public DataSet GetPeriodLossCarryover(ref int intRecordCount, int intPageIndex, int pageSize,
          string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Reads the same view as the fixed-view GetSubjectInFo, v_getsubjectinfo, but through
            // the aggregate and group-by overload. Any summing or grouping comes from the caller's
            // strAggregate and strGroupBy.
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();

            DataSet dsSubject = dataHandleHelper.GetDataObject(out intRecordCount, "v_getsubjectinfo", intPageIndex, pageSize, strWhereCondition,
                                       strSortExpression, strSortDirection, strAggregate,
                                       strGroupBy);
            return dsSubject;
        }


        public DataTable GetCustomerBalanceSubjectDetail(ref string pageCount, string begindate, string enddate, string strwhere, int pageindex, int pagesize)
        {
            // Same nine-slot layout and paging as GetCustomerBalanceSubjectInFo, run against
            // up_CW_CustomerSubjectDetail.
            object[] param = new object[9];
            param[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[4] = begindate;
            param[5] = enddate;
            param[6] = strwhere;
            param[7] = pageindex;
            param[8] = pagesize;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_CustomerSubjectDetail", "", param);
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// Vendor counterpart of GetCustomerBalanceSubjectDetail, calling
        /// up_CW_VendorSubjectDetail, with the count again taken from the second table.
        /// </summary>
        public DataTable GetVendorBalanceSubjectDetail(ref string pageCount, string begindate, string enddate, string strwhere, int pageindex, int pagesize)
        {
            object[] param = new object[9];
            param[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[4] = begindate;
            param[5] = enddate;
            param[6] = strwhere;
            param[7] = pageindex;
            param[8] = pagesize;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_VendorSubjectDetail", "", param);
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }


        public int CountSubjectVoucher(string subjectId)
        {
            // Counts the cw_voucherdetail rows for this tenant, chain and subject, so 0 means no
            // voucher detail refers to the subject. The three values pass through the same helper
            // as the other ids and are then formatted straight into the SQL text as literals.
            string sql=string.Format("select count(*) from cw_voucherdetail t where t.rentid={0} and t.chainid={1} and t.subjectid={2}",XFrame.Util._c.ToInt(LoginHelper.RentID),XFrame.Util._c.ToInt(LoginHelper.ChainId),XFrame.Util._c.ToInt(subjectId));
            // ExecuteScalar yields the single count value, which the helper turns into the int
            // result.
            return XFrame.Util._c.ToInt(_oracleDataAccess.ExecuteScalar(sql));
        }

        /// <summary>
        /// 科目导入
        /// </summary>
        /// <returns></returns>
        public string ImportSubjects()
        {
            // Only tenant, chain and user go to the import procedure, so what it imports is
            // decided inside up_Subject_Import.
            object[] param = new object[4];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.UserId);

            // Unlike most writes in this class, this call passes the non-empty log text 导入科目.
            return _oracleDataAccess.ExecuteNonQuery("up_Subject_Import", "导入科目", "rMessage", param).ToString();
        }

        public DataTable GetAssistSubjects(SubjectAssist assist)
        {
            object[] param = new object[5];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = 2;
            // string.Format writes an enum value as its member name, so for a member named X the
            // procedure receives " and X=1 ". Each SubjectAssist member name therefore has to name
            // a column that the procedure's query can compare with 1. Flag 2 in slot 3 is the same
            // value FindSubjectDetail uses.
            param[4] = string.Format(" and {0}=1 ", assist);

            return _oracleDataAccess.ExecuteDataSet("up_Cw_GetSubjectDetailInFo", "", param).Tables[0];
        }

        public List<BusinessSubject> GetBusinessSubjects()
        {
            // Tenant and chain go in slots 1 and 2 of a three-slot array. Each row of the first
            // table becomes one BusinessSubject through its DataRow constructor, in row order. No
            // rows gives an empty list, not null.
            object[] param = new object[3];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            DataTable dt=_oracleDataAccess.ExecuteDataSet("up_BusinessSubject_GetAll", "", param).Tables[0];
            List<BusinessSubject> lst = new List<BusinessSubject>();
            foreach (DataRow dr in dt.Rows)
            {
                lst.Add(new BusinessSubject(dr));
            }
            return lst;
        }

        public string SaveBusinessSubjects(List<BusinessSubject> items)
        {
            // Every item in the loop is saved on this one transaction, so the rollback below also
            // undoes the items already saved before a failure.
            DbTransaction trans=BeginTrans();
            bool flag=true;
            string strInsertLogDetail = "";
            // The flag in the loop condition stops the loop after the first result that starts
            // with "0", so later items are never sent. An empty list skips the loop, commits an
            // empty transaction and returns "".
            for (int i = 0; flag && i < items.Count; i++)
            {
                BusinessSubject item = items[i];
                object[] param = new object[8];
                param[1] = LoginHelper.RentID;
                param[2] = LoginHelper.ChainId;
                param[3] = item.Code;
                param[4] = item.SubjectId;
                param[5] = item.Direction;
                param[6] = LoginHelper.UserId;
                // The item's position in the list goes in slot 7, so the procedure receives the
                // order of the items along with each pairing.
                param[7] = i;
                strInsertLogDetail = string.Format("业务科目配对[{0}]对应科目ID[{1}]", item.Code, item.SubjectId);

                // The pairing text just formatted serves as this call's log text and is then
                // overwritten by the call's result. After the loop, strInsertLogDetail holds the
                // failing message if there was one, otherwise the last item's message.
                strInsertLogDetail = _oracleDataAccess.ExecuteNonQuery(trans, "up_BusinessSubject_Save", strInsertLogDetail, "rMessage", param).ToString();
                if (strInsertLogDetail.StartsWith("0"))
                {
                    flag = false;
                }
            }
            // The connection is read from the transaction before Commit or Rollback. The method
            // closes and disposes it itself because BeginTrans opened it just for this save.
            DbConnection conn = trans.Connection;
            if (flag)
            {
                trans.Commit();
            }
            else
            {
                trans.Rollback();
            }
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
            }
            return strInsertLogDetail;
        }

        /// <summary>
        /// 获取结转科目
        /// </summary>
        /// <returns></returns>
        public List<BusinessSubject> GetCarryOverSubjects ()
        {
            // Same as GetBusinessSubjects but reads from up_CarryOverSubject_GetAll. The rows are
            // wrapped in the same BusinessSubject type.
            object[] param = new object[3];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            DataTable dt=_oracleDataAccess.ExecuteDataSet("up_CarryOverSubject_GetAll", "", param).Tables[0];
            List<BusinessSubject> lst = new List<BusinessSubject>();
            foreach (DataRow dr in dt.Rows)
            {
                lst.Add(new BusinessSubject(dr));
            }
            return lst;
        }

        /// <summary>
        /// Creates and opens a new connection and starts a transaction on it. The caller owns both:
        /// it must commit or roll back and then close the connection, as the two save methods do
        /// through trans.Connection.
        /// </summary>
        public DbTransaction BeginTrans()
        {
            DbConnection connection = _oracleDataAccess.CrerateConnection();
            connection.Open();
            DbTransaction tran = connection.BeginTransaction();
            return tran;
        }
        /// <summary>
        /// Same transaction, stop-on-first-"0" and cleanup rules as SaveBusinessSubjects. Each item
        /// also sends its PayType in slot 6, which moves the user to slot 7 and the item position
        /// to slot 8 of a nine-slot array.
        /// </summary>
        public string SaveCarryOverSubjects(List<BusinessSubject> items)
        {
            DbTransaction trans = BeginTrans();
            bool flag = true;
            string strInsertLogDetail = "";
            for (int i = 0; flag && i < items.Count; i++)
            {
                BusinessSubject item = items[i];
                object[] param = new object[9];
                param[1] = LoginHelper.RentID;
                param[2] = LoginHelper.ChainId;
                param[3] = item.Code;
                param[4] = item.SubjectId;
                param[5] = item.Direction;
                param[6] = item.PayType;
                param[7] = LoginHelper.UserId;
                param[8] = i;
                strInsertLogDetail = string.Format("结转科目配对[{0}]对应科目ID[{1}]", item.Code, item.SubjectId);

                strInsertLogDetail = _oracleDataAccess.ExecuteNonQuery(trans, "up_CarryOverSubject_Save", strInsertLogDetail, "rMessage", param).ToString();
                if (strInsertLogDetail.StartsWith("0"))
                {
                    flag = false;
                }
            }
            DbConnection conn = trans.Connection;
            if (flag)
            {
                trans.Commit();
            }
            else
            {
                trans.Rollback();
            }
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
            }
            return strInsertLogDetail;
        }

            /// <summary>
        /// 会计科目汇总
        /// </summary>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GeCWSubjectsGet(string begindate, string enddate, ref string pageCount, int pageIndex, int pagesize, string strWhere)
        {
            // Ten slots with values in 2 to 8, leaving 0, 1 and 9 null. The total is read from the
            // second table as in the balance queries, but the whole DataSet is returned, so the
            // count table stays in it.
            object[] param = new object[10];
            param[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            param[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            param[4] = begindate;
            param[5] = enddate;
            param[6] = strWhere;
            param[7] = pageIndex;
            param[8] = pagesize;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_CW_SubjectsDay_Get", "", param);
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// 会计科目 科目明细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable FindSubjectDetail(string strWhere)
        {
            // Same call as GetSubjectDetailInFo except for flag 2 in slot 3, the value
            // GetAssistSubjects also uses.
            object[] param = new object[5];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = 2;
            param[4] = strWhere;

            return _oracleDataAccess.ExecuteDataSet("up_Cw_GetSubjectDetailInFo", "", param).Tables[0];
        }
    }
}
