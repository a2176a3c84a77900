/*
 * Server control that renders a script element with an empty body. Its src is resolved to a client
 * URL, and its type is always set to text/javascript.
 */
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Zenberex.VCS_SAAS.Common
{
    [ControlBuilder(typeof(HtmlEmptyTagControlBuilder))]
    [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class HtmlScript : HtmlControl
    {
        public HtmlScript()
            : base("script")
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Writing the end tag explicitly means the element is always emitted as an open and a
            // separate close tag, never self-closed, which browsers need for script elements.
            writer.WriteBeginTag(TagName);
            RenderAttributes(writer);
            writer.Write(">");
            writer.WriteEndTag(TagName);
        }

        protected override void RenderAttributes(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(this.Src))
            {
                // ResolveClientUrl turns an app-relative path such as ~/js/a.js into a URL usable
                // from the current request, overwriting the stored value.
                Attributes["src"] = ResolveClientUrl(Src);
            }
            Attributes["type"] = "text/javascript";
            base.RenderAttributes(writer);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), UrlProperty]
        public virtual string Src
        {
            get
            {
                string text1 = Attributes["src"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                // An empty string is stored as null, and the getter maps a missing value back to
                // an empty string.
                Attributes["src"] = MapStringAttributeToString(value);
            }
        }

        private string MapStringAttributeToString(string s)
        {
            if ((s != null) && (s.Length == 0))
            {
                return null;
            }
            return s;
        }
    }
}
