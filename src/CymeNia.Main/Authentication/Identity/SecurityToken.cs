/*
 * Holds the token string that ActiveUserCookie stores as the cookie value.
 */
namespace DocuSign.Integrations.Authentication.Identity
{
    public class SecurityToken
    {
        public string Token { get; set; }
    }
}
