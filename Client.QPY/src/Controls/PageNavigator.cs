using System;
using System.Windows.Forms;

namespace Client.QPY.Controls
{
    /// <summary>
    /// 点击分页按钮时触发
    /// </summary>
    /// <param name="sender">PageNavigator的实例</param>
    /// <param name="e">事件参数</param>    
    public delegate void PageChangedEventHandler(object sender, EventArgs e);
    
}
