using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.SharePoint;
using SharePointHost;

// The site folder that BelmeMex's build assembles (Tests.csproj copies it to site/) and its sample farm, with one more
// user: "owner" administers the web (full control) but not the site collection, so the Secure Store refuses him.
// The test process reads that farm too (app.config).
internal static class SampleSite
{
    public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
    public static readonly Guid Documents = new Guid("6f1c2b9e-3d4a-4e5f-8a7b-1c2d3e4f5a6b");

    static SampleSite()
    {
        // Adds "owner" only if he is missing, so repeated runs do not add him again to the saved
        // file.
        string farmFile = Path.Combine(Folder, "sample-farm.xml");
        XDocument farm = XDocument.Load(farmFile);
        XElement site = farm.Root.Element("WebApplication").Element("Site");
        if (!site.Elements("User").Any(u => (string)u.Attribute("Login") == "owner"))
        {
            // Inserted after the last User so he stays among the site's users.
            site.Elements("User").Last().AddAfterSelf(new XElement("User", new XAttribute("Login", "owner"), new XAttribute("Email", "owner@example.test"), new XAttribute("Permission", "full")));
            farm.Save(farmFile);
        }
    }

    /// <summary>
    /// Each call opens a new SPSite, and the caller disposes it.
    /// </summary>
    public static SPSite Open() => new SPSite("http://127.0.0.1/");

    public static string Text(this HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;
}

// The SharePoint host serving the sample site in-process on a free port. Each host runs the pages in a new ASP.NET
// AppDomain (unloaded on Dispose) with a farm of its own, so tests share no state.
internal sealed class Host : IDisposable
{
    private readonly Server server;
    /// <summary>
    /// Auto-redirect is off so tests see the 302 and its Location header.
    /// </summary>
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

    public Host()
    {
        // Port 0 lets the OS pick a free port; the listener is stopped so the server can bind to
        // it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        server = Server.Start(SampleSite.Folder, port);
        // Relative pages resolve under this layouts folder; a path starting with '/', like
        // "/FarmProbe.aspx", replaces the path and reaches the site root.
        client.BaseAddress = new Uri("http://127.0.0.1:" + port + "/_layouts/15/BelmeMex/");
    }

    /// <summary>The farm as the pages see it, from the test probe page FarmProbe.aspx at the site's root.</summary>
    public string Farm(string query = "")
    {
        return Send("admin", "/FarmProbe.aspx" + query).Content.ReadAsStringAsync().Result.Trim();
    }

    /// <summary>GET the page, or POST the form to it, as the user (Basic authentication).</summary>
    public HttpResponseMessage Send(string user, string page, IDictionary<string, string> form = null)
    {
        var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, page);
        request.Content = form == null ? null : new FormUrlEncodedContent(form);
        // Every user sends the password "x"; for example, "admin:x" encodes as YWRtaW46eA==.
        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":x")));
        return client.SendAsync(request).Result;
    }

    public string Get(string user, string page) => Send(user, page).Text();

    /// <summary>
    /// Posts the page's form back as a browser does: the current values in its HTML (hidden and text inputs, ticked boxes
    /// and radios, selected options), then the changes "name=value" ("name" alone leaves the field out).
    /// </summary>
    public HttpResponseMessage Postback(string user, string page, string html, params string[] changes)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
        {
            // Only name="value" attributes are read, so a box counts as ticked only when written
            // as checked="...".
            Dictionary<string, string> a = Regex.Matches(input.Value, "(\\w+)=\"([^\"]*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            string type = a.ContainsKey("type") ? a["type"] : "text";
            // Submit buttons are never posted, and unticked checkboxes and radios are left out.
            if (a.ContainsKey("name") && type != "submit" && (a.ContainsKey("checked") || type != "checkbox" && type != "radio"))
            {
                form[a["name"]] = a.ContainsKey("value") ? a["value"] : type == "checkbox" ? "on" : string.Empty;
            }
        }
        foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]*)\"([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            Match option = Regex.Match(select.Groups[3].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            // Without a selected option, a drop-down posts its first option; a list box (size=)
            // posts nothing.
            option = option.Success || select.Groups[2].Value.Contains("size=") ? option : Regex.Match(select.Groups[3].Value, "<option value=\"([^\"]*)\"");
            if (option.Success)
            {
                form[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
            }
        }
        foreach (string change in changes)
        {
            // The split is at the first '=', so values may contain '='. Removing first means a
            // bare "name" drops the field.
            string[] pair = change.Split(new[] { '=' }, 2);
            form.Remove(pair[0]);
            if (pair.Length == 2)
            {
                form[pair[0]] = pair[1];
            }
        }
        return Send(user, page, form);
    }

    public void Dispose()
    {
        client.Dispose();
        server.Dispose();
    }
}
