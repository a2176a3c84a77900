/*
 * Accessory-package detail operations. Two paged listings go through the generic paging helper,
 * one read by id uses a stored procedure, and insert, update and delete each call their own
 * procedure. Insert, delete and the read by id append the rent and chain from LoginHelper, while
 * the update sends only its own arguments. Insert can run inside a caller's transaction, and
 * delete turns any result other than "1" into an exception.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// DRP配件包表
    /// </summary>
    public class BLLProductPackageDetail
    {
        /// <summary>
        /// Created once per instance and shared by every method.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//数据库操作链接对象

        /// <summary>
        /// 获取配件包商品信息
        /// </summary>
        /// <param name="PageCount">返回页数</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <param name="strTableName">查询表名</param>
        /// <param name="intDisplayNum">每页显示数量</param>
        /// <returns>返回配件包商品信息</returns>
        public DataTable GetProductPackageProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum)
        {
            // The caller picks both the table or view and the page size. The helper's out value
            // comes back as text through PageCount.
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();

            objInfo = iPageDataHandle.GetDataObject(strTableName, out intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", intDisplayNum);

            PageCount = intRecordCount.ToString();
            return objInfo;
        }

        /// <summary>
        /// 获取配件包配件信息
        /// </summary>
        /// <param name="PageCount">返回页数</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <returns>返回配件包配件信息</returns>
        public DataTable GetProductPackageDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();

            // Reads the fixed view v_getproductpackagedetailinfo using the helper overload without
            // a page-size argument.
            objInfo = iPageDataHandle.GetDataObject("v_getproductpackagedetailinfo", out intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询管理模块信息");
            PageCount = intRecordCount.ToString();
            return objInfo;
        }

        /// <summary>
        /// 获取配件包配件信息
        /// </summary>
        /// <param name="intID">配件包ID</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <returns>配件信息</returns>
        public DataTable GetProductPackageDetailInFoByID(int intID, string strOperateLog,int intFlag,string Whid)
        {
            // strOperateLog takes the log-text position. intFlag and Whid are passed through
            // unchanged after the id. Only the first result table is returned.
            return oracleDataAccess.ExecuteDataSet("up_ProPackagedetail_getinfo", strOperateLog, intID,intFlag,c.ToInt(LoginHelper.RentID),c.ToInt(LoginHelper.ChainId),Whid).Tables[0];
        }

        /// <summary>
        /// 新增配件包明细
        /// </summary>
        /// <param name="objStructureDetail">配件包明细实体类</param>
        /// <param name="dbTransaction">数据库事务处理对象</param>
        /// <returns>成功返回'1'失败返回异常。</returns>
        public string AddProductPackageDetailInFo(BAS_STRUCTUREDETAILEntity objStructureDetail, DbTransaction dbTransaction,decimal decAmt)
        {
            string strResult = "";
            // With a transaction, the call uses the overload that takes a leading 0 and the
            // transaction, and sends no log text. Without one, it uses the plain overload with an
            // empty log text. Both branches send the same values in the same order, with decAmt
            // supplied by the caller instead of read from the entity.
            if (dbTransaction != null)
            {
                strResult = oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_ProPackagedetail_Insert", "rMessage",
                    objStructureDetail.MID,
                    objStructureDetail.PRODID,
                    objStructureDetail.REMARKS,
                    decAmt,
                    objStructureDetail.IORDER,
                    c.ToInt(LoginHelper.RentID),
                    c.ToInt(LoginHelper.ChainId))
                    .ToString();
            }
            else
            {
                strResult = oracleDataAccess.ExecuteNonQuery("up_ProPackagedetail_Insert", "", "rMessage",
                    objStructureDetail.MID, 
                    objStructureDetail.PRODID,
                    objStructureDetail.REMARKS,
                    decAmt,
                    objStructureDetail.IORDER,
                    c.ToInt(LoginHelper.RentID),
                    c.ToInt(LoginHelper.ChainId))
                    .ToString();
            }
           

            return strResult;
        }

        /// <summary>
        /// 修改配件包明细
        /// </summary>
        /// <param name="intID">主键</param>
        /// <returns>修改成功返回'1'否则返回异常。</returns>
        public int EditProductPackageDetailInFo(int intID, decimal decAmt, string strRemark, int intFlag)
        {
            // Returns the integer result of the call directly, not a text message. No rent or
            // chain ids are sent.
            return oracleDataAccess.ExecuteNonQuery("up_ProPackagedetail_Update",
                intID,
                decAmt,
                strRemark,
                intFlag);
         

        }
        /// <summary>
        /// 删除配件包明细信息
        /// </summary>
        /// <param name="intID">主键</param>
        /// <returns>成功返回True失败返回False</returns>
        public bool DeleteProductPackageDetailInFo(int intID)
        {
            // Uses the overload with a leading 1, passing the id together with the current rent
            // and chain.
            string strResult = oracleDataAccess.ExecuteNonQuery(1, "up_productpackagedetail_Delete", "rMessage", intID, c.ToInt(LoginHelper.RentID), c.ToInt(LoginHelper.ChainId)).ToString();
            // Only the exact text "1" counts as success. Any other result is thrown as an
            // Exception whose message is that text, so the method never returns false.
            if (strResult == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(strResult);
            }
        }
    }

 }
