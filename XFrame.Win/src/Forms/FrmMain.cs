/*
 * The main MDI container, with a top-docked panel. The App constructor chains to the parameterless
 * one, so the panel exists before App and BackColor are set. The text-change override skips the
 * base handler once the form is disposed.
 */
using System;
using System.Windows.Forms;

namespace XFrame.Win.Forms
{
    /// <summary>
    /// 主窗体：顶部面板(pnlMainTop)，其下为子窗体(MDI)区域
    /// </summary>
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// 顶部面板
        /// </summary>
        protected Panel pnlMainTop;

        public FrmMain()
        {
            IsMdiContainer = true;
            pnlMainTop = new Panel { Name = "pnlMainTop", Dock = DockStyle.Top };
            Controls.Add(pnlMainTop);
        }

        /// <summary>
        /// 应用程序的主窗体，底色取自应用程序
        /// </summary>
        public FrmMain(App app) : this()
        {
            App = app;
            BackColor = app.FromBackColor;
        }

        public App App { get; private set; }

        /// <summary>
        /// 构造时就关闭的窗体已释放，其子窗体区域已不在：Mono 改标题时还要同步到该区域(会空引用)，不再同步
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!IsDisposed)
                base.OnTextChanged(e);
        }
    }
}
