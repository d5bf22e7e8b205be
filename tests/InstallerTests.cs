/*
 * Drives the installer's DeploymentManager singleton against the sample farm and the test DocuSign
 * service, without any UI. It covers the farm and admin checks, site loading filtered by a regular
 * expression, login with one account or with several, account provisioning, the work list text,
 * and AccountModel writing the account configuration list. The manager collects messages as text,
 * so tests call ClearResults before asserting on GetResults. The manager is shared, so Settings,
 * Sites, Logins and DoThis left by one test can be seen by the next.
 */
extern alias installer;
using System;
using System.Linq;
using installer::DocuSign.Integration.LorleLia.Installer;
using installer::DocuSign.Integration.LorleLia.Installer.SharePoint;
using Microsoft.SharePoint;
using DocuSign.Integrations.Client;
using Xunit;
using Action = installer::DocuSign.Integration.LorleLia.Installer.DeploymentManager.DeploymentAction;
using Site = installer::DocuSign.Integration.LorleLia.Installer.SharePointClient.SiteAction;

// J21-J26 installer, without WPF: DeploymentManager on the sample farm (stubs/sample-farm.xml) and the DocuSign seed.
public class InstallerTests
{
    private const string SiteUrl = "http://127.0.0.1";

    private readonly DeploymentManager _manager = DeploymentManager.Instance;

    [Fact]
    public void FarmChecksAndSitesComeFromTheFarm()
    {
        Assert.True(_manager.CheckForFarm());
        Assert.True(_manager.IsFarmAdmin());

        // ".*" matches every site URL; Sites then maps each URL to its install state.
        Assert.True(_manager.LoadSites(".*"));
        Assert.Equal(Site.AlreadyInstalled, _manager.Sites.Single(s => s.Key == SiteUrl).Value);
        // A pattern that matches no URL still succeeds but leaves Sites empty.
        Assert.True(_manager.LoadSites("contoso"));
        Assert.Empty(_manager.Sites);

        _manager.ClearResults();
        // An invalid pattern makes LoadSites return false and put a message into the results.
        Assert.False(_manager.LoadSites("("));
        Assert.StartsWith("Not a valid regular expression", _manager.GetResults());
    }

    [Fact]
    public void LoginWithOneAccountFillsTheSettings()
    {
        // With a single account behind the login, VerifyLogin fills Settings itself and needs no
        // SelectAccount call.
        Assert.True(_manager.VerifyLogin("solo@example.test", "Solo#2026"));

        Assert.Equal("Solo Studio", _manager.Logins.Single().AccountName);
        Assert.Equal("8b3e4c50-ad6f-4071-9c23-3d4e5f607182", _manager.Settings.DocuSignAccountIdGuid);
        Assert.Equal("Sam Solo", _manager.Settings.UserName);
        Assert.Equal("solo@example.test", _manager.Settings.Email);
        Assert.False(string.IsNullOrEmpty(_manager.Settings.ApiPassword));
    }

    [Fact]
    public void LoginWithTwoAccountsThenTheChosenOneFillsTheSettings()
    {
        // With two accounts, Logins lists both in the asserted order, and Settings are filled only
        // once SelectAccount picks one.
        Assert.True(_manager.VerifyLogin("admin@example.test", "Admin#2026"));
        Assert.Equal(new[] { "Example Legal", "Example Sales" }, _manager.Logins.Select(l => l.AccountName));

        _manager.SelectAccount(_manager.Logins[1]);

        Assert.Equal("7a2d3b4f-9c5e-4f60-8b12-2c3d4e5f6071", _manager.Settings.DocuSignAccountIdGuid);
        Assert.Equal("0d1e2f30-4152-4637-8a9b-acbdcedf0011", _manager.Settings.DocuSignUserId);
        Assert.Equal("Ada Admin", _manager.Settings.UserName);
        // Proves that the stored API password logs in against the service for the chosen account.
        var api = new Account { Email = "admin@example.test", ApiPassword = _manager.Settings.ApiPassword, AccountId = _manager.Settings.DocuSignAccountIdGuid };
        Assert.True(api.Login());
    }

