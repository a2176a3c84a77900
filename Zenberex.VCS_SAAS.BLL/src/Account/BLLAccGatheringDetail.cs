/*
 * Wraps gathering detail records in two ways: paged reads over two database views, and
 * stored-procedure calls that insert, fetch, update and delete detail rows. The
 * V_GETGATHERINGDETAILVIEW view is read as a DataTable list or as a DataSet that takes caller
 * aggregate and group-by clauses. Each stored-procedure call fills a positional object array from
 * index 1 and leaves index 0 unset, so entries must stay in the order the procedure expects. The
 * insert stamps rows with the tenant and chain of the current login and can join a caller's
 * transaction. The methods share only the data-access object.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLAccGatheringDetail
    {
        //1.初始化数据库访问对象
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获得收款单(分页)
        /// </summary>
        public DataTable GetGatheringDetailListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int ps)
        {
            int RecordCount = 0;
            IPageDataHandle iData = new DataHandleHelper();
            // Rows come back ordered by id descending, page pageIndex with ps rows per page; the
            // pager writes the total row count into RecordCount, which is then handed back as text
            // in pageCount.
            DataTable dt = iData.GetDataObject("V_GETGATHERINGDETAILVIEW", ref RecordCount, pageIndex, strWhereCondition, "id", "desc", "查询收款作业信息",ps);
            pageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 导出回款单明细
        /// </summary>
        public DataSet GetGatheringDetailListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle iData = new DataHandleHelper();
            // Unlike the list overload, sort, aggregate and group-by come from the caller, and the
            // total row count goes straight into intRecordCount.
            DataSet ss = iData.GetDataObject(ref intRecordCount, "V_GETGATHERINGDETAILVIEW", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ss;
        }

        /// <summary>
        /// 增加收款作业明细
        /// </summary>
        /// <param name="intFlag">1--事务,2--非事务</param>
        public string AddAccGatheringDetailInFo(ACC_GATHERINGDETAILEntity entity, System.Data.Common.DbTransaction dbTransaction, int intFlag)
        {
            // Tenant and chain in slots 8 and 9 come from the current login, not from the entity.
            object[] objValue = new object[12];
            objValue[1] = entity.REFBILLID;
            objValue[2] = entity.REFBILLCODE;
            objValue[3] = entity.REFBILLTYPEID;
            objValue[4] = entity.MID;
            objValue[5] = entity.AMT;
            objValue[6] = entity.REBATEAMT;
            objValue[7] = entity.TLAMT;
            objValue[8] = LoginHelper.RentID;
            objValue[9] = LoginHelper.ChainId;
            objValue[10] = entity.REMARKS;
            objValue[11] = entity.REFBILLID;
            // Flag 1 runs the insert inside dbTransaction, so it commits or rolls back with the
            // caller's other work; any other flag value ignores dbTransaction and runs on its own.
            if (intFlag == 1)
            {
                return _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_AccGatheringDetail_Insert", "收款作业", "rMessage", objValue).ToString();
            }
            else
            {
                return _oracleDataAccess.ExecuteNonQuery("up_AccGatheringDetail_Insert", "收款作业", "rMessage", objValue).ToString();
            }
        }


        /// <summary>
        /// 删除收款作业明细
        /// </summary>
        public string DeleteAccGatheringDetailInFo(string vid, string mid)
        {
            object[] objValue = new object[3];
            objValue[1] = vid;
            objValue[2] = mid;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("up_AccGatheringDetail_Delete", "rmessage", objValue).ToString();
            return rMessage;
        }

        public DataTable GetSelectListInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int RecordCount = 0;
            IPageDataHandle iData = new DataHandleHelper();
            // Reads the select view ordered by id descending; the total row count is returned in
            // pageCount as text.
            DataTable dt = iData.GetDataObject("V_GetGATHERING_Select_View", ref RecordCount, pageIndex, strWhereCondition, "id", "desc", "查询收款作业信息");
            pageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获得收款单明细信息
        /// </summary>
        /// <param name="flag">1-根据收款单明细ID,2--根据收款单ID</param>
        public DataTable  GetGatheringDetailInfo(string id, string flag)
        {
            object[] objValue = new object[3];
            objValue[1] = id;
            objValue[2] = flag;
            // Only the first table of the returned set is used.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("UP_ACCGADETAIL_GETINFO", "获得收款祥单信息", objValue).Tables[0];
            return dt;
        }

        /// <summary>
        /// 修改收款作业明细
        /// </summary>
        public string EditGatheringDetail(ACC_GATHERINGDETAILEntity entity)
        {
            // Sends only the detail ID and its three amount fields, so the update cannot change
            // any other entity field.
            object[] objValue = new object[5];
            objValue[1] = entity.ID;
            objValue[2] = entity.AMT;
            objValue[3] = entity.REBATEAMT;
            objValue[4] = entity.TLAMT;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("Up_AccGatheringDetail_Update", "修改收款作业明细", objValue).ToString();
            return rMessage;
        }
    }
}
