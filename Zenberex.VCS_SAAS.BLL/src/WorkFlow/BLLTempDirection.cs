/*
 * Maintains workflow direction settings, the links from a node of a flow to its next node, through
 * wf_tempdirection and the UP_TempDirection stored procedures. The paged list goes through
 * DataHandleHelper, with sort and page size chosen by the caller. Add, edit and delete return the
 * rmessage value as a string, and two lookups return the first result table. Add and edit stamp
 * each row with the login's rent, chain and user ids, plus the user name from BLLUser. Every write
 * builds a log string from the current time and operator id.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Util = XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    /// 工作流程-流向设置BLL类
    /// </summary>
    public class BLLTempDirection
    {
        /// <summary>
        /// One data-access instance per BLL object, shared by all calls below.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 得到工作流程-流向设置的信息

        /// <summary>
        /// 得到工作流程-流向设置的信息
        /// </summary>
        public DataTable GetTempDirectionInfo(
            ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // recordCount receives the total through ref and goes back to the caller as text in
            // PageCount.
            int recordCount = 0;
            IPageDataHandle pageHandler = new DataHandleHelper();
            // This empty table is replaced by the GetDataObject result in the next statement.
            DataTable dt = new DataTable();
            // Sort field, direction and page size all come from the caller here.
            dt = pageHandler.GetDataObject("wf_tempdirection", ref recordCount,
                            PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = recordCount.ToString();
            return dt;

        }
        #endregion 得到工作流程-流向设置的信息

        #region 添加工作流程-流向设置
        /// <summary>
        /// 添加工作流程-流向设置
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AddTempDirectionInfo(WF_TEMPDIRECTIONEntity obj)
        {
            // Positional arguments: rent, chain, the flow, the node with its name, the next node
            // with its name, the remark and the condition type, then the login user id and name.
            // BLLUser is created on each call to read the name.
            object[] objArray ={null,
                Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId),
                obj.FLOWID,
                obj.NODEID,
                obj.NODENAME,
                obj.NEXTNODEID,
                obj.NEXTNODENAME,
                obj.REMARK,
                obj.CONDITIONTYPEID, 
                Util._c.ToInt(LoginHelper.UserId),
                new Common.BLLUser().GetUserName()       
                };
            // The time and operator id are appended directly after the description when the log
            // text is passed below.
            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;

            string strBackVal = oracleDataAccess.ExecuteNonQuery
                            ("UP_TempDirection_Insert", "添加工作流程-流向设置" + strOperateLog, "rmessage", objArray) + "";
            return strBackVal;
        }
        #endregion 添加工作流程-流向设置


        #region 编辑工作流程-流向设置
        /// <summary>
        /// 编辑工作流程-流向设置
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string EditTempDirectionInfo(WF_TEMPDIRECTIONEntity obj)
        {
            // Same fields and order as the insert, with obj.ID appended last to select the record
            // to change.
            object[] objArray ={null,
                Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId),
                obj.FLOWID,
                obj.NODEID,
                obj.NODENAME,
                obj.NEXTNODEID,
                obj.NEXTNODENAME,
                obj.REMARK,
                obj.CONDITIONTYPEID,
                Util._c.ToInt(LoginHelper.UserId),
                new Common.BLLUser().GetUserName(),
                obj.ID        
                };
            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // The edited ID is quoted inside the log text, ahead of the time and operator id.
            string strBackVal = oracleDataAccess.ExecuteNonQuery
                            ("UP_TempDirection_Edit", "编辑工作流程-流向设置'" + obj.ID.ToString()
                            + "'的信息" + strOperateLog, "rmessage", objArray) + "";


            return strBackVal;
        }
        #endregion 编辑工作流程-流向设置


        #region 删除工作流基础表－－流程
        /// <summary>
        /// 删除工作流基础表－－流程
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string DeleteTempDirectionInfo(int ID)
        {
            // Only the ID is passed; rent and chain ids are not sent.
            object[] objArray ={null,ID};
            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string strBackVal = oracleDataAccess.ExecuteNonQuery
                                ("UP_TempDirection_Delete", "删除工作流程-流向设置ID为'" + ID
                                + "'的信息" + strOperateLog, "rmessage", objArray) + "";
            return strBackVal;
        }
        #endregion 删除工作流基础表－－流程

        #region 根据ID和标志位得到临时流向信息
        /// <summary>
        /// 根据ID和标志位得到临时流向信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetTempDirectionInfoByID(string strID, int intFlag)
        {
            object[] objArray ={null,strID,intFlag};
            // Uses the ExecuteDataSet overload without log text; intFlag is forwarded as given.
            DataTable dt = oracleDataAccess.ExecuteDataSet("UP_TempDirection_GetInfo", objArray).Tables[0];
            return dt;
        }
        #endregion 根据ID和标志位得到临时流向信息


        /// <summary>
        /// 判断是否使用
        /// </summary>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataTable GetNotStartInfo(string StrWhere)
        {
            object[] objArray = { null,
                                  StrWhere};

            // StrWhere is passed as one string to the procedure, and the first result table is
            // returned for the caller to inspect.
            DataTable dt = oracleDataAccess.ExecuteDataSet("UP_TempDirection_IsNotStart", objArray).Tables[0];
            return dt;
        }
    }
}
