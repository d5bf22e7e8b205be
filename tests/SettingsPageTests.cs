/*
 * Walks the settings, login and provision pages as a browser would, using Host.Postback to resend
 * each page's current form with a few fields changed. It then checks what ends up in the farm's
 * DocuSign Account Configuration and DocuSign User lists. Steps are chained, and each postback's
 * HTML is the base for the next, because a choice posted through __EVENTTARGET fills the control
 * that depends on it. Login cases cover one account saved at once, several accounts that need a
 * choice, members joining, and where close and cancel lead.
 */
using System.Net;
using Xunit;

// J1-J5: the settings, login and provision pages, served by the SharePoint host, with the DocuSign seed's logins.
public class SettingsPageTests
{
    private const string Settings = "DocuSignSettings.aspx";
    private const string Login = "DocuSignLogin.aspx";
    /// <summary>
    /// Probe queries; the fields of each matching item come back joined by "|".
    /// </summary>
    private const string Account = "?list=DocuSign Account Configuration&fields=Account ID,DocuSign Login";
    private const string Users = "?list=DocuSign User&fields=SharePoint User ID,First Name,Last Name,Email";

    [Fact]
    public void SettingsAreSavedShownAgainAndCancelled()
    {
        using (var host = new Host())
        {
            // Naming the changed control in __EVENTTARGET makes the page handle that change and
            // fill the next list; the site list feeds the library list.
            string html = host.Postback("admin", Settings, host.Get("admin", Settings), "storage=CustomLocation", "__EVENTTARGET=CustomLocation").Text();
            html = host.Postback("admin", Settings, html, "SiteList=/projects", "__EVENTTARGET=SiteList").Text();
            html = host.Postback("admin", Settings, html, "LibraryList=/projects/ProjectDocuments", "__EVENTTARGET=LibraryList").Text();
            // Option 2 of the environment list is Production (its rendered text is checked below).
            // Naming dsUserCreationCheckbox alone drops the box, so user creation is saved as off.
            host.Postback("admin", Settings, html, "dsSetDSEnv=2", "dsIncludeCoC=on", "dsUserCreationCheckbox", "naming=SenderRadio", "versioning=NewVersionRadio", "__EVENTTARGET=SaveDocsButton");
            // Environment, certificate, user creation, storage choice, folder, naming and
            // versioning as stored; the choices are kept as the numeric codes shown.
            Assert.Equal("Production|True|False|3|/projects/ProjectDocuments|3|2", host.Farm("?list=DocuSign Account Configuration&fields=Environment,Certificate of Completion,"
                + "DS User Creation Enabled,DocuSign Document Storage,DocuSign Document Storage Folder ID,DocuSign Naming Convention,DocuSign Document Versioning"));

            html = host.Get("admin", Settings);
            Assert.Contains("<option selected=\"selected\" value=\"2\">Production</option>", html);
            Assert.Contains("Stored in /projects/ProjectDocuments", html);
            // Cancelling the storage section drops the unsaved naming change, so the saved Sender
            // choice is rendered again.
            Assert.Contains("<input id=\"SenderRadio\" type=\"radio\" name=\"naming\" value=\"SenderRadio\" checked=\"checked\"", host.Postback("admin", Settings, html, "naming=TimestampRadio", "storageCancelButton=Cancel").Text());
            // Cancelling the configure section redirects to the site root.
            Assert.Equal("/", host.Postback("admin", Settings, html, "configureCancelButton=Cancel").Headers.Location.AbsolutePath);
        }
    }

    [Fact]
    public void AProxyIsTriedBeforeItIsSaved()
    {
        using (var host = new Host())
        {
            string html = host.Get("admin", Settings);
            // The proxy is tried before saving; the refused connection's message is shown and
            // nothing is kept.
            Assert.Contains("Connection refused", host.Postback("admin", Settings, html, "dsProxy=http://127.0.0.1:9", "ProxyHiddenButton=x").Text());
            // Posted from the HTML before the failed try, so this save sends the proxy URL field
            // as originally rendered, with only the credentials changed.
            host.Postback("admin", Settings, html, "dsProxyUserId=proxy-user", "dsProxyPassword=proxy-secret", "ProxyHiddenButton=x");
            html = host.Get("admin", Settings);
            // The stored proxy password is not written back into the page.
            Assert.DoesNotContain("proxy-secret", html);
            // A later save of another section, with the password field blank in the HTML, still
            // keeps the stored proxy credentials.
            host.Postback("admin", Settings, html, "dsIncludeCoC=on", "cocSaveButton=Save");
            // Proxy URL empty, proxy user and password as saved.
            Assert.Equal("|proxy-user|proxy-secret", host.Farm("?list=DocuSign Account Configuration&fields=Proxy Url,Proxy User,Proxy Password"));
        }
    }

    [Fact]
    public void SettingsLoginSavesTheAccountOrTheChosenOne()
    {
        using (var host = new Host())
        {
            string html = host.Get("admin", Settings);
            // A wrong password returns only the service's message as the response body.
            Assert.Equal("One or both of Username and Password are invalid.", host.Postback("admin", Settings, html, "dsPasswordSettings=wrong", "saveButton=Log in").Text());
            // One account behind the login is saved at once (302), and the admin is enrolled as
            // SharePoint user 1.
            Assert.Equal(HttpStatusCode.Found, host.Postback("admin", Settings, html, "dsLoginSettings=solo@example.test", "dsPasswordSettings=Solo#2026", "saveButton=Log in").StatusCode);
            Assert.Equal("8b3e4c50-ad6f-4071-9c23-3d4e5f607182|solo@example.test", host.Farm(Account));
            Assert.Equal("1|Sam|Solo|solo@example.test", host.Farm(Users));

            // The admin's login has two accounts, so the response lists them for a choice instead
            // of saving.
            html = host.Postback("admin", Settings, html, "dsPasswordSettings=Admin#2026", "saveButton=Log in").Text();
            Assert.Contains("<option value=\"1000002\">Account: 1000002 - Ada Admin</option>", html);
            // Choosing 1000002 saves it and replaces the account saved before.
            HttpStatusCode saved = host.Postback("admin", Settings, html, "accountSelectionSettingsList=1000002", "saveSelSettingsButton=x").StatusCode;
            Assert.Equal(HttpStatusCode.Found, saved);
            Assert.Equal("7a2d3b4f-9c5e-4f60-8b12-2c3d4e5f6071|admin@example.test", host.Farm(Account));
        }
    }

