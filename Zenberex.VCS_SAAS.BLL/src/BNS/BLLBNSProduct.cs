/*
 * Business logic for gift product records. Inserts, edits, state changes and picture uploads each
 * call one Oracle stored procedure through the shared data-access object, and each returns the
 * procedure's rMessage output as text. List reads go either to the paging procedure
 * up_bnsproductinfo or to the generic paging helper over two views. GetBnsProductEcom chains two
 * lookups: it first reads a 'divide' setting through BLLBNSSystem, then uses that setting as a
 * bonus cap in the filter it sends to up_bnsproductinfo.
 */
using System;
using Zenberex.VCS_SAAS.Entity.BNS;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;

using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.BNS
{
    public class BLLBNSProduct
    {
        /// <summary>
        /// Created once per instance and reused by every method of that instance.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//数据库操作链接对象

        /// <summary>
        /// 添加礼品主表
        /// </summary>
        /// <param name="objDetail">礼品主表实体类</param>
        /// <returns>成功返回'1'失败返回异常</returns>
        public string AddBnsProduct(BNS_PRODUCTEntity objDetail)
        {
            // The values go in this fixed order: code, name, bonus, price, remarks, creator id,
            // creator name. The edit call below passes remarks before bonus, so the two value
            // lists cannot be swapped.
            string strResult = oracleDataAccess.ExecuteNonQuery(
                                "up_bnsproduct_Insert",
                                "添加礼品主表",
                                "rMessage",
                                objDetail.PRODCODE,
                                objDetail.PRODNAME,
                                objDetail.BONUS,
                                objDetail.PRICE,
                                objDetail.REMARKS,
                                objDetail.CREATOR,
                                objDetail.CREATORNAME).ToString();

            return strResult;
        }

        /// <summary>
        /// 获取礼品信息
        /// </summary>
        /// <param name="strPageCount">返回页数</param>
        /// <param name="strorder">排序</param>
        /// <param name="strwhere">查询条件</param>
        /// <returns>礼品列表</returns>
        public DataTable GetBnsProduct(ref string strPageCount,int pageindex,int pageset,string strorder,string strwhere)
        {
            // The second argument is an empty log text. The procedure's first table holds the
            // requested page, and its second table holds a single cell.
            DataSet dataset = oracleDataAccess.ExecuteDataSet("up_bnsproductinfo", "", pageindex, pageset, strorder, strwhere);

            // The count comes from the first cell of the second table. If that table is missing or
            // has no rows, the indexing throws instead of yielding a count.
            strPageCount = dataset.Tables[1].Rows[0][0].ToString();
            return dataset.Tables[0];
        }

        /// <summary>
        /// 获取礼品信息
        /// </summary>
        /// <returns>礼品列表</returns>
        public DataTable GetBnsProductEcom(string rendid, string chainid,int qty)
        {
            // Selects the system setting of type 'divide' for the given rent and chain. Both ids
            // pass through c.ToInt before they are concatenated.
            string map = " and rendid=" + c.ToInt(rendid) + " and chainid=" + c.ToInt(chainid) + " and type='divide'";
            int intPageCount = 0;
            // Only the value column of the first returned row is used below.
            DataTable dtmaxMoney = new BNS.BLLBNSSystem().BnsSystemInfo(ref intPageCount, 1, map, "", "", 100000);
            string myProdWhere = " and rendid=" + c.ToInt(rendid) + " and chainid=" + c.ToInt(chainid);
            decimal maxmoney;
            // Choosing the bonus cap: a non-empty value above zero becomes the cap, inserted as
            // the cell's raw text. No row, an empty value, or a value of zero or less all fall
            // back to 1000. For example, a value of "500" adds " and bonus<=500", while "0" or no
            // row adds " and bonus<=1000".
            if (dtmaxMoney.Rows.Count > 0 && dtmaxMoney.Rows[0]["value"] != null && dtmaxMoney.Rows[0]["value"].ToString().Trim().Length > 0)
            {
                maxmoney = c.ToDecimal(dtmaxMoney.Rows[0]["value"]);
                if (maxmoney > 0)
                {
                    myProdWhere += " and bonus<=" + dtmaxMoney.Rows[0]["value"].ToString();
                }
                else
                {
                    myProdWhere += " and bonus<=1000";
                }
            }
            else
            {
                myProdWhere += " and bonus<=1000";
            }
            // The rownum condition caps the rows at qty. The procedure is asked for page 1 with a
            // page size of 1000000, so paging does not cut the list further, and "PRODID desc" is
            // passed as the order.
            myProdWhere += " and rownum<=" + qty;
            DataSet dtProd = oracleDataAccess.ExecuteDataSet("up_bnsproductinfo", "", 1, 1000000, "PRODID desc", myProdWhere);
            // Only the first table is returned; unlike GetBnsProduct, the count table is not read.
            return dtProd.Tables[0];
        }

        /// <summary>
        /// 获取礼品信息
        /// </summary>
        /// <param name="PageCount">返回记录数</param>
        /// <param name="SortDirectory">升降</param>
        /// <param name="SortField">排序</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>礼品列表</returns>
        public DataTable ViewBnsProductErp(out int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int PageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // This empty table is replaced by the helper's return value.
            DataTable objInfo = new DataTable();

            // Same call as ViewBnsProduct except that it reads v_bnsproductErpinfo. PageCount is
            // set from the helper's out value held in intRecordCount.
            objInfo = iPageDataHandle.GetDataObject("v_bnsproductErpinfo", out intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询礼品信息",PageSize);

            PageCount = intRecordCount;
            return objInfo;
        }
        /// <summary>
        /// 获取礼品信息
        /// </summary>
        /// <param name="PageCount">返回记录数</param>
        /// <param name="SortDirectory">升降</param>
        /// <param name="SortField">排序</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>礼品列表</returns>
        public DataTable ViewBnsProduct(out int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int PageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();

            // The helper's out value is passed back to the caller through PageCount.
            objInfo = iPageDataHandle.GetDataObject("v_bnsproductinfo", out intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询礼品信息",PageSize);

            PageCount = intRecordCount;
            return objInfo;
        }

        /// <summary>
        /// 修改礼品主表
        /// </summary>
        /// <param name="objDetail">礼品主表实体类</param>
        /// <returns>成功返回'1'失败返回异常</returns>
        public string EditBnsProduct(BNS_PRODUCTEntity objDetail)
        {
                                    // Argument order for the edit: id, code, name, remarks, bonus,
                                    // price, editor id, editor name, current quantity, advert.
                                    string strResult = oracleDataAccess.ExecuteNonQuery(
                                "up_bnsproduct_Edit",
                                "修改礼品主表",
                                "rMessage",
                                objDetail.PRODID,
                                objDetail.PRODCODE,
                                objDetail.PRODNAME,
                                objDetail.REMARKS,
                                objDetail.BONUS,
                                objDetail.PRICE,
                                objDetail.EDITOR,
                                objDetail.EDITORNAME,
                                objDetail.NOWQTY,
                                objDetail.ADVERT).ToString();

            return strResult;
        }
        /// <summary>
        /// 修改礼品主表
        /// </summary>
        /// <param name="objDetail">礼品主表实体类</param>
        /// <returns>成功返回'1'失败返回异常</returns>
        public string EditBnsProductState(BNS_PRODUCTEntity objDetail)
        {
            // Only PRODID and STATE are sent; all other entity fields are ignored.
            string strResult = oracleDataAccess.ExecuteNonQuery(
                                "up_bnsproduct_EditState",
                                "修改礼品主表状态",
                                "rMessage",
                                objDetail.PRODID,
                                objDetail.STATE).ToString();

            return strResult;
        }

        /// <summary>
        /// 上传礼品图片
        /// </summary>
        /// <returns>成功返回'1'失败返回异常</returns>
        public string EditBnsProductImg(string Prodid, string picimg, string index)
        {
            // Prodid, the picture text and the index are passed as given strings. The output name
            // is written in lower case here.
            string strResult = oracleDataAccess.ExecuteNonQuery(
                                "up_bnsproduct_setPic",
                                "上传礼品图片",
                                "rmessage",
                                Prodid,
                                picimg,index).ToString();

            return strResult;
        }
    }
}
