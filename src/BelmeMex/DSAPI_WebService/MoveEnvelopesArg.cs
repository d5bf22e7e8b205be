using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class MoveEnvelopesArg
    {
        private string[] envelopeIdsField;

        private string accountIdField;

        private FolderTypeInfo folderFromField;

        private FolderTypeInfo folderToField;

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
        public FolderTypeInfo FolderFrom
        {
            get
            {
                return this.folderFromField;
            }
            set
            {
                this.folderFromField = value;
            }
        }

        /// <remarks/>
        public FolderTypeInfo FolderTo
        {
            get
            {
                return this.folderToField;
            }
            set
            {
                this.folderToField = value;
            }
        }
    }
}
