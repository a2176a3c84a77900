/*
 * Handles accounting periods: inserting a period header and its detail rows through stored
 * procedures, reading matching rows of cw_system through a SQL text, and paged reads of the period
 * and period-detail views. Writes fill an object array from slot 1 onward, leave slot 0 null, and
 * return the procedure call's result as a string. The paged reads copy the helper's int page count
 * into the caller's string.
 */
using System;
using System.Data;
using System.Linq;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Finance;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLPeriod
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 增加会计期间
        /// <summary>
        /// 增加会计期间
        /// </summary>
        /// <param name="objPeriod">会计期间实体类</param>
        /// <returns>增加是否成功</returns>
        public string AddPeriod(BAS_PeriodEntity objPeriod)
        {
            // Seven slots: rent and chain ids, then the entity's PERIOD, BEGIINDATE, ENDDATE and
            // STATE in that order.
            object[] info = new object[7];
            info[1] = _c.ToInt(LoginHelper.RentID);
            info[2] = _c.ToInt(LoginHelper.ChainId);
            info[3] = objPeriod.PERIOD;
            info[4] = objPeriod.BEGIINDATE;
            info[5] = objPeriod.ENDDATE;
            info[6] = objPeriod.STATE;

            string iReturn = _oracleDataAccess.ExecuteNonQuery("up_Period_Insert",
                                                  "添加会计期间",
                                                  "rMessage",
                                                  info).ToString();
            return (iReturn);
        }
        #endregion
        #region 增加会计期间从表
        /// <summary>
        /// 增加会计期间从表
        /// </summary>
        /// <returns>增加是否成功</returns>
        public string AddPeriodDetali(int periodid,DateTime begindate,DateTime enddate,int mid,int code)
        {
            // Each detail row is tied to a header through periodid in slot 3, alongside its own
            // date range, mid and code, giving eight slots with slot 0 null.
            object[] info = new object[8];
            info[1] = _c.ToInt(LoginHelper.RentID);
            info[2] = _c.ToInt(LoginHelper.ChainId);
            info[3] = periodid;
            info[4] = begindate;
            info[5] = enddate;
            info[6] = mid;
            info[7] = code;
           

            string iReturn = _oracleDataAccess.ExecuteNonQuery("up_PeriodDetali_Insert",
                                                  "添加会计期间从表",
                                                  "rMessage",
                                                  info).ToString();
            return (iReturn);
        }
        #endregion
        #region 获取开账日期
        /// <summary>
        /// 获取开账日期
        /// </summary>
        /// <returns>开账信息</returns>
        public DataTable GetOpenAccountInFo()
        {
            // The query text is built here from the converted rent and chain ids plus STATE=1. It
            // is passed where other calls pass a procedure name, with an empty log text, so only
            // rows with STATE 1 for this rent and chain come back.
            string strSql = "select * from cw_system  t where t.rentid=" + _c.ToInt(LoginHelper.RentID) + " and t.chainid=" + _c.ToInt(LoginHelper.ChainId) + "  and t.STATE=1 ";
            DataTable tbData = _oracleDataAccess.ExecuteDataSet(strSql, "", "").Tables[0];
            return tbData;
        }
        #endregion
        #region 获取会计期间信息
        /// <summary>
        /// 获取会计期间信息
        /// </summary>
        /// <returns>会计期间信息</returns>
        public DataTable GetPeriodInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int pageCount1 = 0;
            IPageDataHandle page = new DataHandleHelper();
            // Unlike the category read, this passes pageSize through to the helper, so the caller
            // sets the rows per page.
            DataTable tbData = page.GetDataObject("v_Cw_getperiodview", ref  pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "获取会计期间", pageSize);
            pageCount = pageCount1.ToString();
            return tbData;

        }
        #endregion
        #region 获取会计期间从表
        public DataTable GetPeriodDtailInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int pageCount1 = 0;
            IPageDataHandle page = new DataHandleHelper();
            // Same flow as GetPeriodInFo, run against the detail view v_CW_getperioddetailview.
            DataTable tbData = page.GetDataObject("v_CW_getperioddetailview", ref  pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "获取会计期间", pageSize);
            pageCount = pageCount1.ToString();
            return tbData;
        }
        #endregion
    }
}
