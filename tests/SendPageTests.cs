using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// J6-J12: DocuSignSend served by the SharePoint host, on the DocuSign seed's accounts.
public class SendPageTests
{
    /// <summary>
    /// userRequest is the last query field, so an action name is appended straight after this.
    /// </summary>
    private const string Send = "DocuSignSend.aspx?userRequest=";
    /// <summary>
    /// ListId is the sample Documents library, and onFinishURL is "/Documents" URL-encoded.
    /// </summary>
    private const string Item = "ListId=6f1c2b9e-3d4a-4e5f-8a7b-1c2d3e4f5a6b&ItemId=1&onFinishURL=%2FDocuments";
    /// <summary>
    /// Probe query for the statuses list; each item comes back as these six fields joined by "|".
    /// </summary>
    private const string Statuses = "?list=DocuSign Statuses&fields=SharePoint User ID,DocuSign Envelope Status,SharePoint File Names,Document Library,DocuSign Recipients Note,DocuSign Sender Name";

    /// <summary>A host whose site account is solo@example.test's (J11 AttachAccount, by the admin).</summary>
    private static Host SoloSite()
    {
        var host = new Host();
        // Attaches the account with a GET carrying the credentials in the query; "#" in the
        // password is sent as %23.
        host.Send("admin", Send + "AttachAccount&email=solo@example.test&password=Solo%232026");
        return host;
    }

    /// <summary>
    /// Null when the response carries no redirect.
    /// </summary>
    private static string Location(HttpResponseMessage response) => response.Headers.Location?.OriginalString;

    [Fact]
    public void SendMakesADraftOfTheDocumentAndOpensItsSenderView()
    {
        using (var host = SoloSite())
        {
            // Send redirects to the sender view of a new draft, whose return URL brings the user
            // back to ActionComplete for that envelope.
            Assert.Matches("^http://127.0.0.1:8080/docusign/sender/[0-9a-f-]{36}\\?returnUrl=http.*DocuSignSend.aspx%3Faction%3DActionComplete%26envelopeId%3D",
                Location(host.Send("member", Send + "SendWithDocuSign&" + Item)));
            // A status row records the draft as created, with the member's SharePoint user ID (2),
            // file, library and sender name; the recipients note is empty.
            Assert.Equal("2|created|Contract.txt|Documents||Max Member", host.Farm(Statuses));
            // Sending also enrolls the member in the DocuSign User list.
            Assert.Contains("2|Max|Member|member@example.test", host.Farm("?list=DocuSign User&fields=SharePoint User ID,First Name,Last Name,Email"));
        }
    }

    [Fact]
    public void ALowEnvelopeAllowanceIsWarnedOfBeforeTheEnvelopeIsMade()
    {
        using (var host = new Host())
        {
            host.Send("admin", Send + "AttachAccount&email=admin@example.test&password=Admin%232026");   // Example Legal: 20 envelopes
            string warned = Location(host.Send("member", Send + "SignWithDocuSign&" + Item));
            // Before making an envelope, the page redirects to itself with envelopeSettings
            // appended, holding the sent, allowed and remaining counts and the period end as
            // ";"-separated name=value pairs in lowercase-hex URL encoding; onFinishURL is
            // re-encoded the same way.
            Assert.EndsWith("/DocuSignSend.aspx?" + Item.Replace("%2F", "%2f") + "&userRequest=SignWithDocuSign&envelopeSettings="
                + "envelopesSent%3d0%3benvelopesAllowed%3d20%3benvelopesRemaining%3d20%3bendBillingPeriod%3d2026-12-31", warned);
            // No status row exists, so nothing was created before the warning.
            Assert.Equal("", host.Farm(Statuses));
            // Following the warned URL, which now carries envelopeSettings, goes on to the signing
            // view instead of warning again.
            Assert.Contains("/docusign/signing/", Location(host.Send("member", warned)));

            warned = Location(host.Send("member", Send + "SendWithDocuSign&" + Item));
            // After one envelope the counts read 1 sent and 19 remaining.
            Assert.Contains("envelopeSettings=envelopesSent%3d1%3benvelopesAllowed%3d20%3benvelopesRemaining%3d19%3b", warned);
            Assert.Contains("/docusign/sender/", Location(host.Send("member", warned)));
        }
    }

