/*
 * A StiReport subclass whose SaveToByteArray returns null instead of the report's bytes.
 */
using Stimulsoft.Report;

namespace BarCode
{
    public class ReportExt : StiReport
    {
        public override byte[] SaveToByteArray()
        {
            return null;
        }
    }
}
