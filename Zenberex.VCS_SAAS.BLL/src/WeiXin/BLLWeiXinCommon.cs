/*
 * Backs WeChat-facing account features with Oracle queries: it looks up users by code, mobile,
 * openid or id, binds and clears an openid, switches user and rent states, reads per-rent,
 * per-chain settings from XT_USERPARAMETER, and manages one-time SMS codes in XT_VALIDCODE. Every
 * method runs its SQL or stored procedure through the single OracleDataAccess chosen in the
 * constructor, so one instance always talks to one target. SMS codes follow a three-step order:
 * AddSmsCodeToValidCode inserts a row, GetUserSmsCode reads the newest unused one that is still
 * young, and UpdateValidCodeUsed marks it spent. Most lookups that return a DataTable hand back
 * null rather than an empty table when nothing matches.
 */
namespace Zenberex.VCS_SAAS.BLL.WeiXin
{
    using System;
    using System.Data;
    using System.Data.OracleClient;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;

    public class BLLWeiXinCommon
    {
        /// <summary>
        /// Shared by every method and set only in a constructor, so the rent chosen there fixes the
        /// target for the object's lifetime.
        /// </summary>
        private OracleDataAccess oracleDataAccess = null;

        /// <summary>
        /// A RentId of 0 gives the default access, the same as the parameterless constructor. Any
        /// other value, including a negative one, goes to the rent-specific factory overload.
        /// </summary>
        public BLLWeiXinCommon(int RentId)
        {
            if (RentId == 0)
            {
                this.oracleDataAccess = OracleDataAccess.CreateDataAccess();
            }
            else
            {
                this.oracleDataAccess = OracleDataAccess.CreateDataAccess(RentId, 1);
            }
        }

        public BLLWeiXinCommon()
        {
            this.oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }

        /// <summary>
        /// The caller builds all ten parameters, named to match the placeholders :vcid through
        /// :openid, and gets back the insert's row count. GetUserSmsCode later finds only rows
        /// whose vctype is 'sms_code' and whose isused is 0, so those two values decide whether the
        /// code can be read back.
        /// </summary>
        public int AddSmsCodeToValidCode(OracleParameter[] parameters)
        {
            int num = 0;
            string str = string.Format("insert into XT_VALIDCODE(vcid,userid,userno,rentid,chainid,vctype,vccode,isused,createdate,openid) values(:vcid,:userid,:userno,:rentid,:chainid,:vctype,:vccode,:isused,:createdate,:openid)", new object[0]);
            return this.oracleDataAccess.ExecuteNonQuery(str, parameters);
        }

        /// <summary>
        /// Oracle stores an empty string literal as NULL, so after this update IsBindWXByUserCode's
        /// "openid is not null" test no longer counts the user. The filter is on code alone, so
        /// matching users in every rent are cleared.
        /// </summary>
        public int ClearUserOpenId(string userCode)
        {
            string str = string.Format("update bas_users set openid='' where code=:code", new object[0]);
            OracleParameter parameter = new OracleParameter(":code", userCode);
            return this.oracleDataAccess.ExecuteNonQuery(str, new OracleParameter[] { parameter });
        }

        /// <summary>
        /// Writes state 1, while ForbiddenUserState writes 0; GetUserInfoList returns this column
        /// to callers.
        /// </summary>
        public int EnableUserState(int userId)
        {
            string str = string.Format("update bas_users set state=1 where userid={0}", userId);
            return this.oracleDataAccess.ExecuteNonQuery(str);
        }

        /// <summary>
        /// Runs the caller's statement and reports true only when it affected at least one row, so
        /// a valid statement that touches nothing yields false.
        /// </summary>
        public bool ExecSqlstr(string sqlstr)
        {
            bool flag = false;
            return (this.oracleDataAccess.ExecuteNonQuery(sqlstr) > 0);
        }

