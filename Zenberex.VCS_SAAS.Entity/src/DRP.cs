/*
 * Declares six data-only record shapes. Most properties are strings, so amounts, dates and mileage
 * arrive as text and read null when unset. DRP_ROUTEDETAILEntity is the exception: its identifiers
 * and CARORDER are int. DRP_PALNDETAILEntity carries those same five names as strings. Moving
 * values between the two therefore needs int.Parse in one direction and ToString in the other.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>DRP_CARNO</summary>
    public class DRP_CARNOEntity
    {
        public string CODE { get; set; }
        public string TONNAGE { get; set; }
        public string REMARKS { get; set; }
        public string IDCARD { get; set; }
        public string OILCARD { get; set; }
        public string TYPEID { get; set; }
        public string YEARAUDIT { get; set; }
        /// <summary>
        /// SERVICEDATE, REGISTERDATE, USELESSDATE, SKILLDATE, BEGINDATE and ENDDATE are plain
        /// strings. No check here keeps BEGINDATE before ENDDATE.
        /// </summary>
        public string SERVICEDATE { get; set; }
        public string REGISTERDATE { get; set; }
        public string USELESSDATE { get; set; }
        /// <summary>
        /// NEXTMILEAGE is text, so comparing it with a reading needs parsing first. As text, "9000"
        /// sorts after "10000".
        /// </summary>
        public string NEXTMILEAGE { get; set; }
        public string SKILLDATE { get; set; }
        public string BULLET { get; set; }
        public string DRIVER { get; set; }
        public string TELEPHONE { get; set; }
        public string MOBILE { get; set; }
        public string ADDRESS { get; set; }
        public string CAROWNER { get; set; }
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string DRIVERID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>DRP_PALNDETAIL</summary>
    public class DRP_PALNDETAILEntity
    {
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string MID { get; set; }
        public string CUSTOMERID { get; set; }
        /// <summary>
        /// CARORDER is a string here, so ordinal sorting puts "10" before "9". Parse it when the
        /// order must be numeric.
        /// </summary>
        public string CARORDER { get; set; }
    }

    /// <summary>DRP_PLANDETAILD</summary>
    public class DRP_PLANDETAILDEntity
    {
        public string RENTID { get; set; }
        public string CHAINID { get; set; }
        public string BILLTYPEID { get; set; }
        public string BILLID { get; set; }
        public string BILLCODE { get; set; }
        /// <summary>
        /// RECAMT, REALAMT and REBATEAMT are strings, while DrpPlanGatherDetail keeps RealAmt and
        /// RebateAmt as decimal. Copying into the decimals needs decimal.Parse, which throws on
        /// null or empty text.
        /// </summary>
        public string RECAMT { get; set; }
        public string MID { get; set; }
        public string REMARKS { get; set; }
        public string CUSTOMERID { get; set; }
        /// <summary>
        /// REFBILLID, REFBILLCODE and REFBILLTYPEID are three separate strings. Nothing here keeps
        /// them consistent with each other or with BILLID, BILLCODE and BILLTYPEID.
        /// </summary>
        public string REFBILLID { get; set; }
        public string REFBILLCODE { get; set; }
        public string REFBILLTYPEID { get; set; }
        public string ID { get; set; }
        public string REALAMT { get; set; }
        public string REBATEAMT { get; set; }
    }

    /// <summary>DRP_PLAN</summary>
    public class DRP_PLANEntity
    {
        public string DATES { get; set; }
        public string DRIVERID { get; set; }
        public string DRIVERNAME { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string CARID { get; set; }
        public string CARNO { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        public string ROUTEID { get; set; }
        public string CONSIGNMENTID { get; set; }
        public string ARRANGEID { get; set; }
        public string ARRANGENAME { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// SENDDATES and RETURNDATES are independent strings. No rule here requires the return to
        /// follow the send.
        /// </summary>
        public string SENDDATES { get; set; }
        public string RETURNDATES { get; set; }
        public string DEPARTMENTID { get; set; }
        public string ID { get; set; }
        public string EDITER { get; set; }
        public string EDITNAME { get; set; }
    }

    /// <summary>DRP_ROUTEDETAIL</summary>
    public class DRP_ROUTEDETAILEntity
    {
        /// <summary>
        /// These int properties default to 0 when unset, so an unassigned value cannot be told
        /// apart from a real 0. The string properties elsewhere in this file default to null
        /// instead.
        /// </summary>
        public int RENTID { get; set; }
        public int CHAINID { get; set; }
        public int MID { get; set; }
        public int CARORDER { get; set; }
        public int CUSTOMERID { get; set; }
        public string REMARKS { get; set; }
    }

    /// <summary>DRP_ROUTE</summary>
    public class DRP_ROUTEEntity
    {
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string DETAILS { get; set; }
        public string CARID { get; set; }
        public string EMPID { get; set; }
        public string EMPNAME { get; set; }
        public string DRIVERID { get; set; }
        public string DRIVERNAME { get; set; }
        public string REMARKS { get; set; }
        /// <summary>
        /// DAYS is a string, so it must be parsed before any count or comparison.
        /// </summary>
        public string DAYS { get; set; }
        public string ID { get; set; }
    }
}
