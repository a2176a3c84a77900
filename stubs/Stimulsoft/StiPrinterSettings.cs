// Plain stand-in of the Stimulsoft engine for this project (no renderer here; it prints by writing
// rows to a text file): the printer settings a report carries.
using System.Windows.Forms;

namespace Stimulsoft.Report.Print
{
    public class StiPrinterSettings
    {
        public string PrinterName { get; set; } = string.Empty;

        /// <summary>The answer of the last print dialog.</summary>
        public DialogResult PrintDialogResult { get; set; } = DialogResult.None;
    }
}
