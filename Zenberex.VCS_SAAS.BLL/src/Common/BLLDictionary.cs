/*
 * Wraps the dictionary table's stored procedures and views for the business layer. Write methods
 * build a positional parameter array whose first slot is null, add tenant, chain and user values
 * from LoginHelper where the procedure takes them, clear the cache group named by strKey and run
 * the procedure through the shared OracleDataAccess together with an operation-log text. Read
 * methods either page a view through IPageDataHandle and return the page count as a string through
 * a ref parameter, or call up_Dictionary_GetInFo or up_DictionarySys_GetInFo and keep the first
 * result table. The binding methods at the end feed those reads into Web Forms DropDownList
 * controls, some after filtering the rows in a DataView.
 */
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 字典表业务BLL。
    /// </summary>
    public class BLLDictionary
    {
        #region 字段
        /// <summary>
        /// One data-access instance per BLLDictionary object, used by every procedure and SQL call
        /// in this class.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Cache group passed to CacheHelper.RemoveCacheByFile before the procedure-based writes
        /// run; EditDictionMonth5 does not clear it.
        /// </summary>
        private string strKey = "BAS_DICTIONARY";
        #endregion       

        #region 字典表 业务

        /// <summary>
        /// 添加字典表信息。
        /// </summary>
        /// <param name="objDictionary">字典表实体。</param>
        /// <returns>0 失败；1 成功。</returns>
        public string AddDictionaryInFo(BAS_DICTIONARYEntity objDictionary)
        {            
            // The leading null fills the first procedure parameter, and the rest must stay in the
            // order up_Dictionary_Insert declares them. RentID and ChainId are converted with
            // _c.ToInt here, while UserId is passed as it is.
            object[] objParams = new object[] { null, objDictionary.NAME, objDictionary.REMARK, XFrame.Util._c.ToInt(LoginHelper.RentID), XFrame.Util._c.ToInt(LoginHelper.ChainId), LoginHelper.UserId, objDictionary.TYPEID, objDictionary.FLAGID, objDictionary.ISSYSTEM, objDictionary.ISDELETE, objDictionary.CODE, objDictionary.PARENTID, objDictionary.PRIORITYID, objDictionary.PRIORITYCOLOR, objDictionary.ISDELIVERID, objDictionary.iSaleReturn,objDictionary.THEMODULE,objDictionary.VOCHERID };
            // Log suffix with the current time and user id, appended to the log text that goes
            // with the procedure call; the other methods build the same suffix.
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            // The cache is cleared before the insert runs, so it is cleared even when the
            // procedure then reports failure.
            CacheHelper.RemoveCacheByFile(strKey);
            // "rMessage" names the output read back from the procedure, and ToString turns the
            // returned value into the string the caller compares.
            return oracleDataAccess.ExecuteNonQuery("up_Dictionary_Insert", "添加字典表信息。" + countLog, "rMessage", objParams).ToString(); 
        }

        /// <summary>
        /// 修改客户月结信息.
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="month5">月结</param>
        public void EditDictionMonth5(int id, decimal month5)
        {
            // Builds the UPDATE text with string.Format instead of calling a procedure, and passes
            // neither a log text nor a cache clear.
            string strcmd = string.Format("update bas_dictionary set month5={0} where id={1}", month5, id);
            oracleDataAccess.ExecuteNonQuery(strcmd);
        }

        /// <summary>
        /// 添加字典表信息。
        /// </summary>
        /// <returns>0 失败；1 成功。</returns>
        public string AddALLDictionaryInFo()
        {
            // Passes only user, tenant and chain, unconverted, to up_ALLDictionary_Insert; which
            // rows get inserted is decided inside the procedure.
            object[] objParams = new object[] { null, LoginHelper.UserId, LoginHelper.RentID, LoginHelper.ChainId };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_ALLDictionary_Insert", "插入所有配件档案中的字典表信息。" + countLog, "rMessage", objParams).ToString();
        }
        /// <summary>
        /// 修改字典表信息。
        /// </summary>
        /// <param name="objDictionary">字典表实体。</param>
        /// <returns>0 失败；1 成功。</returns>
        public string EditDictionaryInFo(BAS_DICTIONARYEntity objDictionary)
        {            
            // The edit array carries the record's ID in the fourth slot. Tenant, chain and user
            // are not in this array; the user appears only in the log text.
            object[] objParams = new object[] { null, objDictionary.NAME, objDictionary.REMARK, objDictionary.ID, objDictionary.PARENTID, objDictionary.FLAGID, objDictionary.CODE, objDictionary.PRIORITYID, objDictionary.PRIORITYCOLOR, objDictionary.ISDELIVERID,objDictionary.iSaleReturn,objDictionary.THEMODULE,objDictionary.VOCHERID };            
            CacheHelper.RemoveCacheByFile(strKey);
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            // The log text embeds the edited record's ID, so the operation log shows which row
            // changed.
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Dictionary_Edit", "[系统字典表模块] 修改字典表ID为：'" + objDictionary.ID + "'的信息。" + countLog, "rMessage", objParams).ToString();
            return strResult;
        }
        #endregion

        #region 非压力

        /// <summary>
        /// 添加私有车型
        /// </summary>
        /// <param name="vname">私有车型名称。</param>
        /// <returns>0 失败；1 成功。</returns>
        public string AddCarmodelCode(string vname)
        {
            // Besides the ids, the user name is fetched through a new BLLUser for the procedure.
            // AddNameTree builds the same array shape for a different procedure.
            object[] objParams = new object[] { null, vname, LoginHelper.UserId, new BLLUser().GetUserName(), LoginHelper.RentID, LoginHelper.ChainId };            
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_CarmodelCode_Insert", "插入私有车型信息。" + countLog, "rMessage", objParams).ToString();    

        }
        /// <summary>
        /// 添加灰铸件私有字典表
        /// </summary>
        /// <param name="vname">名称</param>
        /// <returns>0 失败；1 成功。</returns>

        public string AddNameTree(string vname)
        {
            // Same parameter layout as AddCarmodelCode: null slot, name, user id, user name,
            // tenant, chain.
            object[] objParams = new object[] { null, vname, LoginHelper.UserId, new BLLUser().GetUserName(), LoginHelper.RentID, LoginHelper.ChainId };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_NameTreeCode_Insert", "插入私有车型信息。" + countLog, "rMessage", objParams).ToString();
        }
        #endregion


        #region 字典表 业务

        /// <summary>
        /// 删除字典表信息。
        /// </summary>
        /// <param name="strDictionaryID">实体ID列表</param>
        /// <returns>0 失败；1 成功。</returns>
        public string DeleteDictionaryInFo(string strDictionaryID)
        {
            // strDictionaryID goes to up_Dictionary_Delete as one string, so a list of ids is
            // passed unsplit and any splitting happens in the procedure.
            object[] objParams = new object[] { null, strDictionaryID };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Dictionary_Delete", "[系统字典表模块] 删除字典表ID为：'" + strDictionaryID + "'的信息。" + countLog, "rMessage", objParams).ToString();
            return strResult;
        }
        //彻底删除
        public string TrueDeleteDictionaryInFo(string strDictionaryID)
        {
            // The permanent delete also passes the user name as a third parameter.
            object[] objParams = new object[] { null, strDictionaryID, new BLLUser().GetUserName() };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Dictionary_TrueDelete", "[系统字典表模块]彻底删除字典表ID为：'" + strDictionaryID + "'的信息。" + countLog, "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// 启用字典表信息。
        /// </summary>
        /// <param name="strDictionaryID">字典表ID。</param>
        /// <returns>0 失败；1 成功。</returns>
        public int RunDictionaryInFo(string strDictionaryID)
        {
            object[] objParams = new object[] { null, strDictionaryID };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            // Uses the ExecuteNonQuery overload without an output name and returns its int
            // directly, unlike the string-returning writes above.
            return oracleDataAccess.ExecuteNonQuery("up_dictionary_run", "启用字典表ID为'" + strDictionaryID + "'的信息。" + countLog, objParams); 
        }

        /// <summary>
        ///  还原回收站清除的字典表信息。
        /// </summary>
        /// <param name="strDictionaryID">字典表ID。</param>
        /// <returns>0 失败；1 成功。</returns>
        public int RunrecycleInFo(string strDictionaryID, int flag)
        {
            // flag is forwarded as the third procedure parameter, and its values are interpreted
            // by up_RecycleInFoManageLog_run.
            object[] objParams = new object[] { null, strDictionaryID, flag };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            CacheHelper.RemoveCacheByFile(strKey);
            return oracleDataAccess.ExecuteNonQuery("up_RecycleInFoManageLog_run", "还原回收站清除ID为'" + strDictionaryID + "'的信息。" + countLog, objParams);
        }

        /// <summary>
        /// 获取数据字典表信息。
        /// </summary>
        /// <param name="PageCount">分页信息</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // GetDataObject fills intPageCount while paging the view v_getdictionaryinfo with the
            // requested page, filter and sort. The count is then copied back into the caller's
            // PageCount, so a count of 3 comes back as "3".
            int intPageCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dtTemp = new DataTable();
            dtTemp = dataHandle.GetDataObject("v_getdictionaryinfo", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览字典表信息");
            PageCount = intPageCount.ToString();
            return dtTemp;
        }

        /// <summary>
        /// 获取数据假删除字典表信息。
        /// </summary>
        /// <param name="PageCount">分页信息</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>假删除字典表信息。</returns>
        public DataTable GetDictionaryNoDeleteInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern, over the view v_GetDictionaryNoDeleteInfo.
            int intPageCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dtTemp = new DataTable();
            dtTemp = dataHandle.GetDataObject("v_GetDictionaryNoDeleteInfo", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览假删除字典表信息");
            PageCount = intPageCount.ToString();
            return dtTemp;
        }

        /// <summary>
        /// 获取数据回收站清除的记录。
        /// </summary>
        /// <param name="PageCount">分页信息</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>回收站清除的记录。</returns>
        public DataTable GetRecycledelLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern, over the recycle log view v_getrecycledellog.
            int intPageCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dtTemp = new DataTable();
            dtTemp = dataHandle.GetDataObject("v_getrecycledellog", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览假删除字典表信息");
            PageCount = intPageCount.ToString();
            return dtTemp;
        }

        /// <summary>
        /// 获取数据字典表信息。
        /// </summary>
        /// <param name="strDictionaryId">字典表ID</param>
        /// <param name="intFlag">Flag</param>
        /// <param name="strOperateLog">日志信息</param>
        /// <param name="strTypeID">TYPEID</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(string strDictionaryId, int intFlag, string strOperateLog, string strTypeID)
        {
            // Slots after the null: tenant id, dictionary id as int, intFlag, type id, chain id,
            // then "0" and an empty name. The other up_Dictionary_GetInFo overloads reuse this
            // eight-slot layout and vary which slots they fill.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(LoginHelper.RentID), XFrame.Util._c.ToInt(strDictionaryId), intFlag, strTypeID, XFrame.Util._c.ToInt(LoginHelper.ChainId), "0", "" };
            DataTable dtTemp = new DataTable();
            // Only the first table of the returned DataSet is kept.
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", strOperateLog, objParams).Tables[0];
            return dtTemp;
        }

        /// <summary>
        /// 查询数据字典表信息。
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strTypeID">TYPEID</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(int intFlag, string strTypeID)
        {
            // Same layout with dictionary id 0, and an empty log text.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(LoginHelper.RentID), 0, intFlag, strTypeID, XFrame.Util._c.ToInt(LoginHelper.ChainId), "0", "" };
            DataTable dtTemp = new DataTable();
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "", objParams).Tables[0];
            return dtTemp;
        }

        /// <summary>
        /// 获取数据字典表信息。
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strTypeId">TYPEID</param>
        /// <param name="strDictionaryId">字典表ID</param>
        /// <param name="strName">名称</param>
        /// <param name="intChainId">ChainId</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(int intFlag, string strTypeId, string strDictionaryId, string strName, int intChainId)
        {
            // Fills the last slot with strName and passes a log text with time and user, so this
            // lookup is logged.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(LoginHelper.RentID), XFrame.Util._c.ToInt(strDictionaryId), intFlag, strTypeId, XFrame.Util._c.ToInt(LoginHelper.ChainId), "0", strName };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            DataTable dtTemp = new DataTable();
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "获取字典表信息。" + countLog, objParams).Tables[0];
            return dtTemp;
        }

        /// <summary>
        /// 查询数据字典表信息。
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strTypes">TYPEID列表</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(int intFlag, string strTypes, int intFlagID)
        {
            // Here strTypes goes into the seventh slot, where the single-type overloads pass "0",
            // and the type-id slot is 0.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(LoginHelper.RentID), 0, intFlag, 0, XFrame.Util._c.ToInt(LoginHelper.ChainId), strTypes, "" };
            DataTable dtTemp = new DataTable();
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "", objParams).Tables[0];
            return dtTemp;
        }

        /// <summary>
        /// 查询数据字典表信息。
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strTypes">TYPEID列表</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFoEx(int intFlag, string strTypes, int intFlagID, string rentID, string chainID)
        {
            // Same parameters as the overload above, but tenant and chain come from the caller
            // instead of LoginHelper, so it can run without a logged-in context.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(rentID), 0, intFlag, 0, XFrame.Util._c.ToInt(chainID), strTypes, "" };
            DataTable dtTemp = new DataTable();
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "", objParams).Tables[0];
            return dtTemp;
        }
       

        /// <summary>
        /// 查询数据字典表信息。
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strTypes">TYPEID列表</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(int intFlag, string strTypes, int intFlagID, string strRentID, string strChainID)
        {
            // Tenant and chain come from the caller's strings, converted with _c.ToInt.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(strRentID), 0, intFlag, strTypes, XFrame.Util._c.ToInt(strChainID), strTypes, "" };
            DataTable dtTemp = new DataTable();
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "", objParams).Tables[0];
            return dtTemp;
        }
        /// <summary>
        /// 提供客户表用的
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strTypes">TYPEID列表</param>
        /// <param name="intFlagID">FlagID</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryForCustemerInFo(int intFlag, string strTypes, int intFlagID)
        {
            // Builds the same parameters as GetDictionaryInFo(int, string, int).
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(LoginHelper.RentID), 0, intFlag, 0, XFrame.Util._c.ToInt(LoginHelper.ChainId), strTypes, "" };
            DataTable dtTemp = new DataTable();
            dtTemp = oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "", objParams).Tables[0];
            return dtTemp;

        }

        /// <summary>
        /// 获取数据字典表信息。
        /// </summary>
        /// <param name="intFlag">Flag</param>
        /// <param name="strCode">Code</param>
        /// <returns>字典表信息。</returns>
        public DataTable GetDictionaryInFo(int intFlag, string strTypeID, string strCode)
        {
            // up_DictionarySys_GetInFo takes a shorter layout of six slots: null, tenant, flag,
            // type id as int, chain, code.
            object[] objParams = new object[] { null, XFrame.Util._c.ToInt(LoginHelper.RentID), intFlag, XFrame.Util._c.ToInt(strTypeID), XFrame.Util._c.ToInt(LoginHelper.ChainId), strCode };
            return oracleDataAccess.ExecuteDataSet("up_DictionarySys_GetInFo", "", objParams).Tables[0];
        }
        #endregion    

        #region 绑定数据字典表信息。

        /// <summary>
        /// 绑定数据字典表信息-->客户类型
        /// </summary>
        /// <param name="ddlDictionary"></param>
        public void BindsDictionaryInFo(DropDownList ddlDictionary)
        {
            DataTable dtTemp = new DataTable();
            // Calls the four-argument overload with dictionary id "0", flag 2, an empty log text
            // and an empty type id.
            dtTemp = GetDictionaryInFo("0", 2, "", "");
            ddlDictionary.DataSource = dtTemp;
            ddlDictionary.DataTextField = "name";
            ddlDictionary.DataValueField = "id";
            ddlDictionary.DataBind();
            // A blank item with value "0" is added only when nothing was bound. When rows exist,
            // no blank entry is inserted.
            if (ddlDictionary.Items.Count == 0)
            {
                ddlDictionary.Items.Insert(0, new ListItem("", "0"));
            }
        }

        /// <summary>
        /// 绑定数据字典表信息。
        /// </summary>
        /// <param name="ddlDictionary">下拉框</param>
        public void BindDropDownList(ref DropDownList ddlDictionary, string strTypeID, int intFlagId, string strCode)
        {
            // Uses the up_DictionarySys_GetInFo lookup with flag 1.
            ddlDictionary.DataSource = GetDictionaryInFo(1, strTypeID, strCode);
            ddlDictionary.DataTextField = "name";
            ddlDictionary.DataValueField = "id";
            ddlDictionary.DataBind();
            // A blank item with an empty value is always put first, unlike the "0" placeholders in
            // the other binders.
            ddlDictionary.Items.Insert(0, new ListItem("", ""));
        }

        /// <summary>
        /// Binds the flag-5 lookup for a type. If DataBind throws, the exception is discarded and
        /// the blank "0" item is not inserted, because that insert comes after DataBind in the same
        /// try.
        /// </summary>
        public void BindsDropDownList(ref DropDownList ddlProduct, string strTypeId)
        {
            DataTable dtTemp = GetDictionaryInFo(5, strTypeId, 0);
            ddlProduct.DataSource = dtTemp;//产品系列
            ddlProduct.DataTextField = "name";
            ddlProduct.DataValueField = "id";
            try
            {
                ddlProduct.DataBind();
                ddlProduct.Items.Insert(0, new ListItem("", "0"));
            }
            catch { }
        }
        /// <summary>
        /// Same as BindsDropDownList, but tenant and chain come from the caller through
        /// GetDictionaryInFoEx.
        /// </summary>
        public void BindsDropDownListEx(ref DropDownList ddlProduct, string strTypeID, string rentID, string chainID)
        {
            DataTable dtTemp = new DataTable();
            DataView dtView = new DataView();
            dtTemp = GetDictionaryInFoEx(5, strTypeID, 0, rentID,  chainID);
            ddlProduct.DataSource = dtTemp;//产品系列
            ddlProduct.DataTextField = "name";
            ddlProduct.DataValueField = "id";
            try
            {
                ddlProduct.DataBind();
                ddlProduct.Items.Insert(0, new ListItem("", "0"));
            }
            catch { }
        }
        public void BindsDropDownListTheModule(ref DropDownList ddlProduct, string strTypeID, string TheModule)
        {
            DataTable dtTemp = new DataTable();
            DataView dtView = new DataView();
            dtTemp = GetDictionaryInFo(5, strTypeID, 0);
            dtView = dtTemp.DefaultView;
            // Keeps rows of the requested type whose TheModule is null, 0 or the given module,
            // with both values quoted by QuoteFilterValue. Example: type 7 and module 3 give
            // typeid='7' and (TheModule is null or TheModule=0 or TheModule='3').
            dtView.RowFilter = "typeid=" + QuoteFilterValue(strTypeID) + " and (TheModule is null or TheModule=0 or TheModule=" + QuoteFilterValue(TheModule) + ")";
            ddlProduct.DataSource = dtView;//产品系列
            ddlProduct.DataTextField = "name";
            ddlProduct.DataValueField = "id";
            try
            {
                ddlProduct.DataBind();
                ddlProduct.Items.Insert(0, new ListItem("", "0"));
            }
            catch { }
        }
        /// <summary>
        /// Builds the items by hand so that each one carries the row's ISDELIVERID value as an
        /// isDelivery attribute, which data binding alone does not set.
        /// </summary>
        public void BindsDropDownListWithAattr(ref DropDownList ddlProduct, string strTypeID, string TheModule)
        {
            DataTable dtTemp = new DataTable();
            DataView dtView = new DataView();
            dtTemp = GetDictionaryInFo(5, strTypeID, 0);
            dtView = dtTemp.DefaultView;
            // Same type and module filter as BindsDropDownListTheModule.
            dtView.RowFilter = "typeid=" + QuoteFilterValue(strTypeID) + " and (TheModule is null or TheModule=0 or TheModule=" + QuoteFilterValue(TheModule) + ")";
            ListItem item;
            foreach (DataRowView row in dtView)
            {
                item = new ListItem();
                item.Value = row["id"].ToString();
                item.Text = row["name"].ToString();
                item.Attributes.Add("isDelivery", row["ISDELIVERID"].ToString());
                ddlProduct.Items.Add(item);
            }
            try
            {
                ddlProduct.DataBind();
                ddlProduct.Items.Insert(0, new ListItem("", "0"));
            }
            catch { }
        }
        /// <summary>
        /// Quotes a value for a DataView RowFilter by wrapping it in single quotes and doubling
        /// embedded quotes, with null becoming ''. Example: a'b becomes 'a''b'.
        /// </summary>
        private static string QuoteFilterValue(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
        /// <summary>
        /// Returns the flag-5 lookup for the type without any row filter.
        /// </summary>
        public DataTable GetDictionaryInFo(string strTypeID)
        {
            DataTable dtTemp = new DataTable();
            DataView dtView = new DataView();
            dtTemp = GetDictionaryInFo(5, strTypeID, 0);
            return dtTemp;
        }
        /// <summary>
        /// Appends one item per row without clearing existing items or adding a blank one. Each
        /// value joins id and flagid with a comma, so id 12 and flagid 1 give "12,1", and readers
        /// of SelectedValue must split it.
        /// </summary>
        public void BindsDropDownList(ref DropDownList ddlPayMethod, int intFlag, string strTypeID)
        {
            DataTable dtTemp = new DataTable();
            dtTemp = GetDictionaryInFo("0", intFlag, "", strTypeID);
            if (dtTemp.Rows.Count > 0)
            {
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    ListItem item = new ListItem();
                    item.Text = dtTemp.Rows[i]["name"].ToString();
                    item.Value = dtTemp.Rows[i]["id"] + "," + dtTemp.Rows[i]["flagid"];
                    ddlPayMethod.Items.Add(item);
                }
            }
        }
        #endregion
    }
}
