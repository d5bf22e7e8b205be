namespace DocuSign.Integration.LorleLia.Installer.SharePoint
{
    using System;
    using Microsoft.SharePoint;

    /// <summary>
    /// Model class for the Account data
    /// </summary>
    public class AccountModel
    {
        #region Fields

        /// <summary>
        /// List item column for the account ID
        /// </summary>
        private const string AccountIDColumn = "Account ID";

        /// <summary>
        /// List item column for the user name
        /// </summary>
        private const string UserIDColumn = "User ID";

        /// <summary>
        /// List item column for the password
        /// </summary>
        private const string PasswordColumn = "Password";

        /// <summary>
        /// List item column for the Login
        /// </summary>
        private const string LoginColumn = "DocuSign Login";

        /// <summary>
        /// List item column for the email subject
        /// </summary>
        private const string EmailSubjectColumn = "EMail Subject";

        /// <summary>
        /// List item column for the email body
        /// </summary>
        private const string EmailBodyColumn = "EMail Body";

        /// <summary>
        /// List item column for the environment
        /// </summary>
        private const string EnvironmentColumn = "Environment";

        /// <summary>
        /// List item column for the envelope warning threshold
        /// </summary>
        private const string EnvelopeWarningColumn = "Envelope Warning Threshold";

        /// <summary>
        /// List item column for the envelope check enabled flag
        /// </summary>
        private const string EnvelopeCheckColumn = "Envelope Check Enabled";

        /// <summary>
        /// List item column for the Proxy URL
        /// </summary>
        private const string ProxyUrlColumn = "Proxy Url";

        /// <summary>
        /// List item column for the Proxy User field
        /// </summary>
        private const string ProxyUserColumn = "Proxy User";

        /// <summary>
        /// List item column for the Proxy password
        /// </summary>
        private const string ProxyPasswordColumn = "Proxy Password";

        /// <summary>
        /// List item column for the Certificate of Completion
        /// </summary>
        private const string CoCColumn = "Certificate of Completion";

        /// <summary>
        /// List item column for the Document Storage
        /// </summary>
        private const string DocumentStorageColumn = "DocuSign Document Storage";

        /// <summary>
        /// List item column for the Document Storage Folder ID
        /// </summary>
        private const string DocumentStorageFolderIDColumn = "DocuSign Document Storage Folder ID";

        /// <summary>
        /// List item column for the Document Storage Folder Title
        /// </summary>
        private const string DocumentStorageFolderTitleColumn = "DocuSign Document Storage Folder Title";

        /// <summary>
        /// List item column for the Document Storage Site Title
        /// </summary>
        private const string DocumentStorageSiteTitleColumn = "DocuSign Document Storage Site Title";

        /// <summary>
        /// List item column for the Document Storage Site Urk
        /// </summary>
        private const string DocumentStorageSiteUrlColumn = "DocuSign Document Storage Site Url";

        /// <summary>
        /// List item column for the Document Versioning
        /// </summary>
        private const string DocumentVersioningColumn = "DocuSign Document Versioning";

        /// <summary>
        /// List item column for the Document Naming Convention
        /// </summary>
        private const string DocumentNamingConventionColumn = "DocuSign Naming Convention";
        /// <summary>
        /// List item column for the Status Refresh Interval
        /// </summary>
        private const string StatusRefreshColumn = "DocuSign Status Refresh Interval";
        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the parent SharePoint web
        /// </summary>
        private SPWeb Web { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountModel" /> class
        /// </summary>
        /// <param name="web">The parent SharePoint web</param>
        public AccountModel(SPWeb web)
        {
            if (web == null)
            {
                throw new ArgumentNullException("spWeb");
            }

            this.Web = web;
        }

        #endregion



        #region Public Methods

        /// <summary>
        /// Gets the account information
        /// </summary>
        public AccountListItem Item
        {
            // Every read of Item queries SharePoint again and returns a new object, or null.
            get
            {
                return this.LoadData();
            }
        }
        /// <summary>
        /// Writes to the single configuration item, which is the list's first item or a new one if
        /// the list is empty. Nothing happens if the list does not exist.
        /// </summary>
        public void UpdateAccountList(AccountListItem item)
        {
            try
            {
                // The list title must match exactly; TryGetList returns null rather than throwing
                // when the list is absent.
                SPList list = this.Web.Lists.TryGetList("DocuSign Account Configuration");
                if (list != null)
                {
                    SPListItem spItem = null;
                    SPListItemCollection items = list.GetItems();
                    if (items != null && items.Count > 0)
                    {
                        spItem = items[0];
                    }
                    else
                    {
                        spItem = list.AddItem();
                    }

                    if (spItem != null)
                    {
                        // Columns are indexed by field name, and a name with no matching field
                        // throws, which propagates to the caller.
                        spItem[AccountIDColumn] = item.DocuSignAccountIdGuid;

                        spItem[UserIDColumn] = item.DocuSignUserId;

                        // The Password column is not written here, so the stored API password
                        // stays as it is.
                        spItem[LoginColumn] = item.Email;

                        spItem[EnvironmentColumn] = item.Environment;

                        spItem[CoCColumn] = item.CoC.ToString();

                        // Blank or whitespace proxy values are stored as empty strings.
                        spItem[ProxyUrlColumn] = !string.IsNullOrWhiteSpace(item.ProxyUrl) ? item.ProxyUrl : string.Empty;

                        spItem[ProxyUserColumn] = !string.IsNullOrWhiteSpace(item.ProxyUser) ? item.ProxyUser : string.Empty;

                        spItem[ProxyPasswordColumn] = item.ProxyPassword;

                        spItem[EmailSubjectColumn] = item.EmailSubject;

                        spItem[EmailBodyColumn] = item.EmailBody;

                        spItem[DocumentStorageColumn] = item.DocumentStorage;

                        spItem[DocumentStorageFolderIDColumn] = item.DocumentStorageFolderID;

                        spItem[DocumentStorageFolderTitleColumn] = item.DocumentStorageFolderTitle;

                        spItem[DocumentStorageSiteTitleColumn] = item.DocumentStorageSiteTitle;

                        spItem[DocumentStorageSiteUrlColumn] = item.DocumentStorageSiteUrl;

                        spItem[DocumentVersioningColumn] = item.DocumentVersioning;

                        spItem[DocumentNamingConventionColumn] = item.DocumentNamingConvention;
                        spItem[StatusRefreshColumn] = item.StatusRefresh;
                        spItem[UserCreationColumn] = item.UserCreationEnabled;
                        // Nothing persists until Update; a new item from AddItem becomes the first
                        // item on later calls.
                        spItem.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the current configuration data
        /// </summary>
        /// <returns>The configuration</returns>
        private AccountListItem LoadData()
        {
            // LoadData never throws: a missing list or any failure while reading fields gives
            // null.
            try
            {
                SPList list = this.Web.Lists.TryGetList("DocuSign Account Configuration");
                if (list != null)
                {
                    SPListItem spItem = null;
                    SPListItemCollection items = list.GetItems();
                    if (items != null && items.Count > 0)
                    {
                        spItem = items[0];
                    }
                    else
                    {
                        // This item is never saved, so its fields are empty; the int casts below
                        // then throw, and with an empty list Item is null.
                        spItem = list.AddItem();
                    }

                    if (spItem != null)
                    {
                        AccountListItem item = new AccountListItem();
                        item.DocuSignAccountIdGuid = (string)spItem[AccountIDColumn];

                        item.DocuSignUserId = (string)spItem[UserIDColumn];

                        item.ApiPassword = (string)spItem[PasswordColumn];

                        item.Email = (string)spItem[LoginColumn];

                        // Convert.ToString turns a missing value into an empty string, whereas the
                        // (string) casts leave null.
                        item.CoC = Convert.ToString(spItem[CoCColumn]);

                        item.EmailSubject = (string)spItem[EmailSubjectColumn];

                        item.EmailBody = (string)spItem[EmailBodyColumn];

                        item.ProxyUrl = (string)spItem[ProxyUrlColumn];

                        item.ProxyUser = (string)spItem[ProxyUserColumn];

                        item.ProxyPassword = (string)spItem[ProxyPasswordColumn];


                        // Unboxing needs the field to hold a boxed Int32; null or any other
                        // numeric type throws, and the method then returns null.
                        item.DocumentStorage = (int)spItem[DocumentStorageColumn];

                        item.DocumentStorageFolderID = (string)spItem[DocumentStorageFolderIDColumn];

                        item.DocumentStorageFolderTitle = (string)spItem[DocumentStorageFolderTitleColumn];

                        item.DocumentStorageSiteTitle = (string)spItem[DocumentStorageSiteTitleColumn];

                        item.DocumentStorageSiteUrl = (string)spItem[DocumentStorageSiteUrlColumn];

                        item.DocumentVersioning = (int)spItem[DocumentVersioningColumn];

                        item.DocumentNamingConvention = (int)spItem[DocumentNamingConventionColumn];
                        item.StatusRefresh = (int)spItem[StatusRefreshColumn];
                        item.UserCreationEnabled = Convert.ToString(spItem[UserCreationColumn]);
                        return item;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return null;
        }

        #endregion
        /// <summary>
        /// A static field is initialized before any instance uses it, so declaring it after the
        /// methods has no effect on order.
        /// </summary>
        private static string UserCreationColumn = "DS User Creation Enabled";

    }
}
