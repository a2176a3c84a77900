/*
 * Reads and maintains warehouse records and feeds them to Web Forms drop-downs. Write and lookup
 * methods build positional parameter arrays for Oracle stored procedures, and most add the current
 * time and operator ID to the action label passed with each call. Paged and filtered reads go
 * through the paging handler instead, and two name/ID lookups run direct SQL scalars. The Bind
 * methods call the query methods and differ mainly in the flag they pass and in whether a blank
 * first item is inserted. Both collaborators are fixed at construction, while tenant, chain and
 * user values are read from LoginHelper on each call.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;

using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common.config;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Common.JDcomm;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 仓库逻辑层
    /// </summary>
    public class BBLStore
    {

        /// <summary>
        /// Set once in a constructor and readonly, so every call on an instance uses the same data
        /// access object and paging handler.
        /// </summary>
        private readonly OracleDataAccess oracleDataAccess;
        private readonly IPageDataHandle iPageDataHandle;

        /// <summary>
        /// Builds both collaborators for the tenant given as text, converted with _c.ToInt. The
        /// methods still read tenant and chain from LoginHelper when they fill their parameters.
        /// </summary>
        public BBLStore(string strRentId)
        {
            this.oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            this.iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }

        /// <summary>
        /// Builds both collaborators from the default factory and handler.
        /// </summary>
        public BBLStore()
        {
            this.oracleDataAccess = OracleDataAccess.CreateDataAccess();
            this.iPageDataHandle = new DataHandleHelper();
        }

        /// <summary>
        /// 添加新的仓库信息
        /// </summary>
        /// <param name="objStore"></param>
        /// <returns></returns>
        public string AddStore(BAS_STOREEntity objStore,string strRemark,int depid,string depname)
        {
            // Eighteen positional values whose order must match the insert procedure's parameters,
            // because the array carries no names. Tenant and chain come from LoginHelper as
            // integers, the creator is the current user, and the creation date is taken from the
            // entity as the caller set it.
            object[] parames = new object[18] 
            { 
                null,XFrame.Util._c.ToInt(LoginHelper.RentID),XFrame.Util._c.ToInt(LoginHelper.ChainId),objStore.NAME,
                objStore.KIND,objStore.FLAG,objStore.CANSELL,objStore.CANPUR,objStore.USEBAR,
                LoginHelper.UserId,objStore.CREATEDATE,objStore.CANSTK,objStore.ISSHARE,strRemark,
                depid,depname,objStore.ISUNONLINESALE,objStore.ThreeStock
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //区域名称
            strOrder += "(仓库名称)：" + objStore.NAME + "。";

            //执行修改
            string strResult = this.oracleDataAccess.ExecuteNonQuery("up_Store_Insert", "添加新仓库" + strOrder, "rmessage", parames).ToString();
            // The insert procedure's message, returned as text.
            return strResult;
        }

        /// <summary>
        /// 获取指定的仓库信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetStoreInfo(int id, string strOperateLog)
        {
            // The first slot is left null and the second carries the store ID.
            object[] paras = new object[2] { null, id };

            string strOrder = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            // Only the first table of the result set is returned. The caller's log text comes
            // first, followed by the time and operator.
            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetInFo", strOperateLog + strOrder, paras).Tables[0];
        }

        /// <summary>
        /// 修改指定的的仓库信息
        /// </summary>
        /// <param name="objStore"></param>
        /// <returns></returns>
        public int EditStore(BAS_STOREEntity objStore, string strRemark, int depid, string depname)
        {
            // Nineteen positional values. Editor and edit date come from the entity, while tenant
            // and chain are appended last as the raw LoginHelper strings.
            object[] parames = new object[19] 
            { 
                null,objStore.NAME,objStore.KIND,objStore.FLAG,
                objStore.CANSELL,objStore.CANPUR,objStore.USEBAR,
                objStore.EDITOR,objStore.EDITDATE,objStore.ID,objStore.CANSTK,objStore.ISSHARE,strRemark,
                depid,depname,objStore.ISUNONLINESALE,objStore.ThreeStock,
                LoginHelper.RentID,LoginHelper.ChainId
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //执行修改
            int intResult = this.oracleDataAccess.ExecuteNonQuery("up_Store_Edit", "修改仓库ID为'" + objStore.ID + "'的信息" + strOrder, parames);
            // This overload passes no message parameter name and returns the integer result of the
            // call.
            return intResult;
        }

        /// <summary>
        /// 获取所有仓库信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStoreInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int count = 0;
            DataTable dt = new DataTable();
            // The caller supplies the page size; the count written back is returned as text
            // through PageCount.
            dt = this.iPageDataHandle.GetDataObject("v_getstoreinfo", ref count, PageIndex, strWhereCondition, SortField, SortDirectory, "获取仓库信息",pageSize);
            PageCount = count.ToString();
            return dt;
        }

        /// <summary>
        /// 得到所有仓库
        /// </summary>
        /// <param name="FlagID"></param>
        /// <returns></returns>
        public DataTable GetAllStore(string strOperateLog, string FlagID, string StoreName)
        {
            // The flag text becomes a decimal through ToDecimal, and the store-name filter is
            // passed as given.
            object[] paras = new object[5] 
            { 
                null,
                LoginHelper.RentID, 
                LoginHelper.ChainId,
                FlagID.ToDecimal(),
                StoreName 
            };

            // Only the first table is returned, and the caller's log text is passed without the
            // time and operator text the other methods add.
            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetAll", strOperateLog, paras).Tables[0];
        }

        /// <summary>
        /// 得到所有仓库
        /// </summary>
        /// <param name="FlagID"></param>
        /// <returns></returns>
        public DataTable GetAllStore(string strOperateLog, string FlagID, string StoreName,string strRentID,string strChainID)
        {
            // Same procedure as the overload above, but the caller chooses the tenant and chain
            // instead of LoginHelper.
            object[] paras = new object[5] 
            { 
                null,
                strRentID, 
                strChainID,
                FlagID.ToDecimal(),
                StoreName 
            };

            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetAll", strOperateLog, paras).Tables[0];
        }

        /// <summary>
        /// 获取所有可用的仓库类(+ID)
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetAvaliableStore(string strOperateLog)
        {
            // Asks for available stores with a flag of 0. GetPurStore and GetExeStore send the
            // same procedure 3 and 6 in this slot.
            object[] paras = new object[4] 
            { 
                null,
                LoginHelper.RentID, 
                LoginHelper.ChainId,
                0
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";
            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetAvailable", strOperateLog + strOrder, paras).Tables[0];
        }

        /// <summary>
        /// 所有可用采购仓库
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetPurStore(string strOperateLog)
        {
            object[] paras = new object[4] 
            { 
                null,
                LoginHelper.RentID, 
                LoginHelper.ChainId,
                3
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";
            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetAvailable", strOperateLog + strOrder, paras).Tables[0];
        }

        /// <summary>
        /// 所有可用可执行仓库
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetExeStore(string strOperateLog)
        {
            object[] paras = new object[4] 
            { 
                null,
                LoginHelper.RentID, 
                LoginHelper.ChainId,
                6
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";
            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetAvailable", strOperateLog + strOrder, paras).Tables[0];
        }


        /// <summary>
        /// 获取所有可用的仓库类(+类型)
        /// </summary>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetAvaliableStore(string strOperateLog, string strFlag)
        {
            // The flag is turned into an integer with _c.ToInt. Unlike the overload above, no time
            // or operator text is added to the log label.
            object[] paras = new object[4] 
            { 
                null,
                LoginHelper.RentID, 
                LoginHelper.ChainId,
                _c.ToInt(strFlag)
            };
            return this.oracleDataAccess.ExecuteDataSet("up_Store_GetAvailable", strOperateLog, paras).Tables[0];
        }

        /// <summary>
        /// 更改仓库为不存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteStore(int id)
        {
            // Passes only the store ID; the result is the procedure's message as text.
            object[] parames = new object[2] { null, id };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            string strResult = this.oracleDataAccess.ExecuteNonQuery("up_store_Delete", "删除仓库ID为'" + id + "'的信息" + strOrder, "rmessage", parames).ToString();
            return strResult;
        }

        /// <summary>
        /// 验证仓库名是否重复
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int ValidateName(string name)
        {
            object[] parames = new object[4] { null, name,  LoginHelper.RentID,  LoginHelper.ChainId };

            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //区域名称
            strOrder += "(仓库名称)：" + name + "。";

            // A returned row means the name already exists, and its id is the result. A match on
            // store 12 yields 12; no rows yield -1.
            DataTable dt = this.oracleDataAccess.ExecuteDataSet("up_store_Validate", "验证仓库名是否有重复" + strOrder, parames).Tables[0];
            if (dt.Rows.Count > 0)
                return _c.ToInt(dt.Rows[0]["id"].ToString());
            else
                return -1;
        }

        /// <summary>
        /// 仓库急件仓是否唯一
        /// </summary>
        /// <param name="storeid"></param>
        /// <returns></returns>
        public bool ValidateDistrict(string storeid)
        {
            // An empty store ID is sent as 0 instead of being converted.
            object[] parames = new object[4] { null, LoginHelper.RentID, LoginHelper.ChainId, storeid == "" ? 0 : _c.ToInt(storeid) };

            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //仓库ID
            strOrder += "(急件仓ID)：" + storeid + "。";

            DataTable dt = this.oracleDataAccess.ExecuteDataSet("up_store_ValidateDistrict", "验证急件仓库是否唯一" + strOrder, parames).Tables[0];
            // Expects at least one row and reads the first cell as a number. The method returns
            // true only when that number is zero or less, and false when it is above zero.
            if (_c.ToInt(dt.Rows[0][0].ToString()) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 绑定所有可用的仓库类(只绑定下拉框)
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList(ref DropDownList ddl)
        {
            // Log text is empty, the flag is "4", and the current user ID goes in as the third
            // argument.
            ddl.DataSource = GetAllStore("", "4",LoginHelper.UserId);
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // A blank item with an empty value is put first, so no store is preselected.
            ddl.Items.Insert(0, new ListItem("", ""));
        }

        /// <summary>
        /// 绑定指定类型的仓库(只绑定下拉框)
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="strFlag"></param>
        public void BindDropDownList(ref DropDownList ddl, string strFlag)
        {
            // Same as the overload above, with the caller's flag in place of "4".
            ddl.DataSource = GetAllStore("", strFlag,LoginHelper.UserId);
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", ""));
        }

        /// <summary>
        /// 绑定指定类型的仓库(只绑定下拉框)[带标志位]
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="intTag"></param>
        public void BindDropDownList(ref DropDownList ddl, int intFlag, int intTag)
        {
            // Loads with flag "4" like the parameterless overload; only intTag changes the result.
            ddl.DataSource = GetAllStore("", "4",LoginHelper.UserId);
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            //100000表示是总部,如果是总部，适配不用选默认。
            if (intTag != 100000)
            {
                // For any other tag a blank item is put first, with value "0" rather than the
                // empty string the other overloads use.
                ddl.Items.Insert(0, new ListItem("", "0"));
            }
        }



        /// <summary>
        /// 绑定指定类型的仓库(只绑定下拉框)
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="strFlag"></param>
        public void BindsStoreInFo(DropDownList ddl, string strFlag)
        {
            // Lists available stores through the flag-0 overload.
            ddl.DataSource = GetAvaliableStore("");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }


        /// <summary>
        /// 是否被用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsUse(decimal id)
        {
            object[] paras = new object[2] { null, id };

            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";
            DataTable dt;

            //用户ID
            strOrder += "(仓库用户ID)：" + id + "。";

            // The store ID is both the procedure argument and part of the log text.
            dt = this.oracleDataAccess.ExecuteDataSet("up_store_ValidateIsUse", "验证仓库是否有库存" + strOrder, paras).Tables[0];
            // Any returned row counts as in use; an empty result returns false.
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 绑定指定类型的仓库(不合不出)
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="typeid">类型;1:在库，2:废品，4合并仓库，3采购仓库</param>
        public void BindDropDownList(ref DropDownList ddl, int typeid)
        {
            ddl.DataSource = GetAvaliableStore("", "1");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }


        /// <summary>
        /// 绑定可用的采购仓库
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownListForImport(DropDownList ddl)
        {
            // "pur" is only the log label; the flag 3 is set inside GetPurStore.
            ddl.DataSource = GetPurStore("pur");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 绑定可执行仓库
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownListForExe(DropDownList ddl)
        {
            // "Exe" is only the log label; the flag 6 is set inside GetExeStore.
            ddl.DataSource = GetExeStore("Exe");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 绑定可用的急件仓库
        /// </summary>
        /// <param name="ddl"></param>
        public void BindLajiDropDownList(ref DropDownList ddl)
        {
            // Sends flag 4 to the available-stores query; the purchase and replacement binders
            // below send 3 and 8.
            ddl.DataSource = GetAvaliableStore("", "4");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 绑定可用的采购仓库
        /// </summary>
        /// <param name="ddl"></param>
        public void BindPurDropDownList(ref DropDownList ddl)
        {
            ddl.DataSource = GetAvaliableStore("", "3");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 绑定可用的置换件仓库
        /// </summary>
        /// <param name="ddl"></param>
        public void BindZPDropDownList(ref DropDownList ddl)
        {
            ddl.DataSource = GetAvaliableStore("", "8");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 取得急件仓库ID
        /// </summary>
        /// <returns></returns>
        public string GetExigenceStore()
        {
            int count = 0;
            DataTable dt = new DataTable();
            // Reads only page 1 at the handler's default size. The filter is isdelete=1, the
            // current tenant and chain, and kind=5, with tenant and chain concatenated into the
            // condition text.
            dt = this.iPageDataHandle.GetDataObject("bas_store", ref count, 1, "  and isdelete=1 and rentid=" + LoginHelper.RentID + " and ChainId=" + LoginHelper.ChainId + " and kind=5", "", "", "取得急件仓库");
            // No match returns an empty string rather than null, so callers test for "".
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                // Only the first row's ID is used when several stores match.
                return dt.Rows[0]["ID"].ToString();
            }
        }

        /// <summary>
        /// 取得废品仓库ID
        /// </summary>
        /// <returns></returns>
        public string GetFeipingStore()
        {
            int count = 0;
            DataTable dt = new DataTable();
            // Same lookup with kind=2 and without the isdelete filter.
            dt = this.iPageDataHandle.GetDataObject("bas_store", ref count, 1, " and rentid=" + LoginHelper.RentID + " and ChainId=" + LoginHelper.ChainId + " and kind=2", "", "", "取得废品仓库");
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                return dt.Rows[0]["ID"].ToString();
            }
        }



        public DataTable GetUnFeipingStore()
        {
            int count = 0;
            DataTable dt = new DataTable();
            // The inverse filter, kind not equal to 2, returned as the whole first page.
            dt = this.iPageDataHandle.GetDataObject("bas_store", ref count, 1, " and rentid=" + LoginHelper.RentID + " and ChainId=" + LoginHelper.ChainId + " and kind!=2", "", "", "取得废品仓库");
            return dt;
        }



        /// <summary>
        /// 绑定指定类型的仓库(可被移仓调用)
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="typeid">类型;1:在库，2:废品，4合并仓库，3采购仓库</param>
        public void BindDropDownList_forMove(ref DropDownList ddl, int typeid)
        {
            ddl.DataSource = GetAvaliableStore("", typeid.ToString());
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 绑定指定类型的仓库(不合不出)
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList_forSTwhihFlag(ref DropDownList ddl)
        {
            // Sends flag 7 to the available-stores query.
            DataTable dt = GetAvaliableStore("", "7");
            if (dt.Rows.Count > 0)
            {
                // Items are added to whatever the list already holds; nothing is cleared or
                // data-bound.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem li = new ListItem();
                    li.Text = dt.Rows[i]["name"].ToString();
                    // The value joins id and kind with a comma, so store 15 of kind 1 becomes
                    // "15,1". Readers must split it to get the ID.
                    li.Value = dt.Rows[i]["id"] + "," + dt.Rows[i]["kind"];
                    ddl.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// 获得绑定可用的价格指数
        /// </summary>
        /// <param name="ddl"></param>
        public void BindProdEvaluationIndex(DropDownList ddl)
        {
            ddl.DataSource = GetProdEvaluationIndex();
            ddl.DataTextField = "name";
            // The value comes from the "value" column, not "id" as in the store lists.
            ddl.DataValueField = "value";
            ddl.DataBind();
        }

        /// <summary>
        /// 获得分销价格指数
        /// </summary>
        /// <returns></returns>
        public DataTable GetProdEvaluationIndex()
        {
            int count = 0;
            DataTable dt = new DataTable();
            // Reads only page 1 with a page size of 100, so rows past the first 100 are not
            // returned.
            dt = this.iPageDataHandle.GetDataObject("BAS_PRODEVALUATIONINDEX", ref count, 1, "", "", "", "获取产品考核指标", 100);
            return dt;
        }


        /// <summary>
        /// 验证仓库名是否重复
        /// </summary>
        /// <param name="strname"></param>
        /// <returns></returns>
        public DataTable ValidateNameDistrict(string strname)
        {
            object[] parames = new object[4] { null, LoginHelper.RentID, LoginHelper.ChainId, strname };
            // The raw table is returned, and the caller judges from its rows whether the name is
            // taken.
            DataTable dt = this.oracleDataAccess.ExecuteDataSet("up_store_checkname", "验证仓库是否唯一", parames).Tables[0];
            return dt;
        }

        /// <summary>
        /// 绑定指定类型和chainid的仓库信息(只绑定下拉框)
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="strFlag"></param>
        public void BindDropDownListByChainid(ref DropDownList ddl, string strFlag,string strChaindid)
        {
            // Uses the current tenant from LoginHelper but the chain given by the caller, with an
            // empty store name.
            ddl.DataSource = GetAllStore("", strFlag, "",LoginHelper.RentID,strChaindid);
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // A blank first item with value "0".
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 根据仓库ID,RENTID和CHAINID获取仓库名
        /// </summary>
        /// <param name="whid"></param>
        /// <param name="rentid"></param>
        /// <param name="chainid"></param>
        /// <returns></returns>
        public string GetStoreNameById(string whid, string rentid, string chainid)
        {
            string strName = "";
            // The IDs go through _c.ToDecimal before formatting, so only numeric values are
            // written into the SQL text.
            string sqlStr = string.Format(" select name from bas_store t where t.id={0} and t.rentid={1} and t.chainid={2}", _c.ToDecimal(whid), _c.ToDecimal(rentid), _c.ToDecimal(chainid));
            object obj = this.oracleDataAccess.ExecuteScalar(sqlStr);
            // A null scalar, meaning no matching row, becomes an empty string.
            strName = obj != null ? obj.ToString() : "";
            return strName;
        }

        /// <summary>
        /// 根据仓库名称,RENTID和CHAINID获取仓库id
        /// </summary>
        /// <param name="whidname"></param>
        /// <param name="rentid"></param>
        /// <param name="chainid"></param>
        /// <returns></returns>
        public string GetStoreIdByName(string whidname, string rentid, string chainid)
        {
            string whid = "";
            // Single quotes are doubled so the name can sit inside the quoted SQL literal; A'B
            // becomes A''B. A null name is treated as empty.
            string safeName = whidname == null ? "" : whidname.Replace("'", "''");
            string sqlStr = string.Format(" select id from bas_store t where t.name='{0}' and t.rentid={1} and t.chainid={2}", safeName, _c.ToDecimal(rentid), _c.ToDecimal(chainid));
            object obj = this.oracleDataAccess.ExecuteScalar(sqlStr);
            // An empty string when no store has that name in the given tenant and chain.
            whid = obj != null ? obj.ToString() : "";
            return whid;
        }
    }
}
