/*
 * Collects company, name, email and password for a new DocuSign account, checks them with the page
 * validators, and asks a SharePointController built from the current site's root web to create the
 * account. Page_Load records whether the query string marks the visit as coming from the settings
 * page, and that flag later decides where a successful save or a cancel goes. On success the user
 * goes to the settings page, a returnTo page or DocuSignSend.aspx. On failure the controller's
 * RestError is shown and handed to SharePoint's error page. Close and cancel follow onFinishURL
 * only when IsLocalRedirectUrl accepts it, and otherwise fall back to returnTo or the current web.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;

using DocuSign.Integrations.Client;

namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// Code-behind for a SharePoint layouts page; ASP.NET binds the protected control fields by ID
    /// to controls declared in the page markup.
    /// </summary>
    public class DocuSignProvision : LayoutsPageBase
    {
        protected HtmlButton provisioningCloseButton;
        protected Panel errorMessagePanel;
        protected Label errorMessage;
        protected RequiredFieldValidator CompanyNameRequired;
        protected RequiredFieldValidator FirstNameRequired;
        protected RequiredFieldValidator LastNameRequired;
        protected RequiredFieldValidator EmailRequiredProv;
        protected RequiredFieldValidator PasswordRequiredProv;
        protected RequiredFieldValidator Password2RequiredProv;
        protected RegularExpressionValidator EmailFormatProv;
        protected RegularExpressionValidator PasswordRegex;
        protected CompareValidator PasswordCompare;
        protected TextBox dsCompanyNameProv;
        protected TextBox dsFirstNameProv;
        protected TextBox dsLastNameProv;
        protected TextBox dsEmailProv;
        protected TextBox dsPasswordProv;
        protected TextBox dsPasswordProv2;
        protected LinkButton LinkButton1;
        protected Button saveButton;
        protected HtmlButton cancelButton;

        private string CurrentUrl { get; set; }

        /// <summary>
        /// Null until SetControllerValues runs inside OnSaveClick; the other handlers do not read
        /// it.
        /// </summary>
        private SharePointController Controller { get; set; }
        /// <summary>
        /// Set only by Progress; HideProgress ends and disposes the dialog but leaves the reference
        /// in place.
        /// </summary>
        private SPLongOperation ProgressDlg { get; set; }
        /// <summary>
        /// Not kept in view state, so Page_Load recomputes it on every request; postback event
        /// handlers still see it because Page_Load runs before them.
        /// </summary>
        protected bool ProvisioningFromSettingsPage { get; set; }
        private SPSite CurrentSite { get; set; }
        /// <summary>
        /// Assigned by SetRedirectUrl, and meaningful only when that method returns true.
        /// </summary>
        private string RedirectUrl { get; set; }

        // <summary>
        // Triggered when the page is initialized.
        // </summary>
        // <param name="sender">Standard ASP.NET page load event parameters</param>
        // <param name="e">Standard ASP.NET page load event parameters</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (TheUserWasDirectedHereFromSettingsPage()) ProvisioningFromSettingsPage = true;
            // The first GET hides the error panel, and every postback shows it so that text placed
            // in errorMessage during the postback can render.
            if (IsPostBack)
            {
                errorMessagePanel.Visible = true;
            }
            else
            {
                errorMessagePanel.Visible = false;
            }
        }

        // <summary>
        // Page validation helper method
        // </summary>
        // <returns>
        // <value>true</value>, when page inputs validation succeeded; otherwise <value>false</value>.
        // </returns>
        protected bool IsPageValid()
        {
            // Validate input values per page validators
            CompanyNameRequired.Validate();
            FirstNameRequired.Validate();
            LastNameRequired.Validate();
            EmailRequiredProv.Validate();
            PasswordRequiredProv.Validate();
            Password2RequiredProv.Validate();

            EmailFormatProv.Validate();
            // A format validator that passes is hidden so it renders nothing; it stays in the
            // page's validator collection with IsValid true, so Page.IsValid still counts it.
            if (EmailFormatProv.IsValid) EmailFormatProv.Visible = false;

            PasswordRegex.Validate();
            if (PasswordRegex.IsValid) PasswordRegex.Visible = false;

            PasswordCompare.Validate();
            if (PasswordCompare.IsValid) PasswordCompare.Visible = false;

            // True only when every validator on the page, including the required-field ones above,
            // reports valid.
            return Page.IsValid;
        }

        // <summary>
        // Save button click handler
        // </summary>
        // <param name="sender">Standard ASP.NET button click event parameters</param>
        // <param name="e">Standard ASP.NET button click event parameters</param>
        protected void OnSaveClick(object sender, EventArgs e)
        {
            errorMessage.Text = string.Empty;
            errorMessage.Visible = false;
            if (IsPageValid())
            {
                // Shows the panel so that any error text set later in this postback can be
                // displayed.
                errorMessagePanel.Visible = true;
                // Builds the controller from the current request just before it is needed; an
                // exception while building it sends the user to the error page.
                SetControllerValues();
                bool accountCreated = Controller.CreateAccount(dsEmailProv.Text, dsPasswordProv.Text,
                    dsCompanyNameProv.Text,
                    dsFirstNameProv.Text, dsLastNameProv.Text);
                if (accountCreated)
                {
                    // The settings-page flag takes precedence over any returnTo value.
                    if (ProvisioningFromSettingsPage)
                    {
                        Redirect("DocuSignSettings.aspx", false);
                    }
                    else
                    {
                        if (!String.IsNullOrWhiteSpace(Request.QueryString["returnTo"]))
                        {
                            // Unlike the other branches, this passes true, so the returnTo page
                            // receives none of this request's query parameters.
                            Redirect(Request.QueryString["returnTo"], true);
                        }
                        else Redirect("DocuSignSend.aspx", false);
                    }
                }
                else
                {
                    errorMessage.Text = Controller.RestError;
                    errorMessage.Visible = true;
                    // The same message is placed in the label and also passed to SharePoint's
                    // error page.
                    SPUtility.TransferToErrorPage(Controller.RestError);
                }
            }
        }

        /// <summary>
        /// Ends the long-operation dialog by sending the browser to url, then disposes it.
        /// </summary>
        protected void HideProgress(string url)
        {
            if (ProgressDlg != null)
            {
                ProgressDlg.End(url);
                ProgressDlg.Dispose();
            }
        }

        protected void Progress(string message)
        {
            // Close existing dialog
            if (ProgressDlg != null)
            {
                // Ending a running dialog sends the browser back to this page's URL before a new
                // dialog starts.
                ProgressDlg.End(Request.Url.ToString());
            }
            // Create new dialog
            ProgressDlg = new SPLongOperation(Page)
            {
                LeadingHTML = message,
                TrailingHTML = string.Empty
            };
            // Start dialog
            ProgressDlg.Begin();
        }

        /// <summary>
        /// Sends users who already have an account to the login page, keeping the query string so
        /// returnTo and onFinishURL reach it.
        /// </summary>
        protected void OnExistingClick(object sender, EventArgs e)
        {
            Redirect("DocuSignLogin.aspx", false);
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
            int pos = Request.RawUrl.IndexOf("docusignprovision.aspx", StringComparison.InvariantCultureIgnoreCase);

            // The prefix is everything before this page's file name, matched without regard to
            // case, so RawUrl must contain that name. Example:
            // /sites/a/_layouts/BelmeMex/DocuSignProvision.aspx?x=1 gives
            // /sites/a/_layouts/BelmeMex/ + DocuSignSettings.aspx.
            var completeRedirectionPageUrl = Request.RawUrl.Substring(0, pos) + redirectPage;

            // Scheme, host and port come from the request, and only the path is replaced.
            var builder = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port);
            builder.Path = completeRedirectionPageUrl;
            // Request.Url.Query begins with '?', which is dropped here because UriBuilder adds its
            // own '?' when the query is set.
            builder.Query = stripParams || string.IsNullOrWhiteSpace(Request.Url.Query)
                                ? string.Empty
                                : Request.Url.Query.Substring(1);
            // Passing false lets the rest of the page lifecycle finish instead of ending the
            // response at once.
            Response.Redirect(builder.ToString(), false);
        }

        protected void OnCloseClick(object sender, EventArgs e)
        {
            if (SetRedirectUrl(true))
            {
                Response.Redirect(RedirectUrl, false);
            }
        }

        protected void OnCancelClick(object sender, EventArgs e)
        {
            // A cancel that started from the settings page returns there whatever onFinishURL
            // says.
            if (ProvisioningFromSettingsPage)
            {
                Redirect("DocuSignSettings.aspx", false);
            }
            else if (SetRedirectUrl(true))
            {
                Response.Redirect(RedirectUrl, false);
            }
        }
        // <summary>
        // Check if provisioningFromSettingsPage attribute presence in url query string
        // </summary>
        // <returns>
        // <value>true</value>, when URL query string has provisioning from settings page attribute;
        // otherwise <value>false</value>.
        // </returns>
        private bool TheUserWasDirectedHereFromSettingsPage()
        {
            // Any non-blank value counts as present, including "false".
            if (string.IsNullOrWhiteSpace(Request.QueryString["provisioningFromSettingsPage"])) return false;
            return true;
        }
        // <summary>
        // Determine the url to redirect to on save, close, cancel
        // </summary>
        // <param name="stripParams">If weit will redirect to url with params only needed
        // for this page</param>
        // <returns></returns>
        private bool SetRedirectUrl(bool stripParams)
        {
            string onFinishUrl = string.IsNullOrWhiteSpace(Request.QueryString["onFinishURL"])
                                     ? null
                                     : HttpUtility.UrlDecode(Request.QueryString["onFinishURL"]);
            // When onFinishURL is missing or rejected, returnTo is tried next; returning false
            // tells the caller that Redirect has already issued the response.
            if (!IsLocalRedirectUrl(onFinishUrl))
            {
                if (!string.IsNullOrWhiteSpace(Request.QueryString["returnTo"]))
                {
                    Redirect(Request.QueryString["returnTo"], stripParams);
                    return false;
                }
                // The last fallback is the URL of the current SharePoint web.
                RedirectUrl = SPContext.Current.Web.Url;
            }
            else
            {
                RedirectUrl = onFinishUrl;
            }
            return true;
        }

        private bool IsLocalRedirectUrl(string url)
        {
            Uri uri;
            // A blank string or one that does not parse as a URI is rejected.
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }
            if (uri.IsAbsoluteUri)
            {
                return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                       && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            // A relative URL is rejected if it contains control characters, whitespace or a
            // backslash.
            foreach (char c in url)
            {
                if (char.IsControl(c) || char.IsWhiteSpace(c) || c == '\\')
                {
                    return false;
                }
            }
            // Rejects protocol-relative forms such as //host/path, which browsers resolve to
            // another host.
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
            // CurrentUrl is always empty at this point and is copied into the controller later.
            CurrentUrl = string.Empty;

            string action = HttpUtility.UrlDecode(Request.QueryString["action"]);
            if (string.IsNullOrEmpty(action))
            {
                action = HttpUtility.UrlDecode(Request.QueryString["userRequest"]);
            }
            // The site comes from the SharePoint request context, not from any query parameter.
            CurrentSite = SPContext.Current.Site;
            return action;
        }

        // <summary>
        //  Set the controller values.
        // </summary>
        protected void SetControllerValues()
        {
            try
            {
                SetCurrentSiteUrl();
                // Uses the site collection's root web rather than SPContext.Current.Web.
                SPWeb spWeb = CurrentSite.RootWeb;
                if (spWeb != null)
                {
                    Controller = new SharePointController(spWeb, CurrentSite) { RawUrl = Request.RawUrl };
                    // Request[...] searches the query string, form, cookies and server variables,
                    // while UserRequest below reads only the query string.
                    Controller.WebID = HttpUtility.UrlDecode(Request["WebID"]);
                    Controller.ListID = HttpUtility.UrlDecode(Request["ListId"]);
                    Controller.UserRequest = HttpUtility.UrlDecode(Request.QueryString["userRequest"]);
                    Controller.QueryString = Request.QueryString;
                    Controller.RequestPath = Request.Path;
                    Controller.CurrentUrl = CurrentUrl;
                    StaticUtils.LogMessage("info", "Page_Load:  Enter");
                    Controller.PerformEnvelopeCheck = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the controller stops the save and shows its message
                // on SharePoint's error page.
                SPUtility.TransferToErrorPage(ex.Message);
            }
        }
    }
}
