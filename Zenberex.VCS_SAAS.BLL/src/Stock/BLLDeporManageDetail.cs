/*
 * Reads and edits the detail rows of a warehouse document and audits the document. The paged read
 * returns a DataSet from the v_getdepotdetailinfo view through DataHandleHelper. The other methods
 * call stored procedures through an OracleDataAccess field. The read by ID returns the first table
 * of the result, and the writes return the result of ExecuteNonQuery as a string. None of the
 * writes here add the time or user ID to the description text.
 */
using System.Data;
using XFrame.Util;

using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// 仓库管理
    /// </summary>
    public class BLLDeporManageDetail
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 得到仓库管理明细明细信息
        /// </summary>
        /// <param name="intRecordCount">符合条件记录总数</param>
        /// <param name="intPageIndex">当前页码</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="strWhereCondition">查询条件- 传入空 为全查</param>
        /// <param name="strSortExpression">排序字段 传入空 为默认排序</param>
        /// <param name="strSortDirection">排序方向ASC DESC Default 为默认排序</param>
        /// <param name="strAggregate">合计行字段表达式属性 传入空 为不统计</param>
        /// <param name="strGroupBy">合计行指示是否统计父级 默认为父级</param> 
        /// <returns></returns>
        public DataSet GetDeporManageDetailInFo(ref int intRecordCount, int intPageIndex,
            int pageSize, string strWhereCondition, string strSortExpression,
            string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // This GetDataObject overload takes the count reference first and the page index
            // before the page size. intRecordCount is passed straight through, so the caller's
            // variable receives the total.
            var dsDepotdetail = iPageDataHandle.GetDataObject(ref intRecordCount, "v_getdepotdetailinfo", intPageIndex, pageSize, strWhereCondition
                , strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsDepotdetail;
        }

        /// <summary>
        /// 通过ID得到仓库管理明细信息
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="flag">标志区分</param>
        /// <returns></returns>
        public DataTable GetDeporManageDetailInFo(string id, int flag)
        {
            var objParameters = new object[3];
            // id is converted with ToInt here, while the delete passes its id as a string.
            objParameters[1] = id.ToInt();
            objParameters[2] = flag;
            return _oracleDataAccess.ExecuteDataSet("Up_Depotdetail_GETINFO", "通过ID号获得仓库管理明细明细信息", objParameters).Tables[0];
        }
        /// <summary>
        /// 添加仓库管理从表信息
        /// </summary>
        /// <param name="objEntity">传入实体对象</param>
        /// <param name="intWhid">仓库ID</param>
        /// <returns></returns>
        public string AddDeporManageDetailInFo(STK_DEPOTDETAILEntity objEntity, int intWhid)
        {
            var objParameters = new object[8];
            // The entity fields fill indexes 1 to 6 and the warehouse ID goes last, at index 7;
            // index 0 stays null.
            objParameters[1] = objEntity.PRODUCTID;
            objParameters[2] = objEntity.PRODUCTNAME;
            objParameters[3] = objEntity.QTY;
            objParameters[4] = objEntity.REMARK;
            objParameters[5] = objEntity.MID;
            objParameters[6] = objEntity.PRICE;
            objParameters[7] = intWhid;
            var strMessage = _oracleDataAccess.ExecuteNonQuery("up_Depotdetail_Insert", "添加仓库管理明细从表信息", "rMessage", objParameters).ToString();
            return strMessage;
        }
        /// <summary>
        /// 编辑仓库管理明细从表信息
        /// </summary>
        /// <param name="objEntity">传入实体对象</param>
        /// <returns></returns>
        public string EditDeporManageDetailInFo(STK_DEPOTDETAILEntity objEntity)
        {
            var objParameters = new object[8];

            objParameters[1] = objEntity.PRODUCTID;
            objParameters[2] = objEntity.PRODUCTNAME;
            objParameters[3] = objEntity.QTY;
            objParameters[4] = objEntity.REMARK;
            objParameters[5] = objEntity.MID;
            // ID takes index 6 and PRICE moves to index 7, whereas the insert puts PRICE at 6 and
            // the warehouse ID at 7. The edit passes no warehouse ID.
            objParameters[6] = objEntity.ID;
            objParameters[7] = objEntity.PRICE;
            var strMessage = _oracleDataAccess.ExecuteNonQuery("up_Depotdetail_Edit", "修改仓库管理明细从表信息", "rMessage", objParameters).ToString();
            return strMessage;
        }

        /// <summary>
        /// 删除仓库管理明细从表信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="flag">标志区分</param>
        /// <returns></returns>
        public string DeleteDeporManageDetailInFo(string id, int flag)
        {
            var objParameters = new object[3];
            // id is passed as text without conversion, with the flag at index 2.
            objParameters[1] = id;
            objParameters[2] = flag;
            var strMessage = _oracleDataAccess.ExecuteNonQuery("up_Depotdetail_Delete", "删除仓库管理明细从表信息", "rMessage", objParameters).ToString();
            return strMessage;
        }

        /// <summary>
        /// 审核仓库管理信息状态
        /// </summary>
        /// <param name="id">ID号</param>
        /// <returns></returns>
        public string AuditDeporManageState(string id)
        {
            var objParameters = new object[2];
            // Only the ID is sent, so the caller does not choose any new state.
            objParameters[1] = id;
            var strMessage = _oracleDataAccess.ExecuteNonQuery("up_Depot_UpdateState", "审核 仓库管理 信息", "rMessage", objParameters).ToString();
            return strMessage;
        }
    }
}
