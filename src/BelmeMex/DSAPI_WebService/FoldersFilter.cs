using System.Xml.Serialization;

namespace BelmeMex.DSAPI_WebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    public class FoldersFilter
    {
        private string accountIdField;

        private bool includeHierarchyField;

        private bool includeHierarchyFieldSpecified;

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
        public bool IncludeHierarchy
        {
            get
            {
                return this.includeHierarchyField;
            }
            set
            {
                this.includeHierarchyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeHierarchySpecified
        {
            get
            {
                return this.includeHierarchyFieldSpecified;
            }
            set
            {
                this.includeHierarchyFieldSpecified = value;
            }
        }
    }
}
