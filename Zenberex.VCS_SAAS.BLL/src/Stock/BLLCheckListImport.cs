/*
 * Imports a stock-check adjustment sheet, already read into a DataTable, inside one transaction.
 * Each row is resolved to a part ID and warehouse ID, and a missing warehouse is created. A stock
 * balance row is added when none exists, and the numeric columns are then parsed. The first row
 * that gets that far creates the adjustment header, whose ID stays in Mid for later detail rows.
 * Row failures are gathered in DataError instead of stopping the loop: if any exist, everything is
 * rolled back and DataError is cached for the chain; otherwise the transaction commits.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// 业务处理类，针对盘点调整单的导入
    /// </summary>
    public class BLLCheckListImport
    {
        //调用ORACLE数据处理类
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 成员声明
        private readonly BLLProduct _bllProduct = new BLLProduct();
        private readonly BLLCheckDetail _bllCheckDetail = new BLLCheckDetail();
        /// <summary>
        /// Mid keeps the header ID across the rows of one import; 0 means no header exists yet.
        /// </summary>
        private string ImpRowNummsg = "";
        private int Mid = 0;

        /// <summary>
        /// 导入时的错误信息的表结构
        /// </summary>
        public DataTable DataError = new DataTable();

        #endregion 成员声明

        /// <summary>
        /// 数据导入到数据库中
        /// </summary>
        /// <param name="dtExeclInFo">excle表数据流</param>
        /// <param name="ent">盘点调整单实体</param>
        /// <returns>导入状态："0":失败；"1":完全成功</returns>
        public string ImportExcelToDataBase(DataTable dtExeclInFo, STK_CHECKEntity ent)
        {
            // Mid and the DataError columns are instance state, so use a fresh instance for each
            // import. A second call would add the Remarks column again, which DataTable rejects,
            // and would reuse the old Mid.
            int i = 0;
            int rowCount = dtExeclInFo.Rows.Count;

            #region 添加错误信息的列

            DataError.Columns.Add("Remarks");

            #endregion 添加错误信息的列

            #region 把导入的过程放在同一个事物中
            // A dedicated connection and transaction are opened here. The header and detail
            // inserts both receive trans, so they commit or roll back together.
            OracleDataAccess data = OracleDataAccess.CreateDataAccess();
            System.Data.Common.DbConnection conn = data.CrerateConnection();
            conn.Open();
            System.Data.Common.DbTransaction trans = conn.BeginTransaction();

            #region foreach循环导入
            string errorMsg = "";
            foreach (DataRow dr in dtExeclInFo.Rows)
            {
                errorMsg = "";
                i++;
                // Progress is stored under the chain ID plus "_ImportCheckList_AllRowNowNum" with
                // mode "1", the total row count and the 1-based current row, for example row "3"
                // of "20".
                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCheckList_AllRowNowNum", rowCount.ToString(), i.ToString());
                try
                {
                    STK_CHECKDETAILEntity entity = new STK_CHECKDETAILEntity();
                    if (dtExeclInFo.Columns.Contains("零件编码"))
                    {
                        // errorMsg holds the part code so each error line starts with it; it is
                        // cleared at the top of every row.
                        errorMsg = dr["零件编码"].ToString().Trim();
                        entity.PRODID = ProductId(dr["零件编码"].ToString().Trim());
                        // ProductId returns 0 for an unknown code, which records an error and
                        // skips to the next row.
                        if (entity.PRODID == 0)
                        {
                            AddRemarks(errorMsg + "由于：配件不存在配件档案中，所以导入不成功！");
                            continue;
                        }
                    }

                    // Every imported detail row is given vendor -1.
                    entity.VENDORID = -1;

                    if (dtExeclInFo.Columns.Contains("仓库"))
                    {
                        
                        entity.WHID = WhidID(dr["仓库"].ToString().Trim());
                        if (entity.WHID == "-1")
                        {
                            // AddStore's result is split on ':' and the second part becomes the
                            // warehouse ID, so "1:37" gives WHID "37". A result with no ':'
                            // throws, and the throw is caught as a row error.
                            string strsview = InsertStore(dr["仓库"].ToString().Trim());
                            string[] arr = strsview.Split(':');
                            entity.WHID = arr[1].Trim();
                        }
                    }



                    // If the warehouse and part have no stock balance row yet, one is added using
                    // the sheet's location and part code.
                    if (IsStkBalance(entity.WHID,entity.PRODID) == false)
                    {
                        _bllProduct.AddStkBalance(XFrame.Util._c.ToInt(entity.PRODID.ToString(System.Globalization.CultureInfo.InvariantCulture)), entity.WHID, "-1", dr["仓位"].ToString().Trim(), dr["零件编码"].ToString().Trim());
                    }

                    if (dtExeclInFo.Columns.Contains("仓位"))
                    {
                        entity.STKID = dr["仓位"].ToString().Trim();
                    }

                    // Book quantity and book price are optional: when the column is missing or
                    // fails IsNumeric, they fall back to 0.
                    if (dtExeclInFo.Columns.Contains("账面数") && _v.IsNumeric(dr["账面数"].ToString()))
                    {
                        entity.PAPERQTY = _c.ToDecimal(dr["账面数"].ToString().Trim());
                    }
                    else
                    {
                        entity.PAPERQTY = 0;
                    }

                    // Counted quantity and counted price are required. A bad value throws, and the
                    // catch below turns the message into a row error.
                    if (dtExeclInFo.Columns.Contains("实盘数") && _v.IsNumeric(dr["实盘数"].ToString()))
                    {
                        entity.REALQTY = _c.ToDecimal(dr["实盘数"].ToString().Trim());
                    }
                    else
                    {
                        throw new Exception("实盘数字非法！");
                    }

                    if (dtExeclInFo.Columns.Contains("帐面单价") && _v.IsNumeric(dr["帐面单价"].ToString()))
                    {
                        entity.PAPERPRICE = _c.ToDecimal(dr["帐面单价"].ToString().Trim());
                    }
                    else
                    {
                        entity.PAPERPRICE = 0;
                    }

                    if (dtExeclInFo.Columns.Contains("实盘单价") && _v.IsNumeric(dr["实盘单价"].ToString()))
                    {
                        entity.REALPRICE = _c.ToDecimal(dr["实盘单价"].ToString().Trim());
                    }
                    else
                    {
                        throw new Exception("实盘单价非法！");
                    }

                    entity.REMARKS = "由导入生成的盘点调整单";

                    string InfoStatue = "";
                    // The header is created only once, with the warehouse of the first row that
                    // reaches here. Its result must start with "1" and carry the ID after ':', so
                    // "1:1024" sets Mid to 1024.
                    if (this.Mid == 0)
                    {
                        #region 生成盘点调整单，并获取调整单ID
                        ent.WHID = entity.WHID;
                        string strResult = this._bllCheckDetail.AddCheckInfo(ent, trans);
                        if (!strResult.StartsWith("1"))
                        {
                            // A failed header insert ends the import at once with "0" and rolls
                            // back everything done so far.
                            trans.Rollback();
                            conn.Close();
                            conn.Dispose();
                            return "0";
                        }

                        this.Mid = _c.ToInt(strResult.Split(':')[1]);
                        entity.MID = Mid;
                        // FTYPE 1 adds the detail as a quantity adjustment ("qty"); any other
                        // value adds it as "price".
                        if (ent.FTYPE == 1)
                        {
                            InfoStatue = this._bllCheckDetail.AddCheckDetailInFo(entity, trans, 1, "qty");
                        }
                        else
                        {
                            InfoStatue = this._bllCheckDetail.AddCheckDetailInFo(entity, trans, 1, "price");
                        }

                    }
                    else
                    {
                        entity.MID = Mid;

                        if (ent.FTYPE == 1)
                        {
                            InfoStatue = this._bllCheckDetail.AddCheckDetailInFo(entity, trans, 1, "qty");
                        }
                        else
                        {
                            InfoStatue = this._bllCheckDetail.AddCheckDetailInFo(entity, trans, 1, "price");
                        }
                        #endregion

                    }
                    // A detail result starting with "1" counts as success; any other result is
                    // recorded with its text.
                    if (InfoStatue.StartsWith("1"))
                    {
                    }

                    else
                    {
                        AddRemarks(errorMsg + "由于：" + InfoStatue + "导入不成功！");
                    }
                }
                catch (Exception exp)
                {
                    AddRemarks(errorMsg + "由于：" + exp.Message + "导入不成功！");
                }
            }
            #endregion foreach循环导入

            // After the loop, the progress entry is reset with mode "2" and zero counts.
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCheckList_AllRowNowNum", "0", "0");

            //判断是否导入完全成功，若导入不成功则返回数据库操作
            bool blnresult = false;
            // A single failed row rolls back every row, and the error table is cached under the
            // chain ID plus "_ImportCheckList".
            if (DataError.Rows.Count > 0)
            {
                trans.Rollback();
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportCheckList", DataError);
            }
            else
            {
                trans.Commit();
                blnresult = true;
            }

            if (!Utils.IsNull(conn) && conn.State == ConnectionState.Open)
            {
                conn.Close();
                conn.Dispose();
            }
            return blnresult ? "1" : "0";
            #endregion
        }

        /// <summary>
        /// 根据配件编码，获得配件ID
        /// </summary>
        /// <param name="productCode">配件编码</param>
        /// <returns>配件ID、0表示配件不存在</returns>
        public int ProductId(string productCode)
        {
            string recount = "0";
            // Single quotes in the code are doubled, so A'B is searched as A''B. The search is
            // scoped to the current chain and tenant, only page 1 is read, and the first row's id
            // is used.
            DataTable dt = new BLLProduct().GetBasProductInFo(ref recount, 1, " and code='" + (productCode ?? "").Replace("'", "''") + "' " + " and CHAINID=" + LoginHelper.ChainId + " and RENTID=" + LoginHelper.RentID, "", "");
            if (dt.Rows.Count > 0)
            {
                return _c.ToInt(dt.Rows[0]["id"].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据客户编码，获得客户ID
        /// </summary>
        /// <param name="customerCode"></param>
        /// <returns>-1为不存在</returns>
        public int CustomerID(string customerCode)
        {
            // Looks the code up among suppliers and returns -1 when no row is found.
            DataTable dt = new BLLCustomer().GetCustomerInFo("", (int)CustomerType.Supplier, customerCode, 1, "盘点调整单导入");
            if (dt.Rows.Count > 0)
            {
                return _c.ToInt(dt.Rows[0]["id"].ToString());
            }
            return -1;
        }

        /// <summary>
        /// 根据仓库名称，获得仓库ID
        /// </summary>
        /// <param name="storeName">仓库名称</param>
        /// <returns>仓库ID、-1表示仓库不存在</returns>
        public string WhidID(string storeName)
        {
            string recount = "0";
            // Matches by store name within the current chain and tenant using page size 10. It
            // returns the first row's id as a string, or "-1" when there is none.
            DataTable dt = new BBLStore().GetStoreInFo(ref recount, 1, " and NAME='" + (storeName ?? "").Replace("'", "''") + "' " + " and CHAINID=" + LoginHelper.ChainId + " and RENTID=" + LoginHelper.RentID, "", "", 10);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["id"].ToString();
            }
            else
            {
                return "-1";
            }
        }

        /// <summary>
        /// 生成错误报表Table
        /// </summary>
        /// <param name="strMessage">错误信息描述</param>
        public void AddRemarks(string strMessage)
        {
            // The error table has one column, so each message fills column 0, and the row is added
            // by its values.
            DataRow dr = DataError.NewRow();
            dr[0] = strMessage;
            DataError.Rows.Add(dr.ItemArray);
        }

        /// <summary>
        /// 检查是否已经存在库存余额
        /// </summary>
        /// <param name="whid"></param>
        /// <param name="prodid"></param>
        /// <returns>true表示存在数据</returns>
        private bool IsStkBalance(string whid, decimal prodid)
        {
            // Both IDs pass through _c.ToInt before they are formatted into the SQL text. Any
            // count above zero means a balance row exists.
            string strSql = string.Format(@"
                     select count(*)
                       from stk_balance this_ 
                      where this_.whid={0}
                        and this_.prodid={1}"
                                          , _c.ToInt(whid)
                                          , _c.ToInt(prodid));
            int intCount = _c.ToInt(_oracleDataAccess.ExecuteScalar(strSql));
            return intCount > 0;

        }

        //当导入仓库不存在时，新建仓库
        public string InsertStore(string storeName)
        {
            // The new store is named after the sheet value, and every flag set below is 1.
            // AddStore's result string is returned for the caller to split on ':'.
            BAS_STOREEntity entity = new BAS_STOREEntity();
            entity.NAME = storeName;
            entity.KIND = 1;
            entity.FLAG = 1;
            entity.CANSELL = 1;
            entity.CANPUR = 1;
            entity.USEBAR = 1;
            entity.CANSTK = 1;
            entity.ISSHARE = 1;
            return new BBLStore().AddStore(entity, storeName, 0, "");
        }
    }
}
