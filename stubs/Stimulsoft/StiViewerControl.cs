// Plain stand-in of the Stimulsoft engine for this project (no renderer here; it prints by writing
// rows to a text file): the report viewer holds the report it is given and draws no pages; of its
// toolbar only the print button is here (the callers hide all the others).
using System.Windows.Forms;

namespace Stimulsoft.Report.Viewer
{
    public class StiViewerControl : Control
    {
        public StiViewerControl()
        {
            Button print = new Button { Name = "tbPrint", Text = "打印", Dock = DockStyle.Top };
            print.Click += (s, e) =>
            {
                if (Report != null)
                    Report.Print();
            };
            Controls.Add(print);
        }

        public StiReport Report { get; set; }

        /// <summary>No pages are drawn here, so there is no page to move to.</summary>
        public void FirstPage()
        {
        }

        public bool ShowBookmarksPanel { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowComboBoxZoom { get; set; } = true;
        public bool ShowContextMenu { get; set; } = true;
        public bool ShowDotMatrixModeButton { get; set; } = true;
        public bool ShowEditor { get; set; } = true;
        public bool ShowExport { get; set; } = true;
        public bool ShowFind { get; set; } = true;
        public bool ShowFirstPage { get; set; } = true;
        public bool ShowFullScreen { get; set; } = true;
        public bool ShowHorScrollBar { get; set; } = true;
        public bool ShowLastPage { get; set; } = true;
        public bool ShowNextPage { get; set; } = true;
        public bool ShowOpen { get; set; } = true;
        public bool ShowPageControl { get; set; } = true;
        public bool ShowPageDelete { get; set; } = true;
        public bool ShowPageDesign { get; set; } = true;
        public bool ShowPageNew { get; set; } = true;
        public bool ShowPageSize { get; set; } = true;
        public bool ShowPageViewMode { get; set; } = true;
        public bool ShowPreviousPage { get; set; } = true;
        public bool ShowSave { get; set; } = true;
        public bool ShowSaveDocumentFile { get; set; } = true;
        public bool ShowSendEMail { get; set; } = true;
        public bool ShowSendEMailDocumentFile { get; set; } = true;
        public bool ShowSliderZoom { get; set; } = true;
        public bool ShowStatusBar { get; set; } = true;
        public bool ShowThumbsPanel { get; set; } = true;
        public bool ShowViewModeContinuous { get; set; } = true;
        public bool ShowViewModeMultiplePages { get; set; } = true;
        public bool ShowViewModeSinglePage { get; set; } = true;
        public bool ShowZoom { get; set; } = true;
        public bool ShowZoomMultiplePages { get; set; } = true;
        public bool ShowZoomOnePage { get; set; } = true;
        public bool ShowZoomPageWidth { get; set; } = true;
        public bool ShowZoomTwoPages { get; set; } = true;
        public bool ThumbsPanelEnabled { get; set; } = true;
    }
}
