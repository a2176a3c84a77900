/*
 * Handles membership cards. Adding, saving, deleting, opening, topping up and voiding go through
 * up_MBR_MEMBER procedures. Card lists, card ledgers and card details are read page by page
 * through DataHandleHelper. Each write fills a positional object array with RentID and ChainId
 * (and, in most writes, the login's UserId), calls ExecuteNonQuery with "rMessage", and returns
 * the result as text; only the top-up joins a caller's DbTransaction. The reads prefix the where
 * text with LoginHelper.whereSQL, and the ID and code lookups append their own " and ..." filters
 * to it.
 */
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Member;
namespace Zenberex.VCS_SAAS.BLL.Member
{
    /// <summary>
    /// 描 述 ：会员卡BLL（联系会员卡业务逻辑层）
    /// 功能说明：对会员卡的操作相关方法如：增，删，改，查和数据处理，验证等. 
    /// 创建日期：2011年02月
    /// 更新时间：2011年02月
    /// </summary>
    public class BLLMember
    {
        //OracleDataAccess类的实例化，该类为与数据库交互层
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region[添加会员卡]
        /// <summary>
        /// 添加会员卡
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string insert(MBR_MEMBEREntity ent)
        {
            // Unlike the other writes, this array is filled from slot 0 through 11, leaving slot
            // 12 unset. The operator comes from LoginHelper.UserId, not from the entity.
            object[] objValue = new object[13];
            objValue[0] = LoginHelper.RentID;
            objValue[1] = LoginHelper.ChainId;
            objValue[2] = ent.MEMBERCODE;
            objValue[3] = ent.MBRCLASSID;
            objValue[4] = ent.CARID;
            objValue[5] = ent.VALIDDATEBEGIN;
            objValue[6] = ent.VALIDDATEEND;
            objValue[7] = ent.PAYMENTID;
            objValue[8] = ent.ACCOUNTID;
            objValue[9] = LoginHelper.UserId;
            objValue[10] = ent.GUIDEID;
            objValue[11] = ent.EMPID;
            string strval = oracleDataAccess.ExecuteNonQuery("up_MBR_MEMBER_insert", "新增。", "rMessage", objValue).ToString();
            return strval;

        }
        #endregion
        #region[保存会员卡]
        /// <summary>
        /// 保存会员卡
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string save(MBR_MEMBEREntity ent)
        {
            // Also filled from slot 0. MEMBERID replaces MBRCLASSID, which is not among the values
            // sent, and MEMBERCODE moves to slot 11.
            object[] objValue = new object[13];
            objValue[0] = LoginHelper.RentID;
            objValue[1] = LoginHelper.ChainId;
            objValue[2] = ent.MEMBERID;
            objValue[3] = ent.CARID;
            objValue[4] = ent.VALIDDATEBEGIN;
            objValue[5] = ent.VALIDDATEEND;
            objValue[6] = ent.PAYMENTID;
            objValue[7] = ent.ACCOUNTID;
            objValue[8] = LoginHelper.UserId;
            objValue[9] = ent.GUIDEID;
            objValue[10] = ent.EMPID;
            objValue[11] = ent.MEMBERCODE;
            string strval = oracleDataAccess.ExecuteNonQuery("up_MBR_MEMBER_edit", "保存。", "rMessage", objValue).ToString();
            return strval;

        }
        #endregion
        #region[删除会员卡]
        /// <summary>
        /// 删除会员卡
        /// </summary>
        /// <param name="Memberid"></param>
        /// <returns></returns>
        public string delete(string Memberid)
        {
            // Filled from slot 1, with no operator ID. Memberid is written into the log text as
            // given.
            object[] objValue = new object[4];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = Memberid;
            string strval = oracleDataAccess.ExecuteNonQuery("up_MBR_MEMBER_delete", "删除会员卡ID为'" + Memberid + "'的信息", "rMessage", objValue).ToString();
            return strval;

        }
        #endregion
        #region[开卡]

