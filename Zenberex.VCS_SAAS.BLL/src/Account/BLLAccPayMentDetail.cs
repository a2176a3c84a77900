/*
 * Manages detail lines of payment documents. Two list methods page over v_getpaymentdetailview and
 * a third pages over V_GETACCPAYMENT_SELECT_VIEW. Lookup, insert, edit and delete each pass a
 * positional object array to one stored procedure on the class's OracleDataAccess instance. Insert
 * runs either inside a caller's DbTransaction or on its own, chosen by a flag. Apart from insert,
 * which adds tenant and company ids from LoginHelper, the writes use only ids found in their
 * arguments or entity.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame;
using System.Data.OracleClient;

using Zenberex.VCS_SAAS.Interface.Common;


namespace Zenberex.VCS_SAAS.BLL.Account
    {
    /// <summary>
    /// 收付款单明细业务处理类
    /// </summary>
    public class BLLAccPayMentDetail
        {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取收付款单明细列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param>
        /// <param name="sortDirectory">asc或者desc</param>
        /// <returns></returns>
        public DataTable GetAccPayMentDetailListInFo(ref string pageCount, int pageIndex, string strWhereCondition,
                                                        string sortField, string sortDirectory, int ps)
            {
            int pagecount = 0;
            IPageDataHandle objPageDataHandle = new DataHandleHelper();
            // Empty sort field and direction are passed, so ordering is left to the helper; the
            // int page count is turned into text for the ref parameter after the call.
            DataTable dt = objPageDataHandle.GetDataObject("v_getpaymentdetailview", ref pagecount, pageIndex,
                                                strWhereCondition, "", "", "查询收款作业信息", ps);
            pageCount = pagecount.ToString();
            return dt;
            }
        /// <summary>
        /// 获取收付款单明细列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param>
        /// <param name="sortDirectory">asc或者desc</param>
        /// <returns></returns>
        public DataSet GetAccPayMentDetailInfo
            (
                ref int intRecordCount,
                int intPageIndex,
                int pageSize,
                string strWhereCondition,
                string strSortExpression,
                string strSortDirection,
                string strAggregate,
                string strGroupBy
            )
            {
            IPageDataHandle objPageDataHandle = new DataHandleHelper();
            // All paging, sort, aggregate and group-by arguments are forwarded unchanged, and the
            // count is returned through intRecordCount.
            DataSet ds = objPageDataHandle.GetDataObject(ref intRecordCount, "v_getpaymentdetailview", intPageIndex,
                   pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
            }

        /// <summary>
        /// 添加付款单(Oralce事务)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <since>2010/04/21</since>
        public string AddAccPayMentDetailInFo(ACC_PAYMENTDETAILEntity entity, DbTransaction dbTransaction, int intFlag)
            {
            // Eleven slots; index 0 is never assigned, so it stays null like the leading null in
            // this class's other arrays.
            object[] parms = new object[11];
            parms[1] = entity.REFBILLID;
            parms[2] = entity.REFBILLCODE;
            parms[3] = entity.REFBILLTYPEID;
            parms[4] = entity.MID;
            parms[5] = entity.AMT;
            parms[6] = entity.REBATEAMT;
            parms[7] = entity.TLAMT;
            // Tenant and company ids come from the session and sit after the amounts, not at the
            // front of the array.
            parms[8] = LoginHelper.RentID;
            parms[9] = LoginHelper.ChainId;
            parms[10] = entity.REMARKS;

            // Only flag 1 uses dbTransaction; any other value, 0 included, runs the insert on its
            // own and leaves dbTransaction untouched, so a caller holding a transaction must pass
            // 1 for the insert to share it.
            if (intFlag == 1)
                {
                return _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_AccPayMentDetail_Insert", "[申请付款]", "rMessage", parms).ToString();
                }
            else
                {
                return _oracleDataAccess.ExecuteNonQuery("up_AccPayMentDetail_Insert", "[申请付款]", "rMessage", parms).ToString();
                }
            }

        /// <summary>
        /// 删除付款作业单明细
        /// </summary>
        /// <param name="vid">明细ID</param>
        /// <since>2010/4/21</since>
        public string DeleteAccPayMentDetailInFo(string vid, string mid)
            {
            // Both the detail id and its master id are sent, in that order.
            object[] parms = { null, vid, mid };
            string results = _oracleDataAccess.ExecuteNonQuery("up_AccPayMentDetail_Delete", "rmessage", parms).ToString();
            return results;
            }



        /// <summary>
        /// 获取要添加流水的列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件</param>
        /// <param name="sortField">排序列</param> 
        /// <param name="sortDirectory">asc或者desc</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable GetSelectListInfo(ref string pageCount, int pageIndex, string strWhereCondition,
                                                        string sortField, string sortDirectory, int pageSize)
            {

            int pagecount = 0;
            DataTable dt;

            IPageDataHandle objPageDataHandle = new DataHandleHelper();
            // Ordered by id descending with a fixed label text; the page count is handed back as
            // text.
            dt = objPageDataHandle.GetDataObject("V_GETACCPAYMENT_SELECT_VIEW", ref pagecount, pageIndex,
                                                     strWhereCondition, "id", "desc", "查询收款作业信息", pageSize);
            pageCount = pagecount.ToString();

            return dt;
            }

        /// <summary>
        ///  获得相应ID的详单信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag">flag等于1表示编辑</param> 
        /// <returns></returns>
        public DataTable GetAccPayMentDetailInfo(string id, string flag)
            {
            // The flag travels as a string here, passed through without conversion.
            object[] parms = { null, id, flag };
            // Only the first table of the result is returned.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("UP_ACCPayMentDetail_GETINFO", "获得付款祥单信息", parms).Tables[0];
            return dt;
            }
        /// <summary>
        /// 编辑收款单的明细
        /// </summary>
        /// <param name="entity"></param>
        public string EditAccPayMentDetail(ACC_PAYMENTDETAILEntity entity)
            {
            // Only the amounts change: the id picks the line, and AMT, REBATEAMT and TLAMT are
            // sent exactly as the entity holds them, with nothing recomputed here.
            object[] parms = {     
                                null,
                                entity.ID,
                                entity.AMT,
                                entity.REBATEAMT,
                                entity.TLAMT
                                };
            // Runs outside any transaction and passes no output name.
            string results = _oracleDataAccess.ExecuteNonQuery("Up_AccPayMentDetail_Update", "修改付款作业明细", parms).ToString();
            return results;
            }
        }
    }
