/*
 * Carries one site's DocuSign account settings as plain properties, with no logic.
 * DeploymentManager fills the account fields from a DocuSign login and hands the whole object to
 * SharePointClient before a run.
 */
namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// The DocuSign account settings the installer writes to each site's "DocuSign Account Configuration" list
    /// </summary>
    public class AccountListItem
    {
        /// <summary>
        /// Boolean settings such as this one and UserCreationEnabled are kept as strings, for
        /// example "True".
        /// </summary>
        public string CoC { get; set; }

        public string Environment { get; set; }

        public string DocuSignAccountIdGuid { get; set; }

        public string DocuSignUserId { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Filled by DeploymentManager.FillSettings from the login's result, not typed in.
        /// </summary>
        public string ApiPassword { get; set; }

        public string EmailSubject { get; set; }

        public string EmailBody { get; set; }

        public string ProxyUrl { get; set; }

        public string ProxyUser { get; set; }

        public string ProxyPassword { get; set; }

        /// <summary>
        /// This setting and DocumentVersioning and DocumentNamingConvention are numeric codes, not
        /// names.
        /// </summary>
        public int DocumentStorage { get; set; }

        public string DocumentStorageFolderID { get; set; }

        public string DocumentStorageFolderTitle { get; set; }

        public string DocumentStorageSiteTitle { get; set; }

        public string DocumentStorageSiteUrl { get; set; }

        public int DocumentVersioning { get; set; }

        public int DocumentNamingConvention { get; set; }

        public int StatusRefresh { get; set; }

        public string UserCreationEnabled { get; set; }
    }
}
