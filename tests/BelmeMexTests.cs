/*
 * Checks the BelmeMex pieces against the sample farm: logging through the diagnostics service to
 * System.Diagnostics.Trace, the live and file-based status models, AES encryption and key
 * handling, the DocuSign authentication header on SOAP requests, and saving and reloading account
 * settings. The static constructor seeds the farm's status list with two rows. The status tests
 * read those rows through the Statuses helper, which opens the sample site on each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using BelmeMex;
using BelmeMex.Layouts.BelmeMex;
using DocuSign.Integrations.Encryption;
using Microsoft.SharePoint;
using Xunit;

// J15 logging, J16 LiveStatusModel, J17 FakeDataModel, J18 Crypto, J19 SOAP header, J20 AccountModel (sample farm).
public class BelmeMexTests
{
    /// <summary>
    /// A static constructor runs once per AppDomain, so the two rows are added once however many
    /// tests read them. Seeding them twice would double every filter result.
    /// </summary>
    static BelmeMexTests()
    {
        using (SPSite site = SampleSite.Open())
        {
            SPList statuses = site.RootWeb.Lists.TryGetList("DocuSign Statuses");
            // Files and recipients are separated by '|'. The note holds 'name;email;status'
            // entries, and the second row has no note.
            AddStatus(statuses, "sent", "Master services agreement with Example Ltd.docx|NDA.txt", "Old One|Old Two", "Ann Signer;ann@example.test;sent|Bob Signer;bob@example.test;created", "Ada Admin");
            AddStatus(statuses, "completed", "Contract.txt", "Carl Old|Dora Old", null, "Max Member");
        }
    }

    [Fact]
    public void LoggingReachesTheLoggingServiceTrace()
    {
        var trace = new StringWriter();
        var listener = new TextWriterTraceListener(trace);
        // The listener captures only between Add and Remove. It is removed before the asserts, so
        // later traces stay out of this writer even when an assertion fails.
        Trace.Listeners.Add(listener);
        StaticUtils.LogMessage("info", "page loaded");
        StaticUtils.LogException(new InvalidOperationException("no account"));
        Trace.Listeners.Remove(listener);

        Assert.Contains("DocuSign | DocuSign Info | Medium | page loaded", trace.ToString());
        // Exceptions are logged as 'type (message) occurred' under the error category.
        Assert.Contains("DocuSign | DocuSign Error | Medium | System.InvalidOperationException (no account) occurred", trace.ToString());
    }

    [Fact]
    public void StatusRowsAreFormattedForDisplay()
    {
        var rows = Statuses(null);

        // A long first name is cut to 29 characters plus '...'. When there are several names, each
        // one ends in '<br/>', while a single name stays bare.
        Assert.Equal(new[] { "Master services agreement wit...<br/>NDA.txt<br/>", "Contract.txt" }, rows.Select(r => r.SPFileName));
        // With a note, recipients are the note's names joined without a trailing '<br/>'. Without
        // one, they come from the recipient field, and each name ends in '<br/>'.
        Assert.Equal(new[] { "Ann Signer<br/>Bob Signer", "Carl Old<br/>Dora Old<br/>" }, rows.Select(r => r.DocuSignRecipients));
    }

    [Theory]
    [InlineData("COMPLETED", "Contract.txt")]
    [InlineData("bob", "Master services agreement wit...<br/>NDA.txt<br/>")]
    [InlineData("max member", "Contract.txt")]
    [InlineData("nda.txt", "Master services agreement wit...<br/>NDA.txt<br/>")]
    public void StatusFilterMatchesStatusRecipientSenderOrFile(string filter, string file)
    {
        // Matching ignores case: 'COMPLETED' hits a status, 'bob' a note recipient, 'max member' a
        // sender and 'nda.txt' a file name.
        Assert.Equal(new[] { file }, Statuses(filter).Select(r => r.SPFileName));
    }

    [Fact]
    public void FakeDataModelReadsItsFixedDataFile()
    {
        // The model's Windows path; under Mono it names one file (backslashes and all) in the working directory.
        const string dataFile = "C:\\source\\Integration\\Experimental\\SPOPStatus\\data.xml";
        // With the file absent, the model yields no items rather than throwing.
        Assert.Empty(new FakeDataModel().Items);

        File.WriteAllText(dataFile, "<Data><Rows><Row><Field Name=\"SPUserID\">7</Field><Field Name=\"SPFileNames\">A.txt|B.txt</Field>"
            + "<Field Name=\"DocuSignRecipients\">Ann|Bob</Field></Row></Rows></Data>");
        try
        {
            StatusListItem row = new FakeDataModel().Items.Single();
            Assert.Equal(7, row.SharePointUserId);
            Assert.Equal("A.txt<br/>B.txt<br/>", row.SPFileName);
            Assert.Equal("Ann<br/>Bob<br/>", row.DocuSignRecipients);
        }
        finally
        {
            // Deleting the file in finally keeps the empty-items assertion true on a later run.
            File.Delete(dataFile);
        }
    }

    [Fact]
    public void CryptoRoundTripsWithTheSameKey()
    {
        string key = new CryptoKey(Aes.Create()).GenerateNewKey();
        var sender = new Crypto(Aes.Create());
        var receiver = new Crypto(Aes.Create());
        sender.Init(key);
        // Both instances get the same key string, so a value encrypted by one decrypts in the
        // other.
        receiver.Init(key);

        string secret = sender.Encrypt("Admin#2026");
        Assert.NotEqual("Admin#2026", secret);
        Assert.Equal("Admin#2026", receiver.Decrypt(secret));
        // Without Init, Encrypt is expected to fail with IndexOutOfRangeException.
        Assert.Throws<IndexOutOfRangeException>(() => new Crypto(Aes.Create()).Encrypt("Admin#2026"));
    }

    [Fact]
    public void CryptoKeyReadsBackTheKeyItGenerated()
    {
        var generated = new CryptoKey(Aes.Create());
        var read = new CryptoKey(Aes.Create());

        Assert.True(read.ReadBase64Key(generated.GenerateNewKey()));
        Assert.Equal(generated.Key, read.Key);
        Assert.Equal(generated.IV, read.IV);
        // Text that is not a generated key makes ReadBase64Key return false rather than throw.
        Assert.False(new CryptoKey(Aes.Create()).ReadBase64Key("not a key"));
    }

    [Fact]
    public void SoapClientsSendTheDocuSignAuthenticationHeader()
    {
        var api = new ApiService { UserName = "ada", Password = "pw", IntegratorKey = "KEY", SendOnBehalfOf = "max@example.test" };
        var accounts = new AccountService { UserName = "ada", Password = "pw", IntegratorKey = "KEY" };

        // The API service sets SendOnBehalfOf and its header carries it; the account service's
        // header has no such element.
        Assert.Equal("<DocuSignCredentials><Username>ada</Username><Password>pw</Password><IntegratorKey>KEY</IntegratorKey>"
            + "<SendOnBehalfOf>max@example.test</SendOnBehalfOf></DocuSignCredentials>", api.Request().Headers["X-DocuSign-Authentication"]);
        Assert.Equal("<DocuSignCredentials><Username>ada</Username><Password>pw</Password><IntegratorKey>KEY</IntegratorKey></DocuSignCredentials>",
            accounts.Request().Headers["X-DocuSign-Authentication"]);
    }

    [Fact]
    public void AccountModelReadsBackWhatItWrote()
    {
        using (SPSite site = SampleSite.Open())
        {
            new AccountModel(site.RootWeb, site).UpdateAccountList(new AccountListItem
            {
                DocuSignAccountIdGuid = "7a2d3b4f-9c5e-4f60-8b12-2c3d4e5f6071", Email = "admin@example.test", CoC = true, DocumentStorage = 3,
                DocumentStorageSiteUrl = "/projects", DocumentVersioning = 2, DocumentNamingConvention = 3, StatusRefresh = 15, UserCreationEnabled = false
            });
            // A second model reads the list again, so the values checked come from storage and not
            // from the instance that wrote them.
            AccountListItem read = new AccountModel(site.RootWeb, site).Item;

            Assert.Equal("7a2d3b4f-9c5e-4f60-8b12-2c3d4e5f6071", read.DocuSignAccountIdGuid);
            Assert.Equal("admin@example.test", read.Email);
            Assert.True(read.CoC);
            Assert.False(read.UserCreationEnabled);
            Assert.Equal(new[] { 3, 2, 3, 15 }, new[] { read.DocumentStorage, read.DocumentVersioning, read.DocumentNamingConvention, read.StatusRefresh });
            Assert.Equal("/projects", read.DocumentStorageSiteUrl);
            // The '/projects' web holds no account item, so Item is null there.
            Assert.Null(new AccountModel(site.OpenWeb("/projects"), site).Item);
        }
    }

    private static List<StatusListItem> Statuses(string filter)
    {
        using (SPSite site = SampleSite.Open())
        {
            // ToList enumerates the items before the using block disposes the site.
            return new LiveStatusModel(site.RootWeb, site) { Filter = filter }.Items.ToList();
        }
    }

    private static void AddStatus(SPList list, string status, string files, string recipients, string note, string sender)
    {
        SPListItem item = list.AddItem();
        item["DocuSign Envelope Status"] = status;
        item["SharePoint File Names"] = files;
        item["DocuSign Recipients"] = recipients;
        item["DocuSign Recipients Note"] = note;
        item["DocuSign Sender Name"] = sender;
        // Both rows are tied to SharePoint user 1 and stamped with the current time.
        item["SharePoint User ID"] = 1;
        item["DocuSign Last Status Check"] = DateTime.Now;
        item.Update();
    }

    private class ApiService : DocuSignAPIService
    {
        /// <summary>
        /// These nested subclasses call the protected GetWebRequest so the test can read the
        /// request headers.
        /// </summary>
        public WebRequest Request() => GetWebRequest(new Uri(Url));
    }

    private class AccountService : DocuSignAcctMgmtService
    {
        public WebRequest Request() => GetWebRequest(new Uri(Url));
    }
}
