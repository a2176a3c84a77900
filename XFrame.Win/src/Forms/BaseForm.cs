/*
 * A base form that creates an ErrorProvider bound to itself and an IOPropertyProvider. Both go
 * into one private container. Dispose(true) disposes that container, which disposes both
 * providers, before the base form cleans up.
 */
using System.ComponentModel;
using System.Windows.Forms;
using XFrame.Win.Controls;

namespace XFrame.Win.Forms
{
    /// <summary>
    /// 窗体基类：错误提示(_ep)、控件输入输出属性(_iop)和打开窗体时传入的菜单参数
    /// </summary>
    public class BaseForm : Form
    {
        private readonly IContainer _baseComponents = new Container();

        /// <summary>
        /// 错误提示
        /// </summary>
        protected ErrorProvider _ep;

        /// <summary>
        /// 控件输入输出属性
        /// </summary>
        protected IOPropertyProvider _iop;

        public BaseForm()
        {
            // Setting ContainerControl to this form lets error icons be placed on this form.
            _ep = new ErrorProvider(_baseComponents) { ContainerControl = this };
            _iop = new IOPropertyProvider(_baseComponents);
        }

        /// <summary>
        /// 菜单参数，如单据类型代码
        /// </summary>
        public string Parameter { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
