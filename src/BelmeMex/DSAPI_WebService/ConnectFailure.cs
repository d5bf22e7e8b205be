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
    public class ConnectFailure
    {
        private string envelopeIdField;

        private string accountIdField;

        private System.DateTime failedField;

        private System.DateTime retriedField;

        private bool retriedFieldSpecified;

        private int retryCountField;

        private EnvelopeStatusCode envelopeStatusField;

        private string senderField;

        private string emailField;

        private string subjectField;

        private string errorField;

        private string configIdField;

        private string configUrlField;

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
        public System.DateTime Failed
        {
            get
            {
                return this.failedField;
            }
            set
            {
                this.failedField = value;
            }
        }

        /// <remarks/>
        public System.DateTime Retried
        {
            get
            {
                return this.retriedField;
            }
            set
            {
                this.retriedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetriedSpecified
        {
            get
            {
                return this.retriedFieldSpecified;
            }
            set
            {
                this.retriedFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int RetryCount
        {
            get
            {
                return this.retryCountField;
            }
            set
            {
                this.retryCountField = value;
            }
        }

        /// <remarks/>
        public EnvelopeStatusCode EnvelopeStatus
        {
            get
            {
                return this.envelopeStatusField;
            }
            set
            {
                this.envelopeStatusField = value;
            }
        }

        /// <remarks/>
        public string Sender
        {
            get
            {
                return this.senderField;
            }
            set
            {
                this.senderField = value;
            }
        }

        /// <remarks/>
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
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
        public string Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }

        /// <remarks/>
        public string ConfigId
        {
            get
            {
                return this.configIdField;
            }
            set
            {
                this.configIdField = value;
            }
        }

        /// <remarks/>
        public string ConfigUrl
        {
            get
            {
                return this.configUrlField;
            }
            set
            {
                this.configUrlField = value;
            }
        }
    }
}
