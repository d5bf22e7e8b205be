using System;
using System.Collections.Generic;
using System.Linq;

namespace DocuSign.Integrations.DocuSignForSharePointMvc.SharePoint
{
	/// <summary>
	/// The recipients of an envelope as kept in the recipients note: StatusRecipient entries separated by '|'
	/// </summary>
	public class StatusRecipients
	{
		public List<StatusRecipient> Recipients { get; private set; }

		public StatusRecipients(string recipientsNote)
		{
			Recipients = new List<StatusRecipient>();
			// A null note throws here. Blank entries, such as the one after a trailing '|', are
			// skipped.
			foreach (var entry in recipientsNote.Split('|'))
			{
				if (!string.IsNullOrWhiteSpace(entry))
				{
					Recipients.Add(new StatusRecipient(entry));
				}
			}
		}

		public string ToDisplayString()
		{
			return string.Join("<br/>", Recipients.Select(r => r.ToDisplayString()));
		}
	}
}
