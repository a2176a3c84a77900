/*
 * Contract for reading, writing, clearing and locking a Windows Forms control's value through one
 * set of calls.
 */
using System.Windows.Forms;

namespace XFrame.Win.IO4UI
{
    /// <summary>
    /// 控件取值、赋值、清空、锁定
    /// </summary>
    public interface IInputOutput
    {
        object GetValue(Control control);

        void SetValue(Control control, object value);

        void ClearValue(Control control);

        void Lock(Control control, bool locked);
    }
}
