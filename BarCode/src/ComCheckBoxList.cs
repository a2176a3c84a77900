/*
 * Pairs a read-only text box with a CheckedListBox hosted in a ToolStripDropDown to act as a
 * multi-select drop-down. Clicking the text box opens the drop-down just below the control, as
 * wide as the control. Each check toggle schedules a rewrite of the text box with the display
 * texts of the checked items. The data-binding properties and Items pass straight through to the
 * list. GetItemValue reads values from the list's CheckedItems.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using XFrame.Util;

namespace BarCode
{
    /// <summary>
    /// 多选下拉框：单击文本框弹出带复选框的列表，文本框显示所选项
    /// </summary>
    public class ComCheckBoxList : UserControl
    {
        /// <summary>
        /// Users never type here; the text only changes through ShowCheckedText.
        /// </summary>
        private readonly TextBox _text = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        /// <summary>
        /// With CheckOnClick, a single click toggles an item instead of first selecting it.
        /// </summary>
        private readonly CheckedListBox _list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        private readonly ToolStripDropDown _dropDown = new ToolStripDropDown { Padding = Padding.Empty };

        public ComCheckBoxList()
        {
            Controls.Add(_text);
            // AutoSize is off so that the size ShowList assigns to the host is kept.
            _dropDown.Items.Add(new ToolStripControlHost(_list) { Padding = Padding.Empty, AutoSize = false });
            _text.Click += (s, e) => ShowList();
            // ItemCheck fires before the new check state is applied, so CheckedItems still holds
            // the old set. BeginInvoke defers the text rewrite until after the change.
            _list.ItemCheck += (s, e) => BeginInvoke(new MethodInvoker(ShowCheckedText));
        }

        public object DataSource
        {
            get { return _list.DataSource; }
            set { _list.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return _list.DisplayMember; }
            set { _list.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return _list.ValueMember; }
            set { _list.ValueMember = value; }
        }

        public CheckedListBox.ObjectCollection Items
        {
            get { return _list.Items; }
        }

        public string GetItemText(object item)
        {
            return _list.GetItemText(item);
        }

        /// <summary>
        /// 所选项的值，每个后跟一个逗号，如 "3,8,"
        /// </summary>
        public string GetItemValue()
        {
            StringBuilder values = new StringBuilder();
            foreach (object item in _list.CheckedItems)
            {
                // Find is case-insensitive. If no property has that name, the value is null rather
                // than an exception.
                object value = string.IsNullOrEmpty(ValueMember) ? item
                    : TypeDescriptor.GetProperties(item).Find(ValueMember, true)?.GetValue(item);
                values.Append(_c.IfNull(value)).Append(",");
            }
            // Nothing checked gives an empty string.
            return values.ToString();
        }

        private void ShowList()
        {
            ToolStripControlHost host = (ToolStripControlHost)_dropDown.Items[0];
            // The height is ItemHeight times min(10, count + 1) rows. With an item height of 13, 3
            // items give 52 px, and 20 items are capped at 130 px and scroll.
            host.Size = new System.Drawing.Size(Width, _list.ItemHeight * System.Math.Min(10, _list.Items.Count + 1));
            _dropDown.Show(this, 0, Height);
        }

        private void ShowCheckedText()
        {
            StringBuilder texts = new StringBuilder();
            foreach (object item in _list.CheckedItems)
                texts.Append(texts.Length > 0 ? "," : "").Append(_list.GetItemText(item));
            _text.Text = texts.ToString();
        }
    }
}
