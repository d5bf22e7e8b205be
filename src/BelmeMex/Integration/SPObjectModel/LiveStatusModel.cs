/*
 * Reads envelope status rows from the "DocuSign Statuses" list of the given SharePoint web and
 * serves them through IStatusModel. The first enumeration of Items while the private cache is
 * empty runs LoadData, which maps each list item's columns onto a StatusListItem and formats it
 * with FormatStatusItem. Items then yields the whole cache, or, when Filter holds non-whitespace
 * text, only the rows that GetFilteredItemsFromList matches without regard to case. Formatting
 * happens at load time, so the filter searches display text. The constructor rejects a null web or
 * site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DocuSign.Integrations.DocuSignForSharePointMvc.SharePoint;
using Microsoft.SharePoint;

namespace BelmeMex
{
    public class LiveStatusModel : IStatusModel
    {
        // DocuSign Status list consts
        public const string DocuSignUserIdColumn = "DocuSign User ID";
        public const string SharePointUserIdColumn = "SharePoint User ID";
        public const string EnvelopeIdColumn = "DocuSign Envelope ID";
        public const string EnvelopeStatusColumn = "DocuSign Envelope Status";
        public const string EnvelopeTokenColumn = "DocuSign Envelope Token";
        public const string LastStatusCheckColumn = "DocuSign Last Status Check";
        public const string FileNameColumn = "SharePoint File Names";
        public const string DocLibraryColumn = "Document Library";
        public const string WebUrlColumn = "Web Url";
        public const string DocuSignDocColumn = "DocuSign Document";
        public const string RecipientsColumn = "DocuSign Recipients";
        public const string RecipientsNoteColumn = "DocuSign Recipients Note";
        public const string SenderNameColumn = "DocuSign Sender Name";
        public const string CreatedColumn = "Created";

        public string Filter { get; set; }

        private SPWeb Web { get; set; }
        private SPSite Site { get; set; }
        private WebProxy Proxy { get; set; }

        /// <summary>
        /// LoadData fills this cache the first time Items is enumerated. Nothing clears it, so
        /// later changes to the SharePoint list do not reach this instance.
        /// </summary>
        private List<StatusListItem> items = new List<StatusListItem>();

        public LiveStatusModel(SPWeb web, SPSite site)
        {
            // guards
            if (web == null)
            {
                throw new ArgumentNullException("spWeb");
            }
            if (site == null)
            {
                throw new ArgumentNullException("site");
            }
            try
            {
                Web = web;
                Site = site;
            }
            catch { }
        }

        /// <summary>
        /// Items lazy load the master list of data. After the first load of the data, Filter acts on the collection.
        /// </summary>
        public IEnumerable<StatusListItem> Items
        {
            get
            {
                // load only if master collection is empty
                if (items.Count == 0)
                {
                    LoadData();
                }

                if (string.IsNullOrWhiteSpace(Filter))
                {
                    foreach (var i in items)
                    {
                        yield return i;
                    }
                }
                else
                {
                    var filtered = GetFilteredItemsFromList();
                    foreach (var i in filtered)
                    {
                        if (i != null)
                            yield return i;
                    }
                }
            }
        }

        /// <summary>
        /// Gets all envelope items from the SharePoint tracking list, stores the item as StatusListItems.
        /// </summary>
        private void LoadData()
        {
            try
            {
                // TryGetList returns null when no list has this title. The GetItems call that
                // follows then throws, and the catch below leaves the cache empty.
                SPList list = Web.Lists.TryGetList("DocuSign Statuses");

                SPListItemCollection spItems = list.GetItems();
                foreach (SPListItem item in spItems)
                {
                    if (item != null)
                    {
                        var result = new StatusListItem();
                        // These are direct casts. A null in SharePoint User ID, Last Status Check
                        // or Created makes the value-type cast throw, which ends the whole load at
                        // that row and keeps the rows before it.
                        result.DocuSignEnvelopeStatus = (string)item[EnvelopeStatusColumn];
                        result.DocuSignUserId = (string)item[DocuSignUserIdColumn];
                        result.SharePointUserId = (int)item[SharePointUserIdColumn];
                        result.DocuSignEnvelopeID = (string)item[EnvelopeIdColumn];
                        result.DocuSignEnvelopeToken = (string)item[EnvelopeTokenColumn];
                        result.DocuSignLastStatusCheck = (DateTime)item[LastStatusCheckColumn];
                        result.Created = (DateTime)item[CreatedColumn];
                        result.SPFileName = (string)item[FileNameColumn];
                        result.SPDocumentLibrary = (string)item[DocLibraryColumn];
                        result.SPWebUrl = (string)item[WebUrlColumn];
                        result.DocuSignDocument = (string)item[DocuSignDocColumn];
                        
                        result.DocuSignSenderName = (string)item[SenderNameColumn];
                        result.DocuSignRecipients = (string)item[RecipientsColumn];
                        result.DocuSignRecipientsNote = (string)item[RecipientsNoteColumn];

                        // Each row is formatted once here, so the cache, and therefore the filter,
                        // holds display text rather than the raw list values.
                        items.Add(FormatStatusItem(result));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private IEnumerable<StatusListItem> GetFilteredItemsFromList()
        {
            // Matching is a lowercase substring test over four fields, and null fields are
            // skipped. SPFileName is already truncated, so text past the 29th character of a long
            // name never matches. A filter such as "br" matches every multi-file row through the
            // "<br/>" separators.
            var filter = Filter.ToLower();
            var filtered = items.Where(
                i => (i.DocuSignEnvelopeStatus != null && i.DocuSignEnvelopeStatus.ToLower().Contains(filter))
                || (i.DocuSignRecipients != null && i.DocuSignRecipients.ToLower().Contains(filter))
                || (i.DocuSignSenderName != null && i.DocuSignSenderName.ToLower().Contains(filter))
                || (i.SPFileName != null && i.SPFileName.ToLower().Contains(filter))
            );

            foreach (var i in filtered)
            {
                yield return i;
            }
        }

        // logic for file splitting and sender/recipient cells is duplicated in other model
        private StatusListItem FormatStatusItem(StatusListItem item)
        {
            // A null file name becomes empty. That splits into one empty part, so the result is an
            // empty string.
            var files = (item.SPFileName ?? string.Empty).Split('|');
            String fileNames = "";
            if (files.Length == 1)
            {
                fileNames = TruncateIfNeeded(files[0]);
            }
            else
            {
                for (int j = 0; j < files.Length; j++)
                {
                    fileNames = fileNames + TruncateIfNeeded(files[j]) + "<br/>";
                }
            }

            item.SPFileName = fileNames;

            // Recipients Note has precedence over Recipients
            if (!string.IsNullOrWhiteSpace(item.DocuSignRecipientsNote))
            {
                var recipients = new StatusRecipients(item.DocuSignRecipientsNote);
                item.DocuSignRecipients = recipients.ToDisplayString();
            }
            else if (!string.IsNullOrWhiteSpace(item.DocuSignRecipients))
            {
                // Example: "Ann|Bob" becomes "Ann<br/>Bob<br/>". A value without '|' is kept as it
                // is.
                var recipientsOld = item.DocuSignRecipients.Split('|');
                String recipientNames = "";
                if (recipientsOld.Length == 1)
                {
                    recipientNames = item.DocuSignRecipients;
                }
                else
                {
                    for (int j = 0; j < recipientsOld.Length; j++)
                    {
                        recipientNames = recipientNames + recipientsOld[j] + "<br/>";
                    }
                }
                item.DocuSignRecipients = recipientNames;
            }

            return item;
        }
        private string TruncateIfNeeded(string filename)
        {
            // Applies the same 32-character cap as the file-based model: a longer name keeps 29
            // characters and gains "...".
            if (filename.Length > 32)
            {
                return filename.Substring(0, 32 - "...".Length) + "...";
            }
            else
                return filename;
        }

    }
}
