/*
 * Backs a SharePoint settings page where an administrator configures the DocuSign integration: the
 * environment, proxy, certificate of completion, user creation, where signed documents are stored,
 * how they are named and versioned, and the account login. Page_Load finds the current site and
 * the redirect target. On first load only, it builds a SharePointController from the site's root
 * web and request values and fills the controls from its Config; later postbacks rely on view
 * state. Each event handler rebuilds the controller with SetControllerValues before it touches
 * Config, because the controller is a plain property on a page instance that is created fresh for
 * every request. OnSaveClick copies the controls into Config and persists them with UpdateConfig.
 * The login handlers call Controller.Login, then save one account or offer a choice, and leave
 * through Redirect, which rewrites the path next to this page.
 */
namespace BelmeMex.Layouts.BelmeMex
{
    using DocuSign.Integrations.Client;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Utilities;
    using Microsoft.SharePoint.WebControls;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Reflection;
    using System.Web;
    using System.Web.UI.WebControls;
    using UI = System.Web.UI;
    public class DocuSignSettings : LayoutsPageBase
    {
        /// <summary>
        /// Long descriptions shown on the naming radio buttons; the matching *_DISPLAY constants
        /// are the short forms written to the dsNaming summary label.
        /// </summary>
        private const string TIMESTAMP = @"Append document name + ""_signed_"" + timestamp";
        private const string RECIPIENTS = @"Append document name + ""_signed_"" + recipient name(s) + timestamp";
        private const string SENDER = @"Append document name + ""_signed_"" + sender name + timestamp";
        private const string TIMESTAMP_DISPLAY = "Timestamp";
        private const string RECIPIENTS_DISPLAY = "Recipient name(s)";
        private const string SENDER_DISPLAY = "Sender name";
        /// <summary>
        /// Looked for inside the exception message from UpdateConfig(true), to tell a Secure Store
        /// access failure apart from other failures.
        /// </summary>
        private const string SECURE_STORE_DENIED = "Access is denied to the Secure Store Service.";
        /// <summary>
        /// Written into the proxy password box so the stored password is not sent to the browser;
        /// PostedProxyPassword maps this value back to the stored password when it is posted
        /// unchanged.
        /// </summary>
        private const string PROXY_PASSWORD_MASK = "********";

        protected CheckBox dsRemoveDSStatusRecords;
        protected UI.HtmlControls.HtmlInputCheckBox dsResetDSAccount;
        protected DropDownList dsSetDSEnv;
        protected Button environmentSaveButton;
        protected CheckBox dsIncludeCoC;
        protected Button cocSaveButton;
        protected Panel StorageWarningHeader;
        protected RadioButton DocuSignFolder;
        protected RadioButton OriginalFolder;
        protected RadioButton CustomLocation;
        protected Table CustomLibrarySelectionTable;
        protected ListBox SiteList;
        protected ListBox LibraryList;
        protected UI.HtmlControls.HtmlButton SaveDocsButton;
        protected RadioButton TimestampRadio;
        protected RadioButton RecipientsRadio;
        protected RadioButton SenderRadio;
        protected Button signedDocumentNamingSaveButton;
        protected RadioButton NewDocumentRadio;
        protected RadioButton NewVersionRadio;
        protected Button signedDocumentVersionSettingsSaveButton;
        protected UI.HtmlControls.HtmlButton loginSettingsCloseButton;
        protected Label errorMessage;
        protected RequiredFieldValidator EmailRequired;
        protected RegularExpressionValidator EmailFormat;
        protected RequiredFieldValidator PasswordRequired;
        protected TextBox dsLoginSettings;
        protected TextBox dsPasswordSettings;
        protected LinkButton LinkButton1;
        protected Button saveButton;
        protected UI.HtmlControls.HtmlSelect accountSelectionSettingsList;
        protected Button saveSelSettingsButton;
        protected TextBox dsProxy;
        protected TextBox dsProxyUserId;
        protected TextBox dsProxyPassword;
        protected Button ProxyHiddenButton;
        protected CheckBox dsUserCreationCheckbox;
        protected Button UserCreationButton;
        protected Label DocStorageSetting;
        protected Label dsNaming;
        protected Label dsVersioning;
        protected Label dsAdminEmail;
        protected Label dsVersion;
        protected Button ContinueToSharepointButton;

        /// <summary>
        /// Set to empty by SetCurrentSiteUrl and to the site URL by SetRedirectUrl, then copied
        /// into the controller by SetControllerValues.
        /// </summary>
        private string CurrentUrl { get; set; }

