/*
 * Carries typed input for one gather and its detail lines. Ids are int and amounts are decimal, so
 * an unset field reads 0, never null, and no parsing is needed.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>配送单客户收银 (up_plangather_insert)</summary>
    public class DrpPlanGather
    {
        public int PlanDetailId { get; set; }
        public int AccountId { get; set; }
        public int PaymentId { get; set; }
        /// <summary>
        /// TRealAmt, TArrAmt and TRebateAmt are set on their own. Nothing here sums the detail
        /// lines' RealAmt and RebateAmt into them.
        /// </summary>
        public decimal TRealAmt { get; set; }
        public decimal TArrAmt { get; set; }
        public decimal TRebateAmt { get; set; }
        public string ArrDocno { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>配送单客户收银明细 (up_plangatherdetail_insert)</summary>
    public class DrpPlanGatherDetail
    {
        public int PlanDetaildId { get; set; }
        public decimal RealAmt { get; set; }
        public decimal RebateAmt { get; set; }
    }
}
