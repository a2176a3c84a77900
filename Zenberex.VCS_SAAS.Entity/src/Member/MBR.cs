/*
 * Declares seven data-only classes for member classes, cards, members and services. Every property
 * is a string, including amounts, discounts, quantities and validity dates, so callers parse them
 * and handle null, the value of any unset property. Two classes end with a CARDID or MEMBERID
 * property where the others end with ID, and code must use those names as written.
 */
namespace Zenberex.VCS_SAAS.Entity.Member
{
    /// <summary>MBR_CARDCLASS</summary>
    public class MBR_CardClassEntity
    {
        public string CARDNAME { get; set; }
        /// <summary>
        /// CHARGELIMIT and AMT are text. Comparing a charge with the limit needs both parsed, and
        /// decimal.Parse throws on null or empty values.
        /// </summary>
        public string CHARGELIMIT { get; set; }
        public string AMT { get; set; }
        public string MBRCLASSID { get; set; }
        /// <summary>
        /// DISCOUNT is a string, and nothing in this class fixes its scale or range. A caller
        /// parsing it has to apply whatever scale the stored values use.
        /// </summary>
        public string DISCOUNT { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
    }

    /// <summary>MBR_CARD</summary>
    public class MBR_CARDEntity
    {
        public string CARDCODE { get; set; }
        public string CUSTOMERID { get; set; }
        public string CLASSID { get; set; }
        public string EMPID { get; set; }
        public string GUIDEID { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string CARDID { get; set; }
    }

    /// <summary>MBR_MEMBERCLASSDETAIL</summary>
    public class MBR_MEMBERCLASSDETAILEntity
    {
        public string MID { get; set; }
        public string ITEMID { get; set; }
        /// <summary>
        /// FREEQTY, QTY, DISCOUNT and AMT are separate strings. Nothing here derives one from
        /// another.
        /// </summary>
        public string FREEQTY { get; set; }
        public string QTY { get; set; }
        public string DISCOUNT { get; set; }
        public string AMT { get; set; }
        public string ID { get; set; }
    }

    /// <summary>MBR_MEMBERCLASS</summary>
    public class MBR_MEMBERCLASSEntity
    {
        public string CLASSNAME { get; set; }
        public string AMT { get; set; }
        public string REMARKS { get; set; }
        public string EXPIRY { get; set; }
        public string ID { get; set; }
    }

    /// <summary>MBR_MEMBER</summary>
    public class MBR_MEMBEREntity
    {
        public string MEMBERCODE { get; set; }
        public string MBRCLASSID { get; set; }
        public string CARID { get; set; }
        /// <summary>
        /// VALIDDATEBEGIN and VALIDDATEEND are independent strings. No check here keeps the begin
        /// date before the end date.
        /// </summary>
        public string VALIDDATEBEGIN { get; set; }
        public string VALIDDATEEND { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string GUIDEID { get; set; }
        public string EMPID { get; set; }
        public string MEMBERID { get; set; }
    }

    /// <summary>MBR_SERVICE</summary>
    public class MBR_SERVICEEntity
    {
        public string FTYPE { get; set; }
        public string CARDID { get; set; }
        /// <summary>
        /// DECAMT is text, so any balance change using it must parse it first.
        /// </summary>
        public string DECAMT { get; set; }
        public string REMARKS { get; set; }
        public string EMPID { get; set; }
        public string ACCOUNTID { get; set; }
        public string PAYMENTID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>MBR_SERVICEITEM</summary>
    public class MBR_SERVICEITEMEntity
    {
        public string ITEMCODE { get; set; }
        public string ITEMNAME { get; set; }
        /// <summary>
        /// FAMT and AMT are two separate string amounts. This class does not relate them.
        /// </summary>
        public string FAMT { get; set; }
        public string AMT { get; set; }
        public string UNITNAME { get; set; }
        public string ID { get; set; }
    }
}
