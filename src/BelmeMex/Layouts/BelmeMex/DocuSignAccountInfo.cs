namespace BelmeMex.Layouts.BelmeMex
{
	/// <summary>
	///     Helper class that maintains DocuSign API credentials information for a DocuSign account.
	///     This object is to keep track of multiple DocuSign accounts a single login credentials might have.
	/// </summary>
	internal class DocuSignAccountInfo
	{
		/// <summary>
		///     DocuSign account login user name.
		///     <para>Unlike email, user name might start with a capital letter.</para>
		/// </summary>
		public string UserName { get; private set; }

		/// <summary>
		///     DocuSign account login User ID GUID.
		///     <para>Different Users have different account user ID GUIDs (even if they have the same login email).</para>
		/// </summary>
		public string UserId { get; private set; }

		/// <summary>
		///     DocuSign login email.
		/// </summary>
		public string UserEmail { get; private set; }

		/// <summary>
		///     DocuSign account ID GUID.
		///     <para>Logins that have the same email might have more than one account ID GUIDs.</para>
		/// </summary>
		public string AccountIdGuid { get; private set; }

		/// <summary>
		///     Password stored in an encrypted value
		/// </summary>
		public string EncryptedPassword { get; private set; }

		/// <summary>
		///     Initializes a new instance of the <see cref="DocuSignAccountInfo" /> class.
		/// </summary>
		/// <param name="info">
		///     DocuSign Login info from account and password.
		/// </param>
		public DocuSignAccountInfo(DocuSign.Integrations.Client.Account info)
		{
			// Only identity fields are copied. Neither constructor sets EncryptedPassword, so it
			// stays null here.
			UserName = info.UserName;
			UserId = info.UserId;
			UserEmail = info.Email;
			// Converted to text so AccountIdGuid holds a string, the same form the Logins
			// constructor stores.
			AccountIdGuid = info.AccountIdGuid.ToString();
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="DocuSignAccountInfo" /> class.
		/// </summary>
		/// <param name="info">
		///     Logins information.
		/// </param>
		/// <param name="accountIndex">Index of the account.</param>
		public DocuSignAccountInfo(DocuSign.Integrations.Client.Logins info, int accountIndex)
		{
			// accountIndex must be a valid index into LoginAccounts. Every field below reads the
			// same entry, so all four values describe one account of this login.
			UserName = info.LoginAccounts[accountIndex].UserName;
			UserId = info.LoginAccounts[accountIndex].UserId;
			UserEmail = info.LoginAccounts[accountIndex].Email;
			AccountIdGuid = info.LoginAccounts[accountIndex].AccountIdGuid;
		}
	}
}
