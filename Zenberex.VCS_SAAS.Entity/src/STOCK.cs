/*
 * Holds one receiving record as fourteen string properties with no logic. FQTY, FREIGHT and
 * CONNECTDATE are kept as text, so callers must parse and check them.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>STOCK_RECEIVING</summary>
    public class STOCK_RECEIVINGEntity
    {
        /// <summary>
        /// This is plain text, and no date format is enforced.
        /// </summary>
        public string CONNECTDATE { get; set; }
        public string CONNECTMAN { get; set; }
        public string CONNECTTEL { get; set; }
        public string CONNECTREMARKS { get; set; }
        public string CFSVALUE { get; set; }
        public string CFSTEL { get; set; }
        public string RECEIVID { get; set; }
        public string LOGISTICSDOCNO { get; set; }
        public string PICKERID { get; set; }
        public string FREIGHT { get; set; }
        public string ABSTRACT { get; set; }
        public string SFCADDR { get; set; }
        public string FQTY { get; set; }
        public string ID { get; set; }
    }
}
