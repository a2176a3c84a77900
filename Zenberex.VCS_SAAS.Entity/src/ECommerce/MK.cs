/*
 * Defines four data-only classes for activities, their conditions and products, and coupons.
 * Mk_ActivityEntity.Id, Mk_ActivityConditionEntity.Mid and Mk_ActivityProductEntity.MId are
 * decimal. They assign to each other without conversion and read 0 when unset. Every other
 * property, MK_CouponEntity.Id included, is a string that is null until set.
 */
namespace Zenberex.VCS_SAAS.Entity.ECommerce
{
    /// <summary>MK_ACTIVITYCONDITION</summary>
    public class Mk_ActivityConditionEntity
    {
        public decimal Mid { get; set; }
        /// <summary>
        /// LimitQty, ReachQty, SecondKillQty, GiveQty, ReachAmt, ReduceAmt and Price are text. Any
        /// comparison must parse them first, and decimal.Parse throws on null or empty input.
        /// </summary>
        public string LimitQty { get; set; }
        public string ReachQty { get; set; }
        public string SecondKillQty { get; set; }
        public string GiveQty { get; set; }
        public string ReachAmt { get; set; }
        public string ReduceAmt { get; set; }
        public string TypeId { get; set; }
        /// <summary>
        /// Rentid and Chainid are cased differently from RentId and ChainId on the activity and
        /// product classes. Since C# is case-sensitive, code must use each class's own spelling.
        /// </summary>
        public string Rentid { get; set; }
        public string Chainid { get; set; }
        public string Price { get; set; }
    }

    /// <summary>MK_ACTIVITY</summary>
    public class Mk_ActivityEntity
    {
        public string Name { get; set; }
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string Flag { get; set; }
        public string Remark { get; set; }
        public string RentId { get; set; }
        public string ChainId { get; set; }
        public string Creator { get; set; }
        public string IsCoupOn { get; set; }
        public decimal Id { get; set; }
        public string State { get; set; }
    }

    /// <summary>MK_ACTIVITYPRODUCT</summary>
    public class Mk_ActivityProductEntity
    {
        public decimal MId { get; set; }
        public string ProdId { get; set; }
        public string Flag { get; set; }
        public string RentId { get; set; }
        public string ChainId { get; set; }
        /// <summary>
        /// IsIndex and Flag are strings, not bools. Tests on them compare text and must handle
        /// null.
        /// </summary>
        public string IsIndex { get; set; }
        public string Price { get; set; }
        public string SecondKillQty { get; set; }
        public string LimitQty { get; set; }
    }

    /// <summary>MK_COUPON</summary>
    public class MK_CouponEntity
    {
        public string Rentid { get; set; }
        public string Chainid { get; set; }
        public string Name { get; set; }
        public string Totalamt { get; set; }
        public string Flag { get; set; }
        public string Deductionamt { get; set; }
        /// <summary>
        /// Bengindate and Enddate are strings. Nothing here checks that the begin date comes before
        /// the end date.
        /// </summary>
        public string Bengindate { get; set; }
        public string Enddate { get; set; }
        public string Quantity { get; set; }
        public string Id { get; set; }
    }
}
