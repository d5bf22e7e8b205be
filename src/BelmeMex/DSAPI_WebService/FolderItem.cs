using System;
using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class FolderItem
    {
        private string envelopeIdField;

        private EnvelopeStatusCode statusField;

        private string ownerField;

        private string senderNameField;

        private string senderEmailField;

        private string senderCompanyField;

        private RecipientStatus[] recipientStatusesField;

        private CustomField[] customFieldsField;

        private System.DateTime createdField;

        private bool createdFieldSpecified;

        private System.DateTime sentField;

        private bool sentFieldSpecified;

        private System.DateTime completedField;

        private bool completedFieldSpecified;

        private string subjectField;

        /// <remarks/>
        public string EnvelopeId
        {
            get
            {
                return this.envelopeIdField;
            }
            set
            {
                this.envelopeIdField = value;
            }
        }

        /// <remarks/>
        public EnvelopeStatusCode Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public string Owner
        {
            get
            {
                return this.ownerField;
            }
            set
            {
                this.ownerField = value;
            }
        }

        /// <remarks/>
        public string SenderName
        {
            get
            {
                return this.senderNameField;
            }
            set
            {
                this.senderNameField = value;
            }
        }

        /// <remarks/>
        public string SenderEmail
        {
            get
            {
                return this.senderEmailField;
            }
            set
            {
                this.senderEmailField = value;
            }
        }

        /// <remarks/>
        public string SenderCompany
        {
            get
            {
                return this.senderCompanyField;
            }
            set
            {
                this.senderCompanyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public RecipientStatus[] RecipientStatuses
        {
            get
            {
                return this.recipientStatusesField;
            }
            set
            {
                this.recipientStatusesField = value;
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
        public System.DateTime Created
        {
            get
            {
                return this.createdField;
            }
            set
            {
                this.createdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedSpecified
        {
            get
            {
                return this.createdFieldSpecified;
            }
            set
            {
                this.createdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime Sent
        {
            get
            {
                return this.sentField;
            }
            set
            {
                this.sentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SentSpecified
        {
            get
            {
                return this.sentFieldSpecified;
            }
            set
            {
                this.sentFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime Completed
        {
            get
            {
                return this.completedField;
            }
            set
            {
                this.completedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompletedSpecified
        {
            get
            {
                return this.completedFieldSpecified;
            }
            set
            {
                this.completedFieldSpecified = value;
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
    }
}
