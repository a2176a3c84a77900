/*
 * Holds one notice as five string properties with no logic, so STATE and SHOWDAYS stay unparsed
 * text that callers must read and check.
 */
namespace Zenberex.VCS_SAAS.Entity.SOA
{
    /// <summary>SOA_NOTICE</summary>
    public class ENTSOA_NOTICE
    {
        public string TITLE { get; set; }
        public string DETAIL { get; set; }
        public string STATE { get; set; }
        public string SHOWDAYS { get; set; }
        public string NID { get; set; }
    }
}
