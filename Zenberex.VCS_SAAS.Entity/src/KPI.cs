/*
 * Defines two parallel pairs of record shapes, one keyed by position and one by user. The two
 * detail classes share fifteen properties in the same order, differing only in POSITIONID and
 * POSITIONNAME versus USERID and USERNAME. The two header classes differ only in POSITIONID versus
 * USERID. Values therefore copy across field by field, and all of them are strings.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>KPI_POSITIONDETAIL</summary>
    public class KPI_POSITIONDETAILEntity
    {
        public string MID { get; set; }
        public string NAME { get; set; }
        /// <summary>
        /// WEIGHT and GRADE are text. Totals across detail lines need parsing first, and a null or
        /// empty value makes decimal.Parse throw.
        /// </summary>
        public string WEIGHT { get; set; }
        public string GRADE { get; set; }
        public string METHOD { get; set; }
        public string AIM { get; set; }
        public string SOURCE { get; set; }
        public string AUDITDEPID { get; set; }
        public string AUDITDEPNAME { get; set; }
        public string POSITIONID { get; set; }
        public string POSITIONNAME { get; set; }
        public string REMARK { get; set; }
        public string PARENTID { get; set; }
        /// <summary>
        /// ORDERBY is a string, so ordinal sorting puts "10" before "9". Parse it to sort
        /// numerically.
        /// </summary>
        public string ORDERBY { get; set; }
        public string ID { get; set; }
    }

    /// <summary>KPI_POSITION</summary>
    public class KPI_POSITIONEntity
    {
        public string NAME { get; set; }
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string POSITIONID { get; set; }
        /// <summary>
        /// ISFLAG is a string rather than a bool. Tests on it compare text and must handle null.
        /// </summary>
        public string ISFLAG { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>KPI_USERDETAIL</summary>
    public class KPI_USERDETAILEntity
    {
        public string MID { get; set; }
        public string NAME { get; set; }
        public string WEIGHT { get; set; }
        public string GRADE { get; set; }
        public string METHOD { get; set; }
        public string AIM { get; set; }
        public string SOURCE { get; set; }
        public string AUDITDEPID { get; set; }
        public string AUDITDEPNAME { get; set; }
        public string USERID { get; set; }
        public string USERNAME { get; set; }
        public string REMARK { get; set; }
        public string PARENTID { get; set; }
        public string ORDERBY { get; set; }
        public string ID { get; set; }
    }

    /// <summary>KPI_USER</summary>
    public class KPI_USEREntity
    {
        public string NAME { get; set; }
        public string BEGINDATE { get; set; }
        public string ENDDATE { get; set; }
        public string USERID { get; set; }
        public string ISFLAG { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }
}
