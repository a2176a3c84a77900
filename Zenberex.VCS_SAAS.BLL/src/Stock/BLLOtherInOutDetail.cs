/*
 * Reads and changes the detail rows of stock "other in/out" documents in an Oracle database. Paged
 * grid reads hand a table, view or parenthesised subquery to a new DataHandleHelper together with
 * the caller's filter, sort and grouping strings. Writes, and one paged search, call stored
 * procedures through a single OracleDataAccess held by the instance. Each procedure call fills a
 * positional object array whose slot 0 stays null, so the value at each index must match the
 * procedure's parameter order. Where a call is scoped to a tenant, the rent and chain ids come
 * from LoginHelper rather than from the caller.
 */
using System;
using Zenberex.BelreMex.Contract.Data;
using System.Linq;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Stock;
namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLOtherInOutDetail
    {
        /// <summary>
        /// Shared by every stored-procedure method of the instance, while the paged reads build a
        /// fresh DataHandleHelper on each call.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Pages detail rows for grids and label printing. Pack counts are normalised: a null or
        /// '0' PACKNUMBER becomes '1' in packnumbers, and bzNumber left-pads that same value to
        /// three characters with zeros, so 5 gives '005' and null gives '001'. Oracle's LPAD also
        /// cuts longer values down to three characters, so '1234' gives '123'. lqty simply repeats
        /// qty.
        /// </summary>
        public DataSet GetOtherInOutDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataAccess = new DataHandleHelper();
            // The inner join to stk_otherinout drops detail rows with no header of the same id,
            // rentid and chainid, while the store, product and supplier joins are left joins that
            // yield nulls. The supplier must share the product's rent and chain and have flag 0 or
            // 2. IsStateName is the check mark only when ismodify is 0, null included as a cross.
            // fqty is qty minus LOSSNUM with null loss counted as 0, so qty 10 and loss 3 give 7.
            // Isbarcodename takes the first text only for ISBARCODE 0 and the second for anything
            // else, null included.
            DataSet ds = dataAccess.GetDataObject(ref intRecordCount, " (select a.*,a.qty as lqty, "+
                                                                      "case when nvl(a.ismodify, 1) = 0 then "+
                                                                      "'√' "+
                                                                       "else " +
                                                                      "'×' "+
                                                                       "end as IsStateName, " +
                                                                      "b.name as StoreName, " +
                                                                      "p.REMARK as premark, " +
                                                                      "a.qty - nvl(a.LOSSNUM, 0) as fqty," +
                                                                      "p.ISCUSTOMERCONTROL, "+

                                                                       /*打印标签需要字段*/
 
                                                                      "p.code as Printbarcode, " +
                                                                      "p.FITCARNAME, " +
                                                                      "p.name, " +
                                                                      "p.barcode," +
                                                                      "p.retailprice, " +
                                                                      "p.supplyname, " +
                                                                      "p.ADDRESSNAME, " +
                                                                       "p.ISBARCODE, " +

                                                                        /*打印标签需要字段*/
                                                                      "p.code, " +
                                                                      "p.packnumber," +
                                                                      "case p.Isbarcode when 0 then '否' " +
                                                                      " else '是' " +
                                                                      "end as Isbarcodename," +

                                                                       /*必须字段*/ 
                                                             "case nvl(p.PACKNUMBER,'0') when '0' then '1' else p.PACKNUMBER end as packnumbers, "+
                                                                      //打印标签需要，打印几份使用，packnumber是箱包装份数

                                                                      "p.featurecodes,"+//打印标签总记录单独执行sql产生的，为解决多条记录造成的结果集数量不确定的问题

                                                                      "bs.code as supplycode," +//条码来自此字段，客户编号
                                                                      "so.dates,"+ //收货日期

                                                                       //箱数
                                                                      "lpad((case nvl(p.PACKNUMBER, '0') " +
                                                                      " when '0' then " +
                                                                      "'1' " +
                                                                      " else " +
                                                                      "p.PACKNUMBER " +
                                                                      "end)," +
                                                                      "3," +
                                                                      "'0') as bzNumber " +
                                                                      "from stk_otherinoutdetail a " +
                                                                      "left join bas_store b " +
                                                                      "on b.id = a.whid " +
                                                                      "left join bas_product p " +
                                                                      "on p.id = a.PRODID left join BAS_CUSTOMER bs on bs.id=p.supplyid and bs.rentid=p.rentid and bs.chainid=p.chainid and bs.flag in (0,2) join stk_otherinout so on so.id=a.mid and so.rentid=a.rentid and so.chainid=a.chainid )", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// Pages the detail rows through a stored procedure instead of DataHandleHelper. The
        /// incoming strPageCount goes in slot 1, and the other arguments follow in declaration
        /// order.
        /// </summary>
        public DataSet SearchOhterInOutDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            object[] args = new object[7];
            args[1] = strPageCount;
            args[2] = mid;
            args[3] = strWhere;
            args[4] = curPage;
            args[5] = pageSize;
            args[6] = Orderby;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getotherinoutdetailinfo", args);
            // The page count is read from the first cell of the second result table. The procedure
            // must therefore return at least two tables with a row in the second, or this indexing
            // throws.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();

            return ds;
        }

        /// <summary>
        /// Runs a lighter paged read that adds only the store name. The left join keeps rows whose
        /// whid matches no store, with StoreName null.
        /// </summary>
        public DataSet GetProductInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataAccess = new DataHandleHelper();
            DataSet ds = dataAccess.GetDataObject(ref intRecordCount, "(select a.*,b.name as StoreName from stk_otherinoutdetail a left join bas_store b on b.id=a.whid)", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// Updates one detail row through up_StkOtherInOutDetail_Edit. Header, store, stock,
        /// quantity, price, amount and remarks fill slots 1 to 7, and the row ID goes last in slot
        /// 8, so the entity must already carry its ID. Whatever ExecuteNonQuery returns is handed
        /// back through ToString.
        /// </summary>
        public string EditOtherInOutDetailInfo(STK_OTHERINOUTDETAILEntity obj)
        {
            const string msg = "编辑其他出入库子表信息";
            object[] args = new object[9];
            args[1] = obj.MID;
            args[2] = obj.WHID;
            args[3] = obj.STKID;
            args[4] = obj.QTY;
            args[5] = obj.PRICE;
            args[6] = obj.AMT;
            args[7] = obj.REMARKS;
            args[8] = obj.ID;
            // The text sent with the call is the action name followed by the current local time,
            // the user id and obj.ID.
            string tail = "   操作时间：" + DateTime.Now + "。";
            tail += "操作者ID：" + LoginHelper.UserId + "。";
            tail += "主表id：" + obj.ID + "。";
            var result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherInOutDetail_Edit", msg + tail, "rMessage", args).ToString();

            return result;
        }
        /// <summary>
        /// Deletes a detail row, sending the header mid before the row id.
        /// </summary>
        public string DeleteOtherInOutDetailInfo(string id, int mid)
        {
            const string msg = "删除其他出入库子表信息";
            object[] args = new object[3];
            args[1] = mid;
            args[2] = id;
            string tail = "   操作时间：" + DateTime.Now + "。";
            tail += "操作者ID：" + LoginHelper.UserId + "。";
            tail += "主表id：" + id + "。";
            var result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherInOutDetail_Delete", msg + tail, "rMessage", args).ToString();
            return result;
        }
        /// <summary>
        /// Sends the header mid, row id, stock id, loss quantity and store id, in that order, to
        /// up_OtherInLossDetailInfo_Edit.
        /// </summary>
        public string EditOtherInLossDetailInfo(string id, int mid, string stkId, decimal lossNum, string strWhid)
        {
            const string msg = "删除其他出入库子表信息";
            object[] args = new object[6];
            args[1] = mid;
            args[2] = id;
            args[3] = stkId;
            args[4] = lossNum;
            args[5] = strWhid;
            string tail = "   操作时间：" + DateTime.Now + "。";
            tail += "操作者ID：" + LoginHelper.UserId + "。";
            tail += "主表id：" + id + "。";
            var result = _oracleDataAccess.ExecuteNonQuery("up_OtherInLossDetailInfo_Edit", msg + tail, "rMessage", args).ToString();
            return result;
        }
        /// <summary>
        /// Inserts a detail row. Rent and chain come from the logged-in context rather than from
        /// obj, so obj.MID must name a header of that same tenant, or the joined paged read above
        /// will not show the row. Drawingno fills the last slot, 11.
        /// </summary>
        public string AddOtherInOutDetailInfo(STK_OTHERINOUTDETAILEntity obj, System.Data.Common.DbTransaction dbTransaction)
        {
            object[] args = new object[12];
            args[1] = LoginHelper.RentID;
            args[2] = LoginHelper.ChainId;
            args[3] = obj.MID;
            args[4] = obj.PRODID;
            args[5] = obj.WHID;
            args[6] = obj.STKID;
            args[7] = obj.QTY;
            args[8] = obj.PRICE;
            args[9] = obj.AMT;
            args[10] = obj.REMARKS;
            args[11] = obj.Drawingno;
            string tail = "   操作时间：" + DateTime.Now + "。";
            tail += "操作者ID：" + LoginHelper.UserId + "。";

            // With a transaction the insert runs inside it, leaving commit or rollback to the
            // caller; without one it runs on its own. Both branches send the same procedure, text
            // and arguments.
            if (dbTransaction != null)
            {
                var result = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_StkOtherInOutDetail_Insert", "新增其他出入库子表信息" + tail, "rMessage", args).ToString();
              
                return result;
            }
            else
            {
                var result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherInOutDetail_Insert", "新增其他出入库子表信息" + tail, "rMessage", args).ToString();
                return result;
            }
        }

        /// <summary>
        /// 查看其他入库明细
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
        public DataSet GetOtherOutInDetail(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Pages the report view v_getreportotherinoutinfo directly, with no subquery or join
            // built here.
            IPageDataHandle dataAccess = new DataHandleHelper();
            DataSet ds = dataAccess.GetDataObject(ref intRecordCount, "v_getreportotherinoutinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 通过单号修改明细状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public string EditOtherOutStateByDocNo(string state, string docNo)
        {
            // The chain id goes in slot 1 and the rent id in slot 2, the reverse of
            // EditWhidAndQtyByMid, and both pass through _c.ToInt. This call uses the overload
            // without a description text, and state and docNo are passed unchanged.
            object[] args = new object[5];
            args[1] = _c.ToInt(LoginHelper.ChainId);
            args[2] = _c.ToInt(LoginHelper.RentID);
            args[3] = state;
            args[4] = docNo;
            var result = _oracleDataAccess.ExecuteNonQuery("up_stkOtherOut_insetState", args).ToString();
            return result;
        }
        /// <summary>
        /// 通过mid修改仓库和数量
        /// </summary>
        /// <param name="whid"></param>
        /// <param name="qty"></param>
        /// <param name="mid"></param>
        /// <param name="id"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        public string EditWhidAndQtyByMid(string whid, string qty, string mid, int id, decimal amt)
        {
            // mid is converted with _c.ToInt, while whid and qty stay strings and are passed as
            // they are; id and amt follow in slots 6 and 7. Only the bare action name is sent,
            // without the time and user id that the other edits add.
            const string msg = "修改仓库和数量";
            object[] args = new object[8];
            args[1] = _c.ToInt(mid);
            args[2] = _c.ToInt(LoginHelper.RentID);
            args[3] = _c.ToInt(LoginHelper.ChainId);
            args[4] = whid;
            args[5] = qty;
            args[6] = id;
            args[7] = amt;
            var result = _oracleDataAccess.ExecuteNonQuery("up_OtherInOutDetail_Edit", msg, "rMessage", args).ToString();

            return result;
        }


         /// <summary>
        /// 通过id修改总价格
        /// </summary>
        /// <param name="id"></param>
        /// <param name="latm"></param>
        /// <param name="lqty"></param>
        /// <returns></returns>
        public string EdiOtherinOutTLAMTById(string id, decimal latm,decimal lqty)
        {
            // Sends the row id, still a string, with latm and lqty to up_OtherInOut_EditLatm,
            // along with only the bare action name.
            const string msg = "修改总价格";
            object[] args = new object[4];
            args[1] = id;
            args[2] = latm;
            args[3] = lqty;
            var result = _oracleDataAccess.ExecuteNonQuery("up_OtherInOut_EditLatm", msg, "rMessage", args).ToString();

            return result;
        }
    }
}
