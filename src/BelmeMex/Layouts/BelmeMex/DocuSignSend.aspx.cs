/*
 * Runs DocuSign actions for SharePoint users from a layouts page, taking the requested action from
 * the "action" query value or, failing that, "userRequest". Page_Load builds a
 * SharePointController through SetControllerValues and hands it this page's progress-dialog and
 * error callbacks, so the controller can end the wait page or show errors through the page. An
 * ActionComplete request either sends the user who is a first recipient of a sent envelope on to
 * its DocuSign view, or moves the parent window to onFinishURL. Every other request passes through
 * NeedToUpdateDocuSignSettings, then ReadyToProcessUserRequest, then ProcessUserRequest.
 * ProcessUserRequest loads an envelope or console view into the iframe, or opens an
 * SPLongOperation, calls the controller for the action and registers script that moves the parent
 * window. Exceptions are turned into user-facing messages by DisplayExceptionMessage.
 */
#region

using System;
using System.Diagnostics;
using System.Web;
using DocuSign.Integrations.Client;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Newtonsoft.Json.Linq;
using System.Web.Services.Protocols;
using System.Web.UI.HtmlControls;

#endregion

namespace BelmeMex.Layouts.BelmeMex {
    /// <summary>
    /// Controller and ProgressDlg hold per-request state: Page_Load replaces the controller on each
    /// load, and DisplayProgressDialog replaces the long operation each time it runs.
    /// </summary>
    public class DocuSignSend : LayoutsPageBase {
        /// <summary>
        /// Both page names are resolved against this page's own folder, so the settings and login
        /// pages must sit beside DocuSignSend.aspx.
        /// </summary>
        private const string SettingsPage = "DocuSignSettings.aspx";
        private const string LoginPage = "DocuSignLogin.aspx";
        /// <summary>
        /// Declared in the page markup; ProcessUserRequest and DisplayEnvelopeTokenPage set its src
        /// to a console URL or an envelope view URL.
        /// </summary>
        protected HtmlGenericControl DocuSignIFrame;
        private string CurrentUrl { get; set; }
        /// <summary>
        /// Non-null only between DisplayProgressDialog and HideProgressDialog; HideProgressDialog
        /// treats null as "no wait page open" and does nothing but clear it.
        /// </summary>
        private SPLongOperation ProgressDlg { get; set; }
        /// <summary>
        /// Set by SetControllerValues; every method below that uses Controller depends on Page_Load
        /// having called it first.
        /// </summary>
        private SharePointController Controller { get; set; }
        private SPSite CurrentSite { get; set; }

        #region Page events

