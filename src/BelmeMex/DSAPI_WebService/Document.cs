using System.Xml.Serialization;
using System.ComponentModel; // need for [DefaultValue(false)]

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class Document
    {
        private string idField;

        private string nameField;

        private byte[] pDFBytesField;

        private string passwordField;

        private bool transformPdfFieldsField;

        private string fileExtensionField;

        private MatchBox[] matchBoxesField;

        private string attachmentDescriptionField;

        public Document()
        {
            this.transformPdfFieldsField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] PDFBytes
        {
            get
            {
                return this.pDFBytesField;
            }
            set
            {
                this.pDFBytesField = value;
            }
        }

        /// <remarks/>
        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        [DefaultValue(false)]
        public bool TransformPdfFields
        {
            get
            {
                return this.transformPdfFieldsField;
            }
            set
            {
                this.transformPdfFieldsField = value;
            }
        }

        /// <remarks/>
        public string FileExtension
        {
            get
            {
                return this.fileExtensionField;
            }
            set
            {
                this.fileExtensionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public MatchBox[] MatchBoxes
        {
            get
            {
                return this.matchBoxesField;
            }
            set
            {
                this.matchBoxesField = value;
            }
        }

        /// <remarks/>
        public string AttachmentDescription
        {
            get
            {
                return this.attachmentDescriptionField;
            }
            set
            {
                this.attachmentDescriptionField = value;
            }
        }
    }
}
