namespace BarCode
{
    partial class PrintBill
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintBill));
            stiViewerControl1 = new Stimulsoft.Report.Viewer.StiViewerControl();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            SuspendLayout();
            // 
            // stiViewerControl1
            // 
            this.stiViewerControl1.AllowDrop = true;
            this.stiViewerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.stiViewerControl1.Location = new System.Drawing.Point(2, 2);
            this.stiViewerControl1.Name = "stiViewerControl1";
            this.stiViewerControl1.Report = null;
            this.stiViewerControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.stiViewerControl1.ShowBookmarksPanel = false;
            this.stiViewerControl1.ShowCloseButton = false;
            this.stiViewerControl1.ShowComboBoxZoom = false;
            this.stiViewerControl1.ShowContextMenu = false;
            this.stiViewerControl1.ShowDotMatrixModeButton = false;
            this.stiViewerControl1.ShowEditor = false;
            this.stiViewerControl1.ShowFind = false;
            this.stiViewerControl1.ShowFirstPage = false;
            this.stiViewerControl1.ShowFullScreen = false;
            this.stiViewerControl1.ShowHorScrollBar = false;
            this.stiViewerControl1.ShowLastPage = false;
            this.stiViewerControl1.ShowNextPage = false;
            this.stiViewerControl1.ShowOpen = false;
            this.stiViewerControl1.ShowPageControl = false;
            this.stiViewerControl1.ShowPageDelete = false;
            this.stiViewerControl1.ShowPageDesign = false;
            this.stiViewerControl1.ShowPageNew = false;
            this.stiViewerControl1.ShowPageSize = false;
            this.stiViewerControl1.ShowPageViewMode = false;
            this.stiViewerControl1.ShowPreviousPage = false;
            this.stiViewerControl1.ShowSaveDocumentFile = false;
            this.stiViewerControl1.ShowSendEMail = false;
            this.stiViewerControl1.ShowSendEMailDocumentFile = false;
            this.stiViewerControl1.ShowSliderZoom = false;
            this.stiViewerControl1.ShowStatusBar = false;
            this.stiViewerControl1.ShowThumbsPanel = false;
            this.stiViewerControl1.ShowViewModeContinuous = false;
            this.stiViewerControl1.ShowViewModeMultiplePages = false;
            this.stiViewerControl1.ShowViewModeSinglePage = false;
            this.stiViewerControl1.ShowZoom = false;
            this.stiViewerControl1.ShowZoomMultiplePages = false;
            this.stiViewerControl1.ShowZoomOnePage = false;
            this.stiViewerControl1.ShowZoomPageWidth = false;
            this.stiViewerControl1.ShowZoomTwoPages = false;
            this.stiViewerControl1.Size = new System.Drawing.Size(604, 457);
            this.stiViewerControl1.TabIndex = 0;
            this.stiViewerControl1.ThumbsPanelEnabled = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // PrintBill
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(606, 457);
            Controls.Add(this.stiViewerControl1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "PrintBill";
            Text = "汽配云-打印控件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrintBill_FormClosed);
            Load += new System.EventHandler(PrintBill_Load);
            ResumeLayout(false);
        }

        #endregion

        private Stimulsoft.Report.Viewer.StiViewerControl stiViewerControl1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
