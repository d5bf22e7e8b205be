// Stand-in for DocuSign's client library (DocuSign.Integrations.Client.dll): envelopes with documents and signers,
// their status and their sender and signing views, kept by the in-memory DocuSign service (DocuSignService).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace DocuSign.Integrations.Client
{
    public class Envelope
    {
        /// <summary>The logged-in account (Email and Password or ApiPassword) that sends the envelope.</summary>
        public Account Login { get; set; }
        public string EnvelopeId { get; set; }
        public string Status { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBlurb { get; set; }
        /// <summary>Email of a member of the account on whose behalf the envelope is sent.</summary>
        public string SendOnBehalfOf { get; set; }
        public Error RestError { get; set; }

        /// <summary>Creates the envelope: status "sent" when send is true (first signers then "sent"), else a "created" draft.</summary>
        public bool Create(Document[] documents, Signer[] signers, bool send)
        {
            var member = DocuSignService.Authenticate(Login);
            if (member == null)
                return Fail(DocuSignService.LoginFailed());

            lock (DocuSignService.Sync)
            {
                var sender = string.IsNullOrEmpty(SendOnBehalfOf) ? member : DocuSignService.Members.FirstOrDefault(m =>
                    m.Account == member.Account && string.Equals(m.User.email, SendOnBehalfOf, StringComparison.OrdinalIgnoreCase));
                if (sender == null)
                    return Fail(new Error { message = SendOnBehalfOf + " is not a member of the account." });
                if (sender != member && !member.Account.sendOnBehalfOf)
                    return Fail(new Error { message = "This user lacks sufficient permissions to send envelopes on behalf of other users." });
                if (documents == null || documents.Length == 0)
                    return Fail(new Error { message = "The envelope needs at least one document." });
                signers = signers ?? new Signer[0];
                if (send && signers.Length == 0)
                    return Fail(new Error { message = "The envelope needs at least one recipient to be sent." });

                var first = signers.Select(s => Math.Max(s.routingOrder, 1)).DefaultIfEmpty(1).Min();
                var envelope = new ServiceEnvelope
                {
                    EnvelopeId = Guid.NewGuid().ToString(),
                    Status = send ? "sent" : "created",
                    EmailSubject = EmailSubject,
                    EmailBlurb = EmailBlurb,
                    Account = member.Account,
                    Sender = sender.User,
                    Documents = documents.ToArray(),
                    Signers = signers.Select(s => new Signer
                    {
                        name = s.name,
                        email = s.email,
                        routingOrder = Math.Max(s.routingOrder, 1),
                        status = send && Math.Max(s.routingOrder, 1) == first ? "sent" : "created"
                    }).ToArray()
                };
                DocuSignService.Envelopes[envelope.EnvelopeId] = envelope;
                EnvelopeId = envelope.EnvelopeId;
                Status = envelope.Status;
                RestError = null;
                return true;
            }
        }

        public string GetStatus()
        {
            var envelope = Find();
            Status = envelope == null ? null : envelope.Status;
            return Status;
        }

        /// <summary>Every recipient as JSON objects {name, email, status, routingOrder}.</summary>
        public JArray GetRecipients()
        {
            var envelope = Find();
            return envelope == null ? null : JArray.FromObject(envelope.Signers);
        }

        /// <summary>The recipients of the lowest routing order: those who sign first.</summary>
        public Signer[] GetFirstRecipients()
        {
            var recipients = GetRecipients();
            if (recipients == null)
                return null;

            var all = recipients.ToObject<Signer[]>();
            return all.Where(s => s.routingOrder == all.Min(r => r.routingOrder)).ToArray();
        }

        public string GetSenderView(string returnUrl)
        {
            var envelope = Find();
            return envelope == null ? null
                : DocuSignService.BaseAddress + "/sender/" + envelope.EnvelopeId + "?returnUrl=" + Uri.EscapeDataString(returnUrl ?? "");
        }

        /// <summary>The signing view of a recipient whose turn it is (the envelope is sent and the recipient's status is "sent").</summary>
        public string GetRecipientView(string returnUrl, Signer signer)
        {
            var envelope = Find();
            if (envelope == null)
                return null;

            if (!envelope.Signers.Any(s => s.status == "sent" && string.Equals(s.email, signer.email, StringComparison.OrdinalIgnoreCase)))
            {
                Fail(new Error { message = signer.email + " is not a current recipient of the envelope." });
                return null;
            }

            return DocuSignService.BaseAddress + "/signing/" + envelope.EnvelopeId + "?email=" + Uri.EscapeDataString(signer.email)
                + "&returnUrl=" + Uri.EscapeDataString(returnUrl ?? "");
        }

        // The envelope EnvelopeId in the account of Login; null and RestError when it is not there.
        private ServiceEnvelope Find()
        {
            var member = DocuSignService.Authenticate(Login);
            if (member == null)
            {
                Fail(DocuSignService.LoginFailed());
                return null;
            }

            lock (DocuSignService.Sync)
            {
                ServiceEnvelope envelope;
                if (EnvelopeId == null || !DocuSignService.Envelopes.TryGetValue(EnvelopeId, out envelope) || envelope.Account != member.Account)
                {
                    Fail(new Error { message = "The envelope " + EnvelopeId + " does not exist in the account." });
                    return null;
                }

                RestError = null;
                return envelope;
            }
        }

        private bool Fail(Error error)
        {
            RestError = error;
            return false;
        }
    }

    public class Document
    {
        public string name { get; set; }
        public byte[] bytes { get; set; }
    }

    public class Signer
    {
        public string name { get; set; }
        public string email { get; set; }
        public string status { get; set; }
        public int routingOrder { get; set; }
    }
}
