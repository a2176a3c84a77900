/*
 * Holds one plan record as eight string properties. Dates and LEVELS compare as text unless
 * parsed, and an unset value is null.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>OA_PLAN</summary>
    public class OA_PLANEntity
    {
        public string NAME { get; set; }
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string DUTYER { get; set; }
        public string DUTYMAN { get; set; }
        public string REMARKS { get; set; }
        public string LEVELS { get; set; }
        public string ID { get; set; }
    }
}
