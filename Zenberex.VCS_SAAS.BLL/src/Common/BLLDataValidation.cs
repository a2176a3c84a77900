/*
 * Wraps data-validation records and their checks as calls into the data layer. Listing goes
 * through the paging helper over a view. Reading, adding, editing, deleting, running and repairing
 * each call one stored procedure through a shared OracleDataAccess. Parameter arrays leave slot 0
 * unset and fill values from index 1. Most calls add RentID and ChainId from LoginHelper, which
 * ties results to the logged-in tenant and chain. Write methods return the procedure's output
 * message as text, and RunDataValidationInfo expects two result sets: the rows and a count.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 数据校验检查业务逻辑类
    /// </summary>
    public class BLLDataValidation
    {
        /// <summary>
        /// One data-access object per instance, shared by every stored-procedure call in the class;
        /// the paged list builds its own DataHandleHelper and does not use it.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 查询数据校验信息
        /// </summary>
        /// <param name="PageCount">总记录数</param>
        /// <param name="PageIndex">索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetDataValidationInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            // The helper writes its count into this ref int. It is copied into the string
            // PageCount only after the query returns, so PageCount keeps its old value if
            // GetDataObject throws.
            int iPageCount = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable dt = new DataTable();

            // strWhereCondition is handed to the helper unchanged, so callers must build and quote
            // it themselves; the text argument describes the query.
            dt = page.GetDataObject("v_getdatavalidationinfo", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询数据校验检查信息",pageSize);
            PageCount = iPageCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取数据校验信息
        /// </summary>
        /// <param name="id">数据校验ID</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="flag">标志位</param>
        /// <returns></returns>
        public DataTable GetDataValidationInfo(int id, string strOperateLog, int flag)
        {
            // Five slots with slot 0 unset: the ID, then tenant and chain, then flag last, whose
            // meaning lies with up_DataValidation_GetInFo. Only the first result table is
            // returned, so the procedure must return at least one.
            object[] objParams = new object[5];
           
            objParams[1] = id;
            objParams[2] = _c.ToInt(LoginHelper.RentID);
            objParams[3] = _c.ToInt(LoginHelper.ChainId);
            objParams[4] = flag;

            DataTable dt = oracleDataAccess.ExecuteDataSet("up_DataValidation_GetInFo", strOperateLog, objParams).Tables[0];
            return dt;
        }


        /// <summary>
        /// 添加数据校验检查
        /// </summary>
        /// <param name="strName">数据校验名称</param>
        /// <param name="strSql">ＳＱＬ语句</param>
        /// <param name="strRemark">备注</param>
        /// <returns></returns>
        public String AddDataValidationInfo(string strName, string strSql, string strRemark)
        {
            // Seven slots in the order up_DataValidation_Insert expects: tenant, chain, name, SQL
            // text, creating user and remark.
            object[] objParams = new object[7];

            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = strName;
            objParams[4] = strSql;
            objParams[5] = LoginHelper.UserId;
            objParams[6] = strRemark;

            // Time and operator are only appended to the descriptive text of the call; they are
            // not sent as parameters.
            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;

            // "rMessage" names the output parameter whose value comes back as the result string.
            string message = oracleDataAccess.ExecuteNonQuery("up_DataValidation_Insert", "添加数据校验检查信息" + strOperateLog, "rMessage", objParams).ToString();
            return message;

        }

        /// <summary>
        /// 修改数据校验检查
        /// </summary>
        /// <param name="intID">数据校验ID</param>
        /// <param name="strName">数据校验名称</param>
        /// <param name="strSql">ＳＱＬ语句</param>
        /// <param name="strRemark">备注</param>
        /// <returns></returns>
        public String EditDataValidationInfo(int intID, string strName, string strSql, string strRemark)
        {

            // Slots 1–5 match the insert layout, with the record ID at 6 and the remark at 7, so
            // the two layouts differ after slot 5.
            object[] objParams = new object[8];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = strName;
            objParams[4] = strSql;
            objParams[5] = LoginHelper.UserId;
            objParams[6] = intID;
            objParams[7] = strRemark;

            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;

            string message = oracleDataAccess.ExecuteNonQuery("up_DataValidation_Edit", "修改数据校验检查ID为'" + intID + "'的信息" + strOperateLog, "rMessage", objParams).ToString();
            return message;

        }

        /// <summary>
        /// 删除数据校验检查
        /// </summary>
        /// <param name="id">数据校验ID</param>
        /// <returns></returns>
        public string DeleteDataValidationInfo(int id)
        {
            // Only the ID is sent; unlike add and edit, no tenant or chain values are passed.
            object[] objParams = new object[2];
            objParams[1] = id;

            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;

            string message = oracleDataAccess.ExecuteNonQuery("up_datavalidation_Delete", "删除数据校验检查ID为'" + id + "'的信息" + strOperateLog, "rMessage", objParams).ToString();
            return message;

        }

        /// <summary>
        /// 执行数据校验检查信息（执行ＳＱＬ语句，用于页面呈现）
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataSet RunDataValidationInfo(ref string PageCount, int PageIndex, int Pagesize, string strSql)
        {
            // Slot 1 is left unset; the SQL text, page index and page size fill slots 2–4.
            object[] objParams = new object[5];
           
            objParams[2] = strSql;
            objParams[3] = PageIndex;
            objParams[4] = Pagesize;

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_datavalidation_Run", "执行数据校验检查信息（执行ＳＱＬ语句）", objParams);
            // Table 1, row 0, column 0 is read as the count, so a result with fewer than two
            // tables or an empty second table throws here.
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// 执行数据校验检查信息（执行ＳＱＬ语句，根据选定的修复方案，对异常数据进行修复）
        /// </summary>
        /// <param name="intOrder">选定的修复方案</param>
        /// <param name="intIsAll">是否对所有异常数据进行修复</param>
        /// <returns></returns>
        public string check(int intOrder,int  intIsAll)
        {
            // RentID and ChainId are passed as they come from LoginHelper, without the _c.ToInt
            // step used elsewhere in this class. The output is read from "aMessage" rather than
            // "rMessage", and the descriptive text is empty.
            object[] objParams = new object[5];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = intOrder;
            objParams[4] = intIsAll;

            string message = oracleDataAccess.ExecuteNonQuery("rp_Check_repair", "", "aMessage", objParams).ToString();
            return message;
            
             
        }

    }
}
