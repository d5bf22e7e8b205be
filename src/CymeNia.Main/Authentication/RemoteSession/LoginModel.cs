/*
 * Data for showing login: the return URL and Azure sign-in and refresh URLs.
 */
namespace DocuSign.Integrations.Authentication.RemoteSession
{
    public class LoginModel
    {
        public string ReturnUrl { get; set; }
        public string AzureUrl { get; set; }
        public string AzureRefreshTokenUrl { get; set; }
    }
}
