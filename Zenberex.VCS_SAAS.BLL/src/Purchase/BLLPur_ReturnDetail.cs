/*
 * Reads, inserts, edits, validates and deletes the detail lines of purchase returns. Paged lists
 * come from the paging helper or from a procedure that returns the page count in a second result
 * table. Inserts can run inside a transaction supplied by the caller. Results are checked in two
 * ways: a returned text starting with "0" raises an exception, while the quantity check treats an
 * exact "0" as passing. The other methods return either an int or the procedure's message text.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using System.Data.OleDb;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// 采购退货明细的业务逻辑实现类
    /// </summary>
    public class BLLPur_ReturnDetail
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();


        /// <summary>
        /// 取得表内容列表
        /// </summary>
        /// <returns>表内容列表</returns>
        public DataTable GetReturnInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTableName, int intDisplayNum)
        {
            int intCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            // The sort is fixed to id descending and the log label is empty, whatever table name
            // the caller passes.
            DataTable dt = objIPageDataHandle.GetDataObject(strTableName, ref intCount, pageIndex, strWhereCondition,  "id", "desc", "", intDisplayNum);
            pageCount = intCount.ToString();
            return dt;
        }

        /// <summary>
        /// 取得采购退货明细表的内容列表
        /// </summary>
        /// <returns>采购退货入库单列表</returns>
        public DataSet SearchPurReturnDetailInFos(ref string strPageCount, string mid, string strWhere ,int curPage, decimal pageSize, string Orderby)
        {
            // Slot 1 carries the incoming strPageCount value into the procedure; it is then
            // overwritten from the result.
            object[] objParameter = new object[7];
            objParameter[1] = strPageCount;
            objParameter[2] = mid;
            objParameter[3] = strWhere;
            objParameter[4] = curPage;
            objParameter[5] = pageSize;
            objParameter[6] = Orderby;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getPruReturnDetailinfo", objParameter);
            // The page count is read from the second table's first row and first cell, so the
            // procedure must return at least two tables with one row, or this line throws.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;



        }

        /// <summary>
        ///  VDC 采购退货明细表的业务逻辑
        /// </summary>
        /// <param name="objOrderDetail">采购退货明细的实体</param>
        /// <param name="dbTransaction">执行事务</param>
        /// <param name="intFlag">标识 1- 事务 2- 无事务</param>
        public void AddReturnDetailInFo(PUR_RETURNDETAILEntity objOrderDetail, DbTransaction dbTransaction, int intFlag)
        {
            // Slots 1 to 14 are filled by position; the values include the source document number,
            // bill type and order reference of the line being returned.
            object[] objParameter = new object[15];
            objParameter[1] = objOrderDetail.MID;
            objParameter[2] = objOrderDetail.PRODID;
            objParameter[3] = objOrderDetail.WHID;
            objParameter[4] = objOrderDetail.STKID;
            objParameter[5] = objOrderDetail.QTY;
            objParameter[6] = objOrderDetail.PRICE;
            objParameter[7] = objOrderDetail.INPRICE;
        // The batch field is always passed as an empty string whatever the entity holds.
        objParameter[8] = "";//批次信息
            objParameter[9] = objOrderDetail.REFDCONO;
            objParameter[10] = objOrderDetail.REFBILLTYPE;
            objParameter[11] = objOrderDetail.REFIORDER;
            objParameter[12] = objOrderDetail.RENTID;
            objParameter[13] = objOrderDetail.CHAINID;
            objParameter[14] = objOrderDetail.REASON;
            // Only 1 selects the transactional path; any other flag value runs the insert without
            // the given transaction.
            if (intFlag == 1)
            {
                var iReturn = _oracleDataAccess.ExecuteNonQuery(1, dbTransaction, "up_Purreturndetail_insert", "aMessage", objParameter);
                // A result whose text begins with "0" is raised as an Exception carrying that
                // text, so the insert never fails silently; in the transactional branch the
                // exception leaves the caller's transaction to be handled upstream.
                if(iReturn.ToString().StartsWith("0"))
                {
                    throw new Exception(iReturn.ToString());
                }
                
            }
            else
            {
               // Same procedure and the same failure check, but without the transaction, so a
               // failure here affects only this one call.
               var iReturn= _oracleDataAccess.ExecuteNonQuery(1, "up_Purreturndetail_insert", "aMessage", objParameter);
               if (iReturn.ToString().StartsWith("0"))
               {
                   throw new Exception(iReturn.ToString());
               }
            }
        }

        /// <summary>
        /// A shorter insert keyed by product code rather than product id, using a separate
        /// procedure; it does no check on the result and returns the message text for the caller to
        /// interpret.
        /// </summary>
        public string AddReturnDetailInFoByZenberex(PUR_RETURNDETAILEntity objOrderDetail, DbTransaction dbTransaction)
        {
            object[] objParameter = new object[8];
            objParameter[1] = objOrderDetail.MID;
            objParameter[2] = objOrderDetail.PRODCODE;
            objParameter[3] = objOrderDetail.QTY;
            objParameter[4] = objOrderDetail.PRICE;
            objParameter[5] = objOrderDetail.RENTID;
            objParameter[6] = objOrderDetail.CHAINID;
            objParameter[7] = objOrderDetail.WHID;
            // The empty second argument means this call passes no log label; "rMessage" is the
            // output message read back as the return value.
            var iReturn = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_purrtn_insert", "", "rMessage", objParameter);
            return iReturn.ToString();
        }
       

        /// <summary>
        /// 删除采购退货明细表
        /// </summary>
        /// <returns>更改记录条数</returns>
        public int DeleteReturnDetailInFo(string strId, string strMid)
        {
            object[] objParameter = new object[3];
            // Both strings are converted with _c.ToDecimal before the call, so callers pass ids as
            // text.
            objParameter[1] = _c.ToDecimal(strId);
            objParameter[2] = _c.ToDecimal(strMid);
            return _oracleDataAccess.ExecuteNonQuery("up_Purreturndetail_delete", objParameter);
        }

        /// <summary>
        /// 修改明细表内容
        /// </summary>
        /// <returns>更改记录条数</returns>
        public int EditReturnDetailInfo(decimal price, decimal qty, decimal id, decimal mid,string reason)
        {
            object[] objParameter = new object[6];
            objParameter[1] = price;
            objParameter[2] = qty;
            objParameter[3] = id;
            objParameter[4] = mid;
            objParameter[5] = reason;
            // Returns the int from the data layer, whereas EditReturnDetailInfoString sends the
            // same values to the same procedure and returns the message text instead.
            return _oracleDataAccess.ExecuteNonQuery("up_purreturndetail_edit", objParameter);
            
        }

        /// <summary>
        /// flag 0 means insert or edit and 1 means edit, per the note below; the procedure applies
        /// the actual checks on quantity and price.
        /// </summary>
        public bool ValidatePurReturnQty(decimal id, decimal qty, decimal price, int flag)
        {
            object[] objParameter = new object[5];
            objParameter[1] = id;
            objParameter[2] = qty;
            objParameter[3] = price;
            objParameter[4] = flag;     //标识(0表示插入修改 1表示修改)

            //各种判断
            var iReturn = _oracleDataAccess.ExecuteNonQuery(1, "up_PurReturn_QtyValidate", "aMessage", objParameter);

            // Passing requires the result text to equal "0" exactly, which differs from
            // AddReturnDetailInFo, where a leading "0" means failure.
            if (iReturn.ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Only slot 1 is filled; the caller supplies the log text, and the first result table is
        /// returned.
        /// </summary>
        public DataTable GetReturnInfo(int id,string strOperateLog)
        {
            object[] objParameter = new object[2];
            objParameter[1] = id;
            return _oracleDataAccess.ExecuteDataSet("up_ReturnDetail_GetInFo", strOperateLog, objParameter).Tables[0];
        }
        /// <summary>
        /// 通过条码获取退货未开单的明细
        /// </summary>
        /// <param name="mid">退货单MID</param>
        /// <param name="intype">入库单号</param>
        /// <returns></returns>
        public DataTable GetReturnInfo(int mid,int prodid,string whid,string docno,string intype)
        {
            // Looks up the lines of a return that have not yet been billed, by order MID, product,
            // warehouse, document number and inbound type, and returns the first table.
            object[] objParameter = new object[6];
            objParameter[1] = mid;
            objParameter[2] = prodid;
            objParameter[3] = whid;
            objParameter[4] = docno;
            objParameter[5] = intype;
            return _oracleDataAccess.ExecuteDataSet("up_ReturnDetail_GetProdInFo", "", objParameter).Tables[0];
        }

        /// <summary>
        /// Returns the "aMessage" output text rather than an affected-row count; the log label is
        /// empty.
        /// </summary>
        public string EditReturnDetailInfoString(decimal price, decimal qty, decimal id, decimal mid,string reason)
        {
            object[] objParameter = new object[6];
            objParameter[1] = price;
            objParameter[2] = qty;
            objParameter[3] = id;
            objParameter[4] = mid;
            objParameter[5] = reason;
            return _oracleDataAccess.ExecuteNonQuery("up_purreturndetail_edit","" ,"aMessage", objParameter).ToString();

        }
    }
}
