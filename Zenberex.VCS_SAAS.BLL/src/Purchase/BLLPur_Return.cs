/*
 * Business calls for purchase returns. Lists are paged through DataHandleHelper, while return
 * slips are inserted, edited, loaded and deleted, and delivery area, piece count, audit state and
 * mail-sent state are updated, through Oracle stored procedures. Each write builds an object array
 * whose slot 0 stays null and whose later slots carry values in a fixed order, so positions must
 * not shift. In the send-area and audit updates, tenant, chain and user come from LoginHelper
 * rather than from arguments. The two methods with "Sr" in their names call the sales-return
 * procedures instead.
 */
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// 采购退货操作BLL
    /// </summary>
    public class BLLPur_Return
    {
        //调用ORACLE数据处理类
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获得入库退货单信息
        /// </summary>
        /// <param name="pageCount">返回总条数</param>
        /// <param name="pageIndex">查询页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">升序或者降序</param>
        public DataTable GetReturnInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int reCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Paging over the view v_getreturninfo is fixed to dates descending with 14 rows per
            // page. The total row count comes back through reCount and is handed out as a string
            // in pageCount.
            DataTable dt = pageDataHandle.GetDataObject("v_getreturninfo", ref reCount, pageIndex, strWhereCondition, "dates", "desc", "", 14);
            pageCount = reCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据条件执行添加入库退货单操作，并返回结果
        /// </summary>
        /// <param name="objReturn">入库退货单实体类</param>
        /// <param name="objTransaction">数据库事务处理</param>
        /// <param name="strStoreType">仓库类型</param>
        public string AddReturnInFo(PUR_RETURNEntity objReturn, DbTransaction objTransaction, string strStoreType)
        {
            // There are 23 slots: slot 0 stays null, and slots 1 to 22 carry the header fields in
            // a fixed order. Keep the positions in step when adding a field.
            object[] obj = new object[23];
            obj[1] = objReturn.RENTID;
            obj[2] = objReturn.CHAINID;
            obj[3] = objReturn.EMPID;
            obj[4] = objReturn.PAYMENT;
            obj[5] = objReturn.BANKNO;
            obj[6] = objReturn.TAXTYPE;
            obj[7] = objReturn.TICKETNO;
            obj[8] = objReturn.DILIVERTYPE;
            obj[9] = objReturn.CARNO;
            obj[10] = objReturn.CREATENAME;
            obj[11] = objReturn.CREATER;
            obj[12] = objReturn.REMARKS;
            obj[13] = objReturn.VENDORID;
            obj[14] = objReturn.VENDORCODE;
            obj[15] = objReturn.RETURNTYPE;
            obj[16] = objReturn.PRIORITYID;
            obj[17] = objReturn.AREAID;
            obj[18] = objReturn.TOTALCOST;
            obj[19] = objReturn.PRODUCENUM;
            obj[20] = objReturn.DEPARTMENTID;
            // An empty store type is replaced with "0" before conversion, so a slip without a
            // store type is sent with 0.
            obj[21] = _c.ToInt(strStoreType == "" ? "0" : strStoreType);
            obj[22] = objReturn.FREIGHTTYPE;
            // Runs inside the caller's transaction. The log text names the vendor ID and code, and
            // the returned value is turned into a string and handed back unchanged.
            string strResult = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Purreturn_insert", "[采购退货模块] 新增 入库退货单，供应商ID为：'" + objReturn.VENDORID + "'，供应商编码为：'" + objReturn.VENDORCODE + "'的信息。", "rMessage", obj).ToString();
            return strResult;
        }

        /// <summary>
        /// 根据条件执行修改入库退货信息操作，并返回结果
        /// </summary>
        /// <param name="objReturn">入库退货实体类</param>
        /// <param name="objTransaction">数据库事务处理</param>
        public int EditReturnInFo(PUR_RETURNEntity objReturn, DbTransaction objTransaction)
        {
            // There are 20 slots with slot 0 null, and the slip ID sits in slot 12 between the
            // remarks and the priority. The call's integer result is returned directly.
            object[] obj = new object[20];
            obj[1] = objReturn.VENDORID;
            obj[2] = objReturn.RETURNTYPE;
            obj[3] = objReturn.EMPID;
            obj[4] = objReturn.EDITER;
            obj[5] = objReturn.EDITNAME;
            obj[6] = objReturn.TAXTYPE;
            obj[7] = objReturn.DILIVERTYPE;
            obj[8] = objReturn.CARNO;
            obj[9] = objReturn.PAYMENT;
            obj[10] = objReturn.BANKNO;
            obj[11] = objReturn.REMARKS;
            obj[12] = objReturn.ID;
            obj[13] = objReturn.PRIORITYID;
            obj[14] = objReturn.AREAID;
            obj[15] = objReturn.TOTALCOST;
            obj[16] = objReturn.PRODUCENUM;
            obj[17] = objReturn.TICKETNO;
            obj[18] = objReturn.DEPARTMENTID;
            obj[19] = objReturn.FREIGHTTYPE;
            return _oracleDataAccess.ExecuteNonQuery("up_Purreturn_edit", "[采购退货模块] 修改 入库退货信息，ID为：'" + objReturn.ID + "'，供应商ID为：'" + objReturn.VENDORID + "'", obj);
        }

        /// <summary>
        /// 获得查询配件弹出框的结果集
        /// </summary>
        /// <param name="pageCount">返回总条数</param>
        /// <param name="pageIndex">查询页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">升序或者降序</param>
        /// <param name="strTableName" >视图/表名</param>
        /// <param name="intDisplayNum">每页行数</param>
        public DataTable SearchProductInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTableName, int intDisplayNum)
        {
            int reCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Unlike the fixed list methods, the view name, sort field, direction and page size
            // are all supplied by the caller.
            DataTable dt = pageDataHandle.GetDataObject(strTableName, ref reCount, pageIndex, strWhereCondition, sortField, sortDirectory, "", intDisplayNum);
            pageCount = reCount.ToString();
            return dt;
        }

        /// <summary>
        /// 调用订单查询
        /// </summary>
        /// <param name="pageCount">返回记录结果集数</param>
        /// <param name="pageIndex">返回的结果集页数</param>
        /// <param name="pagesize">一页显示行数</param>
        /// <param name="typeid">订单类型</param>
        /// <param name="strSqlWhere">查询条件字符</param>
        /// <param name="ordername">排序字段名</param>
        /// <returns></returns>
        public DataTable SearchPurProductInFo(ref string pageCount, int pageIndex, int pagesize, string typeid, string strSqlWhere, string ordername)
        {
            // Slots 0 and 1 stay null. The filter, page index, page size, order type, chain ID and
            // sort column go into slots 2 to 7.
            object[] o = new object[8];
            o[2] = strSqlWhere;
            o[3] = pageIndex;
            o[4] = pagesize;
            o[5] = typeid; //类型
            o[6] = _c.ToInt(LoginHelper.ChainId); //chainid

            o[7] = ordername;   //排序列名称
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_PurchaseReturn_GetInFo", o);
            // The procedure must return two tables: the first holds the page rows, and the first
            // cell of the second holds the total count. With fewer tables or an empty second
            // table, this line throws.
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// 删除采购退货相关数据
        /// </summary>
        /// <param name="strMid">采购退货MID</param>
        /// <returns></returns>
        public string DeleteReturnInFo(string strMid)
        {
            object[] o = new object[2];
            o[1] = strMid;
            // The MID is passed as given and is also written into the log text.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_return_Delete", "[采购退货模块] 删除 采购退货单，ID为：'" + strMid + "'", "rMessage", o).ToString();
            return strResult;
        }

        /// <summary>
        /// 加载对应采购退货信息
        /// </summary>
        /// <returns>采购退货信息</returns>
        public DataTable GetReturnInfo(int id, string strOperateLog)
        {
            object[] o = new object[2];
            o[1] = id;
            // Only slot 1 is set. The caller supplies the log text, and the first result table is
            // returned.
            return _oracleDataAccess.ExecuteDataSet("up_Return_GetInFo", strOperateLog, o).Tables[0];
        }

        /// <summary>
        /// 产生入库退货发货单权责回车表
        /// </summary>
        public DataTable GetPurRecordListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int reCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Same paging pattern as GetReturnInFo, over v_getpurrecordlistinfo, fixed to dates
            // descending with 14 rows per page.
            DataTable dt = pageDataHandle.GetDataObject("v_getpurrecordlistinfo", ref reCount, pageIndex, strWhereCondition, "dates", "desc", "", 14);
            pageCount = reCount.ToString();
            return dt;
        }

        /// <summary>
        /// 修改发货区ID及件数
        /// </summary>
        /// <param name="intId">出库退货ID</param>
        /// <param name="intNum">件数</param>
        /// <param name="strSendId">发货区编号</param>
        public string UpdateSendIdAndNum(int intId, int intNum, string strSendId)
        {
            // Slots 1 to 7 hold the tenant, chain, return ID, piece count, send-area number, user
            // ID and the user name from BLLUser.GetUserName.
            object[] o = new object[8];
            o[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            o[2] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            o[3] = intId;
            o[4] = intNum;
            o[5] = strSendId;

            o[6] = Zenberex.VCS_SAAS.Common.LoginHelper.UserId;
            o[7] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_PurReturnNum_Update", "[采购退货模块] 修改 发货区及件数", "rMessage", o).ToString();
            return strResult;
        }

        /// <summary>
        /// 修改发货区ID及件数
        /// </summary>
        /// <param name="intId">出库退货ID</param>
        /// <param name="intNum">件数</param>
        /// <param name="strSendId">发货区编号</param>
        public string UpdateSrSendIdAndNum(int intId, int intNum, string strSendId)
        {
            object[] o = new object[8];
            o[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            o[2] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            o[3] = intId;
            o[4] = intNum;
            o[5] = strSendId;

            o[6] = Zenberex.VCS_SAAS.Common.LoginHelper.UserId;
            o[7] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();
            // Takes the same parameters as UpdateSendIdAndNum but calls the sales-return
            // procedure, and this overload is given the number 1 in place of a log text.
            string strResult = _oracleDataAccess.ExecuteNonQuery(1, "up_SalReturnNum_Update", "rMessage", o).ToString();
            return strResult;
        }

        /// <summary>
        /// 修改数价审状态
        /// </summary>
        /// <param name="intId">出库退货ID</param>
        /// <param name="intFlag">状态</param>
        public string UpdateAuditState(int intId, int intFlag)
        {
            object[] o = new object[7];
            o[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            o[2] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            o[3] = intId;
            o[4] = intFlag;
            o[5] = Zenberex.VCS_SAAS.Common.LoginHelper.UserId;
            o[6] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();
            string strFlag = "";
            // Only the log text depends on this label, and intFlag itself is always sent. For
            // example, intFlag 2 logs '价审', while a value outside 1 to 4 logs an empty label.
            switch (intFlag)
            {
                case 1:
                    strFlag = "数审";
                    break;
                case 2:
                    strFlag = "价审";
                    break;
                case 3:
                    strFlag = "反数审";
                    break;
                case 4:
                    strFlag = "反价审";
                    break;
                default:
                    strFlag = "";
                    break;
            }
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_PurReturnAuditSate_Update", "[采购退货模块] 操作：点击'" + strFlag + ",退货ID为：'" + intId + "'", "rMessage", o).ToString();
            return strResult;
        }

        /// <summary>
        /// 修改数价审状态
        /// </summary>
        /// <param name="intId">出库退货ID</param>
        /// <param name="intFlag">状态</param>
        public string UpdateSrAuditState(int intId, int intFlag)
        {
            // Only five slots: unlike UpdateAuditState, no user ID or user name is sent.
            object[] o = new object[5];
            o[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            o[2] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            o[3] = intId;
            o[4] = intFlag;

            string strFlag = "";
            switch (intFlag)
            {
                case 1:
                    strFlag = "数审";
                    break;
                case 2:
                    strFlag = "价审";
                    break;
                case 3:
                    strFlag = "反数审";
                    break;
                case 4:
                    strFlag = "反价审";
                    break;
                default:
                    strFlag = "";
                    break;
            }
            // The log text is tagged with the sales-return module and names the sales-return ID.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_SalReturnAuditSate_Update", "[销售退货模块] 操作：点击'" + strFlag + "，销售退货ID为：'" + intId + "'", "rMessage", o).ToString();
            return strResult;
        }

        //修改采购退货邮件发送状态
        public string updateIssend(string id)
        {
            object[] obj = new object[2];
            obj[1] = id;
            // Updates the mail-sent state of one purchase return, passing the ID string as given.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_PurReturn_editISSEND", "[采购退货模块] 修改邮件状态，采购退货ID为：'" + id + "'", "rMessage", obj).ToString();
            return strResult;
        }
    }
}
