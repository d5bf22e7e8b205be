// SOAP client of the DocuSign API 3.0 (no web methods: the project calls none).
namespace BelmeMex.DSAPI_WebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "APIServiceSoap", Namespace = "http://www.docusign.net/API/3.0")]
    public partial class APIService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public APIService()
        {
            this.Url = "https://demo.docusign.net/api/3.0/api.asmx";
        }
    }
}
