using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class PublishConnectFailuresFilter
    {

        private string accountIdField;

        private bool synchronousField;

        private bool synchronousFieldSpecified;

        private string[] envelopeIdsField;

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
        public bool Synchronous
        {
            get
            {
                return this.synchronousField;
            }
            set
            {
                this.synchronousField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SynchronousSpecified
        {
            get
            {
                return this.synchronousFieldSpecified;
            }
            set
            {
                this.synchronousFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("EnvelopeId", IsNullable = false)]
        public string[] EnvelopeIds
        {
            get
            {
                return this.envelopeIdsField;
            }
            set
            {
                this.envelopeIdsField = value;
            }
        }
    }
}
