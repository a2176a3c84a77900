/*
 * Replaces the base text box's candidate lookup with a service query through
 * BLLBarCode.BindTextList, using Filed (sent as empty when null) and the typed keyword. It returns
 * each item's display text. The second namespace only re-exposes the same class.
 */
using System.Collections;

namespace BarCode
{
    /// <summary>
    /// 带输入提示的文本框，候选项按 Filed(如 SUGGESTCUSTOMERNAME)从服务取得
    /// </summary>
    public class TextBoxExt : XFrame.Win.Forms.TextBoxExt
    {
        protected override IList GetChoices(string keyword)
        {
            ArrayList choices = new ArrayList();
            foreach (ValueItem item in BLLBarCode.BindTextList(Filed ?? string.Empty, keyword))
                choices.Add(item.DisplayText);
            return choices;
        }
    }
}

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// 带输入提示的文本框(同 BarCode.TextBoxExt)
    /// </summary>
    public class TextBoxExt : BarCode.TextBoxExt
    {
    }
}
