/*
 * Business-layer operations for output parts (输出配件). It offers a paged query over the view
 * v_GetOutProductInFo, a lookup by ID, and insert, edit, delete and retail-price update calls,
 * each of which goes to an Oracle stored procedure. Reads build a filter string and hand it to a
 * DataHandleHelper. Writes fill a positional object array from BAS_PRODUCTEntity fields starting
 * at index 1, and pass it with a log text that holds the current time and LoginHelper.UserId. Each
 * write returns the procedure call's result as text without checking it, so callers decide what
 * counts as success. All writes share the one oracleDataAccess instance created with each object.
 */
using System;
using System.Data;
using System.Web.Security;

using Zenberex.VCS_SAAS.Entity;

using Zenberex.VCS_SAAS.Common;

using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLOutProduct
    {
        #region //输出配件查询分页
        /// <summary>
        /// 获取输出配件信息
        /// </summary>
        /// <param name="PageCount">总行数</param>
        /// <param name="strWhereCondition">查询内容</param>
        /// <param name="pageIndex">第几页</param>
        /// <returns>table</returns>
        public DataTable GetOutProductInFo(string Supplyid, string ChainId, string RentID, ref string PageCount, string strWhereCondition, int pageIndex, int pageNumber, string oby)
        {
            int intPageCount = 0;
            IPageDataHandle idal = new DataHandleHelper();
            DataTable dtbDataTable = new DataTable();
            // The filter is fixed to the given supplier, branch and tenant, and the caller's
            // strWhereCondition is appended verbatim after them, so that condition must begin with
            // its own connective such as " and ". Example: Supplyid "5", ChainId "2", RentID "7"
            // and an empty condition give " and SUPPLYID=5 and chainid=2 and rentid=7 ".
            string strwhere = @" and SUPPLYID=" + Supplyid.ToInt() + " and chainid=" + ChainId.ToInt() + " and rentid=" + RentID.ToInt() + " " + strWhereCondition + "";
            // oby is passed as the sort field with an empty sort direction, and the fixed Chinese
            // text is the log description. GetDataObject writes its count into intPageCount, which
            // reaches the caller only as a string through the ref PageCount.
            dtbDataTable = idal.GetDataObject("v_GetOutProductInFo", ref intPageCount, pageIndex, strwhere, oby, "", "获取输出配件信息",pageNumber);
            PageCount = intPageCount.ToString();
            return dtbDataTable;

        }
        #endregion

        #region //根据ID获取输出配件信息
        /// <summary>
        /// 根据ID获取输出配件信息
        /// </summary>
        /// <param name="ID">输出配件ID</param>
        /// <param name="ChainId">分店ID</param>
        /// <param name="RentID">租户ID</param>
        /// <returns>table</returns>
        public DataTable GetMasterByID(int ID, int ChainId, int RentID)
        {
            int intPageCount = 0;
            IPageDataHandle idal = new DataHandleHelper();
            DataTable dtbDataTable = new DataTable();
            // Unlike the paged query, this lookup filters by row id, branch and tenant but not by
            // supplier. It asks for page 1 with no sort and omits the page-size argument, and the
            // count written to intPageCount is discarded.
            string strwhere = @" and id=" + ID + " and chainid=" + ChainId + " and rentid=" + RentID + "";
            dtbDataTable = idal.GetDataObject("v_GetOutProductInFo", ref intPageCount, 1, strwhere, "", "", "根据ID查询输出配件信息");


            return dtbDataTable;
        }
        #endregion

        #region //添加输出配件信息
        /// <summary>
        /// 添加输出配件信息
        /// </summary>
        /// <param name="objProduct">输出配件</param>
        public string AddOutProduct(BAS_PRODUCTEntity objProduct, string strSupplyIds, string strSupplyName)
        {
            // The array has 36 slots: slot 0 is left unset and the procedure's arguments occupy
            // slots 1 to 35 by position. Adding an argument means enlarging the array and keeping
            // the positional order the procedure expects.
            object[] objParameters = new Object[35 + 1];
            objParameters[1] = objProduct.CHAINID;
            objParameters[2] = objProduct.RENTID;
            objParameters[3] = objProduct.CODE;
            objParameters[4] = objProduct.NAME;
            objParameters[5] = objProduct.ENGLISHNAME;
            objParameters[6] = objProduct.BARCODE;
            objParameters[7] = objProduct.FEATURECODES;
            objParameters[8] = objProduct.PROTECTQUALITYDATE;
            objParameters[9] = objProduct.PACKNUMBER;
            objParameters[10] = objProduct.WEIGHT;
            objParameters[11] = objProduct.VOLUME;
            objParameters[12] = objProduct.REMARK;
            objParameters[13] = objProduct.KIDNDID;
            objParameters[14] = objProduct.CREATOR;

            objParameters[15] = objProduct.CONSULTPRICE;
            objParameters[16] = objProduct.RETAILPRICE;
            objParameters[17] = objProduct.WHOLESALEPRICE;
            objParameters[18] = objProduct.TRANSFERPRICE;
            objParameters[19] = objProduct.COUNTERCLAIMPRICE;
            objParameters[20] = objProduct.STANDBYPRICE1;
            objParameters[21] = objProduct.STANDBYPRICE2;
            objParameters[22] = objProduct.STANDBYPRICE3;
            objParameters[23] = objProduct.BATCHPRICE;
            objParameters[24] = objProduct.BATCHNUMBER;
            objParameters[25] = objProduct.SPEC;
            objParameters[26] = objProduct.DRAWINGNO;

            // The supplier IDs and supplier names come from the method arguments, not from the
            // entity.
            objParameters[27] = strSupplyIds;
            objParameters[28] = strSupplyName;
            objParameters[29] = objProduct.UNITNAME;
            objParameters[30] = objProduct.FITCARNAME;
            objParameters[31] = objProduct.BRANDNAME;


            objParameters[32] = objProduct.ENGINENAME;
            objParameters[33] = objProduct.ADDRESSNAME;
            objParameters[34] = objProduct.WHID;
            objParameters[35] = objProduct.STKID;

            // The log suffix records the current time and the logged-in user's ID, and is appended
            // to a description naming the product.
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";

            // The call's result is converted to text and returned as-is, with no check or
            // exception here, so callers must inspect it.
            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_OutProduct_Insert", "添加输出配件资料：'" + objProduct.NAME + "'的信息。" + strLogInfo, "rMessage", objParameters).ToString();

            return rmessage;
        }
        #endregion

        #region //修改输出配件信息 
        /// <summary>
        /// 修改输出配件信息
        /// </summary>
        /// <param name="objProduct">输出配件</param>
        public string EditOutProduct(BAS_PRODUCTEntity objProduct, string strSupplyIds, string strSupplyName)
        {
            // The array has 34 slots: slot 0 is unset and the arguments fill slots 1 to 33. Unlike
            // the insert, the edit passes the product ID first and omits CHAINID, RENTID and
            // CREATOR, so the two arrays are not interchangeable.
            object[] objParameters = new Object[32 + 2];
            objParameters[1] = objProduct.ID;
            objParameters[2] = objProduct.CODE;
            objParameters[3] = objProduct.NAME;
            objParameters[4] = objProduct.ENGLISHNAME;
            objParameters[5] = objProduct.BARCODE;
            objParameters[6] = objProduct.FEATURECODES;
            objParameters[7] = objProduct.PROTECTQUALITYDATE;
            objParameters[8] = objProduct.PACKNUMBER;
            objParameters[9] = objProduct.WEIGHT;
            objParameters[10] = objProduct.VOLUME;
            objParameters[11] = objProduct.REMARK;
            objParameters[12] = objProduct.KIDNDID;

            objParameters[13] = objProduct.CONSULTPRICE;
            objParameters[14] = objProduct.RETAILPRICE;
            objParameters[15] = objProduct.WHOLESALEPRICE;
            objParameters[16] = objProduct.TRANSFERPRICE;
            objParameters[17] = objProduct.COUNTERCLAIMPRICE;
            objParameters[18] = objProduct.STANDBYPRICE1;
            objParameters[19] = objProduct.STANDBYPRICE2;
            objParameters[20] = objProduct.STANDBYPRICE3;
            objParameters[21] = objProduct.BATCHPRICE;
            objParameters[22] = objProduct.BATCHNUMBER;
            objParameters[23] = objProduct.SPEC;
            objParameters[24] = objProduct.DRAWINGNO;

            objParameters[25] = strSupplyIds;
            objParameters[26] = strSupplyName;
            objParameters[27] = objProduct.UNITNAME;
            objParameters[28] = objProduct.FITCARNAME;
            objParameters[29] = objProduct.BRANDNAME;


            objParameters[30] = objProduct.ENGINENAME;
            objParameters[31] = objProduct.ADDRESSNAME;
            objParameters[32] = objProduct.WHID;
            objParameters[33] = objProduct.STKID;

            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";

            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_OutProduct_Edit", "添加输出配件资料：'" + objProduct.NAME + "'的信息。" + strLogInfo, "rMessage", objParameters).ToString();

            return rmessage;
        }
        #endregion

        #region //删除输出配件
        /// <summary>
        /// 删除输出配件
        /// </summary>
        /// <param name="strId">输出配件ID</param>
        public string DeleteOutProduct(string strId)
        {

            // Only one argument is passed: strId converted with ToInt into slot 1. The log text
            // carries no product identity, only the time and the operator.
            object[] objParameters = new Object[1 + 1];
            objParameters[1] = strId.ToInt();
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            string rmessage = this.oracleDataAccess.ExecuteNonQuery("UP_OutProduct_Delete", strLogInfo, "rMessage", objParameters).ToString();

            return rmessage;
        }
        #endregion



        #region //更新零售价
        /// <summary>
        /// 更新零售价
        /// </summary>
        public string UpdateOutProduct(int intID, decimal decPrice)
        {

            // Slot 1 carries the product ID and slot 2 the new retail price.
            object[] objParameters = new Object[2 + 1];
            objParameters[1] = intID;
            objParameters[2] = decPrice;

            //插入操作日志
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";

            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_OutProduct_Update", "更新输出配件零售价信息。" + strLogInfo, "rMessage", objParameters).ToString();

            return rmessage;
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Each BLLOutProduct gets its own data access object from CreateDataAccess at
        /// construction. The field initializer runs before the empty constructor body.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public BLLOutProduct()
        {
        }
        #endregion

    }
}
