/*
 * Handles online stock in/out requests through paged reads from the v_onlinestore view, lookups
 * that build SQL text, and stored procedures for insert, edit and delete. Lookups limit results to
 * LoginHelper's RentID and ChainId and escape caller text with SqlQuote before formatting it into
 * SQL. The class also keeps per-user tags in stk_clientlogininfo. ClientLoginInfoUpdate adds a
 * user's tag the first time the user is seen, and GetClientLoginTag collects the tags related to a
 * stock document as a small JSON object. The data access object is chosen once in a constructor
 * and used by every direct query.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Stock;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    /// <summary>
    /// Summary description for BLLOnlineStore
    /// </summary>
    public class BLLOnlineStore
    {
        /// <summary>
        /// Set by one of the two constructors and not changed afterwards.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;

        /// <summary>
        /// Builds the data access from the given rent id string, converted with ToInt, instead of
        /// using the default; the second argument is passed as 1.
        /// </summary>
        public BLLOnlineStore(string strRentId)
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(strRentId.ToInt(), 1);
        }

        public BLLOnlineStore()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the '...' literal it is formatted
        /// into; for example, a'b becomes a''b. Null passes through as null, which string.Format
        /// writes as an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Unlike the other list readers in these classes, pageCount here is an int and receives
        /// the total record count.
        /// </summary>
        public DataTable GetOnlineStoreInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int recordCount = 0;
            IPageDataHandle myPageDataHandle = new DataHandleHelper();
            DataTable objTable = myPageDataHandle.GetDataObject("v_onlinestore", ref recordCount, pageIndex,
                  strWhereCondition, sortField, sortDirectory, "获取在线申请出入库信息", pageSize);
            pageCount = recordCount;
            return objTable;
        }

        /// <summary>
        /// Asks for page 1 with a page size of 1, so at most one row comes back. The id is compared
        /// as a quoted text literal, and the record count is discarded.
        /// </summary>
        public DataTable GetOnlineStoreById(string id)
        {
            string strWhere = string.Format(" AND Id='{0}' AND rentid='{1}' AND chainid='{2}'", SqlQuote(id), LoginHelper.RentID, LoginHelper.ChainId);
            int pageCount = 0;
            DataTable objTable = GetOnlineStoreInfo(ref pageCount, 1, strWhere, "", "", 1);
            return objTable;
        }


        /// <summary>
        /// Same single-row lookup as GetOnlineStoreById, matching refbillid instead of Id.
        /// </summary>
        public DataTable GetOnlineStoreByRefBillId(string id)
        {
            string strWhere = string.Format(" AND refbillid='{0}' AND rentid='{1}' AND chainid='{2}'", SqlQuote(id), LoginHelper.RentID, LoginHelper.ChainId);
            int pageCount = 0;
            DataTable objTable = GetOnlineStoreInfo(ref pageCount, 1, strWhere, "", "", 1);
            return objTable;
        }


        /// <summary>
        /// Finds online store records whose refbillid points to a sale whose own refbillid equals
        /// id. The join repeats rent and chain, so rows with a different rent or chain cannot
        /// match. Returns null when the query yields no DataSet or no tables.
        /// </summary>
        public DataTable GetOnlineStoreBySORefBillId(string id)
        {
            string strsql = string.Format(@" select sos_.*,logisticsid,logisticsname from stk_onlinestore sos_
join sal_sale ss_
on sos_.refbillid=ss_.id
and sos_.rentid=ss_.rentid
and sos_.chainid=ss_.chainid
where ss_.refbillid='{0}' and ss_.rentid={1} and ss_.chainid={2}", SqlQuote(id), LoginHelper.RentID, LoginHelper.ChainId);
            DataSet objds = _oracleDataAccess.ExecuteDataSet(strsql);
            return (objds != null && objds.Tables.Count > 0) ? objds.Tables[0] : null;
        }


        /// <summary>
        /// Runs inside the caller's objTransaction, so commit or rollback is left to the caller. A
        /// DeliverId of 0 is sent as null, and the two nulls after the user id keep the later
        /// values in their positions.
        /// </summary>
        public string AddOnlineStoreInfo(STK_OnlineStoreEntiy entity, System.Data.Common.DbTransaction objTransaction)
        {
            object[] paras ={
                               null,entity.StoreId,entity.Dates,entity.Remark,
                               LoginHelper.UserId.ToInt(),null,null,entity.IOFlag,
                               entity.DeliverId!=0?new decimal?(entity.DeliverId):null,
                               entity.DeliverAdd,
                               LoginHelper.RentID.ToInt(),
                               LoginHelper.ChainId.ToInt(),
                               entity.RefBillId,entity.RefBillCode,entity.RefBillType,entity.DeliverName,entity.Tel,entity.Receiver
            };

            string strOperateLog = string.Format("在线申请出入库。 操作时间：{0}。操作者ID：{1}。", DateTime.Now, LoginHelper.UserId);

            string strReturn = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_stkonlinestore_insert", strOperateLog, "rMessage", paras).ToString();
            return strReturn;
        }

        /// <summary>
        /// The checker id and check time are filled only when IsCheck is 1 and State is 1;
        /// otherwise both are sent as null. For example, IsCheck 1 with State 0 sends nulls. When
        /// DeliverId is 0, the deliver id and the address are both sent as null, so any address on
        /// the entity is dropped.
        /// </summary>
        public string EditOnlineStoreInfo(STK_OnlineStoreEntiy entity)
        {
            object[] paras ={
                                null,entity.ID, entity.StoreId, entity.Dates, entity.Remark,
                               entity.State, (entity.IsCheck==1 && entity.State==1)?new int?(LoginHelper.UserId.ToInt()):null, (entity.IsCheck==1 && entity.State==1)?new DateTime?(DateTime.Now):null,
                               (entity.DeliverId != 0) ? new decimal?(entity.DeliverId) : null,
                               (entity.DeliverId != 0) ? entity.DeliverAdd : null,
                                LoginHelper.RentID.ToInt(),
                                LoginHelper.ChainId.ToInt(),
                                                   entity.IsCheck,

                               entity.DeliverName,entity.Tel,entity.Receiver
            };

            string strOperateLog = string.Format("更新在线申请出入库主表信息。 操作时间：{0}。操作者ID：{1}。主表ID：{2}", DateTime.Now, LoginHelper.UserId, entity.ID);

            string strReturn = _oracleDataAccess.ExecuteNonQuery("up_stkonlinesotre_edit", strOperateLog, "rMessage", paras).ToString();
            return strReturn;
        }

        /// <summary>
        /// id, RentID and ChainId are all converted to int before the call.
        /// </summary>
        public string DeleteOnlineStoreInfo(string id)
        {
            object[] paras ={
                               null,id.ToInt(),
                               LoginHelper.RentID.ToInt(),
                               LoginHelper.ChainId.ToInt()
            };

            string strOperateLog = string.Format(" 删除在线申请出入库记录。操作时间{0}。操作者ID：{1}。主表ID：{2}。", DateTime.Now, LoginHelper.UserId, id);

            string strRreturn = _oracleDataAccess.ExecuteNonQuery("up_StkOnlineStore_Delete", strOperateLog, "rMessage", paras).ToString();
            return strRreturn;
        }

        /// <summary>
        /// The subquery stands where other calls pass a view name. It joins sign-in rows to store
        /// and user names and is already limited to the current rent and chain, so strWhere only
        /// narrows it further. Rows are sorted by sign time, newest first.
        /// </summary>
        public DataTable GetSignStore(string strWhere, int pageIndex, int pageSize, ref int recordCount)
        {
            IPageDataHandle objDataHandle = new DataHandleHelper();
            string subQuery = string.Format(@" (select  this_.*,bs_.name as storename,bu_.username  from stk_otherstoragesignin this_ join  bas_store bs_ on this_.rentid=bs_.rentid and this_.chainid=bs_.chainid and this_.storeid=bs_.id join bas_users bu_ on this_.userid=bu_.userid and this_.rentid=bu_.rentid and this_.chainid=bu_.chainid where this_.rentid={0} and this_.chainid={1}) ",LoginHelper.RentID,LoginHelper.ChainId);
            DataTable objTable = objDataHandle.GetDataObject(subQuery, ref recordCount, pageIndex, strWhere, "signtime desc", "", "", pageSize);
            return objTable;
        }

        /// <summary>
        /// Returns the new tag when a row was inserted, and an empty string when the user already
        /// has a row for this rent and chain.
        /// </summary>
        public string ClientLoginInfoUpdate(string usercode, string rentid, string chainid)
        {
            string strtag = "";
            try
            {
                // The existence check formats quoted values into the SQL text, while the insert
                // below uses bind parameters.
                string strQuery = string.Format(" select count(1) from stk_clientlogininfo sl_ where sl_.userid='{0}' and sl_.rentid='{1}' and sl_.chainid='{2}'", SqlQuote(usercode), SqlQuote(rentid), SqlQuote(chainid));
                string rtncount = _oracleDataAccess.ExecuteScalar(strQuery).ToString();
                int intResult = 1;
                if (rtncount.ToInt() <= 0)
                {
                    // The tag joins usercode, rentid and chainid, after turning hyphens in chainid
                    // into spaces and trimming outer spaces. For example, "u1", "5" and "-3" give
                    // "u153". Inner spaces stay, so a chainid of "3-4" contributes "3 4".
                    strtag = string.Format("{0}{1}{2}", usercode, rentid, chainid.Replace('-', ' ').Trim());

                    string strSql = string.Format(@" insert into stk_clientlogininfo(tag,userid,rentid,chainid) values(:tag,:userid,:rentid,:chainid)");
                    System.Data.OracleClient.OracleParameter[] logparms ={
                        new OracleParameter(":tag",strtag),
                           new OracleParameter(":userid",usercode),
                           new OracleParameter(":rentid",rentid),
                           new OracleParameter(":chainid",chainid)
                    };

                    intResult = _oracleDataAccess.ExecuteNonQuery(strSql, logparms);
                }
            }
            catch (Exception ex)
            {
                // Any failure surfaces as a new Exception carrying the original message.
                throw new Exception(ex.Message);
            }
            return strtag;
        }

        /// <summary>
        /// Returns {"alias":[...]} with the tags of users tied to the stock document docno, or an
        /// empty string when no tag matches. The rule is chosen by the user parameters
        /// IsCheckDynamicEtc and IsReadUserStore, read for the current chain and rent.
        /// </summary>
        public string GetClientLoginTag(string docno)
        {
            string strJson = "";
            try
            {
                BLLUserParameters bllUserParas = new BLLUserParameters();
                string strResult = bllUserParas.GetUserParamsById("IsCheckDynamicEtc", LoginHelper.ChainId, LoginHelper.RentID);
                string strSql = "";
                // When IsCheckDynamicEtc is "0" and IsReadUserStore is "1", the query picks users
                // whose assigned stores include a warehouse on the document's detail lines. When
                // IsReadUserStore is anything else, it picks every tag of the rent, whatever the
                // docno.
                if (strResult == "0")
                {//动态判断
                    string strIsReadUserStore = bllUserParas.GetUserParamsById("IsReadUserStore", LoginHelper.ChainId, LoginHelper.RentID);
                    if (strIsReadUserStore == "1")
                    {
                        // Although bas_userstore is left-joined, the exists clause compares
                        // bs_.whid, so users without an assigned store drop out.
                        strSql = string.Format(@" select sl_.tag from stk_clientlogininfo sl_
join bas_users bu_
on sl_.userid=bu_.code
and sl_.rentid=bu_.rentid
left join bas_userstore bs_
on bu_.userid=bs_.userid
and bu_.rentid=bs_.rentid
where  sl_.rentid={1}
and  exists(
select sd_.whid from stk_otherinoutdetail sd_ 
join stk_otherinout so_ 
on sd_.mid=so_.id 
and sd_.rentid=so_.rentid 
and sd_.chainid=so_.chainid 
where sd_.whid=bs_.whid and so_.docno='{0}' and so_.rentid={1} and so_.chainid={2})", SqlQuote(docno), LoginHelper.RentID, LoginHelper.ChainId);

                    }
                    else
                    {
                        strSql = string.Format(@" select sl_.tag from stk_clientlogininfo sl_
where  sl_.rentid={0}", LoginHelper.RentID, LoginHelper.ChainId);

                    }
                }
                else
                {
                    // Any other IsCheckDynamicEtc value picks users who signed in today, comparing
                    // trunc dates, at a store that appears as a warehouse on the document's detail
                    // lines.
                    strSql = string.Format(@" select sl_.tag from stk_clientlogininfo sl_
join bas_users bs_
on sl_.userid=bs_.code
and sl_.rentid=bs_.rentid
join stk_otherstoragesignin  so_
on bs_.userid=so_.userid
and bs_.rentid=so_.rentid
where trunc(so_.signtime)=trunc(sysdate)
and sl_.rentid={1}
and  exists(
select sd_.whid from stk_otherinoutdetail sd_ 
join stk_otherinout oi_ 
on sd_.mid=oi_.id 
and sd_.rentid=oi_.rentid 
and sd_.chainid=oi_.chainid 
where sd_.whid=so_.storeid and oi_.docno='{0}' and oi_.rentid={1} and oi_.chainid={2})", SqlQuote(docno), LoginHelper.RentID, LoginHelper.ChainId);


                }


                // Only the first column of each row is used as the tag.
                DataTable objdt = _oracleDataAccess.ExecuteDataSet(strSql).Tables[0];
                if (objdt != null && 0 < objdt.Rows.Count)
                {
                    foreach (DataRow objDr in objdt.Rows)
                    {
                        // Each tag is quoted and followed by a comma, and the trailing comma is
                        // cut below; rows "a" and "b" give {"alias":["a","b"]}.
                        strJson = strJson + string.Format("\"{0}\",", objDr[0]);
                    }
                    strJson = string.Concat(new object[] {
                "{\"alias\":[",
                strJson.Substring(0, strJson.Length - 1),
                "]}"
            });

                }
            }
            catch (Exception ex)
            {
                // Rethrows the same way as ClientLoginInfoUpdate.
                throw new Exception(ex.Message);
            }
            return strJson;
        }
    }
}