    [Fact]
    public void SignSendsTheEnvelopeToTheUserAndOpensTheSigningView()
    {
        using (var host = SoloSite())
        {
            // ItemId=2 selects the second document; the signing view is addressed to the member's
            // email.
            Assert.Matches("/docusign/signing/[0-9a-f-]{36}\\?email=member%40example.test&returnUrl=",
                Location(host.Send("member", Send + "SignWithDocuSign&" + Item.Replace("ItemId=1", "ItemId=2"))));
            // The envelope is recorded as sent, with the recipients note holding name, email and
            // status separated by ";".
            Assert.Equal("2|sent|NDA.txt|Documents|Max Member;member@example.test;sent|Max Member", host.Farm(Statuses));
        }
    }

    [Fact]
    public void GoToDocuSignOpensTheConsoleOfTheSitesAccount()
    {
        using (var host = SoloSite())
        {
            // The console URL ends with the site account's ID.
            Assert.Equal("http://127.0.0.1:8080/docusign/console/1000003", Location(host.Send("member", Send + "GoToDocuSign&" + Item)));
        }
    }

    [Fact]
    public void ActionCompleteSignsASentEnvelopeOrGoesBackToTheList()
    {
        using (var host = SoloSite())
        {
            // Envelope IDs are read from the redirects: one sent for signing, one left as a draft.
            string sent = Regex.Match(Location(host.Send("member", Send + "SignWithDocuSign&" + Item)), "signing/([^?]*)").Groups[1].Value;
            string draft = Regex.Match(Location(host.Send("member", Send + "SendWithDocuSign&" + Item)), "sender/([^?]*)").Groups[1].Value;
            string complete = "DocuSignSend.aspx?action=ActionComplete&onFinishURL=%2FDocuments&envelopeId=";
            // ActionComplete for a sent envelope goes back to its signing view.
            Assert.StartsWith("http://127.0.0.1:8080/docusign/signing/" + sent + "?email=member%40example.test&", Location(host.Send("member", complete + sent)));
            // For a draft, the page returns a script that moves the parent window to onFinishURL.
            Assert.Contains("docusign_SetParentWindowLocation('/Documents')", host.Get("member", complete + draft));
            Assert.Contains("docusign_SetParentWindowLocation('/Bob\\u0027s%20Documents')", host.Get("member", complete.Replace("%2FDocuments", "%2FBob%27s%20Documents") + draft));
        }
    }

    [Fact]
    public void TheFrameShowsTheEnvelopesViewOrTheConsole()
    {
        using (var host = SoloSite())
        {
            string draft = Regex.Match(Location(host.Send("member", Send + "SendWithDocuSign&" + Item)), "sender/([^?]*)").Groups[1].Value;
            // With only envelopeId, the page frames that envelope's sender view.
            Assert.Contains("src=\"http://127.0.0.1:8080/docusign/sender/" + draft + "?returnUrl=", host.Get("member", "DocuSignSend.aspx?envelopeId=" + draft));
            // consoleUrl is decoded and framed as given.
            Assert.Contains("src=\"http://x.test/console\"", host.Get("member", "DocuSignSend.aspx?consoleUrl=http%3A%2F%2Fx.test%2Fconsole"));
        }
    }

    [Fact]
    public void AccountActionsAttachProvisionAddAndRedirect()
    {
        using (var host = new Host())
        {
            // A wrong password gives the error as page text instead of a redirect.
            Assert.StartsWith("Invalid account email or password.", host.Get("admin", Send + "AttachAccount&email=admin@example.test&password=wrong"));
            // A successful attach with accountId and onFinishURL redirects to onFinishURL.
            Assert.Equal("/Documents", Location(host.Send("admin", Send + "AttachAccount&email=admin@example.test&password=Admin%232026&accountId=1000002&onFinishURL=%2FDocuments")));
            // The account's GUID and login are stored in the account configuration list.
            Assert.Equal("7a2d3b4f-9c5e-4f60-8b12-2c3d4e5f6071|admin@example.test", host.Farm("?list=DocuSign Account Configuration&fields=Account ID,DocuSign Login"));

            string provision = Send + "ProvisionAccount&company=New%20Co&firstName=Nia&lastName=New&password=Nia%232026&email=";
            // Provisioning with an email that is already registered reports the service's error.
            Assert.EndsWith("Error: A DocuSign user with the email solo@example.test already exists.", host.Get("admin", provision + "solo@example.test"));
            host.Send("admin", provision + "nia@new.test");
            // The new account gets a fresh GUID and becomes the site account.
            Assert.Matches("^[0-9a-f-]{36}\\|nia@new.test$", host.Farm("?list=DocuSign Account Configuration&fields=Account ID,DocuSign Login"));
            // AddMember redirects back with failingAction repeated as the userRequest, so the
            // failed action is retried.
            Assert.EndsWith("?failingAction=GoToDocuSign&userRequest=GoToDocuSign", Location(host.Send("member", Send + "AddMember&failingAction=GoToDocuSign")));
            Assert.Contains("|member@example.test", host.Farm("?list=DocuSign User&fields=SharePoint User ID,Email"));

            // SetCredentials forwards to the login page, keeping the item's parameters.
            Assert.Matches("^http://127.0.0.1:\\d+/_layouts/15/BelmeMex/DocuSignLogin.aspx\\?userRequest=SetCredentials&ListId=", Location(host.Send("admin", Send + "SetCredentials&" + Item)));
            // Reset sends an administrator to the settings page, while a member gets the refusal
            // text below.
            Assert.Matches("^http://127.0.0.1:\\d+/_layouts/15/BelmeMex/DocuSignSettings.aspx\\?onFinishURL=%2FDocuments$", Location(host.Send("admin", Send + "ResetDocusignConfiguration&onFinishURL=%2FDocuments")));
            Assert.Equal("You must be a SharePoint site administrator in order to change the DocuSign configuration settings.",
                host.Get("member", Send + "ResetDocusignConfiguration&onFinishURL=%2FDocuments"));
        }
    }

