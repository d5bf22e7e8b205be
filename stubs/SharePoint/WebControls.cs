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
    }

    /// <summary>SharePoint's form check box: renders as a checkbox input.</summary>
    public class InputFormCheckBox : CheckBox
    {
    }
}

namespace Microsoft.SharePoint
{
    /// <summary>The "working on it" page of long operations: Begin shows nothing here; End redirects.</summary>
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
        /// <summary>Writes the message, HTML-encoded, as the whole response and ends it.</summary>
        public static void TransferToErrorPage(string message)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/html";
            response.Write(HttpUtility.HtmlEncode(message));
            response.End();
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
