/*
 * Declares plain, string-only records for workflow templates, with no logic. Four of the five
 * classes carry a FLOWID and two carry a NODEID, the only properties they share, so any joining on
 * those values happens outside these types.
 */
namespace Zenberex.VCS_SAAS.Entity
{
    /// <summary>WF_TEMPBASEINFO</summary>
    public class WF_TEMPBASEINFOEntity
    {
        public string NAME { get; set; }
        public string FLAG { get; set; }
        public string BILLID { get; set; }
        public string MANAGERID { get; set; }
        public string STATE { get; set; }
        public string NOTE_STARTER { get; set; }
        public string NOTE_ALLUSER { get; set; }
        public string NOTE_MANAGER { get; set; }
        public string NOTE_APPOINT { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>WF_TEMPCONDITION</summary>
    public class WF_TEMPCONDITIONEntity
    {
        /// <summary>
        /// Ties to a direction only through the DIRECTIONID string; VALUE is kept as unparsed text.
        /// </summary>
        public string MODULECONDITIONID { get; set; }
        public string VALUE { get; set; }
        public string FLOWID { get; set; }
        public string DIRECTIONID { get; set; }
    }

    /// <summary>WF_TEMPDIRECTION</summary>
    public class WF_TEMPDIRECTIONEntity
    {
        public string FLOWID { get; set; }
        public string NODEID { get; set; }
        public string NODENAME { get; set; }
        /// <summary>
        /// NEXTNODEID and NEXTNODENAME sit beside NODEID and NODENAME as separate strings, and
        /// nothing keeps an id and its name in step.
        /// </summary>
        public string NEXTNODEID { get; set; }
        public string NEXTNODENAME { get; set; }
        public string REMARK { get; set; }
        public string CONDITIONTYPEID { get; set; }
        public string ID { get; set; }
    }

    /// <summary>WF_TEMPNODE</summary>
    public class WF_TEMPNODEEntity
    {
        public string NAME { get; set; }
        public string TYPEID { get; set; }
        public string FLOWID { get; set; }
        public string SOLVETYPEID { get; set; }
        public string SOLVEDEPARTMENTID { get; set; }
        /// <summary>
        /// SORTID and PRESS_DAY are strings, so any numeric meaning is left to callers; sorting
        /// SORTID as text puts "10" before "9".
        /// </summary>
        public string SORTID { get; set; }
        public string PRESS_DAY { get; set; }
        public string REMARK { get; set; }
        public string ID { get; set; }
    }

    /// <summary>WF_TEMPUSER</summary>
    public class WF_TEMPUSEREntity
    {
        public string USERID { get; set; }
        public string ROLEID { get; set; }
        public string FLOWID { get; set; }
        public string NODEID { get; set; }
        public string TYPEID { get; set; }
    }
}