        protected void Page_Load(object sender, EventArgs eventArgs) {
            CurrentUrl = string.Empty;
            // "action" wins whenever it is non-empty; "userRequest" is read only as a fallback.
            var action = HttpUtility.UrlDecode(Request.QueryString["action"]);

            if (string.IsNullOrEmpty(action))
                action = HttpUtility.UrlDecode(Request.QueryString["userRequest"]);

            CurrentSite = SPContext.Current.Site;
            // Without a current site nothing is processed, and only the exit log line is written.
            if (CurrentSite != null) {
                CurrentUrl = CurrentSite.Url;
                var finalURL = Request.QueryString["onFinishURL"];

                // if this is the ActionComplete call, then the sendon behalf of token was used.  the
                // page must be redirected to the final DocuSign view (such as signer return).
                if (action == "ActionComplete") {
                    string envelopeId = Request.QueryString["envelopeId"];
                    // With an envelopeId, the user's credentials are checked before any envelope
                    // call is made.
                    if (!string.IsNullOrEmpty(envelopeId)) {
                        SetControllerValues(CurrentSite.OpenWeb(SPContext.Current.Site.ServerRelativeUrl));
                        Controller.CheckForUserCredentials();
                        string envelopeStatus = Controller.GetEnvelopeStatus(envelopeId);
                        // Only an envelope whose status is "sent" is checked for a matching first
                        // recipient; any other status falls through to the finalURL handling
                        // below.
                        if (envelopeStatus == "sent") {
                            // Admins are matched against the configured DocuSign account email,
                            // and other users against the email on their SharePoint profile.
                            string email = Controller.IsAdmin() ? Controller.DocuSignEmail : Controller.Web.CurrentUser.Email;
                            var recips = Controller.GetEnvelopeFirstRecipients(envelopeId);
                            foreach (JToken recipient in recips) {
                                if ((string) recipient["email"] == email) {
                                    // The return URL points back at this page with ActionComplete,
                                    // so when the DocuSign view finishes the user comes back here
                                    // and is then sent on to onFinishURL.
                                    string returnURL = CurrentUrl + Request.Path +
                                                       "?action=ActionComplete&onFinishURL=" + finalURL;
                                    // Response.Redirect with one argument ends the response, so a
                                    // matching recipient leaves the request here and skips the
                                    // finalURL script.
                                    Response.Redirect(Controller.GetEnvelopeView(returnURL, envelopeId));
                                    break;
                                }
                            }
                        }
                    }

                    // Without onFinishURL an ActionComplete request goes on to normal processing;
                    // if it still carries an envelopeId, ProcessUserRequest shows that envelope's
                    // view in the iframe.
                    if (!string.IsNullOrEmpty(finalURL)) {
                        // The URL is path-encoded and then JavaScript-string-encoded so it can sit
                        // inside the single-quoted literal.
                        ClientScript.RegisterStartupScript(GetType(), "Javascript",
                                                             "javascript: docusign_SetParentWindowLocation('" +
                                                             HttpUtility.JavaScriptStringEncode(HttpUtility.UrlPathEncode(finalURL)) + "');", true);
                        return;
                    }

                }

                try {
                    // The using block disposes this SPWeb when processing ends, so anything the
                    // controller does with it has to finish within this block.
                    using (var web = CurrentSite.OpenWeb(SPContext.Current.Site.ServerRelativeUrl)) {
                        if (web != null) {
                            SetControllerValues(web);
                            // Order matters: a settings prompt stops all other processing, and the
                            // permission and reset checks must pass before the action runs.
                            if(!NeedToUpdateDocuSignSettings(action))
                                if (ReadyToProcessUserRequest(web, action))
                                    ProcessUserRequest(web, action, finalURL);
                        }
                    }
                } catch (Exception e) {
                    // Exceptions are only logged here; the user gets no error page from this
                    // catch.
                    var message = string.Format("Page_Load: {0} ({1}) occurred with stacktrace {2}",
                                                e.GetType(), e.Message, e.StackTrace);
                    StaticUtils.LogMessage("error", message);
                }
            }

            StaticUtils.LogMessage("info", "Page_Load:  Exit.");
        }

