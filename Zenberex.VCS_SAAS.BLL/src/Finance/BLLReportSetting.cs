/*
 * Manages report-setting rows through insert, edit and delete procedures, a single-row fetch and a
 * paged list. Write methods pass an unnamed object array whose value order must match the
 * procedure's arguments. They also pass log text built from titlename or the id and the user, and
 * return the call's result as a string. Tenant and chain always come from LoginHelper. The list
 * goes through DataHandleHelper and reports its count back through a ref string.
 */
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    /// <summary>
    /// BLLReportSetting
    /// </summary>
    public class BLLReportSetting
    {
        /// <summary>
        /// This is one instance per BLL object, used by every method except the paged list.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 添加报表设置
        /// </summary>
        /// <returns>添加报表设置结果</returns>
        public string AddReportSetting(int linenumber, string code, int typeid, string titlename, string lineformula, string subjectformula, int islineorsubject, int orderid)
        {
            // A user name from a new BLLUser sits just before UserId, which is passed as read. The
            // edit array has no user-name slot, so the two layouts differ after islineorsubject.
            object[] objParms =
                {
                    _c.ToInt(LoginHelper.RentID),
                    _c.ToInt(LoginHelper.ChainId),
                    linenumber,
                    code,
                    typeid,
                    titlename,
                    lineformula,
                    subjectformula,
                    islineorsubject,
                    new BLLUser().GetUserName(),
                    LoginHelper.UserId,
                    orderid
                };

            // titlename is concatenated verbatim into the log text between quotes.
            string strResult = _oracleDataAccess.ExecuteNonQuery("UP_CWREPORTSETTING_Insert", "[财务模块] 新增报表设置项目名称为：'" + titlename + "'", "rMessage", objParms).ToString();

            return strResult;
        }

        /// <summary>
        /// 修改报表设置
        /// </summary>
        /// <returns>修改报表设置结果</returns>
        public string EditReportSetting(int id, int linenumber, string code, int typeid, string titlename, string lineformula, string subjectformula, int islineorsubject, int orderid)
        {
            // The id leads here, followed by the same values as the insert minus the user name,
            // with orderid last.
            object[] objParms =
                {
                   id,
                   _c.ToInt(LoginHelper.RentID),
                    _c.ToInt(LoginHelper.ChainId),
                    linenumber,
                    code,
                    typeid,
                    titlename,
                    lineformula,
                    subjectformula,
                    islineorsubject,
                    LoginHelper.UserId,
                    orderid
                };

            // The log text records both the title and the raw UserId.
            string strResult = _oracleDataAccess.ExecuteNonQuery("UP_CWREPORTSETTING_Edit", "[财务模块] 修改报表设置项目名称为：'" + titlename + "'修改人：'" + LoginHelper.UserId + "'", "rMessage", objParms).ToString();

            return strResult;
        }

        /// <summary>
        /// 删除报表设置
        /// </summary>
        public string DeleteReportSetting(int reportsettingid)
        {
            // Order is id, tenant, chain. GetReportSettingInFo puts the id last instead, so the
            // two layouts are not interchangeable.
            object[] objParms =
                {
                    reportsettingid,
                    _c.ToInt(LoginHelper.RentID),
                    _c.ToInt(LoginHelper.ChainId)
                };

            // The log text quotes the numeric id where the other writes quote the title.
            string strResult = _oracleDataAccess.ExecuteNonQuery("UP_CWREPORTSETTING_DELETE", "[财务模块] 删除报表设置项目名称为：'" + reportsettingid + "'操作者：'" + LoginHelper.UserId + "'", "rMessage", objParms).ToString();
            return strResult;
        }

        /// <summary>
        /// 获取报表设置明细
        /// </summary>
        /// <param name="id">报表设置ID</param>
        /// <returns>单条报表设置明细</returns>
        public DataTable GetReportSettingInFo(int id)
        {
            object[] objParms =
                {
                   _c.ToInt(LoginHelper.RentID),
                    _c.ToInt(LoginHelper.ChainId),
                    id
                };

            // Only the first result table is returned, so the procedure must produce at least one.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_CWREPORTSETTING_GetInFo", "", objParms).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取报表设置列表
        /// </summary>
        /// <param name="pageCount">总条数(返回)</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>报表设置列表</returns>
        public DataTable GetReportSettingInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // pageC is filled by reference and then stringified. A page size of 20 and a returned
            // count of 5 leave pageCount as "5".
            int pageC = 0;
            IPageDataHandle iPageData = new DataHandleHelper();
            DataTable dt =
                iPageData.GetDataObject("v_CWREPORTSETTING", ref pageC, pageIndex, strWhereCondition, sortField,
                                        sortDirectory, "报表设置信息", pageSize);
            pageCount = pageC.ToString();
            return dt;
        }
    }
}
