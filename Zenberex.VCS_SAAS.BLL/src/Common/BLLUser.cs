/*
 * Runs user-account work for the business layer: adding, editing and deleting staff, lookups,
 * login checks, online state, passwords and per-user price settings. Most methods fill a
 * positional object array, usually starting at slot 1, and pass it with a stored-procedure name to
 * the OracleDataAccess instance picked by the constructor. The paged list methods go through
 * DataHandleHelper instead, and a few methods build SQL text directly. Many calls read the tenant,
 * chain and operator ids from LoginHelper at call time, so their results depend on the current
 * login. Several lookups share up_User_GetInFo and differ only by a flag number and which slots
 * they fill.
 */
using System;
using System.Linq;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using System.Data.Common;
using System.Web;
using System.Web.UI.WebControls;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLUser
    {
        /// <summary>
        /// Set once by the constructor and used by every stored-procedure and direct-SQL call in
        /// the class, so the constructor chosen decides which data access instance all of them go
        /// through.
        /// </summary>
        OracleDataAccess oracleDataAccess;
        /// <summary>
        /// Takes the data access from CreateDataAccess with no arguments; methods that read
        /// LoginHelper still take tenant and chain from the current login.
        /// </summary>
        public BLLUser()
        {
            oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }
        /// <summary>
        /// Passes _c.ToInt(strRentId) together with a fixed 1 to CreateDataAccess, so this instance
        /// is built from a caller-supplied tenant id rather than the parameterless default.
        /// </summary>
        public BLLUser(string strRentId)
        {
            oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
        }

        /// <summary>
        /// 添加用户信息
        /// </summary>
        /// <param name="objUser">实体类</param>
        /// <returns></returns>
        public string AddUser(BAS_USERSEntity objUser,int ISSELECTALLCUSTOMER,string ChainID,int intTEAMID)
        {
            object[] arOject;
            // The array has 37 slots; slot 0 is left unset and slots 1 to 36 are filled. The
            // values carry no names, only positions, so moving a slot changes what up_User_Insert
            // receives in that position. The layout differs from EditUser: slot 1 holds the
            // password here but the user id there, and ChainID sits in slot 24 here but in slot 31
            // there.
            arOject = new object[37];
            arOject[1] = objUser.PASSWORD; //密码
            arOject[2] = LoginHelper.UserId; //操作员
            arOject[3] = objUser.STATE; //是否有效
            // Tenant and operator come from the current login, not from objUser, so a new user
            // always lands in the caller's own tenant.
            arOject[4] = _c.ToInt(LoginHelper.RentID); //租户ID
            arOject[5] = objUser.CODE; //编码
            arOject[6] = objUser.IDCARD; //身份证
            arOject[7] = objUser.ORIGO; //户籍         
            arOject[8] = objUser.DEPID; //部门 
            arOject[9] = objUser.OFFICHETEL; //办公电话
            arOject[10] = objUser.POSITION; //职务
            arOject[11] = objUser.MOBILE; //手机
            arOject[12] = objUser.SEX; //性别
            arOject[13] = objUser.FAMILYTEL; //家庭电话
            arOject[14] = objUser.NATIONALITY; //民族
            arOject[15] = objUser.FAMILYADDRESS; //家庭地址
            arOject[16] = objUser.QQ; //QQ号
            arOject[17] = objUser.BIRTHDAY; //生日
            arOject[18] = objUser.SCHOOL; //毕业学校
            arOject[19] = objUser.EDUCATION; //学历
            arOject[20] = objUser.SPECIALITY; //专业
            arOject[21] = objUser.ENTERDATE; //入职日期
            arOject[22] = objUser.LEAVEDATE; //离职日期
            arOject[23] = objUser.USERNAME; //用户名
            arOject[24] = ChainID; //连锁业
            arOject[25] = objUser.XPARTSUSERID;//外部系统用户信息
            arOject[26] = objUser.Email;
            arOject[27] = objUser.SECRETKEY;
            arOject[28] = ISSELECTALLCUSTOMER;
            arOject[29] = objUser.ISDRIVER;//是否司机
            arOject[30] = objUser.DRIVERYEARS;// 驾龄
            arOject[31] = objUser.CARTYPE; //驾照类型
            arOject[32] = objUser.COMMISSIONRATE;//佣金比率
            arOject[33] = intTEAMID;
            arOject[34] = objUser.DIRECTSUPERVISOR;
            arOject[35] = objUser.DESKID;
            arOject[36] = objUser.userismac;

            // The procedure's result is turned into a string and returned unchanged; the
            // description text passed with it names the new user.
            string rMessage = oracleDataAccess.ExecuteNonQuery
                (
                 "up_User_Insert",
                 "[员工档案模块] 新增 员工名称为：'" + objUser.USERNAME + "'的信息。",
                 "rMessage",
                 arOject).ToString();

            return rMessage;
        }

        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <param name="objUser">实体类</param>
        /// <returns></returns>
        public string EditUser(BAS_USERSEntity objUser, int ISSELECTALLCUSTOMER, string ChainID, int intTEAMID)
        {
            object[] arOject;
            // Same 37-slot array as AddUser, but with no password slot, so editing leaves the
            // stored password to UpdateUserPwd. From slot 24 on, the order differs from AddUser;
            // check both methods against their procedures before changing either.
            arOject = new object[37];
            arOject[1] = objUser.USERID;
            arOject[2] = LoginHelper.UserId ; //操作员
            arOject[3] = objUser.STATE;//是否有效
            arOject[4] = _c.ToInt(LoginHelper.RentID); //租户ID
            arOject[5] = objUser.CODE; //编码
            arOject[6] = objUser.IDCARD; //身份证
            arOject[7] = objUser.ORIGO; //户籍         
            arOject[8] = objUser.DEPID; //部门 
            arOject[9] = objUser.OFFICHETEL; //办公电话
            arOject[10] = objUser.POSITION; //职务
            arOject[11] = objUser.MOBILE; //手机
            arOject[12] = objUser.SEX; //性别
            arOject[13] = objUser.FAMILYTEL; //家庭电话
            arOject[14] = objUser.NATIONALITY; //民族
            arOject[15] = objUser.FAMILYADDRESS; //家庭地址
            arOject[16] = objUser.QQ; //QQ号
            arOject[17] = objUser.BIRTHDAY; //生日
            arOject[18] = objUser.SCHOOL; //毕业学校
            arOject[19] = objUser.EDUCATION; //学历
            arOject[20] = objUser.SPECIALITY; //专业
            arOject[21] = objUser.ENTERDATE; //入职日期
            arOject[22] = objUser.LEAVEDATE; //离职日期
            arOject[23] = objUser.USERNAME; //用户名
            arOject[24] = objUser.XPARTSUSERID;//外部系统用户信息
            arOject[25] = objUser.Email;
            arOject[26] = objUser.SECRETKEY;
            arOject[27] = ISSELECTALLCUSTOMER;
            arOject[28] = objUser.ISDRIVER;//是否司机
            arOject[29] = objUser.DRIVERYEARS;// 驾龄
            arOject[30] = objUser.CARTYPE; //驾照类型
            arOject[31] = ChainID;
            arOject[32] = objUser.COMMISSIONRATE;
            arOject[33] = intTEAMID;
            arOject[34] = objUser.DIRECTSUPERVISOR;
            arOject[35] = objUser.DESKID;
            arOject[36] = objUser.userismac;

            // The description passed with the call carries both the user id and the name being
            // edited.
            string rMessage = oracleDataAccess.ExecuteNonQuery
                (
                 "up_User_Edit",
                 "[员工档案模块] 修改 用户ID为：'" + objUser.USERID + "'，名称为：'" + objUser.USERNAME + "'的信息。",
                 "rMessage",
                 arOject).ToString();

            return rMessage;
        }

        /// <summary>
        /// 得到单个用户
        /// </summary>
        /// <param name="strUserID"></param>
        /// <returns></returns>
        public DataTable GetUserInByUserID(string strUserID)
        {
            // Flag 1 asks up_User_GetInFo for one user by id; the operator and tenant come from
            // LoginHelper inside the called overload.
            return GetUserInFo(strUserID, 1, "", "浏览用户详细信息");
        }

        /// <summary>
        /// 获取部门
        /// </summary>
        /// <returns></returns>
        public string GetDepartment()
        {
            // Seeding with "0" gives the list a first element, so the loop can always prepend a
            // comma, and the string doubles as the "no rows" marker checked below.
            string strdepartment = "0";
            DataTable dataTable = new DataTable();
            // The operator id from LoginHelper is placed directly into the SQL text.
            dataTable = oracleDataAccess.ExecuteDataSet("select * from xt_dataright where userid=" + LoginHelper.UserId).Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Example: rows with DEPARTMENTID 3 and 7 turn "0" into "0,3,7".
                    strdepartment = strdepartment + "," + dataTable.Rows[i]["DEPARTMENTID"];
                }
            }
            // With no rows the seed is unchanged and an empty filter is returned. Otherwise the
            // example gives "nvl(DepartmentID,0) In(0,3,7)"; because nvl maps a null department to
            // 0 and 0 is in the list, rows with no department also match.
            if (strdepartment == "0")
            {
                return "";
            }
            else
            {
                return "nvl(DepartmentID,0) In(" + strdepartment + ")";
            }
        }

        /// <summary>
        /// 根据用户ID删除人员信息
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <returns></returns>
        public string DeleteUser(string strUserID)
        {
            object[] arOject;
            arOject = new object[2];
            // Only slot 1 is filled; the procedure's result string is returned as is.
            arOject[1] = strUserID;

            string rMessage = oracleDataAccess.ExecuteNonQuery
                (
                 "up_User_Delete",
                 "[员工档案模块] 删除 员工ID为：'" + strUserID + "'的信息。",
                 "rMessage",
                 arOject).ToString();

            return rMessage;
        }

        /// <summary>
        /// 得到全部用户列表
        /// </summary>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="PageIndex">页索引</param>
        /// <param name="strWhereCondition">检索条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式ASC|DESC</param>
        /// <returns>DataTable</returns>   
        #region 取得用户信息
        public DataTable GetUserInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Uses v_getuserinfo as the source; the six-argument overload below lets callers name
            // another table or view.
            return GetUserInFo(ref PageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "v_getuserinfo");
        }
        #endregion

        public DataTable GetUserInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTable)
        {
            int intRecordCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();

            // GetDataObject fills intRecordCount through its ref parameter while returning the
            // page of rows.
            dt = dataHandle.GetDataObject(strTable, ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询用户信息");

            // PageCount receives that record count as text, not a page total computed here.
            PageCount = intRecordCount.ToString();

            return dt;
        }

        /// <summary>
        /// 得到某连锁所有用户信息
        /// </summary>
        /// <param name="intRecordCount">总记录条数</param>
        /// <param name="intPageIndex">当前页的序号</param>
        /// <param name="strWhereCondition">过滤条件,currentRentID=**,currentChainID=**</param>
        /// <returns></returns>
        public DataTable GetUserInFo(ref int intRecordCount, int intPageIndex, string strWhereCondition, string strview)
        {
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle PageDataHandle = new DataHandleHelper();
            DataSet dataSet = new DataSet();

            // Sort and remaining arguments are empty, and a fixed 1000000 is passed right after
            // the page index; the first table of the returned set is handed back.
            dataSet = PageDataHandle.GetDataObject
                      (ref intRecordCount, strview, intPageIndex, 1000000, strWhereCondition, "", "", "", "");

            return dataSet.Tables[0];
        }

        /// <summary>
        /// 验证用户是否存在
        /// </summary>
        /// <param name="strUserName">用户名称</param>
        /// <param name="strUserId">用户ID</param>
        /// <returns>true:存在;false:不存在</returns>
        public bool VaildateUserIsExit(string strUserName, string strUserId)
        {
            DataTable dataTable = new DataTable();

            // An empty id means the user is new, so only the name is checked; a non-empty id
            // switches to flag 3 and also passes that id to up_User_GetInFo.
            if (strUserId == "")
            {
                // Flag 2 with the user name in the code slot; any returned row makes the method
                // answer true.
                dataTable = GetUserInFo("", 2, strUserName, "");
                if (dataTable.Rows.Count > 0)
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
                // Flag 3 passes both the id and the name; again one row is enough to return true.
                dataTable = GetUserInFo(strUserId, 3, strUserName, "");
                if (dataTable.Rows.Count > 0)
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
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserInFo(string strUserId, int intFlag, string strCode, string strOperateLog)
        {
            // Shared slot layout for up_User_GetInFo: 1 user id, 2 flag, 3 code or name, 4 tenant
            // id, 5 password, 6 chain id. This overload takes the tenant from LoginHelper and
            // sends an empty password and chain 0.
            object[] arOject;
            arOject = new object[7];
            arOject[1] = strUserId;
            arOject[2] = intFlag;
            arOject[3] = strCode;
            arOject[4] = _c.ToInt(LoginHelper.RentID);
            arOject[5] = "";
            arOject[6] = 0;
            return oracleDataAccess.ExecuteDataSet("up_User_GetInFo", strOperateLog, arOject).Tables[0];
        }

        /// <summary>
        /// Same layout as the overload above, except the tenant id is the caller's intRentID
        /// instead of the login's.
        /// </summary>
        public DataTable GetUserInFo(string strUserId, int intFlag, string strCode, int intRentID, string strOperateLog)
        {
            object[] arOject;
            arOject = new object[7];
            arOject[1] = strUserId;
            arOject[2] = intFlag;
            arOject[3] = strCode;
            arOject[4] = intRentID;
            arOject[5] = "";
            arOject[6] = 0;
            return oracleDataAccess.ExecuteDataSet("up_User_GetInFo", strOperateLog, arOject).Tables[0];
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserInFo(string strUserId, int intFlag, string strCode, string strOperateLog, string strPwd)
        {
            object[] arOject;
            arOject = new object[7];
            arOject[1] = strUserId;
            arOject[2] = intFlag;
            arOject[3] = strCode;
            arOject[4] = _c.ToInt(LoginHelper.RentID);
            // The password goes into slot 5 after Coder.DesEncrypt, matching how UpdateUserPwd
            // writes it.
            arOject[5] = Coder.DesEncrypt(strPwd);
            arOject[6] = 0;
            // The description text adds the current time, the operator id and the requested user
            // id to the caller's strOperateLog.
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateInfo = strOperateInfo + "(用户)ID：" + strUserId + "。";
            return oracleDataAccess.ExecuteDataSet("up_User_GetInFo", strOperateLog + strOperateInfo, arOject).Tables[0];
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserInFo(string strRentId, string strChinaId, int intFlag)
        {
            object[] arOject;
            arOject = new object[7];
            arOject[1] = "";
            arOject[2] = intFlag;
            arOject[3] = "";
            // Tenant and chain both come from the caller's strings; user id, code and password
            // slots stay empty. BindsDropDownList, BindsDropDownListReport and
            // DriverBindsDropDownList reach the procedure through this overload with flags 6, 21
            // and 13.
            arOject[4] = _c.ToInt(strRentId);
            arOject[5] = "";
            arOject[6] = _c.ToInt(strChinaId);
            return oracleDataAccess.ExecuteDataSet("up_User_GetInFo", "", arOject).Tables[0];
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserInFo(string strRentId, string strChinaId, int intFlag, string strUserID)
        {
            object[] arOject;
            arOject = new object[7];
            // Like the overload above, but also sends strUserID in slot 1 and builds a description
            // with time, operator and user id.
            arOject[1] = strUserID;
            arOject[2] = intFlag;
            arOject[3] = "";
            arOject[4] = _c.ToInt(strRentId);
            arOject[5] = "";
            arOject[6] = _c.ToInt(strChinaId);
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateInfo = strOperateInfo + "(用户)ID：" + strUserID + "。";
            return oracleDataAccess.ExecuteDataSet("up_User_GetInFo", "获取用户信息。" + strOperateInfo, arOject).Tables[0];
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public void GetUserInFo(string strRentId, int intFlag, System.Web.UI.WebControls.DropDownList ddlUserInFo)
        {
            DataTable dataTable = new DataTable();
            object[] arOject;
            arOject = new object[7];
            arOject[1] = "";
            arOject[2] = intFlag;
            arOject[3] = "";
            arOject[4] = _c.ToInt(strRentId);
            arOject[5] = "";
            arOject[6] = 0;
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateInfo = strOperateInfo + "(租户)ID：" + strRentId + "。";
            dataTable = oracleDataAccess.ExecuteDataSet("up_User_GetInFo", "登入窗口-获取用户信息。" + strOperateInfo, arOject).Tables[0];
            // The rows are bound with text column "name" and value column "Code", unlike the bind
            // helpers below, which use username and userid and add a blank first item.
            ddlUserInFo.DataSource = dataTable;
            ddlUserInFo.DataTextField = "name";
            ddlUserInFo.DataValueField = "Code";
            ddlUserInFo.DataBind();
        }

        /// <summary>
        /// 获取用户初始数据
        /// </summary>
        /// <returns></returns>
        public string GetUserInitialInFo()
        {
            object[] arOject;
            arOject = new object[3];
            // Tenant and chain pass through _c.ToDecimal here, while most other calls in the class
            // use _c.ToInt for the same ids.
            arOject[1] = _c.ToDecimal(LoginHelper.RentID);
            arOject[2] = _c.ToDecimal(LoginHelper.ChainId);

            // The procedure run is up_delete_Data_allbill, with "aMessage" instead of "rMessage"
            // as the third argument; its result is returned as a string.
            string rMessage = oracleDataAccess.ExecuteNonQuery
                (
                "up_delete_Data_allbill",
                "[系统] 系统初始化",
                "aMessage",
                arOject).ToString();

            return rMessage;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPwd"></param>
        /// <param name="strRentId"></param>
        /// <param name="strChainId"></param>
        /// <returns></returns>
        public DataTable ValidateUserInFo(string strUserName, string strPwd, string strRentId, string strChainId)
        {
            object[] arOject;
            arOject = new object[5];
            arOject[0] = strUserName;
            // When the chain id equals this literal the password is sent as given; for any other
            // chain it goes through Coder.DesEncrypt first.
            if (strChainId == "999999999") //超级管理员身份
            {
                arOject[1] = strPwd; //密码
            }
            else
            {
                arOject[1] = Coder.DesEncrypt(strPwd); //密码
            }
            // Slots 0 to 3 are used here, unlike most calls in the class, which start at slot 1;
            // slot 4 stays unset.
            arOject[2] = strChainId; //连锁ID
            arOject[3] = strRentId; //租户ID           
            DataTable dataTable = new DataTable();
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "用户名：" + strUserName + "。";
            strOperateInfo = strOperateInfo + "(租户)ID：" + strRentId + "。";
            strOperateInfo = strOperateInfo + "(连锁)ID：" + strChainId + "。";
            // This call passes an empty description and an extra integer 1 before the array.
            dataTable = oracleDataAccess.ExecuteDataSet("up_Login_Validate", "", 1, arOject).Tables[0];
            return dataTable;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPwd"></param>
        /// <param name="strRentId"></param>
        /// <param name="strChainId"></param>
        /// <returns></returns>
        public DataTable CheckUserInFo(string strUserName, string strPwd, string strRentId, string strChainId)
        {
            object[] arOject;
            arOject = new object[5];
            arOject[0] = strUserName;
            // Unlike ValidateUserInFo, the password is always encrypted, whatever the chain id.
            arOject[1] = Coder.DesEncrypt(strPwd); //密码
            arOject[2] = strChainId; //连锁ID
            arOject[3] = strRentId; //租户ID       
            DataTable dataTable = new DataTable();
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "用户名：" + strUserName + "。";
            strOperateInfo = strOperateInfo + "(租户)ID：" + strRentId + "。";
            strOperateInfo = strOperateInfo + "(连锁)ID：" + strChainId + "。";
            dataTable = oracleDataAccess.ExecuteDataSet("up_Login_Check", "系统登入" + strOperateInfo, arOject).Tables[0];
            return dataTable;
        }

        /// <summary>
        /// 检测连于用户在其他机器是否登入
        /// </summary>
        /// <returns></returns>
        public DataTable RepeatValidateLogin(string strUserName, string strPwd, string strRentID, string strChainID)
        {
            object[] arOject;
            arOject = new object[5];
            // The user is taken from LoginHelper.UserId, not from strUserName; the password is
            // encrypted and the ids pass through _c.ToInt.
            arOject[1] = _c.ToInt(LoginHelper.UserId); //用户ID
            arOject[2] = Coder.DesEncrypt(strPwd); //密码
            arOject[3] = _c.ToInt(strChainID); //连锁ID
            arOject[4] = _c.ToInt(strRentID); //租户ID           
            DataTable dataTable = new DataTable();
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "用户名：" + LoginHelper.UserId + "。";
            strOperateInfo = strOperateInfo + "(租户)ID：" + strRentID + "。";
            strOperateInfo = strOperateInfo + "(连锁)ID：" + strChainID + "。";
            dataTable = oracleDataAccess.ExecuteDataSet("up_Login_RepeatValidate", "重新登入" + strOperateInfo, arOject).Tables[0];
            return dataTable;
        }
        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="userId">ref 返回用户代码</param>
        /// <returns></returns>
        public bool IsValidUserForApp(string userName, string password, ref int userId)
        {
            object[] arOject;
            arOject = new object[6];
            arOject[0] = userName;
            // The password goes to up_Login_Check unencrypted, while CheckUserInFoByUserName
            // encrypts it for the same procedure; chain and key slots are fixed at "0" and slot 4
            // at "1".
            arOject[1] = password; //密码
            arOject[2] = "0"; //连锁ID
            arOject[3] = "0";
            arOject[4] = "1";
            DataTable dataTable = new DataTable();
            string strOperateInfo = " 操作时间：" + System.DateTime.Now + "。";
            strOperateInfo += "用户名：" + userId + "。";
            dataTable = oracleDataAccess.ExecuteDataSet("up_Login_Check", strOperateInfo, 1, arOject).Tables[0];
            // A null table or no rows returns false and leaves the caller's userId untouched.
            if (dataTable == null || dataTable.Rows.Count == 0) return false;
            // On success the first row's "userId" column is written back through the ref
            // parameter.
            userId = Convert.ToInt32(dataTable.Rows[0]["userId"]);
            return true;
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPwd"></param>
        /// <param name="strkey"></param>
        /// <param name="strFlag"></param>
        /// <returns></returns>
        public DataTable CheckUserInFoByUserName(string strUserName, string strPwd, string strkey, string strFlag)
        {
            object[] arOject;
            arOject = new object[6];
            arOject[0] = strUserName;
            arOject[1] = Coder.DesEncrypt(strPwd); //密码
            arOject[2] = "0"; //连锁ID
            // An empty key is replaced by "0", so slot 3 never receives an empty string.
            arOject[3] = strkey == "" ? "0" : strkey;
            arOject[4] = strFlag;
            DataTable dataTable = new DataTable();
            string strOperateInfo = "   操作时间：" + DateTime.Now + "。";
            strOperateInfo = strOperateInfo + "用户名：" + strUserName + "。";
            dataTable = oracleDataAccess.ExecuteDataSet("up_Login_Check", "", 1, arOject).Tables[0];
            return dataTable;
        }

        public DataTable CheckMoblieInfo(string jid, string ssokey)
        {
            object[] arOject;
            arOject = new object[3];
            // Slots 1 and 2 carry the two inputs; the first table of the result is returned.
            arOject[1] = jid;
            arOject[2] = ssokey;
            DataTable dataTable = new DataTable();
            dataTable = oracleDataAccess.ExecuteDataSet("up_MobileLogin_Check", "", arOject).Tables[0];
            return dataTable;
        }
      
        /// <summary>
        /// 用户退出登出
        /// </summary>
        /// <param name="strUserID">用户Id</param>
        public void UpdateSessionFlag(string strUserID)
        {
            object[] arOject;
            arOject = new object[2];
            // Runs up_User_Session with only the user id and no description text; the procedure's
            // return value is discarded.
            arOject[1] = strUserID;
            oracleDataAccess.ExecuteNonQuery("up_User_Session", arOject);
        }

        /// <summary>
        /// 修改是否在线状态
        /// </summary>
        /// <param name="IsOnline">状态值 1：在线；0：当前不在线;2前台登入</param>
        /// <returns></returns>
        public string UpIsOnline(string IsOnline)
        {
            // Any exception from the call is swallowed and turns into an empty string, so callers
            // cannot tell a failure apart from an empty message.
            try
            {
                object[] arOject;
                arOject = new object[5];
                // All three ids are passed as strings straight from LoginHelper, without _c
                // conversion.
                arOject[1] = LoginHelper.RentID; //租户ID
                arOject[2] = LoginHelper.ChainId; //连锁ID
                arOject[3] = LoginHelper.UserId;
                arOject[4] = IsOnline;

                string rMessage = oracleDataAccess.ExecuteNonQuery
                    (
                     "up_UserIsOnline_Edit",
                     "[员工档案模块] 更新用户是否在线状态 员工ID：" + LoginHelper.UserId + "。",
                     "aMessage",
                     arOject).ToString();

                return rMessage;
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="strPwd">用户密码</param>
        /// <returns></returns>
        public int UpdateUserPwd(string strPwd, string strUserID)
        {
            object[] arOject;
            arOject = new object[2];
            // Slot 0 holds the user id and slot 1 the encrypted password; the int that
            // ExecuteNonQuery returns is passed back to the caller.
            arOject[0] = strUserID;
            arOject[1] = Coder.DesEncrypt(strPwd);

            return oracleDataAccess.ExecuteNonQuery
                   (
                    "up_User_UpdatePwd",
                    "[员工档案模块] 修改用户密码 用户名ID：" + strUserID + "。",
                    arOject);
        }

        /// <summary>
        /// 设置用户的价格权限
        /// </summary>
        /// <param name="objUser"></param>
        /// <param name="dbTransaction"></param>
        public int SetUserPrice(XT_USERSEntity objUser, DbTransaction dbTransaction)
        {
            object[] arOject;
            arOject = new object[10];
            arOject[1] = objUser.RETAILPRICE;
            arOject[2] = objUser.SALEPRICE;
            arOject[3] = objUser.ALLOCATEPRICE;
            arOject[4] = objUser.CHAIMPRICE;
            arOject[5] = objUser.PRICE1;
            arOject[6] = objUser.PRICE2;
            arOject[7] = objUser.PRICE3;
            arOject[8] = objUser.AGIO;
            arOject[9] = objUser.USERID;

            // The update runs inside the caller's dbTransaction, so commit or rollback is left to
            // whoever owns that transaction.
            int rMessage = oracleDataAccess.ExecuteNonQuery
            (
                dbTransaction,
                "up_User_SetPopedom",
                "[设置] 设置用户价格的信息 用户ID：" + objUser.USERID + "。",
                arOject);

            return rMessage;
        }
        /// <summary>
        /// 员工名称下拉列表绑定
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable dataTable = new DataTable();

            dataTable = GetUserInFo(LoginHelper.RentID, LoginHelper.ChainId, 6);

            ddl.DataSource = dataTable;
            ddl.DataTextField = "username";
            ddl.DataValueField = "userid";
            ddl.DataBind();
            // The blank item with value "0" is inserted after DataBind, since binding rebuilds the
            // item list and would drop an item added earlier.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }
        /// <summary>
        ///采购经理（先审后记）
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownListReport(ref DropDownList ddl)
        {
            DataTable dataTable = new DataTable();

            // Same binding as BindsDropDownList, but flag 21 selects the rows.
            dataTable = GetUserInFo(LoginHelper.RentID, LoginHelper.ChainId, 21);

            ddl.DataSource = dataTable;
            ddl.DataTextField = "username";
            ddl.DataValueField = "userid";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }
        /// <summary>
        /// 司机名称下拉列表绑定
        /// </summary>
        /// <param name="ddl"></param>
        public void DriverBindsDropDownList(ref DropDownList ddl)
        {
            DataTable dataTable = new DataTable();

            // Flag 13 selects the rows for this list; binding and the blank first item match the
            // other helpers.
            dataTable = GetUserInFo(LoginHelper.RentID, LoginHelper.ChainId, 13);

            ddl.DataSource = dataTable;
            ddl.DataTextField = "username";
            ddl.DataValueField = "userid";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }
        public string GetUserNameByUserId(int userId)
        {
            string strUserName = string.Empty;
            object[] arOject;
            arOject = new object[2];
            arOject[1] = userId;
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("up_User_GetName", arOject).Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                strUserName = dataTable.Rows[0]["username"].ToString();
            }
            else
            {
                // "--" stands in for the name when the procedure returns no row for the id.
                strUserName = "--";
            }
            return strUserName;
        }



        public string GetUserName()
        {
            string strUsername = "";
            object[] arOject;
            arOject = new object[2];
            // A null or empty login user id is replaced by "0" before _c.ToInt, so the procedure
            // still gets a value.
            arOject[1] = _c.ToInt(string.IsNullOrEmpty(LoginHelper.UserId) ? "0" : LoginHelper.UserId); //UserID
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("up_User_GetName", arOject).Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                strUsername = dataTable.Rows[0]["username"].ToString();
            }
            else
            {
                strUsername = "--";
            }
            return strUsername;
        }

        /// <summary>
        /// 获取用户编码
        /// </summary>
        /// <returns></returns>
        public string GetUserCode()
        {
            string code = "";
            object[] arOject;
            arOject = new object[2];
            arOject[1] = _c.ToInt(LoginHelper.UserId); //UserID
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("up_User_GetName", arOject).Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                // Same procedure as GetUserName, but reads the CODE column and returns an empty
                // string when no row comes back.
                code = dataTable.Rows[0]["CODE"].ToString();
            }
            else
            {
                code = "";
            }
            return code;
        }

        public string EditUserByUserID(string strSecrectKey, string strUserid)
        {
            object[] arOject;
            arOject = new object[3];

            // The key goes in slot 1 and the converted user id in slot 2; the procedure's result
            // is returned as a string.
            arOject[1] = strSecrectKey;
            arOject[2] = _c.ToInt(strUserid);

            string rMessage = oracleDataAccess.ExecuteNonQuery
                (
                 "up_User_EditBySecrectKey",
                 "[员工档案模块] 修改密钥信息 员工ID为：'" + strUserid + "'",
                 "rMessage",
                 arOject).ToString();

            return rMessage;
        }

        /// <summary>
        /// 设置用户是否在线
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="IsOnline"></param>
        /// <param name="FlagID">0:更新密码时候调用　１：更新在线标志时候调用</param>
        public string IsOnline(int UserID, int IsOnline, int FlagID, int intRentID)
        {
            object[] arOject;
            arOject = new object[6];
            arOject[1] = UserID;
            arOject[2] = IsOnline;
            arOject[3] = FlagID;
            arOject[4] = intRentID;
            // Slot 5 adds LoginHelper.Token, so the token of the current session travels with
            // every online-state change.
            arOject[5] = LoginHelper.Token;

            // This call passes an integer 1 first and no description text.
            string rMessage = oracleDataAccess.ExecuteNonQuery
                (1,
                 "UP_User_IsOnWithToken",
                 "rMessage",
                 arOject).ToString();

            return rMessage;
        }



        public DataTable GetUserAndOrganizeInfo(int depid, int intFlag)
        {
            object[] arOject;
            arOject = new object[5];
            // The department id and flag come from the caller; tenant and chain come from the
            // login.
            arOject[1] = depid;
            arOject[2] = _c.ToInt(LoginHelper.RentID);
            arOject[3] = _c.ToInt(LoginHelper.ChainId);
            arOject[4] = intFlag;

            return oracleDataAccess.ExecuteDataSet("up_UserOrganize_GetInFo", "获取目录信息", arOject).Tables[0];
        }

        /// <summary>
        /// 找回密码
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="Email">邮箱</param>
        /// <returns>返回处理信息</returns>
        public DataTable checkUserEmail(string userName, string Email)
        {
            object[] arOject;
            arOject = new object[3];
            // User name and email fill slots 1 and 2; the first table of the result is returned.
            arOject[1] = userName;
            arOject[2] = Email;
            return oracleDataAccess.ExecuteDataSet("up_RetakePassword_Check", "更新用户密码", arOject).Tables[0];
        }

        public string GetJID(string userid)
        {
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // inside the quoted SQL literal: a'b becomes 'a''b'.
            string safeUserId = (userid ?? "").Replace("'", "''");
            // max() folds any number of matching rows into one value, which is turned into a
            // string.
            string jid = oracleDataAccess.ExecuteScalar("select max(u.jid) from bas_users u where u.userid='" + safeUserId + "'").ToString();
            return jid;
        }

        public string GetPWDPlain(string userid)
        {
            string safeUserId = (userid ?? "").Replace("'", "''");
            // Reads the stored password column, which UpdateUserPwd writes after Coder.DesEncrypt,
            // and returns it after Coder.DesDecrypt.
            string pwd = oracleDataAccess.ExecuteScalar("select max(u.password) from bas_users u where u.userid='" + safeUserId + "'").ToString();
            return Coder.DesDecrypt(pwd);
        }

        /// <summary>
        /// 更新用户jid账号
        /// </summary>
        /// <param name="strJID">JID账号</param>
        /// <param name="intUserID">用户ID</param>
        /// <returns></returns>
        public string UpdateUserJID(string strJID, int intUserID)
        {
            object[] arOject;
            arOject = new object[5];

            arOject[1] = strJID;
            arOject[2] = intUserID;
            arOject[3] = _c.ToInt(LoginHelper.RentID);
            arOject[4] = _c.ToInt(LoginHelper.ChainId);

            // str stays empty, so the description ends right after the user id.
            string str = "";

            string rMessage = oracleDataAccess.ExecuteNonQuery
                (
                 "UP_User_editJid",
                 "[员工档案模块] 更改用户JID 用户ID为：'" + intUserID + "'的信息。" + str,
                 "rMessage",
                 arOject).ToString();

            return rMessage;
        }

        public DataTable GetUserMac(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();

            // Same paging pattern as GetUserInFo, against soa_usermacinfo and with an explicit
            // pageSize; PageCount again receives the record count.
            dt = dataHandle.GetDataObject("soa_usermacinfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);

            PageCount = intRecordCount.ToString();

            return dt;
        }

        public DataTable GetRentMacInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int intRecordCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();

            // Identical to GetUserMac except that the source is XT_RENTMAC.
            dt = dataHandle.GetDataObject("XT_RENTMAC", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目",pageSize );

            PageCount = intRecordCount.ToString();

            return dt;
        }

        public string UserRegister(string txtusername, string txtemail, string txtmobile)
        {
            object[] arOject;
            arOject = new object[4];
            // The three registration fields fill slots 1 to 3; the procedure's result is returned
            // as a string.
            arOject[1] = txtusername;
            arOject[2] = txtemail;
            arOject[3] = txtmobile;
            string rMessage = oracleDataAccess.ExecuteNonQuery
               (
                "up_Register_insert",
                "新用户注册",
                "rMessage",
                arOject).ToString();

            return rMessage;
        }

        /// <summary>
        /// 用户是否有清理货位权限
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="rentid"></param>
        /// <param name="chainid"></param>
        /// <returns></returns>
        public int UserClearStkid(string userid, string rentid, string chainid)
        {
            // The three ids go through _c.ToInt before string.Format places them in the SQL, and
            // the right name is fixed as 'ClearShelf'.
            string sql = string.Format("select count(1) from BAS_USERRIGHTS br_ where br_.rightid='ClearShelf'"

                + "and br_.rentid={0} and br_.chainid={1} and br_.userid={2}", _c.ToInt(rentid), _c.ToInt(chainid), _c.ToInt(userid));

            object result = oracleDataAccess.ExecuteScalar(sql);

            // A null scalar gives 0; otherwise the count is returned, so any value above 0 means
            // the right exists.
            return result != null ? _c.ToInt(result.ToString()) : 0;

        }
    }
}
