/*
 * Reads and writes user parameters (xt_userparameter) for a tenant and branch through Oracle
 * stored procedures. The constructor chosen decides the connection, either one built from a tenant
 * ID or the default one, and both the procedure calls and the paged query use it. Lookups by ID go
 * through CacheHelper under the fixed key "up_userparams_GetInFoById", then filter that table by
 * ID and return the first column of the first match, or an empty string. Writes fill positional
 * argument arrays from index 1, mostly with LoginHelper's tenant, branch and user, and append a
 * time-and-operator log text.
 */
using System;
using System.Data;
using System.Linq;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.SqlDAL.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using System.Web.Security;
using XFrame.Util;

using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLUserParameters
    {
        private OracleDataAccess oracleDataAccess;
        private IPageDataHandle iPageDataHandle;

        /// <summary>
        /// strRentId is converted with ToInt for the data access and passed as text to
        /// DataHandleHelper, each with a second argument of 1. Every method relies on both fields
        /// being set here.
        /// </summary>
        public BLLUserParameters(string strRentId)
        {
            oracleDataAccess =OracleDataAccess.CreateDataAccess(strRentId.ToInt(),1) ;
            iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }



        /// <summary>
        /// Uses the default connection for both fields.
        /// </summary>
        public BLLUserParameters()
        {
            oracleDataAccess =OracleDataAccess.CreateDataAccess() ;
            iPageDataHandle = new DataHandleHelper();

        }

        /// <summary>
        /// 返回用户参数字典
        /// </summary>
        public DataTable GetUserParamsInfo()
        {
            // Three slots: slot 0 is unset, with tenant and branch in slots 1 and 2. The first
            // result table is returned and no cache is involved.
            object[] objParameters = new Object[3];
            DataTable dtbDataTable = new DataTable();
            #region
            objParameters[1] = LoginHelper.RentID;
            objParameters[2] = LoginHelper.ChainId;
            dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFo", "获取用户参数信息", objParameters).Tables[0];
            #endregion
            return dtbDataTable;
        }


        /// <summary>
        /// 返回用户参数字典
        /// </summary>
        public DataTable GetUserParamsInfo(string RentID,string ChainId)
        {
            // Same query, but tenant and branch come from the arguments as strings instead of from
            // the session.
            object[] objParameters = new Object[3];
            DataTable dtbDataTable = new DataTable();
            #region
            objParameters[1] = RentID;
            objParameters[2] = ChainId;
            dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFo", "获取用户参数信息", objParameters).Tables[0];

            #endregion
            return dtbDataTable;
        }
        /// <summary>
        /// 获取用户参数信息(判断缓存、加载缓存)
        /// </summary>
        public string GetUserParamsById(string id)
        {
            object[] objParameters = new Object[4];
            DataTable dtbDataTable = new DataTable();
            #region
            objParameters[1] = LoginHelper.RentID;
            objParameters[2] = LoginHelper.ChainId;
            objParameters[3] = id;
            // When the cache entry is empty, the table is loaded and stored under the fixed key,
            // with xt_userparameter passed as a further argument; later calls reuse it. The key
            // includes neither tenant, branch nor ID.
            if (CacheHelper.IsValueNull("up_userparams_GetInFoById"))
            {
                dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
                CacheHelper.AddCache(dtbDataTable, "xt_userparameter", "up_userparams_GetInFoById");
            }
            else
            {
                dtbDataTable = CacheHelper.GetDataTable("up_userparams_GetInFoById");
            }
            // The ID is quoted inside the DataTable filter; for example id "P01" gives ID='P01'.
            // The first matching row's first column is returned as text, and no match yields an
            // empty string.
            DataRow[] dtrResult = dtbDataTable.Select("ID='" + id + "'");
            if (dtrResult.Count() > 0)
            {
                return dtrResult[0][0].ToString();
            }
            else
            {
                return "";
            }
            #endregion
        }

        /// <summary>
        /// 兼容用户参数信息(判断缓存、加载缓存)
        /// </summary>
        public string GetUserParamsById(string id, string strChainID)
        {
            object[] objParameters = new Object[4];
            DataTable dtbDataTable = new DataTable();
            #region
            objParameters[1] = LoginHelper.RentID;
            objParameters[2] = strChainID;
            objParameters[3] = id;
            if (CacheHelper.IsValueNull("up_userparams_GetInFoById"))
            {
                dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
                // This overload stores the table with the two-argument AddCache form, key first,
                // unlike the form the other overloads use.
                CacheHelper.AddCache("up_userparams_GetInFoById", dtbDataTable);

            }
            else
            {
                dtbDataTable = CacheHelper.GetDataTable("up_userparams_GetInFoById");
            }

            #endregion
            dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
            DataRow[] dtrResult = dtbDataTable.Select("ID='" + id + "'");
            if (dtrResult.Count() > 0)
            {
                return dtrResult[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 在线升级调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="strRentID"></param>
        /// <param name="strChainID"></param>
        /// <returns></returns>
        public string GetUserParamsByIdInOnline(string id, string strRentID,string strChainID)
        {
            object[] objParameters = new Object[4];
            DataTable dtbDataTable = new DataTable();

            // Tenant and branch come entirely from the arguments, not from LoginHelper.
            objParameters[1] = strRentID;
            objParameters[2] = strChainID;
            objParameters[3] =  id;
            if (CacheHelper.IsValueNull("up_userparams_GetInFoById"))
            {
                dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
                CacheHelper.AddCache(dtbDataTable, "xt_userparameter", "up_userparams_GetInFoById");
            }
            else
            {
                dtbDataTable = CacheHelper.GetDataTable("up_userparams_GetInFoById");
            }
            dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
            // Lookup and fallback match GetUserParamsById: the first column of the first row with
            // that ID, otherwise an empty string.
            DataRow[] dtrResult = dtbDataTable.Select("ID='" + id + "'");
            if (dtrResult.Count() > 0)
            {
                return dtrResult[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The argument order is ID, then branch, then tenant, which reverses the
        /// tenant-then-branch order of GetUserParamsByIdInOnline.
        /// </summary>
        public string GetUserParamsById(string id,string strChainID,string strRentID)
        {
            object[] objParameters = new Object[4];
            DataTable dtbDataTable = new DataTable();
            #region
            objParameters[1] = strRentID;
            objParameters[2] = strChainID;
            objParameters[3] = id;
            if (CacheHelper.IsValueNull("up_userparams_GetInFoById"))
            {
                dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
                CacheHelper.AddCache(dtbDataTable, "xt_userparameter", "up_userparams_GetInFoById");

            }
            else
            {
                dtbDataTable = CacheHelper.GetDataTable("up_userparams_GetInFoById");
            }
            dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_GetInFoById", "获取用户参数信息", objParameters).Tables[0];
            DataRow[] dtrResult = dtbDataTable.Select("ID='" + id + "'");
            if (dtrResult.Count()>0)
            {
                return dtrResult[0][0].ToString();
            }
            else
            {
                return "";
            }
            #endregion
        }

        /// <summary>
        /// 将对应的用户参数进行更新
        /// </summary>
        /// <param name="id">参数ID</param>
        /// <param name="value">参数值</param>
        /// <returns>返回结果</returns>
        public int EditUserParamsInfo(string id, string value)
        {
            // Six slots: parameter ID, session tenant, branch and user ID as an integer, with the
            // new value in slot 5.
            object[] objParameters = new Object[6];
            #region
            objParameters[1] = id;
            objParameters[2] = LoginHelper.RentID;
            objParameters[3] = LoginHelper.ChainId;
            objParameters[4] = LoginHelper.UserId.ToInt();
            objParameters[5] = value;

            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "ID：" + id + "。";
            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_UserParams_Edit", "编辑用户参数信息" + strLogInfo, "rmessage", objParameters).ToString();
            #endregion
            return 1;
        }

        /// <summary>
        /// 产品匹配车型数据插入插入
        /// </summary>
        /// <param name="rentId"></param>
        /// <param name="chainId"></param>
        /// <returns></returns>
        public string ProductFitcarHelper(string rentId, string chainId)
        {
            object[] objParameters = new Object[3];
            // Tenant and branch strings are converted with ToInt. The variable strLogInfo holds
            // the procedure's result text, which is returned.
            objParameters[1] = rentId.ToInt();
            objParameters[2] = chainId.ToInt();

            string strLogInfo = this.oracleDataAccess.ExecuteNonQuery("up_ProductFitcar_helper", "", "rmessage", objParameters).ToString();
            return strLogInfo;
        }

        /// <summary>
        /// 是否存在模块
        /// </summary>
        /// <param name="id">模块编号</param>
        /// <returns>返回结果</returns>
        public Boolean IsExist(string id)
        {
            // Slots 1 to 3 hold tenant, branch and module ID. The module exists when the
            // procedure's first result table has any row.
            object[] objParameters = new Object[4];
            #region
            objParameters[1] = LoginHelper.RentID;
            objParameters[2] = LoginHelper.ChainId;
            objParameters[3] = id;
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "ID：" + id + "。";
            DataTable dtbDataTable = this.oracleDataAccess.ExecuteDataSet("up_userparams_IsExist", "获取用户参数信息" + strLogInfo, objParameters).Tables[0];
            if (dtbDataTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 新增对应的用户参数进行更新
        /// </summary>
        /// <param name="id">参数ID</param>
        /// <param name="value">参数值</param>
        /// <returns>返回结果</returns>
        public string AddUserParamsInfo(string id, string value)
        {
            // Same slot layout as the two-argument EditUserParamsInfo, but it calls the insert
            // procedure and returns the call's result text.
            object[] objParameters = new Object[6];
            #region
            objParameters[1] = id;
            objParameters[2] = LoginHelper.RentID;
            objParameters[3] = LoginHelper.ChainId;
            objParameters[4] = LoginHelper.UserId.ToInt();
            objParameters[5] = value;

            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "ID：" + id + "。";

            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_UserParams_insert", "编辑用户参数信息。" + strLogInfo, "rmessage", objParameters).ToString();
            return rmessage;
            #endregion
        }

        #region 设置所有产品是通用配件
        /// <summary>
        /// 设置所有产品是通用配件
        /// </summary>
        public string SetAllDefaultFitCarName()
        {

            // Acts on the whole session tenant and branch; only those two values are passed.
            object[] objParameters = new Object[3];
            objParameters[1] = LoginHelper.RentID;
            objParameters[2] = LoginHelper.ChainId;


            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_SetALLDefaultFicat_Edit", "修改多车型参数", "rMessage", objParameters).ToString();

            return rmessage;
        }
        #endregion
        #region //开启多车型时候将默认车型对应起来
        /// <summary>
        /// 开启多车型时候将默认车型对应起来
        /// </summary>
        public string IsSomeCar(int Value)
        {

            // Value is passed as-is in slot 3 after tenant and branch, and the result text is
            // returned.
            object[] objParameters = new Object[4];
            objParameters[1] = LoginHelper.RentID;
            objParameters[2] = LoginHelper.ChainId;
            objParameters[3] = Value;


            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_ISSomeDefaultFicat_Edit", "开启多车型时候设定默认车型", "rMessage", objParameters).ToString();

            return rmessage;
        }
        #endregion

        /// <summary>
        /// 更新是否管控销售退货
        /// </summary>
        /// <param name="DictionID">类别</param>
        /// <param name="Flag">是否管控销售退货</param>
        /// <returns>返回结果</returns>
        public string ISCUTSTOMERCHECKInfo(string DictionID,int Flag)
        {
            object[] objParameters = new Object[5];
            #region
            // Unlike the other writes, tenant and branch are converted to integers with ToInt
            // before being passed; Flag follows in slot 4.
            objParameters[1] = DictionID;
            objParameters[2] = LoginHelper.RentID.ToInt();
            objParameters[3] = LoginHelper.ChainId.ToInt();
            objParameters[4] = Flag;
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "ID：" + DictionID + "。";
            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_ISCUTSTOMERCHECK_insert", "编辑是否管控销售退货参数信息。" + strLogInfo, "rmessage", objParameters).ToString();
            return rmessage;
            #endregion
        }

        /// <summary>
        /// 新增用户参数
        /// </summary>
        /// <returns>返回结果</returns>
        public string AddUserParamsInfo(string id, string value,string Name,string Type,string IsRead,string Remarks, string TypeValue)
        {
            object[] objParameters = new Object[10+1];
            #region
            objParameters[1] = id;
            // The tenant and branch slots get -1 instead of session values, while slot 4 still
            // carries the logged-in user. Slots 5 to 10 hold value, name, type, read flag, remarks
            // and type value.
            objParameters[2] = -1;
            objParameters[3] = -1;
            objParameters[4] = LoginHelper.UserId.ToInt();
            objParameters[5] = value;
            objParameters[6] = Name;
            objParameters[7] = Type;
            objParameters[8] = IsRead;
            objParameters[9] = Remarks;
            objParameters[10 ] = TypeValue;
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "ID：" + id + "。";

            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_XtUserparams_Insert", "编辑用户参数信息。" + strLogInfo, "rmessage", objParameters).ToString();
            return rmessage;
            #endregion
        }

        /// <summary>
        /// 将对应的用户参数进行更新
        /// </summary>
        /// <returns>返回结果</returns>
        public string EditUserParamsInfo(string id, string value, string Name, string Type, string IsRead, string Remarks, string TypeValue)
        {
            object[] objParameters = new Object[10 + 1];
            #region
            // Same eleven-slot layout as the seven-argument AddUserParamsInfo, including -1 in the
            // tenant and branch slots, so the two must change together.
            objParameters[1] = id;
            objParameters[2] = -1;
            objParameters[3] = -1;
            objParameters[4] = LoginHelper.UserId.ToInt();
            objParameters[5] = value;
            objParameters[6] = Name;
            objParameters[7] = Type;
            objParameters[8] = IsRead;
            objParameters[9] = Remarks;
            objParameters[10] = TypeValue;
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "ID：" + id + "。";

            string rmessage = this.oracleDataAccess.ExecuteNonQuery("up_XtUserparams_Edit", "编辑用户参数信息" + strLogInfo, "rmessage", objParameters).ToString();
            return rmessage;
            #endregion
        }

        /// <summary>
        /// 查询用户参数信息
        /// </summary>
        /// <param name="PageCount">页数</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <returns>返回结果</returns>
        public DataTable GetUserParamsInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intPageCount = 0;
            DataTable dtbDataTable = new DataTable();
            // Pages over xt_userparameter through the handler chosen in the constructor. The
            // filter and sort are passed through unchanged, and the count comes back as text in
            // PageCount.
            dtbDataTable = iPageDataHandle.GetDataObject("xt_userparameter", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询系统参数信息");
            PageCount = intPageCount.ToString();
            return dtbDataTable;
        }
    }
}