    [Fact]
    public void MissingSendOnBehalfSettingIsPromptedAndUpdated()
    {
        using (var host = new Host())
        {
            // Logs in on the login page, then picks account 1000002 from the list in the returned
            // HTML.
            string html = host.Postback("admin", "DocuSignLogin.aspx", host.Get("admin", "DocuSignLogin.aspx"), "dsLogin=admin@example.test", "dsPassword=Admin#2026", "saveButton=Log in").Text();
            host.Postback("admin", "DocuSignLogin.aspx", html, "accountSelectionList=1000002", "saveSelButton=x");
            string send = "DocuSignSend.aspx?action=SendWithDocuSign&" + Item;
            // The admin sends as himself, which succeeds.
            Assert.Contains("/docusign/sender/", Location(host.Send("admin", send)));
            // The member's send needs the account to send on behalf of other users, and fails with
            // the account's permission error.
            Assert.Contains("Error: This user lacks sufficient permissions to send envelopes on behalf of other users.", host.Get("member", send));

            // For the owner, the failed send redirects to a page offering to enable the missing
            // setting.
            html = host.Get("owner", Location(host.Send("owner", send)));
            Assert.Contains("Settings to be enabled are: Error: This user lacks sufficient permissions to send envelopes on behalf of other users.", html);
            // The update link is read from the page's script.
            string update = Regex.Match(html, "var url='([^']*)'").Groups[1].Value;
            Assert.Contains("userRequest=UpdateSettings", update);
            // UpdateSettings redirects back to the send, which now reaches the sender view; after
            // that the member can send too.
            Assert.Contains("/docusign/sender/", Location(host.Send("owner", Location(host.Send("owner", update)))));
            Assert.Contains("/docusign/sender/", Location(host.Send("member", send)));
        }
    }

    [Fact]
    public void WithoutAnAccountOrAUserTheRequestStops()
    {
        using (var host = new Host())
        {
            string send = Send + "SendWithDocuSign&" + Item;
            // With no site account, the admin is sent to the login page, a member gets a message,
            // and a reader lacks the rights to add items.
            Assert.Equal("/_layouts/15/BelmeMex/DocuSignLogin.aspx", host.Send("admin", send).Headers.Location.AbsolutePath);
            Assert.Equal("There is no DocuSign account configured for this site. Please contact your SharePoint administrator.", host.Get("member", send));
            Assert.StartsWith("The SharePoint user must be able to add/edit items", host.Get("reader", send));

            // Naming only the checkbox removes it from the form, turning user creation off before
            // the account is attached.
            host.Postback("admin", "DocuSignSettings.aspx", host.Get("admin", "DocuSignSettings.aspx"), "dsUserCreationCheckbox", "__EVENTTARGET=SaveDocsButton");
            host.Send("admin", Send + "AttachAccount&email=solo@example.test&password=Solo%232026");
            // With user creation off, a member who has no DocuSign user gets the message through a
            // page script.
            Assert.Contains("var message='You do not have a DocuSign account. Please contact your administrator.'", host.Get("member", send));
        }
    }
}
