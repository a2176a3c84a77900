/*
 * Holds one fit-car record as six string properties with no logic. parentcarid, like id, is text
 * and is null until set.
 */
namespace Zenberex.VCS_SAAS.Entity.Common
{
    /// <summary>XT_FITCAR</summary>
    public class XT_Fitcar
    {
        public string code { get; set; }
        public string name { get; set; }
        public string kind { get; set; }
        public string remaks { get; set; }
        public string parentcarid { get; set; }
        public string id { get; set; }
    }
}
