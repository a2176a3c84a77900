/*
 * Business-layer access to spare-part records (配件资料), their prices, stock links, tags, aliases,
 * and the name and car-model trees. Each public method packs its arguments into an object array
 * and passes it to a named Oracle stored procedure through oracleDataAccess, or asks
 * iPageDataHandle for one page of a named view. The result comes back as text, a DataTable or a
 * DataSet, either unchanged or lightly mapped. Most methods read the tenant and chain ids from
 * LoginHelper rather than taking them as arguments, so those values must be set before any call.
 * Methods that change product data usually clear the cache group named by strKey, which is also
 * where GetProductInFoAboutStk stores its cached table. A few methods near the end build SQL text
 * with string.Format and run it directly, and SearchTypesOrNames assembles a tree string from flat
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.BLL;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Common;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Holds one data-access object and one paging helper per instance, both set by the
    /// constructor. Methods reach the database through these two fields, apart from three methods
    /// near the end that create an OracleDataAccess inline. An instance therefore stays bound to
    /// whatever the chosen constructor set up.
    /// </summary>
    public class BLLProduct
    {
        /// <summary>
        /// Runs the stored procedures and raw SQL statements. It is created once in the constructor
        /// and shared by every call made on this instance.
        /// </summary>
        OracleDataAccess oracleDataAccess;
        /// <summary>
        /// Paging helper behind the browse methods. Each call gives it a view or table name, a page
        /// index, condition text and sort settings, and receives the total record count back
        /// through a ref int.
        /// </summary>
        IPageDataHandle iPageDataHandle;
        /// <summary>
        /// Cache group name for product data. Write methods pass it to
        /// CacheHelper.RemoveCacheByFile so that cached product results are dropped.
        /// GetProductInFoAboutStk also uses it as the prefix of its own cache key.
        /// </summary>
        string strKey = "Bas_Product";
        /// <summary>
        /// 类BLLProduct的构造函数
        /// </summary>
        /// <param name="strRentId">租户id</param>
        public BLLProduct(string strRentId)
        {
            // The tenant id string goes through _c.ToInt for the data-access factory, but
            // DataHandleHelper receives it as the original string. Both calls get a second
            // argument of 1.
            oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }

        /// <summary>
        /// 类BLLProduct的构造函数
        /// </summary>
        public BLLProduct()
        {
            // Without a tenant id, both helpers are built with their parameterless forms. Which
            // database they reach is then decided inside OracleDataAccess and DataHandleHelper,
            // not here.
            oracleDataAccess = OracleDataAccess.CreateDataAccess();
            iPageDataHandle = new DataHandleHelper();
        }

        /// <summary>
        /// 添加配件资料
        /// </summary>
        /// <param name="objProduct">配件资料实体类对象</param>
        /// <returns>返回添加结果提示信息</returns>
        public string AddProduct(BAS_PRODUCTEntity objProduct, string strSupplyIds, string strSupplyName)
        {
           
            // Slot 0 is left unset and the 63 values fill slots 1 to 63. The array carries no
            // names, so only position ties a value to a parameter of up_Product_Insert. Adding or
            // moving a field means changing the array size and keeping the procedure's parameter
            // order in step.
            object[] objSqlParameters = new object[64];
            //出入参数说明如下：
            objSqlParameters[1] = _c.ToInt(LoginHelper.ChainId); //连锁ID
            // Slot 1 holds the chain id and slot 2 the tenant id, the reverse of GetProductInFo
            // and several others. Each procedure's own order must be kept.
            objSqlParameters[2] = _c.ToInt(LoginHelper.RentID);//租户ID
            objSqlParameters[3] = objProduct.CODE;//配件编码
            objSqlParameters[4] = objProduct.NAME;//配件名称
            objSqlParameters[5] = objProduct.ENGLISHNAME;// 配件英文名
            objSqlParameters[6] = objProduct.TYPEID_;//配件类别ID
            objSqlParameters[7] = objProduct.UNITID_;//单位编码
            // The barcode is derived from the part code, not taken from BARCODE. Surrounding
            // spaces are trimmed and every hyphen is removed, so " AB-12-3 " becomes "AB123". A
            // null CODE throws NullReferenceException here, before anything reaches the database.
            objSqlParameters[8] = objProduct.CODE.Trim().Replace("-", "");//条形码
            objSqlParameters[9] = objProduct.FEATURECODES;//特性码
            objSqlParameters[10] = objProduct.BRANDID_;
            objSqlParameters[11] = objProduct.FITCARID_;//通用车型编码
            objSqlParameters[12] = objProduct.ENGINEID_;//发动机类别编码
            objSqlParameters[13] = objProduct.ADDRESS_;//产自地编码
            objSqlParameters[14] = objProduct.PROTECTQUALITYDATE;////质保期(月)    
            objSqlParameters[15] = objProduct.PACKNUMBER;////包装数量   
            objSqlParameters[16] = objProduct.WEIGHT; ////重量
            objSqlParameters[17] = objProduct.VOLUME;//// 体积
            objSqlParameters[18] = objProduct.REMARK;//// 备注
            objSqlParameters[19] = objProduct.KIDNDID;/////类型（正品和副厂）1,正品2,副厂
            objSqlParameters[20] = objProduct.CREATOR;//创建人
            objSqlParameters[21] = objProduct.CONSULTPRICE;//参考价格（为小数点后一位四舍五入的整数）

            objSqlParameters[22] = objProduct.RETAILPRICE;//零售价格（为小数点后一位四舍五入的整数）
            objSqlParameters[23] = objProduct.WHOLESALEPRICE;//批发价格（为小数点后一位四舍五入的整数）
            objSqlParameters[24] = objProduct.TRANSFERPRICE;//调拨价格（为小数点后一位四舍五入的整数）
            objSqlParameters[25] = objProduct.COUNTERCLAIMPRICE;//协议价格（为小数点后一位四舍五入的整数）
            objSqlParameters[26] = objProduct.STANDBYPRICE1;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[27] = objProduct.STANDBYPRICE2;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[28] = objProduct.STANDBYPRICE3;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[29] = objProduct.BATCHPRICE;                                            //自订批发价
            objSqlParameters[30] = objProduct.BATCHNUMBER;//起订量


            objSqlParameters[31] = objProduct.UPPERLIMIT;//库存上限
            objSqlParameters[32] = objProduct.LOWERLIMIT;//库存下限
            objSqlParameters[33] = objProduct.STANDARDNUMBER;//查询条件 标准库存
            objSqlParameters[34] = objProduct.PARTID;//PART配件类别ID
            objSqlParameters[35] = objProduct.REFERSCODE;//引用编码
            objSqlParameters[36] = objProduct.REFERSNAME;//引用名称
            objSqlParameters[37] = objProduct.COLORID;//颜色ID
            objSqlParameters[38] = objProduct.SPEC;//规格型号

            objSqlParameters[39] = objProduct.DRAWINGNO;//图号
            // Supplier ids and names come from the two method arguments, not from the entity's
            // SUPPLYID and SUPPLYNAME. Whatever the entity holds for those two is not sent by this
            // insert.
            objSqlParameters[40] = strSupplyIds;//供应商ID
            objSqlParameters[41] = strSupplyName;//供应商名称

            objSqlParameters[42] = objProduct.UNITNAME;//计量单位名称
            objSqlParameters[43] = objProduct.FITCARNAME;//通用车型的名称
            objSqlParameters[44] = objProduct.BRANDNAME;//品牌名称
            objSqlParameters[45] = objProduct.ENGINENAME;//发动机类别的名称
            objSqlParameters[46] = objProduct.ADDRESSNAME;//产自地的名称
            objSqlParameters[47] = objProduct.TYPENAME;//配件类别名称
            objSqlParameters[48] = objProduct.COLORNAME;//颜色名称
            objSqlParameters[49] = objProduct.WHID;//仓库ID
            objSqlParameters[50] = objProduct.STKID;//进项税
            objSqlParameters[51] = objProduct.METAL;//税率名称
            objSqlParameters[52] = objProduct.PACKNAME;//包装名称
            objSqlParameters[53] = objProduct.ABCID;// ABCId
            objSqlParameters[54] = objProduct.ABC;// ABC
            objSqlParameters[55] = objProduct.ISSAL;//是否销售，尤其是成本意义
            objSqlParameters[56] = objProduct.ISCHANGE;
            objSqlParameters[57] = objProduct.ISIMAGE;
            objSqlParameters[58] = objProduct.ISREADYSTOP;
            objSqlParameters[59] = objProduct.ISBARCODE;
            objSqlParameters[60] = objProduct.XPARTSPRICE;
            objSqlParameters[61] = objProduct.oldcode;
            objSqlParameters[62] = objProduct.TREEIDENTIFICATION;
            objSqlParameters[63] = objProduct.ISONLINESHOW;

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 新增 配件编码为：'" + objProduct.CODE + "'的信息。";
            // Parts created by the Excel import carry this fixed marker text in ADDRESS_. For them
            // the log text handed to the procedure call is emptied, while the marker itself is
            // still sent as the place-of-origin value in slot 13.
            if (objProduct.ADDRESS_ == "系统Excel导入")
            {
            	strOperateLog = "";
            }
            // The call's result is converted to text and returned to the caller unchanged, so its
            // meaning is whatever up_Product_Insert produces.
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_Insert", strOperateLog, "rMessage", objSqlParameters).ToString();

            return result;
        }

        /// <summary>
        /// 编辑整批调整价格信息
        /// </summary>
        /// <param name="FlagID">1=编辑门店所有价格，2=编辑库存上下限，3=编辑配件名称，4=编辑供应商，5=仓库的转移</param>
        /// <param name="StrWhere">where条件</param>
        /// <returns></returns>
        public string EdtiProductBatchWBPY(int FlagID, string StrWhere)
        {
            // Three slots with slot 0 unset. The flag selects which batch edit
            // up_ProductBatchWBPY_Edit performs (see the flag list in the doc comment), and
            // StrWhere is passed on as condition text.
            object[] objSqlParameters = new object[3];
            objSqlParameters[1] = FlagID;
            objSqlParameters[2] = StrWhere;
            //清空缓存
            CacheHelper.RemoveCacheByFile(strKey);
            // The log line records both the flag and the raw where text, so the exact batch
            // condition can be traced afterwards.
            return oracleDataAccess.ExecuteNonQuery("up_ProductBatchWBPY_Edit", "[配件整批调整] 配件整批调整FlagID为'" + FlagID + "'，where为'" + StrWhere + "'", objSqlParameters).ToString();
        }

        public string AddedProduct(int FlagID, string strID)
        {
            // The initializer's first element is null to keep slot 0 empty, matching the indexed
            // arrays elsewhere. Here the tenant id comes before the chain id, and neither goes
            // through _c.ToInt.
            object[] sqlPara = {
                                 null,
                                 LoginHelper.RentID,
                                 LoginHelper.ChainId,
                                 FlagID,
                                 strID
                              };
            // Passes string.Empty as the log text and returns the procedure result as text.
            return oracleDataAccess.ExecuteNonQuery("up_Product_Added", string.Empty, "rMessage", sqlPara).ToString();
        }

        /// <summary>
        /// 添加配件资料
        /// </summary>
        /// <param name="objProduct">配件资料实体类对象</param>
        /// <returns>返回添加结果提示信息</returns>
        public string AddProductStk(BAS_PRODUCTEntity objProduct,int selqty)
        {
            // A leading null keeps slot 0 empty. The order is chain, tenant, part fields,
            // warehouse, current user, selqty and then four prices, and it must match
            // up_ProductStk_Insert. Unlike AddProduct, the supplier id and name are read from the
            // entity.
            object[] sqlPara = {
                                 null,
                                 _c.ToInt(LoginHelper.ChainId),
                                 _c.ToInt(LoginHelper.RentID),
                                 objProduct.CODE,//
                                 objProduct.NAME,//
                                 objProduct.UNITID_,//
                                 objProduct.FITCARID_,//
                                 objProduct.SPEC,//
                                 objProduct.DRAWINGNO,//
                                 objProduct.SUPPLYID,//
                                 objProduct.SUPPLYNAME,//
                                 objProduct.UNITNAME,//
                                 objProduct.FITCARNAME,//
                                 objProduct.ADDRESSNAME,//
                                 objProduct.WHID,
                                 LoginHelper.UserId,
                                 selqty,
                                 objProduct.PURNOWPRICE,//入库价
                                 objProduct.RETAILPRICE,//零售价
                                 objProduct.WHOLESALEPRICE,//批发价
                                 objProduct.CONSULTPRICE//参考价
                              };
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 新增 配件编码为：'" + objProduct.CODE + "'的信息。";

            // Returns the procedure result as text. The log line is built from the part code
            // exactly as in AddProduct.
            string result = oracleDataAccess.ExecuteNonQuery("up_ProductStk_Insert", strOperateLog, "rMessage", sqlPara).ToString();

            return result;
        }

        /// <summary>
        /// 添加配件资料
        /// </summary>
        /// <param name="objProduct">配件资料实体类对象</param>
        /// <returns>返回添加结果提示信息</returns>
        public string AddPartsProduct(BAS_PRODUCTEntity objProduct, string strSupplyIds, string strSupplyName)
        {
           
            // Same 63-value layout as AddProduct, slot for slot, but sent to up_Parts_Insert. If
            // either procedure's parameter list changes, only its own array needs changing, yet
            // the two are easiest to maintain when kept identical.
            object[] objSqlParameters = new object[64];
            //出入参数说明如下：
            objSqlParameters[1] = _c.ToInt(LoginHelper.ChainId); //连锁ID
            objSqlParameters[2] = _c.ToInt(LoginHelper.RentID);//租户ID
            objSqlParameters[3] = objProduct.CODE;//配件编码
            objSqlParameters[4] = objProduct.NAME;//配件名称
            objSqlParameters[5] = objProduct.ENGLISHNAME;// 配件英文名
            objSqlParameters[6] = objProduct.TYPEID_;//配件类别ID
            objSqlParameters[7] = objProduct.UNITID_;//单位编码
            // The same barcode rule as the insert above applies: the part code is trimmed and
            // every hyphen removed.
            objSqlParameters[8] = objProduct.CODE.Trim().Replace("-", "");//条形码
            objSqlParameters[9] = objProduct.FEATURECODES;//特性码
            objSqlParameters[10] = objProduct.BRANDID_;
            objSqlParameters[11] = objProduct.FITCARID_;//通用车型编码
            objSqlParameters[12] = objProduct.ENGINEID_;//发动机类别编码
            objSqlParameters[13] = objProduct.ADDRESS_;//产自地编码
            objSqlParameters[14] = objProduct.PROTECTQUALITYDATE;////质保期(月)    
            objSqlParameters[15] = objProduct.PACKNUMBER;////包装数量   
            objSqlParameters[16] = objProduct.WEIGHT; ////重量
            objSqlParameters[17] = objProduct.VOLUME;//// 体积
            objSqlParameters[18] = objProduct.REMARK;//// 备注
            objSqlParameters[19] = objProduct.KIDNDID;/////类型（正品和副厂）1,正品2,副厂
            objSqlParameters[20] = objProduct.CREATOR;//创建人
            objSqlParameters[21] = objProduct.CONSULTPRICE;//参考价格（为小数点后一位四舍五入的整数）

            objSqlParameters[22] = objProduct.RETAILPRICE;//零售价格（为小数点后一位四舍五入的整数）
            objSqlParameters[23] = objProduct.WHOLESALEPRICE;//批发价格（为小数点后一位四舍五入的整数）
            objSqlParameters[24] = objProduct.TRANSFERPRICE;//调拨价格（为小数点后一位四舍五入的整数）
            objSqlParameters[25] = objProduct.COUNTERCLAIMPRICE;//协议价格（为小数点后一位四舍五入的整数）
            objSqlParameters[26] = objProduct.STANDBYPRICE1;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[27] = objProduct.STANDBYPRICE2;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[28] = objProduct.STANDBYPRICE3;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[29] = objProduct.BATCHPRICE;                                            //自订批发价
            objSqlParameters[30] = objProduct.BATCHNUMBER;//起订量


            objSqlParameters[31] = objProduct.UPPERLIMIT;//库存上限
            objSqlParameters[32] = objProduct.LOWERLIMIT;//库存下限
            objSqlParameters[33] = objProduct.STANDARDNUMBER;//查询条件 标准库存
            objSqlParameters[34] = objProduct.PARTID;//PART配件类别ID
            objSqlParameters[35] = objProduct.REFERSCODE;//引用编码
            objSqlParameters[36] = objProduct.REFERSNAME;//引用名称
            objSqlParameters[37] = objProduct.COLORID;//颜色ID
            objSqlParameters[38] = objProduct.SPEC;//规格型号

            objSqlParameters[39] = objProduct.DRAWINGNO;//图号
            objSqlParameters[40] = strSupplyIds;//供应商ID
            objSqlParameters[41] = strSupplyName;//供应商名称

            objSqlParameters[42] = objProduct.UNITNAME;//计量单位名称
            objSqlParameters[43] = objProduct.FITCARNAME;//通用车型的名称
            objSqlParameters[44] = objProduct.BRANDNAME;//品牌名称
            objSqlParameters[45] = objProduct.ENGINENAME;//发动机类别的名称
            objSqlParameters[46] = objProduct.ADDRESSNAME;//产自地的名称
            objSqlParameters[47] = objProduct.TYPENAME;//配件类别名称
            objSqlParameters[48] = objProduct.COLORNAME;//颜色名称
            objSqlParameters[49] = objProduct.WHID;//仓库ID
            objSqlParameters[50] = objProduct.STKID;//进项税
            objSqlParameters[51] = objProduct.METAL;//税率名称
            objSqlParameters[52] = objProduct.PACKNAME;//包装名称
            objSqlParameters[53] = objProduct.ABCID;// ABCId
            objSqlParameters[54] = objProduct.ABC;// ABC
            objSqlParameters[55] = objProduct.ISSAL;//是否销售，尤其是成本意义
            objSqlParameters[56] = objProduct.ISCHANGE;
            objSqlParameters[57] = objProduct.ISIMAGE;
            objSqlParameters[58] = objProduct.ISREADYSTOP;
            objSqlParameters[59] = objProduct.ISBARCODE;
            objSqlParameters[60] = objProduct.XPARTSPRICE;
            objSqlParameters[61] = objProduct.oldcode;
            objSqlParameters[62] = objProduct.TREEIDENTIFICATION;
            objSqlParameters[63] = objProduct.ISONLINESHOW;

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 新增 配件编码为：'" + objProduct.CODE + "'的信息。";
            // Excel-import rows again get an empty log text. The marker value itself is still sent
            // in slot 13.
            if (objProduct.ADDRESS_ == "系统Excel导入")
            {
                strOperateLog = "";
            }
            string result = oracleDataAccess.ExecuteNonQuery("up_Parts_Insert", strOperateLog, "rMessage", objSqlParameters).ToString();
            // Clears the product cache group using the literal name, which is the same text as
            // strKey. The clear happens only after the insert returns normally.
            CacheHelper.RemoveCacheByFile("Bas_Product");

            return result;
        }

        

        /// <summary>
        /// 根据配件编码更新配件参考价
        /// </summary>
        /// <param name="code"></param>
        /// <param name="consultPrice"></param>
        /// <returns></returns>
        public string UpdateConsultPrice(string code,decimal consultPrice)
        {
            // vcode, vprice, vrentid, vchainid
            object[] sqlPara = {
                                 null,
                                 code,
                                 consultPrice,
                                 LoginHelper.RentID,
                                 LoginHelper.ChainId
                              };
            // Slots after the leading null follow the order noted above: code, price, tenant,
            // chain. The price decimal is passed as given, with no rounding here.
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 修改 参考价编码为：'" + code + "'的信息。";
            // The cache is cleared before the update runs, so cached product data is dropped even
            // if up_product_updatecp then fails.
            CacheHelper.RemoveCacheByFile(strKey);
            string result = oracleDataAccess.ExecuteNonQuery("up_product_updatecp", strOperateLog, "rMessage", sqlPara).ToString();
            return result;
        }
        /// <summary>
        /// Uses the DataSet overload of the paging helper with an explicit page size, an aggregate
        /// text and an empty group-by. The total record count comes back through RecordCount and is
        /// returned to the caller as text in PageCount.
        /// </summary>
        public DataSet SearchCarSimilarInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,
            int pagesize,string strAggregate)
        {
            int RecordCount = 0;
            DataSet dt = new DataSet();
            // The view name is fixed, so callers only control page, size, condition, sort and
            // aggregate.
            dt = iPageDataHandle.GetDataObject(ref RecordCount, "v_getsimilarmodelsinfo", PageIndex,
                 pagesize, strWhereCondition, SortField, SortDirectory, strAggregate, "");
            PageCount = RecordCount.ToString();
            return dt;

        }
        /// <summary>
        /// 更改产品属性（批量）
        /// </summary>
        /// <param name="id">配件ID</param>
        /// <param name="attr">配件属性</param>
        /// <param name="value">属性值</param>
        /// <param name="strProductCode">配件编码</param>
        /// <returns></returns>
        public string UpdateProductAttr(string id,string attr,string value,string strProductCode)
        {
            // attr names the attribute and value carries its new value. Both go to
            // up_product_updateattr as text, so which attributes are accepted is decided by that
            // procedure; id is passed as a string as well.
            object[] sqlPara = {
                                 null,
                                 id,
                                 attr,
                                 value,
                                 LoginHelper.RentID,
                                 LoginHelper.ChainId
                              };
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 批量更改配件属性 编码为：'" + strProductCode + "'的信息。";

            string result = oracleDataAccess.ExecuteNonQuery("up_product_updateattr", strOperateLog, "rMessage", sqlPara).ToString();
            // The cache is cleared after the update, so a call that throws leaves the cached
            // product data in place.
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 编辑配件资料
        /// </summary>
        /// <param name="objProduct">配件资料实体类对象</param>
        /// <returns>返回编辑结果提示信息</returns>
        public string EditProduct(BAS_PRODUCTEntity objProduct, string strSupplyIds, string strSupplyName)
        {
           
            // Sixty-four values fill slots 1 to 64, and the layout differs from AddProduct. There
            // are no chain or tenant ids, MODIFYER takes CREATOR's place, and the row id sits
            // between REFERSCODE and REFERSNAME. Two PartsCategory values are appended at the end,
            // so arrays cannot be copied between the insert and edit paths.
            object[] objSqlParameters = new object[65];

            //出入参数说明如下：
            objSqlParameters[1] = objProduct.CODE;//配件编码
            objSqlParameters[2] = objProduct.NAME;//配件名称
            objSqlParameters[3] = objProduct.ENGLISHNAME;// 配件英文名
            objSqlParameters[4] = objProduct.TYPEID_;//配件类别ID
            objSqlParameters[5] = objProduct.UNITID_;//单位编码
            // As on insert, the barcode is rebuilt from the code on every edit. The value sent is
            // always the trimmed, hyphen-free code, whatever BARCODE holds.
            objSqlParameters[6] = objProduct.CODE.Trim().Replace("-", "");//条形码
            objSqlParameters[7] = objProduct.FEATURECODES;//特性码
            objSqlParameters[8] = objProduct.BRANDID_;
            objSqlParameters[9] = objProduct.FITCARID_;//通用车型编码
            objSqlParameters[10] = objProduct.ENGINEID_;//发动机类别编码
            objSqlParameters[11] = objProduct.ADDRESS_;//产自地编码
            objSqlParameters[12] = objProduct.PROTECTQUALITYDATE;////质保期(月)    
            objSqlParameters[13] = objProduct.PACKNUMBER;////包装数量   
            objSqlParameters[14] = objProduct.WEIGHT; ////重量
            objSqlParameters[15] = objProduct.VOLUME;//// 体积
            objSqlParameters[16] = objProduct.REMARK;//// 备注
            objSqlParameters[17] = objProduct.KIDNDID;/////类型（正品和副厂）1,正品2,副厂
            objSqlParameters[18] = objProduct.MODIFYER;//修改人
            objSqlParameters[19] = objProduct.CONSULTPRICE;//参考价格（为小数点后一位四舍五入的整数）

            objSqlParameters[20] = objProduct.RETAILPRICE;//零售价格（为小数点后一位四舍五入的整数）
            objSqlParameters[21] = objProduct.WHOLESALEPRICE;//批发价格（为小数点后一位四舍五入的整数）
            objSqlParameters[22] = objProduct.TRANSFERPRICE;//调拨价格（为小数点后一位四舍五入的整数）
            objSqlParameters[23] = objProduct.COUNTERCLAIMPRICE;//协议价格（为小数点后一位四舍五入的整数）
            objSqlParameters[24] = objProduct.STANDBYPRICE1;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[25] = objProduct.STANDBYPRICE2;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[26] = objProduct.STANDBYPRICE3;//备用价格（为小数点后一位四舍五入的整数）
            objSqlParameters[27] = objProduct.BATCHPRICE;                                            //自订批发价
            objSqlParameters[28] = objProduct.BATCHNUMBER;//起订量


            objSqlParameters[29] = objProduct.UPPERLIMIT;//库存上限
            objSqlParameters[30] = objProduct.LOWERLIMIT;//库存下限
            objSqlParameters[31] = objProduct.STANDARDNUMBER;//查询条件 标准库存

            objSqlParameters[32] = objProduct.PARTID;//part配件类别ID
            objSqlParameters[33] = objProduct.REFERSCODE;//引用编码
            // The row id is what identifies the part being edited. The code in slot 1 is sent as
            // an ordinary field value.
            objSqlParameters[34] = objProduct.ID;//流水号ID
            objSqlParameters[35] = objProduct.REFERSNAME;//引用名称
            objSqlParameters[36] = objProduct.COLORID;//颜色ID
            objSqlParameters[37] = objProduct.SPEC;//规格型号
            objSqlParameters[38] = objProduct.DRAWINGNO;//图号
            objSqlParameters[39] = strSupplyIds;//供应商ID
            objSqlParameters[40] = strSupplyName;//供应商名称
            objSqlParameters[41] = objProduct.UNITNAME;//计量单位名称
            objSqlParameters[42] = objProduct.FITCARNAME;//通用车型的名称
            objSqlParameters[43] = objProduct.BRANDNAME;//品牌名称
            objSqlParameters[44] = objProduct.ENGINENAME;//发动机类别的名称
            objSqlParameters[45] = objProduct.ADDRESSNAME;//产自地的名称
            objSqlParameters[46] = objProduct.TYPENAME;//配件类别名称
            objSqlParameters[47] = objProduct.COLORNAME;//颜色名称
            objSqlParameters[48] = objProduct.WHID;//仓库ID
            objSqlParameters[49] = objProduct.STKID;//进项税
            objSqlParameters[50] = objProduct.METAL;//税率名称
            objSqlParameters[51] = objProduct.PACKNAME;//包装名称
            objSqlParameters[52] = objProduct.ABCID;// ABCId
            objSqlParameters[53] = objProduct.ABC;// ABC
            objSqlParameters[54] = objProduct.ISSAL;//是否销售，尤其是成本意义
            objSqlParameters[55] = objProduct.ISCHANGE;
            objSqlParameters[56] = objProduct.ISIMAGE;
            objSqlParameters[57] = objProduct.ISREADYSTOP;
            objSqlParameters[58] = objProduct.ISBARCODE;
            objSqlParameters[59] = objProduct.XPARTSPRICE;
            objSqlParameters[60] = objProduct.oldcode;//旧编码
            objSqlParameters[61] = objProduct.TREEIDENTIFICATION;//关键件标识
            objSqlParameters[62] = objProduct.ISONLINESHOW;//是否在线上显示
            objSqlParameters[63] = objProduct.PartsCategory;
            objSqlParameters[64] = objProduct.PartsCategoryName;

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 修改 配件编码为：'" + objProduct.CODE + "'的信息。";

            // The edit goes to up_Product_Edit; the log names the part by its code.
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_Edit", strOperateLog, "rMessage", objSqlParameters).ToString();
            // The cache is cleared only after a normal return from the edit.
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

      
        /// <summary>
        /// 获取配件资料实体类对象
        /// </summary>
        /// <param name="strPID">主键</param>
        /// <param name="strCode">配件编码</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intFlag">0主键，1查询所有，2验证编码是否重复，3关联验证配件编码，编辑用</param>
        /// <returns></returns>
        public DataTable GetProductInFo(string strPid, string strCode, string strOperateLog, int intFlag)
        {
           
            // Slots 1 to 5 carry tenant, chain, the query flag, the code and the key. The flag
            // decides which lookup up_Product_GetInFo runs: ValidateProductCodeIsExit uses 2 and
            // 3, and GetProductsByRefCode uses 6.
            object[] objSqlParameters = new object[6];

            objSqlParameters[1] = _c.ToInt(LoginHelper.RentID);//租户ID
            objSqlParameters[2] = _c.ToInt(LoginHelper.ChainId);//连锁ID
            objSqlParameters[3] = intFlag;//查询标志
            objSqlParameters[4] = strCode;//配件编码
            objSqlParameters[5] = strPid;   //主键  

            // Appends the current time and user id to the caller's log text. DateTime.Now is
            // turned into text with the current culture's format.
            string strSQLLog = "   操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";

            DataTable dt = new DataTable();
            
            // Only the first result table is returned. If the procedure yields no table, Tables[0]
            // throws.
            dt = oracleDataAccess.ExecuteDataSet("up_Product_GetInFo", strOperateLog + strSQLLog, objSqlParameters).Tables[0];
          
            return dt;
        }

        /// <summary>
        /// 获取商品结余信息（生效的仓库数量，生效的仓库库存金额，没有生效的仓库数量，没有生效的仓库库存金额）
        /// </summary>
        public DataTable GetBalanceInfo(int prodId)
        {
            // Slots 1 to 3 hold the tenant, the chain (both through _c.ToInt) and the product id.
            // No log text is given to this call.
            object[] objSqlParameters = new object[4];

            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objSqlParameters[3] = prodId;
         


            // Returns the first table as produced by up_virtualstock_query. The doc comment lists
            // the stock quantity and amount figures it holds.
            DataTable data = oracleDataAccess.ExecuteDataSet("up_virtualstock_query", "", objSqlParameters).Tables[0];
            return data;
        }

        /// <summary>
        /// 检查库存表里面是否存在此产品
        /// </summary>
        /// <param name="strPid"></param>
        /// <param name="strCode"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intFlag"></param>
        /// <param name="strVendorID"></param>
        /// <param name="strWhild"></param>
        /// <returns></returns>
        public DataTable CheckStkBalanceIsExit(string strPid, string strCode, string strOperateLog, int intFlag, string strVendorID, string strWhild)
        {
           
            // Seven values after the unset slot 0. The vendor and warehouse ids travel as strings,
            // exactly as the caller passed them.
            object[] objSqlParameters = new object[8];

            objSqlParameters[1] = _c.ToInt(LoginHelper.RentID);//租户ID
            objSqlParameters[2] = _c.ToInt(LoginHelper.ChainId);//连锁ID
            objSqlParameters[3] = intFlag;//查询标志
            objSqlParameters[4] = strCode;//配件编码
            objSqlParameters[5] = strPid;   //主键
            objSqlParameters[6] = strVendorID;   //供应商ID
            objSqlParameters[7] = strWhild;   //仓库ID

            // The caller's log text is passed through unchanged, and only the first table is
            // returned.
            return oracleDataAccess.ExecuteDataSet("up_StkBlance_IsExit", strOperateLog, objSqlParameters).Tables[0];
        }




        /// <summary>
        /// 获取配件资料List;
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // RecordCount starts at 0 and is filled through ref by the paging helper. The rows are
            // the return value, the count goes back as text in PageCount, and the last argument is
            // the log label. Most browse methods below repeat this pattern with a different view
            // name.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getproductinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            // PageCount receives the total record count, not a number of pages.
            PageCount = RecordCount.ToString();
            return dt;
        }
        /// <summary>
        /// Without a page-size argument the helper's own default page size applies. The overload
        /// below takes an explicit size for the same view.
        /// </summary>
        public DataTable GetProductPriceUpdateInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getproductpriceupadteinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// Same paging pattern over v_GetProductInFoList, with the helper's default page size.
        /// </summary>
        public DataTable GetProductListInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_GetProductInFoList", ref RecordCount,
                 PageIndex,  strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// Same view as the five-argument overload, but intpagesize sets the page size.
        /// </summary>
        public DataTable GetProductPriceUpdateInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int intpagesize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getproductpriceupadteinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息", intpagesize);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 手机调整配件价格获取列表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="intpagesize"></param>
        /// <returns></returns>
        public DataTable GetProductPriceUpdateInFoByMobile(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int intpagesize)
        {
            // Reads the mobile-specific view, with the caller's page size.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_ma_getproductpriceupadteinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息", intpagesize);

            PageCount = RecordCount.ToString();
            return dt;
        }
        /// <summary>
        /// Same paging pattern over V_GetProductName. The log label marks this as the part-data
        /// reorganising browse.
        /// </summary>
        public DataTable GetProductArrangeInFo(ref string PageCount, int PageIndex, string strWhere, string strSortFiled, string strDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("V_GetProductName", ref RecordCount,
                 PageIndex, strWhere, strSortFiled, strDirectory, "配件资料重整");

            PageCount = RecordCount.ToString();
            return dt;
        }
        /// <summary>
        /// Same paging pattern over v_getprodcutchainname, with the default page size.
        /// </summary>
        public DataTable GetprodcutchainnameInFo(ref string PageCount, int PageIndex, string strWhere, string strSortFiled, string strDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getprodcutchainname", ref RecordCount,
                 PageIndex, strWhere, strSortFiled, strDirectory, "配件资料连锁名称");

            PageCount = RecordCount.ToString();
            return dt;
        }
        /// <summary>
        /// The view name comes from the caller, and the page size is fixed at 1000000, so page 1
        /// holds up to a million rows. An empty aggregate and the caller's group-by text are
        /// passed, the count goes straight into the caller's ref int, and only the first table of
        /// the returned DataSet is handed back.
        /// </summary>
        public DataTable GetprodcutGroupbychainnameInFo(ref int intRecordCount, int intPageIndex, string strWhereCondition, string strview, string strSortFiled, string strDirectory, string groupby)
        {
            DataSet dsReturn = new DataSet();
            dsReturn = iPageDataHandle.GetDataObject(ref intRecordCount, strview,
                intPageIndex, 1000000, strWhereCondition, strSortFiled,
               strDirectory,"", groupby);
            return dsReturn.Tables[0];
        }

        /// <summary>
        /// 参考价调整
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductPriceInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over v_getproductPriceinfo, with the default page size.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getproductPriceinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 分页获取配件价格信息
        /// </summary>
        /// <param name="strPageCount">总记录数</param>
        /// <param name="ProdID">配件ID</param>
        /// <param name="StrWhere">过滤条件</param>
        /// <param name="curPage">页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="Orderby">排序</param>
        /// <returns></returns>
        public DataSet SearchProductPriceInFos(ref string strPageCount, string ProdID, string StrWhere, int curPage, decimal pageSize, string Orderby)
        {
            // The incoming strPageCount value is sent as slot 1 and is then overwritten by the
            // total read from the result. pageSize is a decimal here rather than an int.
            object[] objSqlParameters = new object[7];
            objSqlParameters[1] = strPageCount;
            objSqlParameters[2] = ProdID;
            objSqlParameters[3] = StrWhere;
            objSqlParameters[4] = curPage;
            objSqlParameters[5] = pageSize;
            objSqlParameters[6] = Orderby;
            DataSet oraData = oracleDataAccess.ExecuteDataSet("up_getProductpricelinfo", objSqlParameters);
            // The total is the first cell of the second result table. If that table or its first
            // row is absent, the indexing throws.
            strPageCount = oraData.Tables[1].Rows[0][0].ToString();
            return oraData;
        }

        /// <summary>
        /// 获取配件资料List;
        /// </summary>
        /// <returns></returns>
        public DataTable GetPartsInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTable)
        {
            // The table or view name is supplied by the caller; everything else follows the usual
            // paging pattern.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject(strTable, ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取配件采购销售统计表List
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable getSalAndPurAmt(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over the purchase-and-sale statistics view.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getSalAndPurAmt", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件采购销售统计表");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取配件资料List;
        /// </summary>
        /// <returns></returns>
        public DataTable GetPurDismountingproductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over v_getPurDismountingproductinfo.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getPurDismountingproductinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        public DataTable GetProductPriceEdit(ref string PageCount, int PageIndex, string strWhereCondition)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Sorted by id with an empty direction and a page size of 100000, so a single page can
            // hold up to 100000 rows.
            dt = iPageDataHandle.GetDataObject("v_getproductpriceEdit", ref RecordCount,
                 PageIndex, strWhereCondition, "id", "", "获取价格中间表", 100000);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取配件假删除资料List;
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductNoDeleteInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over the view listing soft-deleted parts.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_GetProductNoDeleteInfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览假删除配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取配件回收站资料List;
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductrecycleDeleteInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over the recycle-log view. It reuses the soft-delete log label.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getrecycledellog", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览假删除配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }


        /// <summary>
        /// 获取已删除的库存配件信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStkBalanceByDeleteInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over the view of deleted stock-balance rows.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getStkBalanceBydelete", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览假删除配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取库存回收站信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStkBalanceRecycleInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern over the stock recycle view.
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_getbalanceRecycleinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览假删除配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }
        /// <summary>
        /// 获取配件List;
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductInFo(ref int intRecordCount, int intPageIndex, string strWhereCondition, string strview)
        {
            // Calls the DataSet overload with page size 1000000 and the sort text "id desc" given
            // as one argument. The record count goes straight to the caller's ref parameter, and
            // only Tables[0] is returned.
            DataSet dsReturn = new DataSet();
            dsReturn = iPageDataHandle.GetDataObject(ref intRecordCount, strview,
                intPageIndex, 1000000, strWhereCondition,
               "id desc");
            return dsReturn.Tables[0];
        }

        public DataTable GetProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same view as the five-argument GetProductInFo, but the caller sets the page size and
            // the log label differs.
            dt = iPageDataHandle.GetDataObject("v_getproductinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "获取所有产品信息", pagesize);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取所有需要同步的信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataTable GetProductSyncInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same paging pattern over the view of parts pending or done for sync, with the
            // caller's page size.
            dt = iPageDataHandle.GetDataObject("v_getproductSyncinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "获取需同步或已同步的配件信息", pagesize);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取所有需要同步的图片信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataTable GetProductImgInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same paging pattern over the view of part images pending or done for sync.
            dt = iPageDataHandle.GetDataObject("v_getproductImginfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "获取需同步或已同步的配件图片信息", pagesize);

            PageCount = RecordCount.ToString();
            return dt;
        }
        public DataTable SearchProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,
            string strTableName, int intDisplayNum)
        {
            int RecordCount = 0;

            DataTable dt = new DataTable();
            // The caller supplies both the table name and the page size (intDisplayNum), and the
            // log label is empty.
            dt = iPageDataHandle.GetDataObject(strTableName, ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "", intDisplayNum);
            PageCount = RecordCount.ToString();
            return dt;

        }

        /// <summary>
        /// 搜索配件列表信息,调拨单子从表方式添加配件到库存调拨单
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="typeid"></param>
        /// <param name="strSqlWhere"></param>
        /// <param name="ordername"></param>
        /// <returns></returns>
        public DataTable SearchStkAllotListInFo(ref string PageCount, int PageIndex, int Pagesize, string typeid, string strSqlWhere, string ordername)
        {

            // Slots 0 and 1 stay unset, and the values start at slot 2. The order is the where
            // text, page index, page size, type id, chain id and sort column.
            object[] objSqlParameters = new object[8];
            //出入参数说明如下：
            objSqlParameters[2] = strSqlWhere;

            objSqlParameters[3] = PageIndex;

            objSqlParameters[4] = Pagesize;

            objSqlParameters[5] = typeid;
            objSqlParameters[6] = _c.ToInt(LoginHelper.ChainId);
            objSqlParameters[7] = ordername;
            DataSet oraData = null;
            // Calls the overload without log text; the procedure must return the rows first and
            // the total second.
            oraData = oracleDataAccess.ExecuteDataSet("up_getAllotdetailproductinfo", objSqlParameters);
            // The total count is the first cell of the second table. If that table or row is
            // absent, the indexing throws.
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData.Tables[0];

        }

        /// <summary>
        /// 搜索配件列表信息,调拨单子从表方式添加配件到库存调拨单
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="typeid"></param>
        /// <param name="strSqlWhere"></param>
        /// <param name="ordername"></param>
        /// <returns></returns>
        public DataTable SearchStkCheckListInFo(ref string PageCount, int PageIndex, int Pagesize, string typeid, string strSqlWhere, string ordername)
        {

            // Same slot layout and result handling as SearchStkAllotListInFo, sent to
            // up_StkCheckList_GetInFo.
            object[] objSqlParameters = new object[8];
            //出入参数说明如下：
            objSqlParameters[2] = strSqlWhere;

            objSqlParameters[3] = PageIndex;

            objSqlParameters[4] = Pagesize;

            objSqlParameters[5] = typeid;
            objSqlParameters[6] = _c.ToInt(LoginHelper.ChainId);
            objSqlParameters[7] = ordername;
            DataSet oraData = null;
            oraData = oracleDataAccess.ExecuteDataSet("up_StkCheckList_GetInFo", objSqlParameters);
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData.Tables[0];

        }

        /// <summary>
        /// 搜索配件列表信息,销售退货单子从表方式添加配件到库存入库单
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="typeid"></param>
        /// <param name="strSqlWhere"></param>
        /// <param name="ordername"></param>
        /// <returns></returns>
        public DataTable SearchRentrnProductInFo(ref string PageCount, int PageIndex, int Pagesize, string CustomerID, string strSqlWhere, string ordername)
        {

            // The layout differs from the two methods above. The customer id comes first at slot
            // 2, and the chain id is last at slot 7, taken from LoginHelper without _c.ToInt.
            object[] objSqlParameters = new object[8];
            //出入参数说明如下：
            objSqlParameters[2] = CustomerID;

            objSqlParameters[3] = strSqlWhere;

            objSqlParameters[4] = PageIndex;

            objSqlParameters[5] = Pagesize;

            objSqlParameters[6] = ordername;
            objSqlParameters[7] = LoginHelper.ChainId;
            DataSet oraData = null;
            oraData = oracleDataAccess.ExecuteDataSet("up_getsalreturnproductinfo", objSqlParameters);
            // The total is read from the second table the same way as in the other
            // procedure-backed searches.
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData.Tables[0];

        }

        /// <summary>
        /// 搜索配件信息得到配件信息
        /// </summary>
        /// <param name="PageCount">总记录数</param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="typeid">1:入库单，2：出库单</param>
        /// <param name="strSqlWhere">配件信息过滤条件</param>
        /// <param name="ordername"></param>
        /// <param name="Customerid"></param>
        /// <param name="Dates">查询配件的时间</param>
        /// <returns></returns>
        public DataTable GetSaleReturnListInFo(ref string PageCount, int PageIndex, int Pagesize, string typeid, string strSqlWhere, string ordername, decimal Customerid, string dates)
        {

            // Slots 2 to 9 hold the where text, paging, type, chain, sort column, the decimal
            // customer id and the date text. Slots 0 and 1 stay unset.
            object[] objSqlParameters = new object[10];
            objSqlParameters[2] = strSqlWhere;
            objSqlParameters[3] = PageIndex;
            objSqlParameters[4] = Pagesize;
            objSqlParameters[5] = typeid;
            objSqlParameters[6] = _c.ToInt(LoginHelper.ChainId);
            objSqlParameters[7] = ordername;
            objSqlParameters[8] = Customerid;
            objSqlParameters[9] = dates;
            DataSet oraData = null;
            oraData = oracleDataAccess.ExecuteDataSet("up_SalReturnList_GetInFo", objSqlParameters);
            // The second table's first cell supplies the total; only the row table is returned.
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData.Tables[0];

        }

        public DataTable SearchPurProductInFo(ref string PageCount, int PageIndex, int Pagesize, string typeid, string strSqlWhere, string ordername)
        {

            // Slots 2 to 8 are used, and slot 6 carries a 0/1 system marker derived from
            // LoginHelper.SystemFlag.
            object[] objSqlParameters = new object[9];
            //出入参数说明如下：
            objSqlParameters[2] = strSqlWhere;

            objSqlParameters[3] = PageIndex;

            objSqlParameters[4] = Pagesize;

            objSqlParameters[5] = typeid;
            // SystemFlag "0" sends 0. Any other value, null included, sends 1.
            if (LoginHelper.SystemFlag == "0")
            {
                objSqlParameters[6] = 0;
            }
            else
            {
                objSqlParameters[6] = 1;
            }
            objSqlParameters[7] = _c.ToInt(LoginHelper.ChainId);
            objSqlParameters[8] = ordername;
            DataSet oraData = null;
            oraData = oracleDataAccess.ExecuteDataSet("up_PurchaseProductInFo_GetInFo", objSqlParameters);
            // The total is read from the second table, and only the rows are returned.
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData.Tables[0];

        }


        /// <summary>
        /// 搜索配件信息得到配件信息
        /// </summary>
        /// <param name="PageCount">总记录数</param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="Formulaid">1:配件采购查看该供应商所供配件，2：不看</param>
        /// <param name="strSqlWhere">配件信息过滤条件</param>
        /// <param name="ordername"></param>
        /// <returns></returns>
        public DataSet SearchProductInFo(ref string PageCount, int PageIndex, int Pagesize, string Formulaid, string strSqlWhere, string ordername)
        {

            // Slots 0 and 1 are unset. The tenant, chain and Formulaid pass through _c.ToInt, and
            // the current user id goes last at slot 9.
            object[] objSqlParameters = new object[10];
            //出入参数说明如下：
            objSqlParameters[2] = strSqlWhere;
            objSqlParameters[3] = PageIndex;
            objSqlParameters[4] = Pagesize;
            objSqlParameters[5] = _c.ToInt(LoginHelper.RentID);
            objSqlParameters[6] = _c.ToInt(LoginHelper.ChainId);
            objSqlParameters[7] = _c.ToInt(Formulaid);
            objSqlParameters[8] = ordername;
            objSqlParameters[9] = LoginHelper.UserId;
            DataSet oraData = null;
            // The whole DataSet is returned, while the total from its second table is also copied
            // into PageCount.
            oraData = oracleDataAccess.ExecuteDataSet("up_PurOrderProduct_GETiNfO", "", objSqlParameters);
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData;

        }


        /// <summary>
        /// 查询配件方案信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="Formulaid"></param>
        /// <param name="strSqlWhere"></param>
        /// <param name="ordername"></param>
        /// <returns></returns>
        public DataSet SearchPlanProductInFo(ref string PageCount, int PageIndex, int Pagesize, string Formulaid, string strSqlWhere, string ordername)
        {

            // Builds the same ten-slot array as the previous method and calls a procedure whose
            // name differs from it only in letter case.
            object[] objSqlParameters = new object[10];
            //出入参数说明如下：
            objSqlParameters[2] = strSqlWhere;
            objSqlParameters[3] = PageIndex;
            objSqlParameters[4] = Pagesize;
            objSqlParameters[5] = _c.ToInt(LoginHelper.RentID);
            objSqlParameters[6] = _c.ToInt(LoginHelper.ChainId);
            objSqlParameters[7] = _c.ToInt(Formulaid);
            objSqlParameters[8] = ordername;
            objSqlParameters[9] = LoginHelper.UserId;
            DataSet oraData = null;
            oraData = oracleDataAccess.ExecuteDataSet("up_PurOrderProduct_GetiNfO", "", objSqlParameters);
            // The total is extracted the same way, and the full DataSet is returned.
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData;

        }

        /// <summary>
        /// 获得配件采购价格
        /// </summary>
        /// <param name="rentid">租户ID</param>
        /// <param name="chainid">连锁ID</param>
        /// <returns>返回配件信息</returns>
        public DataTable SearchProductpriceInFo(string rentid,string chainid)
        {

            // The tenant and chain ids come from the arguments, not from LoginHelper, and are sent
            // as the given strings.
            object[] objSqlParameters = new object[3];

            //出入参数说明如下：
            objSqlParameters[1] =rentid; //租户ID
            objSqlParameters[2] =chainid;//连锁ID

            DataTable dt = new DataTable();
            // Passes an empty log text and returns the first table.
            dt = oracleDataAccess.ExecuteDataSet("up_GetProductprice", "", objSqlParameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据供应商产品关系查询配件记录信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pagesize"></param>
        /// <param name="strAggregate"></param>
        /// <returns></returns>
        public DataSet SearchProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,
            int pagesize, string strAggregate)
        {
            int RecordCount = 0;
            DataSet dt = new DataSet();
            // DataSet overload over v_PurOrderProdPrice, with an aggregate text and an empty
            // group-by.
            dt = iPageDataHandle.GetDataObject(ref RecordCount, "v_PurOrderProdPrice", PageIndex,
                 pagesize, strWhereCondition, SortField, SortDirectory, strAggregate, "");
            PageCount = RecordCount.ToString();
            return dt;

        }


        public DataSet SearchProductInFos(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,
            int pagesize, string strAggregate)
        {
            int RecordCount = 0;
            DataSet dt = new DataSet();
            // Same DataSet paging as above, over the sale-history view.
            dt = iPageDataHandle.GetDataObject(ref RecordCount, "v_getSaleHisInfo", PageIndex,
                 pagesize, strWhereCondition, SortField, SortDirectory, strAggregate, "");
            PageCount = RecordCount.ToString();
            return dt;

        }


        public DataSet SearchProductInFop(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,
            int pagesize, string strAggregate)
        {
            int RecordCount = 0;
            DataSet dt = new DataSet();
            // Same DataSet paging as above, over the purchase-record view.
            dt = iPageDataHandle.GetDataObject(ref RecordCount, "v_getpurrecordlistsiminfo", PageIndex,
                 pagesize, strWhereCondition, SortField, SortDirectory, strAggregate, "");
            PageCount = RecordCount.ToString();
            return dt;

        }
        /// <summary>
        /// 验证编码是否存在
        /// </summary>
        /// <param name="strCode">配件编码</param>
        /// <param name="strID">主键ID</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ValidateProductCodeIsExit(string strCode, string strID)
        {
            // An empty strID is the new-part case: flag 2 checks the code alone, with "0" as the
            // key. Any other strID, null included, takes flag 3 with the real key; the
            // GetProductInFo doc lists flag 3 as the edit-time check.
            if (strID == "")
            {
                // Returns true as soon as any row comes back; the rows themselves are not
                // inspected.
                if (this.GetProductInFo("0", strCode, "", 2).Rows.Count > 0)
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
                if (this.GetProductInFo(strID, strCode, "", 3).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 刪除配件資料
        /// </summary>
        /// <param name="strID">主鍵</param>
        /// <returns>返回刪除結果提示信息</returns>
        public string DeleteProductInFo(string strID, string strProductCode)
        {
           
            // Only the key is sent. The code is used just for the log text, which records the
            // action as a disable (停用); RunProductInFo is the re-enable counterpart.
            object[] objSqlParameters = new object[2];


            objSqlParameters[1] = strID;//主鍵
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 停用 配件编码为：'" + strProductCode + "'的信息。";

            // The cache is cleared after the procedure returns.
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_Delete", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 真刪除配件資料
        /// </summary>
        /// <param name="strID">主鍵</param>
        /// <returns>返回刪除結果提示信息</returns>
        public string TrueDeleteProductInFo(string strID, string strProductCode)
        {

            // Sends the key, the current user name, the chain and the tenant. A new BLLUser is
            // created on each call just to read the user name.
            object[] objSqlParameters = new object[5];


            objSqlParameters[1] = strID;//主鍵
            objSqlParameters[2] = new BLLUser().GetUserName();
            objSqlParameters[3] = LoginHelper.ChainId;
            objSqlParameters[4] = LoginHelper.RentID;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 删除 配件编码为：'" + strProductCode + "'的信息。";

            // The log marks this as a real delete (删除), unlike the disable in DeleteProductInFo.
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_TrueDelete", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 批量真删除配件資料
        /// </summary>
        /// <returns>返回刪除結果提示信息</returns>
        public string TrueDeleteProductByCheck()
        {

            // No part ids are sent. The log text describes removing parts that never moved in or
            // out of stock, and which rows qualify is decided inside up_Product_TrueDeleteByCheck
            // for this tenant and chain.
            object[] objSqlParameters = new object[3];
            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            string result = oracleDataAccess.ExecuteNonQuery("up_Product_TrueDeleteByCheck",
                               "[库存浏览] 批量删除未出入库配件资料信息。", "rMessage",
                                                objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }


        /// <summary>
        /// 啓用配件資料
        /// </summary>
        /// <param name="strID">主鍵</param>
        /// <returns>返回啓用結果提示信息</returns>
        public string RunProductInFo(string strID, string strProductCode)
        {
           
            // Re-enables a part by key, mirroring DeleteProductInFo's two-slot layout.
            object[] objSqlParameters = new object[2];

            objSqlParameters[1] = strID;//主鍵
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 启用 配件编码为：'" + strProductCode + "'的信息。";

            string result = oracleDataAccess.ExecuteNonQuery("up_Product_Run", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 提取到库存
        /// </summary>
        /// <param name="intProdid"></param>
        /// <param name="strProdCode"></param>
        /// <returns></returns>
        public string AddStkBalance(int intProdid, string strWhid, string strVendorId, string strStkID, string strProdCode)
        {
     
            // Slots 1 to 8 hold the tenant, chain, part id, warehouse, vendor, stock id, part code
            // and user. The tenant and chain are sent as read from LoginHelper.
            object[] objSqlParameters = new object[9];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = intProdid;//主鍵
            // A warehouse id of "0" is sent as an empty string. Any other value, null included, is
            // passed through unchanged.
            objSqlParameters[4] = strWhid == "0" ? "" : strWhid;
            objSqlParameters[5] = strVendorId;
            objSqlParameters[6] = strStkID;
            objSqlParameters[7] = strProdCode;
            objSqlParameters[8] = LoginHelper.UserId;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 提取到库存 配件编码为：'" + strProdCode + "'的信息。";
            // The cache is cleared before the insert, so it is dropped even when the procedure
            // then fails.
            CacheHelper.RemoveCacheByFile(strKey);
            String result = oracleDataAccess.ExecuteNonQuery("up_stkbalance_insert", strOperateLog, "rmessage", objSqlParameters).ToString();
            // A result of "1" is mapped to the fixed success text 提取成功！. Any other result text is
            // returned unchanged.
            if (result == "1")
            {
                return "提取成功！";          
            }
           
            else 
            {
                
                return result;
            }
        }

        /// <summary>
        /// 添加虚拟库存
        /// </summary>
        /// <param name="prodId"></param>
        /// <param name="stock">虚拟库存量</param>
        /// <returns></returns>
        public string AddVirtualStock(int prodId,int stock)
        {
            // The tenant, chain and user pass through _c.ToInt, and prodId and stock are sent as
            // ints.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objSqlParameters[3] = prodId;
            objSqlParameters[4] = stock;
            objSqlParameters[5] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            String result = oracleDataAccess.ExecuteNonQuery("up_virtualstock_update",  "", "rMessage", objSqlParameters).ToString();
            // "1" becomes the fixed success text 添加成功！, and anything else is returned as the
            // procedure produced it.
            if (result == "1")
            {
                return "添加成功！";
            }

            else
            {

                return result;
            }
        }

        //在配件-车型中新增助手
        public string ProductFitcar_helper(int prodId, string fitCarName)
        {
            // Links a car-model name to a part through up_ProductFitcar_helper, sending an empty
            // log text.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objSqlParameters[3] = prodId;
            objSqlParameters[4] = fitCarName;
            String result = oracleDataAccess.ExecuteNonQuery("up_ProductFitcar_helper", "", "rMessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 整批调整上下限
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="limit"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public int EditLotProductLimit(int flag, decimal limit, string strWhereCondition)
        {
            // flag, limit and the where text go in slots 1 to 3. This is the only method here that
            // returns the procedure call's int result directly rather than as text.
            object[] objSqlParameters = new object[4];

            //出入参数说明如下：

            objSqlParameters[1] = flag;
            objSqlParameters[2] = limit;
            objSqlParameters[3] = strWhereCondition;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 整批调整上下限 条件为flag:'" + flag + "',limit:'" + limit + "',where:'" + strWhereCondition + "'。";
            // Uses the overload without an output-name argument.
            int result = oracleDataAccess.ExecuteNonQuery("up_ProductLotLimit_Edit", strOperateLog, objSqlParameters);
            CacheHelper.RemoveCacheByFile(strKey);
            return result;

        }
        /// <summary>
        /// 批量修改条码管控
        /// </summary>
        /// <param name="Flag">0取消条码管控 1 主系统档案条码 2租户下子系统档案条码 3 连锁下所有档案条码 4 连锁下某个仓库条码 5 连锁下某个仓库某个配件条码 6选中配件批量统一下</param>
        /// <returns></returns>
        public string EditBackCode(string Flag)
        {
            // Flag is sent as text; the doc comment lists values 0 to 6. The tenant and chain
            // follow in slots 2 and 3.
            object[] objSqlParameters = new object[4];
            //出入参数说明如下：
            objSqlParameters[1] = Flag;
            objSqlParameters[2] = LoginHelper.RentID;
            objSqlParameters[3] = LoginHelper.ChainId;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 批量修改条码管控 条件为 租户:'" + LoginHelper.RentID + "',连锁:'" + LoginHelper.ChainId + "',操作人:'" + LoginHelper.UserId + "'。";

            // The log records the tenant, chain and user rather than the flag.
            string result = oracleDataAccess.ExecuteNonQuery("UP_IsBackCode_Edit", strOperateLog, objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 编辑整批调整价格信息
        /// </summary>
        /// <param name="setMoney"></param>
        /// <param name="refMoney"></param>
        /// <param name="bili"></param>
        /// <param name="strWhere"></param>
        /// <param name="dicimal"></param>
        /// <returns></returns>
        public string EditLotProduct(string setMoney , string refMoney, string bili, string strWhere,string dicimal)
        {
            // setMoney names the price being set, refMoney the reference price, bili the ratio,
            // and dicimal the decimal setting. All travel as strings.
            object[] objSqlParameters = new object[6];

            //出入参数说明如下：
            objSqlParameters[1] = setMoney;
            objSqlParameters[2] = refMoney;
            objSqlParameters[3] = bili;
            objSqlParameters[4] = strWhere;
            objSqlParameters[5] = dicimal;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 整批调整。";

            // This call uses "vmessage" in the position where most other writes use "rMessage".
            // The log line appends the setMoney value.
            string result = oracleDataAccess.ExecuteNonQuery("up_ProductLot_Edit", strOperateLog + "编辑整批信息中的" + setMoney + "价格", "vmessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 获取配件关于库存的资料
        /// </summary>
        /// <param name="strPID">主鍵</param>
        /// <returns>返回配件關於庫存的相關資料</returns>
        public DataTable GetProductInFoAboutStk(string strID)
        {
            // Returns the stock-related data for one part, served from the cache when possible.
            DataTable DT = new DataTable();
            object[] objSqlParameters = new object[2];

            objSqlParameters[1] = strID;//主鍵

            string strSQLLog = "   操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";
            strSQLLog += "(绑定产品信息关于在库存情况)ID：" + strID + "。";

            // The cache key is strKey + procedure name + id, so id "15" gives
            // "Bas_Productup_SalReturnProduct_VIEW15". On a miss, the procedure runs and its first
            // table is stored under the group "Bas_Product", the same text as strKey. Any write
            // that calls RemoveCacheByFile(strKey) therefore drops it.
            if (CacheHelper.IsValueNull(strKey + "up_SalReturnProduct_VIEW" + strID))
            {
                DT = oracleDataAccess.ExecuteDataSet("up_SalReturnProduct_VIEW", strSQLLog, objSqlParameters).Tables[0];
                CacheHelper.AddCache(DT, "Bas_Product", strKey + "up_SalReturnProduct_VIEW" + strID);
            }
            else
            {
                // On a cache hit, the stored table is returned without a database call, so its
                // data is only as fresh as the last clear of the group.
                DT = CacheHelper.GetDataTable(strKey + "up_SalReturnProduct_VIEW" + strID);
            }

           
            return DT;
        }

        /// <summary>
        /// The tenant and chain ids come from the arguments, not from LoginHelper. The method is
        /// void, so the procedure's result is not passed back to the caller.
        /// </summary>
        public void AddProductBarCode(string strName, string strCode, string strFitCar, string strAddressName, string strQty, string strID, string strFlagID, string strRentID, string strChainID)
        {
            
            object[] objSqlParameters = new object[10];

            //出入参数说明如下：
            objSqlParameters[1] = strID;//流水号
            objSqlParameters[2] = strRentID;//租户ID
            objSqlParameters[3] = strChainID;//连锁ID
            // The quantity text is parsed as a decimal and rounded down: "3.7" gives 3 and "-1.5"
            // gives -2. Null parses as 0, and non-numeric text throws FormatException before the
            // procedure runs.
            objSqlParameters[4] = Math.Floor(Convert.ToDecimal(strQty));//数量

            objSqlParameters[5] = strName;//配件名称
            objSqlParameters[6] = strFitCar;//通用车型名称
            objSqlParameters[7] = strCode;//配件编码
            objSqlParameters[8] = strAddressName;//产自地
            objSqlParameters[9] = strFlagID;//用户id
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 制作条形码 配件编码为：'" + strCode + "'的信息。";

            string result = oracleDataAccess.ExecuteNonQuery("up_BarCode_Insert", strOperateLog, "rMessage", objSqlParameters).ToString();
        }
        public DataTable GetBarCode(string strCondition)
        {
            DataTable DT = new DataTable();
            object[] objSqlParameters = new object[2];

            // The caller's condition text fills the single slot.
            objSqlParameters[1] = strCondition;//主鍵
            DT = oracleDataAccess.ExecuteDataSet("up_BarCode_GetInFo", "", objSqlParameters).Tables[0];

            return DT;
        }
        /// <summary>
        /// 查询参考件信息
        /// </summary>
        /// <param name="condition">参考编码条件</param>
        /// <returns></returns>
        public DataTable GetProductsByRefCode(string condition)
        {
            DataTable DT = new DataTable();
           
            // Reuses up_Product_GetInFo with query flag 6. The reference-code condition sits in
            // the code slot, and a fixed 1 sits in the key slot.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objSqlParameters[3] = 6;
            objSqlParameters[4] = condition;
            objSqlParameters[5] = 1; 

            DT = oracleDataAccess.ExecuteDataSet("up_Product_GetInFo", "", objSqlParameters).Tables[0];

            return DT;
        }
        /// <summary>
        /// 修改配件档案引用编码
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="RefCode"></param>
        /// <param name="RefName"></param>
        public void UpdateProductRefCode(int prodid, string RefCode, string RefName)
        {
            // Slots 1 to 5 hold the tenant, chain, part id, reference code and reference name.
            object[] objSqlParameters = new object[6];

            //出入参数说明如下：
            objSqlParameters[1] = LoginHelper.RentID;//租户ID
            objSqlParameters[2] = LoginHelper.ChainId;//连锁ID
            objSqlParameters[3] = prodid;
            objSqlParameters[4] = RefCode;
            objSqlParameters[5] = RefName;
            // The cache is cleared before the update, and the procedure result is not returned.
            CacheHelper.RemoveCacheByFile(strKey);
            string result = oracleDataAccess.ExecuteNonQuery("up_product_update", "[配件资料模块] 修改配件引用编码 配件ID为：'" + prodid + "'", "rMessage", objSqlParameters).ToString();
        }

        /// <summary>
        /// 设置模糊件库存上下限
        /// </summary>
        /// <param name="days"></param>
        /// <param name="uppervar"></param>
        /// <param name="lowervar"></param>
        /// <param name="normalvar"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public string UpdateStockLImit(int days, decimal uppervar, decimal lowervar, decimal normalvar, string begintime, string endtime, string where )
        {
            // Slots 1 to 7 hold days, three limit values, begin and end time text and the where
            // text. The procedure is given "vmessage".
            object[] objSqlParameters = new object[8];

            //出入参数说明如下：
            objSqlParameters[1] = days;
            objSqlParameters[2] = uppervar;
            objSqlParameters[3] = lowervar;
            objSqlParameters[4] = normalvar;
            objSqlParameters[5] = begintime;
            objSqlParameters[6] = endtime;
            objSqlParameters[7] = where;
            // The cache is cleared before the procedure runs.
            CacheHelper.RemoveCacheByFile(strKey);
            string result = oracleDataAccess.ExecuteNonQuery("up_ProducLimit_update", "[配件资料模块] 设置库存上下限", "vmessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 设置采购提醒库存上下限
        /// </summary>
        /// <param name="days"></param>
        /// <param name="uppervar"></param>
        /// <param name="lowervar"></param>
        /// <param name="normalvar"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <param name="where"></param>
        /// <param name="productid"></param>
        /// <returns></returns>
        public string UpdatePurLImit(int days, decimal uppervar, decimal lowervar, decimal normalvar, string begintime, string endtime, string where, string productid)
        {
            // Same layout as UpdateStockLImit plus the productid text in slot 8, sent to
            // up_PurchaseLimit_update.
            object[] objSqlParameters = new object[9];

            //出入参数说明如下：
            objSqlParameters[1] = days;
            objSqlParameters[2] = uppervar;
            objSqlParameters[3] = lowervar;
            objSqlParameters[4] = normalvar;
            objSqlParameters[5] = begintime;
            objSqlParameters[6] = endtime;
            objSqlParameters[7] = where;
            objSqlParameters[8] = productid;
            CacheHelper.RemoveCacheByFile(strKey);
            string result = oracleDataAccess.ExecuteNonQuery("up_PurchaseLimit_update", "[配件资料模块] 设置库存上下限 供应商为'" + productid + "'", "vmessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 设置采购提醒库存上下限
        /// </summary>
        /// <param name="uppervar"></param>
        /// <param name="lowervar"></param>
        /// <param name="normalvar"></param>
        /// <param name="productid"></param>
        /// <returns></returns>
        public string UpdatePurLImitOnly(decimal uppervar, decimal lowervar, decimal normalvar, decimal productid)
        {
            // Targets one part by id. The three limit values go in slots 1 to 3 and the decimal
            // part id in slot 4.
            object[] objSqlParameters = new object[5];

            //出入参数说明如下：
            objSqlParameters[1] = uppervar;
            objSqlParameters[2] = lowervar;
            objSqlParameters[3] = normalvar;
            objSqlParameters[4] = productid;
            CacheHelper.RemoveCacheByFile(strKey);
            string result = oracleDataAccess.ExecuteNonQuery("up_PurchaseLimitOnly_update", "[配件资料] 设置库存上下限" + " 配件ID为'" + productid + "'","vmessage", objSqlParameters).ToString();
            return result;
        }


        /// <summary>
        /// 配件合并,保留一个配件，其余配件删除（逻辑删除，ordeflag=2）,将其他配件的相关信息移到保留的配件下
        /// </summary>
        /// <param name="aProdid1"></param>
        /// <param name="aWhid1"></param>
        /// <param name="aVID1"></param>
        /// <param name="aProdid2"></param>
        /// <param name="aWhid2"></param>
        /// <param name="aVID2"></param>
        /// <returns></returns>
        public string ProductMerge(string aProdid1, string aWhid1, string aVID1, string aProdid2, string aWhid2, string aVID2)
        {
           
            // The tenant, chain, part ids and warehouse ids pass through _c.ToDecimal. Part 1 is
            // the one replaced and part 2 the one kept, as the log lines state.
            object[] objSqlParameters = new object[10];
            objSqlParameters[1] = XFrame.Util._c.ToDecimal(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToDecimal(LoginHelper.ChainId);
            objSqlParameters[3] = XFrame.Util._c.ToDecimal(aProdid1);
            objSqlParameters[4] = XFrame.Util._c.ToDecimal(aWhid1);
            // An empty vendor id is sent as -1, so "" becomes -1 while "12" goes through
            // _c.ToDecimal. The second vendor below follows the same rule.
            if (aVID1 == "")
            {
                objSqlParameters[5] = -1;
            }
            else
            {
                objSqlParameters[5] = XFrame.Util._c.ToDecimal(aVID1);
            }
            objSqlParameters[6] = XFrame.Util._c.ToDecimal(aProdid2);
            objSqlParameters[7] = XFrame.Util._c.ToDecimal(aWhid2);
            if (aVID2 == "")
            {
                objSqlParameters[8] = -1;
            }
            else
            {
                objSqlParameters[8] = XFrame.Util._c.ToDecimal(aVID2);
            }
            objSqlParameters[9] = LoginHelper.UserId;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 配件合并。";
            strOperateLog += "被替换的配件ID：" + aProdid1 + "。";
            strOperateLog += "被保留的产品ID：" + aProdid2 + "。";
            // This procedure is given "aMessage". The cache is cleared only after a normal return.
            string result = oracleDataAccess.ExecuteNonQuery("up_stkBalance_merge", strOperateLog, "aMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 配件合并,保留一个配件，其余配件删除（逻辑删除，ordeflag=2）,将其他配件的相关信息移到保留的配件下(手机系统用)
        /// </summary>
        /// <param name="BhbProductid"></param>
        /// <param name="BlProductid"></param>
        /// <param name="BhbVendorID"></param>
        /// <param name="BlVendorID"></param>
        /// <returns></returns>
        public string ProductMergeNew(string BhbProductid, string BlProductid, string BhbVendorID, string BlVendorID, System.Data.Common.DbTransaction objDbTransaction)
        {
          
            // The order here differs from ProductMerge. It is: replaced id, kept id, tenant,
            // chain, user, then the two vendor ids.
            object[] objSqlParameters = new object[8];
            objSqlParameters[1] = XFrame.Util._c.ToDecimal(BhbProductid);
            objSqlParameters[2] = XFrame.Util._c.ToDecimal(BlProductid);
            objSqlParameters[3] = XFrame.Util._c.ToDecimal(LoginHelper.RentID);
            objSqlParameters[4] = XFrame.Util._c.ToDecimal(LoginHelper.ChainId);
            objSqlParameters[5] = LoginHelper.UserId;
            // An empty vendor id is again sent as -1; both vendor slots use this rule.
            if (BhbVendorID == "")
            {
                objSqlParameters[6] = -1;
            }
            else
            {
                objSqlParameters[6] = XFrame.Util._c.ToDecimal(BhbVendorID);
            }
            if (BlVendorID == "")
            {
                objSqlParameters[7] = -1;
            }
            else
            {
                objSqlParameters[7] = XFrame.Util._c.ToDecimal(BlVendorID);
            }
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 配件合并。";
            strOperateLog += "被替换的配件ID：" + BhbProductid + "。";
            strOperateLog += "被保留的产品ID：" + BlProductid + "。";
            // Executed with the caller's DbTransaction, so committing or rolling back is left to
            // the caller. The cache is cleared right after the call, before the caller commits.
            string result = oracleDataAccess.ExecuteNonQuery(objDbTransaction, "up_Product_Merge", strOperateLog, "aMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 配件合并，所有门店同步合并
        /// </summary>
        /// <param name="ProdCode1"></param>
        /// <param name="ProdCode2"></param>
        /// <returns></returns>
        public string ProductMergeAllChain(string ProdCode1, string ProdCode2)
        {
            
            // Works on part codes rather than ids, and passes an empty log text; the doc states
            // the merge applies across all stores.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = XFrame.Util._c.ToDecimal(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToDecimal(LoginHelper.ChainId);
            objSqlParameters[3] = ProdCode1; 
            objSqlParameters[4] = ProdCode2;
            objSqlParameters[5] = LoginHelper.UserId; 
            string result = oracleDataAccess.ExecuteNonQuery("up_stkBalance_mergeAllChinain", "", "aMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        public DataTable GetProductMergeInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Fixed page size of 10 over the merge-candidate view.
            dt = iPageDataHandle.GetDataObject("v_getproductMergeinfo", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息", 10);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据配件编码 和仓库 查库存表的主键
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="whid"></param>
        /// <returns></returns>
        public string getStkId(string prodid, string whid)
        {
            // The part id goes in slot 3 and the warehouse id in slot 4. The tenant and chain are
            // sent as read from LoginHelper.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = prodid; //主鍵

            objSqlParameters[4] = whid; //仓库ID

            // This procedure is given "outmsg". The stock key comes back as the call's result
            // text.
            string result = oracleDataAccess.ExecuteNonQuery("up_saas_GetStkId", "", "outmsg", objSqlParameters).ToString();
            return result;
        }
        

        /// <summary>
        /// 批量修改供应商
        /// </summary>
        /// <param name="vid">配件id</param>
        /// <param name="vSupplyID">供应商id</param>
        /// <returns>更新结果</returns>
        public string EditProductSupply(string vid, string vSupplyID)
        {
            // Every value passes through _c.ToInt, including the supplier and user ids.
            object[] objSqlParameters = new Object[6];
            objSqlParameters[1] = _c.ToInt(vid);
            objSqlParameters[2] = _c.ToInt(vSupplyID);
            objSqlParameters[3] = _c.ToInt(LoginHelper.UserId);
            objSqlParameters[4] = _c.ToInt(LoginHelper.RentID);
            objSqlParameters[5] = _c.ToInt(LoginHelper.ChainId);

            //清空缓存
            CacheHelper.RemoveCacheByFile(strKey);

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 批量修改供应商 配件ID为'" + vid + "'。";

            return oracleDataAccess.ExecuteNonQuery("up_Product_EditSupply", strOperateLog, "rMessage", objSqlParameters).ToString();
        }

        /// <summary>
        /// 读取配件库存数
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public bool ReadProductQty(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Returns true when the filtered part has zero stock, judged from the first row of
            // v_ReadProductFqty.
            int RecordCount = 0;
            bool flag = false;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject("v_ReadProductFqty", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "读取配件库存数", 10);
            // No row for the condition counts as zero stock and returns true.
            if(dt.Rows.Count == 0)
                return flag = true;
            
            // The test compares text, so only a Fqty of exactly "0" passes. Any other text,
            // including a differently formatted zero, returns false.
            if(dt.Rows[0]["Fqty"].ToString() != "0")
                return flag = false;
            
            // PageCount is only set on this path; the two early returns leave the caller's value
            // untouched.
            PageCount = RecordCount.ToString();
            return true;
        }

        public string AllInsertProduct(string ProductID, string flag, string ChainID)
        {
           
            // The target chain id comes from the argument, while the tenant comes from
            // LoginHelper.
            object[] objSqlParameters = new object[5];

            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = ProductID;
            objSqlParameters[3] = flag;
            objSqlParameters[4] = ChainID;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 同步配件到其他门店 配件ID为'" + ProductID + "'。";

            string result = oracleDataAccess.ExecuteNonQuery("up_ALLProduct_Insert", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 修改配件档案同步到外网的表里
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="spec"></param>
        /// <param name="fitcarname"></param>
        /// <param name="DRAWINGNO"></param>
        /// <param name="brandname"></param>
        /// <param name="enginename"></param>
        /// <param name="address"></param>
        /// <param name="unitname"></param>
        /// <param name="typename"></param>
        /// <returns></returns>
        public string UpdatePRODUCTSYNCHRO(string code, string name, string spec, string fitcarname, string DRAWINGNO, string brandname, string enginename,
            string address, string unitname, string typename)
        {
           
            // The slot order differs from the parameter order: name comes before code, and brand
            // before the drawing number.
            object[] objSqlParameters = new object[13];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = name; //配件名称;
            objSqlParameters[4] = code;//配件编码
            objSqlParameters[5] = spec;//规格型号
            objSqlParameters[6] = fitcarname;//车型名称
            objSqlParameters[7] = brandname;//品牌名称
            objSqlParameters[8] = DRAWINGNO;//图号
            objSqlParameters[9] = enginename;//发动机类别
            objSqlParameters[10] = address;//产自地
            objSqlParameters[11] = unitname;//计量单位名称
            objSqlParameters[12] = typename;//配件类别
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 同步配件到外网 配件编码为'" + code + "'。";


            // Clears the product cache after the sync insert returns.
            string result = oracleDataAccess.ExecuteNonQuery("UP_PRODUCTSYNCHRO_Insert", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        public string MainAuditProduct(string ProductID,string strProductCode)
        {
            // Only the key is sent; the code is used only in the log.
            object[] objSqlParameters = new object[2];


            objSqlParameters[1] = ProductID;//主鍵
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 总店审核配件：'" + strProductCode + "'的信息。";

            string result = oracleDataAccess.ExecuteNonQuery("up_Product_Audit", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 总店审核配件更新分店属性信息
        /// </summary>
        /// <param name="objProduct"></param>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public string EditProductProperties(BAS_PRODUCTEntity objProduct,string strCode)
        {

            // Thirty-two values fill slots 1 to 32, and the tenant id is last. The part is
            // identified by strCode, not by the entity's ID.
            object[] objSqlParameters = new object[33];

            //出入参数说明如下：
            objSqlParameters[1] = strCode;//配件编码
            objSqlParameters[2] = objProduct.NAME;//配件名称
            objSqlParameters[3] = objProduct.ENGLISHNAME;// 配件英文名
            objSqlParameters[4] = objProduct.TYPEID_;//配件类别ID
            objSqlParameters[5] = objProduct.UNITID_;//单位编码
            // Unlike the add and edit paths, the entity's own BARCODE is sent rather than one
            // derived from the code.
            objSqlParameters[6] = objProduct.BARCODE;//条形码
            objSqlParameters[7] = objProduct.FEATURECODES;//特性码
            objSqlParameters[8] = objProduct.BRANDID_;
            objSqlParameters[9] = objProduct.FITCARID_;//通用车型编码
            objSqlParameters[10] = objProduct.ENGINEID_;//发动机类别编码
            objSqlParameters[11] = objProduct.ADDRESS_;//产自地编码
            objSqlParameters[12] = objProduct.PROTECTQUALITYDATE;////质保期(月)    
            objSqlParameters[13] = objProduct.PACKNUMBER;////包装数量   
            objSqlParameters[14] = objProduct.WEIGHT; ////重量
            objSqlParameters[15] = objProduct.VOLUME;//// 体积
            objSqlParameters[16] = objProduct.REMARK;//// 备注
            objSqlParameters[17] = objProduct.KIDNDID;/////类型（正品和副厂）1,正品2,副厂
            objSqlParameters[18] = objProduct.MODIFYER;//修改人
            objSqlParameters[19] = objProduct.PARTID;//part配件类别ID
            objSqlParameters[20] = objProduct.REFERSCODE;//引用编码
            objSqlParameters[21] = objProduct.REFERSNAME;//引用名称
            objSqlParameters[22] = objProduct.COLORID;//颜色ID
            objSqlParameters[23] = objProduct.SPEC;//规格型号
            objSqlParameters[24] = objProduct.DRAWINGNO;//图号
            objSqlParameters[25] = objProduct.UNITNAME;//计量单位名称
            objSqlParameters[26] = objProduct.FITCARNAME;//通用车型的名称
            objSqlParameters[27] = objProduct.BRANDNAME;//品牌名称
            objSqlParameters[28] = objProduct.ENGINENAME;//发动机类别的名称
            objSqlParameters[29] = objProduct.ADDRESSNAME;//产自地的名称
            objSqlParameters[30] = objProduct.TYPENAME;//配件类别名称
            objSqlParameters[31] = objProduct.COLORNAME;//颜色名称
            objSqlParameters[32] = LoginHelper.RentID;//租户ID

            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 总店同步配件属性信息 编码为：'" + strCode + "'的信息。";

            // The cache is cleared after the properties update returns.
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_EditProperties", strOperateLog, "rMessage", objSqlParameters).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        public DataTable GetCarMenuInfo(int intFlag, string strOperateLog, int strParentID)
        {

            object[] objSqlParameters = new object[4];

            //出入参数说明如下：
            objSqlParameters[1] = intFlag;//查询标志
            // A parent id of 0 is sent as -1, so 0 becomes -1 while 12 stays 12. The same mapping
            // appears in the other tree lookups below.
            objSqlParameters[2] = strParentID == 0 ? -1 : strParentID;//查询条件
            objSqlParameters[3] = LoginHelper.RentID;//租户ID

            return oracleDataAccess.ExecuteDataSet("up_CarMenu_GetInFo", strOperateLog, objSqlParameters).Tables[0];
        }
        public DataTable GetProductNameInfo(int intFlag, string strOperateLog, int strParentID, string strWhere)
        {

            // Slot 4 stays unset here. The overload below fills it with a chain id for the same
            // procedure.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = intFlag;//查询标志
            objSqlParameters[2] = strParentID == 0 ? -1 : strParentID;//查询条件
            objSqlParameters[3] = strWhere;
            return oracleDataAccess.ExecuteDataSet("up_ProductName_GetInFo", strOperateLog, objSqlParameters).Tables[0];
        }
        public DataTable GetProductNameInfo(int intFlag, string strOperateLog, int strParentID, string strWhere, string strChainid, int intTag)
        {

            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = intFlag;//查询标志
            objSqlParameters[2] = strParentID == 0 ? -1 : strParentID;//查询条件
            objSqlParameters[3] = strWhere;
            // The chain id is sent as the given string.
            objSqlParameters[4] = strChainid;

            return oracleDataAccess.ExecuteDataSet("up_ProductName_GetInFo", strOperateLog, objSqlParameters).Tables[0];
        }
        public DataTable GetProductNameInfo(int intFlag, string strOperateLog, string strParentID, string strWhere, string strchainid)
        {

            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = intFlag;//查询标志
            // The string form of the parent rule: "0" becomes "-1". This overload calls
            // up_ProductType_GetInFo, a different procedure from the two int overloads.
            objSqlParameters[2] = strParentID == "0" ? "-1" : strParentID;//查询条件
            objSqlParameters[3] = strWhere;
            objSqlParameters[4] = strchainid;
            return oracleDataAccess.ExecuteDataSet("up_ProductType_GetInFo", strOperateLog, objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 获得名称树
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public DataSet GetNameTreeInfo(int strID)
        {

            object[] objSqlParameters = new object[2];

            //出入参数说明如下：

            objSqlParameters[1] = strID;//查询标志

            // Returns the whole DataSet rather than its first table.
            return oracleDataAccess.ExecuteDataSet("up_nametree_GetInFo", "", objSqlParameters);
        }

        public DataSet GetTypeTreeInfo(int strID)
        {

            object[] objSqlParameters = new object[2];

            //出入参数说明如下：

            objSqlParameters[1] = strID;//查询标志
            // Same shape as GetNameTreeInfo, for the type tree.
            return oracleDataAccess.ExecuteDataSet("up_TypeTree_GetInFo", "", objSqlParameters);
        }
        /// <summary>
        /// 根据父类查询名称树
        /// </summary>
        /// <returns></returns>
        public DataTable SearcheProductName(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pagesize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Pages over the xt_nametree table directly, with an empty log label.
            dt = iPageDataHandle.GetDataObject("xt_nametree", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "",pagesize);
            PageCount = RecordCount.ToString();
            return dt;
        }

        public DataTable GetCarKindMenuInfo(int intFlag, string strkind, string strOperateLog, int strParentID)
        {

            object[] objSqlParameters = new object[5];

            //出入参数说明如下：
            objSqlParameters[1] = intFlag;//查询标志
            objSqlParameters[2] = strkind;//查询条件
            // The parent rule (0 becomes -1) is applied in slot 3, after the kind text in slot 2.
            objSqlParameters[3] = strParentID == 0 ? -1 : strParentID;//查询条件
            objSqlParameters[4] = LoginHelper.RentID;//租户ID
            return oracleDataAccess.ExecuteDataSet("up_CarMenukind_GetInFo", strOperateLog, objSqlParameters).Tables[0];
        }
        public DataTable GetMenuInfoByName(int intFlag, string strOperateLog, string strName)
        {

            object[] objSqlParameters = new object[4];

            //出入参数说明如下：
            objSqlParameters[1] = intFlag;//查询标志
            // The name text is the lookup condition, and the tenant follows in slot 3.
            objSqlParameters[2] = strName;//查询条件
            objSqlParameters[3] = LoginHelper.RentID;//租户ID

            return oracleDataAccess.ExecuteDataSet("up_CarMenu_GetInFoByName", strOperateLog, objSqlParameters).Tables[0];
        }
        public DataTable GetMenuInfoByCode(int intFlag, string strOperateLog, string strCode)
        {

            object[] objSqlParameters = new object[4];

            //出入参数说明如下：
            objSqlParameters[1] = intFlag;//查询标志
            // Same layout as GetMenuInfoByName, keyed by code.
            objSqlParameters[2] = strCode;//查询条件
            objSqlParameters[3] = LoginHelper.RentID;//租户ID

            return oracleDataAccess.ExecuteDataSet("up_CarMenu_GetInFoByCode", strOperateLog, objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 配件编码
        /// </summary>
        /// <param name="intFlag"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intID"></param>
        /// <returns></returns>
        public DataTable GetCode(int intFlag, string strOperateLog, int intID)
        {

            object[] objSqlParameters = new object[4];
            //出入参数说明如下：
            objSqlParameters[1] = intFlag;//查询标志
            // The id is sent as an int, and the tenant is appended in slot 3.
            objSqlParameters[2] =intID;//查询条件
            objSqlParameters[3] = LoginHelper.RentID;
            return oracleDataAccess.ExecuteDataSet("up_ProductCode_GetInFo", strOperateLog, objSqlParameters).Tables[0];
        }



        /// <summary>
        /// 配件链接配置信息
        /// </summary>
        /// <param name="NameCode">配件编码</param>
        /// <param name="CarCode">配件型号</param>
        /// <param name="strNameCode">配件链接的最高类别</param>
        /// <param name="strCarCode">车型链接的最高类别</param>
        /// <returns></returns>
        public DataSet GetProductConfigureInFo(string NameCode, string CarCode, ref string strNameCode, ref string strCarCode)
        {

            // Slots 0 to 2 stay unset. The name code, car code, tenant and chain fill slots 3 to
            // 6.
            object[] objSqlParameters = new object[7];

            //出入参数说明如下：
            objSqlParameters[3] = NameCode;
            objSqlParameters[4] = CarCode;
            objSqlParameters[5] = LoginHelper.RentID;//租户ID
            objSqlParameters[6] = LoginHelper.ChainId;//连锁ID

            DataSet ds = null;
            ds = oracleDataAccess.ExecuteDataSet("up_product_configure", "获取库存进出汇总报表", objSqlParameters);
            // The highest name-link category is the first cell of the second table, or "00" when
            // that table has no rows.
            if (ds.Tables[1].Rows.Count > 0)
            {
                strNameCode = ds.Tables[1].Rows[0][0].ToString();
            }
            else
            {
                strNameCode = "00";
            }
            // The car-link category comes from the third table the same way, defaulting to "00". A
            // result with fewer than three tables makes the indexing throw.
            if (ds.Tables[2].Rows.Count > 0)
            {
                strCarCode = ds.Tables[2].Rows[0][0].ToString();
            }
            else
            {
                strCarCode = "00";
            }
            return ds;
        }


        /// <summary>
        /// 从指定租户连锁下的提取指定配件到配件档案
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="whid"></param>
        /// <param name="vendorid"></param>
        /// <param name="v_stkid"></param>
        /// <returns></returns>
        public string CopyByOtherChain(string prodid, string whid, string vendorid, string v_stkid, float consultprice,string isZenberex)
        {
            // The chain, tenant and user come from LoginHelper. The source part, warehouse, vendor
            // and stock ids, the float reference price and the isZenberex text come from the
            // arguments.
            object[] objSqlParameters = new object[10];
            //出入参数说明如下：
            objSqlParameters[1] = prodid;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = LoginHelper.RentID;
            objSqlParameters[4] = LoginHelper.UserId; 
            objSqlParameters[5] = whid;
            objSqlParameters[6] = vendorid;
            objSqlParameters[7] = v_stkid; 
            objSqlParameters[8] = consultprice;
            objSqlParameters[9] = isZenberex;
            string strOperateLog = "";
            strOperateLog += "[配件资料模块] 从指定租户连锁下的提取指定配件到配件档案 配件ID为'" + prodid + "'。";
            // The cache is cleared before the copy runs.
            CacheHelper.RemoveCacheByFile(strKey);
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_CopyByOtherChain", strOperateLog, "rMessage", objSqlParameters).ToString();
            return result;
        }


        public string EditProductNameAndCar(string strName, string strID, int intFlag, string strParent, string strCode, string strKind,string strRemark)
        {
            // The id and parent pass through _c.ToInt. intFlag selects what
            // up_Product_EditNameAndCar changes, and the tenant and chain go last.
            object[] objSqlParameters = new object[10];

            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strID);
            objSqlParameters[2] = strName;
            objSqlParameters[3] = intFlag;
            objSqlParameters[4] = XFrame.Util._c.ToInt(strParent);
            objSqlParameters[5] = strCode; 
            objSqlParameters[6] = strKind;
            objSqlParameters[7] = strRemark;
            objSqlParameters[8] = LoginHelper.RentID;
            objSqlParameters[9] = LoginHelper.ChainId;

            return oracleDataAccess.ExecuteNonQuery("up_Product_EditNameAndCar", "[配件名称车型维护] 修改 名称及车型列表的名称和编码 ID为'" + strID + "'", "rMessage", objSqlParameters).ToString();

        }
        //车型树添加
        public string AddProductCar(string strName, string strCode, string strParentID, string strKind, string strRemark)
        {

            // Slots 5, 6, 7 and 11 carry fixed values ("", -1, "", 0). The user id and user name
            // fill slots 9 and 10, and the user name comes from a new BLLUser.
            object[] objSqlParameters = new object[14];

            //出入参数说明如下：
            objSqlParameters[1] = strName;//车型名称
            objSqlParameters[2] = strCode;//车型编码
            objSqlParameters[3] = XFrame.Util._c.ToInt(strParentID);//父类
            objSqlParameters[4] = strKind;//种类
            objSqlParameters[5] = "";
            objSqlParameters[6] = -1;
            objSqlParameters[7] = "";
            objSqlParameters[8] = strRemark;
            objSqlParameters[9] = LoginHelper.UserId;
            objSqlParameters[10] = new BLLUser().GetUserName();
            objSqlParameters[11] = 0;
            objSqlParameters[12] = LoginHelper.RentID;
            objSqlParameters[13] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteNonQuery("up_Carmodel_Insert", "[配件名称车型维护] 新增 车型列表信息 编码为'" + strCode + "'", "rMessage", objSqlParameters).ToString();
        }
        //名称树添加
        public string AddProductName(string strName, string strCode, string strParentID, string strKind, string strRemark)
        {

            // Identical layout to AddProductCar, sent to up_NameTree_Insert.
            object[] objSqlParameters = new object[14];

            //出入参数说明如下：
            objSqlParameters[1] = strName;
            objSqlParameters[2] = strCode;
            objSqlParameters[3] = XFrame.Util._c.ToInt(strParentID);
            objSqlParameters[4] = strKind;
            objSqlParameters[5] = "";
            objSqlParameters[6] = -1;
            objSqlParameters[7] = "";
            objSqlParameters[8] = strRemark;
            objSqlParameters[9] = LoginHelper.UserId;
            objSqlParameters[10] = new BLLUser().GetUserName();
            objSqlParameters[11] = 0;
            objSqlParameters[12] = LoginHelper.RentID;
            objSqlParameters[13] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteNonQuery("up_NameTree_Insert", "[配件名称车型维护] 新增 名称列表信息 编码为'" + strCode + "'", "rMessage", objSqlParameters).ToString();
        }
        //车型树删除
        public string DeleteProductCar(string strId)
        {

            // Only the id is sent, after passing through _c.ToInt.
            object[] objSqlParameters = new object[2];

            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);

            return oracleDataAccess.ExecuteNonQuery("up_Carmodel_Delete", "[配件名称车型维护] 删除 车型列表 ID为'" + strId + "'", "rMessage", objSqlParameters).ToString();
        }
        //名称树删除
        public string DeleteProductName(string strId)
        {

            // Same single-slot layout for the name tree.
            object[] objSqlParameters = new object[2];

            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);

            return oracleDataAccess.ExecuteNonQuery("up_Nametree_Delete", "[配件名称车型维护] 删除 名称列表 ID为'" + strId + "'", "rMessage", objSqlParameters).ToString();
        }
        //名称树新增别名
        public string AddAliasInFo(string strMid, string strName, string strRemarks)
        {

            // Slots 1 to 7 hold the parent id, alias name, remarks, user id, user name, tenant and
            // chain. This call passes no output-name argument.
            object[] objSqlParameters = new object[8];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strMid);
            objSqlParameters[2] = strName;
            objSqlParameters[3] = strRemarks;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();
            objSqlParameters[6] = LoginHelper.RentID;
            objSqlParameters[7] = LoginHelper.ChainId;

            return oracleDataAccess.ExecuteNonQuery("up_NameAlias_Insert", "[配件名称车型维护] 新增 名称树名称对应的别名 名称为'" + strName + "'", objSqlParameters).ToString();
        }
        /// <summary>
        /// 车型树新增别名
        /// </summary>
        /// <param name="strMid"></param>
        /// <param name="strName"></param>
        /// <param name="strRemarks"></param>
        /// <returns></returns>
        public string AddCarAliasInFo(string strMid, string strName, string strRemarks)
        {
            // The car-tree version stops at the user name and sends no tenant or chain.
            object[] objSqlParameters = new object[6];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strMid);
            objSqlParameters[2] = strName;
            objSqlParameters[3] = strRemarks;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();
            return oracleDataAccess.ExecuteNonQuery("up_CarAlias_Insert", "[配件名称车型维护] 新增 车型树名称对应的别名 名称为'" + strName + "'", objSqlParameters).ToString();
        }
        /// <summary>
        /// 名称树编辑别名
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="strName"></param>
        /// <param name="strRemarks"></param>
        /// <returns></returns>
        public string EditAliasInFo(string strId, string strName, string strRemarks)
        {

            // Same layout as AddAliasInFo, keyed by the alias id.
            object[] objSqlParameters = new object[8];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);
            objSqlParameters[2] = strName;
            objSqlParameters[3] = strRemarks;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();
            objSqlParameters[6] = LoginHelper.RentID;
            objSqlParameters[7] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteNonQuery("up_NameAlias_Edit", "[配件名称车型维护] 编辑 名称树名称对应的别名 ID为'" + strId + "'", objSqlParameters).ToString();
        }
        /// <summary>
        /// 车型树编辑别名
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="strName"></param>
        /// <param name="strRemarks"></param>
        /// <returns></returns>
        public string EditCarAliasInFo(string strId, string strName, string strRemarks)
        {
            // The car-tree edit also sends no tenant or chain.
            object[] objSqlParameters = new object[6];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);
            objSqlParameters[2] = strName;
            objSqlParameters[3] = strRemarks;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();
            return oracleDataAccess.ExecuteNonQuery("up_CarAlias_Edit", "[配件名称车型维护] 编辑 车型树名称对应的别名 ID为'" + strId + "'", objSqlParameters).ToString();
        }
        //名称树删除别名
        public string DeleteAliasInFo(string strId, string strMid)
        {

            // Both ids pass through _c.ToInt, followed by the tenant and chain.
            object[] objSqlParameters = new object[5];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);
            objSqlParameters[2] = XFrame.Util._c.ToInt(strMid);
            objSqlParameters[3] = LoginHelper.RentID;
            objSqlParameters[4] = LoginHelper.ChainId;

            return oracleDataAccess.ExecuteNonQuery("up_NameAlias_Delete", "[配件名称车型维护] 删除 名称树名称对应的别名 ID为'" + strId + "'", "rMessage", objSqlParameters).ToString();
        }
        //车型树删除别名
        public string DeleteCarAliasInFo(string strId, string strMid)
        {
            // The car-tree delete sends only the two ids.
            object[] objSqlParameters = new object[3];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);
            objSqlParameters[2] = XFrame.Util._c.ToInt(strMid);
            return oracleDataAccess.ExecuteNonQuery("up_CarAlias_Delete", "[配件名称车型维护] 删除 车型树名称对应的别名 ID为'" + strId + "'", "rMessage", objSqlParameters).ToString();
        }
        /// <summary>
        /// 通过别名ID获取名称树的别名信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetAliasByID(string ID)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Builds the condition text, which starts with " and" like the other conditions in
            // this class, and reads page 1 with an empty sort.
            dt = iPageDataHandle.GetDataObject("v_getNameAliasinfo", ref RecordCount,
                 1, " and id=" + XFrame.Util._c.ToInt(ID) +" and rentid="+LoginHelper.RentID+"and chainid="+LoginHelper.ChainId, "", "", "根据ID获取别名信息");

            return dt;
        }
        /// <summary>
        /// 通过MID获取名称树的别名信息
        /// </summary>
        /// <param name="MID"></param>
        /// <returns></returns>
        public DataTable GetAliasByMID(string MID)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // The condition filters the alias view by name-tree id, tenant and chain.
            dt = iPageDataHandle.GetDataObject("v_getNameAliasinfo", ref RecordCount,
                 1, " and mid=" + XFrame.Util._c.ToInt(MID) + " and rentid=" + LoginHelper.RentID + " and chainid=" + LoginHelper.ChainId, "", "", "根据MID获取名称别名信息");

            return dt;
        }
        /// <summary>
        /// 通过别名ID获取车型别名信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetCarAliasByID(string ID)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // The car-alias lookup by id filters on id alone, with no tenant or chain.
            dt = iPageDataHandle.GetDataObject("v_getCaraliasinfo", ref RecordCount,
                 1, " and id=" + XFrame.Util._c.ToInt(ID), "", "", "根据ID获取车型别名信息");

            return dt;
        }
        /// <summary>
        /// 通过MID获取车型别名信息
        /// </summary>
        /// <param name="MID"></param>
        /// <returns></returns>
        public DataTable GetCarAliasByMID(string MID)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // The car-alias lookup by mid also filters on mid alone.
            dt = iPageDataHandle.GetDataObject("v_getCaraliasinfo", ref RecordCount,
                 1, " and mid=" + XFrame.Util._c.ToInt(MID), "", "", "根据MID获取车型别名信息");

            return dt;
        }
        /// <summary>
        /// 名称树新增示意图
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="UrlName"></param>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public string InsertNameImgInFo(string strId, string UrlName, string strUrl)
        {

            // The url goes in slot 2 and the name in slot 3, the reverse of the parameter order.
            object[] objSqlParameters = new object[6];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);
            objSqlParameters[2] = strUrl;
            objSqlParameters[3] = UrlName;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();

            return oracleDataAccess.ExecuteNonQuery("UP_NAMEIMG_Insert", "[配件名称车型维护] 编辑 名称树名称对应的别名 ID为'" + strId + "'", objSqlParameters).ToString();
        }
        /// <summary>
        /// 车型树新增示意图
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="UrlName"></param>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public string InsertcarImgInFo(string strId, string UrlName, string strUrl)
        {

            // Same layout as InsertNameImgInFo, sent to UP_carimg_Insert.
            object[] objSqlParameters = new object[6];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(strId);
            objSqlParameters[2] = strUrl;
            objSqlParameters[3] = UrlName;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();

            return oracleDataAccess.ExecuteNonQuery("UP_carimg_Insert", "[配件车型维护] 编辑 名称树名称对应的别名 ID为'" + strId + "'", objSqlParameters).ToString();
        }
        /// <summary>
        /// 自动生成配件编码
        /// </summary>
        /// <param name="strProdId"></param>
        /// <returns></returns>
        public string ReceiveProdCode(string strProdId)
        {
            // The tenant, chain and part id pass through _c.ToInt. The generated code comes back
            // as the call's result text.
            object[] objSqlParameters = new object[4];
            //出入参数说明如下：
            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objSqlParameters[3] = XFrame.Util._c.ToInt(strProdId);
            return oracleDataAccess.ExecuteNonQuery("up_PartCode_Build", "自动生成 ID为'" + strProdId + "'", objSqlParameters).ToString();
        }

        //获取当前图片信息
        /// <summary>
        /// 通过名称id获取图片信息
        /// </summary>
        /// <param name="NameID"></param>
        /// <returns></returns>
        public DataTable GetImgInfoByNameID(string NameID)
        {

            // The name id is sent as the given string. The log adds the time and the user.
            object[] objSqlParameters = new object[2];

            objSqlParameters[1] = NameID;//主键



            string strSQLLog = "   操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";

            return oracleDataAccess.ExecuteDataSet("Up_NameImg_GETINFO", "通过名称id获取图片信息" + strSQLLog, objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 通过车型id获取图片信息
        /// </summary>
        /// <param name="CarID"></param>
        /// <returns></returns>
        public DataTable GetImgInfoByCarID(string CarID)
        {

            // Same layout as GetImgInfoByNameID, for car ids.
            object[] objSqlParameters = new object[2];

            objSqlParameters[1] = CarID;//主键



            string strSQLLog = "   操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";

            return oracleDataAccess.ExecuteDataSet("Up_CarImg_GETINFO", "通过车型id获取图片信息" + strSQLLog, objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 编辑配件档案价格
        /// </summary>
        /// <param name="objProduct">配件资料实体类对象</param>
        /// <returns>返回编辑结果提示信息</returns>
        public string EditProductPriceInFo(BAS_PRODUCTEntity objProduct)
        {
           
            // Fourteen values: the part id, twelve price and limit fields, and the current user as
            // modifier.
            object[] objSqlParameters = new object[15];

            //出入参数说明如下：
            objSqlParameters[1] = objProduct.ID;//流水号ID
            objSqlParameters[2] = objProduct.WHOLESALEPRICE;//批发价格
            objSqlParameters[3] = objProduct.SALMINUMUMPRICE;//销售最低价
            objSqlParameters[4] = objProduct.SAL3PACKETSPRICE;//销售包和价
            objSqlParameters[5] = objProduct.RETAILPRICE;//零售价格
            objSqlParameters[6] = objProduct.SALSPECIAL;//销售特殊价
            objSqlParameters[7] = objProduct.SALLARGEPRICE;//销售大客户价
            objSqlParameters[8] = objProduct.TRANSFERPRICE;//调拨价格
            objSqlParameters[9] = objProduct.SALRETAILPRICE;//销售零售价
            objSqlParameters[10] = objProduct.COUNTERCLAIMPRICE;//索赔价格
            objSqlParameters[11] = objProduct.UPFLOAT;//价格上限浮动
            objSqlParameters[12] = objProduct.DOWNFLOAT;//价格下限浮动
            objSqlParameters[13] = objProduct.BATCHNUMBER;//起订量
            objSqlParameters[14] = LoginHelper.UserId;//修改人

            string strOperateLog = "";
            strOperateLog += "[配件档案模块] 编辑 配件价格管理 配件ID为'" + objProduct.ID + "'";
            // The cache is cleared before the price update runs.
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_ProductPrice_Edit", strOperateLog, objSqlParameters).ToString();
        }
        /// <summary>
        /// 编辑整批调整价格信息
        /// </summary>
        /// <param name="FlagID">1=编辑门店所有价格，2=编辑库存上下限，3=编辑配件名称，4=编辑供应商，5=仓库的转移</param>
        /// <param name="UpdateStr">编辑价格的字段（例子：SALLARGEPRICE、COUNTERCLAIMPRICE、SAL3PACKETSPRICE、SALRETAILPRICE、SALSPECIAL、SALMINUMUMPRICE）</param>
        /// <param name="StrWhere">where条件</param>
        /// <returns></returns>
        public string EdtiProductBatch(int FlagID, string UpdateStr, string StrWhere)
        {
           
            // UpdateStr names the price column to change, and StrWhere limits the rows. Both go to
            // up_ProductBatch_Edit as text.
            object[] objSqlParameters = new object[4];
            objSqlParameters[1] = FlagID;
            objSqlParameters[2] = UpdateStr;
            objSqlParameters[3] = StrWhere;
            //清空缓存
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_ProductBatch_Edit", "[配件整批调整] 配件整批调整FlagID为'" + FlagID + "'，where为'" + StrWhere + "'，改动了'" + UpdateStr + "'", objSqlParameters).ToString();
        }

        /// <summary>
        /// 编辑整批调整价格信息
        /// </summary>
        /// <param name="FlagID">1=编辑门店所有价格，2=编辑库存上下限，3=编辑配件名称，4=编辑供应商，5=仓库的转移</param>
        /// <param name="UpdateStr">编辑价格的字段（例子：SALLARGEPRICE、COUNTERCLAIMPRICE、SAL3PACKETSPRICE、SALRETAILPRICE、SALSPECIAL、SALMINUMUMPRICE）</param>
        /// <param name="StrWhere">where条件</param>
        /// <returns></returns>
        public string EdtiProductBatchEx(int FlagID, string UpdateStr, string StrWhere, string prodName, int prodID)
        {
            // Adds the part name and id to the EdtiProductBatch layout for up_ProductBatch_EditEx.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = FlagID;
            objSqlParameters[2] = UpdateStr;
            objSqlParameters[3] = StrWhere;
            objSqlParameters[4] = prodName;
            objSqlParameters[5] = prodID;
            //清空缓存
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_ProductBatch_EditEx", "[配件整批调整] 配件整批调整FlagID为'" + FlagID + "'，where为'" + StrWhere + "'，改动了'" + UpdateStr + "'", objSqlParameters).ToString();
        }
        public DataTable GetReportProductPriceInfoEdit(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory,int pageSize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same paging pattern over v_ReportProductPriceEdit, with an empty log label.
            dt = iPageDataHandle.GetDataObject("v_ReportProductPriceEdit", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "",pageSize);
            PageCount = RecordCount.ToString();
            return dt;
        }
        public DataTable GetStkProductQty(ref string PageCount, int FlagID, string StrWhere, int PageIndex, int pageSize, string SortField, string SortDirectory)
        {
            // Slots 0 and 1 are unset. The flag, where text, paging and sort fill slots 2 to 7.
            object[] objSqlParameters = new object[8];
            objSqlParameters[2] = FlagID; 
            objSqlParameters[3] = StrWhere;
            objSqlParameters[4] = PageIndex;
            objSqlParameters[5] = pageSize;
            objSqlParameters[6] = SortField; 
            objSqlParameters[7] = SortDirectory;
            string strSQLLog = "   操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";
            DataSet ds = oracleDataAccess.ExecuteDataSet("up_StkProductQty_Edit", "获取库存优化信息" + strSQLLog, objSqlParameters);
            // The total is the first cell of the second table. If that table or row is absent, the
            // indexing throws.
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
        /// <summary>
        /// 编辑整批调整价格信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="UPPERLIMIT"></param>
        /// <param name="LOWERLIMIT"></param>
        /// <param name="STANDARDNUMBER"></param>
        /// <returns></returns>
        public string EdtiReportProductPrice(string ID, decimal UPPERLIMIT, decimal LOWERLIMIT, decimal STANDARDNUMBER)
        {
           
            // The id and the three limit values fill slots 1 to 4.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = ID;
            objSqlParameters[2] = UPPERLIMIT;
            objSqlParameters[3] = LOWERLIMIT;
            objSqlParameters[4] = STANDARDNUMBER; 
            //清空缓存
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_ReportProductPrice_Edit", "[配件档案模块] 修改 配件上下限价格 ID为'" + ID + "'", objSqlParameters).ToString();
        }


        /// <summary>
        /// 修改产品是否已同步到外网
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="intflag"></param>
        /// <returns></returns>
        public string UpdateBySyncState(int intId,int intflag)
        {

            // The tenant, chain, part id and flag fill slots 1 to 4. The sync state value is
            // whatever intflag carries.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = intId;
            objSqlParameters[4] = intflag;
            string result = oracleDataAccess.ExecuteNonQuery("up_Product_UpdateState", "rMessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 修改配件图片同步状态
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="intflag"></param>
        /// <returns></returns>
        public string UpdateBySyncImgState(int intId, int intflag)
        {

            // Same layout for the image sync state.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = intId;
            objSqlParameters[4] = intflag;
            string result = oracleDataAccess.ExecuteNonQuery("up_ProductImg_UpdateState", "rMessage", objSqlParameters).ToString();
            return result;
        }


        /// <summary>
        /// 价格调整列表获取
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductPriceNameInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Page size is fixed at 1000. The two dropdown binders below read page 1 through this
            // method.
            dt = iPageDataHandle.GetDataObject("v_ProductPrice", ref RecordCount,
                 PageIndex, strWhereCondition, SortField,SortDirectory, "浏览配件价格调整",1000);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 更新价格调整名称
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="pricename"></param>
        /// <returns></returns>
        public string UpdateProductPriceName(int intId,string pricename,string flag)
        {

            // The tenant, chain, row id, new name and flag fill slots 1 to 5.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = LoginHelper.RentID;//租户ID
            objSqlParameters[2] = LoginHelper.ChainId;//连锁ID
            objSqlParameters[3] = intId;//主键[配件流水ID
            objSqlParameters[4] = pricename;//价格名称
            objSqlParameters[5] = flag;//索引
            string result = oracleDataAccess.ExecuteNonQuery("UP_ProductPriceEdit", "[配件价格调整] 修改 配件价格调整名称 配件ID为'" + intId + "'", "rMessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 新增价格调整名称
        /// </summary>
        /// <param name="pricename"></param>
        /// <returns></returns>
        public string InsertProductPriceName(string pricename,string field,string corresname)
        {

            // The name, the field it maps to and the corresponding name fill slots 3 to 5, after
            // the tenant and chain.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = pricename;
            objSqlParameters[4] =field;
            objSqlParameters[5] = corresname;
            string result = oracleDataAccess.ExecuteNonQuery("UP_ProductPrice_Insert", "[配件价格调整] 新增 配件价格调整信息 名称为：'" + pricename + "'", "rMessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 绑定调整价格下拉框
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownListProductPrice(ref DropDownList ddl)
        {
            string count = "";
            // Reads page 1 (up to 1000 price names) for the current chain and tenant, ordered by
            // id ascending. The count is read into a local that is not used.
            DataTable dt = this.GetProductPriceNameInFo(ref count, 1, " and chainid=" + LoginHelper.ChainId + " and rentid=" + LoginHelper.RentID, "id", "asc");
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            // Binds the name column as text and id as value.
            ddl.DataBind();
        }
        /// <summary>
        /// 绑定调价名称下拉框
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownListFielId(ref DropDownList ddl)
        {
            string count = "";
            // Same query as above, but the FIELD column is shown as the text.
            DataTable dt = this.GetProductPriceNameInFo(ref count, 1, " and chainid=" + LoginHelper.ChainId + " and rentid=" + LoginHelper.RentID, "id", "asc");
            ddl.DataSource = dt;
            ddl.DataTextField = "FIELD";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        

        /// <summary>
        /// 将旧编码存入BARCODE并更新配件名称
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="vFlagID"></param>
        /// <returns></returns>
        public string EditProductBarcodeInFo(string strID, int vFlagID,string ProductBarcode)
        {
            // The id, flag and barcode text fill slots 1 to 3.
            object[] objSqlParameters = new object[4];
            //出入參數說明如下：
            objSqlParameters[1] = strID;
            objSqlParameters[2] = vFlagID;
            objSqlParameters[3] = ProductBarcode;


            string result = oracleDataAccess.ExecuteNonQuery("up_ProductBarcode_Edit", "[配件档案模块] 修改 配件条码 配件ID为'" + strID + "'", "rMessage", objSqlParameters).ToString();
            // The cache is cleared after the barcode update returns.
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }


       /// <summary>
        /// 获取配件采购销售统计信息
       /// </summary>
       /// <param name="PageCount">总记录数</param>
       /// <param name="PageIndex">页码</param>
        /// <param name="Pagesize">每页记录数</param>
       /// <param name="beginDate">时间开始</param>
       /// <param name="endDate">时间结束</param>
       /// <param name="strWhereCondition">过滤条件</param>
       /// <param name="strGroupBy">group by 分组的行</param>
       /// <returns></returns>
        public DataSet GetSalAndPurAmtInFo(ref string PageCount, int PageIndex, int Pagesize, string beginDate, string endDate,string strWhereCondition,string strGroupBy)
        {
          

            // Slots 0 and 1 are unset, and the condition, date range, paging and group-by text
            // fill slots 2 to 7.
            object[] objSqlParameters = new object[9];
            //出入参数说明如下：
            objSqlParameters[2] = strWhereCondition;
            objSqlParameters[3] = beginDate;
            objSqlParameters[4] = endDate;
            objSqlParameters[5] = PageIndex;
            objSqlParameters[6] = Pagesize;
            objSqlParameters[7] = strGroupBy;
            DataSet oraData = null;
            oraData = oracleDataAccess.ExecuteDataSet("up_getSalAndPurAmtInFo", "获取配件采购销售统计表", objSqlParameters);
            // The total is read from the second table, and the whole DataSet is returned.
            PageCount = oraData.Tables[1].Rows[0][0].ToString();

            return oraData;
        }


        /// <summary>
        /// 将配件录入的临时表里面
        /// </summary>
        /// <param name="objProduct"></param>
        /// <returns></returns>
        public string AddTempProduct(XT_TEMPPRODUCTEntity objProduct)
        {
            // Every value, including the tenant and chain, comes from the entity, not from
            // LoginHelper.
            object[] objSqlParameters = new object[12];
            objSqlParameters[1] = objProduct.PRODCODE;
            objSqlParameters[2] = objProduct.OLDCODE;
            objSqlParameters[3] = objProduct.PRODNAME;
            objSqlParameters[4] = objProduct.PRICE;
            objSqlParameters[5] = objProduct.QTY;
            objSqlParameters[6] = objProduct.AMT;
            objSqlParameters[7] = objProduct.WHID;
            objSqlParameters[8] = objProduct.STKID;
            objSqlParameters[9] = objProduct.REMARKS;
            objSqlParameters[10] = objProduct.RENTID;
            objSqlParameters[11] = objProduct.CHAINID;


            string strOperateLog = "";
            string result = oracleDataAccess.ExecuteNonQuery("up_TempProduct_Insert", strOperateLog, "rMessage", objSqlParameters).ToString();

             // Clears the "xt_tempproduct" cache group rather than the product group.
             CacheHelper.RemoveCacheByFile("xt_tempproduct");

             return result;
        }

        public bool GetTempProduct(string prodcode, string whid)
        {

            // The tenant, chain, part code and warehouse fill slots 1 to 4.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = prodcode;
            objSqlParameters[4] = whid;
            DataTable isUser = oracleDataAccess.ExecuteDataSet("up_tempproduct_check", "验证临时表仓库零件是否唯一", objSqlParameters).Tables[0];
            // The first cell of the first table is parsed with Convert.ToInt32, and any value
            // above 0 means the pair already exists. No row throws, and non-integer text such as
            // "2.0" throws FormatException.
            if (Convert.ToInt32(isUser.Rows[0][0].ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询导入模板信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetFieldInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Pages over the BAS_IMPOTT table with the caller's page size.
            dt = iPageDataHandle.GetDataObject("BAS_IMPOTT", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "查询车辆档案信息", pageSize);
            PageCount = RecordCount.ToString();
            return dt;
        }

        public void BindDropDownField(ref DropDownList ddl)
        {
            string count = "";
            // Page 1, up to 10000 rows for this chain and tenant, ordered by id. NAME is shown as
            // text and ID is used as value.
            DataTable dt = this.GetFieldInFo(ref count, 1, " and chainid=" + LoginHelper.ChainId + " and rentid=" + LoginHelper.RentID, "id", "asc",10000);
            ddl.DataSource = dt;
            ddl.DataTextField = "NAME";
            ddl.DataValueField = "ID";
            ddl.DataBind();
        }

        /// <summary>
        /// 导入字段详细
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetFieldDetialInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same paging pattern over BAS_IMPORTDETAIL.
            dt = iPageDataHandle.GetDataObject("BAS_IMPORTDETAIL", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "查询车辆档案信息", pageSize);
            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 保存字段对应关系
        /// </summary>
        /// <param name="Sql"></param>
        /// <returns></returns>
        public string AddFiledMoled(string Sql)
        {
            // Executes the caller's SQL text as given and returns the call's result as text.
            string result = oracleDataAccess.ExecuteNonQuery(Sql).ToString();
            return result;
        }

        /// <summary>
        /// 根据配件ID查询其适应的所有车型
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetProductFitCarNameInFo(string strWhereCondition)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // LoginHelper.whereSQL is appended after the caller's condition. Page 1 with a size of
            // 999999999 returns every matching row in one page.
            dt = iPageDataHandle.GetDataObject("bas_fitcars", ref RecordCount,
                 1, strWhereCondition + LoginHelper.whereSQL, "", "", "配件通用车型信息",
                 999999999);
            return dt;
        }

        /// <summary>
        /// 根据条件查询车型树
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetProductCarModes(string strWhereCondition)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same one-page read over xt_carmodel, without the LoginHelper suffix.
            dt = iPageDataHandle.GetDataObject("xt_carmodel", ref RecordCount,
                 1, strWhereCondition, "", "", "配件通用车型信息",
                 999999999);
            return dt;
        }

        /// <summary>
        /// 根据配件ID删除车型里面的默认车型
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="carName"></param>
        /// <returns></returns>
        public string deteleFitCarName(string prodid,string carName)
        {
            // The tenant, chain, part id and car name fill slots 1 to 4.
            object[] objSqlParameters = new object[5];
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = prodid; //prodid,
            objSqlParameters[4] = carName;

            return oracleDataAccess.ExecuteNonQuery("up_SetDefaultFicat_delete","【配件档案模块】删除 多车型 配件ID为【" + prodid + "】", "rMessage", objSqlParameters).ToString();
        }

        /// <summary>
        /// 根据配件的ID删除里面的默认车型
        /// </summary>
        /// <param name="prodid"></param>
        /// <returns></returns>
        public string deteleAllFitCarName(string prodid)
        {
            // Sends only the tenant, chain and part id, so the procedure handles all car links of
            // the part.
            object[] objSqlParameters = new object[4];
            //出入参数说明如下：
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = prodid;//配件ID
         

            string result = oracleDataAccess.ExecuteNonQuery("up_DeleteProductFicat_Edit", "[配件档案模块] 修改 默认车型 配件ID为'" + prodid + "'", "rMessage", objSqlParameters).ToString();
            return result;
        }

        /// <summary>
        /// 设置车型默认
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="carid"></param>
        /// <param name="carname"></param>
        /// <returns></returns>
        public string SetDefaultFitCarName(string prodid, string carid,string carname)
        {
            // The car id passes through _c.ToInt, and the name is sent alongside it.
            object[] objSqlParameters = new object[6];
            //出入参数说明如下：
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = prodid;//配件ID
            objSqlParameters[4] =XFrame.Util._c.ToInt(carid);//车型ID
            objSqlParameters[5] = carname;//车型名称

            string result = oracleDataAccess.ExecuteNonQuery("up_SetDefaultFicat_Edit", "[配件档案模块] 修改 默认车型 配件ID为'" + prodid + "'", "rMessage", objSqlParameters).ToString();
            return result;
        }
        /// <summary>
        /// 添加车型默认
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="fitcarname"></param>
        /// <param name="carid"></param>
        /// <returns></returns>
        public string addFitCarName(string prodid, string fitcarname, string carid,int isEpc,string code)
        {
            // Adds isEpc and code after the car fields; the rest matches SetDefaultFitCarName.
            object[] objSqlParameters = new object[8];
            //出入参数说明如下：
            objSqlParameters[1] = LoginHelper.RentID;
            objSqlParameters[2] = LoginHelper.ChainId;
            objSqlParameters[3] = prodid;//配件ID
            objSqlParameters[4] = XFrame.Util._c.ToInt(carid);//车型ID
            objSqlParameters[5] = fitcarname;//车型名称
            objSqlParameters[6] = isEpc;
            objSqlParameters[7] = code;
            string result = oracleDataAccess.ExecuteNonQuery("up_SetDefaultFicat_insert", "[配件档案模块] 新增车型 配件ID为'" + prodid + "'", "rMessage", objSqlParameters).ToString();
            return result;
        }
        /// <summary>
        /// 获取异常零件信息
        /// </summary>
        /// <param name="RowCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetFitcarInFoManage(ref string RowCount, int pageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int recordCount = 0;
            DataTable dt = new DataTable();
            // Same paging pattern over v_getfitcarmaintain. The count goes back in RowCount.
            dt = iPageDataHandle.GetDataObject("v_getfitcarmaintain", ref recordCount,
                 pageIndex, strWhereCondition, SortField, SortDirectory, "查询异常信息");
            RowCount = recordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取可以合并的配件资料的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductsCanMerge(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Fixed page size of 14 over the merge-candidate view.
            dt = iPageDataHandle.GetDataObject("v_getproductformerge", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览可合并的配件资料信息", 14);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取可以合并的配件资料的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductsMergeAll(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same as above over v_getproductformergeall.
            dt = iPageDataHandle.GetDataObject("v_getproductformergeall", ref RecordCount,
                 PageIndex, strWhereCondition, SortField, SortDirectory, "浏览可合并的配件资料信息", 14);

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据上级来取获得树形配件车型名称 kind 是否获得车型 0：名称 1：车型
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataTable GetTypesByPID(int flag, int pid, string kind)
        {
            // The parent id 0 is sent as -1, and the kind text, tenant and chain follow.
            object[] objSqlParameters = new object[6];
            //出入参数说明如下： 
            objSqlParameters[1] = flag;
            objSqlParameters[2] = pid == 0 ? -1 : pid;
            objSqlParameters[3] = kind;
            objSqlParameters[4] = LoginHelper.RentID;
            objSqlParameters[5] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteDataSet("up_CarModel_GetInfo", "", objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 根据上级来取获得树形车型
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="type">0名称 1车型 配件查询</param>
        /// <returns></returns>
        public DataTable GetCarModelByParentId(int parentId, int type)
        {
            // The tenant and chain pass through _c.ToInt, and the parent id is sent as given, with
            // no 0 to -1 mapping here.
            object[] objSqlParameters = new object[5];
            //出入参数说明如下： 
            objSqlParameters[1] = XFrame.Util._c.ToInt(LoginHelper.RentID); 
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objSqlParameters[3] = parentId;
            objSqlParameters[4] = type;
            return oracleDataAccess.ExecuteDataSet("up_CarModel_GetCarbyParentId", "", objSqlParameters).Tables[0];
        }



        /// <summary>
        /// 根据上级来取获得树形车型名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetTypesByPID(int flag, int pid)
        {
            // Delegates with an empty kind text.
            return this.GetTypesByPID(flag, pid, "");
        }

        /// <summary>
        /// 名称树链接前获取MID的别名
        /// </summary>
        /// <param name="mid">名称树ID</param>
        /// <param name="flag">0是名称树1是车型树</param>
        /// <returns></returns>
        public DataTable GetAliasByMID(int mid, int flag)
        {
            // Formats mid, tenant and chain into the condition text: mid 12, tenant 3 and chain 7
            // give " and mid=12 and rentid=3 and chainid=7 ".
            string strWhereCondition = string.Format(" and mid={0} and rentid={1} and chainid={2} ",
                mid, LoginHelper.RentID, LoginHelper.ChainId, flag);
            string viewName = "v_getNameAliasinfo";
            string remark = "根据MID获取名称别名信息";
            // A flag of 1 switches to the car-alias view and label. Any other value keeps the
            // name-alias view.
            if (flag == 1)
            {
                viewName = "v_getcaraliasinfo";
                remark = "根据MID获取车型别名信息";
            }
            int RecordCount = 0;
            DataTable dt = new DataTable();
            dt = iPageDataHandle.GetDataObject(viewName, ref RecordCount,
                 1, strWhereCondition, "", "", remark);
            return dt;
        }

        /// <summary>
        /// 名称树新增别名
        /// </summary>
        /// <param name="mid">名称树的ID</param>
        /// <param name="name">别名名称</param>
        /// <param name="remark">别名备注</param>
        /// <param name="flag">0名称树别名 1车型树别名</param>
        /// <returns></returns>
        public string AddAliasInFo(int mid, string name, string remark, int flag)
        {
            // The unified alias insert puts the tree flag in slot 8, after the same seven values
            // as the string overload.
            object[] objSqlParameters = new object[9];
            //出入参数说明如下：
            objSqlParameters[1] = mid;
            objSqlParameters[2] = name;
            objSqlParameters[3] = remark;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();
            objSqlParameters[6] = LoginHelper.RentID;
            objSqlParameters[7] = LoginHelper.ChainId;
            objSqlParameters[8] = flag;
            // The log names the tree type: flag 0 gives 名称 and anything else 车型.
            var logstr = string.Format("[配件{0}维护] 新增别名[{1}]", flag == 0 ? "名称" : "车型", name);

            return oracleDataAccess.ExecuteNonQuery("up_Alias_Insert", logstr, objSqlParameters).ToString();
        }


        /// <summary>
        /// 别名编辑
        /// </summary>
        /// <param name="id">别名的ID</param>
        /// <param name="name">别名名称</param>
        /// <param name="remark">别名备注</param>
        /// <param name="flag">0名称树别名 1车型树别名</param>
        /// <returns></returns>
        public string EditAliasInFo(int id, string name, string remark, int flag)
        {
            // Same nine-slot layout as the int AddAliasInFo, keyed by the alias id.
            object[] objSqlParameters = new object[9];
            //出入参数说明如下：
            objSqlParameters[1] = id;
            objSqlParameters[2] = name;
            objSqlParameters[3] = remark;
            objSqlParameters[4] = LoginHelper.UserId;
            objSqlParameters[5] = new BLLUser().GetUserName();
            objSqlParameters[6] = LoginHelper.RentID;
            objSqlParameters[7] = LoginHelper.ChainId;
            objSqlParameters[8] = flag;
            var logstr = string.Format("[配件{0}维护] 编辑别名ID为[{1}]",flag == 0 ? "名称" : "车型", id);
            return oracleDataAccess.ExecuteNonQuery("up_Alias_Edit", logstr, objSqlParameters).ToString();
        }

        /// <summary>
        /// 删除别名
        /// </summary>
        /// <param name="id">别名的ID</param>
        /// <param name="flag">0名称树别名 1车型树别名</param>
        /// <returns></returns>
        public string DeleteAliasInFo(int id, int flag)
        {
            // The id, flag, tenant and chain fill slots 1 to 4.
            object[] objSqlParameters = new object[5];
            //出入参数说明如下：
            objSqlParameters[1] = id;
            objSqlParameters[2] = flag;
            objSqlParameters[3] = LoginHelper.RentID;
            objSqlParameters[4] = LoginHelper.ChainId;
            var logstr = string.Format("[配件{0}维护] 删除对应的别名ID为[{1}]", flag == 0 ? "名称" : "车型", id);
            return oracleDataAccess.ExecuteNonQuery("up_Alias_Delete", logstr, "rMessage", objSqlParameters).ToString();
        }
        /// <summary>
        /// 根据树ID获取树节点的示意图
        /// </summary>
        /// <param name="mid">树ID</param>
        /// <param name="flag">0名称树1车型树</param>
        /// <returns></returns>
        public DataTable GetModulImages(int mid, int flag)
        {
            // The node id and flag, then the tenant and chain through _c.ToInt.
            object[] objSqlParameters = new object[5];
            //出入参数说明如下：
            objSqlParameters[1] = mid;
            objSqlParameters[2] = flag;
            objSqlParameters[3] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[4] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            var logstr = string.Format("通过{0}id获取图片信息", flag == 0 ? "名称" : "车型");
            return oracleDataAccess.ExecuteDataSet("Up_CarModelImg_GETINFO", logstr, objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 获取名称树的名称
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetCarModelTree(string key)
        {
            // The search key, tenant and chain fill slots 1 to 3.
            object[] objSqlParameters = new object[4];
            //出入参数说明如下：
            objSqlParameters[1] = key;
            objSqlParameters[2] = LoginHelper.RentID;
            objSqlParameters[3] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteDataSet("up_CarModel_searchtree", "", objSqlParameters).Tables[0];
        }

        /// <summary>
        /// 插入图片的URl
        /// </summary>
        /// <param name="id">父类的节点ID</param>
        /// <param name="flag">标志0名称树1车型树</param>
        /// <param name="url">图片路径</param>
        /// <param name="name">图片名称</param>
        /// <returns></returns>
        public string InsertModulImage(int id, int flag, string url, string name)
        {
            // The node id, flag, url, name, user id and user name, then the tenant and chain
            // through _c.ToInt.
            object[] objSqlParameters = new object[9];
            //出入参数说明如下：
            objSqlParameters[1] = id;
            objSqlParameters[2] = flag;
            objSqlParameters[3] = url;
            objSqlParameters[4] = name;
            objSqlParameters[5] = LoginHelper.UserId;
            objSqlParameters[6] = new BLLUser().GetUserName();
            objSqlParameters[7] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[8] = XFrame.Util._c.ToInt(LoginHelper.ChainId);

            return oracleDataAccess.ExecuteNonQuery("up_modulImage_insert", "[配件名称车型维护] 新增示意图", "rMessage", objSqlParameters).ToString();
        }

        /// <summary>
        /// 删除树节点相应的图片
        /// </summary>
        /// <param name="id">树节点ID</param>
        /// <param name="flag">标志0名称树1车型树</param>
        /// <returns></returns>
        public string DeleteModulImage(int id, int flag)
        {
            // Same four-slot layout as GetModulImages.
            object[] objSqlParameters = new object[5];
            //出入参数说明如下：
            objSqlParameters[1] = id;
            objSqlParameters[2] = flag;
            objSqlParameters[3] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[4] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            var logstr = string.Format("删除{0}的示意图", flag == 0 ? "名称" : "车型");
            return oracleDataAccess.ExecuteNonQuery("up_modelImage_Delete", logstr, "rMessage", objSqlParameters).ToString();
        }

        /// <summary>
        /// 搜索树,并把树拼成一个字符串返回
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string SearchTypesOrNames(string key, int nid, int flag)
        {
            // The search key, node id, tree flag (0 name tree, otherwise car-model tree, per the
            // log text), tenant and chain fill slots 1 to 5.
            object[] objSqlParameters = new object[6];
            objSqlParameters[1] = key;
            objSqlParameters[2] = nid;
            objSqlParameters[3] = flag;
            objSqlParameters[4] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[5] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            var logstr = string.Format("查询[{0}]树", flag == 0 ? "名称" : "车型");
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_CarModel_search", logstr, objSqlParameters).Tables[0];

            // list holds nodes still waiting for a place in the tree. kinds gathers each distinct
            // kind value once, in the order it is first met.
            var list = new List<CarNameTreeNode>();
            var kinds = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                string kind=_c.IfNull(dr["kind"]);
                string pid = _c.IfNull(dr["parentid"]);
                if (!kinds.Contains(kind))
                    kinds.Add(kind);
                // For the car-model tree, a top-level row (parentid "-1") has its parentid set to
                // its kind before it is wrapped. The node is then built from the changed row, and
                // the change is made in the DataTable itself.
                if (flag == 1 && pid == "-1")
                    dr["parentid"] = kind;
                list.Add(new CarNameTreeNode(dr));
            }
            CarNameTree tree = new CarNameTree();
            // hasAdds maps each placed node's Id to the node. It is how later items find their
            // parent and how repeated Ids are detected.
            var hasAdds = new Dictionary<string, CarNameTreeNode>();
            // Car-model tree only: one root node is created per kind, so kinds ["A","B"] give two
            // roots, each registered under its node Id. Rewritten rows attach to them when that Id
            // equals their new parent text; for the name tree, the loop condition is false from
            // the start.
            for (int i = 0; flag == 1 && i < kinds.Count; i++)
            {
                var node=new CarNameTreeNode(kinds[i]);
                tree.Nodes.Add(node);
                hasAdds[node.Id] = node;
            }
            // Up to 100 passes over the waiting list. Items whose parent never appears are never
            // placed and are left out once the passes run out.
            int z = 0;
            while (list.Count > 0 && z<100)
            {
                
                // In one pass, items are handled in list order. For example, with rows C(parent
                // B), B(parent A) and A(parent -1) in that order, pass 1 places A, pass 2 places B
                // and pass 3 places C.
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i];
                    // An item whose Id is already placed is dropped, so a repeated Id keeps only
                    // its first placement.
                    if (hasAdds.ContainsKey(item.Id))
                    {
                        list.RemoveAt(i);
                        // Stepping i back after RemoveAt keeps the index on the element that slid
                        // into this position.
                        i--;
                    }
                    else if (item.ParentId == "-1")
                    {
                        // A root is added at the top level and registered so its children can find
                        // it.
                        tree.Nodes.Add(item);
                        hasAdds[item.Id] = item;
                        list.RemoveAt(i);
                        i--;
                    }
                    else if (hasAdds.ContainsKey(item.ParentId))
                    {
                        // The item is added under its already placed parent and registered in
                        // turn, so its own children can attach later in the same pass.
                        hasAdds[item.ParentId].Children.Add(item);
                        hasAdds[item.Id] = item;
                        list.RemoveAt(i);
                        i--;
                    }
                }
                // z counts passes. If nothing can be placed, the loop still runs until 100 with an
                // unchanged list.
                z++;
            }
            // The tree is returned in the text form produced by CarNameTree.ToString.
            return tree.ToString();
        }


        /// <summary>
        ///     获取配件资料中配件代码与配件名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetBasProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            var dt = new DataTable();
            // Pages over the bas_product table directly rather than through a view.
            dt = iPageDataHandle.GetDataObject("bas_product", ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览配件资料信息");

            PageCount = RecordCount.ToString();
            return dt;
        }
        /// <summary>
        /// 获得产品归档查询信息
        /// </summary>
        /// <param name="PageCount">总记录</param>
        /// <param name="PageIndex">页数索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetProductArchiveInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            DataTable dt = new DataTable();
            // Same paging pattern over v_productArchive.
            dt = iPageDataHandle.GetDataObject("v_productArchive", ref RecordCount,
                PageIndex, strWhereCondition, SortField, SortDirectory, "浏览产品归档信息");

            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获得产品归档查询信息
        /// </summary>
        /// <param name="recordCount">总记录</param>
        /// <param name="pageIndex">页数索引</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <param name="aggregate">聚合字段</param>
        /// <param name="groupBy">分组查询</param>
        /// <returns></returns>
        public DataSet GetProductArchiveInfo(ref int recordCount, int pageIndex, int pageSize, string strWhereCondition, string sortField, string sortDirectory, string aggregate, string groupBy)
        {
            DataSet dsReturn = new DataSet();
            // The DataSet overload over the same view, with the caller's page size, aggregate and
            // group-by. The count goes straight into recordCount.
            dsReturn = iPageDataHandle.GetDataObject(ref recordCount, "v_productArchive", pageIndex, pageSize, strWhereCondition, sortField, sortDirectory, aggregate, groupBy);
            return dsReturn;
        }


        /// <summary>
        /// 获得配件适用车型查询信息
        /// </summary>
        /// <param name="recordCount">总记录</param>
        /// <param name="pageIndex">页数索引</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <param name="aggregate">聚合字段</param>
        /// <param name="groupBy">分组查询</param>
        /// <returns></returns>
        public DataSet GetProductInfo(ref int recordCount, int pageIndex, int pageSize, string strWhereCondition, string sortField, string sortDirectory, string aggregate, string groupBy)
        {
            DataSet dsReturn = new DataSet();
            // Same DataSet paging over v_fitcarproduct.
            dsReturn = iPageDataHandle.GetDataObject(ref recordCount, "v_fitcarproduct", pageIndex, pageSize, strWhereCondition, sortField, sortDirectory, aggregate, groupBy);
            return dsReturn;
        }


        /// <summary>
        /// 产品归档
        /// </summary>
        /// <param name="productIDs"></param>
        /// <param name="partID"></param>
        /// <returns></returns>
        public string DoProductArchive(string productIDs, int partID)
        {

            // The id list text, the part category, and the tenant and chain through _c.ToInt.
            object[] objSqlParameters = new object[5];

            //出入參數說明如下：
            objSqlParameters[1] = productIDs;
            objSqlParameters[2] = partID;
            objSqlParameters[3] = XFrame.Util._c.ToInt(LoginHelper.RentID);//租户ID
            objSqlParameters[4] = XFrame.Util._c.ToInt(LoginHelper.ChainId);//连锁ID


            string strSQLLog = " 操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteNonQuery("up_ProductRange_Insert", "产品归类" + strSQLLog, "rMessage", objSqlParameters).ToString();
        }
        /// <summary>
        /// 产品类别归类更新
        /// </summary>
        /// <param name="productIds">配件ID</param>
        /// <param name="partID">类别ID</param>
        /// <param name="partName">类别名称</param>
        /// <returns></returns>
        public string UpdatePartsCategory(string productIds, string partID, string partName)
        {
            // A leading null keeps slot 0 empty. The category name comes last, after the tenant
            // and chain.
            object[] sqlPara = {
                                 null,
                                 productIds,
                                 partID,
                                 XFrame.Util._c.ToInt(LoginHelper.RentID),//租户ID
                                 XFrame.Util._c.ToInt(LoginHelper.ChainId),//连锁ID
                                 partName
                              };

            string strSQLLog = " 操作时间：" + System.DateTime.Now + "。";
            strSQLLog += "操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteNonQuery("up_PartsCategory_Insert", "产品归类" + strSQLLog, "rMessage", sqlPara).ToString();
         
        }

        /// <summary>
        /// 批量添加配件适用车型
        /// </summary>
        /// <param name="productIds">配件ID</param>
        /// <param name="carid">车型ID</param>
        /// <param name="carName">车型名称</param>
        /// <returns></returns>
        public string AddFitcars(string productIds, string carid, string carName, int isEpc, string code)
        {
            // The id list, tenant, chain, car id, car name, isEpc and code, in that order.
            object[] sqlPara = {
                                 null,
                                 productIds,
                                 XFrame.Util._c.ToInt(LoginHelper.RentID),
                                 XFrame.Util._c.ToInt(LoginHelper.ChainId),
                                 carid,
                                 carName,
                                 isEpc,
                                 code
                              };

            string strOperateLog = " 操作时间：" + System.DateTime.Now + "。操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteNonQuery("up_productfitcar_insert", "配件类别" + strOperateLog, "rMessage", sqlPara).ToString();
        }

        /// <summary>
        /// 设置配件默认图片
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="imageId"></param>
        /// <returns></returns>
        public bool SetDefaultImage(int productId, int imageId)
        {
            // Copies the url of image imageId into the part's defaultimage, but only when that
            // image belongs to the same tenant, chain and part. The exists clause repeats the
            // subquery, so an unknown image matches no row instead of an empty subquery setting
            // the column to NULL.
            string sqlStr =
                 string.Format(@"
            update bas_product t
               set t.defaultimage = (select img.url 
                                       from bas_imgurl img 
                                      where img.rentid={0} 
                                        and img.chainid={1}
                                        and img.prodid={2} 
                                        and img.id={3} )
             where t.rentid={0}
               and t.chainid={1}
               and t.id={2}
               and exists(select img.url 
                                       from bas_imgurl img 
                                       where img.rentid={0} 
                                          and img.chainid={1}
                                          and img.prodid={2} 
                                          and img.id={3} )", LoginHelper.RentID, LoginHelper.ChainId, productId, imageId);

            int result = oracleDataAccess.ExecuteNonQuery(sqlStr);

            // Returns true when at least one row was updated. It returns false both for an unknown
            // image and for an unknown part.
            return result > 0;
        }

        #region 临时
        //手机扫条码  根据条码查询配件ID
        public string GetProductIdByBarcode(string barcode, string rentid, string chainid)
        {
            // A null barcode becomes an empty string, and single quotes are doubled before the
            // value goes inside the quoted literal, so O'B becomes 'O''B'. The tenant and chain
            // pass through _c.ToInt.
            string sqlStr = string.Format(" select id from bas_product p where p.barcode = '{0}' and p.rentid={1} and p.chainid={2}", (barcode ?? "").Replace("'", "''"), XFrame.Util._c.ToInt(rentid), XFrame.Util._c.ToInt(chainid));

            object result = oracleDataAccess.ExecuteScalar(sqlStr);

            // A null scalar result comes back as "0". Otherwise the value's text is returned.
            return result != null ? result.ToString() : "0";
        }

        /// <summary>
        /// 配件价格临时表中的价格与主表做比较，判断是不是配件价格主表中有了变化
        /// </summary>
        /// <param name="counterclaimprice"></param>
        /// <param name="standbyprice1"></param>
        /// <param name="standbyprice2"></param>
        /// <param name="standbyprice3"></param>
        /// <param name="retailprice"></param>
        /// <param name="transferprice"></param>
        /// <param name="wholesaleprice"></param>
        /// <param name="consultprice"></param>
        /// <param name="aid"></param>
        /// <returns></returns>
        public string IsProductPriceChange(decimal counterclaimprice, decimal standbyprice1, decimal standbyprice2, decimal standbyprice3, decimal retailprice, decimal transferprice, decimal wholesaleprice, decimal consultprice, int aid)
        {

            // The part id and user come first, then the eight prices, then the tenant and chain
            // through _c.ToInt.
            object[] objSqlParameters = new object[13];
            objSqlParameters[1] = aid;
            objSqlParameters[2] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            objSqlParameters[3] = consultprice;
            objSqlParameters[4] = retailprice;
            objSqlParameters[5] = wholesaleprice;
            objSqlParameters[6] = transferprice;
            objSqlParameters[7] = counterclaimprice;
            objSqlParameters[8] = standbyprice1;
            objSqlParameters[9] = standbyprice2;
            objSqlParameters[10] = standbyprice3;
            objSqlParameters[11] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objSqlParameters[12] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            string strOperateLog = "";
            strOperateLog += "[配件价格管理模块] 修改 配件Id为：'" + aid + "'的信息。";

            string result = oracleDataAccess.ExecuteNonQuery("up_productprice_judge", strOperateLog, "rMessage", objSqlParameters).ToString();

            return result;
        }
        /// <summary>
        /// 整批调整配件在价格日志中存储信息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public string EditProductPriceLogs(string content, string where)
        {
            // Inserts one log row per bas_product row matching the where text, each with a new
            // sequence id, the editor, tenant, chain, content and database time. content and where
            // are placed unquoted, so content must already be a valid SQL expression, such as a
            // quoted literal. The where text must begin with " and" because it follows "where
            // 1=1", and it alone limits which products are logged.
            string strSql = string.Format("insert into bas_pricelog (id, prodid, editid, rentid, chainid, content, datetime) "
            +"select seq_baspricelog_id.nextval,id,{0},{1},{2},{3},sysdate from bas_product "
            +" where 1=1  {4}",
            LoginHelper.UserId,
            LoginHelper.RentID,
            LoginHelper.ChainId,content,where);
            // Runs on a fresh default OracleDataAccess, not the one created in the constructor.
            return OracleDataAccess.CreateDataAccess().ExecuteNonQuery(strSql).ToString();
        }

        /// <summary>
        /// 查询当前配件标签
        /// </summary>
        /// <param name="productId">配件id</param>
        /// <returns></returns>
        public DataTable GetProductTag(string productId)
        {
            // Joins tag menu entries to the relation rows for this part, tenant, chain and the
            // relation type 'bas_product'. Because the where clause filters on bt, only menus with
            // a matching relation row come back.
            var sqlStr =
                     string.Format(@"select * 
                                     from BAS_MULTIPLEMENU t 
                                     left join bas_tagrelational bt on t.menuid=bt.menuid
                                     where bt.relationid={0} 
                                     and bt.rentid={1} 
                                     and bt.chainid={2}
                                     and bt.relationdata='bas_product'", XFrame.Util._c.ToInt(productId), LoginHelper.RentID, LoginHelper.ChainId);
            DataTable resultDt = oracleDataAccess.ExecuteDataSet(sqlStr).Tables[0];
            return resultDt;
        }

        public string EditProductTag(string relationData, string menuid, string productId)
        {
            //添加标签  isshow=true
            string checkStrSql = "select * from bas_tagrelational bt where bt.relationid={0} and bt.rentid={1} and bt.chainid={2} and bt.relationdata='bas_product' and bt.menuid={3}";
            string sqlStr = string.Format(checkStrSql, XFrame.Util._c.ToInt(productId), LoginHelper.RentID, LoginHelper.ChainId, XFrame.Util._c.ToInt(menuid));
            // The scalar result of the check select is passed through _c.ToInt, and a value above
            // 0 is taken to mean the tag is already linked.
            int rowIndex = XFrame.Util._c.ToInt(oracleDataAccess.ExecuteScalar(sqlStr));
            string result = "";
            if (rowIndex>0)
            {
                result = "该标签已经添加过了！";
            }
            else
            {
                // relationData is the only quoted value. Its single quotes are doubled and a null
                // becomes an empty string, while the menu and product ids pass through _c.ToInt.
                String strsql = " insert into bas_tagrelational (rentid,chainid,relationdata,menuid,relationid) "
                    + " values({0},{1},'{2}',{3},{4})";
                object[] objSqlParameters = new object[5];
                objSqlParameters[0] = LoginHelper.RentID;
                objSqlParameters[1] = LoginHelper.ChainId;
                objSqlParameters[2] = (relationData ?? "").Replace("'", "''");
                objSqlParameters[3] = XFrame.Util._c.ToInt(menuid);
                objSqlParameters[4] = XFrame.Util._c.ToInt(productId);
                string insertSql = string.Format(strsql, objSqlParameters);
                // The insert runs on a fresh default OracleDataAccess. Its result, read through
                // _c.ToInt, decides between the success and failure messages.
                int num = XFrame.Util._c.ToInt(OracleDataAccess.CreateDataAccess().ExecuteNonQuery(insertSql).ToString());
                if (num > 0) {
                    result = "标签添加成功！";
                }
                else {
                    result = "标签添加失败！";
                }

            }

            return result;
        }
        public string DelProductTag(string relationData, string productId, string menuid)
        {

            // The argument order differs from EditProductTag: productId comes before menuid here.
            string strsql = "delete  from bas_tagrelational bt where bt.relationid={0} and bt.menuid={1} and bt.relationdata='{2}' and bt.rentid={3} and bt.chainid={4}";
            object[] objSqlParameters = new object[5];
            objSqlParameters[0] = XFrame.Util._c.ToInt(productId);
            objSqlParameters[1] = XFrame.Util._c.ToInt(menuid);
            // The relation type is quoted in the statement, so its single quotes are doubled and
            // null becomes an empty string.
            objSqlParameters[2] = (relationData ?? "").Replace("'", "''");
            objSqlParameters[3] = LoginHelper.RentID;
            objSqlParameters[4] = LoginHelper.ChainId;
            string delSql = string.Format(strsql, objSqlParameters);
            // Runs on a fresh default OracleDataAccess and returns the call's result as text.
            return OracleDataAccess.CreateDataAccess().ExecuteNonQuery(delSql).ToString();
        }
        #endregion
    }
}
