/*
 * Posts a urlencoded form to an .aspx page compiled inside an application domain created by
 * ApplicationHost, with PageHandlerFactorys mapped to every .aspx path. The page writes the posted
 * TextBox and textarea values in Page_Load. Its output therefore shows what was left of the input
 * by the time the page loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace Common.Tests
{
    /// <summary>A POST of a urlencoded form to a page of the application domain that ApplicationHost set up.</summary>
    public class FormPoster : MarshalByRefObject
    {
        private sealed class PostRequest : SimpleWorkerRequest
        {
            /// <summary>
            /// The UTF-8 bytes of the form, handed over whole as the preloaded body.
            /// </summary>
            private readonly byte[] _form;

            public PostRequest(string page, string form, TextWriter output) : base(page, string.Empty, output)
            {
                _form = Encoding.UTF8.GetBytes(form);
            }

            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return _form; }
            /// <summary>
            /// With the whole body preloaded, the runtime has nothing more to read from a
            /// connection.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                // The content type makes ASP.NET parse the body into Request.Form. The length is
                // the byte count, not the character count, because the Chinese text takes several
                // UTF-8 bytes per character.
                if (index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (index == HeaderContentLength) return _form.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        public string Post(string page, string form)
        {
            var output = new StringWriter();
            // SimpleWorkerRequest writes the response into the given writer, and the page output
            // is read from that writer after ProcessRequest.
            HttpRuntime.ProcessRequest(new PostRequest(page, form, output));
            return output.ToString();
        }
    }

    public class PostedFormTests
    {
        [Fact]
        public void PostedTextBoxesAreCleanedBeforeThePageLoads()
        {
            string dir = WebContext.CreateApplication("<add verb=\"*\" path=\"*.aspx\" type=\"Zenberex.VCS_SAAS.Common.PageHandlerFactorys, Zenberex.VCS_SAAS.Common\" />");
            try
            {
                File.WriteAllText(Path.Combine(dir, "edit.aspx"), "<%@ Page Language=\"C#\" EnableEventValidation=\"false\" %><form runat=\"server\"><asp:TextBox ID=\"Name\" runat=\"server\" />"
                    + "<textarea id=\"Remark\" runat=\"server\" /></form><script runat=\"server\">protected void Page_Load(object s, EventArgs e) "
                    + "{ Response.Write(\"[\" + Name.Text + \"|\" + Remark.Value + \"]\"); }</script>");
                var host = (FormPoster)ApplicationHost.CreateApplicationHost(typeof(FormPoster), "/app", dir);

                // The empty __EVENTTARGET field makes the page treat the request as a postback, so
                // the controls load the posted values. EnableEventValidation is off, so those
                // values are accepted without validation data.
                string page = host.Post("edit.aspx", "__EVENTTARGET=&Name=" + HttpUtility.UrlEncode("刹车'片;--") + "&Remark=" + HttpUtility.UrlEncode("drop table x"));

                // The quote, semicolon and dashes are expected to be gone from Name. Remark is
                // expected to match InputText applied to the same text.
                Assert.Contains("[刹车片|" + Zenberex.VCS_SAAS.Common.Common.InputText("drop table x") + "]", page);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
