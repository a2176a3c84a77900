/*
 * Maintains a catalogue of data fields per module and, separately, the set of fields chosen for
 * display under the current rent and chain IDs, by calling Oracle stored procedures through one
 * data-access instance. Catalogue fields are added, edited, deleted or bulk-imported from a view.
 * Chosen fields are stored and read with the up_column_* procedures. BindsSelectedList subtracts
 * the chosen fields from the module's catalogue so that one list box shows what is still
 * available, while BindsShowList lists what is chosen. BindsColumns turns the chosen fields into
 * GridView columns and caches them in session state. Most calls pass a log text holding the
 * current time and user ID.
 */
using System;
using System.Data;
using XFrame.Util;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 数据字段业务逻辑类
    /// </summary>
    public class BLLDataField
    {
        /// <summary>
        /// Shared by every method of one BLLDataField instance.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 插入数据字段信息
        /// </summary>
        /// <param name="objDataField"></param>
        /// <returns></returns>
        public string AddDataField(XT_DATAFIELDEntity objDataField)
        {
            // Slot 0 stays unset, and slots 1–5 follow the entity fields in procedure order. The
            // log text records the time, the user ID and the target table.
            object[] objParams = new object[6];
            objParams[1] = objDataField .MODULEID ;
            objParams[2] = objDataField .CHINANAME ;
            objParams[3] = objDataField .DATAFIELD ;
            objParams[4] = objDataField.ISDISPLAY;
            objParams[5] = objDataField.Isnum;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "插入表xt_datafield信息：。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_DataField_Insert", strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// 从指定模块中批量导入数据字段信息，用于实施阶段导入数据字段信息使用
        /// </summary>
        /// <param name="StrModuleId"></param>
        /// <param name="strView"></param>
        /// <param name="iShow"></param>
        /// <returns></returns>
        public string ImportsDataField(string StrModuleId,string strView,int iShow)
        {
            // Slots 1, 2 and 4 are set once for the whole import; only slot 3 changes per row. The
            // same array is therefore reused for every insert.
            object[] objParams = new object[5];
            objParams[1] = _c.ToInt(StrModuleId);//模块ID
            objParams[2] = "";
            objParams[4] = iShow;//表示数据字段客户端可见


            DataTable objDT = new DataTable();
            // Lists the fields of strView. The first column of each returned row is taken as the
            // field to insert.
            objDT = GetDataFieldInFo(strView, "");
            string strResult = "";
            if (objDT.Rows.Count > 0)
            {
                // Each row triggers its own insert, and strResult is overwritten every time, so
                // only the last insert's result is returned. Example: three rows give three
                // procedure calls, and the third call's result comes back.
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    objParams[3] = objDT.Rows[i][0].ToString();//表示数据字段ID
                    //插入数据字段信息
                    string strOperateLog = "   操作时间：" + DateTime.Now + "。";
                    strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
                    strOperateLog += "导入表xt_datafield信息：。";
                    strResult = oracleDataAccess.ExecuteNonQuery("up_DataField_Insert", strOperateLog, "rMessage", objParams).ToString();
                }
            }
            else
            {
                // An empty field list makes no procedure call and returns "0".
                strResult = "0";
            }
            return strResult;
        }


        /// <summary>
        /// 获取数据字段信息
        /// </summary>
        /// <param name="strView"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetDataFieldInFo(string strView, string strOperateLog)
        {

            // The caller's strOperateLog is placed before the time and user-ID text built here.
            object[] objParams = new object[2];
            objParams[1] = strView;

            //查询数据字段
            string strOperateLog1 = "   操作时间：" + DateTime.Now + "。";
            strOperateLog1 = strOperateLog1 + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_datafield_getinfo", strOperateLog + strOperateLog1, objParams).Tables[0];
            return objDT;

        }

        /// <summary>
        /// 根据主键编辑数据字段信息
        /// </summary>
        /// <param name="objDataField"></param>
        /// <param name="StrID"></param>
        /// <returns></returns>
        public string EditDataField(XT_DATAFIELDEntity objDataField, string StrID)
        {
            // Slot 1 is the record's primary key parsed from StrID. Slots 2–6 carry the same
            // entity fields as AddDataField, shifted up by one.
            object[] objParams = new object[7];
            objParams[1] = _c.ToInt(StrID);
            objParams[2] = objDataField.MODULEID;
          
            objParams[3] = objDataField.CHINANAME;
            objParams[4] = objDataField.DATAFIELD;
            objParams[5] = objDataField.ISDISPLAY;
            objParams[6] = objDataField.Isnum;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "修改表xt_datafield信息：。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_DataField_Edit", strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// 分页获取数据字段信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataFieldInFo(ref string PageCount, int PageIndex, string strWhereCondition,string SortField,string SortDirectory)
        {
            // Sort field and direction are passed through to the paging helper. The page count
            // comes back by ref and is handed out as a string.
            int Page = 0;
            IPageDataHandle PageDataHandle = new DataHandleHelper();
            DataTable objDT = new DataTable();
            objDT = PageDataHandle.GetDataObject("v_getdatafieldinfo", ref Page, PageIndex, strWhereCondition, SortField, SortDirectory, "查询字段信息");
            PageCount = Page.ToString();
            return objDT;
        }
        /// <summary>
        /// Returns the module's catalogue fields via up_datafield_byID. BindsSelectedList uses this
        /// as its starting set of candidates.
        /// </summary>
        public DataTable GetDataFieldInFo(int iModuleID, string strOperateLog)
        {

            object[] objParams = new object[2];
            objParams[1] = iModuleID;

            //查询数据字段
            string strOperateLog1 = "   操作时间：" + DateTime.Now + "。";
            strOperateLog1 = strOperateLog1 + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_datafield_byID", strOperateLog + strOperateLog1, objParams).Tables[0];
            return objDT;

        }

        /// <summary>
        /// 根据ID查询数据字段信息
        /// </summary>
        /// <param name="iModuleID"></param>
        /// <param name="ID"></param>
        /// <param name="chainaname"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetDataFieldInFo(int iModuleID, int ID, string chainaname, string strOperateLog)
        {

            // Filters by module, ID and name together. The caller's log text is placed before the
            // time and user ID.
            object[] objParams = new object[4];
            objParams[1] = iModuleID;
            objParams[2] = ID;
            objParams[3] = chainaname;

            //查询数据字段
            string strOperateLog1 = "   操作时间：" + DateTime.Now + "。";
            strOperateLog1 = strOperateLog1 + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_datafield_getField", strOperateLog + strOperateLog1, objParams).Tables[0];
            return objDT;

        }

        /// <summary>
        /// 查询已选择字段信息
        /// </summary>
        /// <param name="iModuleID"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetDataFieldInFo1( int iModuleID, string strOperateLog)
        {
            // Returns the fields chosen for the module, scoped by the current rent and chain IDs.
            // BindsSelectedList, BindsShowList and BindsColumns all read this set.
            object[] objParams = new object[4];
            objParams[1] = iModuleID;
            objParams[2] = LoginHelper.RentID;
            objParams[3] = LoginHelper.ChainId;
            //查询数据字段
            string strOperateLog1 = "   操作时间：" + DateTime.Now + "。";
            strOperateLog1 = strOperateLog1 + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_column_getinfo", strOperateLog + strOperateLog1, objParams).Tables[0];
            return objDT;
        }



        /// <summary>
        /// 根据主键删除数据字段信息
        /// </summary>
        /// <param name="strDataFieldid"></param>
        /// <param name="strModuleid"></param>
        /// <returns></returns>
        public string DeleteDataField(string strDataFieldid, string strModuleid)
        {
            // Both IDs are parsed to int before being passed to up_DataField_Delete.
            object[] objParams = new object[3];
            objParams[1] = _c.ToInt(strDataFieldid);
            objParams[2] = _c.ToInt(strModuleid);
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "删除表xt_datafield信息：。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_DataField_Delete", strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }


        /// <summary>
        /// 绑定尚未选择的可用字段
        /// </summary>
        /// <param name="lstbx"></param>
        /// <param name="iModuleID"></param>
        public void BindsSelectedList(ref ListBox lstbx, int iModuleID)
        {
            // Starts from all of the module's fields and removes those already chosen. Only the
            // unchosen fields are left for the list box.
            DataTable objDT = GetDataFieldInFo(iModuleID, "");
            DataTable objDTSelected = GetDataFieldInFo1(iModuleID, "");
            // Walking backwards keeps the remaining indexes valid. Removing row i shifts only rows
            // after it, and those have already been checked. Example: with rows 0–3 and row 2
            // matching, removing it leaves rows 1 and 0 to visit at unchanged indexes.
            for (int i = objDT.Rows.Count - 1; i >= 0; i--)
            {
                // Rows are matched by the text of their id column. The break stops comparing once
                // row i has been removed.
                foreach (DataRow dr in objDTSelected.Rows)
                {
                    if (objDT.Rows[i]["id"].ToString() == dr["id"].ToString())
                    {
                        objDT.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
            lstbx.DataSource = objDT;
            lstbx.DataTextField = "CHINANAME";
            lstbx.DataValueField = "id";
            lstbx.DataBind();
        }



        /// <summary>
        /// 绑定已选择数据列表
        /// </summary>
        /// <param name="lstbx"></param>
        /// <param name="iModuleID"></param>
        /// <param name="hf"></param>
        public void BindsShowList(ref ListBox lstbx, int iModuleID, ref System.Web.UI.HtmlControls.HtmlInputHidden hf)
        {
            DataTable objDT = GetDataFieldInFo1(iModuleID, "");
            lstbx.DataSource = objDT;
            // Shows the chosen set's name column, whereas BindsSelectedList shows CHINANAME from
            // the catalogue.
            lstbx.DataTextField = "name";
            lstbx.DataValueField = "id";
            lstbx.DataBind();
            // Each chosen row appends _name_id to whatever hf already holds, because the field is
            // not cleared first. Example: rows (Price, 3) and (Qty, 7) append "_Price_3_Qty_7".
            foreach (DataRow dr in objDT.Rows)
            {
                hf.Value += "_" + dr["name"] + "_" + dr["id"];
            }
        }

        /// <summary>
        /// 根据模块ID删除已选择字段信息
        /// </summary>
        /// <param name="moduleid"></param>
        /// <returns></returns>
        public int DeleteDataField1( int moduleid)
        {
            // Removes the fields chosen for the module under the current rent and chain IDs. This
            // overload of ExecuteNonQuery takes no rMessage argument, and its int result is
            // returned directly.
            object[] objParams = new object[4];
            objParams[1] = moduleid;
            objParams[2] = LoginHelper.RentID;
            objParams[3] = LoginHelper.ChainId;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";


           int strResult = oracleDataAccess.ExecuteNonQuery("up_column_Delete", "删除已选择字段信息" + strOperateLog, objParams);

          return strResult;
        }


        /// <summary>
        /// 插入领料调拨出库明细字段数据
        /// </summary>
        /// <param name="objDataField"></param>
        /// <returns></returns>
        public string AddDataField1(XT_DATAFIELDEntity objDataField)
        {
            // Writes a chosen column rather than a catalogue entry. Slot 1 is the catalogue
            // field's ID, and slots 5–6 hold the rent and chain IDs as int, so the choice is
            // stored under those IDs.
            object[] objParams = new object[8];
            objParams[1] = objDataField.ID;
            objParams[2] = objDataField.MODULEID;
            objParams[3] = objDataField.CHINANAME;
            objParams[4] = objDataField.DATAFIELD;
            objParams[5] = _c.ToInt(LoginHelper.RentID);
            objParams[6] = _c.ToInt(LoginHelper.ChainId);
            objParams[7] = objDataField.Isnum;
            //插入数据字段信息
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "ID:" + objDataField.ID;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_column_Insert", strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }


        /// <summary>
        /// 查询功能模块
        /// </summary>
        /// <returns></returns>
        public DataTable GetConfigureModuleInfo()
        {
            // No input values are set; the array holds only its unset slot 0.
            object[] objParams = new object[1];
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_configureModule_getinfo", "", objParams).Tables[0];
            return objDT;
        }

        /// <summary>
        /// 绑定功能模块对象
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            // Lists modules by name with code as the value, so the selected value is a module
            // code.
            ddl.DataSource = GetConfigureModuleInfo();
            ddl.DataTextField = "name";
            ddl.DataValueField = "code";
            ddl.DataBind();
        }



        /// <summary>
        /// 根据模块已选择字段生成表格列
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="moduleId"></param>
        public void BindsColumns(ref GridView gv, int moduleId)
        {
            // Chosen fields are cached in session under a key built from the rent ID, chain ID and
            // moduleId. The first call for a key queries the database, and later calls reuse the
            // cached table. Nothing in this class removes that entry, so changes made through
            // DeleteDataField1 or AddDataField1 are not picked up here within the same session.
            DataTable objDT = null;
            if (System.Web.HttpContext.Current.Session[LoginHelper.RentID + LoginHelper.ChainId + moduleId] == null)
            {
                objDT = GetDataFieldInFo1(moduleId, "");
                System.Web.HttpContext.Current.Session[LoginHelper.RentID + LoginHelper.ChainId + moduleId] = objDT;
            }
            else
            {
                objDT = System.Web.HttpContext.Current.Session[LoginHelper.RentID + LoginHelper.ChainId + moduleId] as DataTable;
            }

            // Each chosen field becomes a BoundField appended after gv's existing columns. Its
            // fields column supplies the data field and its name column supplies the header.
            foreach (DataRow dr in objDT.Rows)
            {
                BoundField bfShortageProduct = new BoundField();
                bfShortageProduct.DataField = dr["fields"].ToString();
                bfShortageProduct.HeaderText = dr["name"].ToString();

                // An isnum text of "0" aligns the column left; any other value aligns it right.
                if (dr["isnum"].ToString() == "0")
                {
                    bfShortageProduct.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
                }
                else
                {
                    bfShortageProduct.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
                }
                gv.Columns.Add(bfShortageProduct);
            }
        }

    }
}
