/*
 * Manages warehouse shelves. Adding, editing and deleting run stored procedures on the
 * OracleDataAccess chosen by the constructor, listing and lookup use DataHandleHelper paging over
 * v_ShelfInfo and stk_shelf, and IsExist counts matching names with a direct SQL query. Tenant and
 * chain for writes come from the static LoginHelper, while the rent-ID constructor passes its ID
 * to both the data access factory and the paging helper.
 */
using System;
using System.Linq;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using XFrame.DataAccess;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLShelfManage
    {
        private readonly OracleDataAccess _oracleDataAccess;
        private IPageDataHandle _pageDataHandle;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRentId"></param>
        public BLLShelfManage(string strRentId)
        {
            // strRentId goes through _c.ToInt before it reaches the factory, while the paging
            // helper receives the raw string; both get 1 as their second argument.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            _pageDataHandle = new DataHandleHelper(strRentId, 1);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLShelfManage()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _pageDataHandle = new DataHandleHelper();
        }

        /// <summary>
        /// 添加货架信息
        /// </summary>
        public string AddShelfInfo(int whid, string shelfName, string shelfId, string layerid, string placeid)
        {
            // whid and the shelf name come first, then tenant and chain, then the shelf, layer and
            // place IDs; empty log text is passed.
            object[] obj = new object[8];
            obj[1] = whid;
            obj[2] = shelfName;
            obj[3] = _c.ToInt(LoginHelper.RentID);
            obj[4] = _c.ToInt(LoginHelper.ChainId);
            obj[5] = shelfId;
            obj[6] = layerid;
            obj[7] = placeid;
            string msg = _oracleDataAccess.ExecuteNonQuery("up_shelf_add", "", "Amessage", obj).ToString();
            return msg;
        }
        /// <summary>
        /// 获得货架信息
        /// </summary>
        public DataSet GetShelfInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // A new parameterless DataHandleHelper is created on each call.
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet dsPuInfo = pageDataHandle.GetDataObject(ref intRecordCount, "v_ShelfInfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsPuInfo;
        }
        /// <summary>
        /// 删除货架信息
        /// </summary>
        public string DeleteShelfInfoById(int id, string stkid)
        {
            object[] obj = new object[5];
            obj[1] = id;
            obj[2] = _c.ToInt(LoginHelper.RentID);
            obj[3] = _c.ToInt(LoginHelper.ChainId);
            obj[4] = stkid;
            string msg = _oracleDataAccess.ExecuteNonQuery("up_shelf_delShelfById", "", "v_msg", obj).ToString();
            return msg;
        }
        /// <summary>
        /// 根据货架ID获得货架详细信息
        /// </summary>
        /// <param name="id">货架ID</param>
        public DataTable GetShelfInfoByID(int id)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            int intRecordCount = 0;
            // Limits the lookup to the current login's tenant and chain; the first page of up to
            // 10 rows, sorted by ID, is read and its first table returned.
            string where = " and id=" + id + "and RENTID=" + LoginHelper.RentID + " AND CHAINID=" + LoginHelper.ChainId;
            DataSet ds = pageDataHandle.GetDataObject(ref intRecordCount, "stk_shelf", 1, 10, where, "ID", "", "", "");
            return ds.Tables[0];
        }
        /// <summary>
        /// 修改货架信息
        /// </summary>
        public string EditShelfInfoById(string shelf, string layer, string place, string info, string whid)
        {
            object[] obj = new object[10];
            // info needs at least two parts separated by '|', and the second must be an integer;
            // fewer parts throw IndexOutOfRangeException and non-numeric text throws
            // FormatException.
            string[] str = info.Split('|');//str[1]为是否默认
            obj[1] = str[0];
            obj[2] = Convert.ToInt32(str[1]);
            obj[3] = Convert.ToInt32(whid);
            obj[4] = _c.ToInt(LoginHelper.RentID);
            obj[5] = _c.ToInt(LoginHelper.ChainId);
            // Builds the location code by zero-padding each part to two characters, so shelf "3",
            // layer "12" and place "5" give "03-12-05"; longer parts are not cut, so "123" stays
            // "123".
            obj[6] = shelf.PadLeft(2, '0') + "-" + layer.PadLeft(2, '0') + "-" + place.PadLeft(2, '0');
            obj[7] = shelf;
            obj[8] = layer;
            obj[9] = place;
            string msg = _oracleDataAccess.ExecuteNonQuery("up_ShelfInfoAndStoreInfo", "", "v_Amessage", obj).ToString();
            return msg;
        }
        /// <summary>
        /// 查询是否存在
        /// </summary>
        public string IsExist(string whid, string stkid, string rentid, string chainid)
        {
            // Single quotes in stkid are doubled so the name stays one literal, which turns A'1
            // into 'A''1', and a null stkid is compared as an empty name.
            string strsql = String.Format(" select count(1) from stk_shelf t where t.whid={0} and t.name='{1}' and t.rentid={2} and t.chainid={3}", _c.ToInt(whid), (stkid ?? "").Replace("'", "''"), _c.ToInt(rentid), _c.ToInt(chainid));
            object obj = _oracleDataAccess.ExecuteScalar(strsql);
            // Returns the count as text, or an empty string when the scalar is null.
            return obj != null ? obj.ToString() : "";
        }
    }
}
