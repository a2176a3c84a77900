/*
 * Carries one report style as a byte array in REPORTS plus string metadata, with no logic. ID is
 * the only int, so an unset one reads 0, while REPORTS is null until assigned.
 */
namespace Zenberex.VCS_SAAS.Entity.STIR
{
    /// <summary>REPORTSTYLESTIR</summary>
    public class ReportStyleStirEntity
    {
        public byte[] REPORTS { get; set; }
        public string MODELID { get; set; }
        public string NAME { get; set; }
        public string ISDEFALUT { get; set; }
        public string REMARKS { get; set; }
        public string CREATER { get; set; }
        public string CREATERNAME { get; set; }
        public string ISVIEW { get; set; }
        public int ID { get; set; }
        public string EDITER { get; set; }
        public string EDITERNAME { get; set; }
    }
}
