/*
 * Wraps tenant records and voucher statistics in stored-procedure calls made through one
 * OracleDataAccess instance, which each BLLRent object creates for itself. Each method copies its
 * inputs into a positional object array, often together with the tenant, chain and user IDs held
 * by LoginHelper, and passes that array with a procedure name to the instance. Most writes also
 * pass an operation-log text and the name "rMessage", and the tenant writes return the call's
 * result as a string. The slot layout of each array has to match its procedure, and most arrays
 * leave their leading slots null, so the inputs start at a fixed offset. A new tenant can be built
 * from the first row of a company DataTable; that row is mapped onto an XT_RENTEntity and then
 * flattened by the entity overload into the insert array.
 */
using System;
using System.Linq;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using XFrame;
using Util = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 租户管理
    /// </summary>
    public class BLLRent
    {
        /// <summary>
        /// Builds an XT_RENTEntity from the first row of companyInfo and hands it to the entity
        /// overload with isGroupproduct fixed at 0. An empty table throws on Rows[0], and any other
        /// rows are ignored. Every column named below must exist, because the DataRow name indexer
        /// throws ArgumentException for an unknown column.
        /// </summary>
        public string AddRentInFo(DataTable companyInfo ,int shardId)
        {
            DataRow dr = companyInfo.Rows[0];
            XT_RENTEntity rentInfo = new XT_RENTEntity();
            rentInfo.CREATER = "0";
            // COMPANYNAME fills both NAME and RENTSIMPLENAME, MOBILE becomes the tenant phone, and
            // STATEDATE becomes BEGINDATE, so the source columns and the entity fields do not line
            // up one to one.
            rentInfo.CODE = Util._c.ToString(dr["CODE"]);
            rentInfo.NAME = Util._c.ToString(dr["COMPANYNAME"]);
            rentInfo.RENTSIMPLENAME = Util._c.ToString(dr["COMPANYNAME"]);
            rentInfo.RENTADDRESS = Util._c.ToString(dr["ADDRESS"]);
            rentInfo.RENTTEL = Util._c.ToString(dr["MOBILE"]);
            rentInfo.RENTFAX = Util._c.ToString(dr["FAX"]);
            rentInfo.RENTURL = string.Empty;
            rentInfo.POSTCODE = Util._c.ToString(dr["POSTCODE"]);
            // The ENCRYPT column is converted to decimal here and is later placed in slot 27 of
            // the insert array.
            rentInfo.ENCRYPT = Util._c.ToDecimal(dr["ENCRYPT"]);
            rentInfo.CONTACTMAN = string.Empty;
            // Fixed defaults for a tenant created from company data: FLAG 1, CHAINNUMBER 1, and
            // zero registered and online users.
            rentInfo.FLAG = 1;
            rentInfo.REMARK = string.Empty;
            rentInfo.CHAINNUMBER = 1;
            rentInfo.REGISTERNUMBER = 0; ;
            rentInfo.ONLINENUMBER = 0; 
            rentInfo.BEGINDATE = Util._c.ToDate(dr["STATEDATE"]);
            rentInfo.ENDDATE = Util._c.ToDate(dr["ENDDATE"]);
            // The ?? operator supplies "1" when the call returns null. The next line also maps an
            // empty string to "1" and trims anything else, so " 3 " is stored as "3".
            string systemTypeId = Util._c.IfNull(dr["SYSTEMTYPEID"]) ?? "1";
            //系统类型，1 询配通；2委卡易；3ERP；4询诺通
            rentInfo.SYSTEMTYPEID = string.IsNullOrEmpty(systemTypeId) ? "1" : systemTypeId .Trim();
            // LOGINFLAG 2, ISOA 0 and ISROLE 1 are fixed for this path. The entity overload copies
            // them into slots 19 to 21.
            rentInfo.LOGINFLAG = 2;
            rentInfo.ISOA = 0;
            rentInfo.ISROLE = 1;
            // COMPANYID becomes the zenberexId in slot 22, NUMBER_OF_USERS goes to slot 24, and
            // PWD goes to slot 26 of the insert array.
            string zenberexId = Util._c.ToString(dr["COMPANYID"]);
            int numOfUsers = Util._c.ToInt(dr["NUMBER_OF_USERS"]);
            string password = Util._c.ToString(dr["PWD"]);
            return AddRentInFo(rentInfo, zenberexId, numOfUsers, 0, shardId, password);
        }

        /// <summary>
        /// 增加租户信息
        /// </summary>
        public string AddRentInFo(XT_RENTEntity rentInFo, string zenberexId, int numOfUsers, int isGroupproduct, int shardId = 0, string password = "")
        {
            // The array has 28 slots. Slot 0 stays null and the values fill slots 1 to 27, in the
            // order up_Rent_Insert reads them, so inserting or moving a slot shifts every later
            // parameter.
            object[] objParas = new object[28];
            objParas[1] = rentInFo.CODE;
            objParas[2] = rentInFo.NAME;
            objParas[3] = rentInFo.RENTSIMPLENAME;
            objParas[4] = rentInFo.RENTADDRESS;
            objParas[5] = rentInFo.RENTTEL;
            objParas[6] = rentInFo.RENTFAX;
            objParas[7] = rentInFo.RENTURL;
            objParas[8] = rentInFo.POSTCODE;
            objParas[9] = rentInFo.FLAG;
            objParas[10] = rentInFo.CREATER;
            objParas[11] = rentInFo.REMARK;
            objParas[12] = rentInFo.CHAINNUMBER;
            objParas[13] = rentInFo.REGISTERNUMBER;
            objParas[14] = rentInFo.ONLINENUMBER;
            objParas[15] = rentInFo.BEGINDATE;
            objParas[16] = rentInFo.ENDDATE;
            objParas[17] = rentInFo.CONTACTMAN;
            objParas[18] = rentInFo.SYSTEMTYPEID;
            objParas[19] = rentInFo.LOGINFLAG;
            objParas[20] = rentInFo.ISOA;
            objParas[21] = rentInFo.ISROLE;
            objParas[22] = zenberexId;
            // ISMAC is read from the entity as it stands. The DataTable overload never sets it, so
            // that path sends whatever value the entity holds by default.
            objParas[23] = rentInFo.ISMAC;
            objParas[24] = numOfUsers;
            objParas[25] = isGroupproduct;
            objParas[26] = password;
            objParas[27] = rentInFo.ENCRYPT;

            // The log text records the time and the LoginHelper user ID. It is appended to a
            // message that names the tenant.
            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            rMessage = rMessage + "操作者ID：" + LoginHelper.UserId + "。";
            // This is the only call in the class that passes a shard ID. With the default shardId
            // of 0 the call still takes the shard overload, unlike the other methods here.
            string strReturnCode = oracleDataAccess.ExecuteNonQuery(shardId
                , "up_Rent_Insert", "[租户管理模块] 添加租户：'" + rentInFo.NAME + "'的信息。" + rMessage, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 根据租户ID初始化管理员密码
        /// </summary>
        public string InitializePassword(string rentId)
        {
            // Two slots: slot 0 stays null and the tenant ID goes in slot 1.
            object[] objParas = new object[2];
            objParas[1] = rentId;

            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            rMessage = rMessage + "操作者ID：" + LoginHelper.UserId + "。";
            // The result of the call is returned as a string, as in the other tenant writes.
            string strReturnCode = oracleDataAccess.ExecuteNonQuery("up_InitializePassword_Update", "[租户管理模块] 初始化管理员密码：'" + rentId + "'的信息。" + rMessage, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 增加租户信息
        /// </summary>
        public string AddRentInFo(string CODE, string NAME, string RENTSIMPLENAME, string RENTADDRESS
            , string RENTTEL, string RENTFAX, string RENTURL, string POSTCODE, string CREATER
            , string REMARK, int CHAINNUMBER, int REGISTERNUMBER, DateTime BEGINDATE, DateTime ENDDATE, string CONTACTMAN)
        {
            // This overload writes to the same up_Rent_Insert procedure but sends 23 slots. Slots
            // 1 to 20 are filled, slots 21 and 22 stay null, and the user count, encryption flag
            // and password slots of the entity overload are not sent.
            object[] objParas = new object[23];
            objParas[1] = CODE;
            objParas[2] = NAME;
            objParas[3] = RENTSIMPLENAME;
            objParas[4] = RENTADDRESS;
            objParas[5] = RENTTEL;
            objParas[6] = RENTFAX;
            objParas[7] = RENTURL;
            objParas[8] = POSTCODE;
            // FLAG is fixed at 1 here instead of being taken from a parameter.
            objParas[9] = 1;
            objParas[10] = CREATER;
            objParas[11] = REMARK;
            objParas[12] = CHAINNUMBER;
            objParas[13] = REGISTERNUMBER;
            // Index 14 is ONLINENUMBER in the entity overload, so this path always stores 100,
            // while AddRentByZenberex stores 0.
            objParas[14] = 100;
            objParas[15] = BEGINDATE;
            objParas[16] = ENDDATE;
            objParas[17] = CONTACTMAN;
            // Slot 18 is the system type string in the entity layout. This path stores "0", while
            // AddRentByZenberex stores "1".
            objParas[18] = "0";
            //系统类型，1 询配通；2委卡易；
            objParas[19] = 2;
            // Slots 19 and 20 correspond to LOGINFLAG and ISOA in the entity overload. Here they
            // are always 2 and 1.
            objParas[20] = 1;

            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            rMessage = rMessage + "操作者ID：" + LoginHelper.UserId + "。";
            string strReturnCode = oracleDataAccess.ExecuteNonQuery("up_Rent_Insert", "[租户管理模块] 添加租户：'" + NAME + "'的信息。" + rMessage, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 凭证统计
        /// </summary>
        public DataSet GetVoucherInFo(string strBeginDate, string strEndDate, string strTypeID, int intFlagID)
        {
            // Slots 0 to 7 stay null and the inputs start at slot 8. Every _Run variant below uses
            // the same offset, with tenant and chain in slots 8 and 9.
            object[] objParas = new object[14];

            // Tenant and chain always come from LoginHelper rather than from the caller, so the
            // query only covers the current login's tenant and chain.
            objParas[8] = LoginHelper.RentID;
            objParas[9] = LoginHelper.ChainId;
            objParas[10] = strBeginDate;
            objParas[11] = strEndDate;
            objParas[12] = strTypeID;
            objParas[13] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucher_Run", objParas);
        }

        /// <summary>
        /// 凭证历史记录
        /// </summary>
        public DataSet GetVoucherInFo_GetInfo(string strBeginDate, string strEndDate, string strTypeID, int intFlagID)
        {
            // The history queries leave only slots 0 and 1 null, so their inputs start at slot 2,
            // not slot 8.
            object[] objParas = new object[8];
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = strBeginDate;
            objParas[5] = strEndDate;
            objParas[6] = strTypeID;
            objParas[7] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucher_GetInFo", objParas);
        }

        /// <summary>
        /// 凭证统计业务员维度
        /// </summary>
        public DataSet GetVoucherInFoByUserID(string strBeginDate, string strEndDate, string strTypeID, string strAuditID, int intFlagID)
        {
            // Same layout as GetVoucherInFo, with the auditor ID inserted at slot 13. This moves
            // intFlagID to slot 14.
            object[] objParas = new object[15];
            objParas[8] = LoginHelper.RentID;
            objParas[9] = LoginHelper.ChainId;
            objParas[10] = strBeginDate;
            objParas[11] = strEndDate;
            objParas[12] = strTypeID;
            objParas[13] = strAuditID;
            objParas[14] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucherByUser_Run", objParas);
        }

        /// <summary>
        /// 凭证统计业务员维度历史记录
        /// </summary>
        public DataSet GetVoucherInFoByUserID_GetInfo(string strBeginDate, string strEndDate, string strTypeID, string strAuditID, int intFlagID)
        {
            // Same as the plain history layout, with the auditor ID added at slot 7 and the flag
            // moved to slot 8.
            object[] objParas = new object[9];
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = strBeginDate;
            objParas[5] = strEndDate;
            objParas[6] = strTypeID;
            objParas[7] = strAuditID;
            objParas[8] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucherByUser_GetInFo", objParas);
        }

        /// <summary>
        /// 凭证统计客户维度
        /// </summary>
        public DataSet GetVoucherInFoByCid(string strBeginDate, string strEndDate, string strTypeID, string strCID, int intFlagID)
        {
            // The customer ID takes slot 13, the slot used for the auditor ID in the user-based
            // variant.
            object[] objParas = new object[15];
            objParas[8] = LoginHelper.RentID;
            objParas[9] = LoginHelper.ChainId;
            objParas[10] = strBeginDate;
            objParas[11] = strEndDate;
            objParas[12] = strTypeID;
            objParas[13] = strCID;
            objParas[14] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucherByCid_Run", objParas);
        }

        /// <summary>
        /// 凭证统计客户维度历史记录
        /// </summary>
        public DataSet GetVoucherInFoByCid_GetInfo(string strBeginDate, string strEndDate, string strTypeID, string strAuditID, int intFlagID)
        {
            // Nine slots. The value passed as strAuditID is placed in slot 7 and the flag in slot
            // 8.
            object[] objParas = new object[9];
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = strBeginDate;
            objParas[5] = strEndDate;
            objParas[6] = strTypeID;
            objParas[7] = strAuditID;
            objParas[8] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucherBycid_GetInFo", objParas);
        }
        /// <summary>
        /// 凭证统计业务员客户所有维度
        /// </summary>
        public DataSet GetVoucherInFoByUserIDAndCid(string strBeginDate, string strEndDate, string strTypeID, string strAuditID, string strCID, int intFlagID)
        {
            // Both dimensions are sent, auditor in slot 13 and customer in slot 14, so the flag
            // moves to slot 15 and the array grows to 16.
            object[] objParas = new object[16];
            objParas[8] = LoginHelper.RentID;
            objParas[9] = LoginHelper.ChainId;
            objParas[10] = strBeginDate;
            objParas[11] = strEndDate;
            objParas[12] = strTypeID;
            objParas[13] = strAuditID;
            objParas[14] = strCID;
            objParas[15] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucherByUserAndCid_Run", objParas);
        }
        /// <summary>
        /// 凭证统计业务员客户所有维度历史记录
        /// </summary>
        public DataSet GetVoucherInFoByUserIDAndCid_GetInfo(string strBeginDate, string strEndDate, string strTypeID, string strAuditID, string strCID, int intFlagID)
        {
            // Ten slots: tenant and chain start at slot 2, with auditor at slot 7, customer at
            // slot 8 and the flag at slot 9.
            object[] objParas = new object[10];
            objParas[2] = LoginHelper.RentID;
            objParas[3] = LoginHelper.ChainId;
            objParas[4] = strBeginDate;
            objParas[5] = strEndDate;
            objParas[6] = strTypeID;
            objParas[7] = strAuditID;
            objParas[8] = strCID;
            objParas[9] = intFlagID;
            return oracleDataAccess.ExecuteDataSet("up_voucherbyuserandcid_GetInFo", objParas);
        }


        /// <summary>
        /// 凭证导入记录
        /// </summary>
        public void InsertVoucherInFo( string strBeginDate, string strEndDate, string TotalAmt, string vocherid, string TypeID,string strCustomerCode,string strBillType)
        {
            // Unlike the other arrays, this one has no empty leading slot. The tenant ID is
            // element 0 and the order of the initializer is the parameter order.
            var parameters = new object[]
            {
                LoginHelper.RentID,
                LoginHelper.ChainId,
                float.Parse(TotalAmt == "" ? "0" : TotalAmt),
                vocherid,
                LoginHelper.UserId,
                TypeID,
                strBeginDate,
                strEndDate,
                strCustomerCode,
                strBillType
            };
          // No log text is passed, and the call's result is discarded.
          oracleDataAccess.ExecuteNonQuery("up_voucher_Import", parameters);
        }
        /// <summary>
        /// 凭证导入记录(业务员维度)
        /// </summary>
        public void InsertVoucherInFo(string strBeginDate, string strEndDate, string TotalAmt, string vocherid, string TypeID, string strCustomerCode,string strAuditerID, string strBillType)
        {
            // Same elements as the plain import, with strAuditerID inserted after the customer
            // code and before the bill type.
            var parameters = new object[]
            {
                LoginHelper.RentID,
                LoginHelper.ChainId,
                float.Parse(TotalAmt == "" ? "0" : TotalAmt),
                vocherid,
                LoginHelper.UserId,
                TypeID,
                strBeginDate,
                strEndDate,
                strCustomerCode,
                strAuditerID,
                strBillType
            };
            oracleDataAccess.ExecuteNonQuery("up_voucherByUser_Import", parameters);
        }
        /// <summary>
        /// 凭证导入记录(客户维度)
        /// </summary>
        public void InsertVoucherInFoByCid(string strBeginDate, string strEndDate, string TotalAmt, string vocherid, string TypeID, string strCustomerCode, string strCid, string strBillType)
        {
            // Same elements as the plain import, with the strCid value inserted after the customer
            // code.
            var parameters = new object[]
            {
                LoginHelper.RentID,
                LoginHelper.ChainId,
                float.Parse(TotalAmt == "" ? "0" : TotalAmt),
                vocherid,
                LoginHelper.UserId,
                TypeID,
                strBeginDate,
                strEndDate,
                strCustomerCode,
                strCid,
                strBillType
            };
            oracleDataAccess.ExecuteNonQuery("up_voucherByCid_Import", parameters);
        }
        /// <summary>
        /// 凭证导入记录(全部维度)
        /// </summary>
        public void InsertVoucherInFoByUserAndCid(string strBeginDate, string strEndDate, string TotalAmt, string vocherid, string TypeID, string strCustomerCode,string strAuditerID, string strCid, string strBillType)
        {
            // Both extra IDs are inserted after the customer code, auditor first and then
            // customer, giving 12 elements.
            var parameters = new object[]
            {
                LoginHelper.RentID,
                LoginHelper.ChainId,
                float.Parse(TotalAmt == "" ? "0" : TotalAmt),
                vocherid,
                LoginHelper.UserId,
                TypeID,
                strBeginDate,
                strEndDate,
                strCustomerCode,
                strAuditerID,
                strCid,
                strBillType
            };
            oracleDataAccess.ExecuteNonQuery("up_voucherByUserAndCid_Import", parameters);
        }   
     

        /// <summary>
        /// Field initializers run before any constructor body, so this instance exists before any
        /// method is called even though it is declared here. It is shared by every call on the same
        /// BLLRent object.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 添加注册租户
        /// </summary>
        public string AddRentByZenberex(string CODE, string NAME, string RENTSIMPLENAME, string RENTADDRESS,
            string RENTTEL, string RENTFAX, string RENTURL, string POSTCODE, string CREATER, string REMARK,
            int CHAINNUMBER, int REGISTERNUMBER, DateTime BEGINDATE, DateTime ENDDATE, string CONTACTMAN)
        {
            // Same 23-slot layout as the string-based AddRentInFo. Slots 21 and 22 stay null here
            // as well.
            object[] objParas = new object[23];
            objParas[1] = CODE;
            objParas[2] = NAME;
            objParas[3] = RENTSIMPLENAME;
            objParas[4] = RENTADDRESS;
            objParas[5] = RENTTEL;
            objParas[6] = RENTFAX;
            objParas[7] = RENTURL;
            objParas[8] = POSTCODE;
            objParas[9] = 1;
            objParas[10] = CREATER;
            objParas[11] = REMARK;
            objParas[12] = CHAINNUMBER;
            objParas[13] = REGISTERNUMBER;
            // The online number slot is 0 here, against 100 in the other string-based insert.
            objParas[14] = 0;
            objParas[15] = BEGINDATE;
            objParas[16] = ENDDATE;
            objParas[17] = CONTACTMAN;
            objParas[18] ="1";// 系统类型，1询配通、2委卡易
            objParas[19] = 2;
            objParas[20] = 1;

            // This log text carries only the time, without the operator ID that the other writes
            // append.
            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            string strReturnCode = oracleDataAccess.ExecuteNonQuery("up_Rent_Insert", "[租户管理模块]（通过询配开通SaaS） 添加租户：'" + NAME + "'的信息。" + rMessage, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 修改租户信息
        /// </summary>
        public string EditRentInFo(XT_RENTEntity objRentInFo, string ZenberexCode, int USERNUMBER, int ISGROUPPRODUCT)
        {
            // The update layout inserts the tenant ID at slot 12, so every later field sits one
            // slot after its place in the insert array. For example, CHAINNUMBER is slot 12 in the
            // insert but slot 13 here. ENCRYPT and password are not sent.
            object[] objParas = new object[27];
            objParas[1] = objRentInFo.CODE;
            objParas[2] = objRentInFo.NAME;
            objParas[3] = objRentInFo.RENTSIMPLENAME;
            objParas[4] = objRentInFo.RENTADDRESS;
            objParas[5] = objRentInFo.RENTTEL;
            objParas[6] = objRentInFo.RENTFAX;
            objParas[7] = objRentInFo.RENTURL;
            objParas[8] = objRentInFo.POSTCODE;
            objParas[9] = objRentInFo.FLAG;
            objParas[10] = objRentInFo.CREATER;
            objParas[11] = objRentInFo.REMARK;
            objParas[12] = objRentInFo.ID;
            objParas[13] = objRentInFo.CHAINNUMBER;
            objParas[14] = objRentInFo.REGISTERNUMBER;
            objParas[15] = objRentInFo.ONLINENUMBER;
            objParas[16] = objRentInFo.BEGINDATE;
            objParas[17] = objRentInFo.ENDDATE;
            objParas[18] = objRentInFo.CONTACTMAN;
            objParas[19] = objRentInFo.SYSTEMTYPEID;
            objParas[20] = objRentInFo.LOGINFLAG;
            objParas[21] = objRentInFo.ISOA;
            objParas[22] = objRentInFo.ISROLE;
            objParas[23] = ZenberexCode;
            objParas[24] = objRentInFo.ISMAC;
            objParas[25] = USERNUMBER;
            objParas[26] = ISGROUPPRODUCT;

            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            rMessage = rMessage + "操作者ID：" + LoginHelper.UserId + "。";
            // The tenant ID is added to the log text so the log identifies which row was changed.
            rMessage = rMessage + "ID：" + objRentInFo.ID + "。";
            string strReturnCode = oracleDataAccess.ExecuteNonQuery("up_Rent_Edit", "[租户管理模块] 修改租户：'" + objRentInFo.NAME + "'的信息。" + rMessage, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 根据租户ID查询租户信息
        /// </summary>
        public DataTable GetRentInFoByRentId(string strRentID)
        {
            // The empty DataTable is replaced by the result of the next call. The lookup uses flag
            // 1, and its log text names the tenant ID.
            DataTable dtRentInfo = new DataTable();
            dtRentInfo = GetRentInFo(strRentID, 1,"浏览租户ID'" + strRentID + "'的详细信息");
            return dtRentInfo;
        }

        /// <summary>
        /// 根据租户ID删除租户信息
        /// </summary>
        public string DeleteRentInFoByRentId(string strRentID)
        {
            // Slot 0 stays null and the tenant ID goes in slot 1.
            object[] objParas = new object[2];
            objParas[1] = strRentID;

            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            rMessage = rMessage + "操作者ID：" + LoginHelper.UserId + "。";
            string strReturnCode = oracleDataAccess.ExecuteNonQuery("up_Rent_Delete", "[密钥管理模块] 删除密钥ID为：'" + strRentID + "'的信息。" + rMessage, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 租户信息
        /// </summary>
        public DataTable GetRentInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // The paging helper reports the page count through a ref int. That value is turned
            // into the caller's string, so 7 pages become "7".
            int intPageCount = 0;
            IPageDataHandle oPage = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The view name, filter, sort field and direction go to DataHandleHelper unchanged.
            // strWhereCondition is passed as given, so the caller controls the filter text.
            dt = oPage.GetDataObject("v_getRentInFo", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询租户信息");
            PageCount = intPageCount.ToString();
            return dt;
        }


        /// <summary>
        /// 判断租户编码是否存在
        /// </summary>
        public bool ValidateRentCodeIsExit(string strRentCode,string strRentId)
        {
            // Slot 1 holds the tenant ID and slot 2 the code. The first cell of the first row of
            // the first table decides the result.
            string strReturnValue = "0";
            object[] objParas = new object[3];
            objParas[1] = strRentId;
            objParas[2] = strRentCode;
            // An empty result set throws on Tables[0] or Rows[0] rather than returning false.
            strReturnValue = oracleDataAccess.ExecuteDataSet("up_Rent_ValidateRentCodeIsExit", objParas).Tables[0].Rows[0][0].ToString();
            // Only the exact text "0" means the code is not in use. Any other value, including an
            // empty string from DBNull, returns true.
            if (strReturnValue == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 租户信息
        /// </summary>
        public DataTable GetRentInFo(string strRentId, int intFlag, string strOperateLog)
        {
            // The tenant ID is converted to int before it is sent. The date in slot 3 is formatted
            // by ToShortDateString, so its text depends on the current culture.
            object[] objParas = new object[4];
            objParas[1] = Util._c.ToInt(strRentId);
            objParas[2] = intFlag;
            objParas[3] = System.DateTime.Now.ToShortDateString();
            // Only the first table of the returned DataSet is used.
            return oracleDataAccess.ExecuteDataSet("up_Rent_GetInFo", strOperateLog, objParas).Tables[0];
        }

        /// <summary>
        /// 租户信息绑定DropDownList
        /// </summary>
        /// <param name="ddlRent"></param>
        public void GetRentInFo(System.Web.UI.WebControls.DropDownList ddlRent)
        {
            // No argument selects flag 2. The overload with an int selects flag 4 and the one with
            // a string selects flag 3. In all three the tenant ID is "0" and the list shows code
            // with id as the value.
            DataTable dt = new DataTable();
            dt = GetRentInFo("0", 2, "");
            ddlRent.DataSource = dt;
            ddlRent.DataTextField = "code";
            ddlRent.DataValueField = "id";
            ddlRent.DataBind();
        }

        /// <summary>
        /// 租户信息绑定DropDownList
        /// </summary>
        public void GetRentInFo(System.Web.UI.WebControls.DropDownList ddlRent,int intFlag)
        {
            // The call uses flag 4 whatever value intFlag has.
            DataTable dt = new DataTable();
            dt = GetRentInFo("0", 4, "");
            ddlRent.DataSource = dt;
            ddlRent.DataTextField = "code";
            ddlRent.DataValueField = "id";
            ddlRent.DataBind();
        }
        /// <summary>
        /// 租户信息绑定DropDownList
        /// </summary>
        public void GetRentInFo(System.Web.UI.WebControls.DropDownList ddlRent, string strFlag)
        {
            DataTable dt = new DataTable();
            // The string overload uses flag 3, whatever strFlag contains.
            dt = GetRentInFo("0", 3, "");
            ddlRent.DataSource = dt;
            ddlRent.DataTextField = "code";
            ddlRent.DataValueField = "id";
            ddlRent.DataBind();
        }

        /// <summary>
        /// 合并租户
        /// </summary>
        public string RentIDMerge(string NewRentID, string OldRentID)
        {
            // The order matters: the new tenant ID goes in slot 1 and the old one in slot 2, and
            // the log text names both.
            object[] objParas = new object[3];
            objParas[1] = NewRentID;
            objParas[2] = OldRentID;

            string rMessage = "   操作时间：" + System.DateTime.Now + "。";
            rMessage = rMessage + "操作者ID：" + LoginHelper.UserId + "。";
            string strReturnCode = oracleDataAccess.ExecuteNonQuery("UP_UpRentID_Edit", "合并租户。老租户ID为：" + OldRentID + "。新租户ID为：" + NewRentID, "rMessage", objParas).ToString();
            return strReturnCode;
        }

        /// <summary>
        /// 租户信息
        /// </summary>
        public DataTable GetRentsecretkeyInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Same paging pattern as GetRentInFo, over the v_rentsecretkeyinfo view, with the page
            // count returned as a string.
            int intPageCount = 0;
            IPageDataHandle oPage = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = oPage.GetDataObject("v_rentsecretkeyinfo", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询租户信息");
            PageCount = intPageCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据租户ID查询独立加密信息
        /// </summary>
        /// <param name="strRentID">租户ID</param>
        /// <returns>Table</returns>
        public DataTable GetRentsecretInFo(string strRentID)
        {
            // The tenant ID is converted to int before it is placed in slot 1.
            object[] objParas = new object[2];
            objParas[1] = Util._c.ToInt(strRentID);
            // The log text records the time, the operator ID and the ID that was passed in.
            string strOperateLog = "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "系统帮助信息ID：" + strRentID;
            return oracleDataAccess.ExecuteDataSet("up_rentsecretkey_GetInFo", strOperateLog, objParas).Tables[0];
        }

        /// <summary>
        /// 凭证统计管理设置
        /// </summary>
        public DataSet GetVoucherInFoManage(string strBeginDate, string strEndDate, int intTypeID, string strAuditID, string strCID, int intFlagID, string strBillCode, string strAmt,string strOrderBy)
        {
            // Unlike the older voucher queries, tenant and chain are converted to int here, and
            // the inputs start at slot 2 with the sort text last at slot 12.
            object[] objParas = new object[13];
            objParas[2] = Util._c.ToInt(LoginHelper.RentID);
            objParas[3] = Util._c.ToInt(LoginHelper.ChainId);
            objParas[4] = strBeginDate;
            objParas[5] = strEndDate;
            objParas[6] = intTypeID;
            objParas[7] = strAuditID;
            objParas[8] = strCID;
            objParas[9] = intFlagID;
            objParas[10] = strBillCode;
            objParas[11] = strAmt;
            objParas[12] = strOrderBy;
            return oracleDataAccess.ExecuteDataSet("up_voucher_GetInFoNew", objParas);
        }

        /// <summary>
        /// Builds exactly the same 13-slot array as GetVoucherInFoManage and differs only in the
        /// procedure it calls, up_voucher_GetInFoNew_bk.
        /// </summary>
        public DataSet GetVoucherInFoManageByAnXin(string strBeginDate, string strEndDate, int intTypeID, string strAuditID, string strCID, int intFlagID, string strBillCode, string strAmt, string strOrderBy)
        {
            object[] objParas = new object[13];
            objParas[2] = Util._c.ToInt(LoginHelper.RentID);
            objParas[3] = Util._c.ToInt(LoginHelper.ChainId);
            objParas[4] = strBeginDate;
            objParas[5] = strEndDate;
            objParas[6] = intTypeID;
            objParas[7] = strAuditID;
            objParas[8] = strCID;
            objParas[9] = intFlagID;
            objParas[10] = strBillCode;
            objParas[11] = strAmt;
            objParas[12] = strOrderBy;
            return oracleDataAccess.ExecuteDataSet("up_voucher_GetInFoNew_bk", objParas);
        }

        /// <summary>
        /// 增加凭证统计历史信息
        /// </summary>
        public string AddVoucherInFoManage(int intbillid,string strbilltype,int intVoucherid,float fTotalAmt,string strbillname,int intflagid,string strdocno,float ffamt,int intvochertypeid,string strbillcode,string strdates,int intcustomerid,int intvochernum,float finamt, string strPeriod)
        {
            // Nineteen slots with slot 0 null. Tenant, chain and user are converted to int and
            // placed in slots 3 to 5, between the bill type and the voucher ID.
            object[] objParas = new object[19];
            objParas[1] = intbillid;
            objParas[2] = strbilltype;
            objParas[3] = Util._c.ToInt(LoginHelper.RentID);
            objParas[4] = Util._c.ToInt(LoginHelper.ChainId);
            objParas[5] = Util._c.ToInt(LoginHelper.UserId);
            objParas[6] = intVoucherid;
            objParas[7] = fTotalAmt;
            objParas[8] = strbillname;
            objParas[9] = intflagid;
            objParas[10] = strdocno;
            objParas[11] = ffamt;
            objParas[12] = intvochertypeid;
            objParas[13] = strbillcode;
            objParas[14] = strdates;
            objParas[15] = intcustomerid;
            objParas[16] = intvochernum;
            objParas[17] = finamt;
            objParas[18] = strPeriod;
            // The log text is fixed and does not carry the time or operator ID used by the tenant
            // writes.
            return oracleDataAccess.ExecuteNonQuery("up_voucher_Insert", "新增凭证历史记录", "rMessage", objParas).ToString();
        }

        /// <summary>
        /// 是否系统配置租户
        /// </summary>
        public bool IsSystem(int rentId)
        {
            // The int rentId is formatted directly into the SQL text instead of being passed as a
            // parameter.
            var strSql = string.Format(@"
                   select t.issystem from xt_rent t where t.id={0}
                   ",rentId);
            // Returns true only when the scalar result converts to 1.
            return Util._c.ToInt(oracleDataAccess.ExecuteScalar(strSql)) == 1;
        }
    }
}
