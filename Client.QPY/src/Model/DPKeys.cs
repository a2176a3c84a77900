/*
 * Holds request parameter names and result item names as constants, plus DPState with the success
 * code. Several values differ only in case or by an underscore: chainId and chainid, rentId and
 * rentid, userId and userid, flagid and flag_id, rdlcid and rdlc_id. These are distinct keys, not
 * interchangeable spellings, so each call must use the one its action expects.
 */
namespace Client.QPY.Model
{
    /// <summary>
    /// 请求参数名和返回结果项名(常量名即其值)
    /// </summary>
    public static class DPKeys
    {
        public const string ReturnInfo = "ReturnInfo";
        public const string RouteTable = "RouteTable";
        public const string StoreTable = "StoreTable";
        public const string TypeID = "TypeID";
        public const string action = "action";
        public const string begindate = "begindate";
        public const string bill_type = "bill_type";
        public const string chainId = "chainId";
        /// <summary>
        /// Ordinal string comparison, the default for Dictionary keys, treats this and chainId as
        /// different keys.
        /// </summary>
        public const string chainid = "chainid";
        public const string customerid = "customerid";
        public const string doc_id = "doc_id";
        public const string docno = "docno";
        public const string enddate = "enddate";
        public const string filed = "filed";
        public const string filedata = "filedata";
        public const string flag = "flag";
        public const string flag_id = "flag_id";
        public const string flagid = "flagid";
        public const string isview = "isview";
        public const string keyword = "keyword";
        public const string localversion = "localversion";
        public const string operation = "operation";
        public const string parameterId = "parameterId";
        public const string printername = "printername";
        public const string rdlc_id = "rdlc_id";
        public const string rdlcid = "rdlcid";
        public const string rentId = "rentId";
        public const string rentid = "rentid";
        public const string report_style = "report_style";
        public const string reportname = "reportname";
        public const string rguid = "rguid";
        public const string routeid = "routeid";
        public const string setdefault = "setdefault";
        public const string store = "store";
        public const string strwhere = "strwhere";
        public const string table = "table";
        public const string token = "token";
        public const string typeid = "typeid";
        public const string userId = "userId";
        public const string usercode = "usercode";
        public const string userid = "userid";
        public const string username = "username";
        public const string userpasscode = "userpasscode";
        public const string utc = "utc";
    }

    /// <summary>
    /// 返回状态
    /// </summary>
    public static class DPState
    {
        /// <summary>
        /// 成功(小于它为失败)
        /// </summary>
        public const int SUCCESS = 1;
    }
}
