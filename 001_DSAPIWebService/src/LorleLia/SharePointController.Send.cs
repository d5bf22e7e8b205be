using System;
using System.Collections.Specialized;
using DocuSign.Integrations.Client;
using Newtonsoft.Json.Linq;

namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// What DocuSignSend asks of the controller: envelopes, DocuSign views and account actions.
    /// </summary>
    public partial class SharePointController
    {
        public string DocuSignEmail
        {
            get { throw new NotImplementedException(); }
        }

        public bool CanUserAddItems()
        {
            throw new NotImplementedException();
        }

        public string GetURLForNewAction(string action)
        {
            throw new NotImplementedException();
        }

        public void CreateEnvelope(NameValueCollection queryString, string action)
        {
            throw new NotImplementedException();
        }

        public void ShowConsoleView(NameValueCollection queryString, string action)
        {
            throw new NotImplementedException();
        }

        public string GetEnvelopeStatus(string envelopeId)
        {
            throw new NotImplementedException();
        }

        public JArray GetEnvelopeFirstRecipients(string envelopeId)
        {
            throw new NotImplementedException();
        }

        public string GetEnvelopeView(string returnUrl, string envelopeId)
        {
            throw new NotImplementedException();
        }

        public string GetEnvelopeViewUrl(string envelopeId)
        {
            throw new NotImplementedException();
        }

        public void AttachAccount()
        {
            throw new NotImplementedException();
        }

        public void ProvisionAccount()
        {
            throw new NotImplementedException();
        }

        public void AddMember()
        {
            throw new NotImplementedException();
        }

        public void UpdateAccountSettings()
        {
            throw new NotImplementedException();
        }
    }
}
