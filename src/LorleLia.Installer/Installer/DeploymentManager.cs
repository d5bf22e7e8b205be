/*
 * Acts as the single shared backend of the installer's wizard pages through Instance. It checks
 * the farm, loads and marks sites, verifies or creates the DocuSign login and fills Settings from
 * it, then runs the chosen action through SharePointClient. Messages from failed steps build up in
 * results until ClearResults, and the pages read them through GetResults. SelectAccount needs the
 * password kept by an earlier VerifyLogin or ProvisionAccount, and Run passes Settings to the
 * client, so the account has to be filled before Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocuSign.Integrations.Client;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// What the wizard pages ask of the installer: farm checks, the DocuSign account, the chosen action and its run
    /// </summary>
    public class DeploymentManager
    {
        public enum DeploymentAction { Install, Update, Remove };

        // The solution packages, next to the installer: BelmeMex, and the one that puts Newtonsoft.Json in the GAC
        private const string WspFileName = "BelmeMex.wsp";
        private const string ExtWspFileName = "Newtonsoft.Json.wsp";

        /// <summary>
        /// Created eagerly and shared by every page, so Settings, Sites, Logins and results carry
        /// over from page to page.
        /// </summary>
        private static readonly DeploymentManager instance = new DeploymentManager();

        /// <summary>
        /// One client serves all calls, so its ErrorMessage and Settings persist between them.
        /// </summary>
        private readonly SharePointClient client = new SharePointClient();

        /// <summary>
        /// Failure messages are appended with no separator between them.
        /// </summary>
        private readonly StringBuilder results = new StringBuilder();

        // The verified DocuSign password, to log in again to the account chosen among several
        private string password;

        public static DeploymentManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Stays Install, the enum's first member, until a page sets it.
        /// </summary>
        public DeploymentAction DoThis { get; set; }

        // "True" as in the feature's default row: the BelmeMex pages read this column as a Boolean
        public AccountListItem Settings { get; private set; } = new AccountListItem { UserCreationEnabled = "True" };

        public List<LoginAccount> Logins { get; private set; } = new List<LoginAccount>();

        /// <summary>
        /// The sites of the last LoadSites, each marked by the sites page
        /// </summary>
        public Dictionary<string, SharePointClient.SiteAction> Sites { get; private set; } = new Dictionary<string, SharePointClient.SiteAction>();

        public bool CheckForFarm()
        {
            return client.CheckForFarm();
        }

        public bool IsFarmAdmin()
        {
            return client.IsFarmAdmin();
        }

        /// <summary>
        /// The version of the solution package shipped with this installer: the installer's own version
        /// </summary>
        public string GetWspVersion()
        {
            return typeof(DeploymentManager).Assembly.GetName().Version.ToString();
        }

        public bool LoadSites(string siteFilter)
        {
            Dictionary<string, SharePointClient.SiteAction> sites = client.GetSites(siteFilter);
            // A null result means the read failed; the client's message is kept for the page.
            if (sites == null)
            {
                results.Append(client.ErrorMessage);
            }
            // Sites is never null afterwards, and a failed load empties it instead of keeping
            // earlier marks.
            Sites = sites ?? new Dictionary<string, SharePointClient.SiteAction>();
            return sites != null;
        }

        public bool VerifyLogin(string email, string password)
        {
            Account account = new Account { Email = email, Password = password };
            // Reset before logging in, so a failed login leaves no accounts from an earlier one.
            Logins = new List<LoginAccount>();
            if (!account.Login())
            {
                results.Append(account.RestError.message);
                return false;
            }

            // Kept only after a successful login, so that SelectAccount can log in again to the
            // account the user chooses.
            this.password = password;
            Logins = account.LoginAccounts.LoginAccounts.ToList();
            // With exactly one account, Settings is filled at once; with several, Settings gets no
            // account until the page calls SelectAccount.
            if (Logins.Count == 1)
            {
                FillSettings(account);
            }
            return true;
        }

        public void SelectAccount(LoginAccount login)
        {
            // Pinning AccountId makes the repeated login land in the chosen account.
            Account account = new Account { Email = login.Email, Password = password, AccountId = login.AccountId };
            if (account.Login())
            {
                FillSettings(account);
            }
            else
            {
                results.Append(account.RestError.message);
            }
        }

        public bool ProvisionAccount(string company, string firstName, string lastName, string email, string password)
        {
            Account account = new Account { AccountName = company, UserName = firstName + " " + lastName, Email = email, Password = password };
            // Compared exactly with "Production"; any other value, including null before the
            // environment is chosen, picks the demo plan.
            string planId = Settings.Environment == "Production" ? StaticUtils.DistributorDefaultPlanID_Production : StaticUtils.DistributorDefaultPlanID_Demo;
            if (!account.Create(StaticUtils.DistributorCode, planId))
            {
                results.Append(account.RestError.message);
                return false;
            }

            this.password = password;
            Logins = account.LoginAccounts.LoginAccounts.ToList();
            // A new account offers nothing to choose between, so Settings is filled right away.
            FillSettings(account);
            return true;
        }

        public void ClearResults()
        {
            results.Clear();
        }

        public string GetResults()
        {
            return results.ToString();
        }

        public string GetWorkList()
        {
            StringBuilder sb = new StringBuilder();
            // Install lists only the sites marked on the sites page, while Update and Remove read
            // every site from the farm again and act on those already installed.
            if (DoThis == DeploymentAction.Install)
            {
                List<string> install = Sites.Where(s => s.Value == SharePointClient.SiteAction.Install).Select(s => s.Key).ToList();
                if (install.Count > 0)
                {
                    // The farm deployment line appears only when at least one site is to be
                    // activated; a run that only removes sites leaves it out.
                    sb.AppendLine(string.Format("Deploy DocuSign for SharePoint {0} to the farm", GetWspVersion()));
                }
                AppendSites(sb, "Activate DocuSign on these sites:", install);
                AppendSites(sb, "Remove DocuSign from these sites:", Sites.Where(s => s.Value == SharePointClient.SiteAction.Uninstall).Select(s => s.Key));
            }
            else
            {
                // A failed read gives an empty dictionary, so the list then shows only the farm
                // line.
                Dictionary<string, SharePointClient.SiteAction> sites = client.GetSites(".*") ?? new Dictionary<string, SharePointClient.SiteAction>();
                IEnumerable<string> installed = sites.Where(s => s.Value == SharePointClient.SiteAction.AlreadyInstalled).Select(s => s.Key);
                if (DoThis == DeploymentAction.Update)
                {
                    sb.AppendLine(string.Format("Upgrade DocuSign for SharePoint on the farm to version {0}", GetWspVersion()));
                    AppendSites(sb, "Upgrade DocuSign on these sites:", installed);
                }
                else
                {
                    AppendSites(sb, "Remove DocuSign from these sites:", installed);
                    sb.AppendLine("Remove DocuSign for SharePoint from the farm");
                    // Removal returns early, with no account or proxy lines.
                    return sb.ToString();
                }
            }

            sb.AppendLine(string.Format("DocuSign account: {0} ({1})", Settings.Email, Settings.Environment));
            if (!string.IsNullOrWhiteSpace(Settings.ProxyUrl))
            {
                sb.AppendLine(string.Format("Proxy: {0}", Settings.ProxyUrl));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs the chosen action (the processing page calls it on a worker thread); progress and failures go to ProgressLog
        /// </summary>
        public void Run()
        {
            // The packages are looked up in the installer's base directory, not in the current
            // working directory.
            string wspFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WspFileName);
            // The client gets this same Settings object, so the account chosen earlier is what
            // reaches the sites.
            client.Settings = Settings;
            try
            {
                // Only Install uses the site marks and the Newtonsoft.Json package; Update and
                // Remove work on the farm as a whole.
                switch (DoThis)
                {
                    case DeploymentAction.Install:
                        client.UpdateSites(Sites, wspFileName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExtWspFileName));
                        break;
                    case DeploymentAction.Update:
                        client.Upgrade(wspFileName);
                        break;
                    case DeploymentAction.Remove:
                        client.RemoveFromFarm();
                        break;
                }
                // Failures the client reports through ErrorMessage without throwing are logged as
                // errors too.
                if (!string.IsNullOrEmpty(client.ErrorMessage))
                {
                    ProgressLog.Instance.Write(client.ErrorMessage, ProgressLog.Status.Error);
                }
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(ex.Message, ProgressLog.Status.Error);
            }
            // Written in every case, even after an error, so the page can tell the run ended; for
            // example "Install finished".
            ProgressLog.Instance.Write(string.Format("{0} finished", DoThis), ProgressLog.Status.Information);
        }

        private void FillSettings(Account account)
        {
            Settings.DocuSignAccountIdGuid = account.AccountIdGuid.ToString();
            Settings.DocuSignUserId = account.UserId;
            Settings.UserName = account.UserName;
            Settings.Email = account.Email;
            Settings.ApiPassword = account.ApiPassword;
        }

        private static void AppendSites(StringBuilder sb, string heading, IEnumerable<string> sites)
        {
            // A heading is written only for a non-empty list; Any and the loop each enumerate the
            // sequence, so a Where query runs twice.
            if (sites.Any())
            {
                sb.AppendLine(heading);
                foreach (string site in sites)
                {
                    sb.AppendLine("    " + site);
                }
            }
        }
    }
}
