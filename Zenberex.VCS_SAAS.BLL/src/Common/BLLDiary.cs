/*
 * Manages work-diary reports: create, edit, delete, read one by ID, list in pages from
 * v_GetdiaryView, and review through check. Writes take tenant, chain and user from LoginHelper
 * and pass them as they are, with no number conversion. The author or reviewer name comes from a
 * new BLLUser on each call. Each method returns the data access result as text or a DataTable and
 * does not inspect it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using XFrame;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    ///日安设立录入
    /// </summary>
    public class BLLDiary
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 录入人
        /// </summary>
        /// <param name="objdiary"></param>
        /// <returns></returns>
        public string AddDiaryinInfo(BAS_Diary objdiary)
        {
            // Slots 1 to 7 hold tenant, chain, user, title, author name, report type and content;
            // slot 0 is left unset. This order must match up_diary_insert.
            object[] objParas = new object[8];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = LoginHelper.UserId;
            objParas[4] = objdiary.Title;
            objParas[5] = new BLLUser().GetUserName();
            objParas[6] = objdiary.Reporttype;
            objParas[7] = objdiary.Content;
         string RowCount = oracleDataAccess.ExecuteNonQuery("up_diary_insert", "添加制作日记主表", "rMessage", objParas).ToString();
            return RowCount;
        }
        /// <summary>
        /// Pages through v_GetdiaryView with the caller's filter, sort and pageSize. The record
        /// count written by the paging helper comes back through RowCount as text.
        /// </summary>
        public System.Data.DataTable GetDiaryInfo(ref string RowCount, int pageIndex, String StrWhere, string SortField, string SortDirectory, int pageSize)
        {
            int rowCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dtResult = new DataTable();
            dtResult = dataHandle.GetDataObject("v_GetdiaryView", ref rowCount, pageIndex, StrWhere, SortField, SortDirectory, "获取工作日记报告", pageSize);
            RowCount = rowCount.ToString();
            return dtResult;
        }
        /// <summary>
        /// 通过Id删除工作日记报告
        /// </summary>
        /// <param name="diaryid"></param>
        public string DeleteInfoById( int diaryid)
        {
            // Only slot 1 carries the diary ID. The log text records that ID along with time and
            // user.
            object[] objParas = new object[2];
            objParas[1] = diaryid;
            string strLog = "操作时间：" + System.DateTime.Now + ".";
            strLog += "操作者ID：" + LoginHelper.UserId + ".";
           string strResult = oracleDataAccess.ExecuteNonQuery("up_Diary_Delete", "删除创建人ID为 '" + diaryid + "'的信息。" + strLog, objParas).ToString();
            return strResult;
        }
        /// <summary>
        ///日安编辑信息
        /// </summary>
        /// <param name="objdiary"></param>
        /// <returns></returns>
        public string EditDiaryinInfo(BAS_Diary objdiary)
        {
            // Same fields as AddDiaryinInfo, shifted one place so the diary ID fits in slot 1. The
            // procedure's parameter order must follow this shifted layout.
            object[] objParas = new object[9];

            objParas[1] = objdiary.id;
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = LoginHelper.UserId;
            objParas[5] = objdiary.Title;
            objParas[6] = new BLLUser().GetUserName();
            objParas[7] = objdiary.Reporttype;
            objParas[8] =objdiary.Content;
            string intResult = oracleDataAccess.ExecuteNonQuery("up_diary_edit", "添加制作日记主表", "rMessage", objParas).ToString();
            return intResult;
        }
        /// <summary>
        /// 根据工作日报id获得信息
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="intflag"></param>
        public DataTable GetDiaryFoByID(String strid, int intflag)
        {
            // No tenant or chain is passed and no log text is given; the ID and flag alone select
            // the rows.
            object[] objParas = new object[3];
            objParas[1] = strid;
            objParas[2] = intflag;

            return oracleDataAccess.ExecuteDataSet("Up_Diary_GETINFO", objParas).Tables[0];
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="State"></param>
        /// <param name="DocNO"></param>
        /// <returns></returns>
        public string check(int State, string DocNO)
        {
            // State and DocNO go in slots 3 and 5, between tenant, chain, user and the reviewer
            // name in slot 6.
            object[] objParas = new object[7];
            objParas[1] = LoginHelper.RentID;
            objParas[2] = LoginHelper.ChainId;
            objParas[3] = State;
            objParas[4] = LoginHelper.UserId;
            objParas[5] = DocNO;
            objParas[6] = new BLLUser().GetUserName();
            string intrescheck
                = oracleDataAccess.ExecuteNonQuery("app_DiaryCheck", "aMessage", objParas).ToString();
            return intrescheck;
        }
    }
}