        /// <summary>
        /// Rebuilt by SetControllerValues in each request that needs it; stays null when the root
        /// web cannot be read or the constructor throws.
        /// </summary>
        private SharePointController Controller { get; set; }

        private SPSite CurrentSite { get; set; }

        /// <summary>
        /// Target of the cancel and continue buttons: the decoded onFinishURL query value, or the
        /// current web's URL when that parameter is missing.
        /// </summary>
        private string RedirectUrl { get; set; }
        /// <summary>
        /// Set by the handlers and exposed publicly so the page can tell which dialog to show after
        /// a postback.
        /// </summary>
        public bool ShowAccountSelectionDialog { get; set; }
        public bool ShowDocumentStorageDialog { get; set; }
        public bool ShowLoginDialog { get; set; }

        /// <summary>
        /// Set in InitializeControlValues from the Secure Store probe and passed to UpdateConfig
        /// when saving.
        /// </summary>
        protected CheckBox secureStoreCheck;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset on every request, so the login dialog is requested only when OnSaveLoginClick
            // finds the form invalid.
            ShowLoginDialog = false;
            if (!IsPostBack)
            {
                // Marks view state dirty so the control values set below are saved, since
                // postbacks skip this setup and read them back from view state.
                ViewState.SetDirty(true);
                // Must run first: SetRedirectUrl and SetControllerValues both read CurrentSite,
                // which this sets.
                var action = this.SetCurrentSiteUrl();

                // redirect where we were intended
                this.SetRedirectUrl();

                // initialize the controller that does all the heavier lifting.
                this.SetControllerValues();

                // set all the control of this page
                this.InitializeControlValues();

                // The version label shows the executing assembly's four-part version, such as
                // 1.2.0.0.
                Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();

                dsVersion.Text = thisAssembly.GetName().Version.ToString();
            }
            else
            {
                // On postbacks only the site and the redirect target are restored; the handlers
                // build the controller themselves.
                this.SetCurrentSiteUrl();
                this.SetRedirectUrl();
            }
        }

        /// <summary>
        /// Fills every settings control from Controller.Config, so SetControllerValues must have
        /// produced a controller first.
        /// </summary>
        private void InitializeControlValues()
        {
            // The enum's integer value as text is what the list items carry; for example, a stored
            // environment of 2 selects the item whose Value is "2".
            var selectedEnv = ((int)Controller.Config.DSEnvironment).ToString();
            // Cleared first so that a repeat call from OnCancelClick does not append the
            // environments a second time.
            dsSetDSEnv.Items.Clear();

            foreach (var environment in Controller.GetSupportedEnvironments())
            {
                if (selectedEnv == environment.Value)
                {
                    environment.Selected = true;
                }

                dsSetDSEnv.Items.Add(environment);
            }

            dsProxy.Text = Controller.Config.ProxyUrl;
            dsProxyUserId.Text = Controller.Config.ProxyUser;
            dsProxyPassword.Attributes["value"] = string.IsNullOrEmpty(Controller.Config.ProxyPassword) ? string.Empty : PROXY_PASSWORD_MASK; // set from server side to show that a password is stored, without sending it
            dsIncludeCoC.Checked = Controller.Config.IncludeCoC;
            dsUserCreationCheckbox.Checked = Controller.Config.UserCreationEnabled;
            SetAdminRelatedControls();

            this.SetNamingSchemeControls();
            this.SetStorageSchemeControls();
            this.SetVersioningControls();
            this.SetAdminRelatedControls();
            // UpdateConfig(true) also serves as a probe. Success checks the box; a failure whose
            // message contains SECURE_STORE_DENIED unchecks it; any other exception leaves it
            // checked.
            try
            {
                Controller.UpdateConfig(true);
                secureStoreCheck.Checked = true;
            }
            catch (Exception ex)
            {
                secureStoreCheck.Checked = !ex.Message.Contains(SECURE_STORE_DENIED);
            }
        }

        /// <summary>
        /// Pre-fills the login box and shows the configured admin email, or "None" when it is
        /// empty.
        /// </summary>
        protected void SetAdminRelatedControls()
        {
            dsLoginSettings.Text = GetDefaultLoginEmailForAccountResetDialog() ?? "";
            dsAdminEmail.Text = string.IsNullOrEmpty(Controller.Config.Email)
                ? "None"
                : Controller.Config.Email;
        }

        /// <summary>
        /// Falls back from the configured admin email to the current user's email and then to null,
        /// checking each link for null so it still works when the controller could not be built.
        /// </summary>
        private string GetDefaultLoginEmailForAccountResetDialog()
        {
            if (Controller != null && Controller.Config != null && !String.IsNullOrWhiteSpace(Controller.Config.Email))
                return Controller.Config.Email;
            else if (Controller != null && Controller.Web != null && Controller.Web.CurrentUser != null)
                return Controller.Web.CurrentUser.Email;
            else
                return null;
        }

