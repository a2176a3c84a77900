/*
 * Imports the rows of an Excel sheet, already loaded into a DataTable, as customer or vendor
 * records, building one BAS_CUSTOMEREntity per row. ImportExcelToDataBase picks one of three
 * importers by tenant and FLAG. Each importer reads the columns it knows by their Chinese headers
 * and turns named values (dictionary items, users, payment accounts, sales organizations) into
 * ids, creating missing dictionary items and organizations along the way. It saves each record
 * through BLLCustomer.AddCustomerInFo and adds a contact person when the save succeeds. Row
 * problems are recorded as text in the DataError table through AddRemarks; after the loop each
 * importer closes its progress entry, caches DataError under a chain-scoped key and returns "0" if
 * any message was recorded, otherwise "1".
 */
using Zenberex.VCS_SAAS.Common;
using System;
using Zenberex.VCS_SAAS.BLL;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Account;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Holds the collaborators and the error table for an import run. Because DataError is an
    /// instance field, every importer called on the same instance writes into the same table, and
    /// that table's row count decides the "0"/"1" result of each call.
    /// </summary>
    public class BLLCustomerImport
    {
         /// <summary>
         /// Used by all three importers for the per-row code and name checks and for the final
         /// save, so every row goes through this one instance.
         /// </summary>
         BLLCustomer _bllCustomer = new BLLCustomer();
         /// <summary>
         /// Used only by ImportErpCustomer and ImportErpVendor to turn a payment-method name into
         /// an account id.
         /// </summary>
         Zenberex.VCS_SAAS.BLL.Account.BLLAccBalance _bllAccBalance = new Zenberex.VCS_SAAS.BLL.Account.BLLAccBalance();
        /// <summary>
        /// Collects one text row per rejected or failed sheet row. AddRemarks writes into column
        /// index 0, so the "Remarks" column added at the start of each importer must exist before
        /// the first message is written.
        /// </summary>
        public DataTable DataError = new DataTable();
        /// <summary>
        /// Receives the return value of each ExcelImportMessageEdit progress call; the importers
        /// overwrite it on every row and again at the end.
        /// </summary>
        string ImpRowNummsg = "";
      
        //将EXCEL中数据导入数据库中
        public string ImportExcelToDataBase(DataTable dtExeclInFo, ref DataTable dtErrorsCustomerInFo, int FLAG)
        {
            // Routes the sheet to one importer and returns that importer's "1"/"0" result
            // unchanged. The error messages themselves stay in DataError and the cache, not in the
            // returned string.
            BLLRent _bllRent = new BLLRent();
            string strPrs = "";
            // A tenant that IsSystem reports as system always gets the CRM import, whatever FLAG
            // holds; FLAG is still passed on and stored on every saved record.
            if (_bllRent.IsSystem(_c.ToInt(LoginHelper.RentID)))
            {
                strPrs = ImportCrmCustomer(dtExeclInFo, FLAG);
            }
            else
            {
                // For other tenants, FLAG 1 or 3 means customers (3 also sets ISFREIGHT later).
                // Any other value, for example 2, goes to the vendor import.
                if (FLAG == 1 || FLAG == 3)
                {
                    strPrs = ImportErpCustomer(dtExeclInFo, FLAG);
                }
                else
                {
                    strPrs = ImportErpVendor(dtExeclInFo, FLAG);
                }

            }
            return strPrs;
        }

        //将EXCEL中Crm客户导入数据库中
        public string ImportCrmCustomer(DataTable dtExeclInFo, int FLAG)
        {
            // impRowNum counts every sheet row, including rows skipped later, so the progress
            // figure reaches the row total even when rows are rejected. For example, a 10-row
            // sheet posts 1/10 through 10/10.
            int impRowNum = 0;
            // Filled by ValidateCustomerName through ref. It is declared once outside the loop, so
            // its value carries from one row to the next.
            int DubuleFlag = 0;
            // Adds the single column that AddRemarks fills by index 0.
            DataError.Columns.Add("Remarks");
            foreach (DataRow dr in dtExeclInFo.Rows)
            {
                // A fresh entity per row, so values read from one row never carry into the next.
                BAS_CUSTOMEREntity CR = new BAS_CUSTOMEREntity();

                impRowNum++;

                int _page = dtExeclInFo.Rows.Count;
              
                // Posts progress as mode "1" with the total and current row number, under a key
                // built from the chain id. The finishing call after the loop uses mode "2" with
                // zeros under the same key. Both ERP importers post under this same key name too.
                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", _page.ToString(), impRowNum.ToString());
                try
                {
                    // Each column is read only when its header exists, so a sheet may leave
                    // columns out; cell values are trimmed before use.
                    if (dtExeclInFo.Columns.Contains("编码"))
                    {
                        CR.CODE = dr["编码"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("名称"))
                    {
                        CR.NAME = dr["名称"].ToString().Trim();
                    }

                    // In the CRM import, a row with an empty code or name is skipped without a
                    // message, so such rows do not change the "0"/"1" result.
                    if (CR.CODE.Trim() == "")
                    {
                        continue;
                    }

                    if (CR.NAME.Trim() == "")
                    {

                        continue;
                    }

                    // Checks the code with type 1. A row whose code already exists is rejected
                    // with a message, and nothing is saved for it.
                    if (this._bllCustomer.VaildateCustomerIsExit("", CR.CODE, 1))
                    {
                        this.AddRemarks(CR.CODE + "由于编码重复无法导入。");
                        continue;
                    }
                    // Any false result of the name check rejects the row here. The ERP customer
                    // import additionally compares DubuleFlag with FLAG before rejecting.
                    if ((!this._bllCustomer.ValidateCustomerName("", CR.NAME, ref DubuleFlag)))
                    {

                        this.AddRemarks(CR.NAME + "由于名称重复无法导入。");
                        continue;
                    }
                    // The CRM sheet has no columns for short name, transport mode or price level,
                    // so these get fixed values: an empty short name, transport 0 and price level
                    // 1.
                    CR.SHORTNAME = "";

                    CR.TRANSMODEID = 0;

                    CR.PRICELEVELID = 1;

                    bool blFlag = false;
                    // Customer type is looked up in dictionary type "11". An empty cell gives -1.
                    // A name with a match takes the id of the first returned row. A name without a
                    // match is created as a new type-11 item, and its new id is used. Without the
                    // column, CUSTOMERTYPEID is not set by this code.
                    if (dtExeclInFo.Columns.Contains("客户类型"))
                    {
                        // The lookup runs before the empty test, so an empty cell still costs one
                        // query whose result is then ignored.
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "11", "0", dr["客户类型"].ToString().Trim(), 0);

                        if (dr["客户类型"].ToString().Trim() == "")
                        {
                            CR.CUSTOMERTYPEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CR.CUSTOMERTYPEID = _c.ToDecimal(dt.Rows[0]["id"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                //新增
                                string strResult = InsertCUSTOMERTYPEID(dr["客户类型"].ToString().Trim(), 11);

                                // The insert result is split on ':' and the second part is taken
                                // as the id; for a result such as "1:57" the id is 57. A result
                                // without a colon makes strInfo[1] throw, and the catch below
                                // turns that into a row message.
                                string[] strInfo = strResult.Split(':');

                                CR.CUSTOMERTYPEID = _c.ToDecimal(strInfo[1]);
                            }
                        }
                    }

                    // Area, phone, bank and account fields have no CRM columns and start from
                    // fixed empty or zero values; TEL may still be filled from the contact phone
                    // below.
                    CR.AREAID = 0;

                    CR.TEL = "";

                    if (dtExeclInFo.Columns.Contains("手机号码"))
                    {
                        CR.MOBIE = dr["手机号码"].ToString().Trim();
                    }

                    // FLAG is stored unchanged on the record, so the caller's value ends up in the
                    // database as is.
                    CR.FLAG = FLAG;

                    if (dtExeclInFo.Columns.Contains("传真"))
                    {
                        CR.FAX = dr["传真"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("税号"))
                    {
                        CR.REVENUENUM = dr["税号"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("客户地址"))
                    {
                        CR.ADDRESS = dr["客户地址"].ToString().Trim();
                    }

                    CR.CREDITLINE = 0;

                    CR.ADVANCESMONEY = 0;

                    CR.ACCOUNTBANK = "";

                    CR.ACCOUNT = "";

                    CR.ACCOUNTBANK2 = "";

                    CR.ACCOUNT2 = "";

                    CR.SALESMAN = 0;

                    CR.XPARTSID = 0;

                    // Tenant and chain ids come from LoginHelper's current RentID and ChainId, not
                    // from the sheet.
                    CR.RENTID = _c.ToInt(LoginHelper.RentID);

                    CR.CHAINID = _c.ToInt(LoginHelper.ChainId);

                    // The contact phone goes to the customer's own TEL only when there is no
                    // contact column or the contact cell is empty. Otherwise it is saved with the
                    // contact person after the customer is added, so the number lands in one
                    // place, not both.
                    if (dtExeclInFo.Columns.Contains("联系人电话") && (!dtExeclInFo.Columns.Contains("联系人") || dr["联系人"].ToString().Trim() == ""))
                    {
                        CR.TEL = dr["联系人电话"].ToString().Trim();
                    }

                    CR.EMPCOUNTS = 0;

                    CR.TURNOVER = 0;

                    CR.DELIVERCYCLE = 0;

                    CR.TYPEID = 0;

                    // Payment days and credit limit are passed to AddCustomerInFo as the trimmed
                    // cell text, empty when the column is missing; any parsing happens inside that
                    // call.
                    string strPamentDays = "";
                    if (dtExeclInFo.Columns.Contains("账期"))
                    {
                        strPamentDays = dr["账期"].ToString().Trim();
                    }

                    string strLimitMoney = "";
                    if (dtExeclInFo.Columns.Contains("额度"))
                    {
                        strLimitMoney = dr["额度"].ToString().Trim();
                    }
                    // The save returns a colon-separated string. A first part of "1" marks
                    // success, and the second part is used as the new record's id when a contact
                    // person follows.
                    string Pcode = _bllCustomer.AddCustomerInFo(CR, "0", "0", "0", strPamentDays, strLimitMoney);

                    string[] strInfoTel = Pcode.Split(':');

                    // In the CRM import, a result other than "1" adds no message, unlike
                    // ImportErpCustomer. A contact is added only after a successful save and only
                    // when the contact cell is not empty.
                    if (strInfoTel[0] == "1")
                    {
                        if (dtExeclInFo.Columns.Contains("联系人"))
                        {
                            if (dr["联系人"].ToString().Trim() != "")
                            {
                                string strTel = "";

                                if (dtExeclInFo.Columns.Contains("联系人电话"))
                                {
                                    strTel = dr["联系人电话"].ToString().Trim();
                                }
                                InsertLinkMan(strInfoTel[1], dr["联系人"].ToString().Trim(), strTel);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the row, including ones from the lookups and inserts above,
                    // becomes a message holding the code and the full exception text
                    // (ex.ToString(), with stack trace), and the loop moves on to the next row.
                    this.AddRemarks(CR.CODE + "由于：" + ex + "导入不成功！");
                }
            }


            // Closes the progress entry with mode "2" and zero counts once every row has been
            // handled.
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", "0", "0");

            // Any recorded message makes the result "0" and stores the whole DataError table in
            // the cache under the chain id plus "_ImportCrmCustomer"; otherwise the result is "1".
            if (this.DataError.Rows.Count > 0)
            {
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportCrmCustomer", this.DataError);
                return "0";
            }
            else
            {
                return "1";
            }

        }
        //将EXCEL中ERP客户导入数据库中
        public string ImportErpCustomer(DataTable dtExeclInFo, int FLAG)
        {
            // The ERP customer import fills many more fields than the CRM one. Each field is set
            // only when its column exists, and lookups resolve transport mode, customer type,
            // area, salesman, payment method and sales organization to ids.
            int impRowNum = 0;
            int DubuleFlag = 0;
            DataError.Columns.Add("Remarks");
            // The row total is read once before the loop and sent with every progress update.
            int _page = dtExeclInFo.Rows.Count;
            foreach (DataRow dr in dtExeclInFo.Rows)
            {
                BAS_CUSTOMEREntity CR = new BAS_CUSTOMEREntity();

                impRowNum++;

                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", _page.ToString(), impRowNum.ToString());
                try
                {
                    if (dtExeclInFo.Columns.Contains("编码"))
                    {
                        // When the code column exists, a row whose code or name cell is empty is
                        // rejected with a message before CODE is assigned.
                        if (dr["编码"].ToString().Trim() == "" || dr["名称"].ToString().Trim() == "")
                        {
                            this.AddRemarks(CR.CODE + "由于编码或者名称为空无法导入。");
                            continue;
                        }


                        CR.CODE = dr["编码"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("名称"))
                    {

                        if (dr["编码"].ToString().Trim() == "" || dr["名称"].ToString().Trim() == "")
                        {
                            this.AddRemarks(CR.CODE + "由于编码或者名称为空无法导入。");
                            continue;
                        }
                        CR.NAME = dr["名称"].ToString().Trim();
                        // The name has every space removed, not only leading and trailing ones, so
                        // the duplicate-name check and the saved name both use the compacted form;
                        // "Acme Ltd" becomes "AcmeLtd". The short name below is treated the same
                        // way.
                        CR.NAME = _c.IfNull(CR.NAME).Replace(" ", "");
                    }
                    if (CR.CODE.Trim() == "")
                    {
                        continue;
                    }

                    if (CR.NAME.Trim() == "")
                    {

                        continue;
                    }


                    // Code duplicates are checked against type 1, the same as in the CRM import.
                    if (this._bllCustomer.VaildateCustomerIsExit("", CR.CODE, 1))
                    {
                        this.AddRemarks(CR.CODE + "由于编码重复无法导入。");
                        continue;
                    }
                    // A false name check rejects the row only when DubuleFlag, filled by the same
                    // call, equals FLAG. For example, FLAG 1 with DubuleFlag 2 passes, while FLAG
                    // 1 with DubuleFlag 1 is rejected.
                    if ((!this._bllCustomer.ValidateCustomerName("", CR.NAME, ref DubuleFlag)) && DubuleFlag == FLAG)
                    {

                        this.AddRemarks(CR.NAME + "由于名称重复无法导入。");
                        continue;
                    }
                    if (dtExeclInFo.Columns.Contains("简称"))
                    {
                        CR.SHORTNAME = dr["简称"].ToString().Trim();
                        CR.SHORTNAME = _c.IfNull(CR.SHORTNAME).Replace(" ", "");
                    }

                    if (dtExeclInFo.Columns.Contains("公司性质"))
                    {
                        CR.COMPANYPROPERITES = dr["公司性质"].ToString().Trim();
                    }

                    bool blFlag = false;
                    if (dtExeclInFo.Columns.Contains("运输方式"))
                    {
                        // Transport mode uses dictionary type "9" with the same rules as customer
                        // type: an empty cell gives -1, a match gives the first row's id, and no
                        // match creates a new type-9 item.
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "9", "0", dr["运输方式"].ToString().Trim(), 0);

                        if (dr["运输方式"].ToString().Trim() == "")
                        {
                            CR.TRANSMODEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CR.TRANSMODEID = _c.ToDecimal(dt.Rows[0]["id"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                //新增

                                string strResult = InsertCUSTOMERTYPEID(dr["运输方式"].ToString().Trim(), 9);

                                string[] strInfo = strResult.Split(':');

                                CR.TRANSMODEID = _c.ToDecimal(strInfo[1]);
                            }
                        }
                    }
                    // Maps the price-level name to ids 1 to 9 in the order listed, so "批发价" gives
                    // 2. Any other text, including an empty cell, falls back to 1. Without the
                    // column, PRICELEVELID is not assigned here.
                    if (dtExeclInFo.Columns.Contains("价格级别"))
                    {
                        if (dr["价格级别"].ToString().Trim() == "零售价")
                        {
                            CR.PRICELEVELID = 1;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "批发价")
                        {
                            CR.PRICELEVELID = 2;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "调拨价")
                        {
                            CR.PRICELEVELID = 3;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "索赔价")
                        {
                            CR.PRICELEVELID = 4;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "备用价1")
                        {
                            CR.PRICELEVELID = 5;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "备用价2")
                        {
                            CR.PRICELEVELID = 6;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "备用价3")
                        {
                            CR.PRICELEVELID = 7;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "三包价")
                        {
                            CR.PRICELEVELID = 8;
                        }

                        else if (dr["价格级别"].ToString().Trim() == "参考价")
                        {
                            CR.PRICELEVELID = 9;
                        }

                        else
                        {
                            CR.PRICELEVELID = 1;
                        }
                    }


                    // blFlag is cleared before this lookup, so a match found by the transport-mode
                    // lookup cannot stop a missing customer type from being created.
                    blFlag = false;
                    if (dtExeclInFo.Columns.Contains("客户类型"))
                    {
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "11", "0", dr["客户类型"].ToString().Trim(), 0);

                        if (dr["客户类型"].ToString().Trim() == "")
                        {
                            CR.CUSTOMERTYPEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CR.CUSTOMERTYPEID = _c.ToDecimal(dt.Rows[0]["id"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                //新增
                                string strResult = InsertCUSTOMERTYPEID(dr["客户类型"].ToString().Trim(), 11);

                                string[] strInfo = strResult.Split(':');

                                CR.CUSTOMERTYPEID = _c.ToDecimal(strInfo[1]);
                            }
                        }
                    }

                    blFlag = false;
                    if (dtExeclInFo.Columns.Contains("区域"))
                    {
                        // Area uses dictionary type "10". Unlike customer type and transport mode,
                        // an empty cell gives 0 rather than -1.
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "10", "0", dr["区域"].ToString().Trim(), 0);

                        if (dr["区域"].ToString().Trim() == "")
                        {
                            CR.AREAID = 0;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CR.AREAID = _c.ToDecimal(dt.Rows[0]["id"].ToString());
                                blFlag = true;
                            }
                            if (blFlag == false)
                            {
                                //新增
                                string strResult = InsertCUSTOMERTYPEID(dr["区域"].ToString().Trim(), 10);

                                string[] strInfo = strResult.Split(':');

                                CR.AREAID = _c.ToDecimal(strInfo[1]);
                            }
                        }
                    }

                    if (dtExeclInFo.Columns.Contains("电话"))
                    {
                        CR.TEL = dr["电话"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("手机"))
                    {
                        CR.MOBIE = dr["手机"].ToString().Trim();
                    }

                    CR.FLAG = FLAG;

                    if (dtExeclInFo.Columns.Contains("地址"))
                    {
                        CR.ADDRESS = dr["地址"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("电子邮件"))
                    {
                        CR.EMAIL = dr["电子邮件"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("开户行"))
                    {
                        CR.ACCOUNTBANK = dr["开户行"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("账户"))
                    {
                        CR.ACCOUNT = dr["账户"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("备注"))
                    {
                        CR.REMARK = dr["备注"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("传真"))
                    {
                        CR.FAX = dr["传真"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("税号"))
                    {
                        CR.REVENUENUM = dr["税号"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("所属业务员"))
                    {
                        if (dr["所属业务员"].ToString().Trim() == "")
                        {
                            CR.SALESMAN = 0;
                        }
                        else
                        {
                            string _totalCount = "0";

                            // The user search is a SQL fragment limited to non-system users of the
                            // current tenant and chain. It matches the cell text anywhere in
                            // username with LIKE, after doubling single quotes. With several
                            // matches the first returned row's userid is used, so "ab" could pick
                            // a user named "abc".
                            string strWhereUser = " and issystem=0 and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;

                            strWhereUser = strWhereUser + " and  username Like '%" + dr["所属业务员"].ToString().Trim().Replace("'", "''") + "%'";

                            DataTable dtUser = new BLLUser().GetUserInFo(ref _totalCount, 1, strWhereUser, "", "");

                            if (dtUser.Rows.Count > 0)
                            {
                                CR.SALESMAN = _c.ToDecimal(dtUser.Rows[0]["userid"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                CR.SALESMAN = 0;//没相同的业务员时默认为“无”
                            }
                        }
                    }

                    if (dtExeclInFo.Columns.Contains("默认支付方式"))
                    {
                        if (dr["默认支付方式"].ToString().Trim() == "")
                        {
                            CR.PAYMENTID = -1;
                        }
                        else
                        {
                            string _totalCount = "0";

                            string strBalance = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;

                            // The payment method is resolved the same way, by LIKE on the account
                            // name within tenant and chain. An empty cell gives -1; otherwise the
                            // first returned row's id is used, and an empty id becomes 0.
                            strBalance = strBalance + " and  name Like '%" + dr["默认支付方式"].ToString().Trim().Replace("'", "''") + "%'";

                            DataTable dtBalance = _bllAccBalance.GetAccBalanceListInFo(ref _totalCount, 1, strBalance, "", "");

                            if (dtBalance.Rows.Count > 0)
                            {
                                CR.PAYMENTID = _c.ToDecimal((dtBalance.Rows[0]["id"].ToString() == "") ? "0" : dtBalance.Rows[0]["id"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                CR.PAYMENTID = -1;//没相同的支付方式时默认为“无”
                            }
                        }
                    }

                    CR.CREDITLINE = 0;

                    CR.ADVANCESMONEY = 0;

                    CR.ACCOUNTBANK2 = "";

                    CR.ACCOUNT2 = "";

                    CR.XPARTSID = 0;

                    CR.RENTID = _c.ToInt(LoginHelper.RentID);

                    CR.CHAINID = _c.ToInt(LoginHelper.ChainId);

                    // FLAG 3 imports customers with ISFREIGHT set to 1. For FLAG 1 the field keeps
                    // whatever the entity holds.
                    if (FLAG == 3)
                    {
                        CR.ISFREIGHT =1;
                    }
                    //所属销售组织
                    blFlag = false;
                    if (dtExeclInFo.Columns.Contains("所属销售组织"))
                    {
                        // The sales organization is searched among menu entries with GetMenuInfo
                        // and the cell text. An empty cell gives 0, a match takes the first row's
                        // MENUID (an empty value becomes 0), and no match creates a new entry
                        // through InsertDepartMentID.
                        DataTable dtMenu = new BLLMultipleDictionary().GetMenuInfo("", 5, "", "0", dr["所属销售组织"].ToString().Trim(), "2");

                        if (dr["所属销售组织"].ToString().Trim() == "")
                        {
                            CR.DEPARTMENTID = 0;
                        }
                        else
                        {
                            if (dtMenu.Rows.Count > 0)
                            {
                                CR.DEPARTMENTID = _c.ToDecimal((dtMenu.Rows[0]["MENUID"].ToString() == "") ? "0" : dtMenu.Rows[0]["MENUID"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                //新增
                                string strResult = InsertDepartMentID(dr["所属销售组织"].ToString().Trim());

                                // InsertDepartMentID returns the AddMenu result, which is used as
                                // the id directly, without the ':' split applied to dictionary
                                // inserts; an empty result gives 0.
                                CR.DEPARTMENTID = _c.ToDecimal((strResult == "") ? "0" : strResult);
                            }
                        }
                    }

                    CR.EMPCOUNTS = 0;

                    CR.TURNOVER = 0;

                    CR.DELIVERCYCLE = 0;

                    CR.TYPEID = 0;

                    string strPamentDays = "";
                    if (dtExeclInFo.Columns.Contains("账期"))
                    {
                        strPamentDays = dr["账期"].ToString().Trim();
                    }

                    string strLimitMoney = "";
                    if (dtExeclInFo.Columns.Contains("额度"))
                    {
                        strLimitMoney = dr["额度"].ToString().Trim();
                    }

                    // Both ERP imports save TAXTYPE as "-"; the CRM import does not set it.
                    CR.TAXTYPE = "-";

                    string Pcode = _bllCustomer.AddCustomerInFo(CR, "0", "0", "0", strPamentDays, strLimitMoney);

                    string[] strInfoTel = Pcode.Split(':');

                    // Unlike the CRM import, a save whose first result part is not "1" is recorded
                    // as a message, so the method returns "0" for that sheet.
                    if (strInfoTel[0] != "1")
                    {
                        this.AddRemarks(CR.CODE + "导入不成功！");
                    }

                    if (strInfoTel[0] == "1")
                    {
                        if (dtExeclInFo.Columns.Contains("联系人"))
                        {
                            if (dr["联系人"].ToString().Trim() != "")
                            {
                                string strTel = "";

                                if (dtExeclInFo.Columns.Contains("联系人电话"))
                                {
                                    strTel = dr["联系人电话"].ToString().Trim();
                                }
                                // The contact is linked through the id part of the save result, so
                                // it is added only after the customer record exists.
                                InsertLinkMan(strInfoTel[1], dr["联系人"].ToString().Trim(), strTel);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.AddRemarks(CR.CODE + "由于：" + ex + "导入不成功！");
                }
            }


            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", "0", "0");

            if (this.DataError.Rows.Count > 0)
            {
                // Messages are cached under the chain id plus "_ImportErpCustomer", a different
                // key from the CRM and vendor imports, while the progress key stays shared.
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportErpCustomer", this.DataError);
                return "0";
            }
            else
            {
                return "1";
            }
        }

        //将EXCEL中ERP供应商导入数据库中
        public string ImportErpVendor(DataTable dtExeclInFo, int FLAG)
        {
            // The vendor import follows ImportErpCustomer's row handling, with these differences:
            // codes are checked against type 2, any name clash rejects the row, price level and
            // customer type are fixed, the payment method needs an exact name match, and the
            // "询配网编码" and "到货周期" columns are read.
            int impRowNum = 0;
            int DubuleFlag = 0;
            DataError.Columns.Add("Remarks");
            int _page = dtExeclInFo.Rows.Count;
            foreach (DataRow dr in dtExeclInFo.Rows)
            {
                // A fresh entity per row, so a field not set for this row keeps the entity's own
                // initial value.
                BAS_CUSTOMEREntity CR = new BAS_CUSTOMEREntity();

                impRowNum++;

                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", _page.ToString(), impRowNum.ToString());
                try
                {
                    if (dtExeclInFo.Columns.Contains("编码"))
                    {
                        if (dr["名称"].ToString().Trim() == "" || dr["编码"].ToString().Trim() == "")
                        {
                            this.AddRemarks(CR.CODE + "由于编码或者名称为空无法导入。");
                            continue;
                        }
                        CR.CODE = dr["编码"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("名称"))
                    {
                        if (dr["名称"].ToString().Trim() == "" || dr["编码"].ToString().Trim() == "")
                        {
                            this.AddRemarks(CR.CODE + "由于编码或者名称为空无法导入。");
                            continue;
                        }

                        CR.NAME = dr["名称"].ToString().Trim();
                        CR.NAME = _c.IfNull(CR.NAME).Replace(" ", "");
                    }
                    if (CR.CODE.Trim() == "")
                    {
                        continue;
                    }

                    if (CR.NAME.Trim() == "")
                    {

                        continue;
                    }


                    // Code duplicates are checked with type 2 here, against type 1 in both
                    // customer imports.
                    if (this._bllCustomer.VaildateCustomerIsExit("", CR.CODE, 2))
                    {
                        this.AddRemarks(CR.CODE + "由于编码重复无法导入。");
                        continue;
                    }
                    // The name check rejects on any false result, with no comparison of DubuleFlag
                    // against FLAG.
                    if ((!this._bllCustomer.ValidateCustomerName("", CR.NAME, ref DubuleFlag)))
                    {

                        this.AddRemarks(CR.NAME + "由于名称重复无法导入。");
                        continue;
                    }
                    if (dtExeclInFo.Columns.Contains("简称"))
                    {
                        CR.SHORTNAME = dr["简称"].ToString().Trim();
                        CR.SHORTNAME = _c.IfNull(CR.SHORTNAME).Replace(" ", "");
                    }

                    if (dtExeclInFo.Columns.Contains("公司性质"))
                    {
                        CR.COMPANYPROPERITES = dr["公司性质"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("传真"))
                    {
                        CR.FAX = dr["传真"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("税号"))
                    {
                        CR.REVENUENUM = dr["税号"].ToString().Trim();
                    }

                    bool blFlag = false;
                    if (dtExeclInFo.Columns.Contains("运输方式"))
                    {
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "9", "0", dr["运输方式"].ToString().Trim(), 0);

                        if (dr["运输方式"].ToString().Trim() == "")
                        {
                            CR.TRANSMODEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CR.TRANSMODEID = _c.ToDecimal(dt.Rows[0]["id"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                //新增
                                string strResult = InsertCUSTOMERTYPEID(dr["运输方式"].ToString().Trim(), 9);

                                string[] strInfo = strResult.Split(':');

                                CR.TRANSMODEID = _c.ToDecimal(strInfo[1]);
                            }
                        }
                    }

                    // Vendors carry no price level or customer type: PRICELEVELID is 0 and
                    // CUSTOMERTYPEID is -1, whatever the sheet holds.
                    CR.PRICELEVELID = 0;

                    CR.CUSTOMERTYPEID = -1;

                    blFlag = false;
                    if (dtExeclInFo.Columns.Contains("区域"))
                    {
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "10", "0", dr["区域"].ToString().Trim(), 0);

                        if (dr["区域"].ToString().Trim() == "")
                        {
                            CR.AREAID = 0;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CR.AREAID = _c.ToDecimal(dt.Rows[0]["id"].ToString());

                                blFlag = true;
                            }
                            if (blFlag == false)
                            {
                                //新增
                                string strResult = InsertCUSTOMERTYPEID(dr["区域"].ToString().Trim(), 10);

                                string[] strInfo = strResult.Split(':');

                                CR.AREAID = _c.ToDecimal(strInfo[1]);
                            }
                        }
                    }

                    if (dtExeclInFo.Columns.Contains("电话"))
                    {
                        CR.TEL = dr["电话"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("手机"))
                    {
                        CR.MOBIE = dr["手机"].ToString().Trim();
                    }

                    CR.FLAG = FLAG;

                    if (dtExeclInFo.Columns.Contains("地址"))
                    {
                        CR.ADDRESS = dr["地址"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("电子邮件"))
                    {
                        CR.EMAIL = dr["电子邮件"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("开户行"))
                    {
                        CR.ACCOUNTBANK = dr["开户行"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("账户"))
                    {
                        CR.ACCOUNT = dr["账户"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("备注"))
                    {
                        CR.REMARK = dr["备注"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("所属业务员"))
                    {
                        if (dr["所属业务员"].ToString().Trim() == "")
                        {
                            CR.SALESMAN = 0;
                        }
                        else
                        {
                            // blFlag is reset here, so the outcome depends only on this user
                            // search.
                            blFlag = false;

                            string _totalCount = "0";

                            string strWhereUser = " and issystem=0 and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;

                            strWhereUser = strWhereUser + " and  username Like '%" + dr["所属业务员"].ToString().Trim().Replace("'", "''") + "%'";

                            DataTable dtUser = new BLLUser().GetUserInFo(ref _totalCount, 1, strWhereUser, "", "");

                            if (dtUser.Rows.Count > 0)
                            {
                                CR.SALESMAN = _c.ToDecimal(dtUser.Rows[0]["userid"].ToString());

                                blFlag = true;
                            }

                            if (blFlag == false)
                            {
                                CR.SALESMAN = 0;//没相同的业务员时默认为“无”
                            }
                        }
                    }

                    if (dtExeclInFo.Columns.Contains("默认支付方式"))
                    {
                        if (dr["默认支付方式"].ToString().Trim() == "")
                        {
                            CR.PAYMENTID = -1;
                        }
                        else
                        {

                            blFlag = false;

                            string _totalCount = "0";

                            string strBalance = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;

                            // Unlike the customer import, the account query has no name filter: it
                            // loads the tenant's and chain's accounts and compares names in code.
                            DataTable dtBalance = _bllAccBalance.GetAccBalanceListInFo(ref _totalCount, 1, strBalance, "", "");

                            if (dtBalance != null)
                            {
                                if (dtBalance.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtBalance.Rows.Count; i++)
                                    {
                                        // The stored name must equal the trimmed cell exactly,
                                        // with no LIKE matching. The first match sets PAYMENTID
                                        // and stops the scan. If no name matches, PAYMENTID is not
                                        // assigned here, and a null table is tolerated.
                                        if (dtBalance.Rows[i]["name"].ToString() == dr["默认支付方式"].ToString().Trim())
                                        {
                                            CR.PAYMENTID = _c.ToDecimal((dtBalance.Rows[i]["id"].ToString() == "") ? "0" : dtBalance.Rows[i]["id"].ToString());
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    CR.CREDITLINE = 0;

                    CR.ADVANCESMONEY = 0;

                    CR.ACCOUNTBANK2 = "";

                    CR.ACCOUNT2 = "";

                    if (dtExeclInFo.Columns.Contains("询配网编码"))
                    {
                        // XPARTSID comes from the "询配网编码" cell; an empty cell or a missing column
                        // gives 0.
                        CR.XPARTSID = _c.ToInt((dr["询配网编码"].ToString().Trim() == "") ? "0" : dr["询配网编码"].ToString().Trim());
                    }
                    else
                    {
                        CR.XPARTSID = 0;
                    }

                    // DELIVERCYCLE is taken from the "到货周期" cell, and an empty cell or missing
                    // column gives 0. Only the vendor import reads it; both customer imports set
                    // 0.
                    if (dtExeclInFo.Columns.Contains("到货周期"))
                    {
                        if (dr["到货周期"].ToString().Trim() != "")
                        {
                            CR.DELIVERCYCLE = _c.ToInt(dr["到货周期"].ToString().Trim());

                        }
                        else
                        {
                            CR.DELIVERCYCLE = 0;
                        }
                    }
                    else
                    {
                        CR.DELIVERCYCLE = 0;
                    }

                    CR.RENTID = _c.ToInt(LoginHelper.RentID);

                    CR.CHAINID = _c.ToInt(LoginHelper.ChainId);

                    CR.EMPCOUNTS = 0;

                    CR.TURNOVER = 0;

                    CR.TYPEID = 0;

                    string strPamentDays = "";
                    if (dtExeclInFo.Columns.Contains("账期"))
                    {
                        strPamentDays = dr["账期"].ToString().Trim();
                    }

                    string strLimitMoney = "";
                    if (dtExeclInFo.Columns.Contains("额度"))
                    {
                        strLimitMoney = dr["额度"].ToString().Trim();
                    }

                    CR.TAXTYPE = "-";

                    string Pcode = _bllCustomer.AddCustomerInFo(CR, "0", "0", "0", strPamentDays, strLimitMoney);

                    string[] strInfoTel = Pcode.Split(':');

                    if (strInfoTel[0] == "1")
                    {
                        if (dtExeclInFo.Columns.Contains("联系人"))
                        {
                            if (dr["联系人"].ToString().Trim() != "")
                            {
                                string strTel = "";

                                if (dtExeclInFo.Columns.Contains("联系人电话"))
                                {
                                    strTel = dr["联系人电话"].ToString().Trim();
                                }
                                InsertLinkMan(strInfoTel[1], dr["联系人"].ToString().Trim(), strTel);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.AddRemarks(CR.CODE + "由于：" + ex + "导入不成功！");
                }
            }


            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", "0", "0");

            // As in the other importers, any message makes the result "0"; the table is cached
            // under the chain id plus "_ImportErpVendor".
            if (this.DataError.Rows.Count > 0)
            {
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportErpVendor", this.DataError);
                return "0";
            }
            else
            {
                return "1";
            }
        }
        //插入其联系人信息
        public void InsertLinkMan(string strCustomerid, string LinkMan, string LinkManTel)
        {
            // Builds a contact with the given name and phone for the record whose id is
            // strCustomerid. That id is stored in VENDORID for customers and vendors alike, and
            // the remaining text fields are empty.
            BAS_LINKMANEntity LR = new BAS_LINKMANEntity();

            LR.RENTID = _c.ToDecimal(LoginHelper.RentID);

            LR.CHAINID = _c.ToDecimal(LoginHelper.ChainId);

            LR.LINKNAME = LinkMan;

            LR.ISGUIDE = 0;

            LR.TEL = LinkManTel;

            LR.TEL1 = "";

            LR.MOBILENO = "";

            LR.MOBILENO2 = "";

            LR.ADDRESS = "";

            LR.ADDRESS1 = "";

            LR.POST = "";

            LR.EMAIL = "";

            LR.FAX = "";

            LR.REMARKS = "";

            // The creator is the current LoginHelper user, while CREATERNAME is left empty.
            LR.CREATER = LoginHelper.UserId;

            LR.CREATERNAME = "";

            // Every imported contact gets commission rate 0.08 and importance "普通".
            LR.COMMISSIONRATE = _c.ToDecimal("0.08");

            LR.IMPRTLVL = "普通";

            LR.DUTY = "";

            LR.VENDORID = strCustomerid;

            BLLLinkman _bllLinkman = new BLLLinkman();

            // The add result is not checked, so a failed contact insert neither adds a message nor
            // affects the "0"/"1" result; nothing here undoes the customer save.
            _bllLinkman.AddLinkInfoInFo(LR, "0", "0", "0");
        }
        //新增客户类型
        public string InsertCUSTOMERTYPEID(string customerTypeName, int typeID)
        {
            // Creates a dictionary item named by the trimmed text under the given type, marked
            // ISSYSTEM 0 and ISDELETE 0. The importers use it for types 9, 10 and 11.
            BAS_DICTIONARYEntity _model = new BAS_DICTIONARYEntity();

            _model.NAME = customerTypeName.Trim();

            _model.TYPEID = typeID;

            _model.FLAGID = 0;

            _model.ISSYSTEM = 0;

            _model.ISDELETE = 0;

            // PARENTID is set to the type id itself, so a new type-11 item has parent 11.
            _model.PARENTID = typeID;

            _model.iSaleReturn = 0;

            // Returns AddDictionaryInFo's result unchanged; callers split it on ':' and take the
            // second part as the new item's id.
            return new BLLDictionary().AddDictionaryInFo(_model);
        }

        //新增用户
        public string InsertUser(string UserName)
        {
            // Returns an empty string without creating anything.
            string strReagent = "";

            return strReagent;

        }
        //插入销售组织
        public string InsertDepartMentID(string departMentName)
        {
            // Creates a sales-organization entry named exactly as given (the caller has already
            // trimmed it) and marked with REMARK "导入".
            BAS_MULTIPLEMENUEntity menuEntity = new BAS_MULTIPLEMENUEntity();

            menuEntity.MENUNAME = departMentName;
            menuEntity.REMARK = "导入";

            // AddMenu is called with "2" and "0". The string it returns is passed straight back,
            // and ImportErpCustomer uses it as the new DEPARTMENTID.
            string strResult = new BLLMultipleDictionary().AddMenu(menuEntity, "2", "0");

            return strResult;
        }

        public void AddRemarks(string strMessage)
        {
            // Appends one message row to DataError, putting the text into column 0; the Remarks
            // column must already exist.
            DataRow row = this.DataError.NewRow();
            row[0] = strMessage;
            // The row is added from its ItemArray, so a new row with the same values is inserted
            // rather than the prepared row object itself.
            this.DataError.Rows.Add(row.ItemArray);
        }

    }
}
