/*
 * Defines five unrelated record shapes, each a set of string auto-properties with no logic. Every
 * value is text, including identifiers such as Productid, Customerid and VENDORID, and stays null
 * until assigned. Callers parse and null-check as needed.
 */
namespace Zenberex.VCS_SAAS.Entity.Common
{
    /// <summary>BAS_COMPLAIN</summary>
    public class BAS_COMPLAINEntity
    {
        public string Contents { get; set; }
        public string Productid { get; set; }
        public string Contenttype { get; set; }
        public string Customerid { get; set; }
        public string Customername { get; set; }
        public string Businesstype { get; set; }
    }

    /// <summary>BAS_DIARY</summary>
    public class BAS_Diary
    {
        public string Title { get; set; }
        public string Reporttype { get; set; }
        public string Content { get; set; }
        public string id { get; set; }
    }

    /// <summary>BAS_SYSUPDATELOG</summary>
    public class BAS_SYSUPDATELOGEntity
    {
        /// <summary>
        /// dates is a string. Ordering log entries by it gives date order only if every value
        /// shares one fixed-width, year-first format.
        /// </summary>
        public string dates { get; set; }
        public string edition { get; set; }
        public string createrid { get; set; }
        public string creatername { get; set; }
        public string content { get; set; }
        public string id { get; set; }
    }

    /// <summary>BAS_VENDORACCOUNT</summary>
    public class BAS_VENDORACCOUNT
    {
        public string VENDORID { get; set; }
        public string ACCOUNTCODE { get; set; }
        public string ACCOUNTNAME { get; set; }
        public string ACCOUNTBANK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>BAS_QTYCERTIFICA</summary>
    public class ENTBAS_QTYCERTIFICA
    {
        public string TITLE { get; set; }
        public string POSITION { get; set; }
        public string EXPLAIN { get; set; }
        public string RULE { get; set; }
        public string PRODAREA { get; set; }
        /// <summary>
        /// ISPRODUCT is a string, not a bool. Tests against it compare text and must handle null
        /// and unexpected values.
        /// </summary>
        public string ISPRODUCT { get; set; }
        public string PRODID { get; set; }
        public string ID { get; set; }
    }
}