        /// <summary>
        /// 开卡
        /// </summary>
        /// <param name="Memberid"></param>
        /// <returns></returns>
        public string open(string Memberid)
        {
            // RentID, ChainId, the card ID and the operator fill slots 1 to 4.
            object[] objValue = new object[5];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = Memberid;
            objValue[4] = LoginHelper.UserId;
            string strval = oracleDataAccess.ExecuteNonQuery("up_MBR_MEMBER_open", "会员卡开通操作。", "rMessage", objValue).ToString();

            return strval;

        }
        #endregion[开卡]
        #region[充值]

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="tra"></param>
        /// <param name="Memberid"></param>
        /// <returns></returns>
        public string prepaid(System.Data.Common.DbTransaction tra,string Memberid,string ITEMID,decimal INQTY,decimal INFREEQTY,string accountid,string Paymentid,string VALIDDATEBEGIN,string VALIDDATEEND)
        {
            // Quantities are decimals; the dates and IDs are sent as the strings given. The
            // operator goes last, in slot 11.
            object[] objValue = new object[12];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = Memberid;
            objValue[4] = ITEMID;
            objValue[5] = INQTY;
            objValue[6] = INFREEQTY;
            objValue[7] = accountid;
            objValue[8] = Paymentid;
            objValue[9] = VALIDDATEBEGIN;
            objValue[10] = VALIDDATEEND;
            objValue[11] = LoginHelper.UserId;
            // The log text adds time and operator, e.g. "会员卡充值:   操作时间：<now>。操作者ID：7。".
            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";


            // Runs in tra, so the top-up commits or rolls back together with the caller's other
            // work in that transaction.
            string strval = oracleDataAccess.ExecuteNonQuery(tra,"up_MBR_member_prepaid", "会员卡充值:" + strOp, "rMessage", objValue).ToString();

            return strval;

        }
        #endregion[充值]
        #region[作废]
        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="Memberid"></param>
        /// <returns></returns>
        public string nullify(string Memberid)
        {
            // Same layout as open: RentID, ChainId, the card ID and the operator.
            object[] objValue = new object[5];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = Memberid;
            objValue[4] = LoginHelper.UserId;
            string strval = oracleDataAccess.ExecuteNonQuery("up_MBR_MEMBER_nullify", "作废会员卡ID为'" + Memberid + "'的信息", "rMessage", objValue).ToString();
            return strval;

        }
        #endregion[作废]
        /// <summary>
        /// 描述:分页获取系统管理详细信息 
        /// 参数：分页参数，where条件（必选）
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件（必选）</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable GetMember(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int pageCount = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle db = new DataHandleHelper();

            System.Data.DataTable dt = new System.Data.DataTable();
            // Caller conditions are concatenated directly after whereSQL, so they need their own
            // leading " and ".
            string strWhereSql = LoginHelper.whereSQL + strWhereCondition;
            // oby is passed as the sort field with an empty sort direction. pageNumber is the
            // final argument.
            dt = db.GetDataObject("v_getMemberInfo", ref pageCount, pageIndex, strWhereSql, oby, "", "获取会员卡", pageNumber);
            // The count is handed back as an int here, not as a string.
            PageCount = pageCount;
            return dt;
        }
        #region[根据会员卡Id获取会员卡]
        /// <summary>
        /// 根据会员卡Id获取会员卡
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public System.Data.DataTable GetMemberByID(string Id)
        {
            int pageCount = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle db = new DataHandleHelper();

            System.Data.DataTable dt = new System.Data.DataTable();
            long memberId;
            // TryParse leaves memberId at 0 when Id is not a number. For example, "abc" queries "
            // and Memberid=0" instead of throwing, and only the parsed number reaches the SQL
            // text.
            long.TryParse(Id, out memberId);
            string strWhereSql = LoginHelper.whereSQL + " and Memberid=" + memberId;
            // Page 1 and 1 as the final argument; the page count is not returned.
            dt = db.GetDataObject("v_getMemberInfo", ref pageCount, 1, strWhereSql, "", "", "根据ID获取会员卡", 1);
            return dt;
        }
        #endregion
        #region[根据会员卡Code获取会员卡]
        /// <summary>
        /// 根据会员卡Code获取会员卡
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public System.Data.DataTable GetMemberByCODE(string Code)
        {
            int pageCount = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle db = new DataHandleHelper();

            System.Data.DataTable dt = new System.Data.DataTable();
            // Null becomes empty and single quotes are doubled, so AB'1 becomes 'AB''1'. Only rows
            // with state=1 match.
            string strWhereSql = LoginHelper.whereSQL + " and Membercode='" + (Code ?? "").Replace("'", "''") + "' and state=1";
            dt = db.GetDataObject("v_getMemberInfo", ref pageCount, 1, strWhereSql, "", "", "根据CODE获取会员卡", 1);
            return dt;
        }
        #endregion
        /// <summary>
        /// 描述:分页获取会员卡流水账 
        /// 参数：分页参数，where条件（必选）
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件（必选）</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable GetMemberFullbill(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int pageCount = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle db = new DataHandleHelper();

            System.Data.DataTable dt = new System.Data.DataTable();
            string strWhereSql = LoginHelper.whereSQL + strWhereCondition;
            // Reads mbr_memberfullbill with the same whereSQL prefix and paging arguments as
            // GetMember.
            dt = db.GetDataObject("mbr_memberfullbill", ref pageCount, pageIndex, strWhereSql, oby, "", "获取会员卡流水账", pageNumber);
            PageCount = pageCount;
            return dt;
        }
        /// <summary>
        /// 描述:分页获取会员明细 
        /// 参数：分页参数，where条件（必选）
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件（必选）</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable GetMemberDetail(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int pageCount = 0;

            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle db = new DataHandleHelper();

            System.Data.DataTable dt = new System.Data.DataTable();
            string strWhereSql = LoginHelper.whereSQL + strWhereCondition;
            // Reads v_getmemberdetailinfo in the same way, copying the page count out as an int.
            dt = db.GetDataObject("v_getmemberdetailinfo", ref pageCount, pageIndex, strWhereSql, oby, "", "获取会员明细信息", pageNumber);
            PageCount = pageCount;
            return dt;
        }
    }
}
