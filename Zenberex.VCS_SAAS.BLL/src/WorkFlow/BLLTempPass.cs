/*
 * Sends workflow approve, reverse-approve and return actions to stored procedures. The three
 * methods fill the same slots 1 to 8: flow id, the logged-in rent, chain and user ids, then
 * remarks, state name, state id and node id. The return action adds a bill id in slot 9. Each one
 * reads its result from the "vmessage" output and returns it as a string, with a description built
 * from the time and the operator id.
 */
using System;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    ///Wf_temppass的所有操作
    ///</summary>
    public class BLLTempPass
    {
        /// <summary>
        /// One data-access object per instance, shared by the three actions.
        /// </summary>
        Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        #region 财务或内勤-审核
        /// <summary>
        /// 财务或内勤-审核
        /// </summary>
        /// <returns></returns>
        public string TempPassInfo(int FlowID, string Remarks, string StateName, int StateID, int NodeID)
        {
            // The rent, chain and user ids come from the login and pass through
            // XFrame.Util._c.ToInt; the other slots take the arguments as given.
            object[] myPara = new object[9];
            myPara[1] = FlowID;
            myPara[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            myPara[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            myPara[4] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            myPara[5] = Remarks;
            myPara[6] = StateName;
            myPara[7] = StateID;
            myPara[8] = NodeID; 
            string colinfo = "   操作时间：";
            colinfo = colinfo + System.DateTime.Now; //操作日期
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId;

            // The output name here is "vmessage", unlike the "rmessage" used by the other classes
            // in these files.
            string msg = oracleDataAccess.ExecuteNonQuery("Up_WF_Pass", "审核" + colinfo, 
                "vmessage", myPara).ToString();
            return msg;
        }
        #endregion

        #region 财务或内勤-反审
        /// <summary>
        /// 财务或内勤-反审
        /// </summary>
        /// <returns></returns>
        public string TempUnPassInfo(int FlowID, string Remarks, string StateName, int StateID, int NodeID)
        {
            // Same layout as TempPassInfo; only the procedure differs.
            object[] myPara = new object[9];
            myPara[1] = FlowID;
            myPara[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            myPara[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            myPara[4] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            myPara[5] = Remarks;
            myPara[6] = StateName;
            myPara[7] = StateID;
            myPara[8] = NodeID; 
            string colinfo = "   操作时间：";
            colinfo = colinfo + System.DateTime.Now; //操作日期
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId;

            // Uses the same description prefix as the approve call.
            string msg = oracleDataAccess.ExecuteNonQuery("Up_WF_UnPass", "审核" + colinfo, 
                "vmessage", myPara).ToString();
            return msg;
        }
        #endregion

        #region 返回
        /// <summary>
        /// 财务或内勤-返回
        /// </summary>
        /// <returns></returns>
        public string BackInfo(int FlowID, string Remarks, string StateName, int StateID, int NodeID,int BillID)
        {
            // Ten slots: the approve layout plus BillID in slot 9.
            object[] myPara = new object[10];
            myPara[1] = FlowID;
            myPara[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            myPara[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            myPara[4] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            myPara[5] = Remarks;
            myPara[6] = StateName;
            myPara[7] = StateID;
            myPara[8] = NodeID; 
            myPara[9] = BillID; 

            string colinfo = "   操作时间：";
            colinfo = colinfo + System.DateTime.Now; //操作日期
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId;

            string msg = oracleDataAccess.ExecuteNonQuery("Up_WF_Back", "审核" + colinfo, 
                "vmessage", myPara).ToString();
            return msg;
        }

        #endregion
    }
}
