/*
 * Reads and writes stock move detail rows through Oracle stored procedures and views. The
 * constructor decides how the data-access object is created, either from a rent id or by default,
 * and every procedure call then uses that one readonly object. Paged readers either use
 * DataHandleHelper or call a procedure that returns two tables: the rows, and the total count in
 * the first cell of the second table. Writers fill a positional array, optionally join a caller's
 * transaction, and return the procedure's message. Most writers also build a description text from
 * the time, the operator id and the row id.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    ///STK_MOVEDETAIL的所有操作
    ///</summary>
    public class BLLMoveDetail
    {
        /// <summary>
        /// Set once in a constructor and never replaced, so an instance keeps the data-access
        /// object it was built with.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAcess;

        public BLLMoveDetail(string strRentId)
        {
            // strRentId is passed through XFrame.Util._c.ToInt and handed to CreateDataAccess
            // together with the fixed value 1.
            _oracleDataAcess = OracleDataAccess.CreateDataAccess(XFrame.Util._c.ToInt(strRentId), 1);
        }
        public BLLMoveDetail()
        {
            // Default data access, used when no rent id is given.
            _oracleDataAcess = OracleDataAccess.CreateDataAccess();
        }

        #region 获取产品信息
        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="pageCount">返回总记录数</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">升降序</param>
        /// <param name="strTableName">表名</param>
        /// <param name="intDisplayNum">显示记录条数</param>
        /// <returns></returns>
        public DataTable GetProductInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTableName, int intDisplayNum)
        {
            int count = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // The table or view name comes from the caller, whereas the other readers in this
            // class fix it.
            DataTable objDT = handle.GetDataObject(strTableName, ref count,
                pageIndex, strWhereCondition, sortField, sortDirectory, "", intDisplayNum);

           // The total from the helper is returned as text, so 120 becomes "120".
           pageCount = count.ToString();
           return objDT;
        }
        #endregion

        #region 获取移货从表信息
        /// <summary>
        /// 获取移货从表信息
        /// </summary>
        /// <param name="strPageCount">返回总记录数</param>
        /// <param name="mid">主表ID</param>
        /// <param name="strWhere">搜索条件</param>
        /// <param name="curPage">当前页</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="Orderby">排序字段</param>
        /// <returns>获取移货大表明细信息</returns>
        public DataSet SearchStkMoveDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            object[] myPara = new object[7];
            // strPageCount is sent in slot 1 and is later overwritten with the total read back
            // from the result.
            myPara[1] = strPageCount;//总页数
            myPara[2] = mid;//主表ID
            myPara[3] = strWhere;//查询条件
            myPara[4] = curPage;//当前页
            myPara[5] = pageSize;//每页记录数
            myPara[6] = Orderby;//排序字段
            DataSet ds = _oracleDataAcess.ExecuteDataSet("up_getStkMoveDetailinfo", myPara);
            // Needs a second table with at least one row. With only one table, or an empty second
            // table, ds.Tables[1] or Rows[0] throws IndexOutOfRangeException. The whole DataSet is
            // returned, count table included.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;//返回ds
        }
        #endregion

        #region 获取产品信息
        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="intRecordCount">返回总记录数</param>
        /// <param name="intPageIndex">页面索引</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">升降序</param>
        /// <param name="strAggregate">运算</param>
        /// <param name="strGroupBy">运算列</param>
        /// <returns></returns>
        public DataSet GetProductInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // The view is fixed to v_getmovedetailinfo, and the helper fills intRecordCount
            // through ref.
            DataSet objDT = objDataHandle.GetDataObject(ref intRecordCount, "v_getmovedetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return objDT;
        }

        #endregion

        #region 获取移货从表信息
        /// <summary>
        /// 获取移货从表信息
        /// </summary>
        /// <param name="pageCount">返回总记录数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pagesize">每页显示的记录数</param>
        /// <param name="typeid">物料状态</param>
        /// <param name="strSqlWhere">搜索条件</param>
        /// <param name="ordername">排序字段</param>
        /// <returns>获取移货从表信息</returns>
        public DataTable GetMoveListInfo(ref string pageCount, int pageIndex, int pagesize, string typeid, string strSqlWhere, string ordername)
        {
            // Slots 0 and 1 stay null and the values start at slot 2. The chain id comes from the
            // login and is passed through XFrame.Util._c.ToInt.
            object[] myPara = new object[8];
            myPara[2] = strSqlWhere; //查询条件
            myPara[3] = pageIndex; //当前页
            myPara[4] = pagesize; //每页记录数
            myPara[5] = typeid; //物料状态
            myPara[6] = XFrame.Util._c.ToInt(LoginHelper.ChainId); //部门ID
            myPara[7] = ordername; //排序字段
            DataSet ds = _oracleDataAcess.ExecuteDataSet("up_StkMoveDetailList_GetInFo", myPara);
            // Same two-table layout as SearchStkMoveDetailInFos, but only the first table goes
            // back to the caller. The count goes into pageCount as text.
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
        #endregion

        #region 添加移货明细表
        /// <summary>
        /// 添加移货明细表
        /// </summary>
        /// <param name="objMoveDetail">移货实体</param>
        /// <param name="dbTransaction">事务</param>
        /// <param name="intFlag">1：传入事务判定 0：正常操作</param>
        /// <returns>添加移货明细表</returns>
        public string AddMoveDetailInFo(STK_MOVEDETAILEntity objMoveDetail, DbTransaction dbTransaction, int intFlag)
        {
            // Every filled slot comes from the entity, so the rent and chain ids are the entity's
            // own values, not the login's.
            object[] myPara = new object[12];
            myPara[1] = objMoveDetail.PRODID; //产品ID
            myPara[2] = objMoveDetail.MID; //移货大表ID
            myPara[3] = objMoveDetail.QTY; //移货数量
            myPara[4] = objMoveDetail.PRICE; //移货价格
            myPara[5] = objMoveDetail.RENTID; //租赁商ID
            myPara[6] = objMoveDetail.CHAINID; //部门ID
            myPara[7] = objMoveDetail.OUTWHID; //移出仓库ID
            myPara[8] = objMoveDetail.OUTSTKID; //移出货架ID
            myPara[9] = objMoveDetail.INWHID; //移入仓库ID
            myPara[10] = objMoveDetail.INSTKID; //移入货架ID
            myPara[11] = objMoveDetail.VENDORID; //供应商ID
            string msg;
            // Only intFlag 1 runs on dbTransaction. Any other value runs the insert on its own and
            // does not use dbTransaction, so a transaction passed together with intFlag 0 does not
            // cover this insert.
            if (intFlag == 1)
            {
                msg = _oracleDataAcess.ExecuteNonQuery(dbTransaction, "up_MoveDetail_Insert", "添加仓库移货从表", "rMessage", myPara).ToString();
            }
            else
            {
                msg = _oracleDataAcess.ExecuteNonQuery("up_MoveDetail_Insert", "添加仓库移货从表", "rMessage", myPara).ToString();
            }
            return msg;
        }
        #endregion
        #region 删除移货明细表
        /// <summary>
        /// 删除移货明细表
        /// </summary>
        /// <param name="vid">ID</param>
        /// <param name="mid">移货表ID</param>
        /// <returns>成功或失败的信息</returns>
        public string DeleteMoveDetailInFo(string vid, string mid)
        {
            object[] myPara = new object[3];
            myPara[1] = vid;//移货从表ID
            myPara[2] = mid;//移货主表ID
            // The description carries the current time, the operator id and the detail id.
            // DateTime.Now is formatted with the current culture when it is joined to the string.
            string colinfo = "   操作时间：" + System.DateTime.Now + "。";
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId + "。";
            colinfo = colinfo + "ID：" + vid + "。";
            string msg = _oracleDataAcess.ExecuteNonQuery("up_movedetail_Delete", "删除移货明细" + colinfo, "rmessage", myPara).ToString();
            return msg;
        }
        #endregion
        #region 获取货架号（移进）
        /// <summary>
        /// 获取货架号（移进）
        /// </summary>
        /// <param name="prodid">产品id</param>
        /// <param name="inwhid">移进仓库ID</param>
        /// <param name="vendorid">供应商id</param>
        /// <returns>返回Stkid（移进）</returns>
        public string getInstkId(string prodid, string inwhid, string vendorid)
        {
            // The rent and chain ids come from the login; the product, warehouse and vendor ids
            // come from the caller.
            object[] myPara = new object[6];
            myPara[1] = LoginHelper.RentID;
            myPara[2] = LoginHelper.ChainId;
            myPara[3] = prodid;
            myPara[4] = inwhid;
            myPara[5] = vendorid;
            string colinfo = "   操作时间：" + System.DateTime.Now + "。";
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId + "。";
            colinfo = colinfo + "货架ID：" + inwhid + "。";
            colinfo = colinfo + "prodID：" + prodid + "。";
            colinfo = colinfo + "vendorid：" + vendorid + "。";
            // The result comes back as the call's message string rather than as a table, so the
            // caller receives it as text.
            string msg = _oracleDataAcess.ExecuteNonQuery("Up_Move_getInStkid", "获取移入货架ID" + colinfo, "rMessage", myPara).ToString();
            return msg;
        }
        #endregion
        #region 修改移货明细信息
        /// <summary>
        /// 修改移货明细信息
        /// </summary>
        /// <param name="entity">信息实体类</param>
        /// <returns>成功或失败的信息</returns>
        public string EditMoveDetail(STK_MOVEDETAILEntity entity)
        {
            // Uses the logged-in user id as the operator.
            return EditMoveDetail(entity, LoginHelper.UserId);
        }

        /// <summary>
        /// 修改移货明细信息
        /// </summary>
        /// <param name="entity">信息实体类</param>
        /// <param name="userId">操作员id</param>
        /// <returns>成功或失败的信息</returns>
        public string EditMoveDetail(STK_MOVEDETAILEntity entity, string userId)
        {
            // userId only goes into the description text. The procedure receives the detail id,
            // the new shelf id and the quantity.
            object[] myPara = new object[4];
            myPara[1] = entity.ID; //ids
            myPara[2] = entity.INSTKID; //需修改的货架ID
            myPara[3] = entity.QTY; //修改移货数量
            string colinfo = "   操作时间：" + System.DateTime.Now + "。";
            colinfo = colinfo + "操作者ID：" + userId + "。";
            colinfo = colinfo + "ID：" + entity.ID + "。";
            string msg = _oracleDataAcess.ExecuteNonQuery("Up_MoveDetail_Edit", "修改移货明细" + colinfo, "rMessage", myPara).ToString();
            return msg;
        }
        #endregion
        #region 获取移货从表信息
        /// <summary>
        /// 获取移货从表信息
        /// </summary>
        /// <param name="vid">ID</param>
        /// <param name="flag">判断标志</param>
        /// <returns>成功或失败的信息</returns>
        public DataTable GetMoveDetailInfo(string vid, int flag)
        {
            object[] myPara = new object[3];
            myPara[1] = vid;//移货从表ID
            myPara[2] = flag; //判断标志：0获取审核前的数量，1获取审核后的数量
            string colinfo = "   操作时间：" + System.DateTime.Now + "。";
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId + "。";
            colinfo = colinfo + "ID：" + vid + "。";
            // Returns the first table of the result, and throws IndexOutOfRangeException if the
            // procedure returns no table.
            DataTable objDT = _oracleDataAcess.ExecuteDataSet("Up_MoveDetail_GetInfo", "获得移货详单信息" + colinfo, myPara).Tables[0];
            return objDT;
        }
        #endregion
    }
}
