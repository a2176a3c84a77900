/*
 * Manages menu (module) records on Oracle: stored-procedure insert, edit and delete, menu-code
 * validation, a bulk rewrite of menu codes, and a family of reads. Most reads are thin overloads
 * that call the six-argument GetMenuInFo with a fixed flag: 1 for the lookup by id, 2 for the code
 * search in BatchUpdateMenuCode, 3 for parent menus, 4 for children, and 8 and 9 for the two
 * drop-down lists. That method builds typed OracleParameters and returns the first table of
 * up_Menu_GetInFo. Write methods fill a positional object array from index 1, add a log text with
 * the time and user id, and return ExecuteNonQuery's result as a string. LoginHelper and, in
 * GetMenuInFo, the ASP.NET session supply the ids, so the calls depend on a request with a
 * logged-in user.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Web;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 菜单管理模块
    /// </summary>
    public class BLLModule
    {
        #region 新增菜单
        /// <summary>
        /// 新增菜单信息
        /// </summary>
        /// <param name="objModule">从前台接收的Model，包含实例化的数据对象</param>
        /// <param name="classname">特殊元素类名称</param>
        /// <param name="producttype">适用配件类型</param>
        /// <returns></returns>
        public string AddMenu(XT_MODULEEntity objModule, string classname, string producttype)
        {
            // Twenty slots, with index 0 left null. classname and producttype sit at 15 and 16,
            // between SIMPLENAME and Tag, and the whole order must match up_Menu_Insert's
            // parameters.
            object[] objParams = new object[20];
            objParams[1] = objModule.MODULECODE;
            objParams[2] = objModule.MODULENAME;
            objParams[3] = objModule.MODULETYPEID;
            objParams[4] = objModule.PARENTID;
            objParams[5] = objModule.MODULESHOW;
            objParams[6] = objModule.URL;
            objParams[7] = objModule.CREATER;
            objParams[8] = objModule.REMARK;
            objParams[9] = objModule.ORDERBY;
            objParams[10] = objModule.MODULENUM;
            objParams[11] = objModule.SYSTEMTYPEID;
            objParams[12] = objModule.RELATIVE;
            objParams[13] = objModule.SORTID;
            objParams[14] = objModule.SIMPLENAME;
            objParams[15] = classname;
            objParams[16] = producttype;
            objParams[17] = objModule.Tag;
            objParams[18] = objModule.ReportId;
            objParams[19] = objModule.ReportName;
            string strLogContent = "   操作时间：" + DateTime.Now + "。";
            strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
            // The log message embeds MODULENAME as given, followed by the time and user id built
            // above.
            string strError =
                oracleDataAccess.ExecuteNonQuery("up_Menu_Insert",
                                                 "[菜单管理模块] 新增菜单：'" + objModule.MODULENAME + "'的信息。" + strLogContent,
                                                 "rMessage",
                                                 objParams).ToString();
            return strError;
        }
        #endregion

        #region 编辑菜单
        /// <summary>
        /// 编辑菜单信息
        /// </summary>
        /// <param name="objModule">从前台传入的Model</param>
        /// <returns></returns>
        public string EditMenu(XT_MODULEEntity objModule, string strClassName, string producttype, string isreport)
        {
            // Twenty-two slots, laid out differently from the insert. MODULEID at 9 picks the row,
            // and MODIFIER takes the place of CREATER. SORTID and SIMPLENAME come in the opposite
            // order, and isreport is added at 18. Slot numbers therefore cannot be copied between
            // the two methods.
            object[] objParams = new object[22];
            objParams[1] = objModule.MODULECODE;
            objParams[2] = objModule.MODULENAME;
            objParams[3] = objModule.MODULETYPEID;
            objParams[4] = objModule.PARENTID;
            objParams[5] = objModule.MODULESHOW;
            objParams[6] = objModule.URL;
            objParams[7] = objModule.REMARK;
            objParams[8] = objModule.ORDERBY;
            objParams[9] = objModule.MODULEID;
            objParams[10] = objModule.MODIFIER;
            objParams[11] = objModule.MODULENUM;
            objParams[12] = objModule.SYSTEMTYPEID;
            objParams[13] = objModule.RELATIVE;
            objParams[14] = objModule.SIMPLENAME;
            objParams[15] = objModule.SORTID;
            objParams[16] = strClassName;
            objParams[17] = producttype;
            objParams[18] = isreport;
            objParams[19] = objModule.Tag;
            objParams[20] = objModule.ReportId;
            objParams[21] = objModule.ReportName;
            string strLogContent = "   操作时间：" + DateTime.Now + "。";
            strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
            string strError =
                oracleDataAccess.ExecuteNonQuery("up_Menu_Edit",
                                                 "[菜单管理模块] 修改菜单：'" + objModule.MODULENAME + "'的信息。" + strLogContent, "rMessage",
                                                 objParams).ToString();
            return strError;
        }
        #endregion

        #region 获取菜单信息
        /// <summary>
        /// 根据菜单ID获取菜单信息
        /// </summary>
        /// <param name="strMenuID"></param>
        /// <returns></returns>
        public DataTable GetMenuInFoByMenuId(string strMenuID)
        {
            DataTable objDB = new DataTable();
            // Flag 1 with only the menu id set; the code filter is empty, the ids are 0 and no log
            // text is passed.
            objDB = GetMenuInFo(strMenuID, 1, "", "", 0, 0);
            return objDB;
        }

        /// <summary>
        /// 验证菜单编码是否已存在
        /// </summary>
        /// <param name="strMenuID">菜单ID</param>
        /// <param name="strModuleNum">菜单编码</param>
        /// <param name="Flag">1为返回存在的，2为返回不存在的</param>
        /// <returns></returns>
        public bool ValidateModuleNum(string strMenuID, string strModuleNum, int Flag)
        {
            // Slot 1 (the menu id) stays null unless strMenuID is non-empty; slot 2 is the code
            // and slot 3 the flag. Per the Flag doc, flag 1 returns existing rows and flag 2
            // returns rows that do not exist.
            object[] objparams = new object[4];
            objparams[2] = strModuleNum;
            objparams[3] = Flag;
            DataTable objDT = new DataTable();
            //操作人信息和操作日志
            string strLogContent = "";
            // Only the exact empty string takes this branch. Both branches call the same procedure
            // and return true when its first table has any row; they differ only in whether the
            // menu id is sent and logged. For example, ("", "0101", 1) sends a null id and reports
            // whether code 0101 returned any row.
            if (strMenuID == "")
            {
                strLogContent = "   操作时间：" + DateTime.Now + "。";
                strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
                strLogContent += "验证菜单编码：" + strModuleNum;
                objDT = oracleDataAccess.ExecuteDataSet("up_Menu_ValidateModuleNum", strLogContent,
                                          objparams).Tables[0];
                if (objDT.Rows.Count > 0)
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
                // ConvertHelper.ToInt turns the id text into the integer sent to the procedure;
                // the log keeps the original string.
                objparams[1] = ConvertHelper.ToInt(strMenuID);
                strLogContent = "   操作时间：" + DateTime.Now + "。";
                strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
                strLogContent += "验证菜单编码：" + strModuleNum;
                strLogContent += "菜单ID：" + strMenuID;
                objDT = oracleDataAccess.ExecuteDataSet("up_Menu_ValidateModuleNum", strLogContent,
                                          objparams).Tables[0];
                if (objDT.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region 删除菜单信息
        /// <summary>
        /// 根据菜单ID删除菜单信息
        /// </summary>
        /// <param name="strMenuId"></param>
        /// <returns></returns>
        public string DeleteMenuInFoByMenuId(string strMenuId)
        {
            // The menu id is passed as the raw string and is also written into the log message.
            object[] objParams = new object[2];
            objParams[1] = strMenuId;
            string strLogContent = "   操作时间：" + DateTime.Now + "。";
            strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
            string strError = oracleDataAccess.ExecuteNonQuery("up_module_delete", ("[菜单管理模块] 删除菜单ID为：'" + strMenuId + "'的信息。" + strLogContent),
                                                               "rMessage",
                                                               objParams).ToString();
            return strError;
        }
        #endregion

        #region 修改菜单编码
        /// <summary>
        /// 批量更改菜单编码
        /// </summary>
        /// <param name="strMenuID"></param>
        /// <param name="strParentID">上级菜单ID</param>
        /// <param name="OriginallyMenuCode">原编码</param>
        public void BatchUpdateMenuCode(string strMenuID, string strParentID, string OriginallyMenuCode)
        {
            // When strParentID is "0", the method ends without reading or changing any row.
            string strParentCode = "";
            string strMenuCode = "";
            if (strParentID == "0")
            {

            }
            else
            {
                // Reads the parent's own code with an inline query; the id is converted with
                // ConvertHelper.ToInt before it is concatenated into the SQL text.
                strParentCode = oracleDataAccess.ExecuteScalar("SELECT modulecode FROM xt_module WHERE moduleid=" + ConvertHelper.ToInt(strParentID)).ToString();
                DataTable objDT = new DataTable();
                // Flag 2 with OriginallyMenuCode asks up_Menu_GetInFo for the rows to rewrite;
                // each returned row is then updated one at a time.
                objDT = GetMenuInFo("", 2, OriginallyMenuCode, "", 0, 0);
                if (objDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        string strOldCode = objDT.Rows[i]["modulecode"].ToString();
                        // Ordinal search for the first place the old code occurs inside this row's
                        // code.
                        int intPos = strOldCode.IndexOf(OriginallyMenuCode, StringComparison.Ordinal);
                        // That first occurrence is replaced with the parent's code. Example: old
                        // code "010205", OriginallyMenuCode "0102", parent code "03" gives intPos
                        // 0, so "" + "03" + "05" makes "0305". A row whose code does not contain
                        // the old code keeps its value but is still written back.
                        strMenuCode = intPos < 0 ? strOldCode : strOldCode.Substring(0, intPos) + strParentCode + strOldCode.Substring(intPos + OriginallyMenuCode.Length);
                        // Single quotes are doubled so the new code stays one SQL string literal.
                        // Each row gets its own update statement; this method does not wrap them
                        // in one transaction.
                        oracleDataAccess.ExecuteNonQuery("update xt_module set modulecode='" + strMenuCode.Replace("'", "''") + "' where moduleid=" + objDT.Rows[i]["moduleid"]);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 根据上级菜单ID获取菜单信息
        /// </summary>
        /// <param name="intSystemTypeID">系统ID</param>
        /// <returns></returns>
        public DataTable GetParentMenuInFo(int intSystemTypeID)
        {
            // Flag 3 with the system id as the only filter.
            return GetMenuInFo("", 3, "", "", intSystemTypeID, 0);
        }

        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <param name="intSystemTypeID">产品ID</param>
        /// <param name="intFlag">标识符</param>
        /// <returns></returns>
        public DataTable GetMenuInFo(int intSystemTypeID, int intFlag)
        {
            // The caller picks the flag; menu id and code are left empty.
            return GetMenuInFo("", intFlag, "", "", intSystemTypeID, 0);
        }

        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <param name="intSystemTypeID">产品ID</param>
        /// <param name="intFlag">标识符</param>
        /// <returns></returns>
        public DataTable GetMenuInFo(int intSystemTypeID, int intFlag, string strMenuId)
        {
            // Same as the two-argument overload, but also passes the menu id.
            return GetMenuInFo(strMenuId, intFlag, "", "", intSystemTypeID, 0);
        }

        /// <summary>
        /// 获取轻达字段菜单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataFieldMenuInFo()
        {
            // Flag 9, the same query that BindsDataFieldDropDownList binds to.
            return GetMenuInFo("", 9, "", "", 0, 0);
        }

        /// <summary>
        /// 绑定轻达字段信息
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDataFieldDropDownList(ref DropDownList ddl)
        {
            DataTable objDB = new DataTable();
            objDB = GetMenuInFo("", 9, "", "", 0, 0);
            ddl.DataSource = objDB;
            ddl.DataTextField = "modulename";
            ddl.DataValueField = "moduleid";
            ddl.DataBind();
            // The blank item with value "0" is inserted after DataBind. Binding rebuilds the item
            // list (unless AppendDataBoundItems is set), so an item added earlier would be lost.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 根据菜单ID获取下属菜单信息
        /// </summary>
        /// <param name="intSystemTypeID">系统ID</param>
        /// <returns></returns>
        public DataTable GetChildMenuInFo(string strMenuId, int intSystemTypeID)
        {
            // Flag 4 with the given menu id and system id.
            return GetMenuInFo(strMenuId, 4, "", "", intSystemTypeID, 0);
        }

        /// <summary>
        /// 分页显示菜单列表
        /// </summary>
        /// <param name="PageCount">总行数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">升序/降序</param>
        /// <returns></returns>
        public DataTable GetMenuInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int iRecordCount = 0;
            IPageDataHandle dao = new DataHandleHelper();
            DataTable objDt = new DataTable();
            // This GetDataObject overload takes no page size, unlike the one in BLLDynamicModule.
            // PageCount receives iRecordCount as text, which the parameter doc calls the total row
            // count.
            objDt = dao.GetDataObject("v_getmenuinfo", ref iRecordCount, PageIndex, strWhereCondition, SortField,
                                      SortDirectory, "查询菜单信息");
            PageCount = iRecordCount.ToString();
            return objDt;
        }

        /// <summary>
        /// 根据菜单ID查找菜单信息
        /// </summary>
        /// <param name="strMenuId">菜单ID</param>
        /// <param name="intFlag">1:根据菜单ID查找菜单信息</param>
        /// <param name="strMenuCode">菜单编码</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intSystemTypeID">系统类型ID</param>
        /// <param name="intProductType">产品类型ID</param>
        /// <returns></returns>
        public DataTable GetMenuInFo(string strMenuId, int intFlag, string strMenuCode, string strOperateLog, int intSystemTypeID, int intProductType)
        {
            //当前链的上级门店ID
            int UpChainId = LoginHelper.ChainId == "0"
                                ? ConvertHelper.ToInt(HttpContext.Current.Session[LoginHelper.RentID + "chainId"])
                                : ConvertHelper.ToInt(LoginHelper.ChainId);
            // UpChainId is the login's chain id, or, when that is "0", the session value stored
            // under the rent id plus "chainId" (rent "12" reads key "12chainId"). The cursor
            // v_Data is declared first, as an output. The eight inputs follow with their names and
            // Oracle types; user and rent ids go through ConvertHelper.ToInt.
            OracleParameter[] objParams ={
                                         new OracleParameter() {ParameterName = "v_Data", OracleType = OracleType.Cursor,
                                         Direction = ParameterDirection.Output},
                                         new OracleParameter() {ParameterName = "vModuleID",OracleType = OracleType.VarChar, Value=strMenuId},
                                         new OracleParameter() {ParameterName = "vFlag",OracleType = OracleType.Int16,Value =intFlag},
                                         new OracleParameter() {ParameterName = "vMenuCode",OracleType = OracleType.VarChar,Value=strMenuCode},
                                         new OracleParameter() {ParameterName = "vuserid",OracleType = OracleType.Int32, Value = ConvertHelper.ToInt(LoginHelper.UserId)},
                                         new OracleParameter() {ParameterName = "vrentid",OracleType = OracleType.Int32, Value = ConvertHelper.ToInt(LoginHelper.RentID)} ,
                                         new OracleParameter() {ParameterName = "vchainid",OracleType = OracleType.Int32, Value = UpChainId},
                                         new OracleParameter() {ParameterName = "vsystemid",OracleType = OracleType.Int32, Value = intSystemTypeID},
                                         new OracleParameter() {ParameterName = "vproducttype",OracleType = OracleType.Int32,Value = intProductType}
                                             };
            // Returns only the first table of the result set. Every call from this class passes an
            // empty strOperateLog.
            return oracleDataAccess.ExecuteDataSet("up_Menu_GetInFo", strOperateLog, objParams).Tables[0];
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="ddl">DropDownList</param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable objDB = new DataTable();
            // Flag 8 list, bound with modulename as the text and moduleid as the value.
            objDB = GetMenuInFo("", 8, "", "", 0, 0);
            ddl.DataSource = objDB;
            ddl.DataTextField = "modulename";
            ddl.DataValueField = "moduleid";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        #region 参数
        /// <summary>
        /// Created by the field initializer for each BLLModule instance and shared by all its
        /// methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion
    }
}
