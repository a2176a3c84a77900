/*
 * Declares sixteen property-only records with no methods or validation. Most properties are
 * strings, while XT_RENTEntity and XT_TEMPPRODUCTEntity carry ints, decimals and DateTimes whose
 * unset values are 0 or DateTime.MinValue rather than null. Two classes hold nothing but a pair of
 * ids, so records are linked only through matching string values set by callers.
 */
using System;

namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>XT_CHAIN</summary>
    public class XT_CHAINEntity
    {
        public string NAME { get; set; }
        public string CHAINSIMPLENAME { get; set; }
        /// <summary>
        /// RENTID is a string here but an int in XT_TEMPPRODUCTEntity, so moving it between the two
        /// needs a conversion.
        /// </summary>
        public string RENTID { get; set; }
        public string REMARK { get; set; }
        public string CREATER { get; set; }
        public string POSTCODE { get; set; }
        public string FLAG { get; set; }
        public string CHAINTYPEID { get; set; }
        public string CONTACTMAN { get; set; }
        public string CHAINADDRESS { get; set; }
        public string CHAINTEL { get; set; }
        public string CHAINFAX { get; set; }
        public string XPARTSCOMPANYID { get; set; }
        public string LAWREMARK { get; set; }
        public string XPARTSUSERID { get; set; }
        /// <summary>
        /// LOGO is held as a string, not bytes, unlike the byte-array REPORTS of the report-style
        /// record.
        /// </summary>
        public string LOGO { get; set; }
        public string EDITOR { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_DATAFIELD</summary>
    public class XT_DATAFIELDEntity
    {
        public string MODULEID { get; set; }
        public string CHINANAME { get; set; }
        public string DATAFIELD { get; set; }
        public string ISDISPLAY { get; set; }
        /// <summary>
        /// Isnum is cased unlike its neighbours, so code that looks properties up by name must use
        /// it exactly as written.
        /// </summary>
        public string Isnum { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_DEPARTMENT</summary>
    public class XT_DEPARTMENTEntity
    {
        public string NAME { get; set; }
        public string CODE { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_EMAILSET</summary>
    public class XT_EMAILSETEntity
    {
        public string POP { get; set; }
        public string SMTP { get; set; }
        public string USERNAME { get; set; }
        /// <summary>
        /// POPPORT and SMTPPORT are strings, so nothing here checks that they are numbers within
        /// the port range 0 to 65535.
        /// </summary>
        public string POPPORT { get; set; }
        public string SMTPPORT { get; set; }
        /// <summary>
        /// ISVALIDATE and ISBACKUP are strings rather than bools, so the values that mean true are
        /// whatever callers write.
        /// </summary>
        public string ISVALIDATE { get; set; }
        public string ISBACKUP { get; set; }
        public string EMAIL { get; set; }
        public string PWD { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_EXCEPTION</summary>
    public class XT_EXCEPTIONEntity
    {
        /// <summary>
        /// All fields are strings, and there is no ID or time property; the record holds only what
        /// is assigned.
        /// </summary>
        public string MESSAGE { get; set; }
        public string HELP_LINK { get; set; }
        public string SOURCE { get; set; }
        public string TARGET_SITE { get; set; }
        public string UserHostAddress { get; set; }
    }

    /// <summary>XT_JOB</summary>
    public class XT_JOBEntity
    {
        public string TASKID { get; set; }
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        /// <summary>
        /// PARAMETERS is one string, and any inner format belongs to the code that builds and reads
        /// it.
        /// </summary>
        public string PARAMETERS { get; set; }
        public string TYPEID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_MAIL</summary>
    public class XT_MAILEntity
    {
        public string CONTENT { get; set; }
        public string MAILTO { get; set; }
        public string SUBJECT { get; set; }
        public string MAILFROM { get; set; }
        public string TYPE { get; set; }
        public string SENDER { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_MODULE</summary>
    public class XT_MODULEEntity
    {
        public string MODULECODE { get; set; }
        public string MODULENAME { get; set; }
        public string MODULETYPEID { get; set; }
        /// <summary>
        /// PARENTID is a plain string, so any tree built from it is assembled by callers.
        /// </summary>
        public string PARENTID { get; set; }
        public string MODULESHOW { get; set; }
        public string URL { get; set; }
        public string CREATER { get; set; }
        public string REMARK { get; set; }
        /// <summary>
        /// ORDERBY and SORTID are strings, so sorting on them as text puts "10" before "9".
        /// </summary>
        public string ORDERBY { get; set; }
        public string MODULENUM { get; set; }
        public string SYSTEMTYPEID { get; set; }
        public string RELATIVE { get; set; }
        public string SORTID { get; set; }
        public string SIMPLENAME { get; set; }
        public string MODULEID { get; set; }
        public string MODIFIER { get; set; }
        public string Tag { get; set; }
        public string ReportId { get; set; }
        public string ReportName { get; set; }
    }

    /// <summary>XT_MODULE_ROLE</summary>
    public class XT_MODULE_ROLEEntity
    {
        /// <summary>
        /// This is only a role–module pair, and duplicates are not prevented here.
        /// </summary>
        public string ROLEID { get; set; }
        public string MODULEID { get; set; }
    }

    /// <summary>XT_POPEDOM</summary>
    public class XT_POPEDOMEntity
    {
        public string MODELID { get; set; }
        public string OPERATETYPEID { get; set; }
        public string POPEDOMCODE { get; set; }
        public string FLAG { get; set; }
        public string REMARK { get; set; }
        public string POPEDOMNAME { get; set; }
        public string MODELNAME { get; set; }
        public string POPEDOMID { get; set; }
    }

    /// <summary>XT_POPEDOM_ROLE</summary>
    public class XT_POPEDOM_ROLEEntity
    {
        public string ROLEID { get; set; }
        /// <summary>
        /// Like XT_MODULE_ROLEEntity, this holds only two ids with no check that either exists.
        /// </summary>
        public string POPEDOMID { get; set; }
    }

    /// <summary>XT_RENT</summary>
    public class XT_RENTEntity
    {
        public string CREATER { get; set; }
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string RENTSIMPLENAME { get; set; }
        public string RENTADDRESS { get; set; }
        public string RENTTEL { get; set; }
        public string RENTFAX { get; set; }
        public string RENTURL { get; set; }
        public string POSTCODE { get; set; }
        /// <summary>
        /// ENCRYPT is a decimal, while FLAG and the three counts are ints, and all of them read 0
        /// until set.
        /// </summary>
        public decimal ENCRYPT { get; set; }
        public string CONTACTMAN { get; set; }
        public int FLAG { get; set; }
        public string REMARK { get; set; }
        public int CHAINNUMBER { get; set; }
        public int REGISTERNUMBER { get; set; }
        public int ONLINENUMBER { get; set; }
        /// <summary>
        /// BEGINDATE and ENDDATE read DateTime.MinValue until set, and nothing checks that ENDDATE
        /// is not before BEGINDATE.
        /// </summary>
        public DateTime BEGINDATE { get; set; }
        public DateTime ENDDATE { get; set; }
        public string SYSTEMTYPEID { get; set; }
        public int LOGINFLAG { get; set; }
        public int ISOA { get; set; }
        public int ISROLE { get; set; }
        /// <summary>
        /// ISMAC is a string while ISOA and ISROLE are ints, so these flags must be read in
        /// different ways.
        /// </summary>
        public string ISMAC { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_ROLE</summary>
    public class XT_ROLEEntity
    {
        public string ROLENAME { get; set; }
        public string ROLECODE { get; set; }
        public string REMARK { get; set; }
        public string TYPEID { get; set; }
        public string ROLEID { get; set; }
    }

    /// <summary>XT_TASK</summary>
    public class XT_TASKEntity
    {
        public string NAME { get; set; }
        public string PRODUCENAME { get; set; }
        public string ID { get; set; }
    }

    /// <summary>XT_TEMPPRODUCT</summary>
    public class XT_TEMPPRODUCTEntity
    {
        public string PRODCODE { get; set; }
        public string OLDCODE { get; set; }
        public string PRODNAME { get; set; }
        /// <summary>
        /// PRICE, QTY and AMT are independent decimals. AMT is not computed, so a QTY of 2 at a
        /// PRICE of 3.5 gives an AMT of 7 only if the caller sets it.
        /// </summary>
        public decimal PRICE { get; set; }
        public decimal QTY { get; set; }
        public decimal AMT { get; set; }
        public string WHID { get; set; }
        public string STKID { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// RENTID and CHAINID are ints here and read 0 until set.
        /// </summary>
        public int RENTID { get; set; }
        public int CHAINID { get; set; }
    }

    /// <summary>XT_USERS</summary>
    public class XT_USERSEntity
    {
        /// <summary>
        /// Every price and AGIO is a string, so callers must parse them before any arithmetic.
        /// </summary>
        public string RETAILPRICE { get; set; }
        public string SALEPRICE { get; set; }
        public string ALLOCATEPRICE { get; set; }
        public string CHAIMPRICE { get; set; }
        public string PRICE1 { get; set; }
        public string PRICE2 { get; set; }
        public string PRICE3 { get; set; }
        public string AGIO { get; set; }
        public string USERID { get; set; }
    }
}
