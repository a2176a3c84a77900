/*
 * Manages stock-count lists, each a master row plus detail rows per product, through stored
 * procedures and paged views. add wraps insertMaster, which sends the master and a first detail in
 * one procedure call, and parses the new list ID out of the result. Further products are added
 * through insertDetail with that ID. Listings read v_getchecklistinfo and v_getchecklistdetailinfo
 * through the paging helper, while range generation, book-price updates and quantity sync are each
 * a single procedure call. The data access object and paging helper are set once in a constructor
 * and shared by every method.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common.Helper;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLCheckList
    {
        /// <summary>
        /// Assigned only in the constructors; every method reads these two fields.
        /// </summary>
        OracleDataAccess _oracleDataAccess;
        IPageDataHandle _iPageDataHandle;
        public BLLCheckList(string strRentId)
        {
            // Binds both the data access object and the paging helper to the given tenant ID, with
            // the extra argument 1. The parameterless constructor uses their defaults instead.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            _iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }
        public BLLCheckList()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _iPageDataHandle = new DataHandleHelper();
        }
        /// <summary>
        /// 新增  主表后从表 返回盘点清单ID
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="de"></param>
        /// <returns></returns>
        public string add(STK_CHECKLISTEntity ma, STK_CHECKLISTDETAILEntity de,out string id)
        {
            // result stays null if insertMaster throws, so the catch then returns null with id
            // "-1".
            string result = null;
            try
            {
                result = insertMaster(ma, de);
                // A result starting with "1" counts as success, and Substring(2) drops its first
                // two characters; for example, "1,57" gives id "57". A bare "1" throws at
                // Substring, and the catch returns "1" with id "-1".
                if (result.StartsWith("1"))
                {
                    id = result.Substring(2);
                }
                else
                {
                    // On failure the procedure's text is returned unchanged and id is "-1".
                    id = "-1";
                    return result;
                }
            }
            catch (Exception)
            {
                id = "-1";
                return result;
            }
            // Success returns a fixed message; the new list ID reaches the caller only through id.
            return "新增成功!";
        }
        /// <summary>
        /// 主表新增，出错事务回滚
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="de"></param>
        /// <returns></returns>
        public string insertMaster(STK_CHECKLISTEntity ma, STK_CHECKLISTDETAILEntity de)
        {
            // Slots 1 to 11 mix master fields (type, warehouse, remarks, employee, department)
            // with the first detail's product, remarks and vendor, so one call writes both. Slot 0
            // is left unset.
            object[] objParas = new object[12];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = ma.FTYPE;
            objParas[4] = ma.WHID;
            objParas[5] = ma.REMARKS;
            objParas[6] = ma.EMPID;
            objParas[7] = de.PRODID;
            objParas[8] = de.REMARKS;
            objParas[9] = LoginHelper.UserId;
            objParas[10] = de.VENDORID;
            objParas[11] = ma.DEPARTMENTID;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklist_Insert_D", "[盘点清单模块] 新增 盘点清单主表信息，从表PRODID：" + de.PRODID + "。",  "rMessage", objParas).ToString();
            return strResult;
        }
        /// <summary>
        /// 从表新增
        /// </summary>
        /// <param name="de"></param>
        /// <param name="id">盘点清单主表ID,用于区分从表归属</param>
        /// <returns></returns>
        public string insertDetail(STK_CHECKLISTDETAILEntity de, string id,string whid)
        {
            object[] objParas = new object[9];

            // id in slot 1 ties the detail to its master list. whid is passed in separately rather
            // than read from de.
            objParas[1] = id;
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = de.PRODID;
            objParas[5] = de.REMARKS;
            objParas[6] = LoginHelper.UserId;
            objParas[7] = de.VENDORID;
            objParas[8] = whid;

            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklistdetail_Insert", "[盘点清单模块] 新增 盘点清单[" + id + "]从表'" + de.PRODID + "'信息。", "rMessage", objParas).ToString();
            // A result starting with "1" is replaced by a fixed success message; any other result
            // is returned as is.
            if (strResult.StartsWith("1"))
            {
                return "零件产品添加成功";
            }
            else
            {
                return strResult;
            }
        }
        /// <summary>
        /// 浏览盘点清单信息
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
        public DataSet GetCheckListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // This overload takes pageSize, aggregate and group-by and returns the whole DataSet.
            // The record count comes back through intRecordCount.
            DataSet ds = _iPageDataHandle.GetDataObject(ref intRecordCount, "v_getchecklistinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 通过id获得盘点清单
        /// </summary>
        /// <param name="id">盘点清单表id</param>
        /// <returns></returns>
        public DataTable GetCheckListByID(string id)
        {
            // Slot 1 holds a fixed 1, slot 2 the list ID and slot 5 an empty string; slots 6 to 18
            // stay null. Tenant and chain come from LoginHelper.
            object[] objParas = new object[19];
            objParas[1] = 1;
            objParas[2] = id;//corePara
            objParas[3] = LoginHelper.RentID;
            objParas[4] = LoginHelper.ChainId;
            objParas[5] = "";
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "主表ID：" + id + "。";
            return _oracleDataAccess.ExecuteDataSet(" up_checklist_GetInFo", "通过ID号获得盘点清单信息" + strLog, objParas).Tables[0];
        }
        /// <summary>
        /// 通过id获得盘点清单
        /// </summary>
        /// <param name="id">盘点清单表id</param>
        /// <returns></returns>
        public DataTable GetCheckInfoById(string id,string userId,string rentId,string chainId)
        {
            // Same slot layout as GetCheckListByID, but tenant, chain and user come from the
            // arguments instead of LoginHelper.
            object[] objParas = new object[19];
            objParas[1] = 1;
            objParas[2] = id;//corePara
            objParas[3] = rentId;
            objParas[4] = chainId;
            objParas[5] = "";
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + userId + "。";
            strLog += "主表ID：" + id + "。";
            return _oracleDataAccess.ExecuteDataSet(" up_checklist_GetInFo", "通过ID号获得盘点清单信息" + strLog, objParas).Tables[0];
        }
        /// <summary>
        /// 浏览盘点清单明细信息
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
        public DataSet getCheckListDetailByListId(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            DataSet ds = _iPageDataHandle.GetDataObject(ref intRecordCount, "v_getchecklistdetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        public DataTable getCheckListDetailByListId(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            int intRecordCount = 0;
            // The list ID is appended as " and mid='…'", so strWhereCondition must be a condition
            // that "and" can follow; for example, "1=1" becomes "1=1 and mid='8'".
            strWhereCondition = strWhereCondition + " and mid=" + ToSqlLiteral(id);
            DataTable dt = _iPageDataHandle.GetDataObject("v_getchecklistdetailinfo", ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory,"通过盘点清单ID获得盘点明细信息", pagesize);
            // The total record count from the paging helper is returned as text.
            pageCount = intRecordCount.ToString();
            return dt;
        }
        #region 组装原型:盘点清单从表分页查询
        /// <summary>
        /// 组装原型:查询清单从表信息
        /// </summary>
        /// <param name="strMembers tableSetName,库表各字段描述查询项变量;objSearchCond查询条件类;curPage当前页序;pageSize每页记录数;Orderby:",按顺序";</param>
        /// <returns></returns>
        public DataSet SearchCheckDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // strPageCount is sent in slot 1 and then overwritten from the result set.
            object[] objParas = new object[7];
            objParas[1] = strPageCount;
            objParas[2] = mid;
            objParas[3] = strWhere;
            objParas[4] = curPage;
            objParas[5] = pageSize;
            objParas[6] = Orderby;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getchecklistdetailinfo", objParas);
            // The count is read from the first cell of the second table, so
            // up_getchecklistdetailinfo must return at least two tables with a row in the second.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
        #endregion
        public DataTable getCheckListDetailByListId(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Delegates with a fixed sort of prodcode ascending and a page size of 10.
            return getCheckListDetailByListId(id, ref pageCount, pageIndex, strWhereCondition, "prodcode", "asc", 10);
        }
        /// <summary>
        /// 删除盘点清单,主表，从表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string delete(string id)
        {
            // The list ID comes first here, before tenant, chain and user, whereas saveMaster puts
            // the ID after tenant and chain.
            object[] objParas = new object[5];
            objParas[1] = id;
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = LoginHelper.UserId;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklist_delete", "[盘点清单模块] 删除盘点清单，ID为：[" + id + "]。主表ID为：'" + id + "'", "rMessage", objParas).ToString();
            // A result starting with "1" is replaced by a fixed success message; any other result
            // is returned unchanged.
            if (strResult.StartsWith("1"))
            {
                return "删除盘点清单成功";
            }
            else
            {
                return strResult;
            }
        }
        /// <summary>        
        /// 修改主表信息
        /// </summary>
        /// <param name="ma">master实例</param>
        /// <returns></returns>
        public string saveMaster(STK_CHECKLISTEntity ma)
        {
            // Of the master fields, only remarks, employee and department are sent; type and
            // warehouse, set when the list was added, are not part of this call.
            object[] objParas = new object[8];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = ma.ID;
            objParas[4] = ma.REMARKS;
            objParas[5] = ma.EMPID;
            objParas[6] = LoginHelper.UserId;
            objParas[7] = ma.DEPARTMENTID;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "主表ID：" + ma.ID + "。";
            // The result is returned without the "1" check that delete and insertDetail apply.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklist_edit", "保存盘点清单主表信息。" + strLog, "rMessage", objParas).ToString();
            return strResult;
        }
        /// <summary>
        /// 删除从表信息
        /// </summary>
        /// <param name="id">从表id</param>
        /// <returns></returns>
        public string deleteDetail(string id)
        {
            object[] objParas = new object[5];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = id;
            objParas[4] = LoginHelper.UserId;
            // The result text is returned without inspection.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklistdetail_delete", "[盘点清单模块] 删除 盘点清单从表信息，ID为：'" + id + "'。", "rMessage", objParas).ToString();
            return strResult;
        }
        /// <summary>
        /// 保存从表信息
        /// </summary>
        /// <param name="de">detail实例</param>
        /// <returns></returns>
        public string saveDetail(STK_CHECKLISTDETAILEntity de,string userId,string rentId ,string chainId)
        {
            // Slots 1 to 8 hold tenant, chain, detail ID, real price, real quantity, remarks, user
            // and REALQTY0. This order must match up_checklistdetail_edit.
            object[] objParas = new object[9];
            objParas[1] = rentId;
            objParas[2] = chainId;
            objParas[3] = de.ID;
            objParas[4] = de.REALPRICE;
            objParas[5] = de.REALQTY;
            objParas[6] = de.REMARKS;
            objParas[7] = userId;
            objParas[8] = de.REALQTY0;

            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklistdetail_edit", "[盘点清单模块] 修改 盘点清单从表信息，从表ID为：'" + de.ID + "'。", "rMessage", objParas).ToString();
            return strResult;
        }
        /// <summary>
        /// 保存从表信息
        /// </summary>
        /// <param name="de">detail实例</param>
        /// <returns></returns>
        public string saveDetail(STK_CHECKLISTDETAILEntity de)
        {
            // Fills the explicit overload from LoginHelper, so both overloads reach the same
            // procedure.
            return saveDetail(de, LoginHelper.UserId, LoginHelper.RentID, LoginHelper.ChainId);
        }
        /// <summary>
        /// 更新明细账面单价
        /// </summary>
        /// <param name="id">盘点清单id</param>
        /// <returns></returns>
        public string UpdatePagerPrice(string id)
        {
            // Slots 1 to 3 hold tenant, chain and list ID.
            object[] objParas = new object[4];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = id;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "ID：" + id + "。";
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklist_updaepagerprice", "[盘点清单模块] 更新盘点清单账面单价，ID为：'" + id + "'", "rMessage", objParas).ToString();
            return strResult;
        }

        /// <summary>
        /// 确定生成盘点清单（按条件）
        /// </summary>
        /// <param name="ma">master实体</param>
        /// <param name="detailCondi">从表条件组合：各条件字段用'|'分割，在此拆分</param>
        /// <param name="exactName">品名模糊精确标识 1 注意 |之间无空格</param>
        public string addByRange(STK_CHECKLISTEntity ma, string detailCondi, int exactName)
        {
            // Splitting on '|' must give at least 22 pieces. "a|b" throws IndexOutOfRangeException
            // at condis[2], a null detailCondi throws NullReferenceException, empty fields such as
            // "||" give empty strings, and pieces after the 22nd are ignored.
            string[] condis = detailCondi.Split(new char[] { '|' });
            object[] objParas = new object[31];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = ma.FTYPE;
            objParas[4] = ma.WHID;
            objParas[5] = ma.REMARKS;
            objParas[6] = ma.EMPID;
            objParas[7] = LoginHelper.UserId;
            // The 22 pieces go in order into slots 8 to 29, with exactName in slot 30, so the
            // piece order must match up_checklist_rangeinsert.
            objParas[8] = condis[0];
            objParas[9] = condis[1];
            objParas[10] = condis[2];
            objParas[11] = condis[3];
            objParas[12] = condis[4];
            objParas[13] = condis[5];
            objParas[14] = condis[6];
            objParas[15] = condis[7];
            objParas[16] = condis[8];
            objParas[17] = condis[9];
            objParas[18] = condis[10];
            objParas[19] = condis[11];
            objParas[20] = condis[12];
            objParas[21] = condis[13];
            objParas[22] = condis[14];
            objParas[23] = condis[15];
            objParas[24] = condis[16];
            objParas[25] = condis[17];
            objParas[26] = condis[18];
            objParas[27] = condis[19];
            objParas[28] = condis[20];
            objParas[29] = condis[21];
            objParas[30] = exactName;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklist_rangeinsert", "[盘点清单模块] 匹配条件生成盘点清单。", "rMessage", objParas).ToString();
            return strResult;
        }
        /// <summary>
        /// 零件产品查询返回列表
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="prodname"></param>
        /// <param name="fitcar"></param>
        /// <param name="vendorid"></param>
        /// <param name="drawningNo"></param>
        /// <param name="whid"></param>
        /// <param name="stkid"></param>
        /// <param name="featurecode"></param>
        /// <param name="spec"></param>
        /// <param name="area"></param>
        /// <param name="barcode"></param>
        /// <param name="prodtype"></param>
        /// <param name="engine"></param>
        /// <param name="brandname"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <param name="dealtype"></param>
        /// <param name="dealcounts"></param>
        /// <param name="iszero"></param>
        /// <param name="isstknull"></param>
        /// <param name="exactName"></param>
        /// <param name="curpage"></param>
        /// <param name="pagesize"></param>
        /// <param name="beginpic"></param>
        /// <param name="endpic"></param>
        /// <param name="pagecount"></param>
        /// <returns></returns>
        public DataTable GetCheckListInfo(string prodid, string prodname,
           string fitcar, string vendorid, string drawningNo, string whid,
           string stkid, string featurecode, string spec, string area,
           string barcode, string prodtype, string engine, string brandname,
           string begindate, string enddate, string dealtype,
           string dealcounts, string iszero, string isstknull, int exactName,
           int curpage, int pagesize, string beginpic, string endpic, ref string pagecount)
        {
            // Slots 1 to 20 carry the filters in argument order, then tenant, chain, page, page
            // size, picture range and exactName in slots 21 to 27.
            object[] objParas = new object[31];
            objParas[1] = prodid;
            objParas[2] = prodname;
            objParas[3] = fitcar;
            objParas[4] = vendorid;
            objParas[5] = drawningNo;
            objParas[6] = whid;
            objParas[7] = stkid;
            objParas[8] = featurecode;
            objParas[9] = spec;
            objParas[10] = area;
            objParas[11] = barcode;
            objParas[12] = prodtype;
            objParas[13] = engine;
            objParas[14] = brandname;
            objParas[15] = begindate;
            objParas[16] = enddate;
            objParas[17] = dealtype;
            objParas[18] = dealcounts;
            objParas[19] = iszero;
            objParas[20] = isstknull;
            objParas[21] = LoginHelper.RentID;
            objParas[22] = LoginHelper.ChainId;
            objParas[23] = curpage;
            objParas[24] = pagesize;
            // Convert.ToInt32 gives 0 for a null string, but throws FormatException for "" or for
            // text that is not a number, such as "abc".
            objParas[25] = Convert.ToInt32(beginpic);
            objParas[26] = Convert.ToInt32(endpic);
            objParas[27] = exactName;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "prodid：" + prodid + "。";
            DataSet ds = _oracleDataAccess.ExecuteDataSet(" up_productchecklist_getinfo", "根据条件获取盘点清单产品" + strLog, objParas);
            // The page count is read from the first cell of the second table; the first table
            // holds the rows.
            pagecount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
        /// <summary>
        /// 根据盘点清单id，用实盘数替换账面数
        /// </summary>
        /// <param name="checkListId"></param>
        /// <returns></returns>
        public string SetRealQtyToPageQty(string checkListId)
        {
            // Slots 1 to 3 hold tenant, chain and list ID; the result text is returned unchanged.
            object[] objParas = new object[4];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = checkListId;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_checklist_updateRealQty", "[盘点清单模块] 同步实盘数，ID为：'" + checkListId + "'", "rMessage", objParas).ToString();
            return strResult;
        }
        /// <summary>
        /// 转为带引号的SQL字符串常量
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            // A null value becomes '', and each inner ' is doubled; for example, a'b becomes
            // 'a''b'.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
    }
}
