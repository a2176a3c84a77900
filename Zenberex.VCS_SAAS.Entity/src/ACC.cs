/*
 * Declares plain data holders, one per label in the summary comments, each built only from public
 * auto-properties with no constructor, validation or behavior, so a fresh instance has null
 * strings, 0m decimals and 0 ints until a caller fills it. Most values, amounts included, are
 * strings; ACC_PAYABLEEntity and ACC_RECEIVABLEEntity alone mix in decimal and int properties.
 * Several classes come in pairs with the same or nearly the same property list, such as the check
 * pay and check receive classes. Nothing here ties one class to another; any relation lives in the
 * code that fills and reads them.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>ACC_BANKACCESS</summary>
    public class ACC_BANKACCESSEntity
    {
        public string VOUCHERNO { get; set; }
        /// <summary>
        /// AMT is text, so arithmetic needs a parse first: decimal.Parse("12") + decimal.Parse("8")
        /// gives 20m, whereas "12" + "8" concatenates to "128".
        /// </summary>
        public string AMT { get; set; }
        public string REMARKS { get; set; }
        public string OUTACCOUNTID { get; set; }
        public string INACCOUNTID { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_CHECKPAYDETAIL1</summary>
    public class ACC_CHECKPAYDETAIL1Entity
    {
        /// <summary>
        /// ACC_CHECKPAYDETAIL1Entity and ACC_CHECKPAYDETAIL2Entity declare the same five string
        /// properties, yet they are unrelated types, so one cannot be assigned or cast to the
        /// other; moving data between them means copying each property.
        /// </summary>
        public string MID { get; set; }
        public string REFBILLID { get; set; }
        public string REFCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string AMT { get; set; }
    }

    /// <summary>ACC_CHECKPAYDETAIL2</summary>
    public class ACC_CHECKPAYDETAIL2Entity
    {
        public string MID { get; set; }
        public string REFBILLID { get; set; }
        public string REFCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string AMT { get; set; }
    }

    /// <summary>ACC_CHECKPAY</summary>
    public class ACC_CHECKPAYEntity
    {
        /// <summary>
        /// Same property list as ACC_CHECKRECEIVEEntity except that this class holds VENDORID where
        /// that one holds CUSTOMERID.
        /// </summary>
        public string VENDORID { get; set; }
        public string FTYPE { get; set; }
        public string AMT { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string REMARKS { get; set; }
    }

    /// <summary>ACC_CHECKRECDETAIL1</summary>
    public class ACC_CHECKRECDETAIL1Entity
    {
        /// <summary>
        /// The two check receive detail classes repeat the five-property layout of the check pay
        /// detail classes, with identical names and types.
        /// </summary>
        public string MID { get; set; }
        public string REFBILLID { get; set; }
        public string REFCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string AMT { get; set; }
    }

    /// <summary>ACC_CHECKRECDETAIL2</summary>
    public class ACC_CHECKRECDETAIL2Entity
    {
        public string MID { get; set; }
        public string REFBILLID { get; set; }
        public string REFCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string AMT { get; set; }
    }

    /// <summary>ACC_CHECKRECEIVE</summary>
    public class ACC_CHECKRECEIVEEntity
    {
        public string CUSTOMERID { get; set; }
        public string FTYPE { get; set; }
        public string AMT { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPNAME { get; set; }
        public string EMPID { get; set; }
        public string REMARKS { get; set; }
    }

    /// <summary>ACC_EXPENSESDETAIL</summary>
    public class ACC_EXPENSESDETAILEntity
    {
        public string MID { get; set; }
        public string EXPENSESID { get; set; }
        public string EXPENSESNAME { get; set; }
        public string AMT { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// DJQTY is a string whose unset value is null, not zero; decimal.Parse on null throws
        /// ArgumentNullException, so numeric use needs a null check first.
        /// </summary>
        public string DJQTY { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_EXPENSES</summary>
    public class ACC_EXPENSESEntity
    {
        public string REMARKS { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string FTYPE { get; set; }
        /// <summary>
        /// Spelled in upper case here, while ACC_OHTEREntity declares DeparmentId and
        /// DeparmentName; C# names are case-sensitive, so code reading both classes must use each
        /// spelling as declared.
        /// </summary>
        public string DEPARMENTID { get; set; }
        public string DEPARMENTNAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_GATHERINGDETAIL</summary>
    public class ACC_GATHERINGDETAILEntity
    {
        /// <summary>
        /// ACC_GATHERINGDETAILEntity and ACC_PAYMENTDETAILEntity share this exact nine-property
        /// list.
        /// </summary>
        public string REFBILLID { get; set; }
        public string REFBILLCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string MID { get; set; }
        public string AMT { get; set; }
        public string REBATEAMT { get; set; }
        /// <summary>
        /// TLAMT is stored independently of AMT and REBATEAMT; nothing here computes it, so any
        /// relation among the three must be kept by the caller that assigns them.
        /// </summary>
        public string TLAMT { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_GATHERING</summary>
    public class ACC_GATHERINGEntity
    {
        /// <summary>
        /// Matches ACC_PAYMENTEntity except for CUSTOMERID in place of VENDORID and the absence of
        /// ACCTOUNTVENDORID.
        /// </summary>
        public string CUSTOMERID { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
    }

    /// <summary>ACC_OHTERDETAIL</summary>
    public class ACC_OHTERDETAILEntity
    {
        public string MID { get; set; }
        public string EXPENSESNAME { get; set; }
        public string AMT { get; set; }
        public string REMARKS { get; set; }
        public string EXPENSESID { get; set; }
        public string OBJECTS { get; set; }
        public string INVOICE { get; set; }
        public string OBJECTSID { get; set; }
        public string DJQTY { get; set; }
    }

    /// <summary>ACC_OHTER</summary>
    public class ACC_OHTEREntity
    {
        public string TLAMT { get; set; }
        public string FLAG { get; set; }
        public string REMARKS { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string ACCOUNTID { get; set; }
        public string TYPE { get; set; }
        public string RECMENTID { get; set; }
        public string DeparmentId { get; set; }
        public string DeparmentName { get; set; }
        /// <summary>
        /// spendtype is all lower case, unlike its neighbours; Type.GetProperty is case-sensitive
        /// by default, so GetProperty("SPENDTYPE") returns null for this class.
        /// </summary>
        public string spendtype { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_OTHEROUTAMT</summary>
    public class ACC_OTHEROUTAMTEntity
    {
        public string NAME { get; set; }
        public string REMARK { get; set; }
        public string RATE { get; set; }
        /// <summary>
        /// The twelve MONTHn properties have no indexed form; selecting one from a number n takes a
        /// switch or a name lookup, e.g. n = 7 gives GetProperty("MONTH" + 7), which finds MONTH7.
        /// </summary>
        public string MONTH1 { get; set; }
        public string MONTH2 { get; set; }
        public string MONTH3 { get; set; }
        public string MONTH4 { get; set; }
        public string MONTH5 { get; set; }
        public string MONTH6 { get; set; }
        public string MONTH7 { get; set; }
        public string MONTH8 { get; set; }
        public string MONTH9 { get; set; }
        public string MONTH10 { get; set; }
        public string MONTH11 { get; set; }
        public string MONTH12 { get; set; }
        public string ISCHECK { get; set; }
        public string PARENTID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_PAYABLE</summary>
    public class ACC_PAYABLEEntity
    {
        public string VENDORID { get; set; }
        /// <summary>
        /// AMT is decimal but PAIDAMT is string, so combining them needs a parse: AMT 100m and
        /// PAIDAMT "40" give 60m from AMT - decimal.Parse(PAIDAMT); an unset AMT reads 0m while an
        /// unset PAIDAMT reads null.
        /// </summary>
        public decimal AMT { get; set; }
        public string PAIDAMT { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string REMARKS { get; set; }
        public string typeid { get; set; }
        /// <summary>
        /// ACC_RECEIVABLEEntity spells its matching decimal ITME, so code shared by both classes
        /// cannot use one property name for this value.
        /// </summary>
        public decimal ITEM { get; set; }
        public string VENDORCODE { get; set; }
        /// <summary>
        /// RENTID and CHAINID are int here, so an unset value reads 0 and cannot be told apart from
        /// an explicit 0; BAS_LINKMANEntity and BAS_PRODUCTEntity declare the same names as
        /// decimal, which needs an explicit cast to move into these.
        /// </summary>
        public int RENTID { get; set; }
        public int CHAINID { get; set; }
        public string ID { get; set; }
        public string EDITNAME { get; set; }
    }

    /// <summary>ACC_PAYMENTDETAIL</summary>
    public class ACC_PAYMENTDETAILEntity
    {
        public string REFBILLID { get; set; }
        public string REFBILLCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string MID { get; set; }
        public string AMT { get; set; }
        public string REBATEAMT { get; set; }
        public string TLAMT { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_PAYMENT</summary>
    public class ACC_PAYMENTEntity
    {
        public string VENDORID { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// ACCTOUNTVENDORID has no counterpart in ACC_GATHERINGEntity.
        /// </summary>
        public string ACCTOUNTVENDORID { get; set; }
        public string ID { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
    }

    /// <summary>ACC_PREDICTPAY</summary>
    public class ACC_PREDICTPAYEntity
    {
        /// <summary>
        /// Mirrors ACC_PREDICTRECEIVEEntity except for VENDORID in place of CUSTOMERID; AMT is a
        /// string here, unlike the decimal AMT of ACC_PAYABLEEntity.
        /// </summary>
        public string VENDORID { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string VOUCHERNO { get; set; }
        public string AMT { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_PREDICTRECEIVE</summary>
    public class ACC_PREDICTRECEIVEEntity
    {
        public string CUSTOMERID { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string VOUCHERNO { get; set; }
        public string AMT { get; set; }
        public string PAYMENTID { get; set; }
        public string ACCOUNTID { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_RECEIVABLE</summary>
    public class ACC_RECEIVABLEEntity
    {
        public string CUSTOMERID { get; set; }
        public decimal AMT { get; set; }
        public string PAIDAMT { get; set; }
        public string VOUCHERNO { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string REMARKS { get; set; }
        public string typeid { get; set; }
        /// <summary>
        /// Named ITME here and ITEM in ACC_PAYABLEEntity; both are decimal.
        /// </summary>
        public decimal ITME { get; set; }
        public string CUSTOMERCODE { get; set; }
        public int RENTID { get; set; }
        public int CHAINID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>ACC_TASK</summary>
    public class ACC_TASKEntity
    {
        public string CUSTOMERID { get; set; }
        public string ID { get; set; }
        public string EMPID { get; set; }
        public string STATE { get; set; }
        public string REMARKS { get; set; }
    }

    /// <summary>ACC_TASKLOG</summary>
    public class ACC_TASKLOGEntity
    {
        /// <summary>
        /// Only CONTENTS and STATE are declared, and the class does not override Equals, so two
        /// instances with equal values are still distinct objects.
        /// </summary>
        public string CONTENTS { get; set; }
        public string STATE { get; set; }
    }
}