        public int ForbiddenUserState(int userId)
        {
            string str = string.Format("update bas_users set state=0 where userid={0}", userId);
            return this.oracleDataAccess.ExecuteNonQuery(str);
        }

        /// <summary>
        /// Reads bas_version by the given id, and the scalar goes through TypeConverter.ObjectToStr
        /// whether a row was found or not.
        /// </summary>
        public string GetBasVersionName(int systemTypeId)
        {
            string str = "";
            string str2 = string.Format("select name from bas_version where id={0}", systemTypeId);
            return TypeConverter.ObjectToStr(this.oracleDataAccess.ExecuteScalar(str2));
        }

        /// <summary>
        /// Returns up to four rows, one per listed parameter id, each as an (id, Value) pair. No
        /// order is applied, so callers must pick rows by id. Unlike the user lookups, Tables[0] is
        /// returned without a null or empty check.
        /// </summary>
        public DataTable GetLocation(int rentid, int chainid)
        {
            DataTable table = new DataTable();
            string str = string.Format(" select id,Value from xt_userparameter where id in ('OpenGeographicPosition','ReceiveLng','ReceiveLat','ReceiveDistance') and RENTID={0} and CHAINID={1}", rentid, chainid);
            return this.oracleDataAccess.ExecuteDataSet(str).Tables[0];
        }

        /// <summary>
        /// Only an isdelete whose text is exactly "0" counts as active; 1 or any other value gives
        /// false. UpdateRentFlag toggles this same column.
        /// </summary>
        public bool GetRentState(int rentId)
        {
            bool flag = false;
            string str = string.Format("select isdelete from xt_rent where id={0}", rentId);
            return (this.oracleDataAccess.ExecuteScalar(str).ToString() == "0");
        }

        public string GetSmsCodePhoneByRentChain(int rentId, int chainId)
        {
            string str = "";
            string str2 = string.Format("select value from XT_USERPARAMETER where rentid={0} and chainid={1} and id='ReceiveCodePhone'", rentId, chainId);
            return TypeConverter.ObjectToStr(this.oracleDataAccess.ExecuteScalar(str2));
        }

