/*
 * Login outcome: the next URL, the status, a model for redisplaying on error, and the accounts.
 */
using DocuSign.Integrations.Client;

namespace DocuSign.Integrations.Authentication.RemoteSession
{
    public class LoginResponse
    {
        public string DestinationUrl { get; set; }
        public LoginStatus Status { get; set; }
        public LoginModel ErrorModel { get; set; }
        public LoginAccount[] LoginAccounts { get; set; }
    }
}
