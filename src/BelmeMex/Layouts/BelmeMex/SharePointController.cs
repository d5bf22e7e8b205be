using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web.UI.WebControls;
using DocuSign.Integrations.Client;
using Microsoft.BusinessData.Infrastructure.SecureStore;
using Microsoft.Office.SecureStoreService.Server;
using Microsoft.SharePoint;
using Newtonsoft.Json.Linq;

namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// What the DocuSign pages ask of SharePoint and DocuSign for the request's site and web.
    /// The site's DocuSign settings are the item of the "DocuSign Account Configuration" list (read through AccountModel);
    /// the DocuSign API password is never in that list: it is the group credential of the Secure Store target
    /// application "DocuSign" (StaticUtils.SecureStoreApplicationId, field ApiPassword), which the installer and
    /// Activate.aspx write through StaticUtils.StoreInSharePointSecureStorage and the controller reads back here.
    /// </summary>
    public partial class SharePointController
    {
        /// <summary>
        /// Cached per controller instance. It is filled on first use of Config.
        /// </summary>
        private DSConfig config;

        public SharePointController(SPWeb web, SPSite site)
        {
            Web = web;
            Site = site;
        }

        public SPWeb Web { get; private set; }

        private SPSite Site { get; set; }

        #region request

        public string RawUrl { get; set; }

        public string WebID { get; set; }

        public string ListID { get; set; }

        public string UserRequest { get; set; }

        public NameValueCollection QueryString { get; set; }

        public string RequestPath { get; set; }

        public string CurrentUrl { get; set; }

        public bool PerformEnvelopeCheck { get; set; }

        public Action<string> HideProgressDialog { get; set; }

        public Action<SPWeb, string, string, string> DisplayErrorMessage { get; set; }

        public Action<SPWeb, string, string, string, Exception, bool> DisplayExceptionMessage { get; set; }

        #endregion

        /// <summary>
        /// The site's DocuSign settings, read once from the "DocuSign Account Configuration" item (defaults when there is none),
        /// with the API password from the Secure Store as SystemSendPassword.
        /// </summary>
        public DSConfig Config
        {
            get
            {
                // Read once per controller. Later changes, such as a new login or password, are
                // made on this instance and are not read again from the list.
                if (config == null)
                {
                    config = new DSConfig();
                    AccountListItem item = new AccountModel(Web, Site).Item;
                    if (item != null)
                    {
                        DSApiAccess.DocuSignEnv environment;
                        // Enum.TryParse accepts either the enum's name or its number. An unknown
                        // or empty value leaves the enum's default value, with no error.
                        Enum.TryParse(item.Environment, true, out environment);
                        config.AccountId = item.DocuSignAccountIdGuid ?? string.Empty;
                        config.SystemSendUserId = item.DocuSignUserId ?? string.Empty;
                        config.Email = item.Email ?? string.Empty;
                        config.EmailSubject = item.EmailSubject ?? DSConfig.DEFAULT_EMAIL_SUBJECT;
                        config.EmailBody = item.EmailBody ?? DSConfig.DEFAULT_EMAIL_BODY;
                        config.DSEnvironment = environment;
                        config.ProxyUrl = item.ProxyUrl ?? string.Empty;
                        config.ProxyUser = item.ProxyUser ?? string.Empty;
                        config.ProxyPassword = item.ProxyPassword ?? string.Empty;
                        config.IncludeCoC = item.CoC;
                        config.UserCreationEnabled = item.UserCreationEnabled;
                        // The stored numbers are cast straight to the enums, without any range
                        // check.
                        config.DocumentStorage = (DSConfig.CompletedDocumentLocation)item.DocumentStorage;
                        config.DocumentStorageFolderID = item.DocumentStorageFolderID ?? string.Empty;
                        config.DocumentStorageFolderTitle = item.DocumentStorageFolderTitle ?? string.Empty;
                        config.DocumentStorageSiteTitle = item.DocumentStorageSiteTitle ?? string.Empty;
                        config.DocumentStorageSiteUrl = item.DocumentStorageSiteUrl ?? string.Empty;
                        config.DocumentVersioning = (DSConfig.CompletedDocumentVersioning)item.DocumentVersioning;
                        config.DocumentNamingScheme = (DSConfig.CompletedDocumentNaming)item.DocumentNamingConvention;
                        config.StatusRefresh = item.StatusRefresh;
                    }
                    // The password is read even when there is no configuration item. Its absence
                    // becomes an empty string, which AccountCredentialsExist treats as missing.
                    config.SystemSendPassword = ReadApiPassword() ?? string.Empty;
                }
                return config;
            }
        }

        public string RestError { get; private set; }

        /// <summary>
        /// Site collection administrator or administrator of the web.
        /// </summary>
        public bool IsAdmin()
        {
            return Web.UserIsSiteAdmin || Web.UserIsWebAdmin;
        }

        /// <summary>
        /// Stores the DocuSign API password for the site; false when the Secure Store refuses it.
        /// </summary>
        public bool SetAccountPassword(string password)
        {
            try
            {
                StaticUtils.StoreInSharePointSecureStorage(Site, password);
                return true;
            }
            catch (Exception e)
            {
                StaticUtils.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Whether the site has an API password in the Secure Store and a DocuSign account in its configuration.
        /// </summary>
        public bool AccountCredentialsExist()
        {
            // Both are needed to log in as the site's account. The password alone or the account
            // alone is not enough.
            return !string.IsNullOrEmpty(Config.SystemSendPassword) && !string.IsNullOrEmpty(Config.AccountId);
        }

        /// <summary>
        /// Makes the login's API password the site's: in Config and in the Secure Store.
        /// </summary>
        private void StoreApiPassword(string apiPassword)
        {
            // Config is set first, so this controller still holds the new password if the Secure
            // Store write throws.
            Config.SystemSendPassword = apiPassword;
            StaticUtils.StoreInSharePointSecureStorage(Site, apiPassword);
        }

        /// <summary>
        /// The site's DocuSign account, logged in with the configured login and its API password (Config, from the Secure Store);
        /// null with RestError set when that fails.
        /// </summary>
        private Account LoginSiteAccount()
        {
            // This logs in with the API password, not the user's own password.
            Account account = new Account { Email = Config.Email, ApiPassword = Config.SystemSendPassword, AccountId = Config.AccountId };
            if (account.Login())
            {
                return account;
            }
            RestError = account.RestError.message;
            return null;
        }

        /// <summary>
        /// The ApiPassword credential of the Secure Store application "DocuSign"; null when there is none.
        /// </summary>
        private string ReadApiPassword()
        {
            try
            {
                ISecureStore store = new SecureStoreServiceProxy().GetSecureStore(SPServiceContext.GetContext(Site));
                using (SecureStoreCredentialCollection credentials = store.GetCredentials(StaticUtils.SecureStoreApplicationId))
                {
                    foreach (ISecureStoreCredential credential in credentials)
                    {
                        // The first password credential wins. Credentials of other types, such as
                        // a user name, are skipped.
                        if (credential.CredentialType == SecureStoreCredentialType.Password && credential.Credential != null)
                        {
                            // The unmanaged BSTR copy is zeroed and freed in finally, even on
                            // return. The returned managed string stays in memory as usual.
                            IntPtr bstr = Marshal.SecureStringToBSTR(credential.Credential);
                            try
                            {
                                return Marshal.PtrToStringBSTR(bstr);
                            }
                            finally
                            {
                                Marshal.ZeroFreeBSTR(bstr);
                            }
                        }
                    }
                }
            }
            catch (Exception e) when (e is SecureStoreServiceTargetApplicationNotFoundException || e is SecureStoreServiceCredentialsNotFoundException)
            {
            }
            // Also reached when the target application or its credentials do not exist. Any other
            // Secure Store error propagates to the caller.
            return null;
        }

        /// <summary>
        /// The DocuSign environments to choose from: the name shown, the DSApiAccess.DocuSignEnv number as value.
        /// </summary>
        public IEnumerable<ListItem> GetSupportedEnvironments()
        {
            // The value is the enum number as text, such as "1". Config parsing accepts it as well
            // as the name that UpdateConfig writes.
            return new List<ListItem>
            {
                new ListItem(DSApiAccess.DocuSignEnv.Demo.ToString(), ((int)DSApiAccess.DocuSignEnv.Demo).ToString()),
                new ListItem(DSApiAccess.DocuSignEnv.Production.ToString(), ((int)DSApiAccess.DocuSignEnv.Production).ToString())
            };
        }

        /// <summary>
        /// The configured DocuSign environment's name.
        /// </summary>
        public string GetEnvironment()
        {
            return Config.DSEnvironment.ToString();
        }

        /// <summary>
        /// Writes Config to the "DocuSign Account Configuration" item and, when storeSecurely, the API password to the
        /// Secure Store (which refuses a non-administrator with "Access is denied to the Secure Store Service.").
        /// </summary>
        public void UpdateConfig(bool storeSecurely)
        {
            // Every field of the item is written from Config. Reading Config first loads the
            // stored values, so only fields changed on Config differ.
            new AccountModel(Web, Site).UpdateAccountList(new AccountListItem
            {
                DocuSignAccountIdGuid = Config.AccountId,
                DocuSignUserId = Config.SystemSendUserId,
                Email = Config.Email,
                EmailSubject = Config.EmailSubject,
                EmailBody = Config.EmailBody,
                Environment = Config.DSEnvironment.ToString(),
                ProxyUrl = Config.ProxyUrl,
                ProxyUser = Config.ProxyUser,
                ProxyPassword = Config.ProxyPassword,
                CoC = Config.IncludeCoC,
                UserCreationEnabled = Config.UserCreationEnabled,
                DocumentStorage = (int)Config.DocumentStorage,
                DocumentStorageFolderID = Config.DocumentStorageFolderID,
                DocumentStorageFolderTitle = Config.DocumentStorageFolderTitle,
                DocumentStorageSiteTitle = Config.DocumentStorageSiteTitle,
                DocumentStorageSiteUrl = Config.DocumentStorageSiteUrl,
                DocumentVersioning = (int)Config.DocumentVersioning,
                DocumentNamingConvention = (int)Config.DocumentNamingScheme,
                StatusRefresh = Config.StatusRefresh
            });
            if (storeSecurely)
            {
                // Callers that already stored the password pass false here, as
                // SaveLoginToSharePoint does.
                StaticUtils.StoreInSharePointSecureStorage(Site, Config.SystemSendPassword);
            }
        }

        /// <summary>
        /// Logs in to DocuSign (and, when storeSecurely, stores the login's API password for the site);
        /// null with RestError set when the service refuses the login.
        /// </summary>
        public Account Login(string email, string password, bool storeSecurely)
        {
            // This logs in with the user's own password. A successful login provides the
            // ApiPassword.
            Account account = new Account { Email = email, Password = password };
            if (!account.Login())
            {
                RestError = account.RestError.message;
                return null;
            }
            if (storeSecurely)
            {
                StoreApiPassword(account.ApiPassword);
            }
            return account;
        }

        /// <summary>
        /// The DocuSign accounts that the login belongs to.
        /// </summary>
        public Logins VerifyAccountSettings(Account account)
        {
            return account.LoginAccounts;
        }

        /// <summary>
        /// Makes the login's account the site's DocuSign account; when asked, records the current user as that DocuSign user.
        /// </summary>
        internal void SaveLoginToSharePoint(DocuSignAccountInfo info, bool createUserIfNeeded)
        {
            Config.AccountId = info.AccountIdGuid;
            Config.SystemSendUserId = info.UserId;
            Config.Email = info.UserEmail;
            // Passes false because the callers have already stored the login's API password
            // through StoreApiPassword.
            UpdateConfig(false);
            if (createUserIfNeeded)
            {
                string[] names = FirstAndLastName(info.UserName);
                // The item links the current SharePoint user to the login's DocuSign user id.
                // Nothing is added when the current user already has an item.
                AddDocuSignUser(info.UserId, names[0], names[1], info.UserEmail);
            }
        }

        /// <summary>
        /// Creates a DocuSign account with this admin user and makes it the site's account; false with RestError on failure.
        /// </summary>
        public bool CreateAccount(string email, string password, string companyName, string firstName, string lastName)
        {
            // The user name is "first last". Empty parts still leave the separating space.
            Account account = new Account { AccountName = companyName, UserName = firstName + " " + lastName, Email = email, Password = password };
            if (!account.Create(null, null))
            {
                RestError = account.RestError.message;
                return false;
            }
            StoreApiPassword(account.ApiPassword);
            SaveLoginToSharePoint(new DocuSignAccountInfo(account), true);
            return true;
        }

        /// <summary>
        /// Makes the current SharePoint user a member of the site's DocuSign account and records the "DocuSign User" item.
        /// With a password, the user's own DocuSign login is used when it is already in the site's account; a wrong password
        /// for a member fails with the service's message. Without one, the user whose email is the site's login is recorded
        /// as that login, and a new member gets a generated password.
        /// </summary>
        public bool CreateUserAutomatically(ref NewUser user, out string message, string password)
        {
            message = null;
            if (!AccountCredentialsExist())
            {
                message = "There is no DocuSign account configured for this site. Please contact your SharePoint administrator.";
                return false;
            }
            string[] names = FirstAndLastName(Web.CurrentUser.Name);
            user.firstName = names[0];
            user.lastName = names[1];
            user.userName = Web.CurrentUser.Name;
            user.email = Web.CurrentUser.Email;
            // Format "N" gives 32 hex digits with no hyphens.
            user.password = password ?? Guid.NewGuid().ToString("N");

            Account login = password == null ? null : Login(user.email, password, false);
            // The login error is captured now, because LoginSiteAccount below overwrites
            // RestError.
            string loginError = password != null && login == null ? RestError : null;
            // The user is a member only when one of their login's accounts has the site's account
            // GUID, compared ignoring case.
            if (login != null && login.LoginAccounts.LoginAccounts.Any(a => string.Equals(a.AccountIdGuid, Config.AccountId, StringComparison.OrdinalIgnoreCase)))
            {
                user.userId = login.UserId;
            }
            else if (password == null && string.Equals(user.email, Config.Email, StringComparison.OrdinalIgnoreCase))
            {
                user.userId = Config.SystemSendUserId;
            }
            else
            {
                Account siteAccount = LoginSiteAccount();
                if (siteAccount == null)
                {
                    message = RestError;
                    return false;
                }
                if (!siteAccount.AddUser(user))
                {
                    // When a password was given and the login failed, that login error is reported
                    // in place of the add error.
                    message = loginError ?? siteAccount.RestError.message;
                    return false;
                }
            }
            // An existing "DocuSign User" item is kept unchanged. AddDocuSignUser adds only when
            // none exists.
            AddDocuSignUser(user.userId, user.firstName, user.lastName, user.email);
            return true;
        }

        /// <summary>
        /// Deletes every item of the "DocuSign User" and "DocuSign Statuses" lists.
        /// </summary>
        public void ResetUsersAndStatuses()
        {
            foreach (string list in new[] { "DocuSign User", "DocuSign Statuses" })
            {
                // Items are copied to a list first, because deleting while enumerating the live
                // collection changes it.
                foreach (SPListItem item in Web.Lists.TryGetList(list).Items.Cast<SPListItem>().ToList())
                {
                    item.Delete();
                }
            }
        }

        /// <summary>
        /// The "DS User Creation Enabled" setting of the web's configuration.
        /// </summary>
        public bool IsAutomaticUserCreationEnabled(SPWeb web)
        {
            // This builds a separate controller, with its own configuration cache, for the other
            // web in the same site.
            return new SharePointController(web, Site).Config.UserCreationEnabled;
        }

        /// <summary>
        /// Whether the current user has a "DocuSign User" item.
        /// </summary>
        public bool CheckForUserCredentials()
        {
            return DocuSignUserItem() != null;
        }

        /// <summary>
        /// The current user's "DocuSign User" item; null when there is none.
        /// </summary>
        private SPListItem DocuSignUserItem()
        {
            SPList list = Web.Lists.TryGetList("DocuSign User");
            // Every item is scanned. A stored value that is not a boxed int never matches.
            return list?.Items.Cast<SPListItem>().FirstOrDefault(item => item["SharePoint User ID"] as int? == Web.CurrentUser.ID);
        }

        /// <summary>
        /// Adds the current user's "DocuSign User" item (as the installer does) unless there is one.
        /// </summary>
        private void AddDocuSignUser(string docuSignUserId, string firstName, string lastName, string email)
        {
            if (!CheckForUserCredentials())
            {
                SPListItem item = Web.Lists.TryGetList("DocuSign User").AddItem();
                item["Title"] = Web.CurrentUser.Name;
                item["SharePoint User ID"] = Web.CurrentUser.ID;
                item["DocuSign User ID"] = docuSignUserId;
                item["First Name"] = firstName;
                item["Last Name"] = lastName;
                item["Email"] = email;
                item.Update();
            }
        }

        private static string[] FirstAndLastName(string name)
        {
            // Splits at the first space only. "Mary Ann Lee" gives "Mary" and "Ann Lee". A single
            // word gives an empty last name, and null gives two empty strings.
            string[] names = (name ?? string.Empty).Split(new[] { ' ' }, 2);
            return new[] { names[0], names.Length > 1 ? names[1] : string.Empty };
        }
    }
}
