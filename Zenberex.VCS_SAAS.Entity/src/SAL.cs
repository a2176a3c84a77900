/*
 * Declares property-only classes for the SAL records, one per summary name, with no methods,
 * constructors or validation. Nearly every property is a string, so quantities, prices, amounts
 * and dates are carried as text, and any parsing or arithmetic happens in the code that fills or
 * reads these objects. SAL_ORDERDETAILEntity and SAL_ORDEREntity are the exceptions: they type
 * identifiers, prices and quantities as decimal and DISCOUNTRATE as int, so their unset values
 * read as zero rather than null. No class holds a collection of another, so each ...DETAIL class
 * is a separate object from its namesake.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>SAL_ADPRICEDETAIL</summary>
    public class SAL_ADPRICEDETAILEntity
    {
        /// <summary>
        /// Every member of this class is a string auto-property that defaults to null, so a freshly
        /// constructed instance holds no values until a caller assigns them.
        /// </summary>
        public string MID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// AMT, ORAMT and DIFFAMT are stored independently of QTY, PRICE and ORPRICE. Nothing here
        /// computes or checks one from the others, so with QTY "2" and PRICE "5", AMT stays
        /// whatever was assigned, not "10", and DIFFAMT is not kept equal to ORAMT minus AMT.
        /// </summary>
        public string AMT { get; set; }
        public string ORPRICE { get; set; }
        public string ORAMT { get; set; }
        public string DIFFAMT { get; set; }
        public string REFCODE { get; set; }
        public string REFORDER { get; set; }
        public string PRODID { get; set; }
        public string PRODCODE { get; set; }
        public string FITCAR { get; set; }
        public string PRODNAME { get; set; }
        public string SPEC { get; set; }
        public string PRODAREA { get; set; }
        public string BRANDNAME { get; set; }
        public string WHID { get; set; }
        public string UNITNAME { get; set; }
        public string DROWINGNO { get; set; }
        public string VENDORID { get; set; }
        public string STKID { get; set; }
        public string REMARKS { get; set; }
    }

    /// <summary>SAL_ADPRICE</summary>
    public class SAL_ADPRICEEntity
    {
        /// <summary>
        /// Unlike most classes in this file, this one has no ID property, so an instance carries no
        /// identifier of its own.
        /// </summary>
        public string CUSTOMERID { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        public string REMARKS { get; set; }
        public string ADPRICENAME { get; set; }
    }

    /// <summary>SAL_DELIVERYDETAIL</summary>
    public class SAL_DELIVERYDETAILEntity
    {
        /// <summary>
        /// Holds only three references as strings and no quantity, price or amount of its own.
        /// </summary>
        public string MID { get; set; }
        public string SALID { get; set; }
        public string SAL_DOCNO { get; set; }
    }

    /// <summary>SAL_DELIVERY</summary>
    public class SAL_DELIVERYEntity
    {
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string LINKMANID { get; set; }
        /// <summary>
        /// A date or time kept as a string with no format enforced here, so two callers can store
        /// the same moment in different text forms.
        /// </summary>
        public string PLANARRIVETIME { get; set; }
        public string FREIGHTCOMPANYNAME { get; set; }
        public string BUSINESSMAN { get; set; }
        public string TEL { get; set; }
        public string MOBILE { get; set; }
        public string FREIGHTCODE { get; set; }
        /// <summary>
        /// FREIGHTMONEY, PRODUCTPROTECTMONEY and TOTALMONEY are independent strings. TOTALMONEY is
        /// not derived from the other two inside this class, so changing either of them leaves it
        /// unchanged.
        /// </summary>
        public string FREIGHTMONEY { get; set; }
        public string PACKAGES { get; set; }
        public string WEIGHT { get; set; }
        public string PRODUCTPROTECTMONEY { get; set; }
        public string TOTALMONEY { get; set; }
        public string REMARK { get; set; }
        /// <summary>
        /// FREIGHTCOMPANPHONE is spelled this way, and code that matches properties by name must
        /// use this exact spelling.
        /// </summary>
        public string FREIGHTCOMPANPHONE { get; set; }
        public string FREIGHTCOMPANYID { get; set; }
        public string SHIPPINGGOODS { get; set; }
        public string DELIVERYCOSTBAR { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SAL_EXIGENCE</summary>
    public class SAL_EXIGENCEEntity
    {
        public string ID { get; set; }
        public string PRODCODE { get; set; }
        public string FITCAR { get; set; }
        public string PRODNAME { get; set; }
        public string SPEC { get; set; }
        public string WHID { get; set; }
        public string DROWINGNO { get; set; }
        public string VENDORID { get; set; }
        public string QTY { get; set; }
        /// <summary>
        /// ORPRICE, PRICE, PURPRICE, WHOLESALEPRICE, TRANSFERPRICE and STANDBYPRICE3 are separate
        /// strings with no stated relation between them, and none is computed from another.
        /// </summary>
        public string ORPRICE { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// DISCOUNTRATE is a string here but an int in SAL_ORDERDETAILEntity. Copying a value from
        /// this class into that one needs an explicit conversion, which fails on text such as "9.5"
        /// or an empty string.
        /// </summary>
        public string DISCOUNTRATE { get; set; }
        public string REMARKS { get; set; }
        public string PURPRICE { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string COLORID { get; set; }
        public string DEFWHID { get; set; }
        public string BRANDNAME { get; set; }
        public string UNITNAME { get; set; }
        public string PRODAREA { get; set; }
        public string WHOLESALEPRICE { get; set; }
        public string TRANSFERPRICE { get; set; }
        public string STANDBYPRICE3 { get; set; }
    }

    /// <summary>SAL_ORDERDETAIL</summary>
    public class SAL_ORDERDETAILEntity
    {
        /// <summary>
        /// ID, PRICE, ORPRICE, QTY, PRODID and MID are decimal in this class, not string. They
        /// default to 0 rather than null, so an ID that was never assigned cannot be told apart
        /// from an explicit 0.
        /// </summary>
        public decimal ID { get; set; }
        public decimal PRICE { get; set; }
        public decimal ORPRICE { get; set; }
        public decimal QTY { get; set; }
        /// <summary>
        /// An int, so a fractional rate such as 9.5 cannot be stored. Its default is 0.
        /// </summary>
        public int DISCOUNTRATE { get; set; }
        public string GUIDEID { get; set; }
        public string REMARKS { get; set; }
        public string PRODAREA { get; set; }
        public string FITCAR { get; set; }
        public decimal PRODID { get; set; }
        public string WHID { get; set; }
        public string VENDORID { get; set; }
        /// <summary>
        /// ISLOCAL, ISNEW and ISEXIGENCE are strings rather than bool, so any text can be stored in
        /// them. The set of allowed values is decided by the code that reads them.
        /// </summary>
        public string ISLOCAL { get; set; }
        public string REFCHAINID { get; set; }
        public string DOCNO { get; set; }
        public decimal MID { get; set; }
        public string PRODCODE { get; set; }
        public string PRODNAME { get; set; }
        public string SPEC { get; set; }
        public string DROWINGNO { get; set; }
        /// <summary>
        /// PURPRICE stays a string even though PRICE and ORPRICE are decimal, so it gets no numeric
        /// typing and defaults to null, not 0.
        /// </summary>
        public string PURPRICE { get; set; }
        public string ISNEW { get; set; }
        public string BRANDNAME { get; set; }
        public string UNITNAME { get; set; }
        public string ISEXIGENCE { get; set; }
        /// <summary>
        /// PlatformCode is the only mixed-case name in this class. Case-sensitive name matching,
        /// such as by a serializer or a column mapper, must use this exact spelling.
        /// </summary>
        public string PlatformCode { get; set; }
        public string SALAREAID { get; set; }
        public string PURPOSEID { get; set; }
    }

    /// <summary>SAL_ORDER</summary>
    public class SAL_ORDEREntity
    {
        /// <summary>
        /// Only ID and CUSTOMERID are decimal and default to 0. Every other property is a string
        /// and defaults to null.
        /// </summary>
        public decimal ID { get; set; }
        /// <summary>
        /// DECAMT, OPAMT and FLOATINGRATE hold numeric-looking values as text. Nothing in this
        /// class combines them with each other or with any amount.
        /// </summary>
        public string DECAMT { get; set; }
        public string DELIVERID { get; set; }
        public string PRIORITYID { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCCUSTOMERID { get; set; }
        public string ACCID { get; set; }
        public string DELIVERYADDR { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string EMPID { get; set; }
        public string REMARKS { get; set; }
        public string DEPARTMENTID { get; set; }
        public string DEPARTMENTNAME { get; set; }
        public decimal CUSTOMERID { get; set; }
        public string OPAMT { get; set; }
        public string OPTYPE { get; set; }
        public string LOGISTICSID { get; set; }
        public string LOGISTICSNAME { get; set; }
        public string FLOATINGRATE { get; set; }
        public string SERSERVERRECORDID { get; set; }
        public string SERSERVERRECORDNAME { get; set; }
        /// <summary>
        /// SubSendFlag, LogisticsNum and LogisticsCompany use mixed case, unlike the upper-case
        /// names above. Mappers that match names by case must use them as written.
        /// </summary>
        public string SubSendFlag { get; set; }
        public string LogisticsNum { get; set; }
        public string LogisticsCompany { get; set; }
    }

    /// <summary>SAL_REQUIRE</summary>
    public class SAL_REQUIREEntity
    {
        /// <summary>
        /// Carries no ID and no MID, only a product reference, quantity, price, department and
        /// remarks.
        /// </summary>
        public string PRODID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string DEPARTMENTID { get; set; }
        public string REMARKS { get; set; }
    }

    /// <summary>SAL_RETURNDETAIL</summary>
    public class SAL_RETURNDETAILEntity
    {
        /// <summary>
        /// Shares its first fifteen property names with SAL_RETURNTRACKDETAILEntity and adds
        /// VOUCHERPRICE and REMARK. The two classes have no common base, so a field added to one is
        /// not present in the other.
        /// </summary>
        public string PRODID { get; set; }
        public string MID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string REFDOCNO { get; set; }
        public string REFBILLTYPE { get; set; }
        public string REFIORDER { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        /// <summary>
        /// KIND and REASON are free strings; this class does not limit them to any fixed set.
        /// </summary>
        public string KIND { get; set; }
        public string REASON { get; set; }
        public string DOCNO { get; set; }
        public string VENDORID { get; set; }
        public string VOUCHERPRICE { get; set; }
        public string REMARK { get; set; }
    }

    /// <summary>SAL_RETURN</summary>
    public class SAL_RETURNEntity
    {
        /// <summary>
        /// Compared with SAL_RETURNTRACKEntity, this class adds priority, delivery, payment,
        /// account, tax and DRP fields but has no VENDORID.
        /// </summary>
        public string CUSTOMERID { get; set; }
        public string PRIORITYID { get; set; }
        public string DELIVERID { get; set; }
        public string PAYMENTID { get; set; }
        public string EMPID { get; set; }
        public string REMARKS { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        public string ACCID { get; set; }
        public string ACCCUSTOMERID { get; set; }
        /// <summary>
        /// DECAMT is kept as text and is not tied to any line amounts, since the class holds no
        /// collection of detail rows.
        /// </summary>
        public string DECAMT { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string RETURNTYPE { get; set; }
        public string DEPARTMENTID { get; set; }
        public string DRPID { get; set; }
        public string DRPCODE { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SAL_RETURNEVENTTRANK</summary>
    public class SAL_RETURNEVENTTRANKEntity
    {
        /// <summary>
        /// Holds just MID, STATENAME and CREATERNAME, with no ID and no time value.
        /// </summary>
        public string MID { get; set; }
        public string STATENAME { get; set; }
        public string CREATERNAME { get; set; }
    }

    /// <summary>SAL_RETURNTRACKDETAIL</summary>
    public class SAL_RETURNTRACKDETAILEntity
    {
        /// <summary>
        /// Has the same names as the first fifteen properties of SAL_RETURNDETAILEntity, with no
        /// VOUCHERPRICE or REMARK.
        /// </summary>
        public string PRODID { get; set; }
        public string MID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string REFDOCNO { get; set; }
        public string REFBILLTYPE { get; set; }
        public string REFIORDER { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string KIND { get; set; }
        public string REASON { get; set; }
        public string DOCNO { get; set; }
        public string VENDORID { get; set; }
    }

    /// <summary>SAL_RETURNTRACK</summary>
    public class SAL_RETURNTRACKEntity
    {
        public string CUSTOMERID { get; set; }
        public string EMPID { get; set; }
        public string REMARKS { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        public string RETURNTYPE { get; set; }
        public string DEPARTMENTID { get; set; }
        /// <summary>
        /// VENDORID sits on this class itself, unlike SAL_RETURNEntity, where vendor appears only
        /// on the detail class.
        /// </summary>
        public string VENDORID { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SAL_SALE</summary>
    public class SAL_SALEEntity
    {
        public string ID { get; set; }
        public string ISPASSCASE { get; set; }
        public string PAYMENTID { get; set; }
        public string DELIVERID { get; set; }
        /// <summary>
        /// TLAMT, TLOAMT, AUTAMT and DECAMT are independent strings. None is calculated here from
        /// the others or from any line data.
        /// </summary>
        public string TLAMT { get; set; }
        public string TLOAMT { get; set; }
        public string AUTAMT { get; set; }
        public string DECAMT { get; set; }
        public string PRIORITYID { get; set; }
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// EDITDATE is text, so its format and time zone are whatever the writer chose.
        /// </summary>
        public string EDITDATE { get; set; }
        public string ACCID { get; set; }
    }

    /// <summary>SAL_SHOPPINGBILLDETAIL</summary>
    public class SAL_SHOPPINGBILLDETAILEntity
    {
        public string ID { get; set; }
        public string DOCNO { get; set; }
        public string PRODID { get; set; }
        public string WHID { get; set; }
        public string PRICE { get; set; }
        public string ORPRICE { get; set; }
        public string QTY { get; set; }
        /// <summary>
        /// DISCOUNTRATE is a string here, like in SAL_EXIGENCEEntity and unlike the int in
        /// SAL_ORDERDETAILEntity.
        /// </summary>
        public string DISCOUNTRATE { get; set; }
        public string GUIDEID { get; set; }
        public string REMARKS { get; set; }
        public string VENDORID { get; set; }
        public string PRODNAME { get; set; }
        public string FITCAR { get; set; }
        public string PRODAREA { get; set; }
        public string SPEC { get; set; }
        public string DROWINGNO { get; set; }
        public string UNITNAME { get; set; }
    }

    /// <summary>SAL_SHOPPINGBILL</summary>
    public class SAL_SHOPPINGBILLEntity
    {
        public string ID { get; set; }
        public string REFBILLCODE { get; set; }
        /// <summary>
        /// DATES is a string, not a DateTime, so no date validation or comparison happens on this
        /// object.
        /// </summary>
        public string DATES { get; set; }
        public string EMPID { get; set; }
        public string PRIORITYID { get; set; }
        public string DELIVERID { get; set; }
        public string PAYMENTID { get; set; }
        /// <summary>
        /// TLWEIGHT and TLAMT are stored totals. Nothing in this class sums them from
        /// SAL_SHOPPINGBILLDETAILEntity rows.
        /// </summary>
        public string TLWEIGHT { get; set; }
        public string DELIVERYADDR { get; set; }
        public string TAXTYPE { get; set; }
        public string TICKETNO { get; set; }
        public string TLAMT { get; set; }
        public string DECAMT { get; set; }
        public string AUTAMT { get; set; }
        public string REMARKS { get; set; }
        public string DEPARTMENTID { get; set; }
        public string CUSTOMERID { get; set; }
    }
}
