/*
 * Carries three string properties, LIMITPRICENAME, REMARKS and ID, with no behaviour.
 */
namespace Zenberex.VCS_SAAS.Entity.Purchase
{
    /// <summary>PUR_LIMITPRICE</summary>
    public class ENTPUR_LIMITPRICE
    {
        public string LIMITPRICENAME { get; set; }
        public string REMARKS { get; set; }
        public string ID { get; set; }
    }
}
