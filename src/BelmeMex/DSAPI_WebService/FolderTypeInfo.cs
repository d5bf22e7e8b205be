using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class FolderTypeInfo
    {
        private FolderType folderTypeField;

        private bool folderTypeFieldSpecified;

        private string folderNameField;

        private string folderPathField;

        private string folderIdField;

        /// <remarks/>
        public FolderType FolderType
        {
            get
            {
                return this.folderTypeField;
            }
            set
            {
                this.folderTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FolderTypeSpecified
        {
            get
            {
                return this.folderTypeFieldSpecified;
            }
            set
            {
                this.folderTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string FolderName
        {
            get
            {
                return this.folderNameField;
            }
            set
            {
                this.folderNameField = value;
            }
        }

        /// <remarks/>
        public string FolderPath
        {
            get
            {
                return this.folderPathField;
            }
            set
            {
                this.folderPathField = value;
            }
        }

        /// <remarks/>
        public string FolderId
        {
            get
            {
                return this.folderIdField;
            }
            set
            {
                this.folderIdField = value;
            }
        }
    }
}