        /// <summary>
        /// Mirrors Config.DocumentStorage in the three location radios; for a custom location it
        /// also fills the site and library lists and shows the library table.
        /// </summary>
        private void SetStorageSchemeControls()
        {
            DocStorageSetting.Text = Controller.Config.SelectedCompletedDocStatement;
            OriginalFolder.Checked = Controller.Config.DocumentStorage == DSConfig.CompletedDocumentLocation.OriginalFolder;
            DocuSignFolder.Checked = Controller.Config.DocumentStorage == DSConfig.CompletedDocumentLocation.DocuSignFolder;
            CustomLocation.Checked = Controller.Config.DocumentStorage == DSConfig.CompletedDocumentLocation.CustomLocation;

            if (Controller.Config.DocumentStorage == DSConfig.CompletedDocumentLocation.CustomLocation)
            {
                // Sites are loaded only when the list is empty; GetSites preselects the stored
                // site.
                if (this.SiteList.Items.Count <= 0)
                    this.SiteList.Items.AddRange(GetSites().ToArray());

                // Lists the libraries of the stored site and preselects the stored folder.
                LoadFolders(Controller.Config.DocumentStorageSiteUrl);
                this.StorageWarningHeader.Visible = true;
                this.CustomLibrarySelectionTable.Visible = true;
                // Save stays disabled unless both a site and a library are selected.
                SaveDocsButton.Disabled = LibraryList.SelectedIndex < 0 || SiteList.SelectedIndex < 0;
            }
            else
            {
                this.StorageWarningHeader.Visible = false;
                this.CustomLibrarySelectionTable.Visible = false;
                SaveDocsButton.Disabled = false;
            }

            // The first load does not ask for the storage dialog to open.
            ShowDocumentStorageDialog = false;
        }

