/*
 * Manages brand entries through a paged read straight from the BAS_BRAND table and three stored
 * procedures for add, edit and delete. Each write returns its rMessage output as text. Adding
 * stamps the record with LoginHelper's RentID and ChainId, while edit and delete find the row by
 * mid only.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using System.Data.OracleClient;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Summary description for BLLBrand
    /// </summary>
    public class BLLBrand
    { 
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// pageSize is forwarded to the paging helper along with the filter and sort values.
        /// pageCount is filled with the total record count as a string.
        /// </summary>
        public DataTable GetBrandInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int recordCount = 0;
            IPageDataHandle myPageDataHandle = new DataHandleHelper();
            DataTable dataTable = myPageDataHandle.GetDataObject("BAS_BRAND", ref recordCount, pageIndex,
                  strWhereCondition, sortField, sortDirectory, "查询车辆档案信息", pageSize);
            pageCount = recordCount.ToString();
            return dataTable;
        }
        /// <summary>
        /// name and imgadd follow RentID and ChainId in the argument array. Nothing here checks
        /// them before they reach the procedure.
        /// </summary>
        public string AddBrandInFo(string name,string imgadd)
        {
            object[] paras ={
                                        null,
                                        LoginHelper.RentID,
                                        LoginHelper.ChainId,
                                        name,
                                        imgadd
                                        
                                   };

            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_basbrand_insert", "添加品牌信息", "rMessage", paras).ToString();         
            return strMessage;
        }
        /// <summary>
        /// mid comes last, after the new name and image values, so the procedure finds the row by
        /// its final argument.
        /// </summary>
        public string EditBrandInFo(string name, string imgadd,string mid)
        {
            object[] paras ={
                                        null,
                                        name,
                                        imgadd,
                                        mid
                                        
                                   };

            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_basbrand_edit", "修改品牌信息", "rMessage", paras).ToString();
            return strMessage;
        }
        /// <summary>
        /// Deletes by mid alone; no rent or chain value is sent.
        /// </summary>
        public string DelBrandInFo(string mid)
        {
            object[] paras ={
                                       null,
                                       mid
                                        
                                   };

            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_basbrand_del", "删除品牌信息", "rMessage", paras).ToString();
            return strMessage;
        }     
    }
}
