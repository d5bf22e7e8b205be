using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class Envelope
    {
        private string transactionIDField;

        private bool asynchronousField;

        private bool asynchronousFieldSpecified;

        private string accountIdField;

        private Document[] documentsField;

        private Recipient[] recipientsField;

        private Tab[] tabsField;

        private string subjectField;

        private string emailBlurbField;

        private SigningLocationCode signingLocationField;

        private bool signingLocationFieldSpecified;

        private CustomField[] customFieldsField;

        private VaultingOptions vaultingOptionsField;

        private bool autoNavigationField;

        private bool autoNavigationFieldSpecified;

        private bool envelopeIdStampingField;

        private bool envelopeIdStampingFieldSpecified;

        private bool authoritativeCopyField;

        private bool authoritativeCopyFieldSpecified;

        private Notification notificationField;

        private Attachment[] envelopeAttachmentField;

        private bool enforceSignerVisibilityField;

        private bool enforceSignerVisibilityFieldSpecified;

        private bool enableWetSignField;

        private bool enableWetSignFieldSpecified;

        private bool allowMarkupField;

        private bool allowMarkupFieldSpecified;

        private EventNotification eventNotificationField;

        private bool allowReassignField;

        private bool allowReassignFieldSpecified;

        private string brandIdField;

        private bool brandLockField;

        private bool brandLockFieldSpecified;

        private string accessibilityField;

        /// <remarks/>
        public string TransactionID
        {
            get
            {
                return this.transactionIDField;
            }
            set
            {
                this.transactionIDField = value;
            }
        }

        /// <remarks/>
        public bool Asynchronous
        {
            get
            {
                return this.asynchronousField;
            }
            set
            {
                this.asynchronousField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AsynchronousSpecified
        {
            get
            {
                return this.asynchronousFieldSpecified;
            }
            set
            {
                this.asynchronousFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string AccountId
        {
            get
            {
                return this.accountIdField;
            }
            set
            {
                this.accountIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Document[] Documents
        {
            get
            {
                return this.documentsField;
            }
            set
            {
                this.documentsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Recipient[] Recipients
        {
            get
            {
                return this.recipientsField;
            }
            set
            {
                this.recipientsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Tab[] Tabs
        {
            get
            {
                return this.tabsField;
            }
            set
            {
                this.tabsField = value;
            }
        }

        /// <remarks/>
        public string Subject
        {
            get
            {
                return this.subjectField;
            }
            set
            {
                this.subjectField = value;
            }
        }

        /// <remarks/>
        public string EmailBlurb
        {
            get
            {
                return this.emailBlurbField;
            }
            set
            {
                this.emailBlurbField = value;
            }
        }

        /// <remarks/>
        public SigningLocationCode SigningLocation
        {
            get
            {
                return this.signingLocationField;
            }
            set
            {
                this.signingLocationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SigningLocationSpecified
        {
            get
            {
                return this.signingLocationFieldSpecified;
            }
            set
            {
                this.signingLocationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public CustomField[] CustomFields
        {
            get
            {
                return this.customFieldsField;
            }
            set
            {
                this.customFieldsField = value;
            }
        }

        /// <remarks/>
        public VaultingOptions VaultingOptions
        {
            get
            {
                return this.vaultingOptionsField;
            }
            set
            {
                this.vaultingOptionsField = value;
            }
        }

        /// <remarks/>
        public bool AutoNavigation
        {
            get
            {
                return this.autoNavigationField;
            }
            set
            {
                this.autoNavigationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoNavigationSpecified
        {
            get
            {
                return this.autoNavigationFieldSpecified;
            }
            set
            {
                this.autoNavigationFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool EnvelopeIdStamping
        {
            get
            {
                return this.envelopeIdStampingField;
            }
            set
            {
                this.envelopeIdStampingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvelopeIdStampingSpecified
        {
            get
            {
                return this.envelopeIdStampingFieldSpecified;
            }
            set
            {
                this.envelopeIdStampingFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool AuthoritativeCopy
        {
            get
            {
                return this.authoritativeCopyField;
            }
            set
            {
                this.authoritativeCopyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthoritativeCopySpecified
        {
            get
            {
                return this.authoritativeCopyFieldSpecified;
            }
            set
            {
                this.authoritativeCopyFieldSpecified = value;
            }
        }

        /// <remarks/>
        public Notification Notification
        {
            get
            {
                return this.notificationField;
            }
            set
            {
                this.notificationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Attachment[] EnvelopeAttachment
        {
            get
            {
                return this.envelopeAttachmentField;
            }
            set
            {
                this.envelopeAttachmentField = value;
            }
        }

        /// <remarks/>
        public bool EnforceSignerVisibility
        {
            get
            {
                return this.enforceSignerVisibilityField;
            }
            set
            {
                this.enforceSignerVisibilityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnforceSignerVisibilitySpecified
        {
            get
            {
                return this.enforceSignerVisibilityFieldSpecified;
            }
            set
            {
                this.enforceSignerVisibilityFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool EnableWetSign
        {
            get
            {
                return this.enableWetSignField;
            }
            set
            {
                this.enableWetSignField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableWetSignSpecified
        {
            get
            {
                return this.enableWetSignFieldSpecified;
            }
            set
            {
                this.enableWetSignFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool AllowMarkup
        {
            get
            {
                return this.allowMarkupField;
            }
            set
            {
                this.allowMarkupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowMarkupSpecified
        {
            get
            {
                return this.allowMarkupFieldSpecified;
            }
            set
            {
                this.allowMarkupFieldSpecified = value;
            }
        }

        /// <remarks/>
        public EventNotification EventNotification
        {
            get
            {
                return this.eventNotificationField;
            }
            set
            {
                this.eventNotificationField = value;
            }
        }

        /// <remarks/>
        public bool AllowReassign
        {
            get
            {
                return this.allowReassignField;
            }
            set
            {
                this.allowReassignField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowReassignSpecified
        {
            get
            {
                return this.allowReassignFieldSpecified;
            }
            set
            {
                this.allowReassignFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string BrandId
        {
            get
            {
                return this.brandIdField;
            }
            set
            {
                this.brandIdField = value;
            }
        }

        /// <remarks/>
        public bool BrandLock
        {
            get
            {
                return this.brandLockField;
            }
            set
            {
                this.brandLockField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BrandLockSpecified
        {
            get
            {
                return this.brandLockFieldSpecified;
            }
            set
            {
                this.brandLockFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string Accessibility
        {
            get
            {
                return this.accessibilityField;
            }
            set
            {
                this.accessibilityField = value;
            }
        }
    }
}
