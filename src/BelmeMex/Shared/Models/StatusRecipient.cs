using System;
using DocuSign.Integrations.Client;


namespace DocuSign.Integrations.DocuSignForSharePointMvc.SharePoint
{
	/// <summary>
	/// Represents a recipient in the form name;email;status
	/// </summary>
	public class StatusRecipient
	{
		public string Email { get; private set; }
		public string UserName { get; private set; }
		public string Status { get; private set; }


		/// <summary>
		/// Initializes a new instance of the <see cref="StatusRecipient"/> class.
		/// </summary>
		/// <param name="statusRecipientString">The status recipient.</param>
		/// <exception cref="System.ArgumentNullException">statusRecipientString</exception>
		public StatusRecipient(string statusRecipientString)
		{
			if (string.IsNullOrEmpty(statusRecipientString))
			{
				throw new ArgumentNullException("statusRecipientString");
			}
			// Status starts empty so input with fewer than three parts still has a non-null
			// status; Email stays null when only a name is given.
			Status = string.Empty;
			var components = statusRecipientString.Split(';');
			// Parts after the third are ignored, so "n;e;Sent;x" gives status "Sent".
			if (components.Length >= 3)
			{
				Status = components[2].Trim();
				Email = components[1].Trim();
			}
			else if (components.Length == 2)
			{//just email
				Email = components[1].Trim();
			}

			UserName = components[0].Trim();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusRecipient"/> class.
		/// </summary>
		/// <param name="signer">The signer.</param>
		/// <exception cref="System.ArgumentNullException">signer</exception>
		public StatusRecipient(Signer signer)
		{
			if (signer == null)
			{
				throw new ArgumentNullException("statusRecipient");
			}
			Status = signer.status;
			Email = signer.email;
			UserName = signer.name;
		}

		public override string ToString()
		{
			// Same layout the string constructor parses; a null Email or Status is written as
			// empty, so parsing it back gives empty strings, not null.
			return UserName + ";" + Email + ";" + Status;
		}

		public string ToDisplayString()
		{
			return UserName;
		}
	}
}
