/*
 * Adds, deletes and lists contract attachment records for the logged-in tenant. The two write
 * methods build an object array whose slot 0 stays null and fill the rest with values, taking
 * tenant, chain and operator IDs from LoginHelper. They pass that array to a stored procedure
 * through the instance's Oracle data access object, along with a log text of the current time and
 * operator. Listing goes through the paged view reader instead, which returns the total page count
 * by reference.
 */
using SAAS.DAL;

using System.Data;
using System.Data.OleDb;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLContractUpload
    {
        /// <summary>
        /// Obtained once when the instance is built and used by both write methods; the list method
        /// does not touch it.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 删除附件信息。
        /// </summary>
        public string DeleteLContractInfo(string vId)
        {
            // Only the attachment ID is sent, in slot 1; unlike AddContract, no tenant or chain
            // values go to the delete procedure.
            object[] obj = new object[2];
            obj[1] = vId;
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            opInfo += "被删除的附件ID：" + vId;

            string rs = _oracleDataAccess.ExecuteNonQuery("UP_contractproject_Delete", opInfo, "rMessage", obj).ToString();
            return rs;
        }

        public string AddContract(string path, string mid, string filename, string customerid)
        {
            // Slots 1–2 hold the current tenant and chain and slots 3–6 the caller's path, mid,
            // file name and customer, in that order.
            object[] obj = new object[7];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = path;
            obj[4] = mid;
            obj[5] = filename;
            obj[6] = customerid;
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string rs = _oracleDataAccess.ExecuteNonQuery("UP_contractproject_INSERT", "添加附件信息" + opInfo, "rMessage", obj).ToString();

            return rs;
        }

        /// <summary>
        /// 获取附件信息【列表页使用】
        /// </summary>
        public DataTable GetLContractInFo(ref string pageCount, int pageIndex, string strWhereCondition)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            // Reads page pageIndex of v_getcontractproject, sorted by id descending, filtered only
            // by the caller's condition; the reader writes the total page count into iPageCount,
            // which is returned as text through pageCount.
            DataTable dt = ob.GetDataObject("v_getcontractproject", ref iPageCount, pageIndex, strWhereCondition, "id", "desc", "附件信息");

            pageCount = iPageCount.ToString();
            return dt;
        }
    }
}
