/*
 * Declares property-only classes for the SER records, each a set of public string auto-properties
 * with no methods, constructors or validation. Because every value is text defaulting to null,
 * including quantities, prices, amounts, dates and IS-prefixed values, the classes never compute
 * totals, check formats or compare dates. That work falls to whatever code fills and reads them.
 * Many classes hold matched pairs side by side, such as an id and a name or a time and an amount,
 * with no rule keeping the pair in agreement. No class holds a collection of another, so the
 * detail-style classes stand as separate objects.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>SER_ATTACHPROJECT</summary>
    public class SER_ATTACHPROJECTEntity
    {
        /// <summary>
        /// PRICE and FPRICE are two separate price strings. The class does not derive one from the
        /// other.
        /// </summary>
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string PRICE { get; set; }
        public string FPRICE { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_CALLBACK</summary>
    public class SER_CALLBACKEntity
    {
        public string NAME { get; set; }
        /// <summary>
        /// OPTION1 to OPTION5 are five fixed slots. A sixth value has no property, and nothing
        /// requires the slots to be filled in order, so OPTION3 may be set while OPTION2 is null.
        /// </summary>
        public string OPTION1 { get; set; }
        public string OPTION2 { get; set; }
        public string OPTION3 { get; set; }
        public string OPTION4 { get; set; }
        public string OPTION5 { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_CARTIMESET</summary>
    public class SER_CARTIMESETEntity
    {
        public string NAME { get; set; }
        /// <summary>
        /// CACCOUNT, IACCOUNT, WACCOUNT and PACCOUNT are four parallel strings.
        /// SER_MAINTAINPRODETAILEntity uses the same C, I, W and P prefixes for its TIME and AMT
        /// pairs, but no code here connects the two classes.
        /// </summary>
        public string CACCOUNT { get; set; }
        public string IACCOUNT { get; set; }
        public string WACCOUNT { get; set; }
        public string PACCOUNT { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_CLAIM</summary>
    public class SER_CLAIMEntity
    {
        public string TYPEID { get; set; }
        /// <summary>
        /// PLATECODE is stored on its own, with no link to any SER_SERVERRECORDEntity kept in this
        /// class.
        /// </summary>
        public string PLATECODE { get; set; }
        public string SERVERID { get; set; }
        /// <summary>
        /// ENTRYDATE, SETTLEMENTDATE and THREEBEGINDATE are strings, so nothing stops
        /// SETTLEMENTDATE from holding a value earlier than ENTRYDATE.
        /// </summary>
        public string ENTRYDATE { get; set; }
        public string SETTLEMENTDATE { get; set; }
        public string ENTRYMILE { get; set; }
        public string THREEBEGINDATE { get; set; }
        public string REMARK { get; set; }
        /// <summary>
        /// SOURCECOMPANYID/NAME, SAFECOMPANYID/NAME, CUSTOMERID/NAME and REPAIRID/REPAIRCODE are
        /// stored pairs. Updating the id without the matching name or code leaves the pair out of
        /// step, since nothing here re-reads one from the other.
        /// </summary>
        public string SOURCECOMPANYID { get; set; }
        public string SOURCECOMPANYNAME { get; set; }
        public string SAFECOMPANYID { get; set; }
        public string SAFECOMPANYNAME { get; set; }
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string REPAIRID { get; set; }
        public string REPAIRCODE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_CLAIMPRODUCT</summary>
    public class SER_CLAIMPRODUCTEntity
    {
        public string MID { get; set; }
        public string PRODID { get; set; }
        public string PRODCODE { get; set; }
        public string PRODNAME { get; set; }
        /// <summary>
        /// QTY and PRICE sit beside PAYQTY, PAYPRICE and CUSTOMERPAYAMT as unrelated strings, and
        /// the class has no AMT. With QTY "3" and PRICE "10", a total of 30 exists only if a caller
        /// works it out.
        /// </summary>
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string ID { get; set; }
        public string PAYDATE { get; set; }
        public string PAYQTY { get; set; }
        public string PAYPRICE { get; set; }
        public string REMARK { get; set; }
        public string CUSTOMERPAYAMT { get; set; }
    }

    /// <summary>SER_CLAIMPROJECT</summary>
    public class SER_CLAIMPROJECTEntity
    {
        public string MID { get; set; }
        public string PROJECTID { get; set; }
        public string PROJECTNAME { get; set; }
        /// <summary>
        /// WORKTIME and AMT are separate. AMT is not computed from WORKTIME, and PAYAMT and
        /// CUSTOMERPAYAMT are likewise stored as given.
        /// </summary>
        public string WORKTIME { get; set; }
        public string AMT { get; set; }
        public string REASON { get; set; }
        public string ID { get; set; }
        public string PAYDATE { get; set; }
        public string PAYAMT { get; set; }
        /// <summary>
        /// This class spells the remark field RMARK, not REMARK as in its siblings. Name-based
        /// mapping must use RMARK here.
        /// </summary>
        public string RMARK { get; set; }
        public string CUSTOMERPAYAMT { get; set; }
    }

    /// <summary>SER_INCOMINGINVITED</summary>
    public class SER_INCOMINGINVITEDEntity
    {
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string LINKMANID { get; set; }
        public string LINKMANNAME { get; set; }
        /// <summary>
        /// BOOKDATE and ENDDATE are text, so their order is not checked and ENDDATE may precede
        /// BOOKDATE.
        /// </summary>
        public string BOOKDATE { get; set; }
        public string ENDDATE { get; set; }
        public string PLATENUMBER { get; set; }
        public string BOOKPROJECT { get; set; }
        public string REMARK { get; set; }
        public string SERVERID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_MAINTAINGRADE</summary>
    public class SER_MAINTAINGRADEEntity
    {
        public string NAME { get; set; }
        /// <summary>
        /// DRIVEDATE is the only value besides NAME and ID, and it is a string.
        /// </summary>
        public string DRIVEDATE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_MAINTAINPRODETAIL</summary>
    public class SER_MAINTAINPRODETAILEntity
    {
        public string MID { get; set; }
        public string CARID { get; set; }
        /// <summary>
        /// CTIME/CAMT, ITIME/IAMT, WTIME/WAMT and PTIME/PAMT are four stored time and amount pairs.
        /// Each amount is kept as assigned, not calculated from its time and FPRICE, so changing
        /// CTIME leaves CAMT unchanged.
        /// </summary>
        public string CTIME { get; set; }
        public string ITIME { get; set; }
        public string WTIME { get; set; }
        public string PTIME { get; set; }
        public string CAMT { get; set; }
        public string IAMT { get; set; }
        public string WAMT { get; set; }
        public string PAMT { get; set; }
        public string FLAGID { get; set; }
        public string FPRICE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_MAINTAINPROJECT</summary>
    public class SER_MAINTAINPROJECTEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string TYPEID { get; set; }
        public string FAILURECODE { get; set; }
        public string DESCRIBE { get; set; }
        public string REMARK { get; set; }
        /// <summary>
        /// PRICE and FPRICE are both kept, with no rule relating them. FLAGID and TYPEID are free
        /// strings.
        /// </summary>
        public string PRICE { get; set; }
        public string FPRICE { get; set; }
        public string FLAGID { get; set; }
        public string STRUCTCODE { get; set; }
        public string ENGLISHNAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_PACKAGE</summary>
    public class SER_PACKAGEEntity
    {
        /// <summary>
        /// Holds only NAME and ID. This class has no list of the SER_PACKAGEMAINTAINEntity or
        /// SER_PACKAGEPRODUCTEntity objects.
        /// </summary>
        public string NAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_PACKAGEMAINTAIN</summary>
    public class SER_PACKAGEMAINTAINEntity
    {
        public string MID { get; set; }
        public string REFCODE { get; set; }
        public string REFNAME { get; set; }
        public string TYPEID { get; set; }
        /// <summary>
        /// WORKAMT is stored, not derived. With WORKTIME "1.5" and WORKPRICE "80", it holds "120"
        /// only if a caller sets it that way.
        /// </summary>
        public string WORKTIME { get; set; }
        public string WORKPRICE { get; set; }
        public string WORKAMT { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_PACKAGEPRODUCT</summary>
    public class SER_PACKAGEPRODUCTEntity
    {
        public string MID { get; set; }
        /// <summary>
        /// This class names its product fields CODE and NAME, while most sibling classes use
        /// PRODCODE and PRODNAME. Mapping code must match each spelling separately.
        /// </summary>
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string FITCAR { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// AMT is not kept equal to QTY times PRICE by this class.
        /// </summary>
        public string AMT { get; set; }
        public string PRODID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIRARRAGE</summary>
    public class SER_REPAIRARRAGEEntity
    {
        public string PROJECTCODE { get; set; }
        public string PROJECTNAME { get; set; }
        public string PROJECTID { get; set; }
        public string WORKTYPEID { get; set; }
        public string BALANCETYPEID { get; set; }
        public string FLAGID { get; set; }
        /// <summary>
        /// WORKTIME, WORKPRICE, AMT and FAMT are independent strings. AMT is not recomputed when
        /// WORKTIME or WORKPRICE changes.
        /// </summary>
        public string WORKTIME { get; set; }
        public string WORKPRICE { get; set; }
        public string AMT { get; set; }
        /// <summary>
        /// EMPID/EMPNAME and REPAIRMANID/REPAIRMANNAME are two separate id and name pairs, each
        /// stored as given.
        /// </summary>
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string ORGANIZEID { get; set; }
        public string REPAIRMANID { get; set; }
        public string REPAIRMANNAME { get; set; }
        public string MID { get; set; }
        public string FAMT { get; set; }
        public string ID { get; set; }
        public string STATE { get; set; }
        /// <summary>
        /// BEGINDATE, ENDDATE and STATE are text, so no ordering or state transition is enforced on
        /// this object.
        /// </summary>
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string REMARK { get; set; }
    }

    /// <summary>SER_REPAIRATTACH</summary>
    public class SER_REPAIRATTACHEntity
    {
        public string ATTACHNAME { get; set; }
        public string ATTACHID { get; set; }
        public string BALANCETYPEID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        public string FPRICE { get; set; }
        public string MID { get; set; }
        /// <summary>
        /// AMT is stored apart from QTY, PRICE and FPRICE and is not checked against them.
        /// </summary>
        public string AMT { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIRDEMAND</summary>
    public class SER_REPAIRDEMANDEntity
    {
        public string MID { get; set; }
        public string PRODCODE { get; set; }
        public string PRODID { get; set; }
        public string PRODNAME { get; set; }
        public string SPEC { get; set; }
        public string UNITNAME { get; set; }
        public string FITCAR { get; set; }
        public string BRANDNAME { get; set; }
        public string PRODAREA { get; set; }
        public string DROWINGNO { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// SINGLEWEIGHT and TOTALWEIGHT are both stored. TOTALWEIGHT does not follow QTY or
        /// SINGLEWEIGHT when either changes, and AMT likewise does not follow QTY and PRICE.
        /// </summary>
        public string SINGLEWEIGHT { get; set; }
        public string TOTALWEIGHT { get; set; }
        public string AMT { get; set; }
        public string BALANCETYPEID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIR</summary>
    public class SER_REPAIREntity
    {
        /// <summary>
        /// DATES, ENTRYDATE and COMPLETEDATE are strings, so COMPLETEDATE is not checked to come
        /// after ENTRYDATE.
        /// </summary>
        public string DATES { get; set; }
        public string ENTRYDATE { get; set; }
        public string ENTRYMILE { get; set; }
        public string OILMETER { get; set; }
        /// <summary>
        /// TYPEID/TYPENAME, SORT/SORTNAME, CARTYPEID/CARTYPENAME and OILMETER/OILMETERNAME are
        /// stored code and name pairs, as is SERVERID/SERVERCODE. Nothing keeps each pair in
        /// agreement.
        /// </summary>
        public string TYPEID { get; set; }
        public string SORT { get; set; }
        public string COMPLETEDATE { get; set; }
        public string RECEIVER { get; set; }
        public string SAFECOMPANYID { get; set; }
        public string SAFECOMPANYNAME { get; set; }
        public string SOURCECOMPANYID { get; set; }
        public string SOURCECOMPANYNAME { get; set; }
        public string STATE { get; set; }
        public string SERVERID { get; set; }
        public string SERVERCODE { get; set; }
        public string CARTYPEID { get; set; }
        public string CARTYPENAME { get; set; }
        public string OILMETERNAME { get; set; }
        public string TYPENAME { get; set; }
        public string SORTNAME { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
        public string DOCNO { get; set; }
    }

    /// <summary>SER_REPAIROLDPRODUCT</summary>
    public class SER_REPAIROLDPRODUCTEntity
    {
        public string MID { get; set; }
        public string PRODID { get; set; }
        public string PRODNAME { get; set; }
        public string PRODCODE { get; set; }
        public string FITCAR { get; set; }
        public string PRODAREA { get; set; }
        public string ENGINENAME { get; set; }
        public string TYPENAME { get; set; }
        public string UNITNAME { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// This class has WHILD where sibling classes have WHID. Anything matching properties by
        /// name treats the two as different fields.
        /// </summary>
        public string WHILD { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIRPRODETAIL</summary>
    public class SER_REPAIRPRODETAILEntity
    {
        public string MID { get; set; }
        public string PRODID { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// SINGLEWEIGHT, TOTALWEIGHT and AMT are stored as assigned and are not derived from QTY or
        /// PRICE.
        /// </summary>
        public string SINGLEWEIGHT { get; set; }
        public string TOTALWEIGHT { get; set; }
        public string AMT { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string BALANCETYPEID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIRPRODUCT</summary>
    public class SER_REPAIRPRODUCTEntity
    {
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string REFDOCNO { get; set; }
        public string REPAIRID { get; set; }
        /// <summary>
        /// PRICETYPE is a free string. This class does not restrict which values it may take.
        /// </summary>
        public string PRICETYPE { get; set; }
        public string DATES { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIRRETURNDETAL</summary>
    public class SER_REPAIRRETURNDETALEntity
    {
        /// <summary>
        /// The class name ends in DETAL. Code that refers to the type or maps it by name must use
        /// that spelling.
        /// </summary>
        public string MID { get; set; }
        public string PRODID { get; set; }
        public string REFDOCNO { get; set; }
        public string REFIORDER { get; set; }
        public string REFBILLTYPE { get; set; }
        public string QTY { get; set; }
        public string PRICE { get; set; }
        /// <summary>
        /// GUIDEID and GUIDERNAME form an id and name pair with differently formed names. Both are
        /// plain strings.
        /// </summary>
        public string GUIDEID { get; set; }
        public string GUIDERNAME { get; set; }
        public string WHID { get; set; }
        public string VENDORID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_REPAIRRETURN</summary>
    public class SER_REPAIRRETURNEntity
    {
        public string REPAIRCODE { get; set; }
        public string RECEIVECODE { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        /// <summary>
        /// TLAMT is stored, not summed from SER_REPAIRRETURNDETALEntity rows, and DETAIL is a
        /// single string rather than a collection.
        /// </summary>
        public string TLAMT { get; set; }
        public string DETAIL { get; set; }
        public string REPAIRID { get; set; }
        public string RECEIVEID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_SERVERRECORD</summary>
    public class SER_SERVERRECORDEntity
    {
        /// <summary>
        /// Holds 89 string properties in one flat class. Fields that come in groups, such as the
        /// numbered 1 to 3 slots below, are separate properties, not arrays.
        /// </summary>
        public string CODE { get; set; }
        public string FRAMECODE { get; set; }
        public string PLATENUMBER { get; set; }
        public string BULLET { get; set; }
        public string BRAND { get; set; }
        public string ENGINECODE { get; set; }
        public string COLOR { get; set; }
        public string REMARK { get; set; }
        public string ISBARGAIN { get; set; }
        public string ENGINETYPE { get; set; }
        public string KINDNAME { get; set; }
        /// <summary>
        /// ISYEARAUDIT, ISSEASONAUDIT, ISYEARANDSEASON, ISBARGAIN, ISSELF and ISLEND are strings,
        /// not bool, so any text can be stored in them.
        /// </summary>
        public string ISYEARAUDIT { get; set; }
        public string ISSEASONAUDIT { get; set; }
        public string ISYEARANDSEASON { get; set; }
        /// <summary>
        /// YEARVALUE and SEASONVALUE are not tied to the IS... flags above, so a value can be
        /// present while its flag says otherwise.
        /// </summary>
        public string YEARVALUE { get; set; }
        public string SEASONVALUE { get; set; }
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string LINKMANID { get; set; }
        public string LINKMANNAME { get; set; }
        public string DRIVER { get; set; }
        public string TELEPHONE { get; set; }
        public string MOBILE { get; set; }
        public string BILLCODE { get; set; }
        public string SALECOMPANY { get; set; }
        public string INSUREMILE { get; set; }
        /// <summary>
        /// BEGINDATE/ENDDATE, THREEBEGINDATE/THREEENDDATE and SERVERBEGINDATE/SERVERENDDATE are
        /// text pairs whose order is never checked.
        /// </summary>
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string CONTRACTCOMPANY { get; set; }
        public string SALESMAN { get; set; }
        public string SALESDATE { get; set; }
        public string SALESINVOICE { get; set; }
        public string SALESPRICE { get; set; }
        public string ISSELF { get; set; }
        public string PLATEREGISTERDATE { get; set; }
        public string CONFORMITYCODE { get; set; }
        public string MAINTAINCODE { get; set; }
        public string REASON { get; set; }
        public string ISLEND { get; set; }
        public string CARTYPEYEAR { get; set; }
        public string BIRTHDATE { get; set; }
        public string SPEEDCHANGECODE { get; set; }
        public string SPEEDCHANGETYPE { get; set; }
        public string SHIFTMETHOD { get; set; }
        public string EXHAUSTNUMBER { get; set; }
        public string GRADE { get; set; }
        public string CHASSISCODE { get; set; }
        public string KEYCODE { get; set; }
        public string STYLE { get; set; }
        public string THREEBEGINDATE { get; set; }
        public string THREEENDDATE { get; set; }
        public string MAINTAINTYPE { get; set; }
        public string FIRSTINDATE { get; set; }
        public string LASTINDATE { get; set; }
        public string LASTMAINTAINDATE { get; set; }
        public string LASTMILE { get; set; }
        public string LASTREPAIRCODE { get; set; }
        /// <summary>
        /// HISTORYAMT, HISTORYTIME, LASTMILE and the LAST... dates are stored snapshots. Nothing
        /// here updates them from repair records.
        /// </summary>
        public string HISTORYAMT { get; set; }
        public string HISTORYTIME { get; set; }
        public string MEMBERCODE { get; set; }
        public string MEMBERTYPE { get; set; }
        public string MEMBERID { get; set; }
        /// <summary>
        /// WORKTIMEAGIO, PRICEGRADE and PRODUCTAGIO are free strings, with no range enforced.
        /// </summary>
        public string WORKTIMEAGIO { get; set; }
        public string PRICEGRADE { get; set; }
        public string PRODUCTAGIO { get; set; }
        public string SERVERBEGINDATE { get; set; }
        public string SERVERENDDATE { get; set; }
        /// <summary>
        /// Three numbered slots share the suffixes 1, 2 and 3, each with TRANSFERDATE, CAROWNER,
        /// TRANSFERMOBLIE, ADDRESS, PLATECODE and LINKMAN. They are declared out of numeric order,
        /// and a fourth set has no property.
        /// </summary>
        public string TRANSFERDATE1 { get; set; }
        public string CAROWNER1 { get; set; }
        public string TRANSFERDATE3 { get; set; }
        /// <summary>
        /// TRANSFERMOBLIE is spelled this way in all three slots, and name-based mapping must match
        /// it exactly.
        /// </summary>
        public string TRANSFERMOBLIE1 { get; set; }
        public string ADDRESS1 { get; set; }
        public string PLATECODE1 { get; set; }
        public string LINKMAN1 { get; set; }
        public string TRANSFERDATE2 { get; set; }
        public string CAROWNER2 { get; set; }
        public string TRANSFERMOBLIE2 { get; set; }
        public string ADDRESS2 { get; set; }
        public string PLATECODE2 { get; set; }
        public string LINKMAN2 { get; set; }
        public string CAROWNER3 { get; set; }
        public string TRANSFERMOBLIE3 { get; set; }
        public string ADDRESS3 { get; set; }
        public string PLATECODE3 { get; set; }
        public string LINKMAN3 { get; set; }
        public string INSURETYPE { get; set; }
        public string TONNAGE { get; set; }
        /// <summary>
        /// outcode is the only lower-case name in this class, so case-sensitive mappers must use it
        /// as written.
        /// </summary>
        public string outcode { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_SERVICETOOLS</summary>
    public class SER_SERVICETOOLSEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string UNITNAME { get; set; }
        public string DATAS { get; set; }
        public string FPRICE { get; set; }
        public string QTY { get; set; }
        public string STKID { get; set; }
        /// <summary>
        /// DEPRECIATION and DEPRECIATIONPRICE are stored separately, and neither is derived from
        /// FPRICE, QTY or DATAS.
        /// </summary>
        public string DEPRECIATION { get; set; }
        public string DEPRECIATIONPRICE { get; set; }
        public string EMPID { get; set; }
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>SER_SERVICETOOLSSTKDETAIL</summary>
    public class SER_SERVICETOOLSSTKDETAILEntity
    {
        /// <summary>
        /// Has no ID. TOOLSID is a plain string, and nothing in this class ties it to a
        /// SER_SERVICETOOLSEntity.
        /// </summary>
        public string INOUTTYPE { get; set; }
        public string PRICE { get; set; }
        public string DATAS { get; set; }
        public string EMPID { get; set; }
        /// <summary>
        /// CUSTOMEID and CUSTOMENAME are spelled differently from CUSTOMERID and CUSTOMERNAME in
        /// SER_SERVICETOOLSEntity. Copying by property name between the two classes does not carry
        /// these values across.
        /// </summary>
        public string CUSTOMEID { get; set; }
        public string CUSTOMENAME { get; set; }
        public string TOOLSID { get; set; }
        public string REMARK { get; set; }
    }
}
