/*
 * A text/value pair for list controls. ToString returns Text, so a list shows the text while
 * callers read Value.
 */
namespace BarCode
{
    /// <summary>
    /// 下拉框的一项：显示文本和值
    /// </summary>
    public class ComboxItem
    {
        public ComboxItem()
        {
        }

        public ComboxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
