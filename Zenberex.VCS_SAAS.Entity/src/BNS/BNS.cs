/*
 * Holds one product record as thirteen string properties with no logic of their own. Every value
 * is text and is null until set, including price, bonus and quantity.
 */
namespace Zenberex.VCS_SAAS.Entity.BNS
{
    /// <summary>BNS_PRODUCT</summary>
    public class BNS_PRODUCTEntity
    {
        public string PRODCODE { get; set; }
        public string PRODNAME { get; set; }
        public string BONUS { get; set; }
        /// <summary>
        /// PRICE, BONUS and NOWQTY must be parsed before any arithmetic. decimal.Parse throws on
        /// null or empty text, so check each value first.
        /// </summary>
        public string PRICE { get; set; }
        public string REMARKS { get; set; }
        public string CREATOR { get; set; }
        public string CREATORNAME { get; set; }
        public string PRODID { get; set; }
        public string EDITOR { get; set; }
        public string EDITORNAME { get; set; }
        public string NOWQTY { get; set; }
        public string ADVERT { get; set; }
        public string STATE { get; set; }
    }
}
