/*
 * Authenticates either with email and password or with an OAuth token. Each path yields an
 * AccountDTO built from an Account. The password path logs in directly on a new Account. The token
 * path gets its Account from the OAuth authenticator. Both then call GetUserConsoleView and read
 * LoginAccounts from the account. Token requests are passed straight to the OAuth authenticator.
 */
using DocuSign.Integrations.Authentication.Caching;
using DocuSign.Integrations.Client;
using DocuSign.Integrations.Client.Authorization;
using DocuSign.Integrations.Configuration;
using System.Security.Authentication;
using System.Security.Cryptography;

namespace DocuSign.Integrations.Authentication.Identity
{
    public class OfficeAppAuthenticator : IAuthenticator
    {
        private readonly ISiteConfiguration _config;
        private readonly IOAuthAuthenticator _oauth;
        private readonly IUserStateCache _userStateCache;

        public OfficeAppAuthenticator(ISiteConfiguration config, IOAuthAuthenticator oauth, IUserStateCache userStateCache)
        {
            _config = config;
            _oauth = oauth;
            _userStateCache = userStateCache;
        }

        public AccountDTO AuthenticateWith(Credentials credentials)
        {
            var account = new Account();
            account.Email = credentials.Email;
            account.Password = credentials.Password;

            // A failed login throws rather than returning null, so callers must handle
            // InvalidCredentialException.
            if (!account.Login())
                throw new InvalidCredentialException();

            account.GetUserConsoleView();

            return new AccountDTO()
            {
                User = ActiveUser.MapFrom(account),
                LoginAccounts = account.LoginAccounts.LoginAccounts
            };
        }

        public AccountDTO AuthenticateWith(OAuthToken token)
        {
            // No Login call on this path; the token mapping supplies the account.
            var account = _oauth.MapToAccount(token);
            account.GetUserConsoleView();

            return new AccountDTO()
            {
                User = ActiveUser.MapFrom(account),
                LoginAccounts = account.LoginAccounts.LoginAccounts
            };
        }

        public OAuthToken GetOAuthToken(AzureOAuthRequest request)
        {
            return _oauth.ExecuteRequest(request);
        }
    }
}
