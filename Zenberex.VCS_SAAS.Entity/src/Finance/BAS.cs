/*
 * Holds one period record as four string properties. The dates and STATE are text and are null
 * until set.
 */
namespace Zenberex.VCS_SAAS.Entity.Finance
{
    /// <summary>BAS_PERIOD</summary>
    public class BAS_PeriodEntity
    {
        public string PERIOD { get; set; }
        public string BEGIINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string STATE { get; set; }
    }
}
