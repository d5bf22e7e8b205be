/*
 * Turns a password login or an OAuth token into an account, and obtains that token.
 */
using DocuSign.Integrations.Client.Authorization;

namespace DocuSign.Integrations.Authentication.Identity
{
    public interface IAuthenticator
    {
        AccountDTO AuthenticateWith(Credentials credentials);
        AccountDTO AuthenticateWith(OAuthToken token);
        OAuthToken GetOAuthToken(AzureOAuthRequest request);
    }
}