    [Fact]
    public void WrongPasswordGivesTheServiceError()
    {
        _manager.ClearResults();

        // A failed login passes the service's message through to the results and empties Logins.
        Assert.False(_manager.VerifyLogin("admin@example.test", "wrong"));
        Assert.Equal("One or both of Username and Password are invalid.", _manager.GetResults());
        Assert.Empty(_manager.Logins);
    }

    [Fact]
    public void ProvisionAccountCreatesItOnThePlanOfTheEnvironment()
    {
        // The plan given to a new account follows Settings.Environment.
        _manager.Settings.Environment = "Production";

        Assert.True(_manager.ProvisionAccount("Acme", "Ann", "Able", "ann@acme.test", "Acme#2026"));
        Assert.Equal("ann@acme.test", _manager.Settings.Email);
        Assert.Equal("Ann Able", _manager.Settings.UserName);
        var account = new Account { Email = "ann@acme.test", Password = "Acme#2026" };
        Assert.True(account.Login());
        Assert.Equal(_manager.Settings.DocuSignAccountIdGuid, account.AccountIdGuid.ToString());
        Assert.Equal("Acme", account.AccountName);
        // The account gets the Production plan ID from configuration.
        Assert.Equal("YOUR_PRODUCTION_PLAN_ID", (string)account.GetAccountInfo()["currentPlanId"]);

        _manager.ClearResults();
        // Provisioning with an email that is already registered fails and reports that it already
        // exists.
        Assert.False(_manager.ProvisionAccount("Again", "Sam", "Solo", "solo@example.test", "Solo#2026"));
        Assert.Contains("already exists", _manager.GetResults());
    }

    /// <summary>
    /// Each row pairs an action with a site mark that puts the test site on the list, and gives the
    /// heading expected above it.
    /// </summary>
    [Theory]
    [InlineData(Action.Install, Site.Install, "Activate DocuSign on these sites:")]
    [InlineData(Action.Update, Site.AlreadyInstalled, "Upgrade DocuSign on these sites:")]
    [InlineData(Action.Remove, Site.AlreadyInstalled, "Remove DocuSign from these sites:")]
    public void WorkListNamesTheActionAndItsSites(Action action, Site mark, string heading)
    {
        _manager.DoThis = action;
        _manager.LoadSites(".*");
        // Overwrites the mark from LoadSites so the site matches the action under test.
        _manager.Sites[SiteUrl] = mark;

        // Each site URL follows its heading on the next line, indented four spaces.
        Assert.Contains(heading + System.Environment.NewLine + "    " + SiteUrl, _manager.GetWorkList());
        // Only Remove adds the line for removing the solution from the farm.
        Assert.Equal(action == Action.Remove, _manager.GetWorkList().Contains("Remove DocuSign for SharePoint from the farm"));
    }

    [Fact]
    public void AccountModelKeepsUserCreationInItsColumnAndTellsOfAFailedSave()
    {
        using (SPSite site = SampleSite.Open())
        {
            var model = new AccountModel(site.RootWeb);
            // UserCreationEnabled is the string "False" on the item, but the list column stores a
            // boolean; Envelope Check Enabled comes out true although the item never sets it.
            model.UpdateAccountList(new AccountListItem { CoC = "True", Environment = "Demo", UserCreationEnabled = "False" });
            SPListItem saved = site.RootWeb.Lists.TryGetList("DocuSign Account Configuration").GetItems()[0];

            Assert.Equal(new object[] { false, true }, new[] { saved["DS User Creation Enabled"], saved["Envelope Check Enabled"] });
            Assert.Equal("False", model.Item.UserCreationEnabled);
            // Saving an empty item fails, and the failure surfaces as an exception to the caller.
            Assert.ThrowsAny<Exception>(() => model.UpdateAccountList(new AccountListItem()));
        }
    }
}