    [Fact]
    public void ASaveAfterALoginKeepsTheSitesAccount()
    {
        using (var host = new Host())
        {
            // Log in on the login page, then save an unrelated setting on the settings page; the
            // site account must survive that save.
            host.Postback("admin", Login, host.Get("admin", Login), "dsLogin=solo@example.test", "dsPassword=Solo#2026", "saveButton=Log in");
            host.Postback("admin", Settings, host.Get("admin", Settings), "dsIncludeCoC=on", "cocSaveButton=Save");
            Assert.Equal("8b3e4c50-ad6f-4071-9c23-3d4e5f607182|solo@example.test|True", host.Farm(Account + ",Certificate of Completion"));
        }
    }

    [Fact]
    public void LoginPageSavesTheAdminsAccountAndMakesMembers()
    {
        using (var host = new Host())
        {
            // returnTo picks where the admin lands after a successful login.
            string page = Login + "?returnTo=DocuSignSettings.aspx";
            var saved = host.Postback("admin", page, host.Get("admin", page), "dsLogin=solo@example.test", "dsPassword=Solo#2026", "saveButton=Log in");
            Assert.Equal("/_layouts/15/BelmeMex/DocuSignSettings.aspx", saved.Headers.Location.AbsolutePath);

            // A member logging in with the login the page offers is enrolled, and by default lands
            // on DocuSignSend.aspx.
            var joined = host.Postback("member", Login, host.Get("member", Login), "dsPassword=Member#2026", "saveButton=Log in");
            Assert.Equal("/_layouts/15/BelmeMex/DocuSignSend.aspx", joined.Headers.Location.AbsolutePath);
            Assert.Equal("2|Max|Member|member@example.test", host.Farm(Users));
            // An admin logging in with the member's credentials changes the stored login, while
            // the account GUID stays the same.
            host.Postback("admin", Login, host.Get("admin", Login), "dsLogin=member@example.test", "dsPassword=Member#2026", "saveButton=Log in");
            Assert.Equal("8b3e4c50-ad6f-4071-9c23-3d4e5f607182|member@example.test", host.Farm(Account));

            page = Login + "?onFinishURL=%2FDocuments%2FForms%2FAllItems.aspx";
            // Close goes to onFinishURL when it is a path on this site.
            Assert.Equal("/Documents/Forms/AllItems.aspx", host.Postback("member", page, host.Get("member", page), "__EVENTTARGET=loginCloseButton").Headers.Location.OriginalString);
            page = Login + "?onFinishURL=http%3A%2F%2Fother.example%2F&returnTo=DocuSignSend.aspx";
            // An onFinishURL on another host is not followed; cancel uses returnTo instead.
            Assert.Equal("/_layouts/15/BelmeMex/DocuSignSend.aspx", host.Postback("member", page, host.Get("member", page), "__EVENTTARGET=loginCancelButton").Headers.Location.AbsolutePath);
            // With neither onFinishURL nor returnTo, close goes to the site root.
            Assert.Equal("/", host.Postback("member", Login, host.Get("member", Login), "__EVENTTARGET=loginCloseButton").Headers.Location.AbsolutePath);
        }
    }

    [Fact]
    public void ProvisionCreatesTheSitesAccount()
    {
        string page = "DocuSignProvision.aspx?provisioningFromSettingsPage=true";
        using (var host = new Host())
        {
            string html = host.Get("admin", page);
            // All validation messages appear together; the first name was given, so only its
            // message is absent.
            string rejected = host.Postback("admin", page, html, "dsFirstNameProv=Nia", "dsEmailProv=nia.example", "dsPasswordProv=short", "dsPasswordProv2=other", "saveButton=x").Text();
            foreach (string message in new[] { "Company name is required.", "Last name is required.", "Enter a valid email.", "at least 6 characters", "passwords do not match" })
            {
                Assert.Contains(message, rejected);
            }
            Assert.DoesNotContain("First name is required.", rejected);

            string[] fields = { "dsCompanyNameProv=New Co", "dsFirstNameProv=Nia", "dsLastNameProv=New", "dsEmailProv=nia@new.test", "dsPasswordProv=Nia#2026", "dsPasswordProv2=Nia#2026", "saveButton=x" };
            // A valid form redirects to the settings page, and the new account becomes the site's
            // account.
            Assert.Equal("/_layouts/15/BelmeMex/DocuSignSettings.aspx", host.Postback("admin", page, html, fields).Headers.Location.AbsolutePath);
            Assert.Matches("^[0-9a-f-]{36}\\|nia@new.test$", host.Farm(Account));
            // Posting the same details again returns the already-exists message as the response
            // body.
            Assert.Equal("A DocuSign user with the email nia@new.test already exists.", host.Postback("admin", "DocuSignProvision.aspx", html, fields).Text());
            // Close redirects to the site root.
            Assert.Equal("/", host.Postback("admin", "DocuSignProvision.aspx", html, "__EVENTTARGET=provisioningCloseButton").Headers.Location.AbsolutePath);
        }
    }
}
