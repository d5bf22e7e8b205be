/*
 * Supplies status rows from a fixed XML file on disk, in the same IStatusModel shape as the
 * list-backed model. The constructor runs LoadData once. LoadData reads each Data/Rows/Row
 * element, copies its Field values onto a new StatusListItem by each field's Name attribute, and
 * stores the result of FormatStatusItem. Items then yields the stored rows in file order.
 * Formatting joins several file names or recipients with "<br/>" and shortens long file names to
 * 32 characters.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace BelmeMex
{
    public class FakeDataModel : IStatusModel
    {
        public string Filter { get; set; }

        /// <summary>
        /// The constructor fills this list once and nothing clears it, so the rows show the file as
        /// it was at construction.
        /// </summary>
        private List<StatusListItem> items = new List<StatusListItem>();

        public FakeDataModel()
        {
            LoadData();
        }

        /// <summary>
        /// Yields the rows cached by LoadData in the order they were read.
        /// </summary>
        public IEnumerable<StatusListItem> Items
        {
            get
            {
                foreach (var i in items)
                {
                    yield return i;
                }
            }
        }

        private void LoadData()
        {
            // Any exception ends loading with no error, for example a missing file, malformed XML
            // or a non-integer SPUserID. Rows added before that point stay, so the model can hold
            // a partial list or no rows at all.
            try
            {
                var doc = new XmlDocument();
                doc.Load("C:\\source\\Integration\\Experimental\\SPOPStatus\\data.xml");
                var nav = doc.CreateNavigator();

                var nodes = nav.Select("Data/Rows/Row");

                foreach (XPathNavigator row in nodes)
                {
                    var item = new StatusListItem();

                    var fields = row.Select("Field");
                    while(fields.MoveNext())
                    {
                        var f = fields.Current;
                        // Fields are matched by their Name attribute. Unknown names are skipped,
                        // and a later field with the same name overwrites an earlier one.
                        string name = f.GetAttribute("Name", string.Empty);

                        switch (name)
                        {
                            case "DocuSignUserID":
                                item.DocuSignUserId = f.Value;
                                break;
                            case "SPUserID":
                                item.SharePointUserId = f.ValueAsInt;
                                break;
                            case "DocuSignEnvelopeID":
                                item.DocuSignEnvelopeID = f.Value;
                                break;
                            case "DocuSignEnvelopeStatus":
                                item.DocuSignEnvelopeStatus =  f.Value;
                                break;
                            case "DocuSignEnvelopeToken":
                                item.DocuSignEnvelopeToken = f.Value;
                                break;
                            case "DocuSignLastStatusCheck":
                                // TryParse leaves lastCheck at DateTime.MinValue when the text
                                // does not parse. The same value also becomes Created, because no
                                // field in this switch supplies a creation time.
                                DateTime lastCheck = DateTime.MinValue;
                                DateTime.TryParse(f.Value, out lastCheck);
                                item.DocuSignLastStatusCheck = lastCheck;
                                item.Created = lastCheck;
                                break;
                            // The source field name is plural but the property is singular.
                            // Several names arrive joined by '|' and FormatStatusItem splits them.
                            case "SPFileNames":
                                item.SPFileName = f.Value;
                                break;
                            case "SPDocumentLibrary":
                                item.SPDocumentLibrary = f.Value;
                                break;
                            case "SPWebUrl":
                                item.SPWebUrl = f.Value;
                                break;
                            case "DocuSignDocument":
                                item.DocuSignDocument = f.Value;
                                break;
                            case "DocuSignRecipients":
                                item.DocuSignRecipients = f.Value;
                                break;
                            case "DocuSignSenderName":
                                item.DocuSignSenderName = f.Value;
                                break;
                        }
                    }

                    items.Add(FormatStatusItem(item));
                }
            }
            catch (Exception)
            {
            }
        }

        // logic for file splitting and sender/recipient cells is repeated
        private StatusListItem FormatStatusItem(StatusListItem item)
        {
            // The text is split on '|'. A single name is only truncated. Two or more names are
            // each truncated and each followed by "<br/>", including the last one. Example:
            // "a.pdf|b.pdf" becomes "a.pdf<br/>b.pdf<br/>".
            var files = item.SPFileName.Split('|');
            String fileNames = String.Empty;
            if (files.Length == 1)
            {
                fileNames = TruncateIfNeeded(item.SPFileName);
            }
            else
            {
                for (int j = 0; j < files.Length; j++)
                {
                    fileNames += TruncateIfNeeded(files[j]) + "<br/>";
                }
            }

            item.SPFileName = fileNames;

            // Recipients get the same '|' to "<br/>" treatment as file names but are never
            // truncated.
            var recipients = item.DocuSignRecipients.Split('|');
            String recipientNames = "";
            if (recipients.Length == 1)
            {
                recipientNames = item.DocuSignRecipients;
            }
            else
            {
                for (int j = 0; j < recipients.Length; j++)
                {
                    recipientNames = recipientNames + recipients[j] + "<br/>";
                }
            }

            item.DocuSignRecipients = recipientNames;

            return item;
        }

        private string TruncateIfNeeded(string filename)
        {
            // Caps names at 32 characters. A 40-character name keeps its first 29 characters and
            // gains "...", for exactly 32. A name of 32 characters or fewer comes back unchanged.
            if (filename.Length > 32)
            {
                return filename.Substring(0, 32 - "...".Length) + "...";
            }
            else
                return filename;
        }
    }
}
