/*
 * Requests two pages from a new in-process host per test, as users with different rights. It
 * checks both the status codes and the farm state reported by the host's probe page. Activate.aspx
 * stores an API password only for a POST with exactly one field from a site administrator. The
 * connector page switches DocuSign on or off for a document library through a WebForms postback,
 * which needs the view state and event validation values from a GET first.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// J13 Activate.aspx and J14 DocuSignConnector.aspx, served by the SharePoint host.
public class PageTests
{
    [Fact]
    public void ActivateStoresTheApiPasswordForSiteAdministrators()
    {
        using (var host = new Host())
        {
            var password = new Dictionary<string, string> { ["arg"] = "api-secret" };
            // A plain member is refused with 401 and nothing reaches the farm, which still reads
            // "False".
            Assert.Equal(401, (int)host.Send("member", "Activate.aspx", password).StatusCode);
            Assert.Equal("False", host.Farm());
            // An extra form field, or the value sent in the query string instead of the body,
            // gives 400.
            Assert.Equal(400, (int)host.Send("admin", "Activate.aspx", new Dictionary<string, string> { ["arg"] = "api-secret", ["more"] = "1" }).StatusCode);
            Assert.Equal(400, (int)host.Send("admin", "Activate.aspx?arg=api-secret").StatusCode);
            // The web owner passes the page's check, but storing the password fails for him,
            // giving 417 with nothing stored.
            Assert.Equal(417, (int)host.Send("owner", "Activate.aspx", password).StatusCode);
            Assert.Equal("False", host.Farm());

            Assert.Equal(200, (int)host.Send("admin", "Activate.aspx", password).StatusCode);
            Assert.Equal("True", host.Farm());
        }
    }

    [Fact]
    public void ConnectorTurnsDocuSignOnAndOffForALibrary()
    {
        string page = "DocuSignConnector.aspx?listid=" + SampleSite.Documents;
        using (var host = new Host())
        {
            Assert.False(Ticked(host, page));

            // Saving with the box ticked answers 302 to the library's default view.
            HttpResponseMessage saved = Save(host, page, true);
            Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
            Assert.Equal("/Documents/Forms/AllItems.aspx", saved.Headers.Location.OriginalString);
            // Expected probe output for the library: a leading 1, then each registered custom
            // action with its location and sequence, separated by "|".
            Assert.Equal("1|DocuSign@CommandUI.Ribbon@0+ribbon|Go to DocuSign@EditControlBlock@10001|Get signatures with DocuSign@EditControlBlock@10002"
                + "|Sign with DocuSign@EditControlBlock@10003", host.Farm("?listid=" + SampleSite.Documents));
            Assert.True(Ticked(host, page));

            Assert.Equal(HttpStatusCode.Found, Save(host, page, false).StatusCode);
            // Once switched off, the probe reports only 0 for the library.
            Assert.Equal("0", host.Farm("?listid=" + SampleSite.Documents));
            Assert.False(Ticked(host, page));
        }
    }

    private static bool Ticked(Host host, string page)
    {
        // Reads the checkbox state from the rendered HTML; the page is considered switched on when
        // the DoDocusign input carries checked.
        return Regex.IsMatch(host.Send("admin", page).Content.ReadAsStringAsync().Result, "<input id=\"DoDocusign\"[^>]*checked");
    }

    private static HttpResponseMessage Save(Host host, string page, bool tick)
    {
        string html = host.Send("admin", page).Content.ReadAsStringAsync().Result;
        var form = new Dictionary<string, string> { ["btnSubmit"] = "Save" };
        foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
        {
            // Copies the hidden WebForms fields from the page so the postback is accepted; if a
            // field is absent the value sent is empty.
            form[field] = Regex.Match(html, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value;
        }
        if (tick)
        {
            // An unticked box is left out of the form, as a browser would do.
            form["DoDocusign"] = "on";
        }
        return host.Send("admin", page, form);
    }
}
