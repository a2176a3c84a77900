/*
 * An extender provider that lets a designer attach an IOProperty object to any Control. Values
 * live in a dictionary keyed by control. The constructor adds the provider to the given container,
 * so it is disposed along with that container.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace XFrame.Win.Controls
{
    /// <summary>
    /// 控件的输入输出属性(设计器为每个控件生成一个)
    /// </summary>
    public class IOProperty
    {
    }

    /// <summary>
    /// 输入输出属性扩展器：为窗体上的控件记下各自的 IOProperty
    /// </summary>
    [ProvideProperty("IOProperty", typeof(Control))]
    public class IOPropertyProvider : Component, IExtenderProvider
    {
        private readonly Dictionary<Control, IOProperty> _properties = new Dictionary<Control, IOProperty>();

        public IOPropertyProvider(IContainer container)
        {
            container.Add(this);
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public IOProperty GetIOProperty(Control control)
        {
            IOProperty property;
            // A control that was never set, or was set to null, returns null.
            return _properties.TryGetValue(control, out property) ? property : null;
        }

        public void SetIOProperty(Control control, IOProperty property)
        {
            // Setting null removes the entry, so the dictionary no longer holds a reference to
            // that control.
            if (property == null)
                _properties.Remove(control);
            else
                _properties[control] = property;
        }
    }
}
