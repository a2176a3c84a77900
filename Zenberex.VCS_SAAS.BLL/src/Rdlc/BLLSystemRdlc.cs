/*
 * Loads print and report template lists, report data and port settings, mainly through the
 * procedure Up_RDLCSTYLE_getInfo. It also binds template lists to WebForms drop-down lists. Its
 * helpers turn a rendered GridView into a DataTable of strings for export. Several queries read
 * the system flag, rent and chain ids from LoginHelper, so they depend on the current login. The
 * second constructor can point the data access at a specific tenant. The drop-down binders call
 * GetRdlcInFo(id, flag) and add an "编辑" entry that page script reacts to through an onchange
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface;
using BelreMex.Service.Utils;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Model.DataInfo;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;


namespace Zenberex.VCS_SAAS.BLL.Rdlc
{
    /// <summary>
    /// 报表打印模板的业务逻辑类
    /// </summary>
    public class BLLSystemRdlc
    {
        /// <summary>
        /// Set by whichever constructor runs, and used by every query and write in the class.
        /// </summary>
        private OracleDataAccess oracleDataAccess = null;
       
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public BLLSystemRdlc()
        {
            oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }
        public BLLSystemRdlc(string RentId)
        {
            // An empty id or "0" falls back to the default data access; any other value is
            // converted with _c.ToInt and passed to CreateDataAccess together with 1.
            if (RentId == "" || RentId == "0")
            {
                oracleDataAccess = OracleDataAccess.CreateDataAccess();
            }
            else
            {
                // From here on, every method of this instance goes through the tenant-specific
                // data access chosen here.
                oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(RentId), 1);// 调用数据库方法
            }

        }
        #endregion

        /// <summary>
        /// 获取页面打印报表名称
        /// </summary>
        /// <returns></returns>
        public DataSet GetRdlcInFo(string strFlag, int intID, int isBarCode)
        {
            // Only slots 4 to 6 are set; slots 0 to 3 stay null and are passed that way.
            object[] objParameter = new object[7];
            objParameter[4] = strFlag;
            objParameter[5] = intID;
            objParameter[6] = isBarCode;

            DataSet ds = new DataSet();
            ds = oracleDataAccess.ExecuteDataSet("up_Rdlc_GetInFo", objParameter);
            return ds;
        }
        /// <summary>
        /// 获取页面打印报表名称 新加一层是把status和rentid加进去
        /// </summary>
        /// <returns></returns>
        public DataSet GetRdlcInFos(string strFlag, int intID, int isBarCode)
        {

            // Builds the same array and calls the same procedure as GetRdlcInFo(string, int, int),
            // so the two return the same data for the same arguments.
            object[] objParameter = new object[7];
            objParameter[4] = strFlag;
            objParameter[5] = intID;
            objParameter[6] = isBarCode;

            DataSet ds = new DataSet();
            ds = oracleDataAccess.ExecuteDataSet("up_Rdlc_GetInFo", objParameter);
            return ds;
        }
        /// <summary>
        /// 获取端口
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportPath(int intFlag)
        {
            // intFlag goes in slot 1 and only the first result table is returned.
            DataTable dtReturn = new DataTable();
            object[] objParameter = new object[2];
            objParameter[1] = intFlag;
            dtReturn = oracleDataAccess.ExecuteDataSet("up_ReportSet_GetInFo", objParameter).Tables[0];

            return dtReturn;

        }
        /// <summary>
        /// 获得选中的模板数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetSelectRdlcInFo(int typeid)
        {


            // Only the type id is set, in slot 1; the system flag and the rent and chain slots
            // used by GetRdlcInFo(int, int) are not sent, and the whole DataSet is returned.
            object[] objParameter = new object[2];
            objParameter[1] = typeid;
            DataSet ds = new DataSet();
            ds = oracleDataAccess.ExecuteDataSet("Up_RDLCSTYLE_getInfo", objParameter);
            return ds;
        }


        /// <summary>
        /// 绑定报表打印
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList(ref DropDownList ddl, int id)
        {
            // Flag 1 lists ordinary print templates; when IsRDLCPrint is "2" the flag becomes 3
            // and the list also gets the edit entry below.
            int flagid = 1;
            if ("2".Equals(LoginHelper.IsRDLCPrint, StringComparison.OrdinalIgnoreCase))
            {
                flagid = 3;
            }
            // Goes through GetRdlcInFo(int, int), so the list is also filtered by the login's
            // system flag, rent and chain.
            DataTable dtTable = GetRdlcInFo(id, flagid);

            ddl.DataSource = dtTable;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            if ("2".Equals(LoginHelper.IsRDLCPrint, StringComparison.OrdinalIgnoreCase))
            {
                // When no template exists, a blank item is inserted first, so "编辑" is not the only
                // and preselected option; picking it can then change the selection and fire
                // onchange.
                if (ddl.Items.Count <= 0)
                {
                    ddl.Items.Add(new ListItem(string.Empty, string.Empty));
                }
                // The edit entry has an empty value; PrintSelectChange receives the id and works
                // out what was picked on the client side.
                ddl.Items.Add(new ListItem("编辑", string.Empty));
                ddl.Attributes.Add("onchange", "PrintSelectChange(" + id + ")");
            }
        }
        /// <summary>
        /// 绑定报表查询
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList(ref DropDownList ddl, int id, string IsView)
        {
            DataTable dtTable = new DataTable();
            // The query flag is 10 whether or not IsRDLCPrint is "2".
            int flagid = 10;
            if (LoginHelper.IsRDLCPrint == "2")
            {
                flagid = 10;

            }
            dtTable = GetRdlcInFo(id, flagid);

            ddl.DataSource = dtTable;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // Unlike the print binder, this always appends "编辑" and wires ReportPrintSelectChange,
            // and it adds no blank item when the list is empty.
            ddl.Items.Add(new ListItem("编辑", ""));
            ddl.Attributes.Add("onchange", "ReportPrintSelectChange(" + id + ")");
        }
        /// <summary>
        /// 绑定报表打印
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList(ref DropDownList ddl, int id, int flag)
        {
            DataTable dtTable = new DataTable();
            // The caller chooses the flag, and the text column is "reportname" instead of "name";
            // no edit entry or script is added.
            dtTable = GetRdlcInFo(id, flag);

            ddl.DataSource = dtTable;
            ddl.DataTextField = "reportname";
            ddl.DataValueField = "id";
            ddl.DataBind();

        }


        /// <summary>
        /// The system flag, rent id and chain id all come from the current login, so results differ
        /// per session even for the same id and flag.
        /// </summary>
        public DataTable GetRdlcInFo(int id, int flagid)
        {

            object[] objParameter = new object[6];
            objParameter[1] = id;
            objParameter[2] = flagid;
            // Slot 3 is the system flag, which the three-argument overload lets the caller supply
            // instead.
            objParameter[3] = LoginHelper.SystemFlag;
            objParameter[4] = LoginHelper.RentID;
            objParameter[5] = LoginHelper.ChainId;
            DataTable objDataTable = oracleDataAccess.ExecuteDataSet("Up_RDLCSTYLE_getInfo", objParameter).Tables[0];
            return objDataTable;

        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flagid"></param>
        /// <param name="systemflag"></param>
        /// <returns></returns>
        public DataTable GetRdlcInFo(int id, int flagid, string systemflag)
        {

            // Same as the two-argument overload except that the system flag is passed explicitly;
            // rent and chain still come from LoginHelper.
            object[] objParameter = new object[6];
            objParameter[1] = id;
            objParameter[2] = flagid;
            objParameter[3] = systemflag;
            objParameter[4] = LoginHelper.RentID;
            objParameter[5] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteDataSet("Up_RDLCSTYLE_getInfo", objParameter).Tables[0];

        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flagid"></param>
        /// <param name="systemflag"></param>
        /// <returns></returns>
        public DataTable GetRdlcInFo(int id, int flagid, string systemflag, string rentid)
        {

            // The rent id is supplied by the caller and slot 5, the chain id, is left null, so
            // this overload does not take the login's chain.
            object[] objParameter = new object[6];
            objParameter[1] = id;
            objParameter[2] = flagid;
            objParameter[3] = systemflag;
            objParameter[4] = rentid;
            return oracleDataAccess.ExecuteDataSet("Up_RDLCSTYLE_getInfo", objParameter).Tables[0];

        }

        /// <summary>
        /// 新增模板分类
        /// </summary>
        /// <param name="RdlcName">模板名称</param>
        /// <param name="RdlcCode"></param>
        /// <param name="RdlcTypeID"></param>
        /// <returns></returns>
        public string AddRdlcTypeList(string RdlcName, string RdlcCode, string RdlcTypeID)
        {
            // Slot 4 is fixed at 0 for the insert; the rMessage text returned by the procedure is
            // the method's result.
            object[] objParameter = new object[5];
            objParameter[1] = RdlcName;
            objParameter[2] = RdlcCode;
            objParameter[3] = RdlcTypeID;
            objParameter[4] = 0;
            var intReturn = oracleDataAccess.ExecuteNonQuery("UP_ReportStyle_Insert", "新增打印样式", "rMessage", objParameter);
            return intReturn.ToString();
        }

        /// <summary>
        /// 编辑模板分类
        /// </summary>
        /// <param name="RdlcName">模板名称</param>
        /// <param name="RdlcCode"></param>
        /// <param name="RdlcTypeID"></param>
        /// <returns></returns>
        public string EditRdlcTypeList(string RdlcName, string RdlcCode, string RdlcTypeID, string RdlcID)
        {
            // Same layout as the insert, with the template id appended in slot 5.
            object[] objParameter = new object[6];
            objParameter[1] = RdlcName;
            objParameter[2] = RdlcCode;
            objParameter[3] = RdlcTypeID;
            objParameter[4] = 0;
            objParameter[5] = RdlcID;
            var intReturn = oracleDataAccess.ExecuteNonQuery("UP_ReportStyle_Edit", "修改打印样式", "rMessage", objParameter);
            return intReturn.ToString();
        }

        /// <summary>
        /// 删除模板分类信息
        /// </summary>
        /// <param name="RdlcTypeID">分类ID</param>
        /// <returns></returns>
        public string DeleteRdlcType(string RdlcTypeID)
        {
            // The id is passed as a string and no other parameter is set.
            object[] objParameter = new object[2];
            objParameter[1] = RdlcTypeID;
            var intReturn = oracleDataAccess.ExecuteNonQuery("UP_ReportStyle_Delete", "删除报表打印样式", "rMessage", objParameter);
            return intReturn.ToString();
        }

        /// <summary>
        /// 获取读取打印端口
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetReadReportsSystemInfo(int PageIndex, string strWhereCondition, int pageSize)
        {
            // The page count from the helper is discarded, and the rows are sorted by id
            // ascending.
            int intCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();//实例化分页
            DataTable dt = new DataTable();
            dt = objIPageDataHandle.GetDataObject("Xt_System", ref intCount, PageIndex, strWhereCondition, "id", "asc", "读取打印端口", pageSize);
            return dt;
        }


        /// <summary>
        /// 用于打印遮掩图 获取数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="curPage"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataSet GetReportDataInFo(int curPage, int PageSize, string[] strWhere, int FlagID)
        {
            // strWhere must hold at least 10 items, or an IndexOutOfRangeException is thrown;
            // items 0 to 9 map to slots 6 to 15 in order, and slots 0 to 3 stay null.
            object[] objParameter = new object[19];
            objParameter[4] = curPage;
            objParameter[5] = PageSize;
            objParameter[6] = strWhere[0];
            objParameter[7] = strWhere[1];
            objParameter[8] = strWhere[2];
            objParameter[9] = strWhere[3];
            objParameter[10] = strWhere[4];
            objParameter[11] = strWhere[5];
            objParameter[12] = strWhere[6];
            objParameter[13] = strWhere[7];
            objParameter[14] = strWhere[8];
            objParameter[15] = strWhere[9];
            // The rent and chain ids come from the login session after the caller's filters,
            // followed by FlagID in slot 18.
            objParameter[16] = LoginHelper.RentID;
            objParameter[17] = LoginHelper.ChainId;
            objParameter[18] = FlagID;
            DataSet ds = new DataSet();
            ds = oracleDataAccess.ExecuteDataSet("up_Report_Print", objParameter);
            return ds;
        }


     /// <summary>
     /// 用于导出获取单元格的文本
     /// </summary>
     /// <param name="cell"></param>
     /// <returns></returns>
        public string GetCellText(TableCell cell)
        {

            // A non-empty cell text wins at once; a cell holding markup such as &nbsp; counts as
            // non-empty and is returned unchanged.
            string sReturn = cell.Text;
            if (!string.IsNullOrEmpty(sReturn))
            {
                return sReturn;
            }
            else
            {
                //获取内部控件的文本
                foreach (Control ctrl in cell.Controls)
                {
                    // The first button-like child decides the text; its CRLF pairs are removed and
                    // the result trimmed, and the loop stops there.
                    if (ctrl != null && ctrl is IButtonControl)
                    {
                        var imb = ctrl as IButtonControl;
                        sReturn = imb.Text.Replace("\r\n", "").Trim();
                        break;
                    }
                    else if (ctrl != null && ctrl is ITextControl)
                    {
                        //文字 不要

                        var lt = ctrl as LiteralControl;
                        // Literal markup is skipped so that layout text does not hide the value of
                        // a real text control later in the cell.
                        if (lt != null)
                        {
                            continue;
                        }

                        // The first non-literal text control, such as a label or a text box, is
                        // used, and its text is cleaned the same way as button text.
                        var it = ctrl as ITextControl;
                        sReturn = it.Text.Replace("\r\n", "").Trim();
                        break;

                    }


                }
                // If no child supplies text, the original empty cell text is returned.
                return sReturn;
            }
          
         }

        /// <summary>
        /// 用于把GridView数据导出为数据结构
        /// </summary>
        /// <param name="gv"></param>
        public DataTable GridView2DataTable(GridView gv)
        {

            DataTable dt = new DataTable();
            int iDateRow = 0;
            
           var colheaders = new List<string>();
            // With the header hidden and no declared columns there is no source of column names,
            // so an empty table with no columns is returned.
            if (!gv.ShowHeader && gv.Columns.Count == 0)
            {
                return dt;
            }


            // Header text is the only source of column names, so without a header row the method
            // also returns an empty table.
            if (gv.HeaderRow == null || gv.HeaderRow.Cells == null)
            {
                return dt;
            }


            //表头行
            var headrow = gv.HeaderRow;
            int iCount = headrow.Cells.Count;
            
            //表头列名取出来,用于给行赋值
            for (int i = 0; i < iCount; i++)
            {
                // Header texts are collected by cell index, and this list is what the data cells
                // are matched against below.
                TableCell cell = headrow.Cells[i];
                string sText = GetCellText(cell);               
                 colheaders.Add(sText);
                
            }
            // Only data rows are copied; pager, footer and other row types are skipped.
            foreach (GridViewRow row in gv.Rows)
            {
                // Each data row adds one DataRow, even when all its cells are empty.
                if(row.RowType==DataControlRowType.DataRow)
                {
                    DataRow dr = dt.NewRow();
                    int iCellIndex = 0;
                    for (int i = 0; i < iCount; i++)
                    {
                        TableCell cell = row.Cells[i];
                        string sText = GetCellText(cell);
                        
                        //加载头
                        if (!string.IsNullOrEmpty(sText))
                        {
                            // Columns are created on demand, so a column whose cells are all empty
                            // never appears. Column order follows the first non-empty value, so if
                            // only the second row has text in column 0, that column lands after
                            // the others.
                            if (!dt.Columns.Contains(colheaders[i]))
                            {
                                // A cell under an empty header is dropped. If two headers share a
                                // name, the later cell's text overwrites the earlier one in the
                                // same column.
                                string colheader = colheaders[i];
                                if (string.IsNullOrEmpty(colheader))
                                {
                                    continue;
                                }
                                // This check repeats the outer one and never triggers.
                                if (dt.Columns.Contains(colheader))
                                {
                                    continue;
                                }
                                var colname = dt.Columns.Add();
                                colname.ColumnName = colheader;
                                colname.DataType = typeof(string);

                            }
                            // Every value is stored as a string under its header name.
                            dr[colheaders[i]] = sText;
                            iCellIndex++;
                        }


                       
                    }
                    iDateRow++;
                    // The row is added after all its cells have been visited, so rows are added in
                    // GridView order.
                    dt.Rows.Add(dr);

                }

            }

            // The result has one column per header that had any text and one row per data row; all
            // values are strings.
            return dt;
        }

    }
}
