<%@ Page Language="C#" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%@ Import Namespace="BelmeMex.Layouts.BelmeMex" %>
<%-- Test probe, copied to the root of the tests' site folder: the farm as the host's pages see it, as plain text.
     ?listid=ID: the library's DocSign_Enabled flag, then its custom actions as |Title@Location@Sequence (+ribbon: with the ribbon XML).
     ?list=TITLE&fields=A,B: each item of the root web's list as a line of those fields' values joined by |.
     Else: whether the controller finds the site's DocuSign credentials once the site's configuration names an account. --%>
<%
    SPSite site = SPContext.Current.Site;
    Response.ContentType = "text/plain";
    if (Request.QueryString["listid"] != null)
    {
        SPList list = site.RootWeb.Lists[new Guid(Request.QueryString["listid"])];
        Response.Write(list.RootFolder.Properties["DocSign_Enabled"]);
        foreach (SPUserCustomAction action in list.UserCustomActions)
        {
            Response.Write("|" + action.Title + "@" + action.Location + "@" + action.Sequence + (("" + action.CommandUIExtension).StartsWith("<CommandUIExtension>") ? "+ribbon" : ""));
        }
    }
    else if (Request.QueryString["list"] != null)
    {
        foreach (SPListItem item in site.RootWeb.Lists.TryGetList(Request.QueryString["list"]).Items)
        {
            Response.Write(string.Join("|", Array.ConvertAll(Request.QueryString["fields"].Split(','), f => "" + item[f])) + "\n");
        }
    }
    else
    {
        new AccountModel(site.RootWeb, site).UpdateAccountList(new AccountListItem { DocuSignAccountIdGuid = "6f1c2a3e-8b4d-4e5f-9a01-1b2c3d4e5f60" });
        Response.Write(new SharePointController(site.RootWeb, site).AccountCredentialsExist());
    }
%>
