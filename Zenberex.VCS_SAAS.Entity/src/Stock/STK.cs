/*
 * Holds one online-store stock record with no logic. Most fields are strings, while DeliverId,
 * State and IsCheck are decimals.
 */
namespace Zenberex.VCS_SAAS.Entity.Stock
{
    /// <summary>STK_ONLINESTORE</summary>
    public class STK_OnlineStoreEntiy
    {
        public string StoreId { get; set; }
        /// <summary>
        /// Dates is a string, not a DateTime, so no format is checked.
        /// </summary>
        public string Dates { get; set; }
        public string Remark { get; set; }
        public string IOFlag { get; set; }
        /// <summary>
        /// This reads 0 until set, so an unset record looks the same as one whose value is 0.
        /// </summary>
        public decimal DeliverId { get; set; }
        public string DeliverAdd { get; set; }
        public string RefBillId { get; set; }
        public string RefBillCode { get; set; }
        public string RefBillType { get; set; }
        public string DeliverName { get; set; }
        public string Tel { get; set; }
        public string Receiver { get; set; }
        public string ID { get; set; }
        public decimal State { get; set; }
        public decimal IsCheck { get; set; }
    }
}
