/*
 * Business logic for chain (连锁) records and related per-tenant data: print remarks, tenant secret
 * keys, chain phone numbers and the parts-company ID. Every method works through the one
 * OracleDataAccess field, either calling a named stored procedure with an object array of
 * parameters or running a SQL statement built with string.Format. Write methods build an
 * operation-log string from the current time and the logged-in user's ID and return the stored
 * procedure's "rMessage" result as a string. Paged browse methods go through DataHandleHelper and
 * hand the row count back through a ref string. The DropDownList binders all call the
 * four-argument GetChainInFo with different flag values, and many methods read tenant, chain or
 * user IDs from LoginHelper, so they need a logged-in context.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System.Data.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 作业中心-连锁管理业务逻辑
    /// </summary>
    public class BLLChain
    {
        /// <summary>
        /// Created once per BLLChain instance and shared by every stored-procedure and SQL call in
        /// the class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 连锁信息维护

        /// <summary>
        /// 插入连锁信息
        /// </summary>
        /// <param name="objChain">连锁对象</param>
        /// <param name="ismain">是否主连锁</param>
        /// <param name="iscustomershare">客户是否共享</param>
        /// <param name="isvendorshare">供应商是否共享</param>
        /// <param name="isproductshare">产品是否共享</param>
        public string AddChainInFo(XT_CHAINEntity objChain, string ismain, int iscustomershare, int isvendorshare, int isproductshare)
        {
            // Parameter values start at index 1 and slot 0 is left unset, as in every other array
            // in this class. The positions must match the parameter order of up_Chain_Insert, so
            // inserting or reordering a value shifts every argument after it.
            object[] objArray = new object[21];
            objArray[1] = objChain.NAME;
            objArray[2] = objChain.CHAINSIMPLENAME;
            objArray[3] = objChain.RENTID;
            objArray[4] = objChain.REMARK;
            objArray[5] = objChain.CREATER;
            objArray[6] = objChain.POSTCODE;
            objArray[7] = objChain.FLAG;
            objArray[8] = objChain.CHAINTYPEID;
            objArray[9] = objChain.CONTACTMAN;
            objArray[10] = objChain.CHAINADDRESS;
            objArray[11] = objChain.CHAINTEL;
            objArray[12] = objChain.CHAINFAX;
            objArray[13] = objChain.XPARTSCOMPANYID;
            objArray[14] = objChain.LAWREMARK;
            // ismain arrives as a string and goes through _c.ToInt, while the three share flags
            // after it are already ints and are passed unchanged.
            objArray[15] = _c.ToInt(ismain);
            objArray[16] = objChain.XPARTSUSERID;
            objArray[17] = objChain.LOGO;
            objArray[18] = iscustomershare;
            objArray[19] = isvendorshare;
            objArray[20] = isproductshare;
            // Log suffix: current local time from DateTime.Now.ToString (format depends on the
            // server culture), then the operator's session user ID. It is appended to the module
            // tag and chain name to form the log text argument.
            string strOperLog = "   操作时间：";
            strOperLog += DateTime.Now.ToString() + "。";
            strOperLog += "操作者ID：" + LoginHelper.UserId + "。"; ;

            // No check is made on the result here; the caller gets the procedure's message text
            // and must interpret it.
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_Chain_Insert", "[连锁管理模块] 添加连锁：'" + objChain.NAME + "'的信息。" + strOperLog, "rMessage", objArray).ToString();

            return strReturn;
        }

        /// <summary>
        /// 编辑连锁信息
        /// </summary>
        /// <param name="objChain">连锁对象</param>
        /// <param name="ismain">是否主连锁</param>
        /// <param name="iscustomershare">客户是否共享</param>
        /// <param name="isvendorshare">供应商是否共享</param>
        /// <param name="isproductshare">产品是否共享</param>
        public string EditChainInFo(XT_CHAINEntity objChain, string ismain, int iscustomershare, int isvendorshare, int isproductshare)
        {
            // Same layout as AddChainInFo but with 22 slots. EDITOR replaces CREATER at 5, and the
            // chain ID is placed at 13, which moves every later value up by one position (for
            // example, ismain goes from slot 15 to slot 16).
            object[] objArray = new object[22];
            objArray[1] = objChain.NAME;
            objArray[2] = objChain.CHAINSIMPLENAME;
            objArray[3] = objChain.RENTID;
            objArray[4] = objChain.REMARK;
            objArray[5] = objChain.EDITOR;
            objArray[6] = objChain.POSTCODE;
            objArray[7] = objChain.FLAG;
            objArray[8] = objChain.CHAINTYPEID;
            objArray[9] = objChain.CONTACTMAN;
            objArray[10] = objChain.CHAINADDRESS;
            objArray[11] = objChain.CHAINTEL;
            objArray[12] = objChain.CHAINFAX;
            objArray[13] = objChain.ID;
            objArray[14] = objChain.XPARTSCOMPANYID;
            objArray[15] = objChain.LAWREMARK;
            objArray[16] =_c.ToInt(ismain);
            objArray[17] = objChain.XPARTSUSERID;
            objArray[18] = objChain.LOGO;
            objArray[19] = iscustomershare;
            objArray[20] = isvendorshare;
            objArray[21] = isproductshare;
            string strOperLog = "   操作时间：";
            strOperLog += DateTime.Now.ToString() + "。";
            strOperLog += "操作者ID：" + LoginHelper.UserId + "。"; ;
            string Return = this._oracleDataAccess.ExecuteNonQuery("up_Chain_Edit", "[连锁管理模块] 修改连锁：'" + objChain.NAME + "'的信息。" + strOperLog, "rMessage", objArray).ToString();
            return Return;
        }

        /// <summary>
        /// 删除连锁信息(包括该连锁下面的所有信息)
        /// </summary>
        /// <param name="strChainId">连锁ID</param>
        public string DeleteChainInFoByChainId(string strChainId, string flagId)
        {
            // Only the chain ID and flagId are sent, both as the strings given; the log text names
            // the chain ID, not the chain name.
            object[] objArray = new object[3];
            objArray[1] = strChainId;
            objArray[2] = flagId;
            string strOperLog = "   操作时间：";
            strOperLog += DateTime.Now.ToString() + "。";
            strOperLog += "操作者ID：" + LoginHelper.UserId + "。"; ;
            string Return = this._oracleDataAccess.ExecuteNonQuery("up_Chain_Delete", "[连锁管理模块] 删除连锁ID：'" + strChainId + "'的信息。" + strOperLog, "rMessage", objArray).ToString();
            return Return;
        }

        /// <summary>
        /// 插入连锁数据选取flag
        /// </summary>
        /// <param name="flagName">flag名字</param>
        public string InsetrChainDataFlag(string flagName)
        {
            // Tenant and chain come from the session (LoginHelper) rather than from arguments, so
            // the flag is always recorded against the logged-in chain.
            object[] objArray = new object[4];
            objArray[1] = LoginHelper.RentID;
            objArray[2] = LoginHelper.ChainId;
            objArray[3] = flagName;
            string strOperLog = "   操作时间：";
            strOperLog += DateTime.Now.ToString() + "。";
            strOperLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_ChainDataFlag_Insert", "[连锁管理模块]插入连锁ID：'" + LoginHelper.ChainId + "'的信息。" + strOperLog, "rMessage", objArray).ToString();
            return strReturn;
        }
        #endregion

        #region 租户信息浏览
        /// <summary>
        /// 租户信息浏览
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        public DataTable GetChainInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Starts at 0, so if GetDataObject does not set the count the caller receives "0". The
            // value written back is the row count from that call, as a string.
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable datatable = pageDataHandle.GetDataObject("v_getChaininfo", ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览租户信息");
            pageCount = intResultRowCount.ToString();
            return datatable;
        }

        /// <summary>
        /// 租户信息浏览
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        public DataTable GetChainInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int rowNum)
        {
            // Same as the previous overload, except rowNum is forwarded as the final argument to
            // GetDataObject.
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable datatable = pageDataHandle.GetDataObject("v_getChaininfo", ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览租户信息", rowNum);
            pageCount = intResultRowCount.ToString();
            return datatable;
        }

        /// <summary>
        /// 绑定连锁基本信息
        /// </summary>
        /// <param name="ddlChain">下拉列表</param>
        public void BindChainInFo(DropDownList ddlChain,string  strRentId)
        {
            // Chain ID 0 with flag 1 and the caller's tenant; the returned table must contain
            // chainname and chainid columns for the binding below.
            DataTable dtCompany = GetChainInFo(0, 1, "", strRentId);//获取连锁基本信息
            ddlChain.DataSource = dtCompany;
            ddlChain.DataTextField = "chainname";
            ddlChain.DataValueField = "chainid";
            ddlChain.DataBind();
        }
        /// <summary>
        /// 绑定连锁基本信息
        /// </summary>
        /// <param name="ddlChain">下拉列表</param>
        public void BindChainInFo(DropDownList ddlChain)
        {
            // Uses the session chain ID with flag 7 and passes tenant "0" instead of a tenant ID;
            // the trailing comment describes the result as all chains.
            DataTable dtCompany = GetChainInFo(_c.ToInt(LoginHelper.ChainId), 7, "", "0");//遍历所有连锁信息
            ddlChain.DataSource = dtCompany;
            ddlChain.DataTextField = "chainname";
            ddlChain.DataValueField = "chainid";
            ddlChain.DataBind();
        }

        /// <summary>
        /// 绑定连锁基本信息
        /// </summary>
        /// <param name="ddlChain">下拉列表</param>
        public void GetChainInFo(DropDownList ddlChain, string strRentId)
        {
            // Flag 3. Convert.ToInt32 on a string throws FormatException for non-numeric text and
            // returns 0 for null, unlike the _c.ToInt calls used elsewhere in the class.
            DataTable dtCompany = GetChainInFo(Convert.ToInt32(LoginHelper.ChainId), 3, "", strRentId);//获取全部的连锁ID
            ddlChain.DataSource = dtCompany;
            ddlChain.DataTextField = "chainname";
            ddlChain.DataValueField = "chainid";
            ddlChain.DataBind();
        }

        /// <summary>
        /// 绑定连锁基本信息
        /// </summary>
        /// <param name="ddlChain">下拉列表</param>
        public void GetChainInFo(DropDownList ddlChain)
        {
            DataTable dtCompany = GetChainInFo(0, 1, "", LoginHelper.RentID);//获取连锁基本信息
            ddlChain.DataSource = dtCompany;
            ddlChain.DataTextField = "chainname";
            ddlChain.DataValueField = "chainid";
            ddlChain.DataBind();
            // The blank item with value "0" is inserted after DataBind because DataBind clears the
            // Items collection unless AppendDataBoundItems is set, so inserting it earlier would
            // lose it.
            ddlChain.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 根据索引查找
        /// </summary>
        public DataTable GetChainInFo(int intChainId, int intFlag, string strOperateLog, string strRentId)
        {
            // Core lookup behind every binder. Slots 1 to 3 carry tenant, chain ID and flag, in
            // that order, for up_Chain_GetInFo; the binders use flags 1, 3, 4 and 7. Only
            // Tables[0] is returned, and indexing it throws if the call yields no table.
            object[] objArray = new object[4];
            objArray[1] = _c.ToInt(strRentId);
            objArray[2] = intChainId;
            objArray[3] = intFlag;
            DataTable datTable = _oracleDataAccess.ExecuteDataSet("up_Chain_GetInFo", strOperateLog, objArray).Tables[0];
            return datTable;

        }

        /// <summary>
        /// 绑定连锁基本信息-除去自己的连锁的ID
        /// </summary>
        public void BindDropDownListExceptSelf(ref DropDownList ddl)
        {
            // Flag 4 with the session chain and tenant. This result is bound on name/id columns,
            // not chainname/chainid, so its columns differ from the other flags' results.
            DataTable dtCompany = GetChainInFo(_c.ToInt(LoginHelper.ChainId), 4, "", LoginHelper.RentID);
            ddl.DataSource = dtCompany;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        #endregion

        #region 用户组连锁中选取权限
        /// <summary>
        /// 绑定连锁
        /// </summary>
        public DataTable BindsChainInFo()
        {

            // Defaults to flag 1; BindsChainInFoByRentId calls the same method with flag 3.
            return BindsChainInFo(1);
        }

        /// <summary>
        /// 绑定连锁
        /// </summary>
        public DataTable BindsChainInFo(int intFlag)
        {
            // Returns null, not an empty table, when any of the session tenant, user or chain ID
            // is missing, so callers must null-check before binding.
            if (string.IsNullOrEmpty(LoginHelper.RentID) || string.IsNullOrEmpty(LoginHelper.UserId) || string.IsNullOrEmpty(LoginHelper.ChainId)) return null;
            object[] objArray = new object[5];
            objArray[1] = _c.ToInt(LoginHelper.RentID);
            objArray[2] = _c.ToInt(LoginHelper.UserId);
            objArray[3] = _c.ToInt(LoginHelper.ChainId);
            objArray[4] = intFlag;
            // This ExecuteDataSet overload takes no log text, unlike the one used by GetChainInFo.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Chain_GetInFoByUser", objArray).Tables[0];
            return dt;
        }

        #endregion

        #region 租户注册中插入密钥
        /// <summary>
        /// 插入密钥
        /// </summary>
        /// <param name="strSecrectKey">密钥</param>
        /// <returns>插入结果</returns>
        public string InsertRentsecretkey(string strSecrectKey)
        {

            // Slot 3 holds the session user ID and slot 4 the user name fetched through a new
            // BLLUser. The overload below fills these slots with "0" and an empty string.
            object[] objArray = new object[5];
            objArray[1] = LoginHelper.RentID;
            objArray[2] = strSecrectKey;
            objArray[3] = LoginHelper.UserId;
            BLLUser obj = new BLLUser();
            objArray[4] = obj.GetUserName();
            string strOperLog = "   操作时间：" + DateTime.Now.ToString() + "。";
            strOperLog += "操作者：" + LoginHelper.UserId + "。"; ;
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("UP_rentsecretkey_Insert", "插入密钥信息" + strOperLog, "rMessage", objArray).ToString();
            return strReturn;

        }

        /// <summary>
        /// Tenant comes from the argument instead of the session, and the user slots are fixed
        /// values; the log text still reads LoginHelper.UserId.
        /// </summary>
        public string InsertRentsecretkey(string strSecrectKey, string strRentId)
        {

            object[] objArray = new object[5];
            objArray[1] = strRentId;
            objArray[2] = strSecrectKey;
            objArray[3] = "0";
            objArray[4] = "";
            string strOperLog = "   操作时间：" + DateTime.Now.ToString() + "。";
            strOperLog += "操作者：" +LoginHelper.UserId + "。"; ;
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("UP_rentsecretkey_Insert", "插入密钥信息" + strOperLog, "rMessage", objArray).ToString();
            return strReturn;

        }

        public string DeleteRentsecretkey(string strRentId)
        {

            // Only the tenant ID is sent, so the call is keyed by tenant rather than by a specific
            // key value.
            object[] objArray = new object[2];
            objArray[1] = _c.ToInt(strRentId);
            string strOperLog = "   操作时间：" + DateTime.Now.ToString() + "。";
            strOperLog += "操作者：" + LoginHelper.UserId + "。"; ;
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("UP_rentsecretkey_DELETE", "修改密钥信息" + strOperLog, "rMessage", objArray).ToString();
            return strReturn;

        }

        #endregion

        #region 单据打印说明

        /// <summary>
        /// 添加打印备注
        /// </summary>
        /// <param name="typeid">打印单据类型</param>
        /// <param name="billname">打印单据名称</param>
        /// <param name="remark">打印备注</param>
        public string AddPrintRemark(string typeid,string billname, string remark)
        {
            // The type ID is converted and the tenant and chain come from the session, so the
            // remark is scoped to the logged-in chain. Only a fixed log label is passed here, with
            // no time or user suffix.
            object[] objArray = new object[6];
            objArray[1] =_c.ToInt(typeid);
            objArray[2] = billname;
            objArray[3] = remark;
            objArray[4] = LoginHelper.RentID;
            objArray[5] = LoginHelper.ChainId;
            string Return = this._oracleDataAccess.ExecuteNonQuery("up_AddPrintRemark", "添加打印备注", "rMessage", objArray).ToString();
            return Return;
        }


        /// <summary>
        /// 编辑打印备注
        /// </summary>
        public string EditPrintRemark(string typeid,string remark)
        {
            // Keyed by type ID plus the session tenant and chain; the bill name is not sent, so
            // this call cannot change it.
            object[] objArray = new object[5];
            objArray[1] = _c.ToInt(typeid);
            objArray[2] = remark;
            objArray[3] = LoginHelper.RentID;
            objArray[4] = LoginHelper.ChainId;
            string Return = this._oracleDataAccess.ExecuteNonQuery("up_PrintRemark_Edit", "修改打印备注", "rMessage", objArray).ToString();
            return Return;
        }

        /// <summary>
        /// 打印备注信息浏览
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        public DataTable GetPrintRemarkInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int rowNum)
        {
            // Same paging pattern as GetChainInFo, against v_getPrintRemartinfo, with rowNum
            // passed as the final argument.
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable datatable = pageDataHandle.GetDataObject("v_getPrintRemartinfo", ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览打印备注信息", rowNum);
            pageCount = intResultRowCount.ToString();
            return datatable;
        }

        
        #endregion


        #region 用户信息浏览
        /// <summary>
        /// 用户信息浏览
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        public DataTable GetUserInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // A fixed 14 is passed where the other overloads pass a caller-supplied rowNum.
            DataTable datatable = pageDataHandle.GetDataObject("v_getuserinfo", ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览员工信息", 14);
            pageCount = intResultRowCount.ToString();
            return datatable;
        }
        #endregion


        #region 配置短信


        /// <summary>
        /// 通过连锁ID获取连锁表内的连锁信息
        /// </summary>
        public DataTable GetChainByChainID(string rentId, string chaindId)
        {
            // Both IDs pass through _c.ToInt before they are formatted into the SQL text, so only
            // the converted values reach the statement. Returns null rather than an empty table
            // when the DataSet holds no table.
            string sql = string.Format("select * from xt_chain where id={0} and rentID={1}", _c.ToInt(chaindId), _c.ToInt(rentId));
            DataSet dt = _oracleDataAccess.ExecuteDataSet(sql);
            if (dt.Tables.Count > 0)
                return dt.Tables[0];
            return null;
        }

        /// <summary>
        /// 修改连锁表中的连锁联系电话
        /// </summary>
        /// <param name="chaindId">连锁ID</param>
        /// <param name="rentId">租户ID</param>
        /// <param name="tel">联系电话</param>
        public int UpdateChainTel(string chaindId, string rentId, string tel)
        {
            // Single quotes in tel are doubled so the value stays inside the '{0}' literal, and a
            // null tel is written as an empty string. Both the chain ID and the tenant ID must
            // match for a row to be updated; the int returned is whatever ExecuteNonQuery gives
            // back.
            string sqlUpdate = string.Format("update xt_chain t set t.chaintel='{0}' where t.id={1} and t.rentid={2} ", (tel ?? "").Replace("'", "''"), _c.ToInt(chaindId), _c.ToInt(rentId));
            int count = _oracleDataAccess.ExecuteNonQuery(sqlUpdate);
            return count;
        }
        #endregion

        #region 微商城绑定门店

        /// <summary>
        /// 以租户的形式绑定连锁
        /// </summary>
        public DataTable BindsChainInFoByRentId()
        {

            // The flag-3 form of BindsChainInFo, with the same null return when the session lacks
            // an ID.
            return BindsChainInFo(3);
        }


        /// <summary>
        /// 设置连锁信息选购品配件厂商ID
        /// </summary>
        public int SetChainZenberexId(int chainId, int zenberexId)
        {
            // The placeholders are out of argument order: {0} is chainId, {1} is the session
            // tenant and {2} is zenberexId, which is written to xpartscompanyid. Tenant scoping
            // comes from the session, not from the caller.
            string sql =string.Format("update xt_chain t set t.xpartscompanyid={2} where t.id={0} and t.rentid={1} ", chainId, _c.ToInt(LoginHelper.RentID),zenberexId );
            int count = _oracleDataAccess.ExecuteNonQuery(sql);
            return count;
        }
        #endregion


    }
}
