/*
 * Base for the Client.QPY forms. The arguments are fixed at construction, and subclasses read them
 * through CurrentFrmArgs, which only the constructor sets.
 */
using System.Windows.Forms;

namespace Client.QPY.Forms
{
    /// <summary>
    /// 窗体基类：保存打开窗体时传入的参数
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm(FrmArgs args)
        {
            CurrentFrmArgs = args;
        }

        /// <summary>
        /// 打开窗体时传入的参数
        /// </summary>
        public FrmArgs CurrentFrmArgs { get; private set; }
    }
}
