/*
 * Holds the installation's settings as plain properties: account credentials, the email subject
 * and body templates, the envelope-count warning, proxy details, and how completed documents are
 * stored, named and versioned. It also carries site, library and folder choice lists with their
 * selected indexes for picking a storage location. The constructor sets most settings to defaults,
 * so a new instance can be used before anything is loaded into it. The public static strings hold
 * the titles of the configuration list and its columns. The three virtual Statement properties
 * turn the storage enums into short sentences for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelmeMex
{
    /// <summary>
    /// DSConfig contains all settings required for the installation to be properly configured.
    /// </summary>
    public class DSConfig
    {
        /// <summary>
        /// Bracketed tokens such as [FileName] stay as literal text, because nothing in this class
        /// replaces them. The body uses \n line breaks to give a sender line, the request and a
        /// sign-off.
        /// </summary>
        public const string DEFAULT_EMAIL_SUBJECT = "Please DocuSign [FileName]";
        public const string DEFAULT_EMAIL_BODY = "SENT TO YOU BY: [UserName] [Email] with the DocuSign Electronic Signature Service\nI am sending you this request for your electronic signature, please review and electronically sign by following the link below.\n\nThank You,\n[UserName] [Email]";
        /// <summary>
        /// Default for EnvelopeWarningThreshold. The constructor copies this value and the two
        /// flags below into their properties. Because these are consts, their values are compiled
        /// into any assembly that references them.
        /// </summary>
        public const int DEFAULT_ENVELOPE_THRESHOLD = 25;
        public const bool DEFAULT_ENVELOPE_CHECK_ENABLED = true;
        public const bool DEFAULT_USER_CREATION_ENABLED = true;

        // DocuSignAccountInformation
        public string AccountId { get; set; }
        public string SystemSendUserId { get; set; }
        public string SystemSendPassword { get; set; }
        public string Email { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
        public bool PerformEnvelopeCheck { get; set; }
        public int EnvelopeWarningThreshold { get; set; }
        public DSApiAccess.DocuSignEnv DSEnvironment { get; set; }
        public DateTime LastStatusUpdate { get; set; }

        // Proxy, CoC and DS User creation
        public string ProxyUrl { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public bool IncludeCoC { get; set; }
        public bool UserCreationEnabled { get; set; }
        
        // Completed Doc Storage
        public enum CompletedDocumentLocation
        {
            /// <summary>
            /// Members start at 1, so the default value 0 of this type matches no member.
            /// SelectedCompletedDocStatement sends such a value to its default branch, which gives
            /// the same text as DocuSignFolder.
            /// </summary>
            DocuSignFolder = 1,       // i.e. "Store a copy of the completed document in SharePoint in a dedicated folder"
            OriginalFolder = 2,       // i.e. "Store a copy of the completed document in SharePoint in the folder in which the original document was located"
            CustomLocation = 3,       // i.e. "Store a copy of the completed document in SharePoint in a location that I select now (from a site, library, and folder selection)" 
        }
        public enum CompletedDocumentNaming
        {
            /// <summary>
            /// Numbering starts at 1 here too. The constructor sets Timestamp explicitly, so a new
            /// instance never holds the unnamed value 0 for naming.
            /// </summary>
            Timestamp = 1,
            Recipients = 2,
            Sender = 3
        }
        public enum CompletedDocumentVersioning
        {
            /// <summary>
            /// The constructor does not assign DocumentVersioning, so a new instance holds 0, which
            /// matches neither member. SelectedVersioningStatement shows that value as "New
            /// document" through its default branch.
            /// </summary>
            NewDocument = 1,
            NewVersion = 2
        }
        public CompletedDocumentNaming DocumentNamingScheme { get; set; }
        public CompletedDocumentVersioning DocumentVersioning { get; set; }
        public virtual string OriginalFolderUrl { get; set; }
        /// <summary>
        /// The constructor also leaves this at 0, which SelectedCompletedDocStatement shows as the
        /// dedicated-folder sentence.
        /// </summary>
        public CompletedDocumentLocation DocumentStorage { get; set; }
        public string SelectedFolderTitle { get; set; }
        /// <summary>
        /// For CustomLocation, SelectedCompletedDocStatement prints this ID rather than
        /// DocumentStorageFolderTitle.
        /// </summary>
        public string DocumentStorageFolderID { get; set; }
        public string DocumentStorageFolderTitle { get; set; }
        public string DocumentStorageSiteTitle { get; set; }
        public string DocumentStorageSiteUrl { get; set; }
        /// <summary>
        /// The constructor does not set this, so it is 0 until assigned.
        /// </summary>
        public int StatusRefresh { get; set; }

        // SelectDocumentStorageLocation structures aren't saved in the list
        public IEnumerable<System.Web.UI.WebControls.ListItem> SiteList { get; set; }
        public IEnumerable<System.Web.UI.WebControls.ListItem> LibraryList { get; set; }
        public IEnumerable<System.Web.UI.WebControls.ListItem> FolderList { get; set; }
        public string[] SiteSelectedIndex { get; set; }
        public string[] LibrarySelectedIndex { get; set; }
        public string[] FolderSelectedIndex { get; set; }

        // Lists to store account info -- used to build the UI
        public static string AccountListName = "DocuSign Account Configuration";
        public static string AccountIDColumn = "Account ID";
        public static string UserIDColumn = "User ID";
        public static string PasswordColumn = "Password";
        public static string LoginColumn = "DocuSign Login";
        public static string EmailSubjectColumn = "EMail Subject";
        public static string EmailBodyColumn = "EMail Body";
        public static string EnvironmentColumn = "Environment";
        public static string EnvelopeWarningColumn = "Envelope Warning Threshold";
        public static string EnvelopeCheckColumn = "Envelope Check Enabled";
        public static string ProxyUrlColumn = "Proxy Url";
        public static string ProxyUserColumn = "Proxy User";
        public static string ProxyPasswordColumn = "Proxy Password";
        public static string CoCColumn = "Certificate of Completion";
        public static string UserCreationColumn = "DS User Creation Enabled";

        // Lists to store completed document settings in
        public static string DocumentStorageColumn = "DocuSign Document Storage";
        public static string DocumentStorageFolderIDColumn = "DocuSign Document Storage Folder ID";
        public static string DocumentStorageFolderTitleColumn = "DocuSign Document Storage Folder Title";
        public static string DocumentStorageSiteTitleColumn = "DocuSign Document Storage Site Title";
        public static string DocumentStorageSiteUrlColumn = "DocuSign Document Storage Site Url";
        public static string DocumentVersioningColumn = "DocuSign Document Versioning";
        public static string DocumentNamingConventionColumn = "DocuSign Naming Convention";

        // Lists to store status refresh settings in
        public static string StatusRefreshColumn = "DocuSign Status Refresh Interval";

        /// <summary>
        /// Any value other than Recipients or Sender, including an unnamed enum value, falls to
        /// "Timestamp", so the result is never empty.
        /// </summary>
        public virtual string SelectedNamingSchemeStatement
        {
            get
            {
                switch (DocumentNamingScheme)
                {
                    case CompletedDocumentNaming.Recipients:
                        return "Recipient name(s)";
                    case CompletedDocumentNaming.Sender:
                        return "Sender name";
                    case CompletedDocumentNaming.Timestamp:
                    default:
                        return "Timestamp";

                }
            }
        }
        public virtual string SelectedVersioningStatement
        {
            get
            {
                switch (DocumentVersioning)
                {
                    case CompletedDocumentVersioning.NewVersion:
                        return "New version";
                    case CompletedDocumentVersioning.NewDocument:
                    default:
                        return "New document";
                }
            }
        }
        /// <summary>
        /// CustomLocation formats the raw folder ID. With the constructor's empty ID the result is
        /// "Stored in " with nothing after it. OriginalFolder and the default branch return fixed
        /// sentences.
        /// </summary>
        public virtual string SelectedCompletedDocStatement
        {
            get
            {
                switch (DocumentStorage)
                {
                    case CompletedDocumentLocation.OriginalFolder:
                        return "Stored as a new document in the originating document library";
                    case CompletedDocumentLocation.CustomLocation:
                        return string.Format("Stored in {0}", DocumentStorageFolderID);
                    case CompletedDocumentLocation.DocuSignFolder:
                    default:
                        return "Stored in a dedicated folder in the originating document library";

                }
            }
        }

        /// <summary>
        /// Constructor initializes the settings with their default values.
        /// </summary>
        public DSConfig()
        {
            // Text settings start as empty strings rather than null, so callers can read or join
            // them without null checks. LastStatusUpdate starts at DateTime.MinValue and
            // DSEnvironment starts at NotSet.
            AccountId = string.Empty;
            SystemSendUserId = string.Empty;
            SystemSendPassword = string.Empty;
            Email = string.Empty;
            EmailSubject = DEFAULT_EMAIL_SUBJECT;
            EmailBody = DEFAULT_EMAIL_BODY;
            PerformEnvelopeCheck = DEFAULT_ENVELOPE_CHECK_ENABLED;
            EnvelopeWarningThreshold = DEFAULT_ENVELOPE_THRESHOLD;
            DSEnvironment = DSApiAccess.DocuSignEnv.NotSet;
            LastStatusUpdate = DateTime.MinValue;

            ProxyUrl = string.Empty;
            ProxyUser = string.Empty;
            ProxyPassword = string.Empty;
            IncludeCoC = false;

            SelectedFolderTitle = string.Empty;
            DocumentStorageSiteUrl = string.Empty;
            DocumentStorageSiteTitle = string.Empty;
            DocumentStorageFolderID = string.Empty;
            DocumentStorageFolderTitle = string.Empty;
            OriginalFolderUrl = string.Empty;

            DocumentNamingScheme = CompletedDocumentNaming.Timestamp;
            
            UserCreationEnabled = DEFAULT_USER_CREATION_ENABLED;

            LibraryList = new List<System.Web.UI.WebControls.ListItem>();
            FolderList = new List<System.Web.UI.WebControls.ListItem>();
        }
    }
}
