namespace BarCode
{
    partial class frmPrint
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrint));
            this.stiViewerControl1 = new Stimulsoft.Report.Viewer.StiViewerControl();
            this.SuspendLayout();
            // 
            // stiViewerControl1
            // 
            this.stiViewerControl1.AllowDrop = true;
            this.stiViewerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stiViewerControl1.Location = new System.Drawing.Point(0, 0);
            this.stiViewerControl1.Name = "stiViewerControl1";
            this.stiViewerControl1.Report = null;
            this.stiViewerControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.stiViewerControl1.ShowBookmarksPanel = false;
            this.stiViewerControl1.ShowCloseButton = false;
            this.stiViewerControl1.ShowComboBoxZoom = false;
            this.stiViewerControl1.ShowContextMenu = false;
            this.stiViewerControl1.ShowDotMatrixModeButton = false;
            this.stiViewerControl1.ShowEditor = false;
            this.stiViewerControl1.ShowExport = false;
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
            this.stiViewerControl1.ShowSave = false;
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
            this.stiViewerControl1.Size = new System.Drawing.Size(639, 393);
            this.stiViewerControl1.TabIndex = 0;
            this.stiViewerControl1.ThumbsPanelEnabled = false;
            // 
            // frmPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 393);
            this.Controls.Add(this.stiViewerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmPrint_Shown);
            this.ResumeLayout(false);

        }

        #endregion
        private Stimulsoft.Report.Viewer.StiViewerControl stiViewerControl1;

    }
}
