// Stand-in for DocuSign's client library (DocuSign.Integrations.Client.dll), Authorization: exchanges an Azure
// authorization code for a token and maps the token to the user's logged-in DocuSign account. The codes are
// the ones the seed of the in-memory DocuSign service (DocuSignService) gives its users ("azureCode").
using System.Linq;
using System.Security.Authentication;

namespace DocuSign.Integrations.Client.Authorization
{
    public interface IOAuthAuthenticator
    {
        OAuthToken ExecuteRequest(AzureOAuthRequest request);
        Account MapToAccount(OAuthToken token);
    }

    public class AzureOAuthRequest
    {
        public string Code { get; set; }
    }

    public class OAuthToken
    {
        public string AccessToken { get; set; }
    }

    public class AzureOAuthAuthenticator : IOAuthAuthenticator
    {
        public OAuthToken ExecuteRequest(AzureOAuthRequest request)
        {
            lock (DocuSignService.Sync)
            {
                var user = DocuSignService.Users.FirstOrDefault(u => u.azureCode != null && u.azureCode == request.Code);
                if (user == null)
                    throw new AuthenticationException("invalid_grant: the authorization code is not known.");

                var token = new OAuthToken { AccessToken = System.Guid.NewGuid().ToString("N") };
                DocuSignService.Tokens[token.AccessToken] = user;
                return token;
            }
        }

        public Account MapToAccount(OAuthToken token)
        {
            lock (DocuSignService.Sync)
            {
                ServiceUser user;
                if (token == null || token.AccessToken == null || !DocuSignService.Tokens.TryGetValue(token.AccessToken, out user))
                    throw new AuthenticationException("invalid_token: the access token is not known.");

                var account = new Account();
                DocuSignService.Fill(account, DocuSignService.Members.First(m => m.User == user));
                return account;
            }
        }
    }
}
