/*
 * Manages field templates, their field detail rows and the per-product expand fields, using
 * stored-procedure calls on one OracleDataAccess instance and paged view queries through
 * DataHandleHelper. Writes send positional parameter arrays, most of which include the session's
 * rent and chain ids, and return the call's "rMessage" result as a string; the template and detail
 * inserts can join a caller's DbTransaction so both are saved as one unit. Lookups return the
 * first table of a procedure's result, and the two name checks reuse them, reporting a clash when
 * any row comes back.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLFieldsTemplate
    {

        /// <summary>
        /// Created with the object; only the two transactional inserts hand it a DbTransaction.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 所有模板
        /// </summary>
        /// <param name="intType">模板类型</param>
        /// <param name="intFlag">1。。。。</param>
        /// <returns></returns>
        public DataTable GetFieldsTemplateInfo(int intType, int intFlag, int intID)
        {
            object[] prams = { intType, intFlag, intID };
            // No log text is passed, unlike the write methods; the caller gets Tables[0] of the
            // result.
            return oracleDataAccess.ExecuteDataSet("up_FieldsTemplate_GetInfo", null, prams).Tables[0];
        }
        /// <summary>
        /// 绑定下拉框（type：0-客户、1-订单、2-厂家、3-配件、4-供应商、5-供应商订单、6-配件品牌）
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList(ref DropDownList ddl, int intFlag)
        {
            // intFlag is passed as the template type, with flag 1 and id 0; template names become
            // the item text and ids the values.
            ddl.DataSource = GetFieldsTemplateInfo(intFlag, 1, 0);
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // Inserted after DataBind, because binding replaces the Items collection when
            // AppendDataBoundItems is off (its default); the blank first entry carries value "0".
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        public DataTable SelFieldsTemplateInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intCount = 0;
            XFrame.DAO.DB.IPageDataHandle pdh = new DataHandleHelper(); //得到接口实例

            DataTable dt = new DataTable();

            // The final argument, 1000 here, is passed to the helper as is; intCount is filled
            // through ref and becomes PageCount.
            dt = pdh.GetDataObject("v_fieldtemplateinfo", ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取模板信息", 1000);

            PageCount = intCount.ToString();
            return dt;
        }
        /// <summary>
        /// 字段模板明细，列表查询
        /// </summary>
        /// <param name="strWhereSQL"></param>
        /// <returns></returns>
        public DataTable GetFieldsDetailTemplateInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intCount = 0;
            XFrame.DAO.DB.IPageDataHandle pdh = new DataHandleHelper(); //得到接口实例

            DataTable dt = new DataTable();

            // Same view and arguments as GetFieldsDetailTemplateInfo1 except the final value, 100
            // here and 1000 there.
            dt = pdh.GetDataObject("v_GetFieldsDetailTemplateInfo", ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询字段信息", 100);

            PageCount = intCount.ToString();
            return dt;
        }

        public DataTable GetFieldsDetailTemplateInfo1(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intCount = 0;
            XFrame.DAO.DB.IPageDataHandle pdh = new DataHandleHelper(); //得到接口实例

            DataTable dt = new DataTable();

            dt = pdh.GetDataObject("v_GetFieldsDetailTemplateInfo", ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询字段信息", 1000);

            PageCount = intCount.ToString();
            return dt;
        }
        /// <summary>
        /// 配件扩展字段，列表查询
        /// </summary>
        /// <param name="strWhereSQL"></param>
        /// <returns></returns>
        public DataTable GetFieldExpandInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intCount = 0;
            XFrame.DAO.DB.IPageDataHandle pdh = new DataHandleHelper(); //得到接口实例

            DataTable dt = new DataTable();

            // Same paging pattern over v_GetFieldExpandInfo; the caller's where clause goes to the
            // helper unchanged.
            dt = pdh.GetDataObject("v_GetFieldExpandInfo", ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取配件对应扩展字段信息", 1000);

            PageCount = intCount.ToString();
            return dt;
        }

        /// <summary>
        /// 添加字段模板
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public string AddFieldsTemplateInFo(string strName, int intType, string winwith, string winheight, string couqty, System.Data.Common.DbTransaction dbTransaction)
        {
            // couqty is converted with ToInt while winwith and winheight go as strings; rent and
            // chain come from the session.
            object[] prams = { LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), strName, intType, winwith, winheight, couqty.ToInt() };
            string strMessage = "";
            // With a transaction the call joins it, so committing or rolling back is left to the
            // caller; without one it runs on its own with a null log text.
            if (dbTransaction != null)
            {
                strMessage = oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_FieldTemplate_Insert", "rMessage", prams).ToString();
            }
            else
            {
                strMessage = oracleDataAccess.ExecuteNonQuery("up_FieldTemplate_Insert", null, "rMessage", prams).ToString();
            }

            return strMessage;
        }
        /// <summary>
        /// 添加模板字段明细信息
        /// </summary>
        /// <param name="objFieldsDetail"></param>
        /// <returns>0：成功。 10：失败。</returns>
        public string AddFieldsDetailTemplateInFo(BAS_FIELDSDETAILTEMPLATEEntity objFieldsDetail, System.Data.Common.DbTransaction dbTransaction)
        {
            // CopyFieldsDetailTemplateInFo sends these same twenty values in the same order to its
            // copy procedure, so a change here needs a matching change there.
            object[] prams = { objFieldsDetail.MID, objFieldsDetail.FIELDNAME, objFieldsDetail.ISNEED, objFieldsDetail.FIELDTYPE, objFieldsDetail.FIELDVALUES, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), objFieldsDetail.ISSHOW, objFieldsDetail.ISEIDT, objFieldsDetail.AUXILIARY, objFieldsDetail.DATENAME, objFieldsDetail.ISORDER, objFieldsDetail.ISLINK, objFieldsDetail.LINKVALUE, objFieldsDetail.ISLINKWIDTH, objFieldsDetail.ISLINKHEIGHT, objFieldsDetail.FIELDTYPEFLAG, objFieldsDetail.FIELDTYPEVALUE, objFieldsDetail.FIELDCOL, objFieldsDetail.HiddenField };
            string strMessage = "";
            if (dbTransaction != null)
            {
                strMessage = oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_FieldsDetailTemplate_Insert", "rMessage", prams).ToString();
            }
            else
            {
                strMessage = oracleDataAccess.ExecuteNonQuery("up_FieldsDetailTemplate_Insert", null, "rMessage", prams).ToString();
            }

            return strMessage;
        }

        /// <summary>
        /// 修改表bas_fieldsdetailtemplate信息
        /// </summary>
        /// <returns></returns>
        public string EditFieldsDetailTemplateInFo(BAS_FIELDSDETAILTEMPLATEEntity objFieldsDetail, string StrName, string with, string height, string couqty)
        {
            // Besides the detail's own values the array carries the template name, width, height
            // and couqty (converted with ToInt), and leaves out ISORDER, which the insert sends.
            object[] prams = { objFieldsDetail.ID, objFieldsDetail.MID, StrName, objFieldsDetail.FIELDNAME, objFieldsDetail.ISNEED, objFieldsDetail.FIELDTYPE, objFieldsDetail.FIELDVALUES, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), objFieldsDetail.ISSHOW, objFieldsDetail.ISEIDT, with, height, couqty.ToInt(), objFieldsDetail.AUXILIARY, objFieldsDetail.DATENAME, objFieldsDetail.ISLINK, objFieldsDetail.LINKVALUE, objFieldsDetail.ISLINKWIDTH, objFieldsDetail.ISLINKHEIGHT, objFieldsDetail.FIELDTYPEFLAG, objFieldsDetail.FIELDTYPEVALUE, objFieldsDetail.FIELDCOL, objFieldsDetail.HiddenField };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            // The log text names the detail table only, though the array also carries template
            // header values.
            strInfo = strInfo + "修改表bas_fieldsdetailtemplate信息：。";
            return oracleDataAccess.ExecuteNonQuery("up_FieldsDetailTemplate_Edit", strInfo, "rMessage", prams).ToString();
        }

        /// <summary>
        /// 删除表bas_fieldsdetailtemplate信息
        /// </summary>
        /// <returns></returns>
        public string DeleteFieldsDetailTemplateInFo(string strId)
        {
            // The id is converted with ToInt and sent with the session's rent and chain ids.
            object[] prams = { strId.ToInt(), LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt() };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "删除表bas_fieldsdetailtemplate信息：。";
            return oracleDataAccess.ExecuteNonQuery("up_FieldsDetailTemplate_Delete", strInfo, "rMessage", prams).ToString();
        }

        /// <summary>
        /// 删除表bas_fieldstemplate信息
        /// </summary>
        /// <returns></returns>
        public string DeleteFieldsTemplateInFo(string strId)
        {
            // Same parameter shape as the detail delete above, calling up_FieldsTemplate_Delete.
            object[] prams = { strId.ToInt(), LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt() };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "删除表bas_fieldstemplate信息：。";
            return oracleDataAccess.ExecuteNonQuery("up_FieldsTemplate_Delete", strInfo, "rMessage", prams).ToString();
        }
        /// <summary>
        /// 添加配件扩展字段
        /// </summary>
        /// <param name="objFieldExpand"></param>
        /// <returns></returns>
        public string AddFieldExpandInFo(BAS_FIELDEXPANDEntity objFieldExpand, int intMid)
        {
            // intMid fills the ninth slot; the log text is fixed and carries no time or operator
            // id.
            object[] prams = { objFieldExpand.FIELDNAME, objFieldExpand.ISNEED, objFieldExpand.PRODUCTID, objFieldExpand.FIELDTYPE, objFieldExpand.FIELDVALUES, objFieldExpand.DATAVALUES, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), intMid, objFieldExpand.CUSTOMERID };
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_FieldExpand_Insert", "[公司] 配件扩展保存信息", "rMessage", prams).ToString();
            return strMessage;
        }

        /// <summary>
        /// 修改配件扩展字段
        /// </summary>
        /// <param name="objFieldExpand"></param>
        /// <returns></returns>
        public string EditFieldExpandInFo(BAS_FIELDEXPANDEntity objFieldExpand, int intMid)
        {
            // No row id is sent; apart from the tenant ids, mid and customer, only name, product
            // and data values are passed, so ISNEED, field type and field values set at insert are
            // not part of this call.
            object[] prams = { objFieldExpand.FIELDNAME, objFieldExpand.PRODUCTID, objFieldExpand.DATAVALUES, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), intMid, objFieldExpand.CUSTOMERID };
            // The log text matches the insert's, so log entries do not tell insert and edit apart.
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_FieldExpand_Edit", "[公司] 配件扩展保存信息", "rMessage", prams).ToString();
            return strMessage;
        }

        /// <summary>
        /// 上下移动模板字段
        /// </summary>
        /// <param name="intID"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public string OrderFieldsDetailTemplateInFo(string Id, int flag)
        {
            // Id is converted with ToInt and sent with flag, which chooses the direction of the
            // move inside the procedure.
            object[] prams = { Id.ToInt(), flag };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "修改表bas_fieldsdetailtemplate信息：。";
            return oracleDataAccess.ExecuteNonQuery("up_fieldsdetailtemplate_order", strInfo, "rMessage", prams).ToString();
        }

        /// <summary>
        /// 删除配件扩展字段
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="intFlag">1配件扩展2配件中规格</param>
        /// <returns></returns>
        public string DeleteFieldExpandInFo(int intId, int intFlag)
        {
            // intFlag goes fourth, after the id and the session's rent and chain ids.
            object[] prams = { intId, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), intFlag };
            string strInfo = "   操作时间：" + System.DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "删除表bas_fieldexpand信息：。";
            return oracleDataAccess.ExecuteNonQuery("up_FieldExpand_Delete", strInfo, "rMessage", prams).ToString();
        }

        /// <summary>
        /// 根据客户类型获取配件扩展字段
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="strName"></param>
        /// <param name="intFlag"></param>
        /// <param name="intPID"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public DataTable GetFieldsExpandInfo(int intId, string strName, int intFlag, int intPID, int intCustomerID)
        {
            // strName and intFlag are sent with the product and customer ids; the expand name
            // check below calls this with flag 1 or 2.
            object[] prams = { intId, strName, intFlag, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), intPID, intCustomerID };
            return oracleDataAccess.ExecuteDataSet("up_FieldsExpand_GetInfo", null, prams).Tables[0];
        }

        /// <summary>
        /// 校验配件扩字段名称是否存在
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strID"></param>
        /// <param name="intPID"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public bool ValidateExpandIsExit(string strName, string strID, int intPID, int intCustomerID)
        {
            // An empty strID is treated as a new entry, so the lookup runs with id 0 and flag 1;
            // any other value is converted with ToInt and sent with flag 2. In both branches one
            // or more returned rows means true. Example: strID "" and strName "Color" returns true
            // if the procedure returns any row for that call.
            if (strID == "")
            {
                if (GetFieldsExpandInfo(0, strName, 1, intPID, intCustomerID).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (GetFieldsExpandInfo(strID.ToInt(), strName, 2, intPID, intCustomerID).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取字段
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public DataTable GetFieldsTemplateDetailInfo(int intId, string strName, int intFlag, decimal intMid)
        {
            // intMid is passed as a decimal, unlike the int ids elsewhere.
            object[] prams = { intId, strName, intFlag, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), intMid };
            return oracleDataAccess.ExecuteDataSet("up_FieldsDetail_GetInfo", null, prams).Tables[0];
        }
        /// <summary>
        /// 校验模板字段是否存在
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strID"></param>
        /// <param name="intMid"></param>
        /// <returns></returns>
        public bool ValidateFieldsNameIsExit(string strName, string strID, decimal intMid)
        {
            // Same rule as ValidateExpandIsExit but passing intMid instead of product and customer
            // ids: an empty strID means id 0 with flag 1, otherwise the ToInt id with flag 2, and
            // any returned row gives true.
            if (strID == "")
            {
                if (GetFieldsTemplateDetailInfo(0, strName, 1, intMid).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (GetFieldsTemplateDetailInfo(strID.ToInt(), strName, 2, intMid).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public string CopyFieldsTemplateInFo(string strID)
        {
            // strID goes to up_FieldTemplate_Copy unconverted, after the session's rent and chain
            // ids; no log text is passed.
            object[] prams = { LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), strID };
            string strMessage = "";
            strMessage = oracleDataAccess.ExecuteNonQuery("up_FieldTemplate_Copy", null, "rMessage", prams).ToString();
            return strMessage;
        }
        public string CopyFieldsDetailTemplateInFo(BAS_FIELDSDETAILTEMPLATEEntity objFieldsDetail)
        {
            // Takes the same array as AddFieldsDetailTemplateInFo but never joins a transaction,
            // running up_FieldsDetailTemplate_Copy on its own.
            object[] prams = { objFieldsDetail.MID, objFieldsDetail.FIELDNAME, objFieldsDetail.ISNEED, objFieldsDetail.FIELDTYPE, objFieldsDetail.FIELDVALUES, LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt(), objFieldsDetail.ISSHOW, objFieldsDetail.ISEIDT, objFieldsDetail.AUXILIARY, objFieldsDetail.DATENAME, objFieldsDetail.ISORDER, objFieldsDetail.ISLINK, objFieldsDetail.LINKVALUE, objFieldsDetail.ISLINKWIDTH, objFieldsDetail.ISLINKHEIGHT, objFieldsDetail.FIELDTYPEFLAG, objFieldsDetail.FIELDTYPEVALUE, objFieldsDetail.FIELDCOL, objFieldsDetail.HiddenField };
            string strMessage = "";
            strMessage = oracleDataAccess.ExecuteNonQuery("up_FieldsDetailTemplate_Copy", null, "rMessage", prams).ToString();
            return strMessage;
        }
    }
}
