/*
 * Wraps the Oracle stored procedures and paged views for cash-flow items, scoped to the current
 * login context. Each single-row or write method builds an unnamed object array from its arguments
 * plus RentID, ChainId and sometimes UserId read from LoginHelper, then runs one named procedure
 * through the shared OracleDataAccess instance. Reads return the first table of the result, and
 * writes return the call's result as a string. The paged list methods go through a new
 * DataHandleHelper instead and report the count back through a ref string. No method depends on
 * another having run first.
 */
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    /// <summary>
    /// BLLCWCashFlowType
    /// </summary>
    public class BLLCWCashFlowType
    {
        /// <summary>
        /// Created once per BLL object and shared by the procedure-based methods; the paged methods
        /// do not use it and build their own DataHandleHelper per call.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取现金流量内容
        /// </summary>
        /// <param name="cwCashFlowTypeid">现金流量ID</param>
        /// <param name="typeid">类型ID</param>
        /// <param name="strParentid">父级ID</param>
        /// <returns>现金流量内容</returns>
        public DataTable GetCWCashFlowTypeInFo(int cwCashFlowTypeid, int typeid, string strParentid, int intFlag)
        {
            // The array carries no names, so the position of each value is what ties it to a
            // procedure argument: item id, tenant, chain, flag, then parent id as a string.
            object[] objParms =
               {
                    cwCashFlowTypeid,
                    _c.ToInt(LoginHelper.RentID),
                    _c.ToInt(LoginHelper.ChainId),
                    intFlag,                  
                    strParentid
                };

            // Only the first table of the DataSet is kept, so the procedure must return at least
            // one result set or the index fails.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_CWCashFlowType_GetInFo", "", objParms).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public DataTable GetCWCashFlowTypeDetailInFo(string strWhere)
        {
            // Unlike the other methods, RentID and ChainId go in as read rather than through
            // _c.ToInt. The literal 1 fills the third slot, and strWhere is handed to the
            // procedure unchanged.
            object[] objParms =
              {
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    1,
                    strWhere
                };

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_GetCWCashFlowTypeDetailInFo", "", objParms).Tables[0];
            return dt;
        }

        /// <summary>
        /// 添加现金流量
        /// </summary>
        /// <param name="objSubject">会计科目实体</param>
        /// <returns></returns>
        public string AddCWCashFlowType(CW_SUBJECTEntity objSubject)
        {
            // The layout is tenant, chain, the five entity fields CODE, NAME, SIMPLENAME,
            // DIRECTION, then UserId in seventh place and PARENTID last. Edit uses the same first
            // eight slots.
            object[] objParms = {
                                    _c.ToInt(LoginHelper.RentID),
                                    _c.ToInt(LoginHelper.ChainId),
                                    objSubject.CODE,
                                    objSubject.NAME,
                                    objSubject.SIMPLENAME,
                                    objSubject.DIRECTION,
                                    _c.ToInt(LoginHelper.UserId),
                                    objSubject.PARENTID
                                };

            // The empty string is the log-text argument. Whatever the call returns is turned into
            // a string and handed back as is.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_CWCashFlowType_Insert", "", "rMessage", objParms).ToString();

            return strResult;
        }

        /// <summary>
        /// 修改现金流量
        /// </summary>
        /// <param name="objSubject">会计科目实体</param>
        /// <returns></returns>
        public string EditCWCashFlowType(CW_SUBJECTEntity objSubject)
        {
            // The array is the same as in AddCWCashFlowType with objSubject.ID appended as the
            // ninth value, so both procedures see the shared fields in the same slots.
            object[] objParms = {
                                    _c.ToInt(LoginHelper.RentID),
                                    _c.ToInt(LoginHelper.ChainId),
                                    objSubject.CODE,
                                    objSubject.NAME,
                                    objSubject.SIMPLENAME,
                                    objSubject.DIRECTION,
                                    _c.ToInt(LoginHelper.UserId),
                                    objSubject.PARENTID,
                                    objSubject.ID
                                };

            string strResult = _oracleDataAccess.ExecuteNonQuery("up_CWCashFlowType_Edit", "", "rMessage", objParms).ToString();

            return strResult;
        }

        /// <summary>
        /// 删除现金流量
        /// </summary>
        /// <param name="strSubjectid">科目id</param>
        /// <param name="strTypeid">类型id</param>
        /// <returns>删除现金流量结果</returns>
        public string DeleteCWCashFlowType(string strSubjectid, string strTypeid)
        {
            // The subject id comes first, passed through _c.ToInt, followed by tenant and chain.
            object[] objParms =
                {
                    _c.ToInt(strSubjectid),
                    _c.ToInt(LoginHelper.RentID),
                    _c.ToInt(LoginHelper.ChainId)
                };

            string strResult = _oracleDataAccess.ExecuteNonQuery("up_CWCashFlowType_Delete", "", "rMessage", objParms).ToString();
            return strResult;
        }

        /// <summary>
        /// 获取现金流量列表
        /// </summary>
        /// <param name="intPageCount">每页显示记录(10/50条)</param> 
        /// <param name="strViewName">视图名</param>
        public DataTable GetCWCashFlowTypeInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int intPageCount, string strViewName)
        {
            // pageC starts at 0 and is filled by reference. If GetDataObject sets it to 37, the
            // caller's pageCount becomes "37", and if it is left untouched the caller gets "0".
            int pageC = 0;
            IPageDataHandle iPageData = new DataHandleHelper();
            // The view name is supplied by the caller. Log text is empty here, and intPageCount is
            // passed as the last argument, the page size.
            DataTable dt =
                iPageData.GetDataObject(strViewName, ref pageC, pageIndex, strWhereCondition, sortField, sortDirectory,
                                        "", intPageCount);
            pageCount = pageC.ToString();
            return dt;
        }

        /// <summary>
        /// 获取现金流量列表
        /// </summary>
        /// <param name="pageCount">总条数(返回)</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>现金流量列表</returns>
        public DataTable GetCWCashFlowTypeInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int pageC = 0;
            IPageDataHandle iPageData = new DataHandleHelper();
            // This is a fixed view and uses the GetDataObject form that takes no page-size
            // argument.
            DataTable dt =
                iPageData.GetDataObject("v_getCWCashFlowTypeinfo", ref pageC, pageIndex, strWhereCondition, sortField, sortDirectory, "查询现金流量项目信息");
            pageCount = pageC.ToString();
            return dt;
        }

        /// <summary>
        /// 获取类别项目信息
        /// </summary>
        /// <param name="PageCount">总条数(返回)</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>返回类别项目信息列表</returns>
        public DataTable GetCashFlowTypeInFo(ref string PageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {

            int PageC = 0;
            IPageDataHandle iPageData = new DataHandleHelper();
            // This reads a different view, v_getCashFlowTypeinfo, and otherwise follows the same
            // count-by-reference pattern as the list methods above.
            DataTable dataTable = iPageData.GetDataObject("v_getCashFlowTypeinfo", ref PageC, pageIndex, strWhereCondition, sortField, sortDirectory, "查询租户信息");
            PageCount = PageC.ToString();
            return dataTable;

        }
    }
}
