/*
 * Lists, creates, edits and deletes additional service items for the current tenant and chain. The
 * list method pages SER_ATTACHPROJECT through DataHandleHelper with a page size chosen by the
 * caller. Writes build positional arrays from slot 1 that carry the tenant and chain ids from
 * LoginHelper and add an operation note with the time and operator id. Each returns the procedure
 * result as a string. GetAttachInFoByID reads through a flag-selected procedure without a note.
 */
namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    using Zenberex.VCS_SAAS.Interface.Common;
    using System.Data;
    using System.Data.SqlClient;
    using Util = XFrame.Util;
    using Zenberex.VCS_SAAS.BLL.Common;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;

    /// <summary>附加项目业务逻辑类
    /// </summary>
    public class BLLAttachproJect
    {
        /// <summary>
        /// Created once per instance and used by every method.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// get
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetAttachproJectInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // tempPageCount receives the total pages from the pager and is returned to the caller
            // as text through PageCount.
            int tempPageCount = 0;
            IPageDataHandle pagedata = new DataHandleHelper();
            DataTable rdt = new DataTable();
            rdt = pagedata.GetDataObject("SER_ATTACHPROJECT", ref tempPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = tempPageCount.ToString();
            return rdt;
        }

        /// <summary>
        /// 付加项目新增
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AddAttachproJectInfo(SER_ATTACHPROJECTEntity obj, string strUctCode)
        {
            // Slots 1 and 2 scope the item to the logged-in tenant and chain. Slot 8 records the
            // operator as an int, and slot 9 passes strUctCode through unchanged.
            object[] parms = new object[10];
            parms[1] = Util._c.ToInt(LoginHelper.RentID);
            parms[2] = Util._c.ToInt(LoginHelper.ChainId);
            parms[3] = obj.CODE;
            parms[4] = obj.NAME;
            parms[5] = obj.PRICE;
            parms[6] = obj.FPRICE;
            parms[7] = obj.REMARK;
            parms[8] = Util._c.ToInt(LoginHelper.UserId);
            parms[9] = strUctCode;
            // The note is the current time followed directly by the operator id, appended to the
            // action label.
            string strData = "   操作时间：";
            strData = strData + System.DateTime.Now.ToString();
            strData = strData + "操作者ID：" + LoginHelper.UserId;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_SERATTACHPROJECT_insert", "添加附加项目信息" + strData, "rmessage", parms).ToString();
            return strResult;
        }

        /// <summary>
        /// 附加项目编辑
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="strUctCode"></param>
        /// <returns></returns>
        public string EditAttachproJectInfo(SER_ATTACHPROJECTEntity obj, string strUctCode)
        {
            // Same layout as the insert shifted by one, with the item's ID placed first in slot 1.
            object[] parms = new object[11];
            parms[1] = obj.ID;
            parms[2] = Util._c.ToInt(LoginHelper.RentID);
            parms[3] = Util._c.ToInt(LoginHelper.ChainId);
            parms[4] = obj.CODE;
            parms[5] = obj.NAME;
            parms[6] = obj.PRICE;
            parms[7] = obj.FPRICE;
            parms[8] = obj.REMARK;
            parms[9] = Util._c.ToInt(LoginHelper.UserId);
            parms[10] = strUctCode;
            string strData = "   操作时间：";
            strData = strData + System.DateTime.Now.ToString();
            strData = strData + "操作者ID：" + LoginHelper.UserId;

            string strResult = oracleDataAccess.ExecuteNonQuery("up_SERATTACHPROJECT_Edit", "编辑附加项目信息'" + obj.ID.ToString() + "'的信息" + strData, "rmessage", parms).ToString();
            return strResult;
        }

        /// <summary>
        /// 附加项目删除
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string DeleteAttachproJectInfo(int ID)
        {
            // Deletion sends only the item id and the operator id, with no tenant or chain.
            object[] parms = new object[3];
            parms[1] = ID;
            parms[2] = Util._c.ToInt(LoginHelper.UserId);
            string strData = "   操作时间：";
            strData = strData + System.DateTime.Now.ToString();
            strData = strData + "操作者ID：" + LoginHelper.UserId;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_SERATTACHPROJECT_Delete", "删除附加项目信息ID为'" + ID + "'的信息" + strData, "rmessage", parms).ToString();
            return strResult;
        }

        /// <summary>
        /// 附加项目(给跳转)
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetAttachInFoByID(string strID, int intFlag)
        {
            // strID and intFlag are passed as given, no note is supplied, and the first result
            // table is returned.
            object[] parms = new object[3];
            parms[1] = strID;
            parms[2] = intFlag;
            return oracleDataAccess.ExecuteDataSet("Up_SERATTACHPROJECT_GETINFO", parms).Tables[0];
        }
    }
}