        /// <summary>
        /// Both radios are cleared first, so a DocumentVersioning value outside the two cases
        /// leaves neither checked.
        /// </summary>
        private void SetVersioningControls()
        {
            dsVersioning.Text = Controller.Config.SelectedVersioningStatement;

            NewDocumentRadio.Checked = false;
            NewVersionRadio.Checked = false;

            switch (Controller.Config.DocumentVersioning)
            {
                case DSConfig.CompletedDocumentVersioning.NewDocument:
                    this.NewDocumentRadio.Checked = true;
                    break;

                case DSConfig.CompletedDocumentVersioning.NewVersion:
                    this.NewVersionRadio.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless CurrentSite is set, so SetCurrentSiteUrl must run before it.
        /// </summary>
        private void SetRedirectUrl()
        {
            if (this.CurrentSite != null)
            {
                this.CurrentUrl = this.CurrentSite.Url;

                // UrlDecode returns null for a missing parameter, which lets ?? fall back to the
                // current web's URL.
                this.RedirectUrl = HttpUtility.UrlDecode(this.Request.QueryString["onFinishURL"]) ?? SPContext.Current.Web.Url;
            }
        }

        /// <summary>
        /// Clears CurrentUrl and takes CurrentSite from the SharePoint context. Returns the decoded
        /// action parameter, or userRequest when action is empty.
        /// </summary>
        private string SetCurrentSiteUrl()
        {
            this.CurrentUrl = string.Empty;

            string action = HttpUtility.UrlDecode(this.Request.QueryString["action"]);

            if (string.IsNullOrEmpty(action))
            {
                action = HttpUtility.UrlDecode(this.Request.QueryString["userRequest"]);
            }

            CurrentSite = SPContext.Current.Site;

            return action;
        }

        /// <summary>
        /// Puts the long descriptions on the radios, checks the one that matches
        /// Config.DocumentNamingScheme and shows its short name; an unmatched value leaves every
        /// radio unchecked and dsNaming unchanged.
        /// </summary>
        private void SetNamingSchemeControls()
        {
            this.RecipientsRadio.Text = RECIPIENTS;
            this.TimestampRadio.Text = TIMESTAMP;
            this.SenderRadio.Text = SENDER;

            this.TimestampRadio.Checked = false;
            this.RecipientsRadio.Checked = false;
            this.SenderRadio.Checked = false;
            switch (Controller.Config.DocumentNamingScheme)
            {

                case DSConfig.CompletedDocumentNaming.Timestamp:
                    this.TimestampRadio.Checked = true;
                    this.dsNaming.Text = TIMESTAMP_DISPLAY;
                    break;

                case DSConfig.CompletedDocumentNaming.Recipients:
                    this.RecipientsRadio.Checked = true;
                    this.dsNaming.Text = RECIPIENTS_DISPLAY;
                    break;

                case DSConfig.CompletedDocumentNaming.Sender:
                    this.SenderRadio.Checked = true;
                    this.dsNaming.Text = SENDER_DISPLAY;
                    break;
            }
        }

        /// <summary>
        /// Builds a new SharePointController on the site's root web and hands it values from the
        /// request. An exception is logged and swallowed; if it is thrown before the constructor
        /// returns, Controller stays null for the rest of the request.
        /// </summary>
        protected void SetControllerValues()
        {
            try
            {
                var validWeb = CurrentSite.RootWeb;
                if (validWeb != null)
                {
                    Controller = new SharePointController(validWeb, CurrentSite);
                    Controller.RawUrl = this.Request.RawUrl;
                    // Request[...] also searches form values, cookies and server variables, while
                    // userRequest below is read only from the query string.
                    Controller.WebID = HttpUtility.UrlDecode(this.Request["WebID"]);
                    Controller.ListID = HttpUtility.UrlDecode(this.Request["ListId"]);
                    Controller.UserRequest = HttpUtility.UrlDecode(this.Request.QueryString["userRequest"]);
                    Controller.QueryString = this.Request.QueryString;
                    Controller.RequestPath = this.Request.Path;
                    Controller.CurrentUrl = this.CurrentUrl;
                    Controller.PerformEnvelopeCheck = true;
                    StaticUtils.LogMessage("info", "Page_Load:  Enter");
                }
            }
            catch (Exception ex)
            {
                StaticUtils.LogException(ex);
            }
        }

        /// <summary>
        /// Clears the controller's users and statuses and the stored credentials, account id and
        /// email; OnSaveClick calls it when the chosen environment differs from the stored one.
        /// </summary>
        protected void ResetDocuSignAccountConfig()
        {
            if (Controller != null)
                Controller.ResetUsersAndStatuses();

            if (Controller.Config != null)
            {
                Controller.Config.SystemSendPassword = string.Empty;
                Controller.Config.SystemSendUserId = string.Empty;
                Controller.Config.AccountId = string.Empty;
                Controller.Config.Email = string.Empty;
            }

        }

        /// <summary>
        /// Copies every control's value into Config, persists it with UpdateConfig in the mode
        /// given by secureStoreCheck, then refreshes the summary labels.
        /// </summary>
        protected void OnSaveClick(object sender, EventArgs e)
        {
            this.SetControllerValues();

            var selectedEnv = ((int)Controller.Config.DSEnvironment).ToString();
            // Compares the stored environment with the posted one before overwriting it; for
            // example, stored "0" against selected "1" wipes the account.
            if (selectedEnv != dsSetDSEnv.SelectedItem.Value)
                ResetDocuSignAccountConfig();

            // The selected item's value is the enum's integer written as text.
            Controller.Config.DSEnvironment = StaticUtils.ConvertToEnum<DSApiAccess.DocuSignEnv>(dsSetDSEnv.SelectedItem.Value);
            Controller.Config.ProxyUrl = dsProxy.Text;
            Controller.Config.ProxyUser = dsProxyUserId.Text;
            Controller.Config.ProxyPassword = PostedProxyPassword();
            Controller.Config.IncludeCoC = dsIncludeCoC.Checked;
            Controller.Config.UserCreationEnabled = dsUserCreationCheckbox.Checked;
            // The storage location fields are blanked first, so only the CustomLocation branch
            // leaves them filled.
            Controller.Config.DocumentStorageFolderID = string.Empty;
            Controller.Config.DocumentStorageFolderTitle = string.Empty;
            Controller.Config.DocumentStorageSiteTitle = string.Empty;
            Controller.Config.DocumentStorageSiteUrl = string.Empty;

            if (this.OriginalFolder.Checked)
            {
                Controller.Config.DocumentStorage = DSConfig.CompletedDocumentLocation.OriginalFolder;
            }
            else if (this.CustomLocation.Checked)
            {
                Controller.Config.DocumentStorage = DSConfig.CompletedDocumentLocation.CustomLocation;
                // SelectedItem is null when nothing is selected, so this branch expects both a
                // library and a site to be chosen.
                Controller.Config.DocumentStorageFolderID = this.LibraryList.SelectedItem.Value;
                Controller.Config.DocumentStorageFolderTitle = this.LibraryList.SelectedItem.Text;
                // The site's URL text is stored as its title, and GetSites later compares web URLs
                // with this value to preselect the site.
                Controller.Config.DocumentStorageSiteTitle = this.SiteList.SelectedItem.Text;
                Controller.Config.DocumentStorageSiteUrl = this.SiteList.SelectedItem.Value;
            }
            else
            {
                Controller.Config.DocumentStorage = DSConfig.CompletedDocumentLocation.DocuSignFolder;
            }

            DocStorageSetting.Text = Controller.Config.SelectedCompletedDocStatement;

            // Timestamp is the fallback when neither Sender nor Recipients is checked.
            if (this.SenderRadio.Checked)
            {
                Controller.Config.DocumentNamingScheme = DSConfig.CompletedDocumentNaming.Sender;
                this.dsNaming.Text = SENDER_DISPLAY;
            }
            else if (this.RecipientsRadio.Checked)
            {
                Controller.Config.DocumentNamingScheme = DSConfig.CompletedDocumentNaming.Recipients;
                this.dsNaming.Text = RECIPIENTS_DISPLAY;
            }
            else
            {
                Controller.Config.DocumentNamingScheme = DSConfig.CompletedDocumentNaming.Timestamp;
                this.dsNaming.Text = TIMESTAMP_DISPLAY;
            }

            // NewVersion is the fallback whenever NewDocument is unchecked.
            if (this.NewDocumentRadio.Checked)
            {
                Controller.Config.DocumentVersioning = DSConfig.CompletedDocumentVersioning.NewDocument;
            }
            else
            {
                Controller.Config.DocumentVersioning = DSConfig.CompletedDocumentVersioning.NewVersion;
            }

            dsVersioning.Text = Controller.Config.SelectedVersioningStatement;
            Controller.UpdateConfig(secureStoreCheck.Checked);
            SetAdminRelatedControls();
        }

        /// <summary>
        /// When a proxy URL is given, sends a test GET to a fixed HTTPS address through that proxy
        /// with the posted credentials. Only a 200 response without an exception goes on to
        /// OnSaveClick; otherwise the message goes to the SharePoint error page. An empty proxy URL
        /// skips the test.
        /// </summary>
        protected void OnSaveProxyClick(object sender, EventArgs e)
        {
            string errMsg = null;
            if (!string.IsNullOrEmpty(dsProxy.Text))
            {
                var testRequest = WebRequest.Create("https://www.docusign.net") as HttpWebRequest;
                // true bypasses the proxy for local addresses.
                var proxy = new WebProxy(this.dsProxy.Text, true);
                // The controller is needed here because PostedProxyPassword may read the stored
                // password from Config.
                this.SetControllerValues();
                var proxyCreds = new NetworkCredential(dsProxyUserId.Text, PostedProxyPassword());
                proxy.UseDefaultCredentials = false;
                proxy.Credentials = proxyCreds;
                testRequest.Proxy = proxy;
                try
                {
                    using (var response = testRequest.GetResponse() as HttpWebResponse)
                    {
                        // Error statuses such as 404 make GetResponse throw and land in the catch;
                        // this check turns other non-200 successes, such as 204, into errors.
                        var status = response.StatusCode;
                        if (status != HttpStatusCode.OK)
                        {
                            errMsg = $"Attempting to make a web request using these proxy settings failed: {response.StatusDescription}";
                        }
                    }
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                }
            }
            if (string.IsNullOrEmpty(errMsg))
            {
                this.OnSaveClick(sender, e);
            }
            else {
                SPUtility.TransferToErrorPage(errMsg);
            }
        }

        /// <summary>
        /// The proxy password field's value; the stored password while the field still shows the mask.
        /// </summary>
        private string PostedProxyPassword()
        {
            // For example, a field that still reads ******** yields the stored password, and a
            // cleared field yields an empty password.
            return dsProxyPassword.Text == PROXY_PASSWORD_MASK ? Controller.Config.ProxyPassword : dsProxyPassword.Text;
        }

        /// <summary>
        /// Validates the form and logs in, then branches on how many login accounts
        /// VerifyAccountSettings reports. With none, it saves the account and goes to
        /// DocuSignSend.aspx. With one, it also stores the API password in Secure Store and returns
        /// to this page. With several, it stores the password and fills the account picker for the
        /// selection handlers. A returnTo query value replaces either destination.
        /// </summary>
        protected void OnSaveLoginClick(object sender, EventArgs e)
        {
            this.errorMessage.Text = string.Empty;
            errorMessage.Visible = false;

            if (IsLoginPageValid())
            {
                this.SetControllerValues();
                bool createUserIfNeeded = true;

                bool storeSecurly = true;
                // A null result is treated as a failed login, with Controller.RestError as the
                // message shown.
                Account userAccount = Controller.Login(this.dsLoginSettings.Text, this.dsPasswordSettings.Text, storeSecurly);

                if (userAccount != null)
                {
                    var loginStatus = Controller.VerifyAccountSettings(userAccount);
                    if (loginStatus.LoginAccounts == null || loginStatus.LoginAccounts.Length == 0)
                    {
                        Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(userAccount), createUserIfNeeded);
                        if (!string.IsNullOrWhiteSpace(this.Request.QueryString["returnTo"]))
                        {
                            Redirect(this.Request.QueryString["returnTo"], false);
                        }
                        else
                        {
                            Redirect("DocuSignSend.aspx", false);
                        }
                    }
                    else if (loginStatus.LoginAccounts.Length == 1)
                    {
                        StaticUtils.StoreInSharePointSecureStorage(Site, userAccount.ApiPassword);
                        Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(userAccount), createUserIfNeeded);
                        if (!string.IsNullOrWhiteSpace(this.Request.QueryString["returnTo"]))
                        {
                            Redirect(this.Request.QueryString["returnTo"], false);
                        }
                        else
                        {
                            Redirect("DocuSignSettings.aspx", false);
                        }
                    }
                    else
                    {
                        StaticUtils.StoreInSharePointSecureStorage(Site, userAccount.ApiPassword);
                        // The whole Logins object is serialized into the placeholder item's value,
                        // so the selection postback can rebuild it with Logins.FromJson.
                        var serializedLogins = loginStatus.Serialize();
                        this.accountSelectionSettingsList.Items.Clear();
                        this.accountSelectionSettingsList.Items.Add(new ListItem("Please select an account", serializedLogins));
                        foreach (var loginAccount in loginStatus.LoginAccounts)
                        {
                            // Each item's value is the account id that the selection handlers
                            // match; the text reads "Account: <id> - <user name>".
                            this.accountSelectionSettingsList.Items.Add(new ListItem(String.Concat("Account: ", loginAccount.AccountId, " - ", loginAccount.UserName),
                                                                               loginAccount.AccountId));
                        }
                        ShowAccountSelectionDialog = true;
                    }
                }
                else
                {
                    this.errorMessage.Text = Controller.RestError;
                    this.errorMessage.Visible = true;
                    SPUtility.TransferToErrorPage(Controller.RestError);
                }
            }
            else
            {
                // An invalid form asks for the login dialog to be shown again.
                ShowLoginDialog = true;
            }
        }

