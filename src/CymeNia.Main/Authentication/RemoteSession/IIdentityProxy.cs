/*
 * Sign-in flow operations: login page model, password or OAuth-code login, logout, console and
 * identity management, mostly taking an office app value.
 */
using DocuSign.Integrations.Authentication.Identity;

namespace DocuSign.Integrations.Authentication.RemoteSession
{
    public interface IIdentityProxy
    {
        string Console();
        LoginResponse Login(Credentials credentials, string returnUrl, string officeApp);
        LoginModel Login(string returnUrl, string officeApp);
        LoginResponse LoginOAuth(string code, string returnUrl, string error, string officeApp);
        LoginModel Logout(string officeApp);
        string ManageIdentity();
    }
}
