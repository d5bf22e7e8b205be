/*
 * Reads and writes one row of the "DocuSign Account Configuration" list in the given SPWeb,
 * mapping its named columns to and from an AccountListItem. The constructor stores the web and
 * site. Each read of Item runs LoadData again, and UpdateAccountList writes an item's values back.
 * Both methods find the row the same way: they take the first item that GetItems returns with an
 * empty field array, or a new item from AddItem when the list is empty. So the list is used as a
 * single configuration row, and nothing is cached between calls.
 */
using Microsoft.SharePoint;
using System;
using System.Collections.Generic;
using System.Web;
namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// Class AccountModel
    /// </summary>
    public class AccountModel
    {
        /// <summary>
        /// The account identifier column
        /// </summary>
        private const string AccountIDColumn = "Account ID";

        /// <summary>
        /// The user identifier column
        /// </summary>
        private const string UserIDColumn = "User ID";

        /// <summary>
        /// The password column
        /// </summary>
        private const string PasswordColumn = "Password";

        /// <summary>
        /// The login column
        /// </summary>
        private const string LoginColumn = "DocuSign Login";

        /// <summary>
        /// The email subject column
        /// </summary>
        private const string EmailSubjectColumn = "EMail Subject";

        /// <summary>
        /// The email body column
        /// </summary>
        private const string EmailBodyColumn = "EMail Body";

        /// <summary>
        /// The environment column
        /// </summary>
        private const string EnvironmentColumn = "Environment";

        /// <summary>
        /// The envelope warning column
        /// </summary>
        private const string EnvelopeWarningColumn = "Envelope Warning Threshold";

        /// <summary>
        /// The envelope check column
        /// </summary>
        private const string EnvelopeCheckColumn = "Envelope Check Enabled";
        
        /// <summary>
        /// The proxy URL column
        /// </summary>
        private const string ProxyUrlColumn = "Proxy Url";

        /// <summary>
        /// The proxy user column
        /// </summary>
        private const string ProxyUserColumn = "Proxy User";

        /// <summary>
        /// The proxy password column
        /// </summary>
        private const string ProxyPasswordColumn = "Proxy Password";

        /// <summary>
        /// The co c column
        /// </summary>
        private const string CoCColumn = "Certificate of Completion";

        /// <summary>
        /// The user creation column
        /// </summary>
        private const string UserCreationColumn = "DS User Creation Enabled";

        /// <summary>
        /// The document storage column
        /// </summary>
        private const string DocumentStorageColumn = "DocuSign Document Storage";

        /// <summary>
        /// The document storage folder identifier column
        /// </summary>
        private const string DocumentStorageFolderIDColumn = "DocuSign Document Storage Folder ID";

        /// <summary>
        /// The document storage folder title column
        /// </summary>
        private const string DocumentStorageFolderTitleColumn = "DocuSign Document Storage Folder Title";

        /// <summary>
        /// The document storage site title column
        /// </summary>
        private const string DocumentStorageSiteTitleColumn = "DocuSign Document Storage Site Title";

        /// <summary>
        /// The document storage site URL column
        /// </summary>
        private const string DocumentStorageSiteUrlColumn = "DocuSign Document Storage Site Url";

        /// <summary>
        /// The document versioning column
        /// </summary>
        private const string DocumentVersioningColumn = "DocuSign Document Versioning";

        /// <summary>
        /// The document naming convention column
        /// </summary>
        private const string DocumentNamingConventionColumn = "DocuSign Naming Convention";

        /// <summary>
        /// The status refresh column
        /// </summary>
        private const string StatusRefreshColumn = "DocuSign Status Refresh Interval";

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public string Filter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the web.
        /// </summary>
        /// <value>The web.</value>
        private SPWeb Web
        {
            // The web whose Lists collection is searched by title for the configuration list. Only
            // the constructor sets it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the site.
        /// </summary>
        /// <value>The site.</value>
        private SPSite Site
        {
            // Stored by the constructor together with Web.
            get;
            set;
        }

        /// <summary>
        /// The items
        /// </summary>
        List<AccountListItem> items = new List<AccountListItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="T:BelmeMex.Layouts.BelmeMex.AccountModel" /> class.
        /// </summary>
        /// <param name="web">The web.</param>
        /// <param name="site">The site.</param>
        /// <exception cref="System.ArgumentNullException">
        /// spWeb
        /// or
        /// site
        /// </exception>
        public AccountModel(SPWeb web, SPSite site)
        {
            // Both arguments are checked before either is stored, so an instance always holds a
            // non-null web and site.
            if (web == null)
            {
                throw new ArgumentNullException("spWeb");
            }

            if (site == null)
            {
                throw new ArgumentNullException("site");
            }

            this.Web = web;
            this.Site = site;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <value>The item.</value>
        public AccountListItem Item
        {
            get
            {
                // Each get queries the list again. Two reads return separate objects and show any
                // list changes made between them. The result is null when the list is missing or
                // any read fails.
                return this.LoadData();
            }
        }

        /// <summary>
        /// Updates the account list.
        /// </summary>
        /// <param name="item">The item.</param>
        public void UpdateAccountList(AccountListItem item)
        {
            try
            {
                // TryGetList returns null instead of throwing when no list has this title. In that
                // case the update does nothing and reports nothing.
                SPList docuSignAccountConfigurationList = Web.Lists.TryGetList("DocuSign Account Configuration");
                if (docuSignAccountConfigurationList != null)
                {
                    SPListItem docuSignAccountConfigurationListItem = null;

                    // Only the first item of the returned collection is used. If the list holds
                    // several rows, the later ones are neither read nor changed here.
                    SPListItemCollection spco = docuSignAccountConfigurationList.GetItems(new string[0]);
                    if (spco != null && spco.Count > 0)
                    {
                        docuSignAccountConfigurationListItem = spco[0];
                    }
                    else
                    {
                        // When the list has no rows, AddItem creates a new item. It becomes a
                        // saved row only when Update runs below.
                        docuSignAccountConfigurationListItem = docuSignAccountConfigurationList.AddItem();
                    }

                    if (docuSignAccountConfigurationListItem != null)
                    {
                        // The Account ID column takes DocuSignAccountIdGuid, not
                        // DocuSignAccountId. ApiPassword is not written at all, so the Password
                        // column keeps whatever value it already stores.
                        docuSignAccountConfigurationListItem[AccountIDColumn] = item.DocuSignAccountIdGuid;
                        docuSignAccountConfigurationListItem[UserIDColumn] = item.DocuSignUserId;
                        docuSignAccountConfigurationListItem[LoginColumn] = item.Email;
                        docuSignAccountConfigurationListItem[EnvironmentColumn] = item.Environment;
                        // CoC and UserCreationEnabled are stored as their ToString text, "True" or
                        // "False". LoadData reads these same columns back with a direct bool cast.
                        docuSignAccountConfigurationListItem[CoCColumn] = item.CoC.ToString();
                        // A null, empty or whitespace-only proxy URL or user is stored as an empty
                        // string. ProxyPassword is written as given, including null.
                        docuSignAccountConfigurationListItem[ProxyUrlColumn] = !string.IsNullOrWhiteSpace(item.ProxyUrl) ? item.ProxyUrl : string.Empty;
                        docuSignAccountConfigurationListItem[ProxyUserColumn] = !string.IsNullOrWhiteSpace(item.ProxyUser) ? item.ProxyUser : string.Empty;
                        docuSignAccountConfigurationListItem[ProxyPasswordColumn] = item.ProxyPassword;
                        // DocumentStorage, DocumentVersioning, DocumentNamingConvention and
                        // StatusRefresh are written as ints. LoadData unboxes them with (int)
                        // casts.
                        docuSignAccountConfigurationListItem[DocumentStorageColumn] = item.DocumentStorage;
                        docuSignAccountConfigurationListItem[DocumentStorageFolderIDColumn] = item.DocumentStorageFolderID;
                        docuSignAccountConfigurationListItem[DocumentStorageFolderTitleColumn] = item.DocumentStorageFolderTitle;
                        docuSignAccountConfigurationListItem[DocumentStorageSiteTitleColumn] = item.DocumentStorageSiteTitle;
                        docuSignAccountConfigurationListItem[DocumentStorageSiteUrlColumn] = item.DocumentStorageSiteUrl;
                        docuSignAccountConfigurationListItem[DocumentVersioningColumn] = item.DocumentVersioning;
                        docuSignAccountConfigurationListItem[DocumentNamingConventionColumn] = item.DocumentNamingConvention;
                        docuSignAccountConfigurationListItem[StatusRefreshColumn] = item.StatusRefresh;
                        docuSignAccountConfigurationListItem[EmailSubjectColumn] = item.EmailSubject;
                        docuSignAccountConfigurationListItem[EmailBodyColumn] = item.EmailBody;
                        docuSignAccountConfigurationListItem[UserCreationColumn] = item.UserCreationEnabled.ToString();

                        // Update saves all the column assignments above in one call. Until it
                        // runs, neither the new values nor a newly added item reach the list.
                        docuSignAccountConfigurationListItem.Update();
                    }
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack. Callers see the SharePoint
                // error from the lookup, a column assignment or Update unchanged.
                throw;
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <returns>AccountListItem.</returns>
        private AccountListItem LoadData()
        {
            // Uses the same lookup as UpdateAccountList, but any exception is swallowed and the
            // method returns null.
            try
            {
                SPList docuSignAccountConfigurationList = Web.Lists.TryGetList("DocuSign Account Configuration");
                if (docuSignAccountConfigurationList != null)
                {
                    SPListItem docuSignAccountConfigurationListItem = null;

                    SPListItemCollection spco = docuSignAccountConfigurationList.GetItems(new string[0]);
                    if (spco != null && spco.Count > 0)
                    {
                        docuSignAccountConfigurationListItem = spco[0];
                    }
                    else
                    {
                        // This method never calls Update. An item added here is used only for
                        // reading and is not saved to the list.
                        docuSignAccountConfigurationListItem = docuSignAccountConfigurationList.AddItem();
                    }

                    if (docuSignAccountConfigurationListItem != null)
                    {
                        AccountListItem item = new AccountListItem();
                        // String casts accept null, so an empty text column gives a null property.
                        // The bool and int casts below unbox directly and throw when a column is
                        // null or holds another type. For example, a null Certificate of
                        // Completion value makes the (bool) cast throw. The catch then returns
                        // null rather than a partly filled item.
                        item.DocuSignAccountIdGuid = (string)docuSignAccountConfigurationListItem[AccountIDColumn];
                        item.DocuSignUserId = (string)docuSignAccountConfigurationListItem[UserIDColumn];
                        // Only this method fills ApiPassword, from the Password column.
                        // DocuSignAccountId is never set here and stays null.
                        item.ApiPassword = (string)docuSignAccountConfigurationListItem[PasswordColumn];
                        item.Email = (string)docuSignAccountConfigurationListItem[LoginColumn];
                        item.Environment = (string)docuSignAccountConfigurationListItem[EnvironmentColumn];
                        item.CoC = (bool)docuSignAccountConfigurationListItem[CoCColumn];
                        item.EmailSubject = (string)docuSignAccountConfigurationListItem[EmailSubjectColumn];
                        item.EmailBody = (string)docuSignAccountConfigurationListItem[EmailBodyColumn];
                        item.ProxyUrl = (string)docuSignAccountConfigurationListItem[ProxyUrlColumn];
                        item.ProxyUser = (string)docuSignAccountConfigurationListItem[ProxyUserColumn];
                        item.ProxyPassword = (string)docuSignAccountConfigurationListItem[ProxyPasswordColumn];
                        item.DocumentStorage = (int)docuSignAccountConfigurationListItem[DocumentStorageColumn];
                        item.DocumentStorageFolderID = (string)docuSignAccountConfigurationListItem[DocumentStorageFolderIDColumn];
                        item.DocumentStorageFolderTitle = (string)docuSignAccountConfigurationListItem[DocumentStorageFolderTitleColumn];
                        item.DocumentStorageSiteTitle = (string)docuSignAccountConfigurationListItem[DocumentStorageSiteTitleColumn];
                        item.DocumentStorageSiteUrl = (string)docuSignAccountConfigurationListItem[DocumentStorageSiteUrlColumn];
                        item.DocumentVersioning = (int)docuSignAccountConfigurationListItem[DocumentVersioningColumn];
                        item.DocumentNamingConvention = (int)docuSignAccountConfigurationListItem[DocumentNamingConventionColumn];
                        item.StatusRefresh = (int)docuSignAccountConfigurationListItem[StatusRefreshColumn];
                        item.UserCreationEnabled = (bool)docuSignAccountConfigurationListItem[UserCreationColumn];

                        // Reached only when every column read and cast above succeeded.
                        return item;
                    }
                }
            }
            catch (Exception)
            {

            }

            // Reached when the list is missing, no item was obtained, or any exception was caught.
            // Callers of Item must expect null here.
            return null;
        }
    }
}
