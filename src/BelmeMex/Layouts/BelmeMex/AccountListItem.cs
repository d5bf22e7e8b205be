using System;
using System.Web;

namespace BelmeMex.Layouts.BelmeMex
{
    /// <summary>
    /// Class that holds account configuration data AccountListItem
    /// </summary>
    public class AccountListItem
    {
        /// <summary>
        /// Gets or sets a value indicating whether coc.
        /// </summary>
        /// <value>
        /// <c>true</c> if coc; otherwise, <c>false</c>.
        /// </value>
        public bool CoC { get; set; }

        /// <summary>
        /// Gets or sets the environment.
        /// </summary>
        /// <value>
        /// The environment.
        /// </value>
        public string Environment { get; set; }

        /// <summary>
        /// Gets or sets the docu sign account identifier unique identifier.
        /// </summary>
        /// <value>
        /// The docu sign account identifier unique identifier.
        /// </value>
        public string DocuSignAccountIdGuid { get; set; }

        /// <summary>
        /// Gets or sets the docu sign account identifier.
        /// </summary>
        /// <value>
        /// The docu sign account identifier.
        /// </value>
        public string DocuSignAccountId { get; set; }

        /// <summary>
        /// Gets or sets the api password.
        /// </summary>
        /// <value>
        /// The api password.
        /// </value>
        public string ApiPassword { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the email subject.
        /// </summary>
        /// <value>
        /// The email subject.
        /// </value>
        public string EmailSubject { get; set; }

        /// <summary>
        /// Gets or sets the email body.
        /// </summary>
        /// <value>
        /// The email body.
        /// </value>
        public string EmailBody { get; set; }

        /// <summary>
        /// Gets or sets the docu sign user identifier.
        /// </summary>
        /// <value>
        /// The docu sign user identifier.
        /// </value>
        public string DocuSignUserId { get; set; }

        /// <summary>
        /// Gets or sets the proxy URL.
        /// </summary>
        /// <value>
        /// The proxy URL.
        /// </value>
        public string ProxyUrl { get; set; }

        /// <summary>
        /// Gets or sets the proxy user.
        /// </summary>
        /// <value>
        /// The proxy user.
        /// </value>
        public string ProxyUser { get; set; }

        /// <summary>
        /// Gets or sets the proxy password.
        /// </summary>
        /// <value>
        /// The proxy password.
        /// </value>
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Gets or sets the document storage.
        /// </summary>
        /// <value>
        /// The document storage.
        /// </value>
        public int DocumentStorage { get; set; }

        /// <summary>
        /// Gets or sets the document storage folder identifier.
        /// </summary>
        /// <value>
        /// The document storage folder identifier.
        /// </value>
        public string DocumentStorageFolderID { get; set; }

        /// <summary>
        /// Gets or sets the document storage folder title.
        /// </summary>
        /// <value>
        /// The document storage folder title.
        /// </value>
        public string DocumentStorageFolderTitle { get; set; }

        /// <summary>
        /// Gets or sets the document storage site title.
        /// </summary>
        /// <value>
        /// The document storage site title.
        /// </value>
        public string DocumentStorageSiteTitle { get; set; }

        /// <summary>
        /// Gets or sets the document storage site URL.
        /// </summary>
        /// <value>
        /// The document storage site URL.
        /// </value>
        public string DocumentStorageSiteUrl { get; set; }

        /// <summary>
        /// Gets or sets the document versioning.
        /// </summary>
        /// <value>
        /// The document versioning.
        /// </value>
        public int DocumentVersioning { get; set; }

        /// <summary>
        /// Gets or sets the document naming convention.
        /// </summary>
        /// <value>
        /// The document naming convention.
        /// </value>
        public int DocumentNamingConvention { get; set; }

        /// <summary>
        /// Gets or sets the status refresh.
        /// </summary>
        /// <value>
        /// The status refresh.
        /// </value>
        public int StatusRefresh { get; set; }

        /// <summary>
        /// Gets or sets the user creation.
        /// </summary>
        /// <value>
        /// The user creation.
        /// </value>
        public bool UserCreationEnabled { get; set; }
    }
}