        /// <summary>
        /// Rebuilds the Logins from the placeholder item, finds the index of the chosen account id
        /// and saves that account, following the same steps as OnSaveSelectionClick.
        /// </summary>
        protected void OnSaveLoginSelectionClick(object sender, EventArgs e)
        {
            Logins loginStatus = null;
            foreach (ListItem item in accountSelectionSettingsList.Items)
            {
                // The placeholder is found by its text, compared without regard to case, not by
                // its position.
                if (String.Compare(item.Text, "Please select an account", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    loginStatus = Logins.FromJson(item.Value);
                }
            }
            if (loginStatus == null)
            {
                this.errorMessage.Text = "An error occurred using the associated DocuSign account information. Contact your DocuSign account representative";
                this.errorMessage.Visible = true;
                SPUtility.TransferToErrorPage(this.errorMessage.Text);
            }
            string selectedAccountId = accountSelectionSettingsList.Value;
            int i;
            // Leaves i at the chosen account's index, or at Length when nothing matches; with
            // three accounts and the second one chosen, i ends at 1.
            for (i = 0; i < loginStatus.LoginAccounts.Length; i++)
            {
                if (loginStatus.LoginAccounts[i].AccountId == selectedAccountId)
                {
                    break;
                }
            }
            if (i == loginStatus.LoginAccounts.Length)
            {
                this.errorMessage.Text = "An error occurred using the associated DocuSign account information. Contact your DocuSign account representative";
                this.errorMessage.Visible = true;
                SPUtility.TransferToErrorPage(this.errorMessage.Text);
            }
            this.SetControllerValues();
            bool createUserIfNeeded = true;
            Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(loginStatus, i), createUserIfNeeded);
            if (!string.IsNullOrWhiteSpace(this.Request.QueryString["returnTo"]))
            {
                Redirect(this.Request.QueryString["returnTo"], false);
            }
            else
            {
                Redirect("DocuSignSettings.aspx", false);
            }
        }

