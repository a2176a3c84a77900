// Plain stand-in of the Stimulsoft engine for this project (no renderer here; it prints by writing
// rows to a text file): the report designer is an empty control that holds the report it is given.
using System.Windows.Forms;

namespace Stimulsoft.Report.Design
{
    public class StiDesignerControl : Control
    {
        public StiReport Report { get; set; }

        /// <summary>No layout is drawn here, so there is nothing to zoom.</summary>
        public void SetZoom(double value)
        {
        }

        public bool ShowMainMenu { get; set; } = true;
        public bool ShowToolbarBorders { get; set; } = true;
        public bool ShowToolbarFormatting { get; set; } = true;
        public bool ShowToolbarLayout { get; set; } = true;
        public bool ShowToolbarStandard { get; set; } = true;
        public bool ShowToolbarStatusBar { get; set; } = true;
        public bool ShowToolbarStyle { get; set; } = true;
    }
}
