/*
 * Models an accounting voucher built in memory. The constructor takes a word, a date, a remark and
 * a business-subject list, and it starts with empty Details and RefBills lists that callers fill
 * through InsertDetail and the RefBills getter. Period is derived from Dates on every read.
 * BusinessSubject builds itself from a DataRow with CODE, SUBJECTID and DIRECTION columns and an
 * optional PAYTYPE. Nothing here sums DebitAmt against CreditAmt.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>凭证 (CW_VOUCHER) with its lines and the bills it was made from</summary>
    public class Voucher
    {
        /// <summary>
        /// This is the list passed to the constructor, kept by reference with no copy or null
        /// check, so later changes to the caller's list show through.
        /// </summary>
        private readonly List<BusinessSubject> _businessSubjects;

        public Voucher(string word, DateTime dates, string remark, List<BusinessSubject> businessSubjects)
        {
            Word = word;
            Dates = dates;
            Remark = remark;
            _businessSubjects = businessSubjects;
            // Both lists start empty here and have private setters, so they are never null;
            // callers add to RefBills directly through the getter.
            Details = new List<VoucherDetail>();
            RefBills = new List<VoucherRefBill>();
        }

        public int ID { get; set; }
        public string Code { get; set; }
        public string Word { get; set; }
        public DateTime Dates { get; set; }
        public string Remark { get; set; }
        public string Accessory { get; set; }
        public string Creator { get; set; }
        public string Auditor { get; set; }
        public string Teller { get; set; }
        public string Charger { get; set; }
        public string Accountor { get; set; }
        public string ChainName { get; set; }

        /// <summary>会计期间 yyyyMM, taken from Dates</summary>
        public int Period
        {
            // Year times 100 plus Month keeps the month in the last two digits, so year Y and
            // month 7 give Y*100+7, and periods compare in calendar order as plain ints. It is
            // recomputed on every read, so changing Dates moves the period.
            get { return Dates.Year * 100 + Dates.Month; }
        }

        public List<VoucherDetail> Details { get; private set; }
        public List<VoucherRefBill> RefBills { get; private set; }

        /// <summary>
        /// Appends the detail as given, with no null, duplicate or balance check; insertion order
        /// is the order of Details.
        /// </summary>
        public void InsertDetail(VoucherDetail detail)
        {
            Details.Add(detail);
        }
    }

    /// <summary>凭证分录 (CW_VOUCHERDETAIL)</summary>
    public class VoucherDetail
    {
        public string RefIdOrCode { get; set; }
        public string Summary { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public decimal DebitAmt { get; set; }
        public decimal CreditAmt { get; set; }
        public int Direction { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string TicketCode { get; set; }
    }

    /// <summary>生成凭证的业务单据 (凭证历史记录)</summary>
    public class VoucherRefBill
    {
        public int BillId { get; set; }
        public int BillType { get; set; }
        public string BillName { get; set; }
        public string BillCode { get; set; }
        public string Docno { get; set; }
        public DateTime Dates { get; set; }
        public int CustomerId { get; set; }
        public int PayType { get; set; }
        public decimal TotalAmt { get; set; }
        public decimal FAmt { get; set; }
        public decimal InAmt { get; set; }
        public int VoucherTypeId { get; set; }
        public int VoucherSysId { get; set; }
        public int VoucherCode { get; set; }
        public int Period { get; set; }
    }

    /// <summary>业务科目 / 结转科目配对</summary>
    public class BusinessSubject
    {
        public BusinessSubject(DataRow dr)
        {
            // Convert.ToString turns a DBNull CODE into an empty string. A missing CODE, SUBJECTID
            // or DIRECTION column makes the DataRow indexer throw ArgumentException.
            Code = Convert.ToString(dr["CODE"]);
            SubjectId = XFrame.Util._c.ToInt(dr["SUBJECTID"]);
            Direction = XFrame.Util._c.ToInt(dr["DIRECTION"]);
            // PAYTYPE is optional: rows from tables without that column leave PayType at 0.
            if (dr.Table.Columns.Contains("PAYTYPE"))
            {
                PayType = XFrame.Util._c.ToInt(dr["PAYTYPE"]);
            }
        }

        public string Code { get; set; }
        public int SubjectId { get; set; }
        public int Direction { get; set; }
        public int PayType { get; set; }
    }

    /// <summary>辅助核算: the CW_SUBJECT flag column that marks it</summary>
    public enum SubjectAssist
    {
        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order, so reordering them changes
        /// their numeric values.
        /// </summary>
        CHECKCUSTOMER,
        CHECKSUPPLY,
        CHECKDEP,
        CHECKUSER
    }
}
