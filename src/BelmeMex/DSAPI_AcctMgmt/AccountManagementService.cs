// SOAP client of the DocuSign Account Management service (no web methods: the project calls none).
namespace BelmeMex.DSAPI_AcctMgmt
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "AccountManagementServiceSoap", Namespace = "http://www.docusign.net/API/AccountManagement")]
    public partial class AccountManagementService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public AccountManagementService()
        {
            this.Url = "https://demo.docusign.net/api/3.0/accountmanagement.asmx";
        }
    }
}
