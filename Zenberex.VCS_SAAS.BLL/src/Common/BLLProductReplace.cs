/*
 * Maintains replacement links between pairs of parts. It offers a paged read over the
 * v_ProductReplace view through DataHandleHelper, and insert, edit and delete through stored
 * procedures. Every argument except the reason text passes through _c.ToDecimal. Each write builds
 * a log from the time, the user ID and the affected IDs, prefixes it with a fixed description, and
 * returns the procedure result as a string.
 */
using System;
using System.Data;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLProductReplace
    {
        #region 配件替换信息


        public System.Data.DataTable GetProductReplaceInFo(ref string PageCount, int PageIndex, string strWhereCondition,
                                                           string SortField, string SortDirectory)
        {
            // GetDataObject fills this through ref with the total count, which is returned as text
            // in PageCount.
            int intCount = 0;
            Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtSource = new DataTable();
            // Passes 10 in the slot where BLLStructure.GetStructureInfo passes its pageSize.
            dtSource = objDataHandle.GetDataObject("v_ProductReplace"
                , ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询配件替换件信息", 10);
            PageCount = intCount.ToString();
            return dtSource;
        }

        public string AddProduceReplaceInFo(string ProductID1, string ProductID2, string strDirection)
        {
            // The user, tenant and chain come from LoginHelper, and strDirection sits between the
            // two part IDs and the user ID. No "rMessage" argument is given, so this uses the
            // ExecuteNonQuery form that takes only the log text and the array.
            object[] objSql ={
                                 "0",
                             XFrame.Util._c.ToDecimal(ProductID1),
                             XFrame.Util._c.ToDecimal(ProductID2),
                              XFrame.Util._c.ToDecimal(strDirection),
                              XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.UserId),
                              XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                              XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId)
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(配件替换)配件1ID：" + ProductID1 + "。";
            strlog += "(配件替换)配件2ID：" + ProductID2 + "。";
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_ProductReplace_Run", "新增配件替换信息" + strlog, objSql).ToString();
            return strMessage;
        }

        public string EditProduceReplaceInFo(string ID, string ProductID1, string ProductID2, string strREASON, string strSEQUENCENUMBER, string strDirection)
        {
            // The row is chosen by ID. No user, tenant or chain is sent, and strREASON goes in
            // unconverted between the part IDs and the sequence number.
            object[] objSql ={
                                 "0",
                             XFrame.Util._c.ToDecimal(ID),
                             XFrame.Util._c.ToDecimal(ProductID1),
                             XFrame.Util._c.ToDecimal(ProductID2),
                             strREASON,
                            XFrame.Util._c.ToDecimal(strSEQUENCENUMBER),
                               XFrame.Util._c.ToDecimal(strDirection)
                            
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(配件替换)ID：" + ID + "。";

            string strMessage = oracleDataAccess.ExecuteNonQuery("up_ProductReplace_Edit", "修改配件替换信息" + strlog, objSql).ToString();
            return strMessage;
        }

        public string DeleteProduceReplaceInFo(string ID)
        {
            // Only the converted ID is sent.
            object[] objSql ={
                                 "0",
                             XFrame.Util._c.ToDecimal(ID)
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(配件替换)ID：" + ID + "。";

            string strMessage = oracleDataAccess.ExecuteNonQuery("up_ProductReplace_Delete", "删除配件替换信息" + strlog, objSql).ToString();
            return strMessage;
        }
        #endregion


        /// <summary>
        /// Set at construction, before any method runs, even though it is declared after them.
        /// </summary>
        private DAL.OracleDataAccess oracleDataAccess = DAL.OracleDataAccess.CreateDataAccess();
    }
}
