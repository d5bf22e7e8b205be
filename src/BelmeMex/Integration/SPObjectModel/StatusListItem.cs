/*
 * Holds one status row as settable properties with no logic of their own: the envelope's identity
 * and state, its sender in both user systems, the source file and where it lives, its recipients
 * with their note, and when the row was created and last checked.
 */
using System;

namespace BelmeMex
{
    /// <summary>
    /// One row of the "DocuSign Statuses" list, formatted for display.
    /// </summary>
    public class StatusListItem
    {
        public string DocuSignUserId { get; set; }
        public int SharePointUserId { get; set; }
        public string DocuSignEnvelopeID { get; set; }
        public string DocuSignEnvelopeStatus { get; set; }
        public string DocuSignEnvelopeToken { get; set; }
        public DateTime DocuSignLastStatusCheck { get; set; }
        public DateTime Created { get; set; }
        public string SPFileName { get; set; }
        public string SPDocumentLibrary { get; set; }
        public string SPWebUrl { get; set; }
        public string DocuSignDocument { get; set; }
        public string DocuSignRecipients { get; set; }
        public string DocuSignRecipientsNote { get; set; }
        public string DocuSignSenderName { get; set; }
    }
}
