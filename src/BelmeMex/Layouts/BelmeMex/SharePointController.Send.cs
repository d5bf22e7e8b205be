using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using DocuSign.Integrations.Client;
using DocuSign.Integrations.DocuSignForSharePointMvc.SharePoint;
using Microsoft.SharePoint;
using Newtonsoft.Json.Linq;

namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// What DocuSignSend asks of the controller: envelopes, DocuSign views and account actions.
    /// Envelopes are made in the site's DocuSign account (LoginSiteAccount) on behalf of the current user's DocuSign user;
    /// the actions end with HideProgressDialog(url) or, on failure, DisplayExceptionMessage with the service's message.
    /// </summary>
    public partial class SharePointController
    {
        /// <summary>
        /// The site's DocuSign login.
        /// </summary>
        public string DocuSignEmail
        {
            get { return Config.Email; }
        }

        public bool CanUserAddItems()
        {
            return Web.DoesUserHavePermissions(SPBasePermissions.AddListItems);
        }

        /// <summary>
        /// This page with userRequest=action and the request's other query parameters.
        /// </summary>
        public string GetURLForNewAction(string action)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(string.Empty);
            // A value given without a key has a null key, so null keys are skipped. The old
            // userRequest and action are dropped so that only the new userRequest names the next
            // step.
            foreach (string key in QueryString.AllKeys.Where(k => k != null && k != "userRequest" && k != "action"))
            {
                query[key] = QueryString[key];
            }
            query["userRequest"] = action;
            // The collection comes from HttpUtility.ParseQueryString, so ToString gives a
            // URL-encoded query (a=1&b=x%20y). A plain NameValueCollection would not.
            return CurrentUrl + RequestPath + "?" + query;
        }

        /// <summary>
        /// Puts the file of the list item (ListId, ItemId) into a new envelope of the site's account and records it in
        /// "DocuSign Statuses". SendWithDocuSign: a draft, then its sender view; SignWithDocuSign: sent with the current
        /// user as the only signer, then the signing view.
        /// </summary>
        public void CreateEnvelope(NameValueCollection queryString, string action)
        {
            // The site's login must succeed before any list is read or any envelope is made.
            // RestError holds the service's message when it fails.
            Account login = LoginSiteAccount();
            if (login == null)
            {
                Fail("CreateEnvelope", "Unable to create the DocuSign envelope.", RestError);
                return;
            }
            // The check runs only when both this request and the site's configuration ask for it.
            // When the warning is shown, nothing is created in this request.
            if (PerformEnvelopeCheck && Config.PerformEnvelopeCheck && WarnOfLowEnvelopeCount(login, action))
            {
                return;
            }
            // ListId must be a GUID and ItemId an integer. A missing or malformed value throws
            // here.
            SPList library = Web.Lists[new Guid(queryString["ListId"])];
            SPFile file = library.GetItemById(int.Parse(queryString["ItemId"])).File;
            // This needs the current user's "DocuSign User" item, since its Email and DocuSign
            // User ID are used below.
            SPListItem user = DocuSignUserItem();
            string email = (string)user["Email"];
            string name = Web.CurrentUser.Name;
            bool sign = action == "SignWithDocuSign";
            // Replaces the placeholders in the configured subject and body. For example, "Please
            // sign [FileName]" becomes "Please sign Contract.pdf".
            Func<string, string> fill = text => text.Replace("[FileName]", file.Name).Replace("[UserName]", name).Replace("[Email]", email);
            var envelope = new Envelope
            {
                Login = login,
                EmailSubject = fill(Config.EmailSubject),
                EmailBlurb = fill(Config.EmailBody),
                SendOnBehalfOf = string.Equals(email, login.Email, StringComparison.OrdinalIgnoreCase) ? null : email
            };
            // A draft has no recipients here; its sender adds them in the sender view. For
            // signing, the current user is the only signer, first in routing order.
            Signer[] signers = sign ? new[] { new Signer { name = name, email = email, routingOrder = 1 } } : new Signer[0];
            if (!envelope.Create(new[] { new Document { name = file.Name, bytes = file.OpenBinary() } }, signers, sign))
            {
                Fail("CreateEnvelope", "Unable to create the DocuSign envelope.", envelope.RestError.message);
                return;
            }

            // Recipients are read back from the service, so a draft records an empty list.
            Signer[] recipients = envelope.GetRecipients().ToObject<Signer[]>();
            SPListItem status = Web.Lists.TryGetList("DocuSign Statuses").AddItem();
            status[LiveStatusModel.DocuSignUserIdColumn] = user["DocuSign User ID"];
            status[LiveStatusModel.SharePointUserIdColumn] = Web.CurrentUser.ID;
            status[LiveStatusModel.EnvelopeIdColumn] = envelope.EnvelopeId;
            status[LiveStatusModel.EnvelopeStatusColumn] = envelope.Status;
            status[LiveStatusModel.LastStatusCheckColumn] = DateTime.Now;
            status[LiveStatusModel.FileNameColumn] = file.Name;
            status[LiveStatusModel.DocLibraryColumn] = library.Title;
            status[LiveStatusModel.WebUrlColumn] = Web.Url;
            // Recipient names are stored joined by "|". For example, "Ann Lee|Bo Kim".
            status[LiveStatusModel.RecipientsColumn] = string.Join("|", recipients.Select(r => r.name));
            status[LiveStatusModel.RecipientsNoteColumn] = string.Join("|", recipients.Select(r => new StatusRecipient(r).ToString()));
            status[LiveStatusModel.SenderNameColumn] = name;
            status.Update();

            string returnUrl = ReturnUrl(envelope.EnvelopeId);
            // signers[0] exists only when signing. A draft opens the sender view instead.
            HideProgressDialog(sign ? envelope.GetRecipientView(returnUrl, signers[0]) : envelope.GetSenderView(returnUrl));
        }

        /// <summary>
        /// The DocuSign console of the site's login.
        /// </summary>
        public void ShowConsoleView(NameValueCollection queryString, string action)
        {
            Account login = LoginSiteAccount();
            if (login == null)
            {
                Fail("ShowConsoleView", "Unable to open the DocuSign console.", RestError);
                return;
            }
            HideProgressDialog(login.GetUserConsoleView());
        }

        /// <summary>
        /// The envelope's status in the site's account; null when the service does not answer it.
        /// </summary>
        public string GetEnvelopeStatus(string envelopeId)
        {
            return SiteEnvelope(envelopeId)?.GetStatus();
        }

        /// <summary>
        /// The recipients who sign first, each with name, email, status and routingOrder.
        /// </summary>
        public JArray GetEnvelopeFirstRecipients(string envelopeId)
        {
            return JArray.FromObject(SiteEnvelope(envelopeId)?.GetFirstRecipients() ?? new Signer[0]);
        }

        /// <summary>
        /// The signing view of the current user (an administrator signs as the site's login, as the page checks it).
        /// </summary>
        public string GetEnvelopeView(string returnUrl, string envelopeId)
        {
            // The site's login email is used for an administrator, so an administrator can only
            // sign a recipient slot that carries that email.
            string email = IsAdmin() ? DocuSignEmail : Web.CurrentUser.Email;
            return SiteEnvelope(envelopeId)?.GetRecipientView(returnUrl, new Signer { name = Web.CurrentUser.Name, email = email });
        }

        /// <summary>
        /// The view shown in the page's frame: a draft's sender view, else the current user's signing view when it is
        /// their turn, else null (nothing to do for this user).
        /// </summary>
        public string GetEnvelopeViewUrl(string envelopeId)
        {
            Envelope envelope = SiteEnvelope(envelopeId);
            // GetStatus must run before Status is read, because it fills Status. A null status
            // covers both an envelope the service does not know and a failed site login.
            if (envelope == null || envelope.GetStatus() == null)
            {
                return null;
            }
            // "created" is DocuSign's status for a draft that has not been sent.
            return envelope.Status == "created" ? envelope.GetSenderView(ReturnUrl(envelopeId)) : GetEnvelopeView(ReturnUrl(envelopeId), envelopeId);
        }

        /// <summary>
        /// Makes the DocuSign login of the query (email, password, and accountId or else the login's default account) the
        /// site's account, then goes to onFinishURL.
        /// </summary>
        public void AttachAccount()
        {
            string accountId = QueryString["accountId"];
            Account account = Login(QueryString["email"], QueryString["password"], false);
            // With no accountId, the first account of the login matches (index 0). An accountId
            // matches either the account's id or its GUID, the GUID ignoring case. The index is -1
            // when the login failed.
            int index = account == null ? -1 : Array.FindIndex(account.LoginAccounts.LoginAccounts, a => string.IsNullOrEmpty(accountId)
                || a.AccountId == accountId || string.Equals(a.AccountIdGuid, accountId, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                // RestError is null when the login succeeded but no account matched, so the
                // account mismatch is reported instead.
                Fail("AttachAccount", "Unable to attach the DocuSign account.", RestError ?? "The login does not belong to the DocuSign account " + accountId + ".");
                return;
            }
            // The API password is stored before the configuration is saved. Both belong to the
            // same login.
            StoreApiPassword(account.ApiPassword);
            SaveLoginToSharePoint(new DocuSignAccountInfo(account.LoginAccounts, index), true);
            HideProgressDialog(QueryString["onFinishURL"]);
        }

        /// <summary>
        /// Creates a DocuSign account from the query (company, firstName, lastName, email, password) as the site's account.
        /// </summary>
        public void ProvisionAccount()
        {
            if (!CreateAccount(QueryString["email"], QueryString["password"], QueryString["company"], QueryString["firstName"], QueryString["lastName"]))
            {
                Fail("ProvisionAccount", "Unable to create the DocuSign account.", RestError);
                return;
            }
            HideProgressDialog(QueryString["onFinishURL"]);
        }

        /// <summary>
        /// Makes the current user a member of the site's account, then goes back to the failing action or onFinishURL.
        /// </summary>
        public void AddMember()
        {
            var user = new NewUser();
            string message;
            // A null password means a generated password for a new member. See
            // CreateUserAutomatically.
            if (!CreateUserAutomatically(ref user, out message, null))
            {
                Fail("AddMember", "Unable to add the DocuSign user to the account.", message);
                return;
            }
            HideProgressDialog(NextUrl());
        }

        /// <summary>
        /// Enables on the site's account the setting that sending on behalf of other users needs, then goes back to the
        /// failing action or onFinishURL.
        /// </summary>
        public void UpdateAccountSettings()
        {
            Account login = LoginSiteAccount();
            // When login is null, the short-circuit skips the settings call, and RestError carries
            // the message.
            if (login == null || !login.EnableSendOnBehalfOf())
            {
                Fail("UpdateAccountSettings", "Unable to update the DocuSign account settings.", login == null ? RestError : login.RestError.message);
                return;
            }
            HideProgressDialog(NextUrl());
        }

        /// <summary>
        /// When what remains of the account's envelope allowance for its billing period is at most
        /// Config.EnvelopeWarningThreshold, ends the progress dialog with this same request plus envelopeSettings
        /// ("name=value;..."), whose progress page warns of it before the envelope is made; false otherwise (no allowance: unlimited).
        /// </summary>
        private bool WarnOfLowEnvelopeCount(Account login, string action)
        {
            JObject info = login.GetAccountInfo();
            // A missing allowance means unlimited envelopes, so there is no warning. A missing
            // sent count counts as 0.
            int? allowed = (int?)info?["billingPeriodEnvelopesAllowed"];
            int sent = (int?)info?["billingPeriodEnvelopesSent"] ?? 0;
            // For example, allowed 100, sent 95 and threshold 10 give 5 remaining; 5 is at most
            // 10, so the warning is shown.
            if (allowed == null || allowed - sent > Config.EnvelopeWarningThreshold)
            {
                return false;
            }
            string settings = string.Format("envelopesSent={0};envelopesAllowed={1};envelopesRemaining={2};endBillingPeriod={3}",
                sent, allowed, allowed - sent, info["billingPeriodEndDate"]);
            // The settings string is URL-encoded so its ";" and "=" stay inside the one
            // envelopeSettings parameter.
            HideProgressDialog(GetURLForNewAction(action) + "&envelopeSettings=" + HttpUtility.UrlEncode(settings));
            return true;
        }

        private string NextUrl()
        {
            string failingAction = QueryString["failingAction"];
            // With no failingAction, the flow ends at onFinishURL. Otherwise the action that
            // failed for want of a member or a setting is retried.
            return string.IsNullOrEmpty(failingAction) ? QueryString["onFinishURL"] : GetURLForNewAction(failingAction);
        }

        /// <summary>
        /// This page completing the action on the envelope once DocuSign's view returns.
        /// </summary>
        private string ReturnUrl(string envelopeId)
        {
            // onFinishURL is encoded so its own query does not split into this URL's parameters.
            return CurrentUrl + RequestPath + "?action=ActionComplete&envelopeId=" + envelopeId + "&onFinishURL=" + HttpUtility.UrlEncode(QueryString["onFinishURL"]);
        }

        private Envelope SiteEnvelope(string envelopeId)
        {
            Account login = LoginSiteAccount();
            // No service call is made here apart from the login. Status, recipients and views are
            // fetched by the callers.
            return login == null ? null : new Envelope { Login = login, EnvelopeId = envelopeId };
        }

        private void Fail(string functionName, string defaultMessage, string error)
        {
            // The last argument tells the display whether the current user is an administrator.
            DisplayExceptionMessage(Web, functionName, "Error Completing Request", defaultMessage, new Exception(error), IsAdmin());
        }
    }
}
