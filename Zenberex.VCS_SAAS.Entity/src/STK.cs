/*
 * Declares data-only records for stock documents and their detail lines; no member has methods or
 * validation, so any parsing, totals or checks happen wherever these are filled. Header and detail
 * classes hold no references to each other, so any link between a document and its lines lives
 * only in plain values the caller sets. Quantities and prices are strings in some classes and
 * decimals in others, so code moving values between them must convert.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>STK_ALLOTDETAIL</summary>
    public class STK_ALLOTDETAILEntity
    {
        public string OUTWHID { get; set; }
        public string PRODID { get; set; }
        /// <summary>
        /// PRICE and QTY are strings here; nothing checks that they hold numbers.
        /// </summary>
        public string PRICE { get; set; }
        public string QTY { get; set; }
        public string REMARKS { get; set; }
        public string VENDORID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>STK_ALLOT</summary>
    public class STK_ALLOTEntity
    {
        public string ID { get; set; }
        public string PAYMENT { get; set; }
        public string ACCCUSTOMERID { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string DILIVERTYPE { get; set; }
        public string CARNO { get; set; }
        public string REMARKS { get; set; }
        public string EMPID { get; set; }
        public string DEPARTMENTID { get; set; }
        public string INCHAIN { get; set; }
    }

    /// <summary>STK_CHECKDETAIL</summary>
    public class STK_CHECKDETAILEntity
    {
        public string ID { get; set; }
        /// <summary>
        /// REALQTY, REALPRICE, PAPERQTY and PAPERPRICE are decimals that read 0 until set, unlike
        /// the string quantities of STK_CHECKLISTDETAILEntity.
        /// </summary>
        public decimal REALQTY { get; set; }
        public decimal REALPRICE { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// MID and VENDORID are ints, so an unset one reads 0 rather than null.
        /// </summary>
        public int MID { get; set; }
        /// <summary>
        /// PRODID is a decimal in this class, while every other class in this file that has a
        /// PRODID carries it as a string.
        /// </summary>
        public decimal PRODID { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public decimal PAPERQTY { get; set; }
        public decimal PAPERPRICE { get; set; }
        public int VENDORID { get; set; }
        public string CheckDetailReason { get; set; }
    }

    /// <summary>STK_CHECK</summary>
    public class STK_CHECKEntity
    {
        /// <summary>
        /// FTYPE is a decimal here but a string in STK_CHECKLISTEntity and STK_MOVEEntity; this
        /// class has no ID property at all.
        /// </summary>
        public decimal FTYPE { get; set; }
        public string WHID { get; set; }
        public string REMARKS { get; set; }
        public string EMPID { get; set; }
        public string DEPARTMENTID { get; set; }
    }

    /// <summary>STK_CHECKLISTDETAIL</summary>
    public class STK_CHECKLISTDETAILEntity
    {
        public string PRODID { get; set; }
        public string REMARKS { get; set; }
        public string VENDORID { get; set; }
        public string ID { get; set; }
        public string REALPRICE { get; set; }
        /// <summary>
        /// REALQTY and REALQTY0 are two separate string quantities; the class keeps both without
        /// relating them.
        /// </summary>
        public string REALQTY { get; set; }
        public string REALQTY0 { get; set; }
    }

    /// <summary>STK_CHECKLIST</summary>
    public class STK_CHECKLISTEntity
    {
        public string FTYPE { get; set; }
        public string WHID { get; set; }
        public string REMARKS { get; set; }
        public string EMPID { get; set; }
        public string DEPARTMENTID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>STK_DEPOTDETAIL</summary>
    public class STK_DEPOTDETAILEntity
    {
        public string PRODUCTID { get; set; }
        public string PRODUCTNAME { get; set; }
        public string QTY { get; set; }
        public string REMARK { get; set; }
        public string MID { get; set; }
        public string PRICE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>STK_DEPOTMANAGE</summary>
    public class STK_DEPOTMANAGEEntity
    {
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string TYPEID { get; set; }
        public string TOTALQTY { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>STK_MOVEDETAIL</summary>
    public class STK_MOVEDETAILEntity
    {
        public string PRODID { get; set; }
        /// <summary>
        /// PRICE and QTY are decimals that read 0 until set, and neither is computed from the
        /// other.
        /// </summary>
        public decimal PRICE { get; set; }
        public decimal QTY { get; set; }
        public int MID { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string OUTWHID { get; set; }
        public string OUTSTKID { get; set; }
        public string INWHID { get; set; }
        public string INSTKID { get; set; }
        public string VENDORID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>STK_MOVE</summary>
    public class STK_MOVEEntity
    {
        /// <summary>
        /// OUTWHID and INWHID are independent strings; nothing here checks that they differ.
        /// </summary>
        public string OUTWHID { get; set; }
        public string INWHID { get; set; }
        public string DILIVERTYPE { get; set; }
        public string CARNO { get; set; }
        /// <summary>
        /// TLAMT is a decimal, but TLQTY and COSTAMT are strings, and no member recomputes any of
        /// them from detail lines.
        /// </summary>
        public decimal TLAMT { get; set; }
        /// <summary>
        /// DETAILS is a single string, not a collection of STK_MOVEDETAILEntity, so whatever it
        /// carries is in a format the caller chooses.
        /// </summary>
        public string DETAILS { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string TLQTY { get; set; }
        public string REMARKS { get; set; }
        public string FTYPE { get; set; }
        public string COSTAMT { get; set; }
        /// <summary>
        /// ISMOVE is an int, so it reads 0 until set.
        /// </summary>
        public int ISMOVE { get; set; }
        public string DEPARTMENTID { get; set; }
        public string ID { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string CREATER { get; set; }
        public string AUDITID { get; set; }
        public string CREATERNAME { get; set; }
    }
}
