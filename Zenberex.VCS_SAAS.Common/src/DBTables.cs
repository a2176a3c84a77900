/*
 * Holds table and view names as string constants for data-access code to put into SQL text. A
 * changed value changes which database object a query reads.
 */
namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 表、视图名称
    /// </summary>
    public static class DBTables
    {
        public const string ACC_RECEIVABLE = "ACC_RECEIVABLE";
        /// <summary>
        /// v_getreceiveinfo_view and v_getreceiveinfoview differ by one underscore and are separate
        /// names, so neither can stand in for the other.
        /// </summary>
        public const string v_getreceiveinfo_view = "v_getreceiveinfo_view";
        public const string v_getreceiveinfoview = "v_getreceiveinfoview";
        public const string v_getReportreceiveinfoview = "v_getReportreceiveinfoview";
        public const string v_getreceiveinfosearchview = "v_getreceiveinfosearchview";
        public const string v_getreceiveConFirminfoview = "v_getreceiveConFirminfoview";
        public const string v_customerbalance = "v_customerbalance";
        public const string v_gettempLogsinfo = "v_gettempLogsinfo";
        public const string v_getNodeinfo = "v_getNodeinfo";
        public const string WF_TEMPCONDITION = "WF_TEMPCONDITION";
        public const string WF_MODULECONDITION = "WF_MODULECONDITION";
    }
}
