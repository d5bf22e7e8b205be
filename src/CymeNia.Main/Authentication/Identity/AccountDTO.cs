/*
 * Pairs the signed-in user with the login accounts returned for them.
 */
using DocuSign.Integrations.Client;

namespace DocuSign.Integrations.Authentication.Identity
{
    public class AccountDTO
    {
        public ActiveUser User { get; set; }
        public LoginAccount[] LoginAccounts { get; set; }
    }
}
