/*
 * Declares four data-only record shapes: assets, subjects, vouchers and voucher lines. None has
 * behaviour, and every property is a string. Amounts, rates, quantities, periods and dates are
 * therefore all text. Callers convert them and handle null, which is what an unset string property
 * holds. Nothing in these classes ties a line to its voucher or keeps values consistent.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>CW_ASSET</summary>
    public class CW_ASSETEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string TYPEID { get; set; }
        public string DEPARTMENTID { get; set; }
        /// <summary>
        /// BEGINDATE, USEDATE, CREATEDATE and EDITDATE are strings. Sorting them as text gives date
        /// order only when every value uses one fixed-width, year-first format.
        /// </summary>
        public string BEGINDATE { get; set; }
        public string QTY { get; set; }
        public string REMARKS { get; set; }
        public string DEPRECIATIONTYPE { get; set; }
        public string USEDATE { get; set; }
        public string SUMSUBJECTID { get; set; }
        public string SUMSUBJECTNAME { get; set; }
        public string COSTSUBJECTID { get; set; }
        public string COSTSUBJECTNAME { get; set; }
        public string CREATOR { get; set; }
        public string CREATEDATE { get; set; }
        /// <summary>
        /// ORIGINALVALUE, SCRAPVALUERATE, DEPRECIATIONVALUE and CLEANVALUE are independent strings.
        /// Nothing here derives one from another, so a calculation among them must parse each value
        /// and cope with null.
        /// </summary>
        public string ORIGINALVALUE { get; set; }
        public string SCRAPVALUERATE { get; set; }
        public string DEPRECIATIONVALUE { get; set; }
        public string CLEANVALUE { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string EDITOR { get; set; }
        public string EDITDATE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>CW_SUBJECT</summary>
    public class CW_SUBJECTEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string SIMPLENAME { get; set; }
        public string DIRECTION { get; set; }
        public string PARENTID { get; set; }
        public string ID { get; set; }
        public string TYPEID { get; set; }
        /// <summary>
        /// The CHECK properties are strings rather than bool. Any test on them compares text and
        /// has to treat null, empty and unexpected values explicitly.
        /// </summary>
        public string CHECKCUSTOMER { get; set; }
        public string CHECKSUPPLY { get; set; }
        public string CHECKDEP { get; set; }
        public string CHECKUSER { get; set; }
        public string CHECKCASH { get; set; }
    }

    /// <summary>CW_VOUCHERDETAIL</summary>
    public class CW_VOUCHERDETAILEntity
    {
        public string MID { get; set; }
        public string SUBJECTID { get; set; }
        /// <summary>
        /// DEBITAMT and CREDITAMT are text. To total the lines of a voucher, each value must be
        /// parsed first, for example "120.50" and "0" give 120.50. A null or empty value makes
        /// decimal.Parse throw.
        /// </summary>
        public string DEBITAMT { get; set; }
        public string CREDITAMT { get; set; }
        public string SUMMARY { get; set; }
        public string PROJECTID { get; set; }
        public string CUSTOMERID { get; set; }
        public string SUBJECTNAME { get; set; }
        public string DEPARTMENTID { get; set; }
        public string USERID { get; set; }
        public string SALESMANID { get; set; }
        public string TICKETCODE { get; set; }
        public string DATES { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string SIMPLENAME { get; set; }
        public string PERIOD { get; set; }
        public string CURRENTBALANCE { get; set; }
        public string DIRECTION { get; set; }
        /// <summary>
        /// dfsubjectid is the only lower-case property in this class. C# names are case-sensitive,
        /// so code must use this exact spelling.
        /// </summary>
        public string dfsubjectid { get; set; }
        public string ID { get; set; }
    }

    /// <summary>CW_VOUCHER</summary>
    public class CW_VOUCHEREntity
    {
        public string CODE { get; set; }
        public string WORD { get; set; }
        public string DATES { get; set; }
        public string ACCESSORY { get; set; }
        public string REMARK { get; set; }
        public string PERIOD { get; set; }
        public string ID { get; set; }
    }
}
