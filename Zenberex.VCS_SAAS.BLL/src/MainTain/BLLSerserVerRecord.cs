/*
 * Reads and writes vehicle service records through Oracle stored procedures and one paged view.
 * Lists come from a DataHandleHelper paging call over v_getSERSERVERRECORDview, and single records
 * come from Up_ServerRecord_GETINFO. Inserting, editing, deleting, enabling and disabling each go
 * through the shared oracleDataAccess object's ExecuteNonQuery with a log text, the literal
 * "rmessage" and positional values. The insert and the edit send the same long field list in
 * nearly the same order, so a field added to the record has to be placed in both. IsSave reuses
 * the paged read with a where fragment it builds from the login context.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 功能说明：	  汽车服务档案设定
    /// </summary>

    public class BLLSerserVerRecord
    {
        //数据库保存包
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取汽车服务档案信息
        /// </summary>
        /// <return>DataTable</return>
        public DataTable GetSerserVerRecordInFo(ref string PageCount, int PageIndex, string strWhereCondition,
                                        string SortField, string SortDirectory, int pageSize)
        {
            // GetDataObject fills Count with the total through its out parameter, and the caller
            // gets it as text through PageCount. For example, 250 matching rows give "250" even
            // when pageSize is 10.
            int Count = 0;

            // A fresh DataHandleHelper is built on each call and used through IPageDataHandle, so
            // nothing is cached between pages.
            Interface.Common.IPageDataHandle PageHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtReturn = new DataTable();
            // strWhereCondition is passed on as given. IsSave, below, supplies one that starts
            // with " and", built from the login context.
            dtReturn = PageHandle.GetDataObject("v_getSERSERVERRECORDview", out Count, PageIndex, strWhereCondition, SortField,
                                                          SortDirectory, "获取汽车服务档案信息", pageSize);
            PageCount = Count.ToString();
            return dtReturn;
        }

        /// <summary>
        /// 根据ID获取一条汽车服务档案信息
        /// </summary>
        public DataTable GetServerRecordInFoByID(string strID,int intFlag)
        {
            // The second argument is null here, where the list reads in the other classes pass a
            // PageCount string. strID and intFlag follow by position. Tables[0] takes the first
            // result table and throws if the result has none.
            DataTable dtAccount = oracleDataAccess.ExecuteDataSet("Up_ServerRecord_GETINFO",null,strID,intFlag).Tables[0];
            return dtAccount;
        }

        /// <summary>
        /// 添加汽车服务档案信息
        /// </summary>
        /// <param name="obj">SER_SERVERRECORDEntity，汽车服务档案设定，实体类</param>
        /// <returns>string</returns>
        public string AddSerserVerRecordInfo(SER_SERVERRECORDEntity obj)
        {

            // The values carry no names, so the order of this list decides which slot each one
            // fills. Rent and chain ids come first, then the entity fields, then the user id from
            // LoginHelper, with INSURETYPE, TONNAGE and outcode at the end. Inserting a field
            // anywhere but the end shifts every later value into the next slot.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_SERSERVERRECORD_insert",
                                                "添加汽车服务档案信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                "rmessage",
                                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId),
                                                obj.CODE,
                                                obj.FRAMECODE,
                                                obj.PLATENUMBER,
                                                obj.BULLET,
                                                obj.BRAND,
                                                obj.ENGINECODE,
                                                obj.COLOR,
                                                obj.REMARK,
                                                obj.ISBARGAIN,
                                                obj.ENGINETYPE,
                                                obj.KINDNAME,
                                                obj.ISYEARAUDIT,
                                                obj.ISSEASONAUDIT,
                                                obj.ISYEARANDSEASON,
                                                obj.YEARVALUE,
                                                obj.SEASONVALUE,
                                                obj.CUSTOMERID,
                                                obj.CUSTOMERNAME,
                                                obj.LINKMANID,
                                                obj.LINKMANNAME,
                                                obj.DRIVER,
                                                obj.TELEPHONE,
                                                obj.MOBILE,
                                                obj.BILLCODE,
                                                obj.SALECOMPANY,
                                                obj.INSUREMILE,
                                                obj.BEGINDATE,
                                                obj.ENDDATE,
                                                obj.CONTRACTCOMPANY,
                                                obj.SALESMAN,
                                                obj.SALESDATE,
                                                obj.SALESINVOICE,
                                                obj.SALESPRICE,
                                                obj.ISSELF,
                                                obj.PLATEREGISTERDATE,
                                                obj.CONFORMITYCODE,
                                                obj.MAINTAINCODE,
                                                obj.REASON,
                                                obj.ISLEND,
                                                obj.CARTYPEYEAR,
                                                obj.BIRTHDATE,
                                                obj.SPEEDCHANGECODE,
                                                obj.SPEEDCHANGETYPE,
                                                obj.SHIFTMETHOD,
                                                obj.EXHAUSTNUMBER,
                                                obj.GRADE,
                                                obj.CHASSISCODE,
                                                obj.KEYCODE,
                                                obj.STYLE,
                                                obj.THREEBEGINDATE,
                                                obj.THREEENDDATE,
                                                obj.MAINTAINTYPE,
                                                obj.FIRSTINDATE,
                                                obj.LASTINDATE,
                                                obj.LASTMAINTAINDATE,
                                                obj.LASTMILE,
                                                obj.LASTREPAIRCODE,
                                                obj.HISTORYAMT,
                                                obj.HISTORYTIME,
                                                obj.MEMBERCODE,
                                                obj.MEMBERTYPE,
                                                obj.MEMBERID,
                                                obj.WORKTIMEAGIO,
                                                obj.PRICEGRADE,
                                                obj.PRODUCTAGIO,
                                                obj.SERVERBEGINDATE,
                                                obj.SERVERENDDATE,
                                                obj.TRANSFERDATE1,
                                                obj.CAROWNER1,
                                                obj.TRANSFERDATE3,
                                                obj.TRANSFERMOBLIE1,
                                                obj.ADDRESS1,
                                                obj.PLATECODE1,
                                                obj.LINKMAN1,
                                                obj.TRANSFERDATE2,
                                                obj.CAROWNER2,
                                                obj.TRANSFERDATE3,
                                                obj.TRANSFERMOBLIE2,
                                                obj.ADDRESS2,
                                                obj.PLATECODE2,
                                                obj.LINKMAN2,
                                                obj.TRANSFERDATE3,
                                                obj.CAROWNER3,
                                                obj.TRANSFERDATE3,
                                                obj.TRANSFERMOBLIE3,
                                                obj.ADDRESS3,
                                                obj.PLATECODE3,
                                                obj.LINKMAN3,
                                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.UserId),
                                                obj.INSURETYPE,
                                                obj.TONNAGE,
                                                obj.outcode
                                                ).ToString();

            // Callers get the result of ExecuteNonQuery as text. This method does not inspect it.
            return objReturn;
        }
        
        /// <summary>
        /// 编辑汽车服务档案信息
        /// </summary>
        /// <param name="obj">SER_SERVERRECORDEntity，汽车服务档案设定，实体类</param>
        /// <returns>string</returns>
        public string EditSerserVerRecordInfo(SER_SERVERRECORDEntity obj)
        {

            // This is the same list as AddSerserVerRecordInfo, in the same order, except that
            // obj.ID sits between the user id and INSURETYPE. Rent and chain ids are sent here
            // too, so a field added or moved in one list has to be changed the same way in the
            // other.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_SERSERVERRECORD_Edit",
                                                "编辑汽车服务档案信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                "rmessage",
                                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId),
                                                obj.CODE,
                                                obj.FRAMECODE,
                                                obj.PLATENUMBER,
                                                obj.BULLET,
                                                obj.BRAND,
                                                obj.ENGINECODE,
                                                obj.COLOR,
                                                obj.REMARK,
                                                obj.ISBARGAIN,
                                                obj.ENGINETYPE,
                                                obj.KINDNAME,
                                                obj.ISYEARAUDIT,
                                                obj.ISSEASONAUDIT,
                                                obj.ISYEARANDSEASON,
                                                obj.YEARVALUE,
                                                obj.SEASONVALUE,
                                                obj.CUSTOMERID,
                                                obj.CUSTOMERNAME,
                                                obj.LINKMANID,
                                                obj.LINKMANNAME,
                                                obj.DRIVER,
                                                obj.TELEPHONE,
                                                obj.MOBILE,
                                                obj.BILLCODE,
                                                obj.SALECOMPANY,
                                                obj.INSUREMILE,
                                                obj.BEGINDATE,
                                                obj.ENDDATE,
                                                obj.CONTRACTCOMPANY,
                                                obj.SALESMAN,
                                                obj.SALESDATE,
                                                obj.SALESINVOICE,
                                                obj.SALESPRICE,
                                                obj.ISSELF,
                                                obj.PLATEREGISTERDATE,
                                                obj.CONFORMITYCODE,
                                                obj.MAINTAINCODE,
                                                obj.REASON,
                                                obj.ISLEND,
                                                obj.CARTYPEYEAR,
                                                obj.BIRTHDATE,
                                                obj.SPEEDCHANGECODE,
                                                obj.SPEEDCHANGETYPE,
                                                obj.SHIFTMETHOD,
                                                obj.EXHAUSTNUMBER,
                                                obj.GRADE,
                                                obj.CHASSISCODE,
                                                obj.KEYCODE,
                                                obj.STYLE,
                                                obj.THREEBEGINDATE,
                                                obj.THREEENDDATE,
                                                obj.MAINTAINTYPE,
                                                obj.FIRSTINDATE,
                                                obj.LASTINDATE,
                                                obj.LASTMAINTAINDATE,
                                                obj.LASTMILE,
                                                obj.LASTREPAIRCODE,
                                                obj.HISTORYAMT,
                                                obj.HISTORYTIME,
                                                obj.MEMBERCODE,
                                                obj.MEMBERTYPE,
                                                obj.MEMBERID,
                                                obj.WORKTIMEAGIO,
                                                obj.PRICEGRADE,
                                                obj.PRODUCTAGIO,
                                                obj.SERVERBEGINDATE,
                                                obj.SERVERENDDATE,
                                                obj.TRANSFERDATE1,
                                                obj.CAROWNER1,
                                                obj.TRANSFERDATE3,
                                                obj.TRANSFERMOBLIE1,
                                                obj.ADDRESS1,
                                                obj.PLATECODE1,
                                                obj.LINKMAN1,
                                                obj.TRANSFERDATE2,
                                                obj.CAROWNER2,
                                                obj.TRANSFERDATE3,
                                                obj.TRANSFERMOBLIE2,
                                                obj.ADDRESS2,
                                                obj.PLATECODE2,
                                                obj.LINKMAN2,
                                                obj.TRANSFERDATE3,
                                                obj.CAROWNER3,
                                                obj.TRANSFERDATE3,
                                                obj.TRANSFERMOBLIE3,
                                                obj.ADDRESS3,
                                                obj.PLATECODE3,
                                                obj.LINKMAN3,
                                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.UserId),
                                                obj.ID,
                                                obj.INSURETYPE,
                                                obj.TONNAGE,
                                                obj.outcode
                                                ).ToString();

            // As with the insert, whatever ExecuteNonQuery returned is passed back as text.
            return objReturn;
        }


        /// <summary>
        /// 删除汽车服务档案信息
        /// </summary>
        /// <param name="StrID">汽车服务档案ID</param>
        /// <returns>string</returns>
        public string DeleteSerserVerRecordInfo(int StrID)
        {

            // The user id goes before the record id. The log text ends with the record id, so
            // deleting record 8 appends 8 after the time and user id.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_SERSERVERRECORD_Delete",
                                                "编辑汽车服务档案信息。" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "汽车服务档案ID：" + StrID,
                                                "rmessage",
                                                   XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.UserId),
                                                   StrID
                                                ).ToString();
            return objReturn;
        }


        /// <summary>
        /// 检查是否已保存过配件信息
        /// </summary>
        public bool IsSave(string strCODE)
        {
            // Count exists only as a ref target for GetSerserVerRecordInfo, and its value is not
            // used afterwards.
            string Count = "0";
            string strWhere;
            // Builds a filter for the current rent and chain, rows with isdelete=0, and any CODE
            // containing strCODE. Single quotes are doubled to stay inside the SQL literal, so A'B
            // becomes like '%A''B%'. A null strCODE becomes empty, giving like '%%', which matches
            // every non-null code. A % or _ in strCODE is not escaped and so acts as a LIKE
            // wildcard.
            strWhere = " and isdelete=0 and rentid=" + Zenberex.VCS_SAAS.Common.LoginHelper.RentID + " and ChainID=" + Zenberex.VCS_SAAS.Common.LoginHelper.ChainId + " and CODE like '%" + (strCODE ?? "").Replace("'", "''") + "%'";

            // Reads page 1, sorted by id descending, with at most 10 rows. The decision below uses
            // only the row count of this page, not the total written into Count.
            DataTable dtReturn = GetSerserVerRecordInFo(ref Count, 1, strWhere, "id", "desc", 10);

            if (dtReturn.Rows.Count > 1)
            {
                return false;
            }

            else
                return true;

        }

        /// <summary>
        /// 启用汽车服务档案信息
        /// </summary>
        /// <param name="id">汽车服务档案ID</param>
        /// <returns>string</returns>
        public string RunSerserVerRecordInfo(string id)
        {

            // The id arrives as a string and is the only positional value after the log text and
            // "rmessage". Unlike the delete, the log text does not include the record id.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_SERSERVERRECORDRUN_Edit",
                                                "启动汽车服务档案信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                "rmessage",
                                                XFrame.Util._c.ToInt(id)
                                                ).ToString();
            return objReturn;
        }

        /// <summary>
        /// 停用汽车服务档案信息
        /// </summary>
        /// <param name="id">汽车服务档案ID</param>
        /// <returns>string</returns>
        public string StopSerserVerRecordInfo(string id)
        {

            // This mirrors RunSerserVerRecordInfo. The two methods differ only in the procedure
            // name and the log text.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_SERSERVERRECORDSTOP_Edit",
                                                "停用汽车服务档案信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                "rmessage",
                                                XFrame.Util._c.ToInt(id)
                                                ).ToString();
            return objReturn;
        }
    }
}
