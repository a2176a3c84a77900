/*
 * Plain property bags for CRM records. Every property is a string, so IDs, money, dates and
 * probabilities travel as text, and any conversion is left to the code that reads them.
 * BLLCustomerApply puts these values into stored procedure parameters without converting them.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>CRM_CHANCE</summary>
    public class CRM_CHANCEEntity
    {
        public string TITLE { get; set; }
        public string CUSTOMERID { get; set; }
        public string LINKMAINID { get; set; }
        public string SIGNDATE { get; set; }
        public string PLANMONEY { get; set; }
        public string PHASE { get; set; }
        public string POSSIBILITY { get; set; }
        public string STATE { get; set; }
        public string DEMAND { get; set; }
        public string DISPLAYDATE { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>CRM_CUSTOMERAPPLY</summary>
    public class CRM_CUSTOMERAPPLYEntity
    {
        /// <summary>
        /// Read only by the add path of BLLCustomerApply.
        /// </summary>
        public string CUSTOMERID { get; set; }
        /// <summary>
        /// Read by the edit and delete paths, which do not use CUSTOMERID.
        /// </summary>
        public string ID { get; set; }
    }

    /// <summary>CRM_SERVICEPROCESS</summary>
    public class CRM_ServiceProcessEntity
    {
        public string customerid { get; set; }
        public string customername { get; set; }
        public string applicant { get; set; }
        public string explain { get; set; }
        public string content { get; set; }
        public string applicanttime { get; set; }
        public string relevantcustomername { get; set; }
        public string areaid { get; set; }
        public string id { get; set; }
        public string remarks { get; set; }
        public string mid { get; set; }
    }

    /// <summary>CRM_STAGERECOMMENDED</summary>
    public class CRM_STAGERECOMMENDEDEntity
    {
        public string STARGEDATE { get; set; }
        public string STATE { get; set; }
        public string POSSIBILITY { get; set; }
        public string REMARK { get; set; }
        public string CHANCEID { get; set; }
        public string PHASE { get; set; }
        public string ID { get; set; }
    }
}