        protected void ConfigureDialogCancel(object sender, EventArgs e)
        {
            // Redirect with endResponse false plus CompleteRequest skips the rest of the pipeline
            // without the thread abort that ending the response would raise.
            Response.Redirect(this.RedirectUrl, false);
            Context.ApplicationInstance.CompleteRequest();
        }

        protected void ContinueToSharepointButton_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.RedirectUrl, false);
            Context.ApplicationInstance.CompleteRequest();

            // there they go.  off to sharepoint.
        }

        /// <summary>
        /// Shows or hides the custom library table to match the location radios. Choosing
        /// CustomLocation loads the sites once and disables saving until a library is picked.
        /// </summary>
        protected void CustomLocation_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControllerValues();

            if (this.DocuSignFolder.Checked || this.OriginalFolder.Checked)
            {
                this.StorageWarningHeader.Visible = false;
                this.CustomLibrarySelectionTable.Visible = false;
                SaveDocsButton.Disabled = false;
            }
            else
            {
                if (this.SiteList.Items.Count == 0)
                    this.SiteList.Items.AddRange(GetSites().ToArray());
                this.StorageWarningHeader.Visible = true;
                this.CustomLibrarySelectionTable.Visible = true;
                SaveDocsButton.Disabled = true;
            }

            ShowDocumentStorageDialog = true;
        }

        /// <summary>
        /// Discards unsaved choices by reloading every control from the stored Config; the lists
        /// are emptied first so SetStorageSchemeControls fills the sites again.
        /// </summary>
        protected void OnCancelClick(object sender, EventArgs e)
        {
            if (this.SiteList.Items.Count > 0)
                this.SiteList.Items.Clear();

            if (this.LibraryList.Items.Count > 0)
                this.LibraryList.Items.Clear();

            this.SetControllerValues();
            this.InitializeControlValues();
        }

        /// <summary>
        /// Loads the chosen site's folders; saving stays disabled until a library is also selected.
        /// </summary>
        protected void SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControllerValues();

            string siteUrl = this.SiteList.SelectedValue;
            this.LoadFolders(siteUrl);

            this.StorageWarningHeader.Visible = true;
            this.CustomLibrarySelectionTable.Visible = true;
            this.SaveDocsButton.Disabled = true;

            ShowDocumentStorageDialog = true;
        }

        /// <summary>
        /// Picking a library is the step that enables saving.
        /// </summary>
        protected void LibraryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.StorageWarningHeader.Visible = true;
            this.CustomLibrarySelectionTable.Visible = true;
            this.SaveDocsButton.Disabled = false;
            ShowDocumentStorageDialog = true;
        }

        /// <summary>
        /// Opens the web at the given server-relative URL, lists its top-level folders with their
        /// server-relative URLs as values and preselects the one equal to
        /// Config.DocumentStorageFolderID.
        /// </summary>
        private void LoadFolders(string site)
        {
            var web = CurrentSite.OpenWeb(site);
            this.LibraryList.Items.Clear();

            foreach (SPFolder folder in web.Folders)
            {
                ListItem item = new ListItem(folder.Name, folder.ServerRelativeUrl);
                this.LibraryList.Items.Add(item);

                if (!String.IsNullOrWhiteSpace(Controller.Config.DocumentStorageFolderID) && folder.ServerRelativeUrl == Controller.Config.DocumentStorageFolderID)
                    item.Selected = true;
            }
        }

        /// <summary>
        /// Lists each non-app web in the site collection, with the full URL as text and the
        /// server-relative URL as value. Preselects the web whose URL equals
        /// Config.DocumentStorageSiteTitle, which OnSaveClick fills from the site list's text.
        /// </summary>
        public System.Collections.Generic.List<ListItem> GetSites()
        {
            System.Collections.Generic.List<ListItem> webs = new System.Collections.Generic.List<ListItem>();
            try
            {
                // An exception anywhere in the loop is swallowed, and the webs gathered so far are
                // returned.
                foreach (SPWeb web in CurrentSite.OpenWeb(SPContext.Current.Site.ServerRelativeUrl).Site.AllWebs)
                {
                    if (web.IsAppWeb == false)
                    {
                        ListItem listItem = new ListItem(web.Url, web.ServerRelativeUrl);
                        webs.Add(listItem);

                        if (!String.IsNullOrWhiteSpace(Controller.Config.DocumentStorageSiteTitle) && web.Url == Controller.Config.DocumentStorageSiteTitle)
                        {
                            listItem.Selected = true;
                        }
                    }
                    // Every web taken from AllWebs is disposed once it has been read, app webs
                    // included.
                    web.Dispose();
                }
            }
            catch (Exception)
            {
            }
            return webs;
        }

        /// <summary>
        /// Sends the user to DocuSignProvision.aspx in this page's folder, keeping the query and
        /// adding a flag; for example, /x/DocuSignSettings.aspx?a=1 becomes
        /// /x/DocuSignProvision.aspx?a=1&amp;provisioningFromSettingsPage=true.
        /// </summary>
        protected void OnProvisionClick(object sender, EventArgs e)
        {
            int indexOfProvision = Request.RawUrl.IndexOf("docusignsettings.aspx", StringComparison.InvariantCultureIgnoreCase);
            // The page name is matched without regard to case, and everything before it is kept so
            // the new page resolves in the same folder.
            string preProvisionUrl = Request.RawUrl.Substring(0, indexOfProvision) + "DocuSignProvision.aspx";
            var urb = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port);
            urb.Path = preProvisionUrl;
            // Substring(1) drops the leading '?' because UriBuilder adds its own.
            if (string.IsNullOrWhiteSpace(Request.Url.Query))
                urb.Query = "provisioningFromSettingsPage=true";
            else
                urb.Query = Request.Url.Query.Substring(1) + "&provisioningFromSettingsPage=true";
            
            // true ends the response at once.
            Response.Redirect(urb.ToString(), true);
        }

        /// <summary>
        /// Redirect to the specified page but ensures that required querystring parameters are carried forward.
        /// </summary>
        /// <param name="redirectPage">The ultimate destination redirect.</param>
        /// <param name="stripParams">bool variable to enable the left out querystring parmameters in  response.redirect</param>
        protected void Redirect(string redirectPage, bool stripParams)
        {
            // Rewrites the path the same way as OnProvisionClick; for example,
            // /x/DocuSignSettings.aspx?WebID=1 with DocuSignSend.aspx gives
            // /x/DocuSignSend.aspx?WebID=1.
            int indexOfRedirectPage = Request.RawUrl.IndexOf("docusignsettings.aspx", StringComparison.InvariantCultureIgnoreCase);
            string redirectUrl = Request.RawUrl.Substring(0, indexOfRedirectPage) + redirectPage;
            var urb = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port);
            urb.Path = redirectUrl;
            // Here | acts as a plain boolean OR, so stripParams true or an empty query gives no
            // query at all.
            urb.Query = string.IsNullOrWhiteSpace(Request.Url.Query) | stripParams ? string.Empty : Request.Url.Query.Substring(1);
            Response.Redirect(urb.ToString(), false);
        }

        /// <summary>
        /// Rebuilds the Logins from the placeholder item, finds the chosen account's index and
        /// saves it, then redirects to returnTo or back to this page.
        /// </summary>
        protected void OnSaveSelectionClick(object sender, EventArgs e)
        {
            Logins loginStatus = null;
            foreach(ListItem item in accountSelectionSettingsList.Items)
            {
                if (String.Compare(item.Text, "Please select an account", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    loginStatus = Logins.FromJson(item.Value);
                }
            }
            if (loginStatus == null)
            {
                this.errorMessage.Text = "An error occurred using the associated DocuSign account information. Contact your DocuSign account representative";
                this.errorMessage.Visible = true;
                SPUtility.TransferToErrorPage(this.errorMessage.Text);
            }

            string selectedAccountId = accountSelectionSettingsList.Value;
            int i;
            // i ends at the matching index, or at Length when the posted account id is not among
            // the accounts.
            for (i = 0; i < loginStatus.LoginAccounts.Length; i++)
            {
                if (loginStatus.LoginAccounts[i].AccountId == selectedAccountId)
                {
                    break;
                }
            }
            if (i == loginStatus.LoginAccounts.Length)
            {
                this.errorMessage.Text = "An error occurred using the associated DocuSign account information. Contact your DocuSign account representative";
                this.errorMessage.Visible = true;
                SPUtility.TransferToErrorPage(this.errorMessage.Text);
            }
            this.SetControllerValues();
            bool createUserIfNeeded = true;
            Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(loginStatus, i), createUserIfNeeded);
            if (!string.IsNullOrWhiteSpace(this.Request.QueryString["returnTo"]))
            {
                Redirect(this.Request.QueryString["returnTo"], false);
            }
            else
            {
                Redirect("DocuSignSettings.aspx", false);
            }
        }

        /// <summary>
        /// Runs the email-required, password-required and email-format validators, then reports
        /// whether the page is valid.
        /// </summary>
        protected bool IsLoginPageValid()
        {
            this.EmailRequired.Validate();
            this.PasswordRequired.Validate();
            this.EmailFormat.Validate();
            return this.Page.IsValid;
        }
    }
}
