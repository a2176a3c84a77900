/*
 * Imports sale-order lines from rows read from a spreadsheet into a DataTable, all for one
 * customer. The first row that passes its checks creates the order header together with its first
 * detail through InsertOnlineMaster. The order id that call returns is then used to attach each
 * later row through insertOnlineDetail. A row that fails adds a message to DataError and the loop
 * moves on. If any messages exist at the end, DataError is put in the HTTP cache under a key built
 * from the chain ID and the method returns "0"; otherwise it returns "1". The header entity, the
 * detail entity, the price column and the order id are shared across rows, so the order of the
 * rows matters.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Sale
{
    public class BLLSaleQuoteImport
    {
        /// <summary>
        /// Delegates to ImportSaleQuote and returns its "1" or "0" result.
        /// </summary>
        public string ImportExcelToDataBase(DataTable dtExeclInFo, ref DataTable dtErrorsSaleQuoteInFo, string customerId, string rentId, string chainId)
        {
            return ImportSaleQuote(dtExeclInFo, customerId, rentId, chainId);
        }

        #region 导入销售订单
        public string ImportSaleQuote(DataTable dtExeclInFo, string customerId, string rentId, string chainId)
        {
            // One header and one detail entity are reused for every row. Any field not set again
            // keeps the value from the previous row.
            SAL_ORDEREntity SAL_ORDEREntity = new SAL_ORDEREntity();
            SAL_ORDERDETAILEntity SAL_ORDERDETAILEntity = new SAL_ORDERDETAILEntity();
            // Adds the column to the instance-level table. A second call on the same instance
            // would try to add "Remarks" again and throw, so use one instance per import.
            DataError.Columns.Add("Remarks");
            // "0" means no header exists yet. After a successful master insert it holds the new
            // order id.
            string id = "0";
            // Set only on the header path. Later rows rely on the value chosen there.
            string strPriceColumn = null;
            foreach (DataRow dr in dtExeclInFo.Rows)
            {
                try
                {
                    // Both columns must be present. If either is missing, every row is rejected
                    // with the format message.
                    if (dtExeclInFo.Columns.Contains("编码") && dtExeclInFo.Columns.Contains("数量"))
                    {
                        if (dr["编码"].ToString().Trim() == "" || dr["数量"].ToString().Trim() == "")
                        {
                            AddRemarks("编码或数量为空,导入不成功！");
                            continue;
                        }
                    }
                    else
                    {
                        AddRemarks("格式不正确,导入不成功！");
                        continue;
                    }
                    // This header path repeats for each row until a master insert succeeds. A row
                    // whose header insert fails leaves id unchanged, so the next row tries again.
                    if (id == "" || id == "0")
                    {
                        //编码客户
                        string totalCount1 = "0";
                        // ToSqlNumber turns the IDs into plain numbers before they are joined into
                        // the filter. A non-numeric ID throws, and the catch below records it
                        // against the row.
                        string strWhere1 = " and (FLAG=1 or FLAG=0) and rentid=" + ToSqlNumber(rentId) + " and ChainID=" + ToSqlNumber(chainId) + " and id=" + ToSqlNumber(customerId);
                        DataTable dtCustomer = new BLL.Common.BLLCustomer().GetCustomerInFo(ref totalCount1, 1, strWhere1, "", "", "bas_customer", 14);
                        if (dtCustomer.Rows.Count > 0)
                        {
                            // The customer ID is taken from the lookup result, not from the
                            // argument.
                            SAL_ORDEREntity.CUSTOMERID = Convert.ToDecimal(dtCustomer.Rows[0]["id"].ToString());
                            // The customer's price level picks which price column of the stock row
                            // is used for every line of the order.
                            strPriceColumn = new BLL.Common.BLLCustomer().GetPriceColumnNameByTypeId(_c.ToInt(dtCustomer.Rows[0]["PRICELEVELID"].ToString()));
                        }
                        else
                        {
                            AddRemarks(dr["编码"].ToString().Trim() + "由于：客户不存在,导入不成功！");
                            continue;
                        }
                        if (dtExeclInFo.Columns.Contains("编码"))
                        {
                            string totalCount2 = "0";
                            // The product code is trimmed and single quotes are doubled, so O'Neil
                            // becomes O''Neil inside the literal.
                            string strWhere2 = " and rentid=" + ToSqlNumber(rentId) + " and ChainID=" + ToSqlNumber(chainId) + " and prodcode='" + dr["编码"].ToString().Trim().Replace("'", "''") + "'";
                            // Only the first balance row found is used.
                            DataTable dtProd = new BLL.Report.BLLRepStkBalance().GetBalanceListInFo(ref totalCount2, 1, strWhere2, "", "");
                            if (dtProd.Rows.Count > 0)
                            {
                                // Stock check example: fqty 5 with quantity 8 is rejected, while
                                // quantity 5 passes.
                                if (Convert.ToDecimal(dtProd.Rows[0]["fqty"].ToString()) < Convert.ToDecimal(dr["数量"].ToString()))
                                {
                                    AddRemarks(dr["编码"] + "由于：库存不足,导入不成功！");
                                    continue;
                                }
                                SAL_ORDERDETAILEntity.PRODID = Convert.ToDecimal(dtProd.Rows[0]["prodid"].ToString());
                                SAL_ORDERDETAILEntity.WHID = dtProd.Rows[0]["WHID"].ToString();
                                // PRICE and ORPRICE both come from the customer's price-level
                                // column.
                                SAL_ORDERDETAILEntity.PRICE = Convert.ToDecimal(dtProd.Rows[0][strPriceColumn].ToString());
                                SAL_ORDERDETAILEntity.ORPRICE = Convert.ToDecimal(dtProd.Rows[0][strPriceColumn].ToString());
                                SAL_ORDERDETAILEntity.QTY = Convert.ToDecimal(dr["数量"].ToString());
                                SAL_ORDERDETAILEntity.DISCOUNTRATE = 100;
                                SAL_ORDERDETAILEntity.GUIDEID = "0";
                                SAL_ORDERDETAILEntity.REMARKS = "系统导入";
                                SAL_ORDERDETAILEntity.PRODAREA = dtProd.Rows[0]["addressname"].ToString();
                                SAL_ORDERDETAILEntity.FITCAR = dtProd.Rows[0]["fitcarname"].ToString();
                                SAL_ORDERDETAILEntity.VENDORID = dtProd.Rows[0]["vendorid"].ToString();
                            }
                            else
                            {
                                AddRemarks(dr["编码"].ToString().Trim() + "由于：编码或仓库不存在,导入不成功！");
                                continue;
                            }
                            string strError = new BLLSaleQuote().InsertOnlineMaster(SAL_ORDEREntity, SAL_ORDERDETAILEntity, rentId, chainId);
                            // A result starting with "1" means success. The text from index 2
                            // onward is taken as the new order id. An empty result makes Substring
                            // throw, and the catch handles it.
                            if (strError.Substring(0, 1) == "1")
                            {
                                id = strError.Substring(2);
                            }
                            else
                            {
                                AddRemarks(dr["编码"].ToString().Trim() + "由于：" + strError + "导入不成功！");
                            }
                        }
                    }
                    else
                    {
                        if (dtExeclInFo.Columns.Contains("编码"))
                        {
                            string totalCount2 = "0";
                            // This branch filters by LoginHelper's rent and chain values, not by
                            // the method arguments.
                            string strWhere2 = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId + " and prodcode='" + dr["编码"].ToString().Trim().Replace("'", "''") + "'";
                            DataTable dtProd = new BLL.Report.BLLRepStkBalance().GetBalanceListInFo(ref totalCount2, 1, strWhere2, "", "");
                            if (dtProd.Rows.Count > 0)
                            {
                                if (Convert.ToDecimal(dtProd.Rows[0]["fqty"].ToString()) < Convert.ToDecimal(dr["数量"].ToString()))
                                {
                                    AddRemarks(dr["编码"] + "由于：库存不足,导入不成功！");
                                    continue;
                                }
                                // Links this line to the order created by the first successful
                                // row.
                                SAL_ORDERDETAILEntity.ID = Convert.ToDecimal(id);
                                SAL_ORDERDETAILEntity.PRODID = Convert.ToDecimal(dtProd.Rows[0]["prodid"].ToString());
                                SAL_ORDERDETAILEntity.WHID = dtProd.Rows[0]["WHID"].ToString();
                                // Later lines use the same price-level column as the header
                                // line.
                                SAL_ORDERDETAILEntity.PRICE = Convert.ToDecimal(dtProd.Rows[0][strPriceColumn].ToString());
                                SAL_ORDERDETAILEntity.ORPRICE = Convert.ToDecimal(dtProd.Rows[0][strPriceColumn].ToString());
                                SAL_ORDERDETAILEntity.QTY = Convert.ToDecimal(dr["数量"].ToString());
                                SAL_ORDERDETAILEntity.DISCOUNTRATE = 100;
                                SAL_ORDERDETAILEntity.GUIDEID = "0";
                                SAL_ORDERDETAILEntity.REMARKS = "系统导入";
                                SAL_ORDERDETAILEntity.PRODAREA = dtProd.Rows[0]["addressname"].ToString();
                                SAL_ORDERDETAILEntity.FITCAR = dtProd.Rows[0]["fitcarname"].ToString();
                                SAL_ORDERDETAILEntity.VENDORID = dtProd.Rows[0]["vendorid"].ToString();
                            }
                            else
                            {
                                AddRemarks(dr["编码"].ToString().Trim() + "由于：编码或仓库不存在,导入不成功！");
                                continue;
                            }
                            string strError = new BLLSaleQuote().insertOnlineDetail(SAL_ORDERDETAILEntity, rentId, chainId);
                            // On success nothing more is needed. Only failures are recorded.
                            if (strError.Substring(0, 1) == "1")
                            {
                            }
                            else
                            {
                                AddRemarks(dr["编码"].ToString().Trim() + "由于：" + strError + "导入不成功！");
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The whole exception text, not just its message, goes into the remark.
                    AddRemarks(dr["编码"] + "由于：" + ex + "导入不成功！");
                }
            }
            if (DataError.Rows.Count > 0)
            {
                // Stored only when there are errors. A later failing import for the same chain
                // replaces the entry.
                HttpContext.Current.Cache[chainId + "_ImportSaleQuoteImport"] = DataError;
                return "0";
            }
            else
            {
                return "1";
            }
        }

        /// <summary>
        /// Parses with invariant-culture number rules, which allow spaces and thousands separators.
        /// For example, " 1,000 " becomes "1000". Anything else that is not a number throws.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        public void AddRemarks(string strMessage)
        {
            // NewRow takes the table's schema, so the "Remarks" column must already exist.
            DataRow dr = DataError.NewRow();
            dr["Remarks"] = strMessage;
            // Adds a new row built from the values rather than the row object itself.
            DataError.Rows.Add(dr.ItemArray);
        }
        #endregion

        /// <summary>
        /// Errors pile up for the life of the instance and are not cleared between calls.
        /// </summary>
        public DataTable DataError = new DataTable();
    }
}
