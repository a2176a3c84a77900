/*
 * A text box with an autocomplete list. Each text change made while the box has focus refills a
 * ListBox, placed on the parent form, with the results of GetChoices and moves it below the box.
 * Up and Down move the selection, and Enter or a click copies it into the text through Choose.
 * Escape or leaving the box hides the list. _choosing blocks the refresh while Choose writes Text.
 * With ChoicOnly, validation clears any text found neither in ChoiceArray nor in the current list.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XFrame.Util;
using XFrame.Win.Util;

namespace XFrame.Win.Forms
{
    /// <summary>
    /// 带输入提示的文本框：输入时在框下(再偏移 OffsetY)列出含所输文字的候选项，上下键选择，回车或单击选中
    /// </summary>
    public class TextBoxExt : TextBox
    {
        /// <summary>
        /// Created on the first ShowChoices and added to the form rather than to this box, so it
        /// can overlap neighbouring controls.
        /// </summary>
        private ListBox _list;
        private bool _choosing;

        /// <summary>
        /// 是否允许输入空格
        /// </summary>
        public bool AllowSpace { get; set; } = true;

        /// <summary>
        /// 候选项
        /// </summary>
        public ArrayList ChoiceArray { get; set; } = new ArrayList();

        /// <summary>
        /// 是否只能取候选项中的值，离开时不是候选项的文字被清除
        /// </summary>
        public bool ChoicOnly { get; set; }

        /// <summary>
        /// 候选项对应的字段
        /// </summary>
        public string Filed { get; set; }

        /// <summary>
        /// 候选列表的纵向偏移
        /// </summary>
        public int OffsetY { get; set; }

        /// <summary>
        /// 含关键字的候选项
        /// </summary>
        protected virtual IList GetChoices(string keyword)
        {
            ArrayList choices = new ArrayList();
            // A null ChoiceArray yields no candidates. Matching is a case-sensitive substring
            // test: "12" matches "A123" but not "1-2".
            foreach (object item in ChoiceArray ?? new ArrayList())
            {
                if (_c.IfNull(item).Contains(keyword))
                    choices.Add(_c.IfNull(item));
            }
            return choices;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!AllowSpace && e.KeyChar == ' ')
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_list != null && _list.Visible)
            {
                // The bounds checks keep the index in range. Down with nothing selected (-1)
                // selects the first item. Enter with nothing selected does nothing here.
                if (e.KeyCode == Keys.Down && _list.SelectedIndex < _list.Items.Count - 1)
                    _list.SelectedIndex++;
                else if (e.KeyCode == Keys.Up && _list.SelectedIndex > 0)
                    _list.SelectedIndex--;
                else if (e.KeyCode == Keys.Enter && _list.SelectedIndex >= 0)
                    Choose();
                else if (e.KeyCode == Keys.Escape)
                    _list.Visible = false;
            }
            // The base still runs for every key, including those handled above.
            base.OnKeyDown(e);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // Only changes made while focused refresh the list, so assigning Text from code, or
            // Choose's own write, does not reopen it.
            if (Focused && !_choosing)
                ShowChoices();
        }

        protected override void OnLeave(System.EventArgs e)
        {
            // If focus moved into the list, as when clicking it, the list stays visible so the
            // click can reach Choose.
            if (_list != null && !_list.Focused)
                _list.Visible = false;
            base.OnLeave(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // The current list items are checked too, so a candidate returned by an overridden
            // GetChoices survives validation.
            if (ChoicOnly && Text.Length > 0 && !(ChoiceArray ?? new ArrayList()).Contains(Text)
                && !(_list != null && _list.Items.Contains(Text)))
                Text = string.Empty;
            base.OnValidating(e);
        }

        private void ShowChoices()
        {
            Form form = FindForm();
            if (form == null)
                return;
            // Blank text gives an empty list, which hides it without calling GetChoices.
            IList choices = Text.Trim().Length == 0 ? new ArrayList() : GetChoices(Text.Trim());
            if (_list == null)
            {
                _list = new ListBox { Visible = false, IntegralHeight = true };
                _list.Click += (s, e) => Choose();
                _list.Leave += (s, e) => _list.Visible = false;
                form.Controls.Add(_list);
            }
            _list.Items.Clear();
            foreach (object item in choices)
                _list.Items.Add(item);
            Point position = IOUtil.GetControlPosition(this);
            // The list sits at the position IOUtil.GetControlPosition gives, below the box plus
            // OffsetY. Its height is min(8, count + 1) rows: 3 candidates give 4 rows, and 20 give
            // 8 rows with scrolling.
            _list.SetBounds(position.X, position.Y + Height + OffsetY, Width, _list.ItemHeight * System.Math.Min(8, choices.Count + 1));
            _list.Visible = choices.Count > 0;
            // BringToFront keeps the list above controls added to the form after it.
            _list.BringToFront();
        }

        private void Choose()
        {
            if (_list.SelectedItem != null)
            {
                _choosing = true;
                Text = _list.SelectedItem.ToString();
                _choosing = false;
                // Moves the caret to the end of the chosen text.
                SelectionStart = Text.Length;
            }
            _list.Visible = false;
            // Returns focus to the box after a click in the list.
            Focus();
        }
    }
}
