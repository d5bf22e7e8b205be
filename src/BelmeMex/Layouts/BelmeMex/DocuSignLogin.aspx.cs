using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.Office.SecureStoreService.Server;

using DocuSign.Integrations.Client;
using Microsoft.SharePoint.WebControls;

namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// Layouts page for connecting the site to a DocuSign account. Site admins log in and may pick
    /// among several accounts; other users only submit a password, from which a user is created.
    /// </summary>
    public class DocuSignLogin : LayoutsPageBase
    {
        private const string AccountSessionKey = "AccountSessionKey";

        protected HtmlButton loginCloseButton;
        protected Label errorMessage;
        protected RequiredFieldValidator EmailRequired;
        protected RegularExpressionValidator EmailFormat;
        protected RequiredFieldValidator PasswordRequired;
        protected TextBox dsLogin;
        protected TextBox dsPassword;
        protected LinkButton LinkButton1;
        protected Button saveButton;
        protected HtmlButton loginCancelButton;
        protected HtmlSelect accountSelectionList;
        protected Button saveSelButton;

        public bool ShowAccountSelectionDialog { get; set; }

        private string CurrentUrl { get; set; }

        private SharePointController Controller { get; set; }
        private SPLongOperation ProgressDlg { get; set; }
        private SPSite CurrentSite { get; set; }
        private string RedirectUrl { get; set; }

        // <summary>
        // Triggered when the page is initialized.  This essentially checks to make
        // sure the user is appropriately logged into SharePoint (the users
        // login info is tracked in the Controller object).
        // </summary>
        // <param name="sender">Standard ASP.NET page load event parameters</param>
        // <param name="e">Standard ASP.NET page load event parameters</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This must run first: it sets CurrentSite, which is read on the next line.
            SetCurrentSiteUrl();
            SPWeb spWeb = CurrentSite.RootWeb;
            if (spWeb != null)
            {
                SetControllerValues(spWeb);
                SetLoginControlValues();
            }

            // These startup script variables drive the client-side form. Admins get the
            // provisioning option, while non-admins get the password-only form.
            if (Controller.IsAdmin())
            {
                ClientScript.RegisterStartupScript(GetType(), "Javascript",
                                                   "javascript: var nonAdminPassword = false; var showProvision = true; var showWrongPassword = false; ", true);
            }
            else
            {
                // The wrongPassword flag is honoured only for non-admins; admins never see the
                // wrong-password notice.
                if (Request.QueryString["wrongPassword"] == "true")
                {
                    ClientScript.RegisterStartupScript(GetType(), "Javascript",
                                                   "javascript: var nonAdminPassword = true; var showProvision = false; var showWrongPassword = true; ", true);
                }
                else
                {
                    ClientScript.RegisterStartupScript(GetType(), "Javascript",
                                                   "javascript: var nonAdminPassword = true; var showProvision = false; var showWrongPassword = false; ", true);
                }
            }
        }

        // <summary>
        // Attempt to set login control values if not already initialized
        // and SharePoint current user is configured.
        // </summary>
        protected void SetLoginControlValues()
        {
            // Inspects login control values
            if (String.IsNullOrWhiteSpace(dsLogin.Text)
                // Defaults username to SharePoint current user email
                && Controller != null && Controller.Web != null
                && Controller.Web.CurrentUser != null
                && !String.IsNullOrWhiteSpace(Controller.Web.CurrentUser.Email))
            {
                // The box is filled only when empty, so a value the user typed survives the
                // postback.
                dsLogin.Text = Controller.Web.CurrentUser.Email;
            }
        }

        // <summary>
        // Validate login page inputs
        // </summary>
        // <returns>
        // <value>true</value>, when valid inputs; otherwise <value>false</value>.
        // </returns>
        protected bool IsLoginPageValid()
        {
            // Ensure login page inputs are valid
            EmailRequired.Validate();
            PasswordRequired.Validate();
            EmailFormat.Validate();
            // Page.IsValid covers every validator on the page, not only the three validated just
            // above.
            return Page.IsValid;
        }

        // <summary>
        // Login button click handler - this is how the new integrator user connects
        // to their account.  When it's handled at the server, we check to see if the user
        // has multiple accounts.  If so, we display a list for the user to select which account to
        // use.
        // </summary>
        // <param name="sender">Standard ASP.NET button click event parameters</param>
        // <param name="e">Standard ASP.NET button click event parameters</param>
        protected void OnSaveLoginClick(object sender, EventArgs e)
        {
            errorMessage.Text = string.Empty;
            errorMessage.Visible = false;
            if (Controller.IsAdmin())
            {
                if (IsLoginPageValid())
                {
                    SetCurrentSiteUrl();
                    SPWeb spWeb = CurrentSite.RootWeb;
                    if (spWeb != null)
                    {
                        SetControllerValues(spWeb);
                    }
                    Account account = Controller.Login(dsLogin.Text, dsPassword.Text, false);

                    // If the login is successful, we need to store the ApiPassword capture from login in SharePoint
                    // Managed Storage.
                    if (account != null)
                    {
                        // The API password is stored as soon as login succeeds, before any account
                        // is chosen. It is therefore kept even if the user abandons the selection
                        // step.
                        StaticUtils.StoreInSharePointSecureStorage(Site, account.ApiPassword);

                        // 1) Get the Logins structure, populated with the user's available accounts:

                        Logins logins = Controller.VerifyAccountSettings(account);

                        // 2) If the user only has one account, just save that login accountId
                        // and redirect to the home page:

                        if (logins.LoginAccounts == null || logins.LoginAccounts.Length == 0)
                        {
                            // With no account list, the account returned by Login itself is saved.
                            Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(account), false);
                            if (!String.IsNullOrWhiteSpace(Request.QueryString["returnTo"]))
                            {
                                Redirect(Request.QueryString["returnTo"], false);
                            }
                            else
                            {
                                Redirect("DocuSignSend.aspx", false);
                            }

                        }
                        else if (logins.LoginAccounts.Length == 1)
                        {
                            // Index 0 is the only entry in the list.
                            Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(logins, 0), false);
                            if (!String.IsNullOrWhiteSpace(Request.QueryString["returnTo"]))
                            {
                                Redirect(Request.QueryString["returnTo"], false);
                            }
                            else
                            {
                                Redirect("DocuSignSend.aspx", false);
                            }
                        }
                        else
                        {
                            // 3) If the user has multiple accounts, we need to display some UI to allow
                            // the user to select which account they want to use:

                            // Store the serialized accounts structure in a hidden control (render as combo):
                            string serializedAccounts = logins.Serialize();
                            // Cleared first so repeated clicks do not stack duplicate entries.
                            accountSelectionList.Items.Clear();
                            // The placeholder's value carries the whole serialized Logins
                            // structure. OnSaveLoginSelectionClick finds it by this exact text
                            // (case-insensitive), so both strings must stay identical.
                            accountSelectionList.Items.Add(new ListItem("Please select an account", serializedAccounts));

                            // add available accounts to the account list:
                            foreach (var acct in logins.LoginAccounts)
                            {
                                // The item value is the AccountId, which the selection handler
                                // matches against LoginAccounts.
                                accountSelectionList.Items.Add(new ListItem(
                                                                   "Account: " + acct.AccountId + " - " + acct.UserName,
                                                                   acct.AccountId));
                            }
                            // Nothing is saved yet; saving waits for OnSaveLoginSelectionClick.
                            ShowAccountSelectionDialog = true;
                        }
                    }
                    else
                    {
                        errorMessage.Text = Controller.RestError;
                        errorMessage.Visible = true;
                        // TransferToErrorPage leaves this page, so the label text above is shown
                        // only if the transfer does not happen.
                        SPUtility.TransferToErrorPage(Controller.RestError);
                    }
                }
            }
            else
            {
                if (IsLoginPageValid())
                {
                    string message;
                    var newUser = new NewUser();
                    // The result and message are not checked; both branches below redirect
                    // regardless.
                    Controller.CreateUserAutomatically(ref newUser, out message, dsPassword.Text);
                    // Only the exact value "Status.aspx" is honoured here; any other returnTo goes
                    // to DocuSignSend.aspx.
                    if (Request.QueryString["returnTo"] == "Status.aspx")
                    {
                        Redirect("Status.aspx", false);
                    }
                    else
                    {
                        Redirect("DocuSignSend.aspx", false);
                    }
                }
            }
        }

        /// <summary>
        /// This is the second step of a multi-account login. It rebuilds Logins from the
        /// placeholder item and saves the account the user picked.
        /// </summary>
        protected void OnSaveLoginSelectionClick(Object sender, EventArgs e)
        {
            // Get the original logins structure (list of accounts)
            Logins logins = null;
            foreach (ListItem item in accountSelectionList.Items)
            {
                // If several items carry the placeholder text, the last one wins.
                if (String.Compare(item.Text, "Please select an account", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    logins = Logins.FromJson(item.Value);
                }
            }
            // If we can't find the list of login accounts, something has gone wrong, log the error and go to the
            // error page:
            if (logins == null)
            {
                errorMessage.Text = "An error occurred using the associated DocuSign account information. Contact your DocuSign account representative";
                errorMessage.Visible = true;
                SPUtility.TransferToErrorPage(errorMessage.Text);
            }

            // HtmlSelect.Value is the chosen item's value. If the placeholder is still selected,
            // this is the serialized JSON, which matches no AccountId.
            string selectedAccountId = accountSelectionList.Value;
            int index;
// ReSharper disable once ForCanBeConvertedToForeach
            for (index = 0; index < logins.LoginAccounts.Length; index++)
            {
                if (logins.LoginAccounts[index].AccountId == selectedAccountId)
                {
                    break;
                }
            }
            if (index == logins.LoginAccounts.Length)
            {
                // Log this error event and go to the error page:
                errorMessage.Text = "An error occurred using the associated DocuSign account information. Contact your DocuSign account representative";
                errorMessage.Visible = true;
                SPUtility.TransferToErrorPage(errorMessage.Text);

            }
            // The index is the position in LoginAccounts, the same form used for the
            // single-account case.
            Controller.SaveLoginToSharePoint(new DocuSignAccountInfo(logins, index), false);
            if (!String.IsNullOrWhiteSpace(Request.QueryString["returnTo"]))
            {
                Redirect(Request.QueryString["returnTo"], false);
            }
            else
            {
                Redirect("DocuSignSend.aspx", false);
            }
        }
        /// <summary>
        /// Any running long operation is ended, pointing back at this URL, before a new one begins.
        /// </summary>
        protected void Progress(string message)
        {
            // Close existing dialog
            if (ProgressDlg != null)
            {
                ProgressDlg.End(Request.Url.ToString());
            }
            // Create new dialog
            ProgressDlg = new SPLongOperation(Page) {LeadingHTML = message, TrailingHTML = string.Empty};
            // Start dialog
            ProgressDlg.Begin();
        }

        protected void OnProvisionClick(object sender, EventArgs e)
        {
            Redirect("DocuSignProvision.aspx", false);
        }

        // <summary>
        // Redirects page using HTTP 302 Object Moved protocol.
        // </summary>
        // <param name="redirectPage">the page relative path to redirect to.</param>
        // <param name="stripParams"><value>true</value> if restrict redirect url
        //                     to only contain selected parameters; otherwise <value>false</value>.</param>
        protected void Redirect(string redirectPage, bool stripParams)
        {
            // Appends the supplied redirect page to the page related to the requested URL for
            // url redirection:
            int pos = Request.RawUrl.IndexOf("docusignlogin.aspx", StringComparison.InvariantCultureIgnoreCase);

            // RawUrl must contain "docusignlogin.aspx" in any case, otherwise pos is -1 and
            // Substring throws. For example, "/sites/a/_layouts/BelmeMex/DocuSignLogin.aspx?x=1"
            // with "DocuSignSend.aspx" gives "/sites/a/_layouts/BelmeMex/DocuSignSend.aspx".
            var completeRedirectionPageUrl = Request.RawUrl.Substring(0, pos) + redirectPage;

            var builder = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port);
            builder.Path = completeRedirectionPageUrl;
            // Url.Query starts with "?", which is dropped because UriBuilder adds its own. For
            // example, "?returnTo=Status.aspx" becomes "returnTo=Status.aspx".
            builder.Query = stripParams || string.IsNullOrWhiteSpace(Request.Url.Query)
                                ? string.Empty
                                : Request.Url.Query.Substring(1);
            // Passing false does not end the response, so the rest of the page lifecycle still
            // runs after this call.
            Response.Redirect(builder.ToString(), false);
        }

        protected void OnCloseLoginClick(object sender, EventArgs e)
        {
            // A false result means SetRedirectUrl has already issued a redirect itself.
            if (SetRedirectUrl(true))
            {
                Response.Redirect(RedirectUrl, false);
            }
        }

        protected void OnCancelLoginClick(object sender, EventArgs e)
        {
            if (SetRedirectUrl(true))
            {
                Response.Redirect(RedirectUrl, false);
            }
        }
        // <summary>
        // Determine the url to redirect to on save, close, cancel
        // </summary>
        // <param name="stripParams">If weit will redirect to url with params only needed
        // for this page</param>
        // <returns></returns>
        private bool SetRedirectUrl(bool stripParams)
        {
            // The query string value is already decoded once, and this decodes it a second time.
            string onFinishUrl = string.IsNullOrWhiteSpace(Request.QueryString["onFinishURL"])
                                     ? null
                                     : HttpUtility.UrlDecode(Request.QueryString["onFinishURL"]);
            // Priority order: a local onFinishURL first, then returnTo via Redirect, then the
            // current web's URL.
            if (!IsLocalRedirectUrl(onFinishUrl))
            {
                if (!string.IsNullOrWhiteSpace(Request.QueryString["returnTo"]))
                {
                    Redirect(Request.QueryString["returnTo"], stripParams);
                    return false;
                }
                RedirectUrl = SPContext.Current.Web.Url;
            }
            else
            {
                RedirectUrl = onFinishUrl;
            }
            return true;
        }

        /// <summary>
        /// An absolute URL passes only with http or https and the same host as the request; the
        /// port is not compared. A relative URL fails on any control character, whitespace or
        /// backslash, or a leading "//". For example, "/sites/a/x.aspx" is true and "//other/x" is
        /// false.
        /// </summary>
        private bool IsLocalRedirectUrl(string url)
        {
            Uri uri;
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }
            if (uri.IsAbsoluteUri)
            {
                return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                       && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            foreach (char c in url)
            {
                if (char.IsControl(c) || char.IsWhiteSpace(c) || c == '\\')
                {
                    return false;
                }
            }
            return !url.StartsWith("//");
        }

        // <summary>
        // Set CurrentSite.
        // </summary>
        // <returns>
        // The requested action after the user logs into DocuSign
        // </returns>
        private string SetCurrentSiteUrl()
        {
            // CurrentUrl is always empty, and this empty value is what SetControllerValues hands
            // to the controller.
            CurrentUrl = string.Empty;

            // "action" takes precedence; "userRequest" is read only when "action" is missing or
            // empty.
            string action = HttpUtility.UrlDecode(Request.QueryString["action"]);
            if (string.IsNullOrEmpty(action))
            {
                action = HttpUtility.UrlDecode(Request.QueryString["userRequest"]);
            }
            CurrentSite = SPContext.Current.Site;
            return action;
        }

        protected void SetControllerValues(SPWeb spWeb)
        {
            try
            {
                Controller = new SharePointController(spWeb, CurrentSite) {RawUrl = Request.RawUrl};
                // Request[...] searches the query string, form, cookies and server variables, not
                // only the query string.
                Controller.WebID = HttpUtility.UrlDecode(Request["WebID"]);
                Controller.ListID = HttpUtility.UrlDecode(Request["ListId"]);
                Controller.UserRequest = HttpUtility.UrlDecode(Request.QueryString["userRequest"]);
                Controller.QueryString = Request.QueryString;
                Controller.RequestPath = Request.Path;
                Controller.CurrentUrl = CurrentUrl;
                StaticUtils.LogMessage("info", "Page_Load:  Enter");
                Controller.PerformEnvelopeCheck = true;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the page continues with whatever
                // Controller holds.
                string exMessage = String.Format("{0} thrown ({1}). Stack trace:\r\n{2}",
                                                 ex.GetType(), ex.Message, ex.StackTrace);
                StaticUtils.LogMessage("error", exMessage);
            }
        }
    }
}
