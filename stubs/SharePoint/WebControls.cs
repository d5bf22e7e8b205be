// Stand-in for Microsoft SharePoint Server (Microsoft.SharePoint.dll): the page-side pieces. Namespaces
// Microsoft.SharePoint.WebControls (LayoutsPageBase, InputFormCheckBox), Microsoft.SharePoint (SPLongOperation),
// Microsoft.SharePoint.Utilities (SPUtility, SPRedirectFlags), Microsoft.SharePoint.Security
// (SharePointPermissionAttribute) and Microsoft.SharePoint.WebPartPages (imported by the pages, nothing used).
using System;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>An application page under _layouts: an ASP.NET page with the request's site and web.</summary>
    public class LayoutsPageBase : Page
    {
        public new SPSite Site => SPContext.Current?.Site;

        public SPWeb Web => SPContext.Current?.Web;

        /// <summary>
        /// Renders nothing once SharePoint has sent the response (an error page or a long operation's redirect): Mono at
        /// times does not rethrow Response.End's ThreadAbortException at the end of a page's catch block.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (!Context.Items.Contains(Microsoft.SharePoint.Utilities.SPUtility.ResponseSent))
            {
                base.Render(writer);
            }
        }
    }

    /// <summary>SharePoint's form check box: renders as a checkbox input.</summary>
    public class InputFormCheckBox : CheckBox
    {
    }
}

namespace Microsoft.SharePoint
{
    /// <summary>
    /// The "working on it" page of long operations: Begin shows nothing here; End redirects. SharePoint has sent the page
    /// to the client by then, so an error page that a catch block shows afterwards does not replace the redirect.
    /// </summary>
    public class SPLongOperation : IDisposable
    {
        public SPLongOperation(Page parentPage)
        {
        }

        public string LeadingHTML { get; set; }

        public string TrailingHTML { get; set; }

        public void Begin()
        {
        }

        public void End(string strRedirectPage)
        {
            End(strRedirectPage, Utilities.SPRedirectFlags.Default, HttpContext.Current, null);
        }

        public void End(string strProgressPage, Utilities.SPRedirectFlags rgfRedirect, HttpContext context, string queryString)
        {
            context.Items[Utilities.SPUtility.ResponseSent] = true;
            context.Response.Redirect(string.IsNullOrEmpty(queryString) ? strProgressPage : strProgressPage + "?" + queryString);
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.SharePoint.Utilities
{
    [Flags]
    public enum SPRedirectFlags
    {
        Default = 0
    }

    public static class SPUtility
    {
        internal const string ResponseSent = "SPUtility.ResponseSent";

        /// <summary>
        /// Writes the message, HTML-encoded, as the whole response and ends it. Once a response is sent (an error page or
        /// a long operation's redirect), a later call in the same request (a catch block's) only ends it again.
        /// </summary>
        public static void TransferToErrorPage(string message)
        {
            HttpContext context = HttpContext.Current;
            if (!context.Items.Contains(ResponseSent))
            {
                context.Items[ResponseSent] = true;
                context.Response.Clear();
                context.Response.ContentType = "text/html";
                context.Response.Write(HttpUtility.HtmlEncode(message));
            }
            context.Response.End();
        }
    }
}

namespace Microsoft.SharePoint.Security
{
    /// <summary>Code access security marker; not enforced (nor is it by .NET 4 for full-trust code).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class SharePointPermissionAttribute : Attribute
    {
        public SharePointPermissionAttribute(SecurityAction action)
        {
        }

        public bool ObjectModel { get; set; }
    }
}

namespace Microsoft.SharePoint.WebPartPages
{
    /// <summary>Placeholder: the pages import this namespace but use nothing from it.</summary>
    internal static class NamespaceMarker
    {
    }
}
