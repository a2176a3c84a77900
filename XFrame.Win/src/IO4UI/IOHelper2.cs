/*
 * Implements the control value contract by testing the control's runtime type in a fixed order:
 * list controls first, then check boxes, radio buttons, numeric boxes and date pickers, with Text
 * as the fallback. Incoming values pass through the lenient converters in _c, so null or badly
 * formed input becomes an empty string, false, zero or DateTime.MinValue before it is assigned. An
 * editable combo box whose text matches no item keeps that free text, and GetValue returns it
 * again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using XFrame.Util;

namespace XFrame.Win.IO4UI
{
    /// <summary>
    /// 常用控件的取值、赋值：文本框取文本，下拉框、列表框取所选值(有 ValueMember 时)或所选项，
    /// 复选框、单选框取是否选中，数字框、日期框取其值，其它控件取文本
    /// </summary>
    public class IOHelper2 : IInputOutput
    {
        public object GetValue(Control control)
        {
            // With a ValueMember the bound value wins; otherwise an editable combo box with no
            // selected item returns its typed text, and other lists return the selected item, or
            // null when nothing is selected.
            if (control is ListControl list)
            {
                if (!string.IsNullOrEmpty(list.ValueMember))
                    return list.SelectedValue;
                return list is ComboBox combo && combo.DropDownStyle != ComboBoxStyle.DropDownList && combo.SelectedIndex < 0
                    ? combo.Text
                    : GetSelectedItem(list);
            }
            if (control is CheckBox checkBox)
                return checkBox.Checked;
            if (control is RadioButton radioButton)
                return radioButton.Checked;
            if (control is NumericUpDown numeric)
                return numeric.Value;
            if (control is DateTimePicker picker)
                return picker.Value;
            return control.Text;
        }

        /// <summary>
        /// The numeric box is clamped into Minimum..Maximum because its Value setter rejects
        /// anything outside; e.g. with range 10 to 100, "150" gives 100, and text that doesn't
        /// parse gives 0, which is raised to 10.
        /// </summary>
        public void SetValue(Control control, object value)
        {
            if (control is ListControl list)
            {
                // 按值(有 ValueMember 时)或按显示的文本找到那一项；值的类型可以不同，如 int 与 decimal
                string text = _c.IfNull(value);
                int index = -1;
                // Stops at the first match, so duplicate item texts select the lowest index. Both
                // sides are compared as strings, so an int 3 matches an item value "3". A list
                // that is neither ComboBox nor ListBox counts as empty, so nothing matches and its
                // selection is cleared.
                for (int i = 0; i < GetCount(list) && index < 0; i++)
                {
                    object item = GetItem(list, i);
                    // Without ValueMember the display text is compared; with it, the named
                    // property is read by reflection, matched ignoring case, and a missing
                    // property gives null, which compares as an empty string.
                    object itemValue = string.IsNullOrEmpty(list.ValueMember)
                        ? list.GetItemText(item)
                        : TypeDescriptor.GetProperties(item).Find(list.ValueMember, true)?.GetValue(item);
                    if (_c.IfNull(itemValue) == text)
                        index = i;
                }
                if (index < 0 && list is ComboBox combo && combo.DropDownStyle != ComboBoxStyle.DropDownList)
                    combo.Text = text;
                else
                    list.SelectedIndex = index;
            }
            else if (control is CheckBox checkBox)
                checkBox.Checked = _c.ToBoolean(value);
            else if (control is RadioButton radioButton)
                radioButton.Checked = _c.ToBoolean(value);
            else if (control is NumericUpDown numeric)
                numeric.Value = Math.Min(numeric.Maximum, Math.Max(numeric.Minimum, _c.ToDecimal(value)));
            else if (control is DateTimePicker picker)
                picker.Value = _c.ToDate(value);
            else
                control.Text = _c.IfNull(value);
        }

        public void ClearValue(Control control)
        {
            if (control is ListControl list)
            {
                list.SelectedIndex = -1;
                // GetValue reads the Text of an editable combo box that has no selection, so the
                // text is blanked too and reads back empty.
                if (list is ComboBox combo && combo.DropDownStyle != ComboBoxStyle.DropDownList)
                    combo.Text = string.Empty;
            }
            else if (control is CheckBox checkBox)
                checkBox.Checked = false;
            else if (control is RadioButton radioButton)
                radioButton.Checked = false;
            else if (control is NumericUpDown numeric)
                numeric.Value = numeric.Minimum;
            else if (control is DateTimePicker picker)
                picker.Value = DateTime.Now;
            else
                control.Text = string.Empty;
        }

        /// <summary>
        /// 文本框锁定为只读，其它控件锁定为不可用
        /// </summary>
        public void Lock(Control control, bool locked)
        {
            if (control is TextBoxBase textBox)
                textBox.ReadOnly = locked;
            else
                control.Enabled = !locked;
        }

        private static int GetCount(ListControl list)
        {
            return list is ComboBox combo ? combo.Items.Count : list is ListBox listBox ? listBox.Items.Count : 0;
        }

        private static object GetItem(ListControl list, int index)
        {
            return list is ComboBox combo ? combo.Items[index] : ((ListBox)list).Items[index];
        }

        private static object GetSelectedItem(ListControl list)
        {
            return list is ComboBox combo ? combo.SelectedItem : list is ListBox listBox ? listBox.SelectedItem : null;
        }
    }
}
