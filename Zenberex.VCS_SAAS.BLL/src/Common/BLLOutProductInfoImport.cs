/*
 * Imports product rows from a DataTable. Each row becomes a new BAS_PRODUCTEntity whose fields are
 * filled only for the Chinese-named columns the table actually has. The entity is then handed to
 * BLLOutProduct.AddOutProduct together with its supplier id and name. Text columns are trimmed,
 * and numeric columns go through _c.ToDecimal after an empty cell is replaced by a default. The
 * per-row results are folded into one string, and any exception ends the loop and returns its
 * message instead.
 */
using System;
using System.Data;
using System.Web;
using System.Xml.XPath;
using System.Data.OleDb;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Holds no state beyond its two fields; each ImportExcelToDataBase call starts from an empty
    /// result.
    /// </summary>
    public class BLLOutProductInfoImport
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// A single BLLOutProduct serves every row of an import.
        /// </summary>
        BLLOutProduct BLLOutProduct = new BLLOutProduct();
        /// <summary>
        /// 导入Excel
        /// </summary>
        /// <param name="DtExeclInFo"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public string ImportExcelToDataBase(System.Data.DataTable DtExeclInFo, int Flag)
        {
            // Stays empty when the table has no rows, so the caller then gets an empty string.
            string strResult = "";
            try
            {
                BAS_PRODUCTEntity objEntity;
                // Each row is added as soon as it is mapped. Rows before a failing or throwing row
                // have already been passed to AddOutProduct, and nothing here undoes them.
                foreach (DataRow dr in DtExeclInFo.Rows)
                {
                    // A fresh entity per row, so no values carry over; fields whose column is
                    // missing keep whatever the new entity starts with.
                    objEntity = new BAS_PRODUCTEntity();
                    if (DtExeclInFo.Columns.Contains("连锁ID"))
                    {
                        // A DBNull cell becomes an empty string through ToString, so both blank
                        // and null cells fall back to -1 here. 租户ID and 创建者 use the same -1
                        // default, while the quantity and price fields use 0.
                        objEntity.CHAINID = _c.ToDecimal(dr["连锁ID"].ToString() == "" ? "-1" : dr["连锁ID"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("租户ID"))
                    {
                        objEntity.RENTID = _c.ToDecimal(dr["租户ID"].ToString() == "" ? "-1" : dr["租户ID"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("编码"))
                    {
                        objEntity.CODE = dr["编码"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("名称"))
                    {
                        objEntity.NAME = dr["名称"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("外文名"))
                    {
                        objEntity.ENGLISHNAME = dr["外文名"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("条形码"))
                    {
                        objEntity.BARCODE = dr["条形码"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("特征码"))
                    {
                        objEntity.FEATURECODES = dr["特征码"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("保质期"))
                    {
                        // This column and the 重量, 配件性质 and 创建者 columns are trimmed before the
                        // empty check, so a cell holding only spaces still gets the default.
                        objEntity.PROTECTQUALITYDATE = _c.ToDecimal(dr["保质期"].ToString().Trim() == "" ? "0" : dr["保质期"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("包装数"))
                    {
                        // 包装数 here, and 体积, 默认仓库 and 默认货位 below, are stored as trimmed text with
                        // no numeric conversion.
                        objEntity.PACKNUMBER = dr["包装数"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("重量"))
                    {
                        objEntity.WEIGHT = _c.ToDecimal(dr["重量"].ToString().Trim() == "" ? "0" : dr["重量"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("体积"))
                    {
                        objEntity.VOLUME = dr["体积"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("备注"))
                    {
                        objEntity.REMARK = dr["备注"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("配件性质"))
                    {
                        objEntity.KIDNDID = _c.ToDecimal(dr["配件性质"].ToString().Trim() == "" ? "0" : dr["配件性质"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("创建者"))
                    {
                        objEntity.CREATOR = _c.ToDecimal(dr["创建者"].ToString().Trim() == "" ? "-1" : dr["创建者"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("参考价"))
                    {
                        // Price and batch columns are compared to empty without trimming. Only a
                        // truly empty or null cell gets the 0 default, and a cell of spaces is
                        // passed to _c.ToDecimal as it is.
                        objEntity.CONSULTPRICE = _c.ToDecimal(dr["参考价"].ToString() == "" ? "0" : dr["参考价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("零售价"))
                    {
                        objEntity.RETAILPRICE = _c.ToDecimal(dr["零售价"].ToString() == "" ? "0" : dr["零售价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("批发价"))
                    {
                        objEntity.WHOLESALEPRICE = _c.ToDecimal(dr["批发价"].ToString() == "" ? "0" : dr["批发价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("调拨价"))
                    {
                        objEntity.TRANSFERPRICE = _c.ToDecimal(dr["调拨价"].ToString() == "" ? "0" : dr["调拨价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("索赔价"))
                    {
                        objEntity.COUNTERCLAIMPRICE = _c.ToDecimal(dr["索赔价"].ToString() == "" ? "0" : dr["索赔价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("备用价1"))
                    {
                        objEntity.STANDBYPRICE1 = _c.ToDecimal(dr["备用价1"].ToString() == "" ? "0" : dr["备用价1"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("备用价2"))
                    {
                        objEntity.STANDBYPRICE2 = _c.ToDecimal(dr["备用价2"].ToString() == "" ? "0" : dr["备用价2"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("备用价3"))
                    {
                        objEntity.STANDBYPRICE3 = _c.ToDecimal(dr["备用价3"].ToString() == "" ? "0" : dr["备用价3"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("批量价"))
                    {
                        objEntity.BATCHPRICE = _c.ToDecimal(dr["批量价"].ToString() == "" ? "0" : dr["批量价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("批量数"))
                    {
                        objEntity.BATCHNUMBER = _c.ToDecimal(dr["批量数"].ToString() == "" ? "0" : dr["批量数"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("规格"))
                    {
                        objEntity.SPEC = dr["规格"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("图号"))
                    {
                        objEntity.DRAWINGNO = dr["图号"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("供应商"))
                    {
                        objEntity.SUPPLYNAME = dr["供应商"].ToString().Trim();
                    }
                    // SUPPLYID is kept as text here and is also passed separately to AddOutProduct
                    // below.
                    if (DtExeclInFo.Columns.Contains("供应商ID"))
                    {
                        objEntity.SUPPLYID = dr["供应商ID"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("单位"))
                    {
                        objEntity.UNITNAME = dr["单位"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("适用车型"))
                    {
                        objEntity.FITCARNAME = dr["适用车型"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("厂牌"))
                    {
                        objEntity.BRANDNAME = dr["厂牌"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("发动机"))
                    {
                        objEntity.ENGINENAME = dr["发动机"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("产地"))
                    {
                        objEntity.ADDRESSNAME = dr["产地"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("默认仓库"))
                    {
                        objEntity.WHID = dr["默认仓库"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("默认货位"))
                    {
                        objEntity.STKID = dr["默认货位"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("销售限价"))
                    {
                        // 销售限价 is the last mapped column; like the other prices it is checked for
                        // empty without trimming.
                        objEntity.LIMITPRICE = _c.ToDecimal(dr["销售限价"].ToString() == "" ? "0" : dr["销售限价"].ToString());
                    }
                    // 返回第一个失败行的信息，都成功时返回最后一行的结果
                    string strRowResult = BLLOutProduct.AddOutProduct(objEntity, objEntity.SUPPLYID, objEntity.SUPPLYNAME);
                    // A stored result starting with 1 is overwritten by the next row, and any
                    // other result sticks. For row results 1, E, 1 the value goes 1, then E, then
                    // stays E. Later rows are still imported after the first such result.
                    if (strResult == "" || strResult.StartsWith("1")) strResult = strRowResult;

                }
            }
            catch (Exception ex)
            {
                // Replaces any row result gathered so far, and the remaining rows are not
                // processed.
                strResult = ex.Message;
            }
            return strResult;
        }



    }
}
