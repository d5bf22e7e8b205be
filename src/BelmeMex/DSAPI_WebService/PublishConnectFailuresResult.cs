using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class PublishConnectFailuresResult
    {
        private string envelopeIdField;

        private string configIdField;

        private string configUrlField;

        private ConnectPublishStatus statusField;

        private string statusMessageField;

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

        /// <remarks/>
        public ConnectPublishStatus Status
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
        public string StatusMessage
        {
            get
            {
                return this.statusMessageField;
            }
            set
            {
                this.statusMessageField = value;
            }
        }
    }
}
