/*
 * Maintains personnel groups and their detail rows. The two reads use the DataHandleHelper
 * overload that returns a DataSet and takes explicit page size, sort, aggregate and group-by
 * arguments. The writes call stored procedures on the shared OracleDataAccess with an empty log
 * description and an array whose slot 0 stays unset, and return the result as text.
 */
using System.Data;
using System.Web;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;  

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPurmanGroup
    {
        #region 字段
        /// <summary>
        /// Shared by the four write methods; the reads create their own DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion


        #region 获取人员分组信息
        public DataSet GetPurmanGroupInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipdh = new DataHandleHelper();
            DataSet ds = new DataSet();
            // intRecordCount is updated in place with the total match count; strAggregate and
            // strGroupBy are handed to the helper unchanged.
            ds = ipdh.GetDataObject(ref intRecordCount, "bas_purmangroup", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

        #region 删除人员分组信息
        public string DeletePurmanGroupInFo(string strid)
        {
            object[] objValue = new object[2];
            // The procedure receives only the converted group ID.
            objValue[1] = _c.ToInt(strid);
            string returnValue = this.oracleDataAccess.ExecuteNonQuery("up_baspurmangroup_del", "", "rMessage", objValue).ToString();
            return returnValue;
        }
        #endregion

        #region 添加人员分组
        public string AddPurManInFo(string name)
        {
            object[] objValue = new object[6];
            // Tenant and chain come from the session, followed by the name, the creator's user ID
            // and display name.
            objValue[1] = _c.ToInt(LoginHelper.RentID);
            objValue[2] = _c.ToInt(LoginHelper.ChainId);
            objValue[3] = name;
            objValue[4] = LoginHelper.UserId;
            objValue[5] = new BLLUser().GetUserName();
            string returnValue = this.oracleDataAccess.ExecuteNonQuery("up_baspurmangroup_add", "", "rMessage", objValue).ToString();
            return returnValue;
        }
        #endregion

        #region 编辑人员分组信息
        public string EditPurManInFo(string id, string name)
        {
            object[] objValue = new object[3];
            // Only the ID and the new name are sent; the editor is not recorded here.
            objValue[1] = _c.ToInt(id);
            objValue[2] = name;
            string returnValue = this.oracleDataAccess.ExecuteNonQuery("up_baspurmangroup_edit", "", "rMessage", objValue).ToString();
            return returnValue;
        }
        #endregion

        #region 添加人员分组 明细信息
        public string AddPurManDetailInFo(string mid, string purmanid)
        {
            object[] objValue = new object[3];
            objValue[1] = _c.ToInt(mid);
            // mid is converted to an int, while purmanid is sent as the raw string.
            objValue[2] = purmanid;
            string returnValue = this.oracleDataAccess.ExecuteNonQuery("up_baspurmangroupdateil_add", "", "rMessage", objValue).ToString();
            return returnValue;
        }
        #endregion

        #region 获取分组明细信息
        public DataSet GetPurmanGroupDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipdh = new DataHandleHelper();
            DataSet ds = new DataSet();
            // Same paging arguments as GetPurmanGroupInFo, but over the v_baspurmanGroupdateal
            // view.
            ds = ipdh.GetDataObject(ref intRecordCount, "v_baspurmanGroupdateal", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

        #region 删除人员分组 明细
        public string DeletePurmanGroupDetailInFo(string strid)
        {
            object[] objValue = new object[2];
            // Only the converted detail row ID is sent.
            objValue[1] = _c.ToInt(strid);
            string returnValue = this.oracleDataAccess.ExecuteNonQuery("up_baspurmangroupdetail_del", "", "rMessage", objValue).ToString();
            return returnValue;
        }
        #endregion
    }
}
