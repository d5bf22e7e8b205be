/*
 * Turns an ActiveUser into the cookie token string and back again.
 */
using DocuSign.Integrations.Authentication.Identity;

namespace DocuSign.Integrations.Authentication.Security
{
    public interface ITokenEncryptor
    {
        ActiveUser Decrypt(string token);
        SecurityToken Encrypt(ActiveUser account);
    }
}
