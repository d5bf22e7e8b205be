using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class Folder
    {
        private UserInfo folderOwnerField;

        private FolderTypeInfo folderTypeInfoField;

        /// <remarks/>
        public UserInfo FolderOwner
        {
            get
            {
                return this.folderOwnerField;
            }
            set
            {
                this.folderOwnerField = value;
            }
        }

        /// <remarks/>
        public FolderTypeInfo FolderTypeInfo
        {
            get
            {
                return this.folderTypeInfoField;
            }
            set
            {
                this.folderTypeInfoField = value;
            }
        }
    }
}
