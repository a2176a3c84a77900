/*
 * Declares plain data holders, one per label in the summary comments, made only of public
 * auto-properties with no constructor, validation or behavior. Property types vary by class and
 * sometimes within a class: BAS_CUSTOMEREntity, BAS_DICTIONARYEntity, BAS_LINKMANEntity,
 * BAS_PRODUCTEntity and BAS_STOREEntity mix int or decimal with strings, while the rest hold only
 * strings. A fresh instance has null strings and zero numbers, and nothing here keeps related
 * properties in step or converts between types, so callers parse, convert and fill each value
 * themselves.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>BAS_ABSTRACTTYPE</summary>
    public class BAS_ABSTRACTTYPEEntity
    {
        public string NAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_ACCBANK</summary>
    public class BAS_ACCBANKEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string ADDRESS { get; set; }
        public string REFMARKS { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_ACCOUNT</summary>
    public class BAS_ACCOUNTEntity
    {
        public string NAME { get; set; }
        public string FKIND { get; set; }
        public string BANKNAME { get; set; }
        public string BANKER { get; set; }
        public string BANKNO { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_AREA</summary>
    public class BAS_AREAEntity
    {
        /// <summary>
        /// These names start lower case then switch to upper case; Type.GetProperty is
        /// case-sensitive by default, so GetProperty("AREACODE") returns null for this class and
        /// only "aREACODE" finds it.
        /// </summary>
        public string aREACODE { get; set; }
        public string aREANAME { get; set; }
        public string rEMARK { get; set; }
    }

    /// <summary>BAS_CARS</summary>
    public class BAS_CARSEntity
    {
        /// <summary>
        /// Every property here is a string, including the mileage-named ones, so ordering them as
        /// text misleads: "900".CompareTo("1000") is positive because '9' sorts after '1', though
        /// 900 is less than 1000.
        /// </summary>
        public string CARNUMBER { get; set; }
        public string FITCARNAME { get; set; }
        public string CARFRAME { get; set; }
        public string CARCOLOR { get; set; }
        public string CAROWNER { get; set; }
        public string TELPHONE { get; set; }
        public string MOBLIE { get; set; }
        public string ADDRESS { get; set; }
        public string BRAND { get; set; }
        public string POSITION { get; set; }
        public string UNDERPAN { get; set; }
        public string SHIFTBOXNUMBER { get; set; }
        public string ENGINENUMBER { get; set; }
        public string FORCEMILEAGE { get; set; }
        public string FIRSTMILEAGE { get; set; }
        public string DAYMILEAGE { get; set; }
        public string DRIVERNAME { get; set; }
        public string DRIVERMOBILE { get; set; }
        /// <summary>
        /// FITCARID_ is a string here but decimal in BAS_PRODUCTEntity; moving a value across needs
        /// decimal.Parse("15"), giving 15m, one way and ToString() the other.
        /// </summary>
        public string FITCARID_ { get; set; }
        public string EXTERIORCOLOR { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_CONTRACT</summary>
    public class BAS_CONTRACTEntity
    {
        /// <summary>
        /// CREATEDATE is a string; nothing checks its format, and DateTime.Parse throws
        /// FormatException on text it cannot read.
        /// </summary>
        public string CREATEDATE { get; set; }
        public string CONTRACTTIME { get; set; }
        public string PAYMENT { get; set; }
        public string TRANSPORTATION { get; set; }
        public string TYPEPAYMENT { get; set; }
        public string PAVEDMOUNT { get; set; }
        public string TASK { get; set; }
        public string RETUREPOLICY { get; set; }
        public string LNTEENTIME { get; set; }
        public string FREIGHTPAYMENT { get; set; }
        public string DELIVERYCONTRACT { get; set; }
        public string VENDORID { get; set; }
        public string PLANTASKQUANITTY { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_CUSTOMER</summary>
    public class BAS_CUSTOMEREntity
    {
        /// <summary>
        /// RENTID and CHAINID are int here but decimal in BAS_LINKMANEntity and BAS_PRODUCTEntity;
        /// int widens to decimal implicitly, while the reverse needs an explicit cast.
        /// </summary>
        public int RENTID { get; set; }
        public int CHAINID { get; set; }
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string SHORTNAME { get; set; }
        /// <summary>
        /// Neighbouring numeric properties differ in type: TRANSMODEID, CUSTOMERTYPEID and AREAID
        /// are decimal, PRICELEVELID is int, and ROUTEID further down is a string, so each needs
        /// its own conversion when filled from one source.
        /// </summary>
        public decimal TRANSMODEID { get; set; }
        public int PRICELEVELID { get; set; }
        public decimal CUSTOMERTYPEID { get; set; }
        public decimal AREAID { get; set; }
        public string LINKMAN { get; set; }
        public string TEL { get; set; }
        public string MOBIE { get; set; }
        public int FLAG { get; set; }
        public string FAX { get; set; }
        public string ADDRESS { get; set; }
        /// <summary>
        /// CREDITLINE and ADVANCESMONEY are int, so fractional input must be converted explicitly
        /// and the method matters: (int)1500.75m gives 1500, while Convert.ToInt32(1500.75m) rounds
        /// to 1501.
        /// </summary>
        public int CREDITLINE { get; set; }
        public int ADVANCESMONEY { get; set; }
        public string ACCOUNTBANK { get; set; }
        public string ACCOUNT { get; set; }
        public string REVENUENUM { get; set; }
        public string ACCOUNTBANK2 { get; set; }
        public string ACCOUNT2 { get; set; }
        /// <summary>
        /// SALESMAN, PAYMENTID and DEPARTMENTID are decimal; an unset value reads 0m, the same as
        /// an explicit zero.
        /// </summary>
        public decimal SALESMAN { get; set; }
        public string REMARK { get; set; }
        public string REFCHAIN { get; set; }
        public int XPARTSID { get; set; }
        public decimal PAYMENTID { get; set; }
        public decimal DEPARTMENTID { get; set; }
        public string EMAIL { get; set; }
        public string SHORTCODE { get; set; }
        public int EMPCOUNTS { get; set; }
        public int TURNOVER { get; set; }
        public string MAKER { get; set; }
        public string PROCESS { get; set; }
        public string OPPONENT { get; set; }
        public string INFODEGREE { get; set; }
        public int DELIVERCYCLE { get; set; }
        public int TYPEID { get; set; }
        public string ROUTEID { get; set; }
        /// <summary>
        /// ISDIE, PRICELOCKED and ISPASS are strings while ISFREIGHT is int, so flag-named values
        /// in this class are not read the same way, and the strings carry whatever text the caller
        /// put in them.
        /// </summary>
        public string ISDIE { get; set; }
        public string DIEDATE { get; set; }
        /// <summary>
        /// The amount-named properties from CUSTOMERTOLEAMT to TOTALASSETS are strings, so sums
        /// need a parse: decimal.Parse("30") + decimal.Parse("5") gives 35m, while "30" + "5" gives
        /// "305".
        /// </summary>
        public string CUSTOMERTOLEAMT { get; set; }
        public string CUSTOMERMONTHAMT { get; set; }
        public string PLANAMT { get; set; }
        public string TOTALAMT { get; set; }
        public string TOTALASSETS { get; set; }
        public string EMPLOYEEMUNBER { get; set; }
        public string BUSINESSPROCECT { get; set; }
        public string URL { get; set; }
        public string LEGALREPRESENTATIVE { get; set; }
        public string COMPANYPROPERITES { get; set; }
        public string LEADTIME { get; set; }
        public string TAXTYPE { get; set; }
        public int ISFREIGHT { get; set; }
        public string OLDCODE { get; set; }
        public string IDNUMBER { get; set; }
        public string PROVINCE { get; set; }
        public string MUNICIPAL { get; set; }
        public string COUNTYLEVEL { get; set; }
        public string PURMAN { get; set; }
        public string PRICELOCKED { get; set; }
        public string TONPRICE { get; set; }
        public string FLITCHPRICE { get; set; }
        public string REVPAYNAME { get; set; }
        public string PURGROUP { get; set; }
        public string ISPASS { get; set; }
        public string ORGANIZATIONCODE { get; set; }
        public string MANAGELICENCE { get; set; }
        public string ID { get; set; }
        public string VENDORAREAID { get; set; }
    }

    /// <summary>BAS_DICTIONARY</summary>
    public class BAS_DICTIONARYEntity
    {
        /// <summary>
        /// TYPEID and PARENTID are decimal here, while FLAGID, ISSYSTEM, ISDELETE and iSaleReturn
        /// are int and PRIORITYID, ISDELIVERID and VOCHERID are strings.
        /// </summary>
        public string NAME { get; set; }
        public decimal TYPEID { get; set; }
        public int FLAGID { get; set; }
        public int ISSYSTEM { get; set; }
        public int ISDELETE { get; set; }
        public decimal PARENTID { get; set; }
        public int iSaleReturn { get; set; }
        public string REMARK { get; set; }
        public string CODE { get; set; }
        public string PRIORITYID { get; set; }
        public string PRIORITYCOLOR { get; set; }
        public string ISDELIVERID { get; set; }
        public string THEMODULE { get; set; }
        public string VOCHERID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_FIELDEXPAND</summary>
    public class BAS_FIELDEXPANDEntity
    {
        /// <summary>
        /// All seven properties are strings; PRODUCTID and CUSTOMERID are independent, and nothing
        /// here requires either to be set.
        /// </summary>
        public string FIELDNAME { get; set; }
        public string ISNEED { get; set; }
        public string PRODUCTID { get; set; }
        public string FIELDTYPE { get; set; }
        public string FIELDVALUES { get; set; }
        public string DATAVALUES { get; set; }
        public string CUSTOMERID { get; set; }
    }

    /// <summary>BAS_FIELDSDETAILTEMPLATE</summary>
    public class BAS_FIELDSDETAILTEMPLATEEntity
    {
        /// <summary>
        /// All nineteen properties are strings, including flag-named ones such as ISNEED, ISSHOW
        /// and ISEIDT; bool.Parse accepts only "True" or "False" in any case, so a value like "1"
        /// throws FormatException and must be interpreted another way.
        /// </summary>
        public string MID { get; set; }
        public string FIELDNAME { get; set; }
        public string ISNEED { get; set; }
        public string FIELDTYPE { get; set; }
        public string FIELDVALUES { get; set; }
        public string ISSHOW { get; set; }
        public string ISEIDT { get; set; }
        public string AUXILIARY { get; set; }
        public string DATENAME { get; set; }
        public string ISORDER { get; set; }
        public string ISLINK { get; set; }
        public string LINKVALUE { get; set; }
        public string ISLINKWIDTH { get; set; }
        public string ISLINKHEIGHT { get; set; }
        public string FIELDTYPEFLAG { get; set; }
        public string FIELDTYPEVALUE { get; set; }
        public string FIELDCOL { get; set; }
        public string HiddenField { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_FLOWLEVEL</summary>
    public class BAS_FLOWLEVELEntity
    {
        /// <summary>
        /// FLOWLEVEL is a string, so sorting by it is textual: "10" comes before "2".
        /// </summary>
        public string FLOWLEVEL { get; set; }
        public string NOTES { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_LINKMAN</summary>
    public class BAS_LINKMANEntity
    {
        /// <summary>
        /// RENTID and CHAINID are decimal here, unlike the int properties of the same names in
        /// BAS_CUSTOMEREntity; copying into those needs an explicit cast, which truncates, so 3.9m
        /// becomes 3.
        /// </summary>
        public decimal RENTID { get; set; }
        public decimal CHAINID { get; set; }
        public string LINKNAME { get; set; }
        public int ISGUIDE { get; set; }
        public string TEL { get; set; }
        public string TEL1 { get; set; }
        public string MOBILENO { get; set; }
        public string MOBILENO2 { get; set; }
        public string ADDRESS { get; set; }
        public string ADDRESS1 { get; set; }
        public string POST { get; set; }
        public string EMAIL { get; set; }
        public string FAX { get; set; }
        public string REMARKS { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        /// <summary>
        /// COMMISSIONRATE is decimal here but string in BAS_USERSEntity, so a copy between them
        /// goes through ToString() or decimal.Parse.
        /// </summary>
        public decimal COMMISSIONRATE { get; set; }
        public string IMPRTLVL { get; set; }
        public string DUTY { get; set; }
        public string VENDORID { get; set; }
        public string ID { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
    }

    /// <summary>BAS_MAINTENANCEDETAIL</summary>
    public class BAS_MAINTENANCEDETAILEntity
    {
        public string MID { get; set; }
        public string PROJECTNAME { get; set; }
        /// <summary>
        /// AMT is a string on each instance, and BAS_MAINTENANCEEntity's TOTALAMT is another string
        /// that nothing here computes from these; keeping them consistent falls to the caller.
        /// </summary>
        public string AMT { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_MAINTENANCE</summary>
    public class BAS_MAINTENANCEEntity
    {
        public string CARID { get; set; }
        public string CARNUMBER { get; set; }
        public string DRIVERID { get; set; }
        public string TOTALAMT { get; set; }
        public string REMARK { get; set; }
        public string DRIVERNAME { get; set; }
        /// <summary>
        /// lastkm, nowkm and nextkm are lower case and strings; compare them as numbers only after
        /// parsing, since as text "120" sorts before "95".
        /// </summary>
        public string lastkm { get; set; }
        public string nowkm { get; set; }
        public string nextkm { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_MULTIPLEMENU</summary>
    public class BAS_MULTIPLEMENUEntity
    {
        /// <summary>
        /// MENUID and PARENTID are both strings; nothing here checks that a PARENTID value matches
        /// any MENUID.
        /// </summary>
        public string MENUNAME { get; set; }
        public string REMARK { get; set; }
        public string MENUID { get; set; }
        public string PARENTID { get; set; }
        public string MENUCODE { get; set; }
    }

    /// <summary>BAS_NOTICE</summary>
    public class BAS_NOTICEEntity
    {
        /// <summary>
        /// These properties use PascalCase, unlike the upper-case names of most classes here, so
        /// name-based mapping must use this spelling.
        /// </summary>
        public string Title { get; set; }
        public string Content { get; set; }
        public string AttachmentUrl { get; set; }
        public string Id { get; set; }
    }

    /// <summary>BAS_PRODUCT</summary>
    public class BAS_PRODUCTEntity
    {
        /// <summary>
        /// Unlike BAS_CUSTOMEREntity, CHAINID and RENTID are decimal here, as are most of the
        /// numeric properties that follow, so an unset one reads 0m rather than null.
        /// </summary>
        public decimal CHAINID { get; set; }
        public decimal RENTID { get; set; }
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string ENGLISHNAME { get; set; }
        public string BARCODE { get; set; }
        public string FEATURECODES { get; set; }
        /// <summary>
        /// PROTECTQUALITYDATE is decimal, so it holds a number, not a DateTime.
        /// </summary>
        public decimal PROTECTQUALITYDATE { get; set; }
        public string PACKNUMBER { get; set; }
        public decimal WEIGHT { get; set; }
        public string VOLUME { get; set; }
        public string REMARK { get; set; }
        public decimal KIDNDID { get; set; }
        public decimal CREATOR { get; set; }
        /// <summary>
        /// The nine decimal properties from CONSULTPRICE through BATCHPRICE default to 0m, so a
        /// price never set and a price set to zero look the same.
        /// </summary>
        public decimal CONSULTPRICE { get; set; }
        public decimal RETAILPRICE { get; set; }
        public decimal WHOLESALEPRICE { get; set; }
        public decimal TRANSFERPRICE { get; set; }
        public decimal COUNTERCLAIMPRICE { get; set; }
        public decimal STANDBYPRICE1 { get; set; }
        public decimal STANDBYPRICE2 { get; set; }
        public decimal STANDBYPRICE3 { get; set; }
        public decimal BATCHPRICE { get; set; }
        public decimal BATCHNUMBER { get; set; }
        public string SPEC { get; set; }
        public string DRAWINGNO { get; set; }
        /// <summary>
        /// UNITNAME, FITCARNAME, BRANDNAME and ENGINENAME are strings kept apart from the decimal
        /// UNITID_, FITCARID_, BRANDID_ and ENGINEID_ below; nothing links the similarly named
        /// properties, so changing one never updates another.
        /// </summary>
        public string UNITNAME { get; set; }
        public string FITCARNAME { get; set; }
        public string BRANDNAME { get; set; }
        public string ENGINENAME { get; set; }
        public string ADDRESSNAME { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string ID { get; set; }
        public string SUPPLYNAME { get; set; }
        public string SUPPLYID { get; set; }
        public decimal LIMITPRICE { get; set; }
        /// <summary>
        /// TYPEID_ sits beside the string TYPENAME further down, and ADDRESS_ beside ADDRESSNAME
        /// above; these too are set independently.
        /// </summary>
        public decimal TYPEID_ { get; set; }
        public decimal UNITID_ { get; set; }
        public decimal BRANDID_ { get; set; }
        public decimal FITCARID_ { get; set; }
        public decimal ENGINEID_ { get; set; }
        public string ADDRESS_ { get; set; }
        /// <summary>
        /// UPPERLIMIT and LOWERLIMIT are strings, so checking one against the other as text gives
        /// wrong answers for differing lengths, e.g. "9" sorts after "10"; parse both first.
        /// </summary>
        public string UPPERLIMIT { get; set; }
        public string LOWERLIMIT { get; set; }
        public string STANDARDNUMBER { get; set; }
        public string PARTID { get; set; }
        public string REFERSCODE { get; set; }
        public string REFERSNAME { get; set; }
        public string COLORID { get; set; }
        public string TYPENAME { get; set; }
        public string COLORNAME { get; set; }
        public string METAL { get; set; }
        public string PACKNAME { get; set; }
        public string ABCID { get; set; }
        public string ABC { get; set; }
        public string ISSAL { get; set; }
        public string ISCHANGE { get; set; }
        public string ISIMAGE { get; set; }
        /// <summary>
        /// ISREADYSTOP is decimal while every other IS-prefixed property in this class is a string.
        /// </summary>
        public decimal ISREADYSTOP { get; set; }
        public string ISBARCODE { get; set; }
        /// <summary>
        /// XPARTSPRICE, PURNOWPRICE and the SAL-prefixed prices below are strings, while LIMITPRICE
        /// and the earlier prices are decimal, so arithmetic across the two groups needs a parse,
        /// e.g. RETAILPRICE 50m minus decimal.Parse("45") gives 5m.
        /// </summary>
        public string XPARTSPRICE { get; set; }
        public string oldcode { get; set; }
        public string TREEIDENTIFICATION { get; set; }
        public string ISONLINESHOW { get; set; }
        public string PURNOWPRICE { get; set; }
        public string MODIFYER { get; set; }
        public string PartsCategory { get; set; }
        public string PartsCategoryName { get; set; }
        public string SALMINUMUMPRICE { get; set; }
        public string SAL3PACKETSPRICE { get; set; }
        public string SALSPECIAL { get; set; }
        public string SALLARGEPRICE { get; set; }
        public string SALRETAILPRICE { get; set; }
        public string UPFLOAT { get; set; }
        public string DOWNFLOAT { get; set; }
        public string ISOUTOFSTK { get; set; }
    }

    /// <summary>BAS_SHIP</summary>
    public class BAS_SHIPEntity
    {
        /// <summary>
        /// Every property is a string; TOTALAMT is not derived from PRICE or TOTALKM, so a caller
        /// that wants them to agree must compute and assign it.
        /// </summary>
        public string DRIVERID { get; set; }
        public string DRIVERNAME { get; set; }
        public string TOTALKM { get; set; }
        public string TOTALTON { get; set; }
        public string TOTALPIECE { get; set; }
        public string PRICE { get; set; }
        public string BEGINAREA { get; set; }
        public string ENDAREA { get; set; }
        public string TOTALAMT { get; set; }
        public string TYPEID { get; set; }
        public string CONSIGNNAME { get; set; }
        public string CONSIGNTELEPHONE { get; set; }
        public string CONSIGNMOBILE { get; set; }
        public string CONSIGNLINKNAME { get; set; }
        public string TOTALOIL { get; set; }
        public string BEGINKM { get; set; }
        public string ENDKM { get; set; }
        public string REMARK { get; set; }
        public string CARID { get; set; }
        public string CARNUMBER { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_STORE</summary>
    public class BAS_STOREEntity
    {
        /// <summary>
        /// KIND, FLAG, CANSELL, CANPUR, USEBAR, CANSTK and ISSHARE are int, while ISUNONLINESALE
        /// and ThreeStock are strings, so flag checks in this class differ by property type.
        /// </summary>
        public string NAME { get; set; }
        public int KIND { get; set; }
        public int FLAG { get; set; }
        public int CANSELL { get; set; }
        public int CANPUR { get; set; }
        public int USEBAR { get; set; }
        /// <summary>
        /// CREATEDATE and EDITDATE are strings; DateTime.Parse on an unset one throws
        /// ArgumentNullException because the value is null.
        /// </summary>
        public string CREATEDATE { get; set; }
        public int CANSTK { get; set; }
        public int ISSHARE { get; set; }
        public string ISUNONLINESALE { get; set; }
        public string ThreeStock { get; set; }
        public string EDITOR { get; set; }
        public string EDITDATE { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_STOREHOUSE</summary>
    public class BAS_STOREHOUSEEntity
    {
        public string HOUSENAME { get; set; }
        public string DICTID { get; set; }
        public string NOTES { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_STOREUSERS</summary>
    public class BAS_STOREUSERSENTITY
    {
        /// <summary>
        /// The class name ends in ENTITY in upper case, unlike the Entity suffix elsewhere, and its
        /// properties are PascalCase; references must match this spelling exactly.
        /// </summary>
        public string Whid { get; set; }
        public string Userid { get; set; }
        public string Username { get; set; }
        public string Isdefault { get; set; }
    }

    /// <summary>BAS_STRUCTUREDETAIL</summary>
    public class BAS_STRUCTUREDETAILEntity
    {
        public string MID { get; set; }
        public string PRODID { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// IORDER is a string, so ordering by it is textual: "10" sorts before "9"; parse it to an
        /// int to order numerically.
        /// </summary>
        public string IORDER { get; set; }
        public string QTY { get; set; }
        public string FLAG { get; set; }
    }

    /// <summary>BAS_STRUCTURE</summary>
    public class BAS_STRUCTUREEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string STATE { get; set; }
        public string PRODID { get; set; }
        public string REMARS { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        public string ID { get; set; }
        public string KIND { get; set; }
        public string VERSIONS { get; set; }
        public string TYPEID { get; set; }
    }

    /// <summary>BAS_TRANSPORTDETAIL</summary>
    public class BAS_TRANSPORTDETAILEntity
    {
        /// <summary>
        /// WEIGHT is a string here but decimal in BAS_PRODUCTEntity, so copying a product weight in
        /// calls for ToString() and reading it back for decimal.Parse.
        /// </summary>
        public string PRODUCTID { get; set; }
        public string PRODUCTNAME { get; set; }
        public string SPEC { get; set; }
        public string WEIGHT { get; set; }
        public string REMARK { get; set; }
        public string MID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_TRANSPORT</summary>
    public class BAS_TRANSPORTEntity
    {
        /// <summary>
        /// Every property is a string; nothing here computes TOTALAMT, CARRIAGEAMT or TOTALTON from
        /// BAS_TRANSPORTDETAILEntity instances, so totals must be assigned by the caller.
        /// </summary>
        public string CARID { get; set; }
        public string CARNUMBER { get; set; }
        public string DRIVERID { get; set; }
        public string DRIVERNAME { get; set; }
        public string CUSTOMERID { get; set; }
        public string LADINGBILLDOCNO { get; set; }
        public string RECEIPTDOCNO { get; set; }
        public string BEGINAREA { get; set; }
        public string ENDAREA { get; set; }
        public string VENDORID { get; set; }
        public string TOTALTON { get; set; }
        public string TOTALAMT { get; set; }
        public string CARRIAGEAMT { get; set; }
        public string TOTALFLITCH { get; set; }
        public string BEGINKM { get; set; }
        public string ENDKM { get; set; }
        public string TYPEID { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_USERS</summary>
    public class BAS_USERSEntity
    {
        /// <summary>
        /// All thirty-two properties are strings, including those named as dates such as BIRTHDAY,
        /// ENTERDATE and LEAVEDATE, so any date handling parses them first.
        /// </summary>
        public string PASSWORD { get; set; }
        public string STATE { get; set; }
        public string CODE { get; set; }
        public string IDCARD { get; set; }
        public string ORIGO { get; set; }
        public string DEPID { get; set; }
        public string OFFICHETEL { get; set; }
        public string POSITION { get; set; }
        public string MOBILE { get; set; }
        public string SEX { get; set; }
        public string FAMILYTEL { get; set; }
        public string NATIONALITY { get; set; }
        public string FAMILYADDRESS { get; set; }
        public string QQ { get; set; }
        public string BIRTHDAY { get; set; }
        public string SCHOOL { get; set; }
        public string EDUCATION { get; set; }
        public string SPECIALITY { get; set; }
        public string ENTERDATE { get; set; }
        public string LEAVEDATE { get; set; }
        public string USERNAME { get; set; }
        public string XPARTSUSERID { get; set; }
        /// <summary>
        /// Email and userismac break the upper-case pattern of this class, so case-sensitive
        /// lookups need those spellings.
        /// </summary>
        public string Email { get; set; }
        public string SECRETKEY { get; set; }
        public string ISDRIVER { get; set; }
        public string DRIVERYEARS { get; set; }
        public string CARTYPE { get; set; }
        public string COMMISSIONRATE { get; set; }
        public string DIRECTSUPERVISOR { get; set; }
        public string DESKID { get; set; }
        public string userismac { get; set; }
        public string USERID { get; set; }
    }

    /// <summary>BAS_VISIT</summary>
    public class BAS_VISITEntity
    {
        /// <summary>
        /// BEGINDATE, ENDDATE, NEXTCONTACTDATE and VISITDATE are strings; an unset one is null, and
        /// DateTime.Parse(null) throws ArgumentNullException, so check before parsing.
        /// </summary>
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string CONTACTMETHODID { get; set; }
        public string CUSTOMERID { get; set; }
        public string DETAIL { get; set; }
        public string ISNOTE { get; set; }
        public string LINKMAINID { get; set; }
        public string NEXTCONTACTDATE { get; set; }
        public string VISITDATE { get; set; }
        public string ID { get; set; }
    }
}
