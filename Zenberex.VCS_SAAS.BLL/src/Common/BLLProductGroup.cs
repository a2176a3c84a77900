/*
 * Wraps stored procedures and paged views for product records: creating, editing, approving,
 * deleting and merging products, their images, and the dictionary, menu, store, name and supplier
 * entries they refer to. Most methods fill an object array from index 1 with tenant and user
 * values from LoginHelper, build a Chinese log line and hand both to OracleDataAccess; the
 * procedure's result comes back as a string. ImportExcelToDataBase chains many of these together:
 * each spreadsheet row is checked, any missing lookup entry is created, the product is inserted
 * and then approved. Rows that fail are recorded in the DataError table, which ends up in the
 * session. Methods that change product, dictionary, name or customer data clear the cache entry
 * named by strKey.
 */
using System;
using XFrame;
using System.Data;
using Zenberex.BelreMex.Contract;
using System.Web;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface;
using System.Web.UI.WebControls;
using StringHelper = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Every instance holds its own data-access object and its own DataError table, so import
    /// errors gather per instance and are not shared between instances.
    /// </summary>
    public class BLLProductGroup
    {
        #region 全局信息

        /// <summary>
        /// Created once per instance and used by every procedure call in the class; the merge
        /// methods instead pass a caller's transaction through it.
        /// </summary>
        private Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        BLLProduct BllProduct = new BLLProduct();

        BBLStore BllStore = new BBLStore();

        BLLDictionary BllDictionary = new BLLDictionary();

        /// <summary>
        /// Starts with no columns. ImportExcelToDataBase adds the single "Remarks" column that
        /// AddRemarks writes into by index 0, so AddRemarks needs that import to have run on the
        /// same instance first.
        /// </summary>
        public DataTable DataError = new DataTable();

        /// <summary>
        /// Shared paging helper for the name, car-model and warehouse lookups inside the import
        /// loop; the paged query methods each create their own helper instead.
        /// </summary>
        private Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();

        /// <summary>
        /// Holds whatever ExcelImportMessageEdit returned last; it is overwritten on every row and
        /// once more when the import ends.
        /// </summary>
        private string ImpRowNummsg = "";

        /// <summary>
        /// The same key is passed to CacheHelper.RemoveCacheByFile by every method here that clears
        /// the cache, so a single cache entry covers products, dictionary entries, names and
        /// customers.
        /// </summary>
        string strKey = "Bas_Product";//用于清空对应的缓存
        #endregion

        #region 添加配件资料信息
        /// <summary>
        /// 添加配件资料信息
        /// </summary>
        /// <param name="objProduct">配件对象</param>
        public string AddGroupProduct(Zenberex.VCS_SAAS.Entity.BAS_PRODUCTEntity objProduct, string strSupplyIds, string strSupplyName, int intchainid, string StrBRANDNAME)
        {
            // Slot 0 is never assigned, as in every parameter array in this class; the values
            // start at index 1, and their order has to match the procedure's parameter order
            // exactly.
            object[] parm = new object[33];
            parm[1] = intchainid;
            parm[2] = StringHelper._c.ToInt(LoginHelper.RentID);
            parm[3] = objProduct.CODE;
            parm[4] = objProduct.NAME;
            parm[5] = objProduct.TYPEID_;
            parm[6] = objProduct.UNITID_;
            // The code is trimmed and stripped of hyphens for this slot, while slot 3 gets it
            // unchanged; for example " AB-12-3 " becomes "AB123" here.
            parm[7] = objProduct.CODE.Trim().Replace("-","");
            parm[8] = objProduct.FEATURECODES;
            parm[9] = objProduct.FITCARID_;
            parm[10] = objProduct.ADDRESS_;
            parm[11] = objProduct.PACKNUMBER;
            parm[12] = objProduct.REMARK;
            parm[13] = StringHelper._c.ToInt(LoginHelper.UserId);
            parm[14] = objProduct.REFERSCODE;
            parm[15] = objProduct.SPEC;
            parm[16] = objProduct.DRAWINGNO;
            parm[17] = strSupplyIds;
            parm[18] = strSupplyName;
            parm[19] = objProduct.UNITNAME;
            parm[20] = objProduct.FITCARNAME;
            parm[21] = objProduct.ADDRESSNAME;
            parm[22] = objProduct.TYPENAME;
            parm[23] = objProduct.WHID;
            parm[24] = objProduct.PACKNAME;
            parm[25] = objProduct.oldcode;
            // Here slot 26 holds the logged-in chain, while slot 1 holds the chain passed by the
            // caller; EditGroupProduct puts the product ID into this slot instead.
            parm[26] = LoginHelper.ChainId;
            parm[27] = objProduct.METAL;
            parm[28] = StrBRANDNAME;
            parm[29] = objProduct.ISSAL;
            parm[30] = objProduct.ISCHANGE;
            parm[31] = objProduct.ISREADYSTOP;
            parm[32] = objProduct.ISOUTOFSTK;

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 新增 配件编码为：'" + objProduct.CODE + "'的信息。";

            // The Excel import sets ADDRESS_ to this marker before inserting, so imported rows
            // send an empty log text. The marker is also what the procedure receives in slot 10.
            if (objProduct.ADDRESS_ == "系统Excel导入")
            {
                strOperateLog = "";
            }
            // The result is whatever the procedure returns in rMessage, turned into a string. The
            // import treats a leading "0" as failure and otherwise parses the whole string as the
            // new product ID.
            string strMethod = oracleDataAccess.ExecuteNonQuery("up_ProductGroup_Insert", strOperateLog, "rMessage", parm).ToString();
            return strMethod;
        }
        #endregion

        #region 修改配件资料信息
        /// <summary>
        /// 修改配件资料信息
        /// </summary>
        /// <param name="objProduct">配件对象</param>
        public string EditGroupProduct(Zenberex.VCS_SAAS.Entity.BAS_PRODUCTEntity objProduct, string strSupplyIds,  string strSupplyName, int intchainid, string StrBRANDNAME)
        {
            // Same 33-slot layout as AddGroupProduct, so a change to one procedure's parameters
            // usually needs the matching change in the other.
            object[] parm = new object[33];
            parm[1] = intchainid;
            parm[2] = StringHelper._c.ToInt(LoginHelper.RentID);
            parm[3] = objProduct.CODE;
            parm[4] = objProduct.NAME;
            parm[5] = objProduct.TYPEID_;
            parm[6] = objProduct.UNITID_;
            parm[7] = objProduct.CODE.Trim().Replace("-", "");
            parm[8] = objProduct.FEATURECODES;
            parm[9] = objProduct.FITCARID_;
            parm[10] = objProduct.ADDRESS_;
            parm[11] = objProduct.PACKNUMBER;
            parm[12] = objProduct.REMARK;
            parm[13] = StringHelper._c.ToInt(LoginHelper.UserId);
            parm[14] = objProduct.REFERSCODE;
            parm[15] = objProduct.SPEC;
            parm[16] = objProduct.DRAWINGNO;
            parm[17] = strSupplyIds;
            parm[18] = strSupplyName;
            parm[19] = objProduct.UNITNAME;
            parm[20] = objProduct.FITCARNAME;
            parm[21] = objProduct.ADDRESSNAME;
            parm[22] = objProduct.TYPENAME;
            parm[23] = objProduct.WHID;
            parm[24] = objProduct.PACKNAME;
            parm[25] = objProduct.oldcode;
            // The product's own ID goes in this slot, which is the one AddGroupProduct fills with
            // the login chain.
            parm[26] = objProduct.ID;
            parm[27] = objProduct.METAL;
            parm[28] = StrBRANDNAME;
            parm[29] = objProduct.ISSAL;
            parm[30] = objProduct.ISCHANGE;
            parm[31] = objProduct.ISREADYSTOP;
            parm[32] = objProduct.ISOUTOFSTK;

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 修改 配件编码为：'" + objProduct.CODE + "'的信息。";

            string strMethod = oracleDataAccess.ExecuteNonQuery("up_ProductGroup_Edit", strOperateLog, "rMessage", parm).ToString();
            // The cache is cleared only after the procedure has returned, whatever text it sent
            // back.
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存
            return strMethod;
        }
        #endregion

        #region 获取配件资料信息
        /// <summary>
        /// 获取配件资料信息
        /// </summary>
        public DataTable GetProductGroupInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Receives the total page count from GetDataObject; it reaches the caller as text
            // through the PageCount ref parameter.
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Reads one page of the v_getproductGroupinfo view with the caller's where clause and
            // sort. No page size is given here, so the helper's default applies.
            objDataTable = PageDataHandle.GetDataObject("v_getproductGroupinfo", ref intTotalPageNum, PageIndex, strWhereCondition,
                                                        SortField, SortDirectory, "浏览配件资料信息");
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }

        public DataTable GetGroupNotPassInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            objDataTable = PageDataHandle.GetDataObject("v_getGroupNotPass", ref intTotalPageNum, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }

        public DataTable GetGroupPassProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            objDataTable = PageDataHandle.GetDataObject("v_getGroupProduct", ref intTotalPageNum, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }
        #endregion

        #region 配件信息审核操作
        /// <summary>
        /// 配件信息审核操作
        /// </summary>
        /// Flag:1是审核，0是作废
        public string GetPassProduct(int Pid, int intFlag)
        {
            // Tenant, a fixed -1, the product ID, the user and the flag fill slots 1 to 5. The
            // import calls this with flag 1 right after finding or inserting a product.
            object[] objArray = new object[6];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            // The value is fixed at -1 here; GetPassQuoteProduct puts the login chain in the
            // matching slot instead.
            objArray[2] = -1;
            objArray[3] = Pid;
            objArray[4] = StringHelper._c.ToInt(LoginHelper.UserId);
            objArray[5] = intFlag;

            string strOperateLog = "";

            // DateTime.Now is turned into text using the current culture, so the log's date format
            // follows the server's settings.
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";

            DataTable dtPurchaseQuote = new DataTable();
            string strResult = oracleDataAccess.ExecuteNonQuery("UP_GroupPassProduct_Edit", strOperateLog, "rMessage", objArray).ToString();
            return strResult;
        }
        #endregion

        #region 询价单报价操作
        /// <summary>
        /// 询价单报价操作
        /// </summary>
        public string GetPassQuoteProduct(int Pid, int whid, int VendorID)
        {
            // Same opening slots as GetPassProduct but with the login chain in slot 2, and
            // warehouse and vendor IDs in slots 5 and 6.
            object[] objArray = new object[7];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = StringHelper._c.ToInt(LoginHelper.ChainId);
            objArray[3] = Pid;
            objArray[4] = StringHelper._c.ToInt(LoginHelper.UserId);
            objArray[5] = whid;
            objArray[6] = VendorID;
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            DataTable dtPurchaseQuote = new DataTable();
            string strResult = oracleDataAccess.ExecuteNonQuery("UP_GroupQuoteProduct_Edit", strOperateLog, "rMessage", objArray).ToString();
            return strResult;
        }
        #endregion

        #region 配件仓库信息修改操作
        /// <summary>
        /// 修改配件仓库信息
        /// </summary>
        /// <returns></returns>
        public string GetWhNameProduct(string StrCode, int whid, Zenberex.VCS_SAAS.Entity.BAS_PRODUCTEntity objProduct)
        {
            // Sends the code, the warehouse and the product's twelve price and stock-limit values,
            // slots 6 to 17, to UP_GroupWhName_Edit.
            object[] objArray = new object[18];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = StringHelper._c.ToInt(LoginHelper.ChainId);
            objArray[3] = StrCode;
            objArray[4] = StringHelper._c.ToInt(LoginHelper.UserId);
            objArray[5] = whid;
            objArray[6] = objProduct.CONSULTPRICE;
            objArray[7] = objProduct.RETAILPRICE;
            objArray[8] = objProduct.WHOLESALEPRICE;
            objArray[9] = objProduct.TRANSFERPRICE;
            objArray[10] = objProduct.COUNTERCLAIMPRICE;
            objArray[11] = objProduct.STANDBYPRICE1;
            objArray[12] = objProduct.STANDBYPRICE2;
            objArray[13] = objProduct.STANDBYPRICE3;
            objArray[14] = objProduct.BATCHPRICE;
            objArray[15] = objProduct.UPPERLIMIT;
            objArray[16] = objProduct.LOWERLIMIT;
            objArray[17] = objProduct.STANDARDNUMBER;
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery("UP_GroupWhName_Edit", strOperateLog, "rMessage", objArray).ToString();
            return strResult;
        }
        #endregion

        #region 删除的配件信息操作
        /// <summary>
        /// 删除配件信息
        /// </summary>
        public string GetGroupDeleteProduct(int Pid, int Chainid)
        {
            // The product and chain identify the row to delete; the tenant comes from the login,
            // and the user appears only in the log text.
            object[] objArray = new object[4];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = Pid;
            objArray[3] = Chainid;

            string strOperateLog = "";

            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";

            string strResult = oracleDataAccess.ExecuteNonQuery("UP_GroupDeleteProduct_Delete", strOperateLog, "rMessage", objArray).ToString();
            return strResult;
        }
        #endregion


        #region 设置某门店配件的默认适用
        /// <summary>
        /// 设置某门店配件的默认适用
        /// </summary>
        /// <returns></returns>
        public string GetSetDefaultFicatGroup(string StrChainID, int ProductID, int CarID, string CarName, string Flag)
        {
            // The chain ID and Flag are strings and are passed to up_SetDefaultFicatGroup_insert
            // as they are, without conversion.
            object[] objArray = new object[7];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = StrChainID;
            objArray[3] = ProductID;
            objArray[4] = CarID;
            objArray[5] = CarName;
            objArray[6] = Flag;

            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_SetDefaultFicatGroup_insert", strOperateLog, "rMessage", objArray).ToString();
            return strResult;
        }
        #endregion


        #region 获取配件信息
        /// <summary>
        /// 获取配件信息
        /// </summary>
        public DataTable GetProductInFo(string strPid, string strCode, string strOperateLog, int intFlag, int intChainID)
        {
            // Slot order is tenant, chain, flag, code, product ID. ValidateProductCodeIsExit and
            // the import use flag 9 with ID "0" to look a product up by code alone.
            object[] objArray = new object[6];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = intChainID;
            objArray[3] = intFlag;
            objArray[4] = strCode;
            // A product ID that is not a number is still passed through ToInt before it is sent;
            // the import always passes "0".
            objArray[5] = StringHelper._c.ToInt(strPid);
            // The caller's log text has the time and user appended to it; the import passes
            // "浏览具体的配件信息" and the code check passes an empty string.
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            DataTable objDataTable = new DataTable();
            // Only the first table of the returned DataSet is used, so a procedure that returns no
            // tables makes this indexer throw.
            objDataTable = oracleDataAccess.ExecuteDataSet("up_Product_GetInFo", strOperateLog, objArray).Tables[0];
            return objDataTable;
        }
        #endregion

        #region 获取配件图片信息
        public DataTable getImgInfoByProdid(string prodid, string StrChainID)
        {
            object[] objArray = new object[4];
            // RentID is passed as it is here, not through ToInt as in most other methods in this
            // class.
            objArray[1] = LoginHelper.RentID;
            objArray[2] = StrChainID;
            objArray[3] = prodid;

            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "产品ID：" + prodid;

            // The fixed prefix is placed before the time and user text, and the product ID ends
            // the log line.
            DataTable dtResult = oracleDataAccess.ExecuteDataSet("Up_imgurlGroup_GETINFO", "通过配件id获取图片信息" + strOperateLog, objArray).Tables[0];
            return dtResult;
        }
        #endregion

        #region 获取适用里面的品名
        /// <summary>
        /// 查询通用车型信息
        /// </summary>

        public DataTable GetGroupFitCarNameInFo(string strWhereCondition)
        {
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Page 1 with a page size of 999999999 brings back every matching bas_fitcars row in
            // one page. Empty sort values are passed, and the page count is thrown away.
            objDataTable = PageDataHandle.GetDataObject("bas_fitcars", ref intTotalPageNum, 1, strWhereCondition,
                                                                         "", "", "配件通用车型信息", 999999999);
            return objDataTable;
        }
        #endregion

        #region 添加图片信息
        /// <summary>
        /// 添加图片
        /// </summary>
        public string AddGroupImg(string prodid, string url, string name, string StrChainID)
        {
            // RentID and UserId go in unconverted here. The result is the procedure's rMessage
            // text, with "添加配件图片" placed before the log.
            object[] objArray = new object[7];
            objArray[1] = LoginHelper.RentID;
            objArray[2] = StrChainID;
            objArray[3] = prodid;
            objArray[4] = url;
            objArray[5] = LoginHelper.UserId;
            objArray[6] = name;
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_imgurlGroup_insert", "添加配件图片" + strOperateLog, "rMessage", objArray).ToString();
            return strResult;
        }
        #endregion

        #region 删除图片信息
        /// <summary>
        /// 删除图片
        /// </summary>
        public string DeleteImgInfo(string imgId)
        {
            // Only the image ID is sent; the tenant appears nowhere in the parameters, only the
            // user in the log.
            object[] objArray = new object[2];
            objArray[1] = imgId;
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "被删除的图片ID：" + imgId;
            string strMethod = oracleDataAccess.ExecuteNonQuery("up_imgurlGroup_Delete", strOperateLog, "rMessage", objArray).ToString();
            return strMethod;
        }
        #endregion 删除图片信息

        #region 获取配件通用车型品名
        /// <summary>
        /// 查询配件通用车型信息
        /// </summary>
        public DataTable GetProductCarModes(string strWhereCondition)
        {
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Same fetch-everything paging as GetGroupFitCarNameInFo, but it reads the xt_carmodel
            // table.
            objDataTable = PageDataHandle.GetDataObject("xt_carmodel", ref intTotalPageNum, 1, strWhereCondition,
                                                                         "", "", "配件通用车型信息", 999999999);
            return objDataTable;
        }
        #endregion

        #region Excel导入数据库方法
        /// <summary>
        /// For each row it shows progress, checks the required cells, rejects codes already on
        /// file, and maps each lookup column to an ID, creating dictionary, menu, store, name or
        /// supplier entries that do not exist yet. It then inserts the product and approves it.
        /// Every failure adds a line to DataError and moves on to the next row, and entries created
        /// before a failure stay in place. The result is "0" with the errors stored in the session,
        /// or "1" when no errors were recorded.
        /// </summary>
        public string ImportExcelToDataBase(DataTable DtExeclInFo, ref DataTable dtErrorsCustomerInFo, int FLAG)
        {

            int jjj = 0;

            // DataError is an instance field, so a second import on the same object would add this
            // column again; each import is expected to use a new BLLProductGroup.
            DataError.Columns.Add("Remarks");
            // Used with strconne to build codes for new suppliers. For example, the third row gets
            // "ZenberexCode3", because strconne goes up by one at the start of every row.
            string strfFlag = "ZenberexCode";
            int strconne = 0;

            Zenberex.VCS_SAAS.Entity.BAS_PRODUCTEntity vProductEntity = new Zenberex.VCS_SAAS.Entity.BAS_PRODUCTEntity();


            // The row total is sent with each progress message so that progress can be shown as
            // the current row out of AllRow.
            int AllRow = DtExeclInFo.Rows.Count;

            foreach (System.Data.DataRow row in DtExeclInFo.Rows)
            {
                jjj++;
                vProductEntity = new Zenberex.VCS_SAAS.Entity.BAS_PRODUCTEntity();
                // Each row reports "1", a key made from the login chain plus a fixed suffix, the
                // total and the 1-based row number. The call is made before the try block, so an
                // exception here stops the whole import.
                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmProduct_AllRowNowNum", AllRow.ToString(), jjj.ToString()); //导入进度百分比消息

                try
                {
                    // The counter goes up before any check, so rows that are skipped still use up
                    // a number; supplier codes follow the row position rather than the count of
                    // suppliers created.
                    strconne++;
                    if (DtExeclInFo.Columns.Contains("编码"))
                    {
                        vProductEntity.CODE = (row["编码"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("名称"))
                    {
                        string strWhere = "";
                        int count = 0;
                        // Single quotes are doubled before the name is placed into the SQL where
                        // clause. LIKE without wildcards acts as a plain match, and rows of the
                        // current tenant or of tenant -1 both count.
                        strWhere = strWhere + " and NAME like '" + row["名称"].ToString().Trim().Replace("'", "''") + "' and (rentid=" + LoginHelper.RentID + " or rentid=-1)";
                        // Up to 10000 rows on page 1 are requested; only the row count is checked,
                        // to see whether the name already exists.
                        DataTable dt = iPageDataHandle.GetDataObject("xt_nametree", ref count, 1, strWhere, "", "", "", 10000);
                        if (dt.Rows.Count > 0)
                        {
                            vProductEntity.NAME = (row["名称"].ToString().Trim());
                        }
                        else
                        {
                            // When the name is not found it is created first. The returned message
                            // is split but not used, so the row continues even if the insert
                            // failed.
                            string strError = InsertTreeName(row["名称"].ToString().Trim());
                            strError.Split(':');
                            vProductEntity.NAME = (row["名称"].ToString().Trim());
                        }
                    }

                    // A row missing any of these seven values is not imported. These cells are
                    // read by name, so a sheet without one of these columns throws, and the catch
                    // records that row as an error.
                    if (vProductEntity.CODE.Trim() == "" || vProductEntity.NAME.Trim() == "" || row["默认仓库"].ToString().Trim() == "" || row["供应商"].ToString().Trim() == "" || row["适用车型"].ToString().Trim() == ""
                                                        || row["产地"].ToString().Trim() == ""  || row["单位"].ToString().Trim() == "")
                    {
                        // One remark is written for each empty field. For example, a row with an
                        // empty 供应商 and an empty 单位 gives two remarks, both starting with the
                        // row's code.
                        if (vProductEntity.CODE.Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于编码为空无法导入。");
                        }
                        if (vProductEntity.NAME.Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于名称为空无法导入。");
                        }
                        if (row["默认仓库"].ToString().Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于仓库为空无法导入。");
                        }
                        if (row["供应商"].ToString().Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于供应商为空无法导入。");
                        }
                        if (row["适用车型"].ToString().Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于适用车型为空无法导入。");
                        }
                        if (row["产地"].ToString().Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于产地为空无法导入。");
                        }
                        if (row["单位"].ToString().Trim() == "")
                        {
                            AddRemarks(vProductEntity.CODE + "由于单位为空无法导入。");
                        }

                        continue;
                    }

                    // An empty ID makes the check look the code up with flag 9 across chain -1.
                    // Any row found means the code is taken, and the row is rejected.
                    if (ValidateProductCodeIsExit(vProductEntity.CODE.Trim(), ""))
                    {
                        AddRemarks(vProductEntity.CODE + "由于编码重复无法导入。");
                        continue;
                    }

                    if (DtExeclInFo.Columns.Contains("条形码"))
                    {
                        vProductEntity.BARCODE = (row["条形码"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("备注"))
                    {
                        vProductEntity.REMARK = (row["备注"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("规格"))
                    {
                        vProductEntity.SPEC = (row["规格"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("特征码"))
                    {
                        vProductEntity.FEATURECODES = (row["特征码"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("仓位"))
                    {
                        vProductEntity.STKID = (row["仓位"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("图号"))
                    {
                        vProductEntity.DRAWINGNO = (row["图号"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("包装数"))
                    {
                        vProductEntity.PACKNUMBER = (row["包装数"].ToString().Trim());
                    }
                    if (DtExeclInFo.Columns.Contains("重量"))
                    {
                        // Empty cells become "0" before the conversion. Cells that are not empty
                        // go to ToDecimal untrimmed, and the same pattern is used for 淘汰 and the
                        // three price columns.
                        vProductEntity.WEIGHT = StringHelper._c.ToDecimal(row["重量"].ToString() == "" ? "0" : row["重量"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("淘汰"))
                    {
                        vProductEntity.ISREADYSTOP = StringHelper._c.ToDecimal(row["淘汰"].ToString() == "" ? "0" : row["淘汰"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("批发价"))
                    {
                        vProductEntity.WHOLESALEPRICE = StringHelper._c.ToDecimal(row["批发价"].ToString() == "" ? "0" : row["批发价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("零售价"))
                    {
                        vProductEntity.RETAILPRICE = StringHelper._c.ToDecimal(row["零售价"].ToString() == "" ? "0" : row["零售价"].ToString());
                    }
                    if (DtExeclInFo.Columns.Contains("参考成本价"))
                    {
                        vProductEntity.CONSULTPRICE = StringHelper._c.ToDecimal(row["参考成本价"].ToString() == "" ? "0" : row["参考成本价"].ToString());
                    }
                    // Set to true when an existing car model is found; in the shown code nothing
                    // reads it after the 适用车型 block.
                    bool fitcarbig = false;
                    if (DtExeclInFo.Columns.Contains("适用车型"))
                    {
                        if (row["适用车型"].ToString().Trim() != "")
                        {
                            // When the user parameter SysFitCarContrl is "1", the car model must
                            // already exist in xt_carmodel and the row is rejected otherwise. With
                            // any other value the dictionary is used, and missing entries are
                            // created.
                            if (new BLLUserParameters().GetUserParamsById("SysFitCarContrl") == "1")
                            {
                                int count = 0;
                                string strWhere = "";
                                strWhere = strWhere + " and NAME like '" + row["适用车型"].ToString().Trim().Replace("'", "''") + "' and (rentid=" + LoginHelper.RentID + " or rentid=-1)";
                                DataTable dt = iPageDataHandle.GetDataObject("xt_carmodel", ref count, 1, strWhere, "", "", "", 10000);
                                if (dt.Rows.Count > 0)
                                {
                                    vProductEntity.FITCARNAME = (row["适用车型"].ToString().Trim());
                                    // The first matching row gives the ID. Because the match is a
                                    // LIKE, a value holding % or _ may match another model.
                                    vProductEntity.FITCARID_ = StringHelper._c.ToDecimal(dt.Rows[0]["id"].ToString());
                                    fitcarbig = true;
                                }
                                else
                                {
                                    AddRemarks(row["适用车型"].ToString().Trim() + "由于使用车型为空无法导入。");
                                    continue;
                                }
                            }
                            else
                            {
                                DataTable dtFitCarInFo = GetDictionaryInFo(6, "3", "0", row["适用车型"].ToString().Trim(), -1);
                                if (dtFitCarInFo.Rows.Count > 0)
                                {
                                    vProductEntity.FITCARNAME = (row["适用车型"].ToString().Trim());
                                    vProductEntity.FITCARID_ = (StringHelper._c.ToDecimal(dtFitCarInFo.Rows[0]["id"].ToString()));
                                    fitcarbig = true;
                                }
                                else
                                {
                                    // Dictionary type "3" is used for this column. The same
                                    // find-or-create pattern follows with type "2" for 厂牌, "4" for
                                    // 产地, "7" for 所属经营, "8" for 单位 and "6" for 发动机.
                                    string STRFitCar = InsertTypeID(row["适用车型"].ToString().Trim(), "3");
                                    string[] Strfings = STRFitCar.Split(':');
                                    // The insert result is split on ':' and the part after the
                                    // first colon is used as the new ID. A result without a colon
                                    // throws here, and the row is recorded as failed.
                                    vProductEntity.FITCARID_ = StringHelper._c.ToDecimal(Strfings[1].Trim());
                                    vProductEntity.FITCARNAME = (row["适用车型"].ToString().Trim());
                                }
                            }
                        }
                        else
                        {
                            vProductEntity.FITCARID_ = 0;
                            vProductEntity.FITCARNAME = "";
                        }


                    }

                    if (DtExeclInFo.Columns.Contains("厂牌"))
                    {
                        if (row["厂牌"].ToString().Trim() != "")
                        {
                            DataTable dtFitCarInFo = GetDictionaryInFo(6, "2", "0", row["厂牌"].ToString().Trim(), -1);
                            if (dtFitCarInFo.Rows.Count > 0)
                            {
                                vProductEntity.BRANDNAME = (row["厂牌"].ToString().Trim());
                                vProductEntity.BRANDID_ = (StringHelper._c.ToDecimal(dtFitCarInFo.Rows[0]["id"].ToString()));
                            }
                            else
                            {
                                string STRFitCar = InsertTypeID(row["厂牌"].ToString().Trim(), "2");
                                string[] Strfings = STRFitCar.Split(':');
                                vProductEntity.BRANDNAME = (row["厂牌"].ToString().Trim());
                                vProductEntity.BRANDID_ = (StringHelper._c.ToDecimal(Strfings[1].Trim()));
                            }
                        }
                    }

                    if (DtExeclInFo.Columns.Contains("产地"))
                    {
                        if (row["产地"].ToString().Trim() != "")
                        {
                            DataTable dtFitCarInFo = GetDictionaryInFo(6, "4", "0", row["产地"].ToString().Trim(), -1);
                            if (dtFitCarInFo.Rows.Count > 0)
                            {
                                vProductEntity.ADDRESSNAME = (row["产地"].ToString().Trim());
                                // The dictionary ID taken here is replaced by the import marker
                                // further down, so for imported rows only ADDRESSNAME keeps the 产地
                                // value.
                                vProductEntity.ADDRESS_ = (dtFitCarInFo.Rows[0]["id"].ToString());
                            }
                            else
                            {
                                string STRFitCar = InsertTypeID(row["产地"].ToString().Trim(), "4");
                                string[] Strfings = STRFitCar.Split(':');
                                vProductEntity.ADDRESSNAME = (row["产地"].ToString().Trim());
                                vProductEntity.ADDRESS_ = (Strfings[1].Trim());
                            }
                        }
                    }

                    if (DtExeclInFo.Columns.Contains("所属经营"))
                    {
                        if (row["所属经营"].ToString().Trim() != "")
                        {
                            // For 所属经营 only the name is kept, in COLORNAME; no ID is taken from
                            // either the lookup or the insert.
                            DataTable dtFitCarInFo = GetDictionaryInFo(6, "7", "0", row["所属经营"].ToString().Trim(), -1);
                            if (dtFitCarInFo.Rows.Count > 0)
                            {
                                vProductEntity.COLORNAME = (row["所属经营"].ToString().Trim());
                            }
                            else
                            {
                                string STRFitCar = InsertTypeID(row["所属经营"].ToString().Trim(), "7");
                                string[] Strfings = STRFitCar.Split(':');
                                vProductEntity.COLORNAME = (row["所属经营"].ToString().Trim());
                            }
                        }
                    }
                    if (DtExeclInFo.Columns.Contains("单位"))
                    {
                        if (row["单位"].ToString().Trim() != "")
                        {
                            DataTable dtFitCarInFo = GetDictionaryInFo(6, "8", "0", row["单位"].ToString().Trim(), -1);
                            if (dtFitCarInFo.Rows.Count > 0)
                            {
                                vProductEntity.UNITNAME = (row["单位"].ToString().Trim());
                                vProductEntity.UNITID_ = (StringHelper._c.ToDecimal(dtFitCarInFo.Rows[0]["id"].ToString()));
                            }
                            else
                            {
                                string STRFitCar = InsertTypeID(row["单位"].ToString().Trim(), "8");
                                string[] Strfings = STRFitCar.Split(':');
                                vProductEntity.UNITNAME = (row["单位"].ToString().Trim());
                                vProductEntity.UNITID_ = (StringHelper._c.ToDecimal(Strfings[1].Trim()));
                            }
                        }
                    }
                    if (DtExeclInFo.Columns.Contains("发动机"))
                    {
                        if (row["发动机"].ToString().Trim() != "")
                        {
                            DataTable dtFitCarInFo = GetDictionaryInFo(6, "6", "0", row["发动机"].ToString().Trim(), -1);
                            if (dtFitCarInFo.Rows.Count > 0)
                            {
                                vProductEntity.ENGINENAME = (row["发动机"].ToString().Trim());
                                vProductEntity.ENGINEID_ = (StringHelper._c.ToDecimal(dtFitCarInFo.Rows[0]["id"].ToString()));
                            }
                            else
                            {
                                string STRFitCar = InsertTypeID(row["发动机"].ToString().Trim(), "6");
                                string[] Strfings = STRFitCar.Split(':');
                                vProductEntity.ENGINENAME = (row["发动机"].ToString().Trim());
                                vProductEntity.ENGINEID_ = (StringHelper._c.ToDecimal(Strfings[1].Trim()));
                            }
                        }
                    }

                    if (DtExeclInFo.Columns.Contains("类别"))
                    {
                        if (row["类别"].ToString().Trim() != "")
                        {
                            // The menu lookup uses flag 5, parent "0", type "1" and chain "-1".
                            // GetMenuInfo wraps the value in %, so a 类别 that contains an existing
                            // name's text can match, and the first row is used.
                            DataTable dtType = GetMenuInfo("", 5, "", "0", row["类别"].ToString().Trim(), "1", "-1");
                            if (dtType.Rows.Count > 0)
                            {
                                vProductEntity.TYPENAME = row["类别"].ToString().Trim();
                                vProductEntity.TYPEID_ = StringHelper._c.ToDecimal( dtType.Rows[0]["id"].ToString());
                            }
                            else
                            {
                                // Unlike the dictionary inserts, the AddMenu result is parsed
                                // whole as the type ID, with no split on ':'.
                                string strType_ID = InsertTypeName(row["类别"].ToString().Trim());
                                vProductEntity.TYPENAME = row["类别"].ToString().Trim();
                                vProductEntity.TYPEID_ = StringHelper._c.ToDecimal(strType_ID.Trim());
                            }
                        }
                    }

                    if (DtExeclInFo.Columns.Contains("默认仓库"))
                    {
                        if (row["默认仓库"].ToString().Trim() != "")
                        {
                            // Stores are matched by name with flag "2" across chain "-1". When
                            // none matches, InsertStore creates one with every option set to 1,
                            // and the ID is read after the ':' as above.
                            DataTable dtWarehouseInFo = GetAllStore("", "2", row["默认仓库"].ToString().Trim(), "-1");
                            if (dtWarehouseInFo.Rows.Count > 0)
                            {
                                vProductEntity.WHID = (dtWarehouseInFo.Rows[0]["id"].ToString());
                            }
                            else
                            {
                                string Strinserge = InsertStore(row["默认仓库"].ToString().Trim());
                                string[] Strfings = Strinserge.Split(':');
                                vProductEntity.WHID = Strfings[1].Trim();

                            }
                        }
                    }
                    vProductEntity.CREATOR = StringHelper._c.ToInt(LoginHelper.UserId);
                    if (DtExeclInFo.Columns.Contains("供应商"))
                    {
                        int counts = 0;
                        // The supplier must match exactly on myname for this tenant with ChainID
                        // -1; single quotes are doubled before the name goes into the clause.
                        string strWhere = " and rentid=" + LoginHelper.RentID + " and ChainID=-1 and myname='" + row["供应商"].ToString().Trim().Replace("'", "''") + "'";
                        DataTable dtCustomerInfo = new BLLCustomer().GetSupplyCompanyInFo(ref counts, 1, strWhere, "V_GETSUPPLYINFO");
                        if (dtCustomerInfo.Rows.Count > 0)
                        {
                            vProductEntity.SUPPLYID = dtCustomerInfo.Rows[0]["id"].ToString();
                            vProductEntity.SUPPLYNAME = row["供应商"].ToString().Trim();
                        }
                        else
                        {
                            // A supplier that is missing is created with the generated code. A
                            // result whose first part is "0" counts as failure; the second part is
                            // then quoted in the remark, and the row is skipped.
                            string str = InsertCustomerID(strfFlag + strconne, row["供应商"].ToString().Trim());
                            string[] strtype = str.Split(':');
                            if (strtype[0].Trim() == "0")
                            {
                                AddRemarks(vProductEntity.CODE + "由于：插入供应商时产生错误" + strtype[1].Trim() + "导入不成功！");
                                continue;
                            }
                            vProductEntity.SUPPLYID = strtype[1].Trim();
                            vProductEntity.SUPPLYNAME = row["供应商"].ToString().Trim();
                        }
                    }

                    // This marker makes AddGroupProduct send an empty log text. It also replaces
                    // any ID set from the 产地 column.
                    vProductEntity.ADDRESS_ = "系统Excel导入";
                    //以上字段全地处理完之后
                    DataTable dtCodeInfo = GetProductInFo("0", vProductEntity.CODE, "浏览具体的配件信息", 9, -1);

                    if (dtCodeInfo.Rows.Count > 0)
                    {
                        GetPassProduct(StringHelper._c.ToInt(dtCodeInfo.Rows[0]["id"].ToString()), 1);
                    }
                    else
                    {
                        // The chain is -1 and the brand name is empty. Supplier ID and name come
                        // from the supplier step, either found or newly created.
                        string code = AddGroupProduct(vProductEntity, vProductEntity.SUPPLYID, vProductEntity.SUPPLYNAME, -1, "");
                        // A result starting with "0" counts as failure and the full message goes
                        // into the remark. An empty result makes Substring throw, which the catch
                        // records.
                        if (code.Substring(0, 1) == "0")
                        {
                            AddRemarks(vProductEntity.CODE + "由于：" + code + "导入不成功！");
                        }
                        else
                        {
                            // On success the whole result string is taken as the new product ID
                            // and approved with flag 1; text that is not a number is handled
                            // however ToInt handles it.
                            GetPassProduct(StringHelper._c.ToInt(code), 1);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Joining the exception into the text stores its full ToString, stack trace
                    // included, in the remark.
                    AddRemarks(vProductEntity.CODE + "由于：" + ex + "导入不成功！");
                }
            }
            // Status "2" with zero counts marks the end of the import under the same progress key.
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmProduct_AllRowNowNum", "0", "0"); //导入完成消息
            // Any error keeps DataError in the session under the login chain plus
            // "_ImportProductInfo" and returns "0". Rows that did succeed stay saved, so "0" does
            // not mean nothing was imported.
            if (DataError.Rows.Count > 0)
            {
                HttpContext.Current.Session[LoginHelper.ChainId + "_ImportProductInfo"] = DataError;
                return "0";
            }
            else
            {
                return "1";
            }


        }
        #endregion
        #region 组织导入错误
        /// <summary>
        /// Needs the "Remarks" column to exist already, otherwise writing index 0 throws.
        /// </summary>
        public void AddRemarks(string StrMessage)
        {
            DataRow Datars = this.DataError.NewRow();
            Datars[0] = StrMessage;
            // Rows.Add with ItemArray adds a new row built from the values, not the row from
            // NewRow; the result is the same one-column entry.
            this.DataError.Rows.Add(Datars.ItemArray);
        }
        #endregion
        #region 导入批量插入错误备注
        //导入批量插入错误备注
        public string InsertImportRemark(string strRemarks)
        {
            object[] objArray = new object[4];
            objArray[1] = LoginHelper.RentID;
            objArray[2] = LoginHelper.ChainId;
            objArray[3] = strRemarks;
            // This overload takes no output parameter name and is given an empty log text; its
            // return value is passed back as a string.
            string StrMsg = oracleDataAccess.ExecuteNonQuery("UP_IMPORTREMARK_Insert", "", objArray).ToString();
            return StrMsg;
        }
        #endregion
        #region 导入批量删除错误备注
        //导入批量删除错误备注
        public string DeleteImportRemark()
        {
            // Sends only tenant and chain, so UP_IMPORTREMARK_DELETE works on the whole chain
            // rather than on one remark.
            object[] objArray = new object[3];
            objArray[1] = LoginHelper.RentID;
            objArray[2] = LoginHelper.ChainId;
            string StrMsg = oracleDataAccess.ExecuteNonQuery("UP_IMPORTREMARK_DELETE", "", objArray).ToString();
            return StrMsg;
        }
        #endregion

        #region 获取报错信息
        /// <summary>
        /// 获取报错信息
        /// </summary>
        public DataTable GetLinkmanInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intTotalPageNum = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Reads bas_IMPORTREMARK with a page size chosen by the caller; GetIMPORTREMARKInFo
            // reads the same table with the default page size.
            objDataTable = PageDataHandle.GetDataObject("bas_IMPORTREMARK", ref intTotalPageNum, PageIndex, strWhereCondition, SortField, SortDirectory, "查询报错信息", pageSize);
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }
        /// <summary>
        /// 获取报错信息
        /// </summary>
        public DataTable GetIMPORTREMARKInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intTotalPageNum = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            objDataTable = PageDataHandle.GetDataObject("bas_IMPORTREMARK", ref intTotalPageNum, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览报错信息");
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }
        #endregion

        #region 插入仓库名称
        /// <summary>
        /// 插入仓库名称
        /// </summary>
        /// <returns></returns>
        public string InsertStore(string StoreName)
        {
            // Every flag on the new store is set to 1. The name is also sent as the remark, the
            // department is 0 with an empty name, and the chain is "-1".
            Zenberex.VCS_SAAS.Entity.BAS_STOREEntity vStoreEntity = new Zenberex.VCS_SAAS.Entity.BAS_STOREEntity();
            vStoreEntity.NAME = StoreName;
            vStoreEntity.KIND = 1;
            vStoreEntity.FLAG = 1;
            vStoreEntity.CANSELL = 1;
            vStoreEntity.CANPUR = 1;
            vStoreEntity.USEBAR = 1;
            vStoreEntity.CANSTK = 1;
            vStoreEntity.ISSHARE = 1;

            // The result is the procedure's rmessage; the import expects an ID after a ':' in it.
            return AddStore(vStoreEntity, StoreName, 0, "", "-1");
        }
        #endregion 插入仓库名称
        #region 插入字典类别
        /// <summary>
        /// 插入字典类别
        /// </summary>
        /// <param name="CustomerTypeName">字典类别名称</param>
        /// <returns></returns>

        public string InsertTypeID(string CustomerTypeName, string TypeID)
        {
            Zenberex.VCS_SAAS.Entity.BAS_DICTIONARYEntity vDictionaryEntity = new Zenberex.VCS_SAAS.Entity.BAS_DICTIONARYEntity();
            vDictionaryEntity.NAME = CustomerTypeName.Trim();
            // The same type code is used for both TYPEID and PARENTID. For example, "4" gives a
            // dictionary entry of type 4 whose parent is 4.
            vDictionaryEntity.TYPEID = StringHelper._c.ToDecimal(TypeID);
            vDictionaryEntity.FLAGID = 0;
            vDictionaryEntity.ISSYSTEM = 0;
            vDictionaryEntity.ISDELETE = 0;
            // The entry is written with chain "-1", the same chain the import uses when it looks
            // entries up.
            vDictionaryEntity.PARENTID = StringHelper._c.ToDecimal(TypeID);
            vDictionaryEntity.iSaleReturn = 0;

            return AddDictionaryInFo(vDictionaryEntity, "-1");
        }
        #endregion

        #region 判断配件编码是否存在
        /// <summary>
        /// 判断配件编码是否存在
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public bool ValidateProductCodeIsExit(string strCode, string strID)
        {
            // An empty ID checks the code alone with flag 9. Any other ID goes through ToInt and
            // checks with flag 3, and in both cases one or more rows means true.
            if (strID == "")
            {
                if (GetProductInFo("0", strCode, "", 9, -1).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                if (GetProductInFo(strID, strCode, "", 3, -1).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }

        }
        #endregion

        #region 获取字典表信息
        /// <summary>
        /// 获取字典表信息
        /// </summary>
        public DataTable GetDictionaryInFo(int intFlag, string strTypeId, string strDictionaryId, string strName, int intChainId)
        {
            object[] objArray = new object[8];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = StringHelper._c.ToInt(strDictionaryId);
            objArray[3] = intFlag;
            objArray[4] = strTypeId;
            objArray[5] = intChainId;
            // Slot 6 is always "0"; the name to match goes in slot 7, and the dictionary ID is
            // converted with ToInt.
            objArray[6] = "0";
            objArray[7] = strName;
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            DataTable objDataTable = new DataTable();
            objDataTable = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "获取字典表信息。" + strOperateLog, objArray).Tables[0];
            return objDataTable;
        }
        #endregion

        #region 添加字典类别信息
        /// <summary>
        /// 添加字典类别信息
        /// </summary>
        /// <param name="objDictionary">字典对象</param>
        public string AddDictionaryInFo(Zenberex.VCS_SAAS.Entity.BAS_DICTIONARYEntity objDictionary, string StrChainID)
        {
            object[] objArray = new object[18];
            objArray[1] = objDictionary.NAME;
            objArray[2] = objDictionary.REMARK;
            objArray[3] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[4] = StringHelper._c.ToInt(StrChainID);
            objArray[5] = LoginHelper.UserId;
            objArray[6] = objDictionary.TYPEID;
            objArray[7] = objDictionary.FLAGID;
            objArray[8] = objDictionary.ISSYSTEM;
            objArray[9] = objDictionary.ISDELETE;
            objArray[10] = objDictionary.CODE;
            objArray[11] = objDictionary.PARENTID;
            objArray[12] = objDictionary.PRIORITYID;
            objArray[13] = objDictionary.PRIORITYCOLOR;
            objArray[14] = objDictionary.ISDELIVERID;
            objArray[15] = objDictionary.iSaleReturn;
            objArray[16] = objDictionary.THEMODULE;
            objArray[17] = objDictionary.VOCHERID;

            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // The cache is cleared before the insert runs, so it is cleared even if the insert
            // then fails.
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey); //更新之后，则清空缓存
            string strMethod = oracleDataAccess.ExecuteNonQuery("up_Dictionary_Insert", "添加字典表信息。" + strOperateLog, "rMessage", objArray).ToString();
            return strMethod;
        }
        #endregion

        #region 获取菜单字典类别信息
        /// <summary>
        /// 获取菜单字典类别信息
        /// </summary>
        public DataTable GetMenuInfo(string strMenuID, int intFlag, string strOperateLog, string strParentID, string strCode, string typeid, string StrChainID)
        {
            object[] objArray = new object[8];
            objArray[1] = strMenuID;
            objArray[2] = LoginHelper.RentID;
            objArray[3] = StrChainID;
            objArray[4] = intFlag;
            // An empty parent becomes 0 and any other value goes through ToInt.
            objArray[5] = strParentID == "" ? 0 : StringHelper._c.ToInt(strParentID);
            // The code is sent with quotes and percent signs around it. For example, "刹车" is sent
            // as "'%刹车%'", and an empty code, as from BindDropDownList, becomes "'%%'".
            objArray[6] = "'%" + strCode + "%'";
            objArray[7] = typeid;
            DataTable objDataTable = oracleDataAccess.ExecuteDataSet("up_Multiplemenu_GetInFo", strOperateLog, objArray).Tables[0];
            return objDataTable;
        }
        #endregion

        #region 插入产品类别品名
        /// <summary>
        /// 插入产品类别品名
        /// </summary>
        /// <param name="ProductTypeName"></param>
        /// <returns></returns>
        public string InsertTypeName(string ProductTypeName)
        {
            Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity ubjMenu = new Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity();
            ubjMenu.MENUNAME = ProductTypeName;
            ubjMenu.REMARK = "";
            // Creates the menu entry with type "1", parent "0" and chain "-1", which are the
            // values the import's 类别 lookup searches.
            return AddMenu(ubjMenu, "1", "0", "-1");
        }
        #endregion 插入产品类别品名

        #region 添加菜单
        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <param name="objMenu">菜单对象</param>
        /// <param name="strTypeID">菜单ID</param>
        /// <param name="strParentID">菜单父ID</param>
        public string AddMenu(Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity objMenu, string strTypeID, string strParentID, string StrChainID)
        {
            object[] objArray = new object[7];
            objArray[1] = objMenu.MENUNAME;
            objArray[2] = objMenu.REMARK;
            objArray[3] = LoginHelper.RentID;
            objArray[4] = StrChainID;
            objArray[5] = strTypeID;
            objArray[6] = strParentID;

            string strOperateLog = ""; //日志说明
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "(添加数据字典表)名称：" + objMenu.MENUNAME;
            // The result goes back unchanged; the import parses it directly as the new type's ID.
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_MultipleMenu_Insert", strOperateLog, "rMessage", objArray).ToString();
            return strMessage;
        }
        #endregion

        #region 获取所有仓库
        /// <summary>
        /// 获取所有仓库
        /// </summary>
        public DataTable GetAllStore(string strOperateLog, string FlagID, string StoreName, string StrChainID)
        {
            object[] objArray = new object[5];
            objArray[1] = LoginHelper.RentID;
            objArray[2] = StrChainID;
            // The flag is sent as a decimal. The import uses "2" together with a store name to
            // look stores up.
            objArray[3] = StringHelper._c.ToDecimal(FlagID);
            objArray[4] = StoreName;
            DataTable objDataTable = oracleDataAccess.ExecuteDataSet("up_Store_GetAll", strOperateLog, objArray).Tables[0];
            return objDataTable;
        }
        #endregion
        #region 添加新仓库
        /// <summary>
        /// 添加新仓库
        /// </summary>
        /// <param name="objStore"></param>
        /// <returns></returns>
        public string AddStore(Zenberex.VCS_SAAS.Entity.BAS_STOREEntity objStore, string strRemark, int depid, string depname, string StrChainID)
        {
            // Slots 1 to 16 go in the order up_Store_Insert expects. CREATEDATE and ISUNONLINESALE
            // are passed as the entity holds them; InsertStore does not set them.
            object[] objArray = new object[17];
            objArray[1] = StringHelper._c.ToInt(LoginHelper.RentID);
            objArray[2] = StringHelper._c.ToInt(StrChainID);
            objArray[3] = objStore.NAME;
            objArray[4] = objStore.KIND;
            objArray[5] = objStore.FLAG;
            objArray[6] = objStore.CANSELL;
            objArray[7] = objStore.CANPUR;
            objArray[8] = objStore.USEBAR;
            objArray[9] = LoginHelper.UserId;
            objArray[10] = objStore.CREATEDATE;
            objArray[11] = objStore.CANSTK;
            objArray[12] = objStore.ISSHARE;
            objArray[13] = strRemark;//内部人用
            objArray[14] = depid;//部门ID
            objArray[15] = depname;//部门名称
            objArray[16] = objStore.ISUNONLINESALE;
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "(仓库名称)：" + objStore.NAME + "。";

            // The output parameter name is written "rmessage" in lower case here, unlike most
            // calls in this class.
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_Store_Insert", "添加新仓库" + strOperateLog, "rmessage", objArray).ToString();


            return strMessage;
        }
        #endregion 添加新仓库

        #region 插入供应商ID
        /// <summary>
        /// 插入供应商ID
        /// </summary>
        /// <param name="CustomerCode">供应商编码</param>
        /// <returns></returns>

        public string InsertCustomerID(string CustomerCode, string CustomerName)
        {
            Zenberex.VCS_SAAS.Entity.BAS_CUSTOMEREntity CustomerEntity = new Zenberex.VCS_SAAS.Entity.BAS_CUSTOMEREntity();
            CustomerEntity.CODE = CustomerCode;
            CustomerEntity.NAME = CustomerName;
            CustomerEntity.SHORTNAME = "";
            CustomerEntity.TRANSMODEID = 0;
            CustomerEntity.PRICELEVELID = 0;
            CustomerEntity.CUSTOMERTYPEID = 0;
            CustomerEntity.AREAID = 0;
            CustomerEntity.TEL = "";
            CustomerEntity.MOBIE = "";
            // FLAG 2 makes AddCustomerInFo label the log entry as 供应商.
            CustomerEntity.FLAG = 2;
            CustomerEntity.FAX = "";
            CustomerEntity.ADDRESS = "";
            CustomerEntity.CREDITLINE = 0;
            CustomerEntity.ADVANCESMONEY = 0;
            CustomerEntity.ACCOUNTBANK = "";
            CustomerEntity.ACCOUNT = "";
            CustomerEntity.REVENUENUM = "";
            CustomerEntity.ACCOUNTBANK2 = "";
            CustomerEntity.ACCOUNT2 = "";
            CustomerEntity.SALESMAN = 0;
            CustomerEntity.XPARTSID = 0;
            CustomerEntity.RENTID = StringHelper._c.ToInt(LoginHelper.RentID);
            // "-1" goes through ToInt, giving chain -1, the chain that the import's supplier
            // lookup filters on.
            CustomerEntity.CHAINID = StringHelper._c.ToInt("-1");
            string strResult = AddCustomerInFo(CustomerEntity, "0", "0", "0", "", "");
            return strResult;
        }
        #endregion

        #region 插入品名
        /// <summary>
        /// 插入品名
        /// </summary>
        /// <param name="ProdName">品名</param>
        /// <returns></returns>

        public string InsertTreeName(string ProdName)
        {
            return AddNameTree(ProdName);
        }
        #endregion

        #region 添加私有品名
        /// <summary>
        /// 添加私有品名
        /// </summary>
        /// 
        public string AddNameTree(string vname)
        {
            // Slots are name, user ID, user name, tenant and a fixed "-1" chain; the name is the
            // trimmed value from the 名称 cell.
            object[] objArray = new object[6];
            objArray[1] = vname;
            objArray[2] = LoginHelper.UserId;
            // A new BLLUser is created just to read the current user's name for slot 3.
            objArray[3] = new BLLUser().GetUserName();
            objArray[4] = LoginHelper.RentID;
            objArray[5] = "-1";
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // The cache is cleared before the insert; the log prefix sent with the insert is fixed
            // text.
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存

            string strMethod = oracleDataAccess.ExecuteNonQuery("up_NameTreeCode_Insert", "插入私有车型信息。" + strOperateLog, "rMessage", objArray).ToString();
            return strMethod;
        }
        #endregion

        #region 添加往来单位资料信息
        /// <summary>
        /// 添加往来资料单位信息
        /// </summary>
        /// <param name="objCustomer">往来单位资料对象</param>
        public string AddCustomerInFo(Zenberex.VCS_SAAS.Entity.BAS_CUSTOMEREntity objCustomer, string strGRADES, string strSOURCE, string strCUSTOMERSTATE, string CREDITDAYS, string CREDITAMT)
        {
            // 72 slots, 1 to 71, mostly taken from the entity. Grade, source and state are
            // converted to decimal, while credit days and amount go in as the strings given.
            object[] objArray = new object[72];
            objArray[1] = objCustomer.RENTID;
            objArray[2] = objCustomer.CHAINID;
            objArray[3] = objCustomer.CODE;
            objArray[4] = objCustomer.NAME;
            objArray[5] = objCustomer.SHORTNAME;
            objArray[6] = objCustomer.TRANSMODEID;
            objArray[7] = objCustomer.PRICELEVELID;
            objArray[8] = objCustomer.CUSTOMERTYPEID;
            objArray[9] = objCustomer.AREAID;
            objArray[10] = objCustomer.LINKMAN;
            objArray[11] = objCustomer.TEL;
            objArray[12] = objCustomer.MOBIE;
            objArray[13] = objCustomer.FLAG;
            objArray[14] = objCustomer.FAX;
            objArray[15] = objCustomer.ADDRESS;
            objArray[16] = objCustomer.CREDITLINE;
            objArray[17] = objCustomer.ADVANCESMONEY;
            objArray[18] = objCustomer.ACCOUNTBANK;
            objArray[19] = objCustomer.ACCOUNT;
            objArray[20] = objCustomer.REVENUENUM;
            objArray[21] = objCustomer.ACCOUNTBANK2;
            objArray[22] = objCustomer.ACCOUNT2;
            objArray[23] = objCustomer.SALESMAN;
            objArray[24] = objCustomer.REMARK;
            objArray[25] = StringHelper._c.ToInt(LoginHelper.UserId);
            objArray[26] = objCustomer.REFCHAIN;
            objArray[27] = objCustomer.XPARTSID;
            objArray[28] = objCustomer.PAYMENTID;
            objArray[29] = objCustomer.DEPARTMENTID;
            objArray[30] = objCustomer.EMAIL;
            objArray[31] = objCustomer.SHORTCODE;
            objArray[32] = StringHelper._c.ToDecimal(strGRADES);
            objArray[33] = StringHelper._c.ToDecimal(strSOURCE);
            objArray[34] = StringHelper._c.ToDecimal(strCUSTOMERSTATE);
            objArray[35] = objCustomer.EMPCOUNTS;
            objArray[36] = objCustomer.TURNOVER;
            objArray[37] = objCustomer.MAKER;
            objArray[38] = objCustomer.PROCESS;
            objArray[39] = objCustomer.OPPONENT;
            objArray[40] = objCustomer.INFODEGREE;
            objArray[41] = objCustomer.DELIVERCYCLE;
            objArray[42] = objCustomer.TYPEID;
            objArray[43] = objCustomer.ROUTEID;
            objArray[44] = objCustomer.ISDIE;
            objArray[45] = objCustomer.DIEDATE;
            objArray[46] = objCustomer.CUSTOMERTOLEAMT;
            objArray[47] = objCustomer.CUSTOMERMONTHAMT;
            objArray[48] = objCustomer.PLANAMT;
            objArray[49] = objCustomer.TOTALAMT;
            objArray[50] = objCustomer.TOTALASSETS;
            objArray[51] = objCustomer.EMPLOYEEMUNBER;
            objArray[52] = objCustomer.BUSINESSPROCECT;
            objArray[53] = objCustomer.URL;
            objArray[54] = objCustomer.LEGALREPRESENTATIVE;
            objArray[55] = objCustomer.COMPANYPROPERITES;
            objArray[56] = objCustomer.LEADTIME;
            objArray[57] = objCustomer.TAXTYPE;
            objArray[58] = CREDITDAYS;
            objArray[59] = CREDITAMT;
            objArray[60] = objCustomer.ISFREIGHT;
            objArray[61] = objCustomer.OLDCODE;
            objArray[62] = objCustomer.IDNUMBER;
            objArray[63] = objCustomer.PROVINCE;
            objArray[64] = objCustomer.MUNICIPAL;
            objArray[65] = objCustomer.COUNTYLEVEL;
            objArray[66] = objCustomer.PURMAN;
            objArray[67] = objCustomer.PRICELOCKED;
            objArray[68] = objCustomer.TONPRICE;
            objArray[69] = objCustomer.FLITCHPRICE;
            objArray[70] = objCustomer.REVPAYNAME;
            objArray[71] = objCustomer.PURGROUP;

            string CustomerType = "";
            // FLAG picks the module label for the log: 0 and any value not listed give 客户, 2 gives
            // 供应商, 3 gives 原厂, and 4 gives 保险公司.
            if (objCustomer.FLAG == 0)
            {
                CustomerType = "客户";
            }
            else if (objCustomer.FLAG == 2)
            {
                CustomerType = "供应商";
            }
            else if (objCustomer.FLAG == 3)
            {
                CustomerType = "原厂";
            }
            else if (objCustomer.FLAG == 4)
            {
                CustomerType = "保险公司";
            }
            else
            {
                CustomerType = "客户";
            }
            string ChainLog = "[" + CustomerType + "模块] 新增 " + CustomerType + " 名称为：'" + objCustomer.NAME + "'信息。";
            // The label appears twice in the log line. The cache is cleared after the insert,
            // whatever the result.
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_customerGroup_insert", ChainLog, "rmessage", objArray).ToString();
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存

            return strMessage;
        }
        #endregion

        #region 更改配件属性
        /// <summary>
        /// 更改配件属性
        /// </summary>
        /// <param name="id">配件ID</param>
        /// <param name="attr">属性代码</param>
        /// <param name="value">值</param>
        /// <param name="strProductCode">配件编码</param>
        /// <returns></returns>
        public string UpdateProductAttr(string id, string attr, string value, string strProductCode, string StrChainID)
        {
            // The attribute code and its value are passed to up_productGroup_updateattr as given;
            // the product code is only used in the log text.
            object[] parm = new object[6];
            parm[1] = id;
            parm[2] = attr;
            parm[3] = value;
            parm[4] = LoginHelper.RentID;
            parm[5] = StrChainID;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 批量更改配件属性 编码为：'" + strProductCode + "'的信息。";

            string strMethod = oracleDataAccess.ExecuteNonQuery("up_productGroup_updateattr", strOperateLog, "rMessage", parm).ToString();
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存
            return strMethod;
        }

        /// <summary>
        /// 整批调整
        /// </summary>
        /// <param name="FlagID">0代表,否则 ,</param>
        /// <param name="UpdateStr">需要调整的语句</param>
        /// <param name="StrWhere">where</param>
        /// <returns></returns>
        public string EdtiProductBatchEx(int FlagID, string UpdateStr, string StrWhere, string prodName, int prodID)
        {
            // The update text and where clause go to the procedure as given and are also written
            // out in the log, so the log records exactly what was asked for.
            object[] parm = new object[6];
            parm[1] = FlagID;
            parm[2] = UpdateStr;
            parm[3] = StrWhere;
            parm[4] = prodName;
            parm[5] = prodID;
            // The cache is cleared before the batch procedure runs.
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存
            return oracleDataAccess.ExecuteNonQuery("up_ProductBatchGroup_EditEx", "[配件整批调整] 配件整批调整FlagID为'" + FlagID + "'，where为'" + StrWhere + "'，改动了'" + UpdateStr + "'", parm).ToString();
        }

        public string EdtiProductBatchWBPY(int FlagID, string StrWhere)
        {
            // The flag and where clause are the only parameters; as in EdtiProductBatchEx, the
            // cache is cleared first, and no output name is passed.
            object[] parm = new object[3];
            parm[1] = FlagID;
            parm[2] = StrWhere;
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存
            return oracleDataAccess.ExecuteNonQuery("up_ProductBatchGroupWBPY_Edit", "[配件整批调整] 配件整批调整FlagID为'" + FlagID + "'，where为'" + StrWhere + "'", parm).ToString();
        }
        #endregion

        #region 产品合并
        /// <summary>
        /// 合并产品
        /// </summary>
        /// <param name="Productid">产品ID</param>
        /// <returns></returns>
        public string ProductMergeNew(string BhbProductid, string BlProductid, string BhbVendorID, string BlVendorID, int IntChainID, System.Data.Common.DbTransaction objDbTransaction)
        {
            // Both product IDs are converted to decimal. Slot 1 holds the product being replaced
            // and slot 2 the one kept, which matches the log text.
            object[] parm = new object[6];
            parm[1] = StringHelper._c.ToDecimal(BhbProductid);
            parm[2] = StringHelper._c.ToDecimal(BlProductid);
            parm[3] = StringHelper._c.ToDecimal(LoginHelper.RentID);
            parm[4] = IntChainID;
            parm[5] = LoginHelper.UserId;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 配件合并。";
            strOperateLog += "被替换的配件ID：" + BhbProductid + "。";
            strOperateLog += "被保留的产品ID：" + BlProductid + "。";

            // Runs inside the caller's transaction and reads the output named aMessage. This
            // method neither commits nor rolls back, so the caller owns the outcome.
            string strMethod = oracleDataAccess.ExecuteNonQuery(objDbTransaction, "UP_MergeProductGroup_Edit", strOperateLog, "aMessage", parm).ToString();
            // The cache is cleared as soon as the call returns, before the caller commits or rolls
            // back the transaction.
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存

            return strMethod;
        }
        #endregion

        #region 子产品合并
        /// <summary>
        /// 合并产品
        /// </summary>
        /// <param name="Productid">产品ID</param>
        /// <returns></returns>
        public string ProductMergeAllChain(string ProdCode1, string ProdCode2, int IntChainID, System.Data.Common.DbTransaction objDbTransaction)
        {
            // Both product codes are sent as given together with the tenant, the chain and the
            // user.
            object[] parm = new object[6];
            parm[1] = StringHelper._c.ToDecimal(LoginHelper.RentID);
            parm[2] = IntChainID;
            parm[3] = ProdCode1;
            parm[4] = ProdCode2;
            parm[5] = LoginHelper.UserId;
            // An empty log text is passed; the result is the aMessage output, and it is produced
            // inside the caller's transaction.
            string str = oracleDataAccess.ExecuteNonQuery(objDbTransaction, "up_Merm_GroupChinain", "", "aMessage", parm).ToString();
            Zenberex.VCS_SAAS.Common.CacheHelper.RemoveCacheByFile(strKey);//更新之后，则清空缓存
            return str;
        }
        #endregion

        #region 绑定下拉菜单
        /// <summary>
        /// 绑定下拉菜单
        /// </summary>
        /// <param name="DdlMenu"></param>
        /// <param name="strTypeID"></param>
        public void BindDropDownList(ref DropDownList DdlMenu, string strTypeID, string StrChainID)
        {
            // Menu flag 4 with empty parent and code, so the parent becomes 0 and the code filter
            // becomes "'%%'"; only the type and chain narrow the list.
            DdlMenu.DataSource = GetMenuInfo("", 4, "", "", "", strTypeID, StrChainID);
            DdlMenu.DataTextField = "menuname";
            DdlMenu.DataValueField = "menuid";
            DdlMenu.DataBind();
            // The blank item with value "0" is added after DataBind, because binding would replace
            // anything added before it.
            DdlMenu.Items.Insert(0, new ListItem("", "0"));
        }
        #endregion

        #region 获取配件信息
        /// <summary>
        /// 获取配件信息
        /// </summary>
        public DataTable GetProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Reads the same view as GetProductGroupInFo, with a page size chosen by the caller.
            objDataTable = PageDataHandle.GetDataObject("v_getproductgroupinfo", ref intTotalPageNum, PageIndex, strWhereCondition,
                                                        SortField, SortDirectory, "获取所有产品信息", pagesize);
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }
        #endregion
        #region 根据配件Id获取出在来源配件
        /// <summary>
        /// 根据配件Id获取出在来源配件
        /// </summary>
        public DataTable GetRefProductIDInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int intTotalPageNum = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Reads bas_productrelation with the caller's where clause, so the relation filter is
            // up to the caller.
            objDataTable = PageDataHandle.GetDataObject("bas_productrelation", ref intTotalPageNum, PageIndex, strWhereCondition,
                                                        SortField, SortDirectory, "根据配件ID获取出来源配件ID", pagesize);
            PageCount = intTotalPageNum.ToString();
            return objDataTable;
        }
        #endregion
        #region 获取配件图片信息
        /// <summary>
        /// 通过图片id获取配件图片
        /// </summary>
        /// <param name="id">图片id</param>
        /// <returns></returns>
        public DataTable getImageInfoById(string id)
        {
            // Only the image ID is sent; the tenant and chain are not passed to
            // Up_imgurl_GETINFObyid.
            object[] objArray = new object[2];
            objArray[1] = id;
            string strOperateLog = ""; //日志说明
            strOperateLog += "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "图片ID：" + id;
            DataTable dtResult = oracleDataAccess.ExecuteDataSet("Up_imgurl_GETINFObyid", "通过配件id获取图片信息" + strOperateLog, objArray).Tables[0];
            return dtResult;
        }
        #endregion
    }
}
