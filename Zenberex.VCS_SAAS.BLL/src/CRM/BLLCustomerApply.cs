/*
 * Records, reviews and deletes customer applications through Oracle stored procedures, and pages
 * through the application view. Each write builds a positional parameter array and a text of the
 * time, operator and key. It hands both to the shared data access object and returns the string it
 * gets back unchanged. The write methods read the caller's identity from LoginHelper, so they
 * expect a logged-in context.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using System.Web.UI.WebControls;
using XFrame.Util;
using System.Web;
using System.Net.Mail;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Common.config;
using Zenberex.VCS_SAAS.Common.Manager;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common.JDcomm;
using Zenberex.VCS_SAAS.BLL.Ordering;
using Zenberex.VCS_SAAS.Entity.CRM;
using Zenberex.VCS_SAAS.DAL.CRM;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common.Validator;
using Zenberex.VCS_SAAS.BLL.Car;
using Zenberex.VCS_SAAS.BLL.Basic;
using Zenberex.VCS_SAAS.BLL.Stock;


namespace Zenberex.VCS_SAAS.BLL.CRM
{
    public class BLLCustomerApply
    {
        /// <summary>
        /// Created once per instance from the default data access factory and shared by every
        /// method here.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 添加申请信息
        /// </summary>
        /// <param name="">entity</param>
        /// <returns>mes</returns>
        public string AddCustomerApplyInFo(CRM_CUSTOMERAPPLYEntity obj)
        {
            // The array carries no parameter names, so its slot order must match the procedure's
            // parameter order. The first slot is left null, and the user, tenant and chain IDs are
            // converted to decimal.
            object[] parames = new object[5]
            {
                null,obj.CUSTOMERID,LoginHelper.UserId.ToDecimal(),LoginHelper.RentID.ToDecimal(),LoginHelper.ChainId.ToDecimal()
            };
            // The current time, operator ID and customer ID are appended to the action label and
            // passed along with the call as its operation text.
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //申请ID
            strOrder += "供应商ID：" + obj.CUSTOMERID + "。";
            // The overload that names "rmessage" returns an object, which becomes the method's
            // string result.
            return oracleDataAccess.ExecuteNonQuery("up_crmcustomerapply_Insert", "添加申请人" + strOrder, "rmessage", parames).ToString();
        }

        /// <summary>
        /// 修改申请信息
        /// </summary>
        /// <param name="">entity</param>
        /// <returns>mes</returns>
        public string EditCustomerApplyInFo(CRM_CUSTOMERAPPLYEntity obj)
        {
            // Same layout as the insert, except that the second slot carries the application ID
            // instead of the customer ID.
            object[] parames = new object[5]
            {
                null,obj.ID,LoginHelper.UserId.ToDecimal(),LoginHelper.RentID.ToDecimal(),LoginHelper.ChainId.ToDecimal()
            };
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //申请ID
            strOrder += "ID：" + obj.ID + "。";
            return oracleDataAccess.ExecuteNonQuery("up_crmcustomerapply_Edit", "审核申请人" + strOrder, "rmessage", parames).ToString();
        }

        /// <summary>
        /// 查询申请信息
        /// </summary>
        /// <param name="">PageCount</param>
        /// <param name="">PageIndex</param>
        /// <param name="">strWhereCondition</param>
        /// <param name="">SortField</param>
        /// <param name="">SortDirectory</param>
        /// <returns>Mes</returns>
        public DataTable GetCustomerApplyInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int count = 0;

            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Page size is fixed at 10 here; the count the handler writes back is returned as text
            // through PageCount.
            dt = iPageDataHandle.GetDataObject("v_CRMCUSTOMERAPPLY", ref count, PageIndex, strWhereCondition, SortField, SortDirectory, "查看申请记录", 10);
            PageCount = count.ToString();
            return dt;

        }

        /// <summary>
        /// 删除申请信息
        /// </summary>
        /// <param name="">entity</param>
        /// <returns>mes</returns>
        public string DeleteCustomerApplyInFo(CRM_CUSTOMERAPPLYEntity obj)
        {
            // Only the application ID is sent; no tenant, chain or user value goes to the delete
            // procedure.
            object[] parames = new object[2]
            {
                null,obj.ID
            };
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //申请ID
            strOrder += "ID：" + obj.ID + "。";
            return oracleDataAccess.ExecuteNonQuery("up_crmcustomerapply_Delete", "删除申请人信息" + strOrder, "rmessage", parames).ToString();
        }
    }
}