        /// <summary>
        /// Starts from the fallback "12345", which is returned when no parameter row exists. The id
        /// comparison lowers both sides, so it ignores case. The catch only rethrows, so query
        /// errors reach the caller unchanged.
        /// </summary>
        public string GetSysAuthCode(int rentId, int chainId)
        {
            string str = "12345";
            string str2 = string.Format("select value from XT_USERPARAMETER where rentid={0} and chainid={1} and lower(id)=lower('ReceiveAuthenticationCodes')", rentId, chainId);
            try
            {
                DataTable table = this.oracleDataAccess.ExecuteDataSet(str2).Tables[0];
                if (table.Rows.Count > 0)
                {
                    // If several rows match, only the first is used, and the query applies no
                    // order.
                    str = XFrame.Util._c.IfNull(table.Rows[0]["value"]);
                }
                return str;
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetRentInfo(int rentId)
        {
            DataTable table = null;
            // The inner join needs a main chain (ismain=1) for the rent, so a rent without one
            // yields null even though its xt_rent row exists. The left join keeps the row when
            // bas_version has no entry whose id equals the rent id, leaving vname null.
            string str = string.Format("select rt.*,vn.name as vname,c.logo,c.id as chainid from xt_rent rt left join bas_version vn on rt.id=vn.id inner join xt_chain c on rt.id=c.rentid and c.ismain=1 where rt.id={0}", rentId);
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str);
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        /// <summary>
        /// Reads the same isdelete column as GetRentState but returns it as a number, passing -1 as
        /// ObjectToInt's second argument. That value is distinct from the 0 and 1 that
        /// UpdateRentFlag writes.
        /// </summary>
        public int GetRentSysFlag(int rentId)
        {
            string str = string.Format("select isdelete from xt_rent where id={0}", rentId);
            return TypeConverter.ObjectToInt(this.oracleDataAccess.ExecuteScalar(str), -1);
        }

        public DataTable GetUserInfo(string userCode, string userPwd, int rentId)
        {
            DataTable table = null;
            // :code is bound once but used twice, so the value matches either the login code
            // ignoring case or the mobile number exactly. For example, "Admin" matches code
            // "admin", while a mobile number must match character for character.
            string str = string.Format("select userid,password,rentid,code,username,mobile,chainid from bas_users where (lower(code)=lower(:code) or mobile=:code) and password=:password and rentid=:rentid", new object[0]);
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":code", userCode), new OracleParameter(":password", userPwd), new OracleParameter(":rentid", rentId) };
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str, parameters);
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        public DataTable GetUserInfoList(string rentID, string chainID)
        {
            DataTable table = null;
            string str = string.Format("select userid,code,username,lastlogindate,state from v_getAlluserinfo where rentid=:rentid and chainid=:chainid ", new object[0]);
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":rentid", rentID), new OracleParameter(":chainid", chainID) };
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str, parameters);
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        /// <summary>
        /// Slot 0 of the argument array is left null. The inputs fill slots 1 to 4 in order, and
        /// slots 5 and 6 hold "" and 0. The array is positional, so its order must follow the
        /// up_User_GetInFo procedure. This name differs from GetUserInfo only in letter case.
        /// </summary>
        public DataTable GetUserInFo(string strUserId, int intFlag, string strCode, int intRentID, string strOperateLog)
        {
            object[] objArray1 = new object[7];
            objArray1[1] = strUserId;
            objArray1[2] = intFlag;
            objArray1[3] = strCode;
            objArray1[4] = intRentID;
            objArray1[5] = "";
            objArray1[6] = 0;
            return this.oracleDataAccess.ExecuteDataSet("up_User_GetInFo", strOperateLog, objArray1).Tables[0];
        }

        /// <summary>
        /// Same lookup as GetUserInfo without the password condition, so only the code or mobile
        /// and the rent decide the match.
        /// </summary>
        public DataTable GetUserInfoNoPwd(string userCode, int rentId)
        {
            DataTable table = null;
            string str = "select userid,password,rentid,code,username,mobile,chainid from bas_users where (lower(code)=lower(:code) or mobile=:code)  and rentid=:rentid";
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":code", userCode), new OracleParameter(":rentid", rentId) };
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str, parameters);
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        public DataTable GetUsersByCode(string code)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(code))
            {
                return table;
            }
            // Has no rownum limit and no rent filter, so a code shared across rents returns
            // several rows. The version name is aliased Vname.
            string str = string.Format("select bus.code,bus.userid,bus.rentid,bus.chainid,bus.password,bus.username,bus.lastlogindate,bvn.name as Vname \r\n          from bas_users bus left join bas_version bvn on bus.rentid=bvn.id where bus.code=:code", new object[0]);
            OracleParameter parameter = new OracleParameter(":code", code);
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str, new OracleParameter[] { parameter });
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        public DataTable GetUsersByOpenId(string openId)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(openId))
            {
                return table;
            }
            // rownum=1 keeps at most one row when several users share an openid, and which one is
            // unordered. Here the version column stays as name rather than the Vname alias used by
            // GetUsersByCode and GetUsersByUserId, so callers must read it by a different column
            // name.
            string str = string.Format("select bus.code,bus.userid,bus.rentid,bus.chainid,bus.password,bus.username,bus.lastlogindate,bvn.name \r\n          from bas_users bus left join bas_version bvn on bus.rentid=bvn.id where bus.openid=:openid and rownum=1", new object[0]);
            OracleParameter parameter = new OracleParameter(":openid", openId);
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str, new OracleParameter[] { parameter });
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        public DataTable GetUsersByUserId(string userid)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(userid))
            {
                return table;
            }
            string str = string.Format("select bus.code,bus.userid,bus.rentid,bus.chainid,bus.password,bus.username,bus.lastlogindate,bvn.name as Vname \r\n          from bas_users bus left join bas_version bvn on bus.rentid=bvn.id where bus.userid=:userid and rownum=1", new object[0]);
            OracleParameter parameter = new OracleParameter(":userid", userid);
            DataSet set = this.oracleDataAccess.ExecuteDataSet(str, new OracleParameter[] { parameter });
            if (((set != null) && (set.Tables.Count > 0)) && (set.Tables[0].Rows.Count > 0))
            {
                table = set.Tables[0];
            }
            return table;
        }

        /// <summary>
        /// The array order is userid, rentid, chainid, which differs from the method's parameter
        /// order, where chainid comes before rentid. The positions follow the procedure, so they
        /// must not be reordered to match the signature. Slot 0 stays null.
        /// </summary>
        public DataTable GetUserRightsById(int userid, int intchainid, int intrentid)
        {
            object[] objArray1 = new object[4];
            objArray1[1] = userid;
            objArray1[2] = intrentid;
            objArray1[3] = intchainid;
            // Builds the log text passed with the call from the current time, LoginHelper.UserId
            // and the requested user id.
            string oraProName = "   操作时间：" + DateTime.Now + "。";
            oraProName = oraProName + "操作者ID：" + LoginHelper.UserId + "。";
            oraProName = oraProName + "用户ID：" + userid + "。";
            return this.oracleDataAccess.ExecuteDataSet("Up_UserRightByID_GETINFO", "根据id获取用户权限" + oraProName, objArray1).Tables[0];
        }

        public string GetUserSmsCode(int rentId, int chainId, string userCode)
        {
            // Oracle date subtraction gives days, so multiplying by 24 and then 60 gives minutes,
            // which are rounded before the test. A code 29 minutes 20 seconds old rounds to 29 and
            // passes, while one 29 minutes 40 seconds old rounds to 30 and is rejected. The inner
            // query sorts newest first, and the outer rownum=1 then takes only that newest unused
            // code.
            string str = string.Format("select vccode from (select vccode from XT_validcode where userno=:userno and rentid={0} and chainid={1} and vctype='sms_code' and isused=0 and round(to_number(sysdate-createdate)*24*60)<30 order by createdate desc) t where rownum=1", rentId, chainId);
            OracleParameter parameter = new OracleParameter(":userno", userCode);
            return TypeConverter.ObjectToStr(this.oracleDataAccess.ExecuteScalar(str, new OracleParameter[] { parameter }));
        }

        /// <summary>
        /// When ExecuteScalar returns null, the method gives an empty string instead.
        /// </summary>
        public string GetSysValidMobile(int rentid, int chainid)
        {
            string str = string.Format(" select Value from xt_userparameter where id='ReceiveValidCodeMobile' and RENTID={0} and CHAINID={1}", rentid, chainid);
            object obj2 = this.oracleDataAccess.ExecuteScalar(str);
            if (obj2 != null)
            {
                return obj2.ToString();
            }
            return "";
        }

        /// <summary>
        /// Counts users with this code in any rent whose openid is set. Because Oracle treats '' as
        /// NULL, an openid cleared by ClearUserOpenId counts as unbound.
        /// </summary>
        public bool IsBindWXByUserCode(string userCode)
        {
            bool num;
            string str = string.Format("select count(1) from bas_users where code=:code and openid is not null", new object[0]);
            OracleParameter parameter = new OracleParameter(":code", userCode);
            if (TypeConverter.ObjectToInt(this.oracleDataAccess.ExecuteScalar(str, new OracleParameter[] { parameter })) > 0)
            {
                num = true;
            }
            else
            {
                num = false;
            }
            return num;
        }

        /// <summary>
        /// Matches code exactly, so case matters here, unlike GetUserInfo, and the check spans all
        /// rents. The three-argument overload adds the rent condition.
        /// </summary>
        public bool IsExistsUser(string userCode, string userPwd)
        {
            bool num;
            string str = string.Format("select count(1) from bas_users where code=:code and password=:password", new object[0]);
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":code", userCode), new OracleParameter(":password", userPwd) };
            if (TypeConverter.ObjectToInt(this.oracleDataAccess.ExecuteScalar(str, parameters)) > 0)
            {
                num = true;
            }
            else
            {
                num = false;
            }
            return num;
        }

        public bool IsExistsUser(string userCode, string userPwd, int rentId)
        {
            bool num;
            string str = string.Format("select count(1) from bas_users where code=:code and password=:password and rentid=:rentid", new object[0]);
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":code", userCode), new OracleParameter(":password", userPwd), new OracleParameter(":rentid", rentId) };
            if (TypeConverter.ObjectToInt(this.oracleDataAccess.ExecuteScalar(str, parameters)) > 0)
            {
                num = true;
            }
            else
            {
                num = false;
            }
            return num;
        }

        /// <summary>
        /// Checks the xt_rent row itself: the result is true only when the rent with this id
        /// carries this code. bas_users is not consulted.
        /// </summary>
        public bool IsUserInRent(string code, int rentId)
        {
            bool num;
            string str = string.Format("select count(1) from xt_rent where code=:code and id={0}", rentId);
            OracleParameter parameter = new OracleParameter(":code", code);
            if (TypeConverter.ObjectToInt(this.oracleDataAccess.ExecuteScalar(str, new OracleParameter[] { parameter })) > 0)
            {
                num = true;
            }
            else
            {
                num = false;
            }
            return num;
        }

        /// <summary>
        /// Slot 0 stays null, and rentId and chainId fill slots 1 and 2. "aMessage" goes in as the
        /// third argument next to the log text, and the overload's return value is turned into a
        /// string for the caller.
        /// </summary>
        public string InitSysData(int rentId, int chainId)
        {
            object[] objArray1 = new object[3];
            objArray1[1] = rentId;
            objArray1[2] = chainId;
            return this.oracleDataAccess.ExecuteNonQuery("up_Init_Data_allbill", "初始化系统数据", "aMessage", objArray1).ToString();
        }

        public bool UpdateRentFlag(int rentId)
        {
            bool num;
            // Flips the flag: 1 becomes 0, and anything else becomes 1. That includes NULL,
            // because NULL never equals 1 in the CASE. Returns true when a rent row with this id
            // existed and was updated.
            string str = string.Format("update xt_rent set isdelete=(case when isdelete=1 then 0 else 1 end) where id={0}", rentId);
            if (this.oracleDataAccess.ExecuteNonQuery(str) > 0)
            {
                num = true;
            }
            else
            {
                num = false;
            }
            return num;
        }

        /// <summary>
        /// Filters only on code, so every user with this code in any rent is bound to the openid.
        /// The return value is the number of rows changed.
        /// </summary>
        public int UpdateUserOpenId(string openId, string userCode)
        {
            string str = string.Format("update bas_users set openid=:openid where code=:code", new object[0]);
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":openid", openId), new OracleParameter(":code", userCode) };
            return this.oracleDataAccess.ExecuteNonQuery(str, parameters);
        }

        public int UpdateValidCodeUsed(int rentId, int chainId, string userCode, string validCode)
        {
            // Marks every matching row with this code as used, not only the newest one. It applies
            // no age limit; the 30-minute window is enforced only when GetUserSmsCode reads the
            // code.
            string str = string.Format("update XT_validcode set isused=1 where  userno=:userno and rentid={0} and chainid={1} and vctype='sms_code' and vccode=:vccode", rentId, chainId);
            OracleParameter[] parameters = new OracleParameter[] { new OracleParameter(":userno", userCode), new OracleParameter(":vccode", validCode) };
            return this.oracleDataAccess.ExecuteNonQuery(str, parameters);
        }
    }
}
