using System;
using System.Collections.Generic;
using System.Collections.Specialized;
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
        /// The site's DocuSign settings, read once from the "DocuSign Account Configuration" item (defaults when there is none).
        /// </summary>
        public DSConfig Config
        {
            get
            {
                if (config == null)
                {
                    config = new DSConfig();
                    AccountListItem item = new AccountModel(Web, Site).Item;
                    if (item != null)
                    {
                        DSApiAccess.DocuSignEnv environment;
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
                        config.DocumentStorage = (DSConfig.CompletedDocumentLocation)item.DocumentStorage;
                        config.DocumentStorageFolderID = item.DocumentStorageFolderID ?? string.Empty;
                        config.DocumentStorageFolderTitle = item.DocumentStorageFolderTitle ?? string.Empty;
                        config.DocumentStorageSiteTitle = item.DocumentStorageSiteTitle ?? string.Empty;
                        config.DocumentStorageSiteUrl = item.DocumentStorageSiteUrl ?? string.Empty;
                        config.DocumentVersioning = (DSConfig.CompletedDocumentVersioning)item.DocumentVersioning;
                        config.DocumentNamingScheme = (DSConfig.CompletedDocumentNaming)item.DocumentNamingConvention;
                        config.StatusRefresh = item.StatusRefresh;
                    }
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
            return !string.IsNullOrEmpty(ReadApiPassword()) && !string.IsNullOrEmpty(Config.AccountId);
        }

        /// <summary>
        /// The site's DocuSign account, logged in with the configured login and the API password from the Secure Store;
        /// null with RestError set when that fails.
        /// </summary>
        private Account LoginSiteAccount()
        {
            Account account = new Account { Email = Config.Email, ApiPassword = ReadApiPassword(), AccountId = Config.AccountId };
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
                        if (credential.CredentialType == SecureStoreCredentialType.Password && credential.Credential != null)
                        {
                            IntPtr text = Marshal.SecureStringToBSTR(credential.Credential);
                            try
                            {
                                return Marshal.PtrToStringBSTR(text);
                            }
                            finally
                            {
                                Marshal.ZeroFreeBSTR(text);
                            }
                        }
                    }
                }
            }
            catch (Exception e) when (e is SecureStoreServiceTargetApplicationNotFoundException || e is SecureStoreServiceCredentialsNotFoundException)
            {
            }
            return null;
        }

        /// <summary>
        /// The DocuSign environments to choose from: the name shown, the DSApiAccess.DocuSignEnv number as value.
        /// </summary>
        public IEnumerable<ListItem> GetSupportedEnvironments()
        {
            return new List<ListItem>
            {
                new ListItem(DSApiAccess.DocuSignEnv.Demo.ToString(), ((int)DSApiAccess.DocuSignEnv.Demo).ToString()),
                new ListItem(DSApiAccess.DocuSignEnv.Production.ToString(), ((int)DSApiAccess.DocuSignEnv.Production).ToString())
            };
        }

        public string GetEnvironment()
        {
            throw new NotImplementedException();
        }

        public void UpdateConfig(bool storeSecurely)
        {
            throw new NotImplementedException();
        }

        public Account Login(string email, string password, bool storeSecurely)
        {
            throw new NotImplementedException();
        }

        public Logins VerifyAccountSettings(Account account)
        {
            throw new NotImplementedException();
        }

        internal void SaveLoginToSharePoint(DocuSignAccountInfo info, bool createUserIfNeeded)
        {
            throw new NotImplementedException();
        }

        public bool CreateAccount(string email, string password, string companyName, string firstName, string lastName)
        {
            throw new NotImplementedException();
        }

        public bool CreateUserAutomatically(ref NewUser user, out string message, string password)
        {
            throw new NotImplementedException();
        }

        public void ResetUsersAndStatuses()
        {
            throw new NotImplementedException();
        }

        public bool IsAutomaticUserCreationEnabled(SPWeb web)
        {
            throw new NotImplementedException();
        }

        public bool CheckForUserCredentials()
        {
            throw new NotImplementedException();
        }
    }
}
