/*
 * Imports spreadsheet rows, already loaded into a DataTable with Chinese column headers, either as
 * full product records or as temporary per-warehouse stock records. ImportExcelToDataBase reads
 * each row into a BAS_PRODUCTEntity and checks the required fields. It then looks up each
 * referenced name (name tree, car model, dictionary entries, category, store, supplier) and
 * creates any that are missing before adding the product and its opening stock balance.
 * ImportExcelToTempProd does a simpler pass into XT_TEMPPRODUCTEntity records and collects
 * failures in the shared DataError table, which it caches. Each rejected row in both passes is
 * logged through AddRemarks to the up_importlogs_Insert procedure, and processing moves on to the
 * next row. The remaining methods wrap the import-remark stored procedures and paged queries over
 * remark and log tables.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// An instance holds its own data-access handle and BLL helpers, and DataError lives as long as
    /// the instance, so its rows and columns carry over between calls made on the same object.
    /// </summary>
    public class BLLProductInfoImport
    {
        /// <summary>
        /// Data-access handle used by AddRemarks, InsertImportRemark and DeleteImportRemark to run
        /// their stored procedures.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Shared product helper used for the duplicate-code check, for adding the product and its
        /// stock balances, and for the temporary-product calls.
        /// </summary>
        private BLLProduct BllProduct = new BLLProduct();
        /// <summary>
        /// Store helper used by ImportExcelToTempProd; ImportExcelToDataBase and InsertStore create
        /// their own BBLStore instances instead.
        /// </summary>
        private BBLStore BllStore = new BBLStore();
        private BLLDictionary BllDictionary = new BLLDictionary();
        /// <summary>
        /// 定义无法导入的列
        /// </summary>
        public DataTable DataError = new DataTable();
        /// <summary>
        /// Paged lookup handle used for the xt_nametree and xt_carmodel checks; those calls ask for
        /// page 1 with up to 10000 rows and only look at whether any row came back.
        /// </summary>
        private IPageDataHandle iPageDataHandle = new DataHandleHelper();
        /// <summary>
        /// Holds the most recent value returned by the progress-message call, overwritten on every
        /// row and once more at the end.
        /// </summary>
        private string ImpRowNummsg = "";
        /// <summary>
        /// Imports each row as a product and returns "1" only if every row got through, otherwise
        /// "0". Rows are handled independently, so a rejected or failing row is logged and the loop
        /// continues with the next one. Rejections go to the import log with type "1" rather than
        /// into DataError.
        /// </summary>
        public string ImportExcelToDataBase(DataTable DtExeclInFo, ref DataTable dtErrorsCustomerInFo, int FLAG)
        {
            // Starts at "1" and is only ever set to "0" afterwards, so a single bad row anywhere
            // makes the whole result "0".
            string returnValue = "1";
            // One-based position of the current row, sent with the progress message.
            int rowCount = 0;
            // Gives DataError its single "Remarks" column; this method writes its failures to the
            // import log instead of adding rows here.
            DataError.Columns.Add("Remarks");
            // Prefix for the code of any supplier created automatically; combined with
            // zenberexCode it gives codes such as "ZenberexCode3" for a supplier first seen on the
            // third row.
            string str_Name = "ZenberexCode";
            // Counts every row, including rows that never create a supplier, so generated supplier
            // codes follow row positions and can skip numbers.
            int zenberexCode = 0;

            foreach (DataRow dataRow in DtExeclInFo.Rows)
            {
                // A fresh entity per row keeps values from one row out of the next.
                BAS_PRODUCTEntity DeceleratorInFo = new BAS_PRODUCTEntity();
                rowCount = rowCount + 1;
                // Reports progress in mode "1" under a key built from the chain id, passing the
                // total and current row as strings; for row 4 of 50 it sends "50" and "4". This
                // call sits outside the try block, so an exception here ends the loop instead of
                // being logged as a row failure.
                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmProduct_AllRowNowNum", DtExeclInFo.Rows.Count.ToString(), rowCount.ToString());
                try
                {
                    // Incremented before any validation, so a row that is later rejected still
                    // uses up a number.
                    zenberexCode = zenberexCode + 1;
                    if (DtExeclInFo.Columns.Contains("编码"))
                    {
                        // The code is trimmed and its single quotes removed, so a cell holding "
                        // A'12 " is stored as "A12".
                        DeceleratorInFo.CODE = dataRow["编码"].ToString().Trim().Replace("'", "");
                    }
                    if (DtExeclInFo.Columns.Contains("名称"))
                    {
                        string strWhereCondition = "";
                        int PageCount = 0;
                        // The filter compares NAME with LIKE but adds no wildcards, so it finds
                        // the exact text (plus whatever % or _ the text itself holds), limited to
                        // rows whose rentid and chainid are -1.
                        strWhereCondition = strWhereCondition + " and NAME like '" + dataRow["名称"].ToString().Trim().Replace("'", "") + "' and rentid=-1 and chainid=-1";
                        DataTable dataTable = iPageDataHandle.GetDataObject("xt_nametree", ref PageCount, 1, strWhereCondition, "", "", "", 10000);
                        // Either way NAME ends up as the same cleaned text; the branch only
                        // decides whether a name-tree entry is added first.
                        if (dataTable.Rows.Count > 0)
                        {
                            DeceleratorInFo.NAME = dataRow["名称"].ToString().Trim().Replace("'", "");
                        }
                        else
                        {
                            //不存在，插入Name数据
                            string NameID = InsertTreeName(dataRow["名称"].ToString().Trim());
                            NameID.Split(':');
                            DeceleratorInFo.NAME = dataRow["名称"].ToString().Trim().Replace("'", "");
                        }
                    }
                    // Code, name, default warehouse (默认仓库) and supplier (供应商) are required. The
                    // last two are read without checking that the column exists, so a sheet
                    // lacking either one throws, and the catch below logs the row.
                    if (DeceleratorInFo.CODE.Trim() == "" || DeceleratorInFo.NAME.Trim() == "" || dataRow["默认仓库"].ToString().Trim() == "" || dataRow["供应商"].ToString().Trim() == "")
                    {
                        // Each empty required field logs its own remark, so a row with both
                        // warehouse and supplier blank produces two log entries but still counts
                        // as one failed row.
                        if (DeceleratorInFo.NAME.Trim() == "")
                        {
                            AddRemarks(DeceleratorInFo.CODE + "由于名称为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                            returnValue = "0";
                        }
                        if (DeceleratorInFo.CODE.Trim() == "")
                        {
                            AddRemarks(DeceleratorInFo.CODE + "由于编码为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                            returnValue = "0";
                        }
                        if (dataRow["默认仓库"].ToString().Trim() == "")
                        {
                            AddRemarks(DeceleratorInFo.CODE + "由于仓库为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                            returnValue = "0";
                        }
                        if (dataRow["供应商"].ToString().Trim() == "")
                        {
                            AddRemarks(DeceleratorInFo.CODE + "由于供应商为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                            returnValue = "0";
                        }
                    }
                    else
                    {
                        // A code that already exists as a product rejects the row before any
                        // lookup entry, store or supplier is created for it.
                        if (BllProduct.ValidateProductCodeIsExit(DeceleratorInFo.CODE.Trim(), ""))
                        {
                            AddRemarks(DeceleratorInFo.CODE + "由于编码重复无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                            returnValue = "0";
                        }
                        else
                        {
                            // Optional text fields are copied only when their column exists.
                            // Barcode, remark, location and pack number keep any single quotes,
                            // while spec, feature code and drawing number have them removed.
                            if (DtExeclInFo.Columns.Contains("条形码"))
                            {
                                DeceleratorInFo.BARCODE = dataRow["条形码"].ToString().Trim();
                            }
                            if (DtExeclInFo.Columns.Contains("备注"))
                            {
                                DeceleratorInFo.REMARK = dataRow["备注"].ToString().Trim();
                            }
                            if (DtExeclInFo.Columns.Contains("规格"))
                            {
                                DeceleratorInFo.SPEC = dataRow["规格"].ToString().Trim().Replace("'", "");
                            }
                            if (DtExeclInFo.Columns.Contains("特征码"))
                            {
                                DeceleratorInFo.FEATURECODES = dataRow["特征码"].ToString().Trim().Replace("'", "");
                            }
                            if (DtExeclInFo.Columns.Contains("仓位"))
                            {
                                DeceleratorInFo.STKID = dataRow["仓位"].ToString().Trim();
                            }
                            if (DtExeclInFo.Columns.Contains("图号"))
                            {
                                DeceleratorInFo.DRAWINGNO = dataRow["图号"].ToString().Trim().Replace("'", "");
                            }
                            if (DtExeclInFo.Columns.Contains("包装数"))
                            {
                                DeceleratorInFo.PACKNUMBER = dataRow["包装数"].ToString().Trim();
                            }
                            if (DtExeclInFo.Columns.Contains("重量"))
                            {
                                // Numeric cells that are exactly empty are replaced with "0"
                                // before conversion; a cell holding only spaces is not trimmed and
                                // is passed on as it is.
                                DeceleratorInFo.WEIGHT = _c.ToDecimal(dataRow["重量"].ToString() == "" ? "0" : dataRow["重量"].ToString());
                            }
                            if (DtExeclInFo.Columns.Contains("淘汰"))
                            {
                                DeceleratorInFo.ISREADYSTOP = _c.ToDecimal(dataRow["淘汰"].ToString() == "" ? "0" : dataRow["淘汰"].ToString());
                            }
                            if (DtExeclInFo.Columns.Contains("批发价"))
                            {
                                DeceleratorInFo.WHOLESALEPRICE = _c.ToDecimal(dataRow["批发价"].ToString() == "" ? "0" : dataRow["批发价"].ToString());
                            }
                            if (DtExeclInFo.Columns.Contains("零售价"))
                            {
                                DeceleratorInFo.RETAILPRICE = _c.ToDecimal(dataRow["零售价"].ToString() == "" ? "0" : dataRow["零售价"].ToString());
                            }
                            if (DtExeclInFo.Columns.Contains("参考成本价"))
                            {
                                DeceleratorInFo.CONSULTPRICE = _c.ToDecimal(dataRow["参考成本价"].ToString() == "" ? "0" : dataRow["参考成本价"].ToString());
                            }

                            // Set to true only when an existing car model or dictionary entry
                            // matched; a newly inserted model leaves it false.
                            bool isFit = false;
                            // When the 适用车型 (applicable car model) column is present, a blank cell
                            // rejects the row and skips to the next one. A sheet without the
                            // column skips this step entirely.
                            if (DtExeclInFo.Columns.Contains("适用车型"))
                            {
                                if (dataRow["适用车型"].ToString().Trim() != "")
                                {
                                    // The user parameter SysFitCarContrl decides where car models
                                    // live: "1" uses the xt_carmodel table, and any other value
                                    // uses dictionary type "3".
                                    if (new BLLUserParameters().GetUserParamsById("SysFitCarContrl") == "1")
                                    {
                                        int PageCount = 0;
                                        string strT = "";
                                        // Same exact-text LIKE pattern as the name lookup, again
                                        // limited to rentid and chainid of -1.
                                        strT = strT + " and NAME like '" + dataRow["适用车型"].ToString().Trim().Replace("'", "") + "' and rentid=-1 and chainid=-1";
                                        DataTable dataTabletarT = iPageDataHandle.GetDataObject("xt_carmodel", ref PageCount, 1, strT, "", "", "", 10000);
                                        if (dataTabletarT.Rows.Count > 0)
                                        {
                                            DeceleratorInFo.FITCARNAME = dataRow["适用车型"].ToString().Trim().Replace("'", "");
                                            // The id of the first matching car model is stored
                                            // alongside its name.
                                            DeceleratorInFo.FITCARID_ = _c.ToDecimal(dataTabletarT.Rows[0]["id"].ToString());
                                            isFit = true;
                                        }
                                        else
                                        {
                                            //不存在，插入Name数据
                                            string TYID = InsertCarID(dataRow["适用车型"].ToString().Trim());
                                            // The insert result is split on ':' and the second
                                            // part is taken as the new id, so "1:57" gives 57. A
                                            // result without a colon throws on the index, and the
                                            // row is logged as failed by the catch.
                                            string[] str_TYID = TYID.Split(':');
                                            DeceleratorInFo.FITCARID_ = _c.ToDecimal(str_TYID[1].Trim());
                                            DeceleratorInFo.FITCARNAME = dataRow["适用车型"].ToString().Trim().Replace("'", "");
                                        }
                                    }
                                    else
                                    {
                                        // Dictionary lookups in this method pass 6 and "0" around
                                        // the name, with the second argument choosing the kind of
                                        // entry: "3" car model, "2" brand, "4" origin, "7" 所属经营,
                                        // "8" unit, "6" engine.
                                        DataTable DicInFo = new BLLDictionary().GetDictionaryInFo(6, "3", "0", dataRow["适用车型"].ToString().Trim().Replace("'", ""), 0);
                                        if (DicInFo.Rows.Count > 0)
                                        {
                                            DeceleratorInFo.FITCARNAME = dataRow["适用车型"].ToString().Trim().Replace("'", "");
                                            DeceleratorInFo.FITCARID_ = _c.ToDecimal(DicInFo.Rows[0]["id"].ToString());
                                            isFit = true;
                                        }
                                        else
                                        {
                                            //不存在，插入Name数据

                                            string TYID = InsertTypeID(dataRow["适用车型"].ToString().Trim(), "3");
                                            string[] str_TYID = TYID.Split(':');
                                            DeceleratorInFo.FITCARID_ = _c.ToDecimal(str_TYID[1].Trim());
                                            DeceleratorInFo.FITCARNAME = dataRow["适用车型"].ToString().Trim().Replace(",", "");
                                        }
                                    }
                                }
                                else
                                {
                                    AddRemarks(DeceleratorInFo.CODE + "由于适用车型为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                                    returnValue = "0";
                                    continue;
                                }
                            }

                            // Brand (厂牌) is optional: a blank cell leaves the brand fields unset
                            // and the row continues.
                            if (DtExeclInFo.Columns.Contains("厂牌"))
                            {
                                if (dataRow["厂牌"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BLLDictionary().GetDictionaryInFo(6, "2", "0", dataRow["厂牌"].ToString().Trim().Replace("'", ""), 0);
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.BRANDNAME = dataRow["厂牌"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.BRANDID_ = _c.ToDecimal(DicInFo.Rows[0]["id"].ToString());
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertTypeID(dataRow["厂牌"].ToString().Trim(), "2");
                                        string[] str_TYID = TYID.Split(':');
                                        DeceleratorInFo.BRANDNAME = dataRow["厂牌"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.BRANDID_ = _c.ToDecimal(str_TYID[1].Trim());
                                    }
                                }
                            }

                            // Origin (产地) is required whenever its column is present: a blank cell
                            // rejects the row. The lookup passes the trimmed name without removing
                            // quotes, while the insert below removes them. ADDRESS_ keeps the id
                            // as a string.
                            if (DtExeclInFo.Columns.Contains("产地"))
                            {
                                if (dataRow["产地"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BLLDictionary().GetDictionaryInFo(6, "4", "0", dataRow["产地"].ToString().Trim(), 0);
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.ADDRESSNAME = dataRow["产地"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.ADDRESS_ = DicInFo.Rows[0]["id"].ToString();
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertTypeID(dataRow["产地"].ToString().Trim().Replace("'", ""), "4");
                                        string[] str_TYID = TYID.Split(':');
                                        DeceleratorInFo.ADDRESSNAME = dataRow["产地"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.ADDRESS_ = str_TYID[1].Trim();
                                    }
                                }
                                else
                                {
                                    AddRemarks(DeceleratorInFo.CODE + "由于产地为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                                    returnValue = "0";
                                    continue;
                                }
                            }

                            // For 所属经营 only COLORNAME is set; the dictionary id, whether found or
                            // newly inserted, is not stored on the entity.
                            if (DtExeclInFo.Columns.Contains("所属经营"))
                            {
                                if (dataRow["所属经营"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BLLDictionary().GetDictionaryInFo(6, "7", "0", dataRow["所属经营"].ToString().Trim(), 0);
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.COLORNAME = dataRow["所属经营"].ToString().Trim();
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertTypeID(dataRow["所属经营"].ToString().Trim(), "7");
                                        string[] str_TYID = TYID.Split(':');
                                        DeceleratorInFo.COLORNAME = dataRow["所属经营"].ToString().Trim();
                                    }
                                }
                            }

                            // Unit (单位) is required whenever its column is present, just like
                            // origin, and a blank cell rejects the row.
                            if (DtExeclInFo.Columns.Contains("单位"))
                            {
                                if (dataRow["单位"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BLLDictionary().GetDictionaryInFo(6, "8", "0", dataRow["单位"].ToString().Trim().Replace("'", ""), 0);
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.UNITNAME = dataRow["单位"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.UNITID_ = _c.ToDecimal(DicInFo.Rows[0]["id"].ToString());
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertTypeID(dataRow["单位"].ToString().Trim().Replace("'", ""), "8");
                                        string[] str_TYID = TYID.Split(':');
                                        DeceleratorInFo.UNITNAME = dataRow["单位"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.UNITID_ = _c.ToDecimal(str_TYID[1].Trim());
                                    }
                                }
                                else
                                {
                                    AddRemarks(DeceleratorInFo.CODE + "由于单位为空无法导入。", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                                    returnValue = "0";
                                    continue;
                                }
                            }

                            // Engine (发动机) is optional, like brand, and a blank cell leaves the
                            // engine fields unset.
                            if (DtExeclInFo.Columns.Contains("发动机"))
                            {
                                if (dataRow["发动机"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BLLDictionary().GetDictionaryInFo(6, "6", "0", dataRow["发动机"].ToString().Trim().Replace("'", ""), 0);
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.ENGINENAME = dataRow["发动机"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.ENGINEID_ = _c.ToDecimal(DicInFo.Rows[0]["id"].ToString());
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertTypeID(dataRow["发动机"].ToString().Trim().Replace("'", ""), "6");
                                        string[] str_TYID = TYID.Split(':');
                                        DeceleratorInFo.ENGINENAME = dataRow["发动机"].ToString().Trim().Replace("'", "");
                                        DeceleratorInFo.ENGINEID_ = _c.ToDecimal(str_TYID[1].Trim());
                                    }
                                }
                            }

                            // Categories come from the multiple-menu dictionary, not
                            // BLLDictionary. A new category's insert result is converted directly
                            // as the id, with no colon splitting.
                            if (DtExeclInFo.Columns.Contains("类别"))
                            {
                                if (dataRow["类别"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BLLMultipleDictionary().GetMenuInfo("", 5, "", "0", dataRow["类别"].ToString().Trim(), "1");
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.TYPENAME = dataRow["类别"].ToString().Trim();
                                        DeceleratorInFo.TYPEID_ = _c.ToDecimal(DicInFo.Rows[0]["id"].ToString());
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertTypeName(dataRow["类别"].ToString().Trim());
                                        DeceleratorInFo.TYPENAME = dataRow["类别"].ToString().Trim();
                                        DeceleratorInFo.TYPEID_ = _c.ToDecimal(TYID.Trim());
                                    }

                                }
                            }
                            // The default warehouse is matched by name through GetAllStore with
                            // "2". If there is no match, a store is created and the id after the
                            // colon becomes WHID.
                            if (DtExeclInFo.Columns.Contains("默认仓库"))
                            {
                                if (dataRow["默认仓库"].ToString().Trim() != "")
                                {
                                    DataTable DicInFo = new BBLStore().GetAllStore("", "2", dataRow["默认仓库"].ToString().Trim());
                                    if (DicInFo.Rows.Count > 0)
                                    {
                                        DeceleratorInFo.WHID = DicInFo.Rows[0]["id"].ToString();
                                    }
                                    else
                                    {
                                        //不存在，插入Name数据
                                        string TYID = InsertStore(dataRow["默认仓库"].ToString().Trim());
                                        string[] str_TYID = TYID.Split(':');
                                        DeceleratorInFo.WHID = str_TYID[1].Trim();
                                    }
                                }
                            }
                            // The creator is the logged-in user.
                            DeceleratorInFo.CREATOR = _c.ToInt(LoginHelper.UserId);

                            if (DtExeclInFo.Columns.Contains("供应商"))
                            {
                                int pc = 0;
                                // Suppliers are matched by exact myname within the current
                                // tenant's rentid and ChainID in the V_GETSUPPLYINFO view; quotes
                                // are removed from the name first.
                                string strWho = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId + " and myname='" + dataRow["供应商"].ToString().Trim().Replace("'", "") + "'";
                                DataTable DirCompanyInfo = new BLLCustomer().GetSupplyCompanyInFo(ref pc, 1, strWho, "V_GETSUPPLYINFO");
                                if (DirCompanyInfo.Rows.Count > 0)
                                {
                                    DeceleratorInFo.SUPPLYID = DirCompanyInfo.Rows[0]["id"].ToString();
                                    DeceleratorInFo.SUPPLYNAME = dataRow["供应商"].ToString().Trim().Replace("'", "");
                                }
                                else
                                {
                                    // An unknown supplier is created with the generated code. A
                                    // result whose first part is "0" is treated as failure, its
                                    // second part goes into the log message, and the row is
                                    // skipped before the product is added.
                                    string CustomerReturn = InsertCustomerID(str_Name + zenberexCode, dataRow["供应商"].ToString().Trim());
                                    string[] customreCode = CustomerReturn.Split(':');
                                    if (customreCode[0].Trim() == "0")
                                    {
                                        AddRemarks(DeceleratorInFo.CODE + "由于：插入供应商时产生错误" + customreCode[1].Trim() + "导入不成功！", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                                        returnValue = "0";
                                        continue;
                                    }
                                    DeceleratorInFo.SUPPLYID = customreCode[1].Trim();
                                    DeceleratorInFo.SUPPLYNAME = dataRow["供应商"].ToString().Trim().Replace("'", "");
                                   
                                }
                            }
                            if (DtExeclInFo.Columns.Contains("旧编码"))
                            {
                                DeceleratorInFo.oldcode = dataRow["旧编码"].ToString().Trim().Replace("'", "");
                            }
                            // Falls back to the text "系统Excel导入" (system Excel import) when no
                            // origin id was set, mostly when the sheet has no 产地 column.
                            if (string.IsNullOrEmpty(DeceleratorInFo.ADDRESS_))
                            {
                                DeceleratorInFo.ADDRESS_ = "系统Excel导入";
                            }
                            // AddProduct's return value is the new product id, converted to an int
                            // for the opening-balance call on the next lines.
                            string ID = BllProduct.AddProduct(DeceleratorInFo, DeceleratorInFo.SUPPLYID, DeceleratorInFo.SUPPLYNAME);
                            string newStr = "";
                            //添加期初记录
                            BllProduct.AddStkBalance(_c.ToInt(ID), DeceleratorInFo.WHID, DeceleratorInFo.SUPPLYID, DeceleratorInFo.STKID, DeceleratorInFo.CODE);
                            // When a barcode is present, the barcode text is looked up as a store
                            // name, a store is created if none matches, and a second stock balance
                            // is added for that store with the 包装数 cell as the location argument.
                            // The product and its first balance are already written at this point,
                            // so an exception here logs the row as failed without undoing them.
                            if (DtExeclInFo.Columns.Contains("条形码"))
                            {
                                if (dataRow["条形码"].ToString().Trim() != "")
                                {
                                    if (DtExeclInFo.Columns.Contains("条形码"))
                                    {
                                        if (dataRow["条形码"].ToString().Trim() != "")
                                        {
                                            DataTable DicInFo = new BBLStore().GetAllStore("", "2", dataRow["条形码"].ToString().Trim());
                                            if (DicInFo.Rows.Count > 0)
                                            {
                                                newStr = DicInFo.Rows[0]["id"].ToString();
                                            }
                                            else
                                            {
                                                //不存在，插入Name数据
                                                string TYID = InsertStore(dataRow["条形码"].ToString().Trim());
                                                string[] str_TYID = TYID.Split(':');
                                                newStr = str_TYID[1].Trim();
                                            }
                                        }
                                        // 包装数 is read here without a column check, so a sheet that
                                        // has barcodes but no 包装数 column throws at this step.
                                        BllProduct.AddStkBalance(_c.ToInt(ID), newStr, DeceleratorInFo.SUPPLYID, dataRow["包装数"].ToString().Trim(), DeceleratorInFo.CODE);
                                    }
                                }
                            }
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    // Concatenating the exception writes its full text, including the stack trace,
                    // into the log message.
                    AddRemarks(DeceleratorInFo.CODE + "由于：" + ex + "导入不成功！", DeceleratorInFo.CODE, DeceleratorInFo.NAME, "1");
                    returnValue = "0";
                }
            }
            // Mode "2" with "0" and "0" reports that the import has finished.
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmProduct_AllRowNowNum", "0", "0");
            return returnValue;
        }
        /// <summary>
        /// 导入配件资料
        /// </summary>
        /// <param name="DtExeclInFo">要导入的表名称</param>
        /// <param name="dtErrorsCustomerInFo">导入不成功错误资料</param>
        public string ImportExcelToTempProd(DataTable DtExeclInFo, ref DataTable dtErrorsCustomerInFo, int FLAG)
        {
            DataError.Columns.Add("Remarks");
            foreach (DataRow mydr in DtExeclInFo.Rows)
            {
                XT_TEMPPRODUCTEntity _xtempprorctinfo = new XT_TEMPPRODUCTEntity();
                try
                {
                    // The warehouse (仓库) is resolved through ValidateNameDistrict, and the first
                    // column of the first row is taken as its id. An unknown name creates a store
                    // with kind, flag and purchase, sell and stock permissions set to 1.
                    if (DtExeclInFo.Columns.Contains("仓库"))
                    {
                        if (mydr["仓库"].ToString().Trim() != "")
                        {
                            DataTable DicInFo1 = BllStore.ValidateNameDistrict(mydr["仓库"].ToString().Trim());

                            if (DicInFo1.Rows.Count > 0)
                            {
                                _xtempprorctinfo.WHID = DicInFo1.Rows[0][0].ToString();//存在，写入ID
                            }
                            else
                            {
                                BAS_STOREEntity intempmodel = new BAS_STOREEntity();
                                intempmodel.NAME = mydr["仓库"].ToString().Trim();
                                intempmodel.KIND = 1;
                                intempmodel.FLAG = 1;
                                intempmodel.CANPUR = 1;
                                intempmodel.CANSELL = 1;
                                intempmodel.CANSTK = 1;
                                string TYID = BllStore.AddStore(intempmodel, "导入库存信息", 0, "");
                                // AddStore returns a colon-separated result, and the part after
                                // the first colon becomes WHID.
                                _xtempprorctinfo.WHID = TYID.Split(':')[1];
                            }
                        }
                    }


                    if (DtExeclInFo.Columns.Contains("零件编码"))
                    {
                        _xtempprorctinfo.PRODCODE = mydr["零件编码"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("零件名称"))
                    {
                        _xtempprorctinfo.PRODNAME = mydr["零件名称"].ToString().Trim();
                    }
                    // Duplicates are judged by part code together with warehouse, so the same code
                    // may appear once per warehouse. A duplicate is logged and added to DataError,
                    // then skipped.
                    if (BllProduct.GetTempProduct(_xtempprorctinfo.PRODCODE.Trim(), _xtempprorctinfo.WHID))
                    {
                        AddRemarks(_xtempprorctinfo.PRODCODE + "," + mydr["仓库"].ToString().Trim() + "由于同个仓库零件编码重复无法导入。", _xtempprorctinfo.PRODCODE, _xtempprorctinfo.PRODNAME, "7");
                        DataError.Rows.Add(_xtempprorctinfo.PRODCODE + "," + mydr["仓库"].ToString().Trim() + "由于同个仓库零件编码重复无法导入。");
                        continue;
                    }
                    if (DtExeclInFo.Columns.Contains("旧编码"))
                    {
                        _xtempprorctinfo.OLDCODE = mydr["旧编码"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("成本单价"))
                    {
                        // Unlike the product import, empty numeric cells are not defaulted here:
                        // Convert.ToDecimal on an empty string throws, and the row ends up in the
                        // catch.
                        _xtempprorctinfo.PRICE = Convert.ToDecimal(mydr["成本单价"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("库存数"))
                    {
                        _xtempprorctinfo.QTY = Convert.ToDecimal(mydr["库存数"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("成本金额"))
                    {
                        _xtempprorctinfo.AMT = Convert.ToDecimal(mydr["成本金额"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("货架位"))
                    {
                        _xtempprorctinfo.STKID = mydr["货架位"].ToString().Trim();
                    }
                    if (DtExeclInFo.Columns.Contains("备注"))
                    {
                        _xtempprorctinfo.REMARKS = mydr["备注"].ToString();
                    }
                    // Tenant and chain ids come from the logged-in session and must convert to
                    // integers, or the row fails.
                    _xtempprorctinfo.RENTID = Convert.ToInt32(LoginHelper.RentID);
                    _xtempprorctinfo.CHAINID = Convert.ToInt32(LoginHelper.ChainId);
                    string mytempid = BllProduct.AddTempProduct(_xtempprorctinfo);
                }
                catch (Exception ex)
                {
                    AddRemarks(_xtempprorctinfo.PRODCODE + "由于：" + ex + "导入不成功！", _xtempprorctinfo.PRODCODE, _xtempprorctinfo.PRODNAME, "7");
                    DataError.Rows.Add(_xtempprorctinfo.PRODCODE + "由于：" + ex + "导入不成功！");
                }
            }
            // Rows carried over in DataError from an earlier call on the same instance also count
            // here.
            if (DataError.Rows.Count > 0)
            {
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportProductInfo", DataError);
                return "0";
            }
            else
            {
                return "1";
            }
        }

        #region 自动插入类型ID
        /// <summary>
        /// 自动插入客户类型
        /// </summary>
        public string InsertTypeID(string CustomerTypeName, string TypeID)
        {
            BAS_DICTIONARYEntity intypeinfo = new BAS_DICTIONARYEntity();
            intypeinfo.NAME = CustomerTypeName.Trim();
            intypeinfo.TYPEID = _c.ToDecimal(TypeID);
            intypeinfo.FLAGID = 0;
            intypeinfo.ISSYSTEM = 0;
            intypeinfo.ISDELETE = 0;
            intypeinfo.PARENTID = _c.ToDecimal(TypeID);
            intypeinfo.iSaleReturn = 0;
            return new BLLDictionary().AddDictionaryInFo(intypeinfo);
        }
        #endregion
        #region 插入车型编码
        /// <summary>
        /// Returns AddCarmodelCode's result unchanged, which the caller splits on ':' to get the
        /// id.
        /// </summary>
        public string InsertCarID(string CarName)
        {
            return new BLLDictionary().AddCarmodelCode(CarName);
        }
        #endregion
        #region 插入配件名称
        /// <summary>
        /// Returns AddNameTree's result; the product import uses this only for its side effect of
        /// adding the name.
        /// </summary>
        public string InsertTreeName(string ProdName)
        {
            return new BLLDictionary().AddNameTree(ProdName);
        }
        #region 插入配件类别Excle导入配件资料中自动插入老类别
        /// <summary>
        /// 插入配件类别Excle导入配件资料中自动插入老类别
        /// </summary>
        /// <param name="ProductTypeName">老类别名称</param>
        public string InsertTypeName(string ProductTypeName)
        {
            BAS_MULTIPLEMENUEntity inData = new BAS_MULTIPLEMENUEntity();
            inData.MENUNAME = ProductTypeName;
            inData.REMARK = "";

            return new BLLMultipleDictionary().AddMenu(inData, "1", "0");
        }
        #endregion
        #endregion
        #region 自动插入仓库
        /// <summary>
        /// Creates a store with kind, flag, sell, purchase, barcode, stock and share all set to 1,
        /// passing the store name again as AddStore's second argument. Callers split the result on
        /// ':' and take the second part as the id.
        /// </summary>
        public string InsertStore(string StoreName)
        {
            BAS_STOREEntity instoreinfo = new BAS_STOREEntity();
            instoreinfo.NAME = StoreName;
            instoreinfo.KIND = 1;
            instoreinfo.FLAG = 1;
            instoreinfo.CANSELL = 1;
            instoreinfo.CANPUR = 1;
            instoreinfo.USEBAR = 1;
            instoreinfo.CANSTK = 1;
            instoreinfo.ISSHARE = 1;
            return new BBLStore().AddStore(instoreinfo, StoreName, 0, "");
        }
        #endregion

        #region 自动插入客户
        /// <summary>
        /// 自动插入客户
        /// </summary>
        public string InsertCustomerID(string CustomerCode, string CustomerName)
        {
            BAS_CUSTOMEREntity incmpinfo = new BAS_CUSTOMEREntity();
            incmpinfo.CODE = CustomerCode;
            incmpinfo.NAME = CustomerName;
            incmpinfo.SHORTNAME = "";
            incmpinfo.TRANSMODEID = 0;
            incmpinfo.PRICELEVELID = 0;
            incmpinfo.CUSTOMERTYPEID = 0;
            incmpinfo.AREAID = 0;
            incmpinfo.TEL = "";
            incmpinfo.MOBIE = "";
            incmpinfo.FLAG = 2;
            incmpinfo.FAX = "";
            incmpinfo.ADDRESS = "";
            incmpinfo.CREDITLINE = 0;
            incmpinfo.ADVANCESMONEY = 0;
            incmpinfo.ACCOUNTBANK = "";
            incmpinfo.ACCOUNT = "";
            incmpinfo.REVENUENUM = "";
            incmpinfo.ACCOUNTBANK2 = "";
            incmpinfo.ACCOUNT2 = "";
            incmpinfo.SALESMAN = 0;
            incmpinfo.XPARTSID = 0;
            incmpinfo.RENTID = _c.ToInt(LoginHelper.RentID);
            incmpinfo.CHAINID = _c.ToInt(LoginHelper.ChainId);

            string strCustomerCompany = new BLLCustomer().AddCustomerInFo(incmpinfo, "0", "0", "0", "", "");
            return strCustomerCompany;
        }
        #endregion
        #region 添加客户导入错误资料到临时表中
        /// <summary>
        /// Writes one import-log row through up_importlogs_Insert. Positions 1 to 6 of the
        /// parameter array hold rent id, chain id, code, name, message and type, and position 0 is
        /// left unset. The two import methods ignore the returned value.
        /// </summary>
        public string AddRemarks(string StrMessage, string code, string name, string typeid)
        {
            object[] strParams = new object[7];
            strParams[1] = LoginHelper.RentID;
            strParams[2] = LoginHelper.ChainId;
            strParams[3] = code;
            strParams[4] = name;
            strParams[5] = StrMessage;
            strParams[6] = typeid;

            string returnValue = oracleDataAccess.ExecuteNonQuery("up_importlogs_Insert", "", strParams).ToString();

            return returnValue;
        }
        #endregion

        #region 导入客户资料写入备注表
        /// <summary>
        /// 导入客户资料写入备注表
        /// </summary>
        /// <param name="strRemarks"></param>
        /// <returns>导入日志成功编号</returns>
        public string InsertImportRemark(string strRemarks)
        {
            // Same layout as AddRemarks: position 0 unset, then rent id, chain id and the remark
            // text for UP_IMPORTREMARK_Insert.
            object[] InQueryStringParams = new object[4];
            InQueryStringParams[1] = LoginHelper.RentID;
            InQueryStringParams[2] = LoginHelper.ChainId;
            InQueryStringParams[3] = strRemarks;

            string strCustomer = oracleDataAccess.ExecuteNonQuery("UP_IMPORTREMARK_Insert", "", InQueryStringParams).ToString();

            return strCustomer;
        }
        #endregion
        #region 删除客户导入备注表中没用的数据
        /// <summary>
        /// Runs UP_IMPORTREMARK_DELETE with only the current rent id and chain id in positions 1
        /// and 2.
        /// </summary>
        public string DeleteImportRemark()
        {
            object[] InQueryStringParams = new object[3];
            InQueryStringParams[1] = LoginHelper.RentID;
            InQueryStringParams[2] = LoginHelper.ChainId;

            string strCustomer = oracleDataAccess.ExecuteNonQuery("UP_IMPORTREMARK_DELETE", "", InQueryStringParams).ToString();

            return strCustomer;
        }
        #endregion

        #region 查询客户导入失败的问题
        /// <summary>
        /// Paged query over bas_IMPORTREMARK with a caller-chosen page size; the page count comes
        /// back through the ref string.
        /// </summary>
        public DataTable GetLinkmanInFo(ref String PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int iPageCount = 0;
            //查询数据

            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable LinkmanInFo = new DataTable();

            LinkmanInFo = pageDataHandle.GetDataObject("bas_IMPORTREMARK", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询报错信息", pageSize);

            PageCount = iPageCount.ToString();

            return LinkmanInFo;
        }
        #endregion
        #region 查询客户导入失败的问题
        /// <summary>
        /// Same query on bas_IMPORTREMARK as GetLinkmanInFo, but without a page-size argument, so
        /// the data handle's own default applies.
        /// </summary>
        public DataTable GetIMPORTREMARKInFo(ref String PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int iPageCount = 0;
            //查询数据

            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable LinkmanInFo = new DataTable();

            LinkmanInFo = pageDataHandle.GetDataObject("bas_IMPORTREMARK", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览报错信息");

            PageCount = iPageCount.ToString();

            return LinkmanInFo;
        }
        #endregion
        #region 查询客户导入失败的问题
        /// <summary>
        /// Paged query over whichever table or view the caller names; the page count comes back as
        /// a string.
        /// </summary>
        public DataTable GetProductImportLogInFo(ref String RowCount, int pageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTable)
        {
            int iPageCount = 0;
            //查询数据

            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable LinkmanInFo = new DataTable();

            LinkmanInFo = pageDataHandle.GetDataObject(strTable, ref iPageCount, pageIndex, strWhereCondition, SortField, SortDirectory, "查询用户信息");

            RowCount = iPageCount.ToString();

            return LinkmanInFo;
        }
        #endregion



        #region 查询导入失败的问题
        /// <summary>
        /// Fetches up to 1000000 rows from the named view as one page and returns only the first
        /// table of the resulting DataSet, with the row count passed back through the ref
        /// parameter.
        /// </summary>
        public DataTable GetProductImportLogInFo(ref int row, int pageIndex, string strWhereCondition, string Strview)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet LinkmanInFo = new DataSet();
            LinkmanInFo = pageDataHandle.GetDataObject(ref row, Strview, pageIndex, 1000000, strWhereCondition, "", "", "", "");
            return LinkmanInFo.Tables[0];
        }
        #endregion
    }
}
