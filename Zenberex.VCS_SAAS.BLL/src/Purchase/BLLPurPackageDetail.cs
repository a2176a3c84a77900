/*
 * Business-layer calls for kit assembly details and dismantling orders. Each method builds an
 * object array in the exact parameter order of an Oracle stored procedure or paged view and passes
 * it through one shared OracleDataAccess instance. Tenant and chain ids come from the current
 * login rather than from the caller. Reads return DataTables or DataSets, and the page total comes
 * back through a ref argument. Writes return the procedure's "rMessage" output as a string. The
 * insert can join a caller's transaction. The maximum-assembly check runs inline SQL instead of a
 * procedure.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

using System.Data.OracleClient;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    public class BLLPurPackageDetail
    {
        /// <summary>
        /// Created once per instance and used by every procedure call below; the helper-based
        /// paging methods open their own DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// <para>描述: 得到套件组装明细列表信息.</para>
        /// <para>日期: 2011/1/13</para> 
        /// </summary>
        public DataTable GetPurPackageDetailInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // Filled by the helper through ref and then returned to the caller as text in
            // pageCount, which is a total record count, not a number of pages.
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            // Pages over the view v_getpurpackagedetailinfo, with the caller's where clause, sort
            // field and direction applied by the helper; the Chinese text is only the log
            // description for the query.
            DataTable dataTable = pageHandle.GetDataObject("v_getpurpackagedetailinfo", ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询回访项目设置信息", pageSize);
            pageCount = intRecordCount.ToString();

            return dataTable;
        }
      
        /// <summary>
        /// Nine-argument helper overload: besides paging it takes an aggregate expression and
        /// group-by text, and it returns a DataSet rather than a single table.
        /// </summary>
        public DataSet GetPurPackDetailListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection,string strAggregate,string strGroupBy)
        {
            IPageDataHandle objPage = new DataHandleHelper();
            // This empty DataSet is replaced right away by the helper's result.
            DataSet ds = new DataSet();
            ds = objPage.GetDataObject(ref intRecordCount, "v_getpurpackagedetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection,strAggregate,strGroupBy);

            return ds;
        }


        /// <summary>
        /// <para>描述: 获取拆卸单列表信息.</para>
        /// <para>日期: 2011/1/13</para> 
        /// </summary>
        public DataTable GetPurDismountingListInfo(ref string pageCount, int pageIndex, int pagesize, string typeid, string strSqlWhere,string ordername)
        {
            // Array positions must match up_PurDismountingList_GetInFo's parameters; the two
            // leading nulls hold the first two places, and the chain id comes from the login.
            object[] os ={ 
                            null,
                            null,
                            strSqlWhere,
                            pageIndex,
                            pagesize,
                            typeid,
                            XFrame.Util._c.ToInt(LoginHelper.ChainId),
                            ordername
                        };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_PurDismountingList_GetInFo", os);
            // The procedure returns the rows in table 0 and the total count in the first cell of
            // table 1; if either is missing, the indexing throws.
            pageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Reads the details of one kit record by id; intFlag is passed through unchanged to select
        /// the procedure's mode, and strOperateLog becomes the log text.
        /// </summary>
        public DataTable GetPurPackageDetailInFo(int intId, string strOperateLog, int intFlag)
        {
            object[] os = { 
                            null, 
                            intId,
                            XFrame.Util._c.ToInt(LoginHelper.RentID),
                            XFrame.Util._c.ToInt(LoginHelper.ChainId),
                            intFlag
                            };
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("up_PurPackageDetail_GetInFo", strOperateLog, os).Tables[0];

            return dataTable;
        }

        /// <summary>
        /// <para>描述: 替换配件.</para>
        /// <para>日期: 2014/2/26</para> 
        /// </summary>
        public string GetRepalceCodeInFo(int intNewProdutId, int mid, int detailId,int whid)
        {
            // Gives the procedure the new product id, the master id, the detail id being replaced
            // and the warehouse id, together with tenant, chain, user id and user name for
            // auditing.
            object[] os = { 
                            null, 
                            (XFrame.Util._c.ToInt(LoginHelper.RentID)),
                            (XFrame.Util._c.ToInt(LoginHelper.ChainId)), 
                            intNewProdutId,
                            mid,
                            detailId,
                            LoginHelper.UserId,
                            new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName(),
                            whid
                        };
            // The log text embeds detailId; the returned string is whatever the procedure writes
            // to its rMessage output.
            string strRs = oracleDataAccess.ExecuteNonQuery("UP_RepalceCode_Edit", "替换明细ID为'" + detailId + "'的信息", "rMessage", os).ToString();

            return strRs;
        }

        /// <summary>
        /// Inserts one detail row; pass a DbTransaction to make the insert part of a larger unit of
        /// work, or null to run it alone.
        /// </summary>
        public string AddPurPackageDetailInfo(PUR_PACKAGEDETAILEntity objEntity,DbTransaction dbTransaction)
        {
            // Order matters: tenant, chain, product, quantity, master id, total quantity, operator
            // id and name, then warehouse, product code, vendor, stock id and price.
            object[] os = { 
                            null, 
                            (XFrame.Util._c.ToInt(LoginHelper.RentID)),
                            (XFrame.Util._c.ToInt(LoginHelper.ChainId)), 
                            objEntity.PRODUCTID,
                            objEntity.QTY,
                            objEntity.MID,
                            objEntity.TOTALQTY,
                            LoginHelper.UserId,
                            new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName(),
                            objEntity.WHID,objEntity.PRODCODE,objEntity.VENDORID,objEntity.STKID,objEntity.PRICE
                        };
          
            string strRs;
            if (dbTransaction != null)
            {
                // Overload taking 0 and the transaction, so the insert commits or rolls back with
                // the caller's other statements and no log text is passed.
                strRs = oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PurPackageDetail_Insert", "rMessage", os).ToString();
            }
            else
            {
                // Without a transaction the call runs on its own with an empty log description.
                strRs = oracleDataAccess.ExecuteNonQuery("up_PurPackageDetail_Insert", "", "rMessage", os).ToString();
            }

            return strRs;
        }

        /// <summary>
        /// <para>描述: 修改套件组装明细信息.</para>
        /// <para>日期: 2011/1/13</para> 
        /// </summary>
        public string EditPurPackageDetailInfo(PUR_PACKAGEDETAILEntity objEntity,decimal mQty)
        {
            // Passes the new quantity, master id, row id, price and mQty; mQty is a separate
            // argument from objEntity.QTY, and the procedure receives both.
            object[] os = { 
                            null, 
                            objEntity.QTY,
                            objEntity.MID,
                            objEntity.ID,objEntity.PRICE,mQty
                        };
            // Audit suffix of current time and operator id, appended to the log text; the same
            // pattern repeats in the edit and delete methods below.
            string strMessage = "   操作时间：";
            strMessage += DateTime.Now;
            strMessage += "操作者ID：";
            strMessage += LoginHelper.UserId;

            string strRs = oracleDataAccess.ExecuteNonQuery("up_PurPackageDetail_Edit", "编辑套件组装明细信息ID为'" + objEntity.ID + "'的信息" + strMessage, "rMessage", os).ToString();

            return strRs;
        }
        /// <summary>
        /// Changes only the warehouse of an existing detail row, identified by objEntity.ID.
        /// </summary>
        public string EditPurPackageDetailWhidInfo(PUR_PACKAGEDETAILEntity objEntity)
        {
            object[] os = { 
                            null, 
                            objEntity.ID,
                            objEntity.WHID,
                        };
            string strMessage = "   操作时间：";
            strMessage += DateTime.Now;
            strMessage += "操作者ID：";
            strMessage += LoginHelper.UserId;

            string strRs = oracleDataAccess.ExecuteNonQuery("up_PurPackageForStroe_Edit", "编辑套件组装明细信息ID为'" + objEntity.ID + "'的信息" + strMessage, "rMessage", os).ToString();

            return strRs;
        }
        /// <summary>
        /// <para>描述: 删除套件组装明细信息.</para>
        /// <para>日期: 2011/1/13</para> 
        /// </summary>
        public string DeletePurPackageDetailInfo(int intId)
        {
            // Deletion is scoped by login tenant and chain plus the detail id.
            object[] os = { 
                            null,
                            (XFrame.Util._c.ToInt(LoginHelper.RentID)),
                            (XFrame.Util._c.ToInt(LoginHelper.ChainId)), 
                            intId
                        };
            string strMessage = "   操作时间：";
            strMessage += DateTime.Now;
            strMessage += "操作者ID：";
            strMessage += LoginHelper.UserId;

            string strRs = oracleDataAccess.ExecuteNonQuery("up_PurPackageDetail_Delete", "编辑套件组装信息ID为'" + intId + "'的信息" + strMessage, "rMessage", os).ToString();

            return strRs;
        }
        /// <summary>
        /// Generic paging through up_Table_getInfoTest: the table name, sort field and where text
        /// are passed straight to the procedure, and all returned tables come back unchanged.
        /// </summary>
        public DataSet AddDetailInfo(int pageIndex, int pageSize, string tableName, string sortField, string strwhere)
        {
            object[] os = { 
                            null, 
                            null,
                            null,
                            pageIndex,
                            pageSize,
                            tableName,
                            sortField,
                            strwhere
                        };
            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Table_getInfoTest", os);
            return ds;
        }

        /// <summary>
        /// <para>描述: 修改套件组装明细信息.</para>
        /// <para>日期: 2014年12月16日</para> 
        /// </summary>
        public string EditDetailInFo(int prodid, int mid, int qty)
        {
            // Updates the quantity of a product in a kit by product id and master id rather than
            // by detail row id, so the log text carries an empty id.
            object[] os = { 
                            null, 
                            XFrame.Util._c.ToInt(LoginHelper.RentID),
                            XFrame.Util._c.ToInt(LoginHelper.ChainId), 
                            prodid,
                            mid,
                            qty
                        };
            string strMessage = "   操作时间：";
            strMessage += DateTime.Now;
            strMessage += "操作者ID：";
            strMessage += LoginHelper.UserId;

            string strRs = oracleDataAccess.ExecuteNonQuery("up_Packagedetail_Edit", "编辑套件组装信息ID为''的信息" + strMessage, "rMessage", os).ToString();

            return strRs;
        }
        /// <summary>
        /// <para>描述: 得到套件组装列表信息.</para>
        /// <para>日期: 2015年1月17日</para> 
        /// </summary>
        public DataSet GetPackageDetailInFo(ref int intRecordCount, int pageIndex, int pageSize, string strWhere, string sortField, string sortDirectory, string strAggregate, string strGroupBy)
        {
            // Same helper paging as above, but over the kit header view v_getpurpackageinfo rather
            // than the detail view.
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataSet dataTable = pageHandle.GetDataObject(ref intRecordCount, "v_getpurpackageinfo", pageIndex, pageSize, strWhere, sortField, sortDirectory, strAggregate, strGroupBy);

            return dataTable;
        }
        /// <summary>
        /// <para>描述: 删除套件组装明细信息.</para>
        /// <para>日期: 2015年1月20日</para> 
        /// </summary>
        public string DeleteDetailInFo(int id)
        {
            // Deletes through up_PackageDetail_Delete, a different procedure from
            // DeletePurPackageDetailInfo, with the same tenant, chain and id arguments.
            object[] os = { 
                            null,
                            (XFrame.Util._c.ToInt(LoginHelper.RentID)),
                            (XFrame.Util._c.ToInt(LoginHelper.ChainId)), 
                            id
                        };
            string strMessage = "   操作时间：";
            strMessage += DateTime.Now;
            strMessage += "操作者ID：";
            strMessage += LoginHelper.UserId;

            string strRs = oracleDataAccess.ExecuteNonQuery("up_PackageDetail_Delete", "编辑套件组装信息ID为''的信息" + strMessage, "rMessage", os).ToString();

            return strRs;
        }


        /// <summary>
        /// Computes how many kits of product prodid can be assembled from current stock under kit
        /// structure structureId, and returns the number as text.
        /// </summary>
        public string ReadMaxAssemblyQty(int prodid, int structureId)
        {

            // For each component (grouped by t.prodid) the query takes summed balance minus summed
            // quantity reserved for sale, divides by the quantity needed per kit, then takes the
            // minimum across components and floors it. Example: component A needs 2 and has 10 − 1
            // = 9, giving 4.5; component B needs 1 and has 3, giving 3; the minimum is 3, so the
            // result is 3. Only structure rows with flag=1 count, and stores of kind 2 or 5 are
            // excluded.
            string strSQL = string.Format(@"
                   select floor(min((sum(nvl(sb.fqty,0))-sum(nvl(su.usedforsell,0)))/max(t.qty)))
 from BAS_STRUCTUREDETAIL t
 left join bas_structure bst on t.mid=bst.id
left join stk_balance sb on sb.prodid=t.prodid 
left join stk_useqtybalance su on su.prodid=t.prodid and su.rentid=t.rentid and su.chainid=t.chainid and su.whid=sb.whid
join bas_store bs on bs.id=sb.whid and bs.rentid=sb.rentid and bs.chainid=sb.chainid
where t.rentid={0} and t.chainid={1} and t.flag=1 and bst.prodid={2} and bs.kind not in(2,5) and bst.id={3}
group by t.prodid", XFrame.Util._c.ToInt(LoginHelper.RentID), XFrame.Util._c.ToInt(LoginHelper.ChainId),prodid,structureId);
            // Any exception, including a null scalar on ToString, is swallowed and the fixed
            // Chinese failure text is returned in place of a number.
            try { return oracleDataAccess.ExecuteScalar(strSQL).ToString(); } catch { return "计算失败！"; }            
        }
    }
}
