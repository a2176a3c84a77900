/*
 * Builds and runs the database calls behind warehouse move documents, which are a header row plus
 * detail rows, for a tenant and chain. Listing goes through a paging helper over the
 * V_GETMOVELISTINFO view. Reads, inserts, edits and deletes go through stored procedures, or a
 * literal PL/SQL block, on an Oracle data-access object fixed at construction. Most methods take
 * tenant, chain and user from LoginHelper, while the overloads used by AddMasterAndDetialInfo take
 * them from their arguments or the entity. AddMasterAndDetialInfo prices the line from stock
 * balance, inserts header then detail in one transaction and commits, then audits the new document
 * and deletes it again if the result does not start with "1".
 */
using System;
using System.Text;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Stock;
using XFrame.Util;
using System.Globalization;
using XFrame.Data;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// 仓库移货单相关操作实现层
    /// </summary>
    public class BLLMove
    {
        /// <summary>
        /// 根据数据访问层实例化的操作数据库的实例
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;

        /// <summary>
        /// 提供分页的实例
        /// </summary>
        private readonly IPageDataHandle _pageDataHandle;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public BLLMove(string strRentId)
        {
            // The tenant id string is converted to an integer for the data-access factory but
            // passed unchanged to the paging helper; both also receive 1 as their second argument.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(strRentId._c().ToInt(), 1);
            _pageDataHandle = new DataHandleHelper(strRentId, 1);
        }
        /// <summary>
        /// Uses the factories' parameterless forms, so no tenant id is chosen here.
        /// </summary>
        public BLLMove()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _pageDataHandle = new DataHandleHelper();
        }

        /// <summary>
        /// 得到只读的单据的信息
        /// </summary>
        /// <param name="intRecordCount">总记录数</param>
        /// <param name="intPageIndex">当前索引页</param>
        /// <param name="strWhereCondition">过滤条件</param>
        /// <returns>返回数据集</returns>
        public DataSet GetMoveListInFo(ref int intRecordCount, int intPageIndex, 
                                        int pageSize, string strWhereCondition,
                                         string strSortExpression, string strSortDirection,
                                         string strAggregate, string strGroupBy
                                         )
        {
            // The caller's condition is kept in front and the logged-in tenant and chain filters
            // are appended after it with a leading "and"; for example "state=1" becomes "state=1
            // and rentid=5  and ChainId=2".
            string temp = strWhereCondition;
            strWhereCondition = temp + " and rentid=" + LoginHelper.RentID + "  and ChainId=" + LoginHelper.ChainId;
            DataSet myDataSet = _pageDataHandle.GetDataObject(ref intRecordCount, "V_GETMOVELISTINFO", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return myDataSet;
        }

        /// <summary>
        /// 得到移仓信息
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="pageIndex">当前索引页</param>
        /// <param name="where">过滤条件</param>
        /// <param name="sortExpression">排序的值</param>
        /// <param name="sortDirection">排序的方向</param>
        /// <param name="aggregate">聚合信息</param>
        /// <returns>返回数据集</returns>
        public DataSet GetStockMoveListInfo(ref int recordCount, int pageIndex,
                                            int pageSize, string where,
                                            string sortExpression, string sortDirection,
                                            string aggregate, string groupBy)
        {
            // Queries the same view as GetMoveListInFo, but no tenant or chain filter is added;
            // the where text is passed through exactly as given.
            DataSet myDataSet = _pageDataHandle.GetDataObject(ref recordCount, "V_GETMOVELISTINFO", pageIndex, pageSize, where, sortExpression, sortDirection, aggregate, groupBy);
            return myDataSet;
        }

        /// <summary>
        /// 删除单据信息
        /// </summary>
        /// <param name="vid">要删除单据的主键</param>
        /// <returns>返回成功或失败</returns>
        public string DelMoveInfo(string vid)
        {
            // Procedure arguments are placed from index 1 onward and index 0 is left null, so each
            // array is one longer than its argument count. Here they are document id, tenant,
            // chain and user, and the log text passed alongside records the id, the current time
            // and the user.
            object[] temp = new object[5];
            temp[1] = vid._c().ToInt();
            temp[2] = LoginHelper.RentID;
            temp[3] = LoginHelper.ChainId;
            temp[4] = LoginHelper.UserId;
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // The object returned by the procedure call is converted to text and handed back
            // unchanged.
            string returnValue = _oracleDataAccess.ExecuteNonQuery("up_move_delete", "删除仓库移货[" + vid + "]。" + operateLog, "rMessage", temp).ToString();
            return returnValue;

        }

        /// <summary>
        /// 删除单据信息 业务层
        /// </summary>
        /// <param name="vid">要删除单据的主键</param>
        /// <returns>返回成功或失败</returns>
        public string DelMoveInfo(string vid, string rentId, string chainId)
        {
            // Both deletes are sent as one anonymous PL/SQL block, detail rows first and the
            // header second, each restricted to the same document, tenant and chain. Every value
            // is converted to an integer before formatting, so the block holds ToInt results
            // rather than the raw input text.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat(" begin delete stk_movedetail sd_ where sd_.mid={0} and sd_.rentid={1} and sd_.chainid={2}; ", vid._c().ToInt(), rentId._c().ToInt(), chainId._c().ToInt());
            sqlBuilder.AppendFormat(" delete stk_move sm_ where sm_.id={0} and sm_.rentid={1} and  sm_.chainid={2}; end;", vid._c().ToInt(), rentId._c().ToInt(), chainId._c().ToInt());

            // The full block is logged before it runs.
            XFrame.Data.JLogger.Current.Info("BLLMove.DelMoveInfo", sqlBuilder.ToString());

            string returnValue = _oracleDataAccess.ExecuteNonQuery(sqlBuilder.ToString()).ToString();
            return returnValue;

        }
        /// <summary>
        /// 删除单据信息 业务层删除旧单据
        /// </summary>
        /// <param name="vid">要删除单据的主键</param>
        /// <returns>返回成功或失败</returns>
        public string DelMoveInfo(string vid, string rentId, string chainId, string userid)
        {
            // Uses the same procedure and argument order as the one-argument overload, but tenant,
            // chain and user come from the caller as strings instead of from the login context.
            // AddMasterAndDetialInfo uses it to remove a document whose save or audit did not
            // succeed.
            object[] temp = new object[5];
            temp[1] = vid._c().ToInt();
            temp[2] = rentId;
            temp[3] = chainId;
            temp[4] = userid;
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + userid + "。";
            string returnValue = _oracleDataAccess.ExecuteNonQuery("up_move_delete", "删除仓库移货[" + vid + "]。" + operateLog, "rMessage", temp).ToString();
            return returnValue;

        }

        /// <summary>
        /// 得到单据的主表和子表信息
        /// </summary>
        /// <param name="intFlag">为1得到主表和第一条明细单，否则只得到主表</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intId">主键</param>
        /// <returns>返回数据集</returns>
        public DataTable GetMoveInFo(int intFlag, string strOperateLog, int intId)
        {
            // Arguments are tenant and chain, converted to integers from the login context, then
            // the document id and the flag. Only the first table of the returned data set is
            // returned, and the caller's log text is placed before the time, user and id.
            object[] temp = new object[5];
            temp[1] = LoginHelper.RentID._c().ToInt();
            temp[2] = LoginHelper.ChainId._c().ToInt();
            temp[3] = intId;
            temp[4] = intFlag;
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "ID：" + intId + "。";
            DataTable table = _oracleDataAccess.ExecuteDataSet("up_Move_GetInFo", strOperateLog + operateLog, temp).Tables[0];
            return table;
        }

        /// <summary>
        /// Makes the same procedure call as GetMoveInFo, but tenant and chain are passed as the
        /// given strings without integer conversion, and the logged user comes from the argument,
        /// so nothing here reads LoginHelper.
        /// </summary>
        public DataTable GetMoveInfoById(int id,string userId, string rentId, string chainId,int flag,string operatelog)
        {
            object[] temp = new object[5];
            temp[1] = rentId;
            temp[2] = chainId;
            temp[3] = id;
            temp[4] = flag;
            string operateLog = "   操作时间：" + DateTime.Now + "。";

            operateLog += "操作者ID：" + userId + "。";
            operateLog += "ID：" + id + "。";
            DataTable table = _oracleDataAccess.ExecuteDataSet("up_Move_GetInFo", operatelog + operateLog, temp).Tables[0];
            return table;
        }

        /// <summary>
        /// 增加订单主表信息
        /// </summary>
        /// <param name="objMove">仓库移货单的实体类</param>
        /// <param name="objTransaction">事务对象</param>
        /// <returns>返回成功或失败字符串</returns>
        public string AddMoveInFo(STK_MOVEEntity objMove, DbTransaction objTransaction)
        {
            // Eighteen procedure arguments start at index 1. Tenant, chain and creator id come
            // from the login context and the creator name from BLLUser; the rest are read from the
            // entity. The call runs inside the caller's transaction, so it commits or rolls back
            // together with the caller's other work.
            object[] temp = new object[19];
            temp[1] = LoginHelper.RentID._c().ToInt();
            temp[2] = LoginHelper.ChainId._c().ToInt();
            temp[3] = objMove.OUTWHID;
            temp[4] = objMove.INWHID;
            temp[5] = objMove.DILIVERTYPE;
            temp[6] = objMove.CARNO;
            temp[7] = objMove.TLAMT;
            temp[8] = objMove.DETAILS;
            temp[9] = objMove.EMPID;
            temp[10] = objMove.EMPNAME;
            temp[11] = LoginHelper.UserId;
            temp[12] = new BLLUser().GetUserName();
            temp[13] = objMove.TLQTY;
            temp[14] = objMove.REMARKS;
            temp[15] = objMove.FTYPE;
            //金额
            temp[16] = objMove.COSTAMT;
            //判断两个仓库是否含有共同部门
            temp[17] = objMove.ISMOVE;
            //部门编号
            temp[18] = objMove.DEPARTMENTID;

            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";

            string returnValue = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Move_Insert", "[仓库移货模块] 新增仓库移货单" + operateLog,
                "rMessage", temp).ToString();

            return returnValue;
        }

        /// <summary>
        /// 修改主表信息
        /// </summary>
        /// <param name="objMove">仓库移货单的实体类</param>
        /// <returns>返回成功或失败</returns>
        public string EditMoveInfo(STK_MOVEEntity objMove)
        {
            // Twelve arguments start at index 1: document id, the editable header fields and the
            // editing user. Warehouses, totals and quantities are not among them. Unlike
            // AddMoveInFo, this call runs without a transaction.
            object[] temp = new object[13];
            temp[1] = objMove.ID;
            temp[2] = objMove.DILIVERTYPE;
            temp[3] = objMove.CARNO;
            temp[4] = objMove.REMARKS;
            temp[5] = objMove.EMPNAME;
            temp[6] = objMove.EMPID;
            temp[7] = LoginHelper.UserId;
            temp[8] = new BLLUser().GetUserName();
            temp[9] = objMove.FTYPE;
            //金额
            temp[10] = objMove.COSTAMT;
            //判断两个仓库是否含有共同部门
            temp[11] = objMove.ISMOVE;
            //部门编号
            temp[12] = objMove.DEPARTMENTID;

            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "ID：" + objMove.ID + "。";

            string returnValue = _oracleDataAccess.ExecuteNonQuery("up_move_edit", "修改仓库移货" + operateLog, "rMessage", temp).ToString();

            return returnValue;
        }
        /// <summary>
        /// 增加主子表信息
        /// </summary>
        /// <param name="moveEntity"></param>
        /// <param name="detialEntity"></param>
        /// <returns></returns>
        public string AddMasterAndDetialInfo(STK_MOVEEntity moveEntity, STK_MOVEDETAILEntity detialEntity)
        {
            // A separate data-access object and connection are created for the entity's tenant, so
            // this path does not read LoginHelper. The header and detail inserts share one
            // transaction on that connection.
            OracleDataAccess dataAccess = OracleDataAccess.CreateDataAccess(moveEntity.RENTID.ToString(CultureInfo.InvariantCulture)._c().ToInt(), 1);
            DbConnection connection = dataAccess.CrerateConnection();
            connection.Open();
            DbTransaction dbTransaction = connection.BeginTransaction();
            // Starts as a success message. The detail insert's result replaces it, and the audit
            // result may replace it again later.
            string returnValue = "1:移仓成功！";
            string MasterId = "";
            try
            {
                //判断这两个仓库 是否相同部门 是否修改 这里安照移货的时间参照来计算
                //按时间查询之前仓库的进出记录，如果存在记录
                string orderSql = "select count(1) from v_report_fullbilldetail t \r\n                where t.prodid={0} and t.whid={1} and t.rentid={2} and t.chainid={3}";

                // Counts the product's history rows in the outgoing warehouse for this tenant and
                // chain. With no history at all, ISMOVE is forced to 1 before the header is saved;
                // otherwise the value set by the caller is kept.
                string orderSqlWhere = string.Format(orderSql, detialEntity.PRODID, moveEntity.OUTWHID, moveEntity.RENTID, moveEntity.CHAINID);
                string orderSqlResult = dataAccess.ExecuteScalar(orderSqlWhere).ToString();
                if (XFrame.Util._c.ToInt(orderSqlResult) == 0)
                {
                    moveEntity.ISMOVE = 1;
                }

                string balanceSql = "select t.fprice from stk_balance t where t.prodid={0} and t.whid={1} and t.rentid={2} and t.chainid={3}";
                string balanceSqlWhere = string.Format(balanceSql, detialEntity.PRODID, moveEntity.OUTWHID, moveEntity.RENTID, moveEntity.CHAINID);
                string balanceResult = dataAccess.ExecuteScalar(balanceSqlWhere)?.ToString();
                // A null, empty or zero stock-balance price falls back to a unit price of 1.
                // Example: fprice 12.5 and QTY 4 give PRICE 12.5 and TLAMT 50, while with no
                // balance row QTY 4 gives PRICE 1 and TLAMT 4.
                if (balanceResult != null && balanceResult._v().IsNotEmpty() && balanceResult._c().ToDecimal() != 0)
                {
                    detialEntity.PRICE = balanceResult._c().ToDecimal();
                    moveEntity.TLAMT = balanceResult._c().ToDecimal() * detialEntity.QTY;
                }
                else 
                {
                    detialEntity.PRICE = 1;
                    moveEntity.TLAMT = 1 * detialEntity.QTY;
                }

                //增加主表
                MasterId = AddMoveInFoForApp(moveEntity, dbTransaction, dataAccess);
                // The text returned by the header insert is taken as the new header id and becomes
                // the detail's MID.
                detialEntity.MID =MasterId._c().ToInt();
                //增加子表
                returnValue = AddMoveDetailInFo(detialEntity, dbTransaction, 1, dataAccess);

                dbTransaction.Commit();
                
            }
            catch (Exception ex)
            {
                // Any exception during the lookups or inserts undoes both inserts and turns the
                // result into "0:" plus the message, which later triggers the delete step.
                dbTransaction.Rollback();
                returnValue = "0:" + ex.Message;

            }
            finally
            {
                // The connection is closed here whether or not the transaction committed. The
                // audit queries below go through the data-access object, not this connection.
                if (!Utils.IsNull(connection) && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            //处理审核流程
            try
            {
                //审核成功返回 1：主单ID；否则返回错误提示
                if (returnValue.StartsWith("1"))
                {
                    //审核实体单
                    string reCheckSql = string.Format(" select * from stk_move t where t.id={0} and t.rentid={1} and t.chainid={2} ", MasterId, moveEntity.RENTID, moveEntity.CHAINID);
                    // This is reached only when the save committed, because any exception before
                    // the commit replaced the result with "0:". The header is re-read to get its
                    // document number and state.
                    DataSet reCheck = dataAccess.ExecuteDataSet(reCheckSql);
                    DataTable reNestedEntity = reCheck != null && reCheck.Tables.Count > 0 ? reCheck.Tables[0] : new DataTable();

                    if (reNestedEntity != null && reNestedEntity.Rows.Count > 0)
                    {
                        string docNo = reNestedEntity.Rows[0]["docno"].ToString();
                        string state = reNestedEntity.Rows[0]["state"].ToString();
                        // A header already in state "1" is not audited again, and the detail
                        // insert's result stands. Any other state is sent to BLLAppCheck.check
                        // with code "SM", and its result becomes the final result.
                        if (state != "1")
                        {
                            returnValue = new BLLAppCheck(moveEntity.RENTID.ToString(CultureInfo.InvariantCulture)).check("SM", 1, docNo, MasterId, "审核", moveEntity.CREATER,
                                                                    moveEntity.RENTID.ToString(CultureInfo.InvariantCulture), moveEntity.CHAINID.ToString(CultureInfo.InvariantCulture));

                        }
                    }
                    else
                    {
                        // If the header cannot be found after the commit, the result becomes a
                        // failure, which leads to the delete below.
                        returnValue = "0:单据不存在，无法审核！";
                    }
                   
                    XFrame.Data.JLogger.Current.Info("BLLMove.DelMoveInfo", returnValue + ";" + MasterId + ";" + moveEntity.RENTID.ToString(CultureInfo.InvariantCulture) + ";" + moveEntity.CHAINID + ";" + moveEntity.AUDITID);
                }
            }
            catch (Exception ex)
            {
                // An exception during the audit is also reported as "0:" plus the message.
                returnValue = "0:" + ex.Message;
            }

            //审核失败，删除已经保存的单据
            if (returnValue.Substring(0, 1) != "1")
            {
                // Runs whenever the final result does not start with "1": after a rollback, an
                // absent header, a failed audit or an exception. MasterId holds the header
                // insert's result, or stays empty if that insert never returned, and the
                // document's creator is passed as the user.
                DelMoveInfo(MasterId, moveEntity.RENTID.ToString(CultureInfo.InvariantCulture), moveEntity.CHAINID.ToString(CultureInfo.InvariantCulture), moveEntity.CREATER);
            }
            XFrame.Data.JLogger.Current.Info("BLLMove.DelMoveInfo", "结束");
            return returnValue;
        }

        /// <summary>
        /// Performs the same eighteen-argument insert as AddMoveInFo, but tenant, chain, creator id
        /// and creator name are read from the entity. It uses the given data-access object, and the
        /// log text passed is empty.
        /// </summary>
        private string AddMoveInFoForApp(STK_MOVEEntity objMove, DbTransaction objTransaction, OracleDataAccess dataAccess)
        {
            object[] temp = new object[19];
            temp[1] = objMove.RENTID;
            temp[2] = objMove.CHAINID;
            temp[3] = objMove.OUTWHID;
            temp[4] = objMove.INWHID;
            temp[5] = objMove.DILIVERTYPE;
            temp[6] = objMove.CARNO;
            temp[7] = objMove.TLAMT;
            temp[8] = objMove.DETAILS;
            temp[9] = objMove.EMPID;
            temp[10] = objMove.EMPNAME;
            temp[11] = objMove.CREATER;
            temp[12] = objMove.CREATERNAME;
            temp[13] = objMove.TLQTY;
            temp[14] = objMove.REMARKS;
            temp[15] = objMove.FTYPE;
            //金额
            temp[16] = objMove.COSTAMT;
            temp[17] = objMove.ISMOVE;
            temp[18] = objMove.DEPARTMENTID;

            string operateLog = "   操作时间：" + DateTime.Now + "。";

            string returnValue = dataAccess.ExecuteNonQuery(objTransaction, "up_Move_Insert", "", "rMessage", temp).ToString();


            return returnValue;
        }


        //内部方法，增加一条新的子表信息
        /// <summary>
        /// 增加一条新信息
        /// </summary>
        /// <param name="objMoveDetail">移货单子表实体类</param>
        /// <param name="dbTransaction">事务对象</param>
        /// <param name="intFlag">标志，1为事务操作</param>
        /// <returns>返回成功或失败</returns>
        private string AddMoveDetailInFo(STK_MOVEDETAILEntity objMoveDetail, DbTransaction dbTransaction, int intFlag, 
                                   OracleDataAccess dataAccess)
        {
            // Eleven arguments start at index 1: product, header id, quantity, price, tenant,
            // chain, outgoing warehouse and stock id, incoming warehouse and stock id, and vendor.
            object[] temp = new object[12];
            temp[1] = objMoveDetail.PRODID;
            temp[2] = objMoveDetail.MID;
            temp[3] = objMoveDetail.QTY;
            temp[4] = objMoveDetail.PRICE;
            temp[5] = objMoveDetail.RENTID;
            temp[6] = objMoveDetail.CHAINID;
            temp[7] = objMoveDetail.OUTWHID;
            temp[8] = objMoveDetail.OUTSTKID;

            temp[9] = objMoveDetail.INWHID;
            temp[10] = objMoveDetail.INSTKID;
            temp[11] = objMoveDetail.VENDORID;
            string returnValue;
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog += "MID：" + objMoveDetail.MID + "。";

            // With flag 1 the insert runs inside the given transaction. Any other value ignores
            // the transaction and runs the insert outside it.
            if (intFlag == 1)
            {
                 returnValue = dataAccess.ExecuteNonQuery(dbTransaction, "up_MoveDetail_Insert",
                                                                "", "rMessage", temp).ToString();
            }
            else
            {
                 returnValue = dataAccess.ExecuteNonQuery("up_MoveDetail_Insert",
                                                                "", "rMessage", temp).ToString();
            }

            return returnValue;

        }
    }
}
