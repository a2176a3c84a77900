/*
 * Reads, writes, clears and locks control values by passing them to one shared IInputOutput, and
 * skips controls that fail the _v.IsNotNull check. It also walks control trees to focus the first
 * enabled input control. It adds up parent offsets to find a control's position inside its form.
 */
using System.Drawing;
using System.Windows.Forms;
using XFrame.Util;
using XFrame.Win.Forms;
using XFrame.Win.IO4UI;

namespace XFrame.Win.Util
{
    /// <summary>
    /// DataCom存储提取类
    /// </summary>
    public static class IOUtil
    {
        static System.Collections.ArrayList m_inputOutputs = null;
        static IInputOutput? m_IOHelper = null;

        public static IInputOutput IOHelper
        {
            get
            {
                // Created on the first read and then reused by every other member of this class.
                m_IOHelper ??= new IOHelper2();

                return m_IOHelper;
            }
        }

        public static object  GetValue(Control control)
        {
            if (_v.IsNotNull(control))
            {
                return IOHelper.GetValue(control);
                
            }
            // Null when the control check fails, and GetString then converts that null as well.
            return null;
        }

        public static string GetString(Control control)
        {
            return _c.ToString(GetValue(control));
        }

        public static void SetValue(Control control, object value)
        {
            if (_v.IsNotNull( control))
            {
                IOHelper.SetValue(control, value);
            }
        }

        public static void ClearValue(Control control)
        {
            if (_v.IsNotNull(control))
            {
                IOHelper.ClearValue(control);
            }
        }

        /// <summary>
        /// 锁定
        /// </summary>
        /// <param name="control">控件</param>
        public static void Lock(Control control,bool locked)
        {
            if (_v.IsNotNull(control))
            {
                IOHelper.Lock(control,locked);
            }
        }

        /// <summary>
        /// 使控件parent下第一个可用的输入控件获得焦点
        /// </summary>
        /// <param name="parent">父级控件</param>
        /// <returns>是否已设置焦点</returns>
        public static bool FocusFirstControl(Control parent)
        {
            // Stays false unless a matching control is focused here or inside a recursive call.
            bool lIsFocus = false;
            //有时userControl使用表格以更好的对控件进行排布、
            //以下代码用于支持查找table和userControl上的控件
            if (parent is TableLayoutPanel)
            {
                var lTableLayoutPanel = parent as TableLayoutPanel;
                // Scans grid cells row by row, so focus follows the visual layout rather than the
                // Controls order; GetControlFromPosition takes the column first.
                for (int i = 0; i < lTableLayoutPanel.RowCount; i++)
                {
                    for (int j = 0; j < lTableLayoutPanel.ColumnCount; j++)
                    {
                        // Empty cells give null and are skipped, as are disabled controls and
                        // everything inside them.
                        Control? lControl = lTableLayoutPanel.GetControlFromPosition(j, i);
                        if (_v.IsNotNull(lControl) && lControl.Enabled)
                        {
                            if (lControl is TextBox || lControl is CheckBox || lControl is CheckedListBox || lControl is RadioButton
                                || lControl is ListBox || lControl is NumericUpDown)
                            {
                                lControl.Focus();
                                lIsFocus = true;
                            }
                            else
                            {
                                // Panels, user controls and other non-input controls are searched
                                // recursively for an input control.
                                lIsFocus = FocusFirstControl(lControl);
                            }
                            if (lIsFocus)
                                break;
                        }
                    }
                    // Also leaves the outer row loop once a control has taken focus.
                    if (lIsFocus)
                        break;
                }
            }
            else
            {
                // Other containers are searched in the order of their Controls collection.
                foreach (Control lControl in parent.Controls)
                {
                    if (lControl.Enabled && (lControl is TextBox || lControl is CheckBox || lControl is CheckedListBox || lControl is RadioButton
                        || lControl is ListBox || lControl is NumericUpDown))
                    {
                        lControl.Focus();
                        lIsFocus = true;
                    }
                    else
                        lIsFocus = FocusFirstControl(lControl);
                    if (lIsFocus)
                        break;
                }
            }
            // True means Focus was called on a control; the result of Focus itself is not checked.
            return lIsFocus;
        }

        public static Point GetControlPosition(Control control)
        {
            int y = 0;
            int x = 0;
            var form = control.FindForm();
          
            // Each Left and Top is relative to the parent, so the sum gives the offset inside the
            // form. For example, a box at (10,5) in a panel at (20,30) gives (30,35).
            while (control != form)
            {
                y += control.Top;
                x += control.Left;
                control = control.Parent;
            }
            return new Point(x, y);
        }
    }
}
