/*
 * Imports purchase-detail rows from a spreadsheet-shaped DataTable, checks each row, turns the
 * warehouse name into an id, and stores accepted rows through BLLPur_PurchaseDetail with MID 0.
 * Problems are collected as one-column messages in DataError, which is cached under a chain-based
 * key when it is not empty. Progress goes to BLLCustomer.ExcelImportMessageEdit with phase "1" for
 * each row and phase "2" once the loop ends. Other methods run up_PurchaseData_Import, read and
 * clear the per-user pur_productrepeat rows, delete detail rows still at MID 0, and read notice,
 * new-product and price-change data.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Purchase;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLProductImport
    {
        #region 参数
        /// <summary>
        /// One data-access object shared by every database method of this instance.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        private BLLProduct BllProduct = new BLLProduct();
        /// <summary>
        /// Holds one message per problem found; its single column is added at the start of
        /// ImportExcelToDataBase, so AddRemarks needs that call to have run first.
        /// </summary>
        public DataTable DataError = new DataTable();
        private BLLPur_PurchaseDetail BllPurchaseDetail = new BLLPur_PurchaseDetail();
        #endregion

        #region 采购商品导入
        /// <summary>
        ///导入商品到数据库
        /// </summary>
        /// <param name="DtExeclInFo"></param>
        /// <returns></returns>
        public string ImportExcelToDataBase(DataTable DtExeclInFo,
                                                                            ref DataTable dtErrorsProductInFo,
                                                                            string strVendorID, int chainid
            )
        {
            // One entity is reused for every row, so a field whose column is absent, or one set
            // only in the accepted branch, keeps the value from an earlier row.
            PUR_PURCHASEDETAILEntity PurchaseEntity = new PUR_PURCHASEDETAILEntity();
            String impMessage = "";
            DataError.Columns.Add("Remarks");
            // Total row count, passed as the progress denominator.
            int iRownum = DtExeclInFo.Rows.Count;
            // -1 is the value the warehouse lookup gives back when the name is not found.
            int iStoreID = -1;
            int i = 0;
            foreach (DataRow dr in DtExeclInFo.Rows)
            {
                try
                {
                    // The counter is 1-based, so the third of 10 rows reports "10" and "3".
                    i = i + 1;
                    //调存储过程
                    impMessage = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportPurProduct_AllRowNowNum", iRownum.ToString(), i.ToString());
                    if (DtExeclInFo.Columns.Contains("零件名称"))
                    {
                        PurchaseEntity.PRODNAME = dr["零件名称"].ToString();
                    }
                    if (DtExeclInFo.Columns.Contains("零件编号"))
                    {
                        PurchaseEntity.PRODCODE = dr["零件编号"].ToString();
                    }
                    if (DtExeclInFo.Columns.Contains("特征码"))
                    {
                        PurchaseEntity.FEATURECODE = dr["特征码"].ToString();
                    }
                    if (DtExeclInFo.Columns.Contains("适用车型"))
                    {
                        PurchaseEntity.FITCAR = dr["适用车型"].ToString();

                    }
                    if (DtExeclInFo.Columns.Contains("货位"))
                    {
                        PurchaseEntity.STKID = dr["货位"].ToString();

                    }
                    if (DtExeclInFo.Columns.Contains("批发价"))
                    {
                        // Empty cells are replaced by "0" before conversion, so a blank price
                        // becomes 0.
                        PurchaseEntity.WHOLESALEPRICE = ConvertHelper.ToDecimal(dr["批发价"].ToString() == "" ? "0" : dr["批发价"].ToString());

                    }
                    if (DtExeclInFo.Columns.Contains("产地"))
                    {
                        PurchaseEntity.PRODAREA = dr["产地"].ToString();
                    }
                    if (DtExeclInFo.Columns.Contains("入库数量"))
                    {
                        PurchaseEntity.QTY = ConvertHelper.ToDecimal(dr["入库数量"].ToString() == "" ? "0" : dr["入库数量"].ToString());

                    }
                    if (DtExeclInFo.Columns.Contains("入库单价"))
                    {
                        // Double.Parse throws on non-numeric text; the catch below records that
                        // row with its product code.
                        PurchaseEntity.PRICE = Double.Parse(dr["入库单价"].ToString() == "" ? "0" : dr["入库单价"].ToString());

                    }

                    // The test reads the raw quantity and price cells, so a missing column throws
                    // here and is caught. Text such as "0.00" is neither "" nor "0", so it does
                    // not reject the row.
                    if (PurchaseEntity.PRODNAME.Trim() == "" || PurchaseEntity.PRODCODE.Trim() == "" || dr["入库数量"].ToString() == "" || dr["入库单价"].ToString() == "" || dr["入库数量"].ToString() == "0" || dr["入库单价"].ToString() == "0")
                    {
                        if (PurchaseEntity.PRODNAME.Trim() == "")
                        {
                            AddRemarks(PurchaseEntity.PRODCODE + "由于名称为空无法导入。");
                        }
                        if (PurchaseEntity.PRODCODE.Trim() == "")
                        {
                            AddRemarks(PurchaseEntity.PRODNAME + "由于编码为空无法导入。");
                        }
                        // These checks use the parsed values, and one row can add several
                        // messages.
                        if (PurchaseEntity.QTY == 0.0M)
                        {
                            AddRemarks(PurchaseEntity.PRODCODE + "由于入库数量为0无法导入。");
                        }
                        if (PurchaseEntity.PRICE == 0)
                        {
                            AddRemarks(PurchaseEntity.PRODCODE + "由于入库单价为0无法导入。");
                        }


                    }
                    else
                    {

                        // These fields are assigned only for rows that pass validation.
                        if (DtExeclInFo.Columns.Contains("厂牌"))
                        {
                            PurchaseEntity.BRANDNAME = dr["厂牌"].ToString();

                        }
                        if (DtExeclInFo.Columns.Contains("单位"))
                        {
                            PurchaseEntity.UNITNAME = dr["单位"].ToString();
                        }
                        if (DtExeclInFo.Columns.Contains("所属经营"))
                        {
                            PurchaseEntity.RANGENAME = dr["所属经营"].ToString();
                        }
                        if (DtExeclInFo.Columns.Contains("仓库"))
                        {
                            PurchaseEntity.WHIDNAME = dr["仓库"].ToString();
                        }
                        if (DtExeclInFo.Columns.Contains("供应商"))
                        {
                            PurchaseEntity.VENDORNAME = dr["供应商"].ToString();
                        }
                        // The tenant comes from the login and the chain from the parameter.
                        PurchaseEntity.RENTID = ConvertHelper.ToInt(LoginHelper.RentID);
                        PurchaseEntity.CHAINID = chainid;
                        PurchaseEntity.VENDORID = ConvertHelper.ToDecimal(strVendorID);
                        // Rows saved with MID 0 are the ones DeletePurchaseDetialZero removes.
                        PurchaseEntity.MID = 0;
                        PurchaseEntity.FSTATE = 0;
                        
                        iStoreID = new BBLStore().ValidateName(PurchaseEntity.WHIDNAME);
                        
                        if (iStoreID == -1)
                        {
                            AddRemarks(string.Format("配件编码{0}所给的仓库{1}不存在！", PurchaseEntity.PRODCODE, PurchaseEntity.WHIDNAME));
                        }
                        else
                        {
                            // The row is stored only after its warehouse name resolves, so no
                            // stored row has an unknown warehouse.
                            PurchaseEntity.WHID = iStoreID.ToString();
                                //添加数据
                                BllPurchaseDetail.AddPurchaseDetailInFoByImport(PurchaseEntity, "");
                        }
                    }


                }
                catch (Exception e)
                {
                    // The full exception text, including the stack trace, goes into the message.
                    AddRemarks(PurchaseEntity.PRODCODE + "由于：" + e + "导入不成功！");
                }
            }
            // Phase "2" with zero counts marks the progress record as finished.
            impMessage = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportPurProduct_AllRowNowNum", "0", "0");
            if (DataError.Rows.Count > 0)
            {
                // The cache key follows ChainId + "_ImportProductInfo". "0" means at least one
                // message was recorded, but rows without problems were still saved.
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportProductInfo", DataError);
                return "0";
            }
            else
            {
                return "1";
            }
        }

        public void AddRemarks(string StrMessage)
        {
            // NewRow only builds a row with the table's schema; the values are added through
            // ItemArray, so the row object itself is not attached.
            DataRow rTable = DataError.NewRow();
            rTable[0] = StrMessage;
            DataError.Rows.Add(rTable.ItemArray);
        }

        /// <summary>
        /// 动态生成采购入库单
        /// </summary>
        public void BulidPurchaseInFo(string strVendorId, int chainid)
        {
            // Slot 0 stays null; slots 1 to 4 hold the user, rent, chain and vendor, in the order
            // the procedure is given them.
            object[] objparams = new object[5];
            objparams[1] = LoginHelper.UserId;
            objparams[2] = ConvertHelper.ToInt(LoginHelper.RentID);
            objparams[3] = chainid;
            objparams[4] = strVendorId;
            oracleDataAccess.ExecuteNonQuery("up_PurchaseData_Import",
                 "动态生成采购入库单", objparams);
        }
        /// <summary>
        /// 获取采购入库单中重复数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetPurchaseProductRepeat(int chainid)
        {
            // Filters by rent, chain and the current user, so each user sees only the repeat codes
            // recorded for them.
            return oracleDataAccess.ExecuteDataSet("select Code from pur_productrepeat where RentID=" + ConvertHelper.ToInt(LoginHelper.RentID) + " and ChainID=" + chainid + " and UserID=" + ConvertHelper.ToInt(LoginHelper.UserId)).Tables[0];
        }
        /// <summary>
        /// 清除重复数据
        /// </summary>
        /// <returns></returns>
        public void DeletePurchaseProductRepeat(int chainid)
        {
            // Uses the same three filters as GetPurchaseProductRepeat and removes exactly the rows
            // that method returns.
            oracleDataAccess.ExecuteNonQuery("Delete From pur_productrepeat bb where bb.rentid=" + ConvertHelper.ToInt(LoginHelper.RentID) + " and bb.chainid=" + chainid + " and bb.userid=" + ConvertHelper.ToInt(LoginHelper.UserId));
        }

        /// <summary>
        /// 清除重复数据
        /// </summary>
        /// <returns></returns>
        public void DeletePurchaseDetialZero(int chainid)
        {
            // Deletes every MID 0 detail row for the rent and chain, whatever user imported it.
            oracleDataAccess.ExecuteNonQuery("Delete From pur_purchasedetail bb where bb.rentid=" + ConvertHelper.ToInt(LoginHelper.RentID) + " and bb.chainid=" + chainid + " and bb.mid=0");
        }

        #endregion

        /// <summary>
        /// 交易管理-公告
        /// </summary>
        /// <returns></returns>
        public DataTable GetNotice()
        {
            // Unlike the import methods, the chain comes from LoginHelper and not from a
            // parameter.
            var sql = "select t.* from soa_notice t where chainid=" + ConvertHelper.ToInt(LoginHelper.ChainId) + " and rentid=" + ConvertHelper.ToInt(LoginHelper.RentID);
            return oracleDataAccess.ExecuteDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 交易管理-新品引进
        /// </summary>
        /// <returns></returns>
        public DataTable GetNewProd()
        {
            var sql = "select t.* from SOA_NEWPROD t where chainid=" + ConvertHelper.ToInt(LoginHelper.ChainId) + " and rentid=" + ConvertHelper.ToInt(LoginHelper.RentID);
            return oracleDataAccess.ExecuteDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 交易管理-涨价提醒
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceChange()
        {
            // Matches customers to price changes by price level and chain. The xt_chain join keeps
            // only customers whose chain row exists, and each result row carries the customer's
            // xpartsid.
            var sql = "select t.*,c.xpartsid from bas_customer c join xt_chain xt on c.chainid=xt.id join soa_pricechange t on c.pricelevelid=t.pricelevelid and c.chainid=t.chainid where c.chainid=" + ConvertHelper.ToInt(LoginHelper.ChainId) + " and c.rentid=" + ConvertHelper.ToInt(LoginHelper.RentID);
            return oracleDataAccess.ExecuteDataSet(sql).Tables[0];
        }


    }
}
