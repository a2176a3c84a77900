/*
 * Declares twelve data-only classes, most grouped as a header class and a detail class sharing a
 * prefix. PUR_ORDERDETAILEntity and PUR_PLANORDERDETAILEntity have the same nineteen string
 * properties in the same order. PUR_PLANORDEREntity has the first fifteen properties of
 * PUR_ORDEREntity, which adds BillType. Nearly all properties are strings that are null until set.
 * PUR_PURCHASEDETAILEntity and PUR_PURCHASEEntity are the only classes with numeric fields, so
 * values moving between them and the string classes need parsing or ToString.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>PUR_FORMULA</summary>
    public class PUR_FORMULAEntity
    {
        public string NAME { get; set; }
        /// <summary>
        /// FORMULA and CondFormula are plain strings. Nothing in this class parses or checks their
        /// content.
        /// </summary>
        public string FORMULA { get; set; }
        public string REMARKS { get; set; }
        public string CREATER { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string CondFormula { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_ORDERDETAIL</summary>
    public class PUR_ORDERDETAILEntity
    {
        public string PRODID { get; set; }
        public string MID { get; set; }
        /// <summary>
        /// QTY and PRICE are strings, so a line amount needs both parsed first; for example "3" and
        /// "12.50" give 37.50 as decimal. decimal.Parse throws on null or empty input.
        /// </summary>
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        /// <summary>
        /// FSTATE is text here but int on PUR_PURCHASEDETAILEntity. Copying between the two needs
        /// int.Parse one way and ToString the other.
        /// </summary>
        public string FSTATE { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string PRODCODE { get; set; }
        public string PRODNAME { get; set; }
        public string FITCAR { get; set; }
        public string PRODAREA { get; set; }
        public string UNITNAME { get; set; }
        public string FEATURECODE { get; set; }
        /// <summary>
        /// WHOLESALEPRICE is a string here but decimal on PUR_PURCHASEDETAILEntity, so assigning
        /// across needs conversion.
        /// </summary>
        public string WHOLESALEPRICE { get; set; }
        public string RANGEID { get; set; }
        public string RANGENAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_ORDER</summary>
    public class PUR_ORDEREntity
    {
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string VENDORID { get; set; }
        /// <summary>
        /// ORDERDATE, PLANFINISHDATE, PURCHASEDATE and SUPPLIERISSUEDATE are strings, and nothing
        /// here checks their order. Sorting them as text gives date order only for one fixed-width,
        /// year-first format.
        /// </summary>
        public string ORDERDATE { get; set; }
        public string PLANFINISHDATE { get; set; }
        public string STATE { get; set; }
        public string REMARKS { get; set; }
        public string VENDORCODE { get; set; }
        public string FORMULAID { get; set; }
        public string PURCHASETYPE { get; set; }
        public string DELIVERTYPE { get; set; }
        public string PURCHASEDATE { get; set; }
        public string DEPARTMENTID { get; set; }
        public string SUPPLIERISSUEDATE { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// BillType is the one property PUR_PLANORDEREntity does not have, so a field-by-field copy
        /// into a plan order drops it.
        /// </summary>
        public string BillType { get; set; }
    }

    /// <summary>PUR_PACKAGEDETAIL</summary>
    public class PUR_PACKAGEDETAILEntity
    {
        public string PRODUCTID { get; set; }
        public string QTY { get; set; }
        public string MID { get; set; }
        /// <summary>
        /// TOTALQTY and QTY are separate strings. Nothing here computes one from the other or from
        /// the header QTY of PUR_PACKAGEEntity.
        /// </summary>
        public string TOTALQTY { get; set; }
        public string WHID { get; set; }
        public string PRODCODE { get; set; }
        public string VENDORID { get; set; }
        public string STKID { get; set; }
        public string PRICE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_PACKAGE</summary>
    public class PUR_PACKAGEEntity
    {
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string REMARK { get; set; }
        /// <summary>
        /// QTY, FQTY and AMT are independent strings, and no rule here ties them together.
        /// </summary>
        public string QTY { get; set; }
        public string PRODUCTID { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string MODULEID { get; set; }
        public string AMT { get; set; }
        public string ID { get; set; }
        public string FQTY { get; set; }
    }

    /// <summary>PUR_PLANORDERDETAIL</summary>
    public class PUR_PLANORDERDETAILEntity
    {
        public string PRODID { get; set; }
        public string MID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string FSTATE { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string PRODCODE { get; set; }
        public string PRODNAME { get; set; }
        public string FITCAR { get; set; }
        public string PRODAREA { get; set; }
        public string UNITNAME { get; set; }
        public string FEATURECODE { get; set; }
        public string WHOLESALEPRICE { get; set; }
        public string RANGEID { get; set; }
        public string RANGENAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_PLANORDER</summary>
    public class PUR_PLANORDEREntity
    {
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string VENDORID { get; set; }
        public string ORDERDATE { get; set; }
        public string PLANFINISHDATE { get; set; }
        public string STATE { get; set; }
        public string REMARKS { get; set; }
        public string VENDORCODE { get; set; }
        public string FORMULAID { get; set; }
        public string PURCHASETYPE { get; set; }
        public string DELIVERTYPE { get; set; }
        public string PURCHASEDATE { get; set; }
        public string DEPARTMENTID { get; set; }
        public string SUPPLIERISSUEDATE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_PURCHASEDETAIL</summary>
    public class PUR_PURCHASEDETAILEntity
    {
        public string PRODNAME { get; set; }
        public string PRODCODE { get; set; }
        public string FEATURECODE { get; set; }
        public string FITCAR { get; set; }
        public string STKID { get; set; }
        /// <summary>
        /// WHOLESALEPRICE, QTY and VENDORID are decimal, RENTID, CHAINID, MID and FSTATE are int,
        /// and PRICE is double. When unset, all of them read 0 rather than null.
        /// </summary>
        public decimal WHOLESALEPRICE { get; set; }
        public string PRODAREA { get; set; }
        public decimal QTY { get; set; }
        /// <summary>
        /// PRICE is double while QTY is decimal, and C# has no implicit conversion between the two.
        /// QTY * PRICE does not compile without a cast such as QTY * (decimal)PRICE.
        /// </summary>
        public double PRICE { get; set; }
        public string BRANDNAME { get; set; }
        public string UNITNAME { get; set; }
        public string RANGENAME { get; set; }
        public string WHIDNAME { get; set; }
        public string VENDORNAME { get; set; }
        public int RENTID { get; set; }
        public int CHAINID { get; set; }
        /// <summary>
        /// VENDORID is decimal here but a string on PUR_PURCHASEEntity and the other classes.
        /// Assigning across needs decimal.Parse or ToString.
        /// </summary>
        public decimal VENDORID { get; set; }
        public int MID { get; set; }
        public int FSTATE { get; set; }
        public string WHID { get; set; }
        public string PRODID { get; set; }
        /// <summary>
        /// ORPRICE, RETAILPRICE and JJSALPRICE stay strings even though PRICE and WHOLESALEPRICE
        /// are numeric here. Each must be parsed before it can be compared with them.
        /// </summary>
        public string ORPRICE { get; set; }
        /// <summary>
        /// REFDCONO, REFBILLTYPE and REFIORDER are separate strings, and nothing here checks them
        /// against one another.
        /// </summary>
        public string REFDCONO { get; set; }
        public string REFBILLTYPE { get; set; }
        public string REFIORDER { get; set; }
        public string RETAILPRICE { get; set; }
        public string REMARKS { get; set; }
        public string JJSALPRICE { get; set; }
        public string SPEC { get; set; }
        public string DROWINGNO { get; set; }
        public string RANGEID { get; set; }
        /// <summary>
        /// SINGLEWEIGHT is text, so it must be parsed before multiplying by the decimal QTY.
        /// </summary>
        public string SINGLEWEIGHT { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_PURCHASE</summary>
    public class PUR_PURCHASEEntity
    {
        public string VENDORID { get; set; }
        public string VENDORCODE { get; set; }
        public string DATES { get; set; }
        public string INTYPE { get; set; }
        /// <summary>
        /// PAYMENT is the only decimal on this class and reads 0 when unset. PUR_RETURNEntity keeps
        /// PAYMENT as a string, so copying between them needs conversion.
        /// </summary>
        public decimal PAYMENT { get; set; }
        public string BANKNO { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string DILIVERTYPE { get; set; }
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string REMARKS { get; set; }
        public string DETAILS { get; set; }
        /// <summary>
        /// TLWEIGHT, TLAMT and TOTALFREIGHTAMT are strings set by the caller. Nothing here sums
        /// detail lines into them.
        /// </summary>
        public string TLWEIGHT { get; set; }
        public string TLAMT { get; set; }
        public string CARNO { get; set; }
        public string PRIORITYID { get; set; }
        public string SENDID { get; set; }
        public string SENDDOCNO { get; set; }
        public string TOTALFREIGHTAMT { get; set; }
        public string DEPRECIATE { get; set; }
        public string PRODUCENUM { get; set; }
        public string BOOKKEEPER { get; set; }
        /// <summary>
        /// ISINVOICE and ISCheckVendor are strings, not bools. Tests on them compare text and must
        /// handle null.
        /// </summary>
        public string ISINVOICE { get; set; }
        public string DEPARTMENTID { get; set; }
        public string ISCheckVendor { get; set; }
        public string ConsigneeID { get; set; }
        public string ID { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
        public string WHID { get; set; }
        public string INSPECTORID { get; set; }
        public string INSPECTORNAME { get; set; }
    }

    /// <summary>PUR_RECYCLE</summary>
    public class PUR_RECYCLEEntity
    {
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string DOCNO { get; set; }
        public string DATES { get; set; }
        public string SOURCE { get; set; }
        public string PRODCODE { get; set; }
        public string PRODID { get; set; }
        public string PRODNAME { get; set; }
        public string SPEC { get; set; }
        public string UNITNAME { get; set; }
        public string FITCAR { get; set; }
        public string BRANDNAME { get; set; }
        public string PRODAREA { get; set; }
        public string DROWINGNO { get; set; }
        public string ENGINEID { get; set; }
        public string FEATURECODES { get; set; }
        /// <summary>
        /// QTY, PRICE, AMT, SINGLEWEIGHT and TOTALWEIGHT are separate strings. Nothing here checks
        /// that AMT equals QTY times PRICE; for example, a QTY of 2 and a PRICE of 15 need not be
        /// stored with an AMT of 30.
        /// </summary>
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string AMT { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        /// <summary>
        /// Audit, unaudit, creation and editing each carry their own person id, name and date
        /// strings. This class does not enforce which of them may be set together.
        /// </summary>
        public string AUDITER { get; set; }
        public string AUDITNAME { get; set; }
        public string AUDITDATE { get; set; }
        public string REMARKS { get; set; }
        public string STATE { get; set; }
        public string CREATER { get; set; }
        public string CREATEDATE { get; set; }
        public string CREATERNAME { get; set; }
        public string EDITER { get; set; }
        public string EDITDATE { get; set; }
        public string EDITNAME { get; set; }
        public string SINGLEWEIGHT { get; set; }
        public string TOTALWEIGHT { get; set; }
        public string UNAUDITNAME { get; set; }
        public string UNAUDITER { get; set; }
        public string UNAUDITDATE { get; set; }
        public string TYPEID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>PUR_RETURNDETAIL</summary>
    public class PUR_RETURNDETAILEntity
    {
        public string MID { get; set; }
        public string PRODID { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// PRICE and INPRICE are two independent strings on a return line, and nothing here relates
        /// them.
        /// </summary>
        public string INPRICE { get; set; }
        /// <summary>
        /// REFDCONO, REFBILLTYPE and REFIORDER have the same names and string type as on
        /// PUR_PURCHASEDETAILEntity, so they copy across without conversion.
        /// </summary>
        public string REFDCONO { get; set; }
        public string REFBILLTYPE { get; set; }
        public string REFIORDER { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string REASON { get; set; }
        public string PRODCODE { get; set; }
    }

    /// <summary>PUR_RETURN</summary>
    public class PUR_RETURNEntity
    {
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string EMPID { get; set; }
        /// <summary>
        /// PAYMENT is a string here, unlike the decimal PAYMENT of PUR_PURCHASEEntity.
        /// </summary>
        public string PAYMENT { get; set; }
        public string BANKNO { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string DILIVERTYPE { get; set; }
        public string CARNO { get; set; }
        public string CREATENAME { get; set; }
        public string CREATER { get; set; }
        public string REMARKS { get; set; }
        public string VENDORID { get; set; }
        public string VENDORCODE { get; set; }
        public string RETURNTYPE { get; set; }
        public string PRIORITYID { get; set; }
        public string AREAID { get; set; }
        /// <summary>
        /// TOTALCOST is text set by the caller. Nothing here totals the return lines into it.
        /// </summary>
        public string TOTALCOST { get; set; }
        public string PRODUCENUM { get; set; }
        public string DEPARTMENTID { get; set; }
        public string FREIGHTTYPE { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
        public string ID { get; set; }
    }
}