        /// <summary>
        /// Each call creates a new controller, so on the ActionComplete path the controller built
        /// at the start is replaced before normal processing begins.
        /// </summary>
        protected void SetControllerValues(SPWeb web){
            Controller = new SharePointController(web, CurrentSite);
            // These delegates let the controller end the progress dialog and show errors through
            // this page instead of writing the response itself.
            Controller.HideProgressDialog = HideProgressDialog;
            Controller.DisplayErrorMessage = DisplayErrorMessage;
            Controller.DisplayExceptionMessage = DisplayExceptionMessage;
            Controller.RawUrl = Request.RawUrl;
            Controller.WebID = HttpUtility.UrlDecode(Request["WebID"]);
            Controller.ListID = HttpUtility.UrlDecode(Request["ListId"]);
            // UserRequest is always the raw "userRequest" value, even when the action itself came
            // from "action".
            Controller.UserRequest = HttpUtility.UrlDecode(Request.QueryString["userRequest"]);
            Controller.QueryString = Request.QueryString;
            Controller.RequestPath = Request.Path;
            Controller.CurrentUrl = CurrentUrl;

            StaticUtils.LogMessage("info", "Page_Load:  Enter");

            // Reset to true for every controller; DisplayLowEnvelopeCountProgress turns it off for
            // the request once the low-envelope warning has been shown.
            Controller.PerformEnvelopeCheck = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called by the controller through its delegate and by DisplayExceptionMessage; it has an
        /// effect only while a long operation is open.
        /// </summary>
        protected void HideProgressDialog(string endUrl) {
            if (ProgressDlg != null) {
                HttpContext context = HttpContext.Current;
                // When the page runs inside a SharePoint modal dialog (IsDlg present), it closes
                // the popup with commitPopup instead of redirecting.
                if (context.Request.QueryString["IsDlg"] != null) {
                    context.Response.Write("<script type='text/javascript'>window.frameElement.commitPopup();</script>");
                    context.Response.Flush();
                    // Response.End stops page execution, so nothing after this point runs in the
                    // dialog case.
                    context.Response.End();
                }
                else {
                    // With a null or empty endUrl the long operation ends by redirecting to the
                    // current web's URL.
                    string redirectUrl = SPContext.Current.Web.Url;
                    if (endUrl != null && endUrl.Length > 0)
                        redirectUrl = endUrl;

                    ProgressDlg.End(redirectUrl, SPRedirectFlags.Default, context, "");
                }
            }

            ProgressDlg = null;
        }

        /// <summary>
        /// Chooses the wait-page text for each known action; an unknown action leaves ProgressDlg
        /// null, so later HideProgressDialog calls do nothing.
        /// </summary>
        protected void DisplayProgressDialog(string action) {
            if (ProgressDlg != null)
                ProgressDlg = null;

            ProgressDlg = new SPLongOperation(Page);

            if (action == "UpdateEnvelopeStatus") {
                ProgressDlg.LeadingHTML = "Updating DocuSign envelope status...";
            }
            else if (action == "AttachAccount") {
                ProgressDlg.LeadingHTML = "Please wait while we log you into DocuSign...";
            }
            else if (action == "ProvisionAccount") {
                ProgressDlg.LeadingHTML = "Creating DocuSign account...";
            }
            else if (action == "AddMember") {
                ProgressDlg.LeadingHTML = "Adding DocuSign user to account...";
            }
            else if (action == "UpdateSettings") {
                ProgressDlg.LeadingHTML = "Updating account settings...";
            }
            else if (action == "GoToDocuSign") {
                ProgressDlg.LeadingHTML = "Opening your DocuSign portal...";
            }
            else if (action == "SignWithDocuSign") {
                // envelopeSettings carries the account's envelope counts; when present, the wait
                // page shows the low-envelope warning before the action message.
                var envSettings = HttpUtility.UrlDecode(Request.QueryString["envelopeSettings"]);
                if (!string.IsNullOrEmpty(envSettings)) {
                    DisplayLowEnvelopeCountProgress(envSettings, "Contacting DocuSign server...");
                }
                else {
                    ProgressDlg.LeadingHTML = "Contacting DocuSign server...";
                }
            }
            else if (action == "SendWithDocuSign") {
                var envSettings = HttpUtility.UrlDecode(Request.QueryString["envelopeSettings"]);
                if (!string.IsNullOrEmpty(envSettings)) {
                    DisplayLowEnvelopeCountProgress(envSettings, "Creating DocuSign envelope...");
                }
                else {
                    ProgressDlg.LeadingHTML = "Creating DocuSign envelope...";
                }
            }
            else {
                // Actions such as SetCredentials get no wait page, and Begin is never called for
                // them.
                ProgressDlg = null;
                return;
            }

            ProgressDlg.TrailingHTML = "";
            // Begin starts the SPLongOperation wait page; it stays open until HideProgressDialog
            // calls End with a redirect URL.
            ProgressDlg.Begin();
        }

        /// <summary>
        /// Builds the warning from keys in the split settings string. For example,
        /// envelopesSent=45, envelopesAllowed=50, envelopesRemaining=5 and an empty
        /// endBillingPeriod give "You have used 45 of your allotment of 50 envelopes. You have 5
        /// envelopes available." followed by the action message.
        /// </summary>
        private void DisplayLowEnvelopeCountProgress(string envelopeSettings, string actionMessage) {
            var settings = StaticUtils.SplitString(envelopeSettings);
            Controller.PerformEnvelopeCheck = false;

            // Each value comes from the query string and goes into HTML, so each one is
            // HTML-encoded.
            string progressMessage = "<b>You are running low on available DocuSign envelopes.</b>" +
                "<p>You have used <b>" + HttpUtility.HtmlEncode(settings["envelopesSent"]) + "</b> of your allotment of <b>" +
                HttpUtility.HtmlEncode(settings["envelopesAllowed"]) + "</b> envelopes." +
                "<br/> You have <b>" + HttpUtility.HtmlEncode(settings["envelopesRemaining"]) + "</b> envelopes available";

            var message = settings["endBillingPeriod"];
            // The "through <date>" phrase is added only when endBillingPeriod is non-empty.
            if (!string.IsNullOrEmpty(message)) {
                progressMessage += " through <b>" + HttpUtility.HtmlEncode(message) + "</b>";
            }

            progressMessage += ".<p>" + actionMessage;
            ProgressDlg.LeadingHTML = progressMessage;
        }

        /// <summary>
        /// Logs the message, turns unsafe updates off on the web and moves the request to the
        /// SharePoint error page with msgStr as its text.
        /// </summary>
        protected void DisplayErrorMessage(SPWeb web, string functionName, string titleStr, string msgStr) {
            StaticUtils.LogMessage("error", functionName + ":  " + msgStr);
            if (web != null)
                web.AllowUnsafeUpdates = false;

            SPUtility.TransferToErrorPage(msgStr);
        }

        /// <summary>
        /// Pulls any SOAP ErrorCode from the exception detail, then tests the lower-cased message
        /// against known phrases in a fixed order, where the first match decides the text. Only the
        /// "175" branch uses the code, and unmatched errors get the default message plus the raw
        /// error and are also logged.
        /// </summary>
        protected void DisplayExceptionMessage(SPWeb web, string functionName, string titleStr, string defaultMessage,
                                               Exception e, bool userIsAdmin) {
            string code = null;
            if (e != null) {
                var type = e.GetType();
                if (type.FullName == "System.Web.Services.Protocols.SoapException") {
                    var soapEx = (SoapException) e;
                    // Finds the ErrorCode element in the SOAP detail XML and takes the text
                    // between its opening tag's ">" and "</ErrorCode>"; for example,
                    // "<ErrorCode>175</ErrorCode>" yields "175".
                    var errorCodeStart = soapEx.Detail.InnerXml.IndexOf("<ErrorCode");
                    if (errorCodeStart >= 0 && errorCodeStart < soapEx.Detail.InnerXml.Length) {
                        errorCodeStart = soapEx.Detail.InnerXml.IndexOf(">", errorCodeStart) + 1;
                        var errorCodeEnd = soapEx.Detail.InnerXml.IndexOf("</ErrorCode>",
                                                                          errorCodeStart);
                        code = soapEx.Detail.InnerXml.Substring(errorCodeStart, (errorCodeEnd - errorCodeStart));
                    }
                }
            }
            // The message is lower-cased once so every phrase check below is case-insensitive.
            var lowEMessage = e.Message.ToLower();
            if (lowEMessage.Contains("could not establish trust relationship")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "There was an error setting up the secure channel to the DocuSign server.\n\nError: " +
                                    e.Message +
                                    "\n\nPlease have your SharePoint administrator verify the required VeriSign certificate has been added as trusted root authority on the SharePoint server.");
            }
            else if (lowEMessage.Contains("the operation has timed out")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    defaultMessage + "\n\nError: The operation has timed out.");
            }
            else if (lowEMessage.Contains("this user lacks sufficient")) {
                // An admin is redirected to the AskToUpdateSettings action carrying the error text
                // and the failing action, and on that next load NeedToUpdateDocuSignSettings shows
                // the prompt. The redirect happens only while a progress dialog is open.
                if (userIsAdmin) {
                    var failingAction = HttpUtility.UrlDecode(Request.QueryString["action"]);
                    var actionUrl = Controller.GetURLForNewAction("AskToUpdateSettings");
                    actionUrl += "&missingSettings=Error: " + e.Message;
                    if (!string.IsNullOrEmpty(failingAction))
                        actionUrl += "&failingAction=" + failingAction;

                    HideProgressDialog(actionUrl);
                }
                else {
                    DisplayErrorMessage(web, functionName, titleStr, defaultMessage +
                                                                     "\n\nThe DocuSign user does not have sufficient permission to complete the operation. " +
                                                                     "\n\nCurrent DocuSign settings do not allow documents to be sent or signed." +
                                                                     "  The most likely cause is either:" +
                                                                     "\n  - the default account for your DocuSign login is not the DocuSign account configured in SharePoint" +
                                                                     "\n  - the DocuSign account does not have the proper settings to allow send of behalf of other users." +
                                                                     "\n\nTo change the default account, log into DocuSign directly and switch your default account to the current SharePoint account." +
                                                                     "\n\nIf this does not resolve the issue then contact DocuSign service to verify the DocuSign account has permission to send on behalf of other users." +
                                                                     "\n\nError: " + e.Message);
                }
            }
            else if (lowEMessage.Contains(
                "the recipient you have identified is not a valid recipient of the specified envelope")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "The name entered in SharePoint for your DocuSign credentials does not match the name on the DocuSign account.\n\nPlease update your SharePoint DocuSign credentials with the name from your DocuSign account." +
                                    "\n\n   To view your DocuSign name:" +
                                    "\n        - select a document" +
                                    "\n        - select Send With DocuSign" +
                                    "\n        - when the document is loaded in the DocuSign tagger select the 'To' button" +
                                    "\n        - select 'Add Me' above the Recipient Email text field" +
                                    "\n        - your DocuSign name will be displayed in the recipient list at the bottom of the dialog" +
                                    "\n        - select 'Discard Changes' at the bottom of the DocuSign tagger to avoid sending the envelope.");
            }
            else if (lowEMessage.Contains("one or both of username and password are invalid")) {
                if (userIsAdmin) {
                    DisplayErrorMessage(web, functionName, titleStr,
                                        "Invalid account email or password.\n\nPlease have the SharePoint administrator set up the DocuSign account credentails.");
                }
                else {
                    DisplayErrorMessage(web, functionName, titleStr,
                                        "Invalid account email or password.\n\nPlease have the SharePoint administrator set up the DocuSign account credentials.");
                }
            }
            else if (lowEMessage.Contains("unable to convert this document to a pdf")) {
                var filename = "a file";
                // The file name is read from the original-case message; 27 is the length of
                // "Unable to convert Document(". For example, "Error: Unable to convert
                // Document(a.docx) to a PDF" gives offset 7+27=34 and the name "a.docx". A match
                // at index 0 keeps "a file".
                var startOffset = e.Message.IndexOf(@"Unable to convert Document(");
                if (startOffset > 0) {
                    startOffset += 27;
                    var endOffset = e.Message.IndexOf(@") to a PDF", startOffset);
                    if (endOffset > startOffset)
                        filename = e.Message.Substring(startOffset, (endOffset - startOffset));
                }

                DisplayErrorMessage(web, functionName, titleStr, "Unable to convert " + filename + " to PDF.");
            }
            else if (code != null && code.Equals("175")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "Unable to load file." +
                                    "\n\nThe PDF file header, '%PDF', was not found in a PDF file." +
                                    "\n\nPlease verify that selected files ending in '.pdf' or with no file extension are valid PDF files.");
            }
            else if (lowEMessage.Contains("the userid did not identify a user in the system") ||
                     lowEMessage.Contains("invalid login")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "DocuSign was unable to find the user in the system.\n\nPlease verify the login and password are correct." +
                                    "\n\nIf the login and password are correct then please contact your DocuSign administrator to verify the user status.");
            }
            else if (lowEMessage.Contains("the userid does not have a valid membership")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "DocuSign could not find a valid membership for the user in the account." +
                                    "\n\nPlease have your DocuSign administrator update your user status.");
            }
            else if (lowEMessage.Contains("service sender does not have ")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "The DocuSign account does not have the required settings to create or send the envelope. " +
                                    "\n\nPlease contact your SharePoint administrator to update the DocuSign account." +
                                    "\n\nError: " + e.Message);
            }
            else if (lowEMessage.Contains("member requires additonal settings")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "The member/user being added to the account does not have the proper settings to allow DocuSign envelopes to be sent from SharePoint." +
                                    "\n\nYou can create a new DocuSign user by entering new credentials or contact your DocuSign administrator to have your settings modified.");
            }
            else if (lowEMessage.Contains("member email and user name already exists")) {
                DisplayErrorMessage(web, functionName, titleStr,
                                    "An existing DocuSign login was found for the email and password combination specified." +
                                    "\n\nEither use a different email/password combination to create this account, or setup using this email and password.");
            }
            else if (lowEMessage.Contains("<nativehr>0x800700ce</nativehr>")) {
                DisplayErrorMessage(web, functionName, titleStr, defaultMessage +
                                                                 "\n\nThe specified file or folder name is too long." +
                                                                 "\n\nThe URL path for all files and folders must be 260 characters or less (and no more than 128 characters for any single file or folder name in the URL).");
            }
            else {
                DisplayErrorMessage(web, functionName, titleStr, defaultMessage + "\n\nError: " + e.Message);
                StaticUtils.LogMessage("error", defaultMessage + "  Error: " + e.Message);
            }
        }

        #endregion

        #region Profile Authentication

        /// <summary>
        /// Redirects to DocuSignLogin.aspx in this page's folder with the same query. For example,
        /// "/_layouts/BelmeMex/DocuSignSend.aspx?action=X" becomes
        /// "/_layouts/BelmeMex/DocuSignLogin.aspx?action=X". It always returns false.
        /// </summary>
        protected bool ShowLoginDialog(SPWeb web) {
            var offset = Request.RawUrl.IndexOf("docusignsend.aspx", StringComparison.InvariantCultureIgnoreCase);
            var rawPage = Request.RawUrl.Substring(0, offset) + LoginPage;

            var ub = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port);
            ub.Path = rawPage;
            // The leading "?" is stripped because UriBuilder adds its own, and the later Replace
            // of "??" with "?" catches any doubled mark.
            ub.Query = Request.Url.Query.Substring(1);

            var index = Request.RawUrl.IndexOf("ListId=");
            // When the character right after "ListId=" is '%', meaning the list id is URL-encoded,
            // the login page is told the password was wrong.
            if (Request.RawUrl[index + 7] == '%') {
                ub.Query += "&wrongPassword=true";
            }

            // Redirect with endResponse false, followed by CompleteRequest, skips the rest of the
            // pipeline without aborting the thread, so the code after this call still runs.
            Response.Redirect(ub.ToString().Replace("??", "?"), false);
            Context.ApplicationInstance.CompleteRequest();
            return false;
        }

        /// <summary>
        /// Returns true when the controller finds credentials or creates a DocuSign user
        /// automatically. Any message left at the end is logged and shown through the client-side
        /// error dialog, which then returns to onFinishURL.
        /// </summary>
        protected bool CheckForUserCredentials(SPWeb web) {
            var ret = Controller.CheckForUserCredentials();
            string msg = null;

            if (!ret) {
                if (!Controller.IsAutomaticUserCreationEnabled(web)) {
                    msg = "You do not have a DocuSign account. Please contact your administrator.";
                }
                else {
                    try {
                        // Unsafe updates are switched on only for the automatic creation call.
                        web.AllowUnsafeUpdates = true;
                        var dsUser = new NewUser();
                        ret = Controller.CreateUserAutomatically(ref dsUser, out msg, null);
                        web.AllowUnsafeUpdates = false;

                        if (!ret) {
                            // On a failed creation with an invalid-credentials message, the login
                            // redirect is issued and the error dialog is still registered below.
                            if (msg.Contains("One or both of Username and Password are invalid")) {
                                ShowLoginDialog(Web);
                            }

                            if (string.IsNullOrEmpty(msg))
                                msg = "An error occurred while using your Sharepoint profile with DocuSign. Please have your SharePoint administrator contact DocuSign support.";
                        }
                    }
                    catch (Exception e) {
                        msg = "An exception occurred while using your Sharepoint profile with DocuSign. Please have your SharePoint administrator contact DocuSign support.";
                        StaticUtils.LogMessage("error", "Exception thrown during CheckForUserCredentials");
                        StaticUtils.LogException(e);
                    }
                }
            }

            if (!string.IsNullOrEmpty(msg)) {
                StaticUtils.LogMessage("error", ("Error encountered during CheckForUserCredentials: " + msg));
                string finish = "";
                // Any failure while encoding onFinishURL leaves the dialog's return URL empty.
                try {
                    finish = HttpUtility.UrlPathEncode(Request.QueryString["onFinishURL"]);
                }
                catch (Exception) {
                    finish = "";
                }

                CallJScriptFunction_ErrorDialog("docusign_ErrorDialog", "Account Error", msg, finish);

            }

            return ret;
        }

        /// <summary>
        /// Each value is JavaScript-string-encoded into a single-quoted variable before the named
        /// client function is called with them.
        /// </summary>
        protected void CallJScriptFunction_ErrorDialog(string jscriptFunction, string dlgTitle, string message,
                                                       string url) {
            ClientScript.RegisterStartupScript(GetType(), "Javascript", "javascript:var dlgTitle='" + HttpUtility.JavaScriptStringEncode(dlgTitle) + "';var message='" + HttpUtility.JavaScriptStringEncode(message) + "';var url='" + HttpUtility.JavaScriptStringEncode(url) + "';"
                                               + jscriptFunction + "(dlgTitle, message, url); ", true);
        }

        /// <summary>
        /// Same credential check as CheckForUserCredentials, but a failed automatic creation is
        /// logged and answered with the provisioning dialog for AddMember, prefilled from dsUser.
        /// Exceptions are swallowed, and ret stays at its last assigned value.
        /// </summary>
        protected bool CheckForUserCredentialsSOBO(SPWeb web) {
            var ret = Controller.CheckForUserCredentials();
            if (!ret) {
                try {
                    web.AllowUnsafeUpdates = true;
                    var dsUser = new NewUser();
                    string msg;
                    ret = Controller.CreateUserAutomatically(ref dsUser, out msg, null);
                    web.AllowUnsafeUpdates = false;
                    if (!ret) {
                        if (string.IsNullOrEmpty(msg))
                            msg =
                                "Error in SharePointController.CreateUserAutomatically. Returned false with no error message";
                        StaticUtils.LogMessage("error", msg);
                        CallJScriptFunction("docusign_ShowProvisionDialog", "AddMember", dsUser);
                    }
                }
                catch (Exception) {
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds client variables for the action URL and the user's names and email, then calls
        /// the named function with them.
        /// </summary>
        protected void CallJScriptFunction(string jscriptFunction, string jscriptAction, NewUser user) {
            string urlString = Controller.GetURLForNewAction(jscriptAction);
            ClientScript.RegisterStartupScript(GetType(), "Javascript", "javascript:var action='" + jscriptAction +
                                               "';var url='" + urlString + "';var firstName='" + user.firstName +
                                               "';var lastName='" + user.lastName +
                                               "';var email='" + user.email + "';"
                                               + jscriptFunction + "(action, url, firstName, lastName, email); ", true);
        }

        /// <summary>
        /// Variant without user details; the function receives only the action and its URL.
        /// </summary>
        protected void CallJScriptFunction(string jscriptFunction, string jscriptAction)
        {
            string urlString = Controller.GetURLForNewAction(jscriptAction);
            ClientScript.RegisterStartupScript(GetType(), "Javascript", "var action='" + jscriptAction +
                                               "';var url='" + urlString + "';" + jscriptFunction + "(action, url); ", true);
        }

        #endregion

        #region Account Methods

        /// <summary>
        /// Returns true only for AskToUpdateSettings, after registering a prompt whose OK button
        /// leads to the UpdateSettings action; Page_Load then skips all further processing.
        /// </summary>
        private bool NeedToUpdateDocuSignSettings(string action) {
            var ret = false;
            if (action == "AskToUpdateSettings") {
                var urlString = Controller.GetURLForNewAction("UpdateSettings");
                var message = "The account for this DocuSign login does not have the proper settings to allow DocuSign envelopes to be sent from SharePoint." +
                    "<p>Select OK to enable the settings on the existing account or " +
                    "<p>Select Cancel and then contact DocuSign to have your settings modified." +
                    "<p>Settings to be enabled are: " + HttpUtility.HtmlEncode(Request.QueryString["missingSettings"]);

                ClientScript.RegisterStartupScript(GetType(), "Javascript",
                                                   "javascript:var msgStr='" + message +
                                                   "';var url='" +
                                                   urlString + "';docusign_PromptDialog('Account Settings Missing', msgStr, url);",
                                                   true);
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Every action first requires that the user can add items. ResetDocusignConfiguration
        /// sends site or web admins to the settings page and shows an error to anyone else. Only
        /// the remaining actions return true.
        /// </summary>
        private bool ReadyToProcessUserRequest(SPWeb web, string action) {
            var ret = false;
            if (!Controller.CanUserAddItems()) {
                DisplayErrorMessage(web, "Page_Load", "Insufficient Privilege",
                    "The SharePoint user must be able to add/edit items in the SharePoint list or document library to use the DocuSign commands." +
                    "\n\nPlease see your SharePoint administrator to add permissions to your account.");
            }
            else if (action == "ResetDocusignConfiguration") {
                if (web.UserIsWebAdmin || web.UserIsSiteAdmin) {
                    var environmentName = Controller.GetEnvironment();

                    try {
                        var onFinishURL = Request.QueryString["onFinishURL"];

                        var oFinishQueryParm = "onFinishURL=" + Uri.EscapeDataString(onFinishURL);

                        // Combine resolves against the folder of a file path, so
                        // "/_layouts/BelmeMex/DocuSignSend.aspx" and "DocuSignSettings.aspx" give
                        // "/_layouts/BelmeMex/DocuSignSettings.aspx".
                        var rawPage = VirtualPathUtility.Combine(Request.Path, SettingsPage);


                        var ub = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port);
                        ub.Path = rawPage;
                        ub.Query = oFinishQueryParm;

                        // The settings page receives only onFinishURL, escaped as a data string.
                        Response.Redirect(ub.ToString(), false);
                        Context.ApplicationInstance.CompleteRequest();
                    }
                    catch (Exception) {
                    }
                   
                 }
                else {
                    DisplayErrorMessage(web, "Page_Load", "Insufficient Privilege",
                                        "You must be a SharePoint site administrator in order to change the DocuSign configuration settings.");
                }
            }
            else {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Handles three cases in order: an envelopeId loads that envelope's view into the iframe,
        /// a consoleUrl loads the console into the iframe, and otherwise the action is dispatched
        /// to the controller.
        /// </summary>
        private void ProcessUserRequest(SPWeb web, string action, string finalURL) {
            var envelopeId = HttpUtility.UrlDecode(Request.QueryString["envelopeId"]);
            if (!string.IsNullOrEmpty(envelopeId)) {
                if (web != null) {
                    web.AllowUnsafeUpdates = true;
                    DisplayEnvelopeTokenPage(web, envelopeId);
                    web.AllowUnsafeUpdates = false;
                }
            }
            else {
                var consoleUrl = HttpUtility.UrlDecode(Request.QueryString["consoleUrl"]);
                if(consoleUrl != null){
                    Uri console;
                    // Only an absolute http or https URL is placed in the iframe; any other value
                    // leaves the iframe untouched.
                    if (Uri.TryCreate(consoleUrl, UriKind.Absolute, out console) && (console.Scheme == Uri.UriSchemeHttps || console.Scheme == Uri.UriSchemeHttp))
                        DocuSignIFrame.Attributes["src"] = consoleUrl;
                }
                else{
                    // Send, sign and portal actions need a site DocuSign account and per-user
                    // credentials. When no account exists, admins are sent to the login page and
                    // everyone else sees an error.
                    if (action == "SendWithDocuSign" || action == "SignWithDocuSign" || action == "GoToDocuSign") {
                        if (!Controller.AccountCredentialsExist()) {
                            if (web.UserIsWebAdmin || web.UserIsSiteAdmin) {
                                ShowLoginDialog(web);
                            }
                            else {
                                DisplayErrorMessage(web, "ProcessUserRequest", "Error Completing Request",
                                                    "There is no DocuSign account configured for this site. Please contact your SharePoint administrator.");
                            }
                            return;
                        }

                        // When the user check fails, CheckForUserCredentials has already
                        // registered the error dialog or redirected, so processing stops here.
                        if (!CheckForUserCredentials(web))
                            return;
                    }

                    try {
                        // The wait page is opened before the controller call, so the controller
                        // can end it with a redirect through the HideProgressDialog delegate.
                        DisplayProgressDialog(action);

                        web.AllowUnsafeUpdates = true;
                        if (action == "UpdateEnvelopeStatus") {
                        }
                        else if (action == "GoToDocuSign") {
                            Controller.ShowConsoleView(Request.QueryString, action);
                        }
                        else if (action == "SendWithDocuSign" || action == "SignWithDocuSign") {
                            Controller.CreateEnvelope(Request.QueryString, action);
                        }
                        else if (action == "AttachAccount") {
                            Controller.AttachAccount();
                        }
                        else if (action == "ProvisionAccount") {
                            Controller.ProvisionAccount();
                        }
                        else if (action == "AddMember") {
                            Controller.AddMember();
                        }
                        else if (action == "SetCredentials") {
                            // SetCredentials needs no controller call and goes straight to the
                            // login page.
                            ShowLoginDialog(web);
                        }
                        else if (action == "UpdateSettings") {
                            Controller.UpdateAccountSettings();
                        }
                    }
                    catch (Exception e) {
                        StaticUtils.LogException(e);
                        DisplayErrorMessage(web, "ProcessUserRequest", "Error Completing Request",
                                            "Exception occurred " + " Error: " + e.Message);
                    }
                    finally {
                        if (web != null)
                            web.AllowUnsafeUpdates = false;

                        SetReturnUrlScript(finalURL);
                    }
                }
            }
        }

        /// <summary>
        /// ClientScript keeps only the first script registered for a given type and key, and every
        /// script on this page uses the key "Javascript", so this one is dropped if another was
        /// registered earlier in the request.
        /// </summary>
        private void SetReturnUrlScript(string finalURL) {
            ClientScript.RegisterStartupScript(GetType(), "Javascript",
                                                 "javascript: docusign_SetParentWindowLocation('" +
                                                 HttpUtility.JavaScriptStringEncode(HttpUtility.UrlPathEncode(finalURL)) + "');", true);
        }

        /// <summary>
        /// When the controller returns a null or empty URL, the iframe's src is left unchanged.
        /// </summary>
        private void DisplayEnvelopeTokenPage(SPWeb web, string envelopeId) {
            var url = Controller.GetEnvelopeViewUrl(envelopeId);
            if (!string.IsNullOrEmpty(url)) {
                DocuSignIFrame.Attributes["src"] = url;
            }
        }
        #endregion
    }
}
