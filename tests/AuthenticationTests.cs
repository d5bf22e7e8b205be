/*
 * Exercises sign-in through one authenticator built from the site configuration, an Azure OAuth
 * authenticator and a fresh memory cache. Password credentials and an Azure code each yield a user
 * with its login accounts. A wrong password throws InvalidCredentialException, and Credentials
 * validation reports one message per bad input.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using DocuSign.Integrations.Authentication.Caching;
using DocuSign.Integrations.Authentication.Identity;
using DocuSign.Integrations.Client.Authorization;
using DocuSign.Integrations.Configuration;
using Xunit;

// J27 OfficeAppAuthenticator, J31 Credentials validation, J32 ActiveUser.AccountInfo (seed: stubs/docusign-seed.json).
public class AuthenticationTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own MemoryCache and
    /// nothing cached by one test reaches another.
    /// </summary>
    private readonly OfficeAppAuthenticator _authenticator =
        new OfficeAppAuthenticator(SiteConfiguration.Instance, new AzureOAuthAuthenticator(), new MemoryCache());

    [Fact]
    public void CredentialsGiveTheUserAndItsLoginAccounts()
    {
        var dto = _authenticator.AuthenticateWith(new Credentials { Email = "admin@example.test", Password = "Admin#2026" });

        Assert.Equal("admin@example.test", dto.User.Email);
        Assert.Equal("1000001", dto.User.AccountId);
        Assert.True(dto.User.IsAuthenticated);
        // The user's AccountId is expected to equal the first login account's ID, and the accounts
        // come back in the order 1000001, 1000002.
        Assert.Equal(new[] { "1000001", "1000002" }, dto.LoginAccounts.Select(a => a.AccountId));
    }

    [Fact]
    public void WrongPasswordThrows()
    {
        Assert.Throws<InvalidCredentialException>(() =>
            _authenticator.AuthenticateWith(new Credentials { Email = "admin@example.test", Password = "wrong" }));
    }

    [Fact]
    public void OAuthTokenFromAzureCodeGivesThatUser()
    {
        // Sign-in takes two steps here: the Azure code is exchanged for a token, and that token
        // then authenticates the way credentials do.
        var token = _authenticator.GetOAuthToken(new AzureOAuthRequest { Code = "azure-code-solo" });
        var dto = _authenticator.AuthenticateWith(token);

        Assert.Equal("solo@example.test", dto.User.Email);
        Assert.Equal("Solo Studio", dto.LoginAccounts.Single().AccountName);
    }

    [Fact]
    public void AccountInfoIsTheLoggedInAccount()
    {
        var user = _authenticator.AuthenticateWith(new Credentials { Email = "solo@example.test", Password = "Solo#2026" }).User;

        Assert.Equal("Solo Studio", (string)user.AccountInfo["accountName"]);
    }

    [Theory]
    [InlineData("", "pw", "The email address is required.")]
    [InlineData("not-an-email", "pw", "The email address is not valid.")]
    public void CredentialsValidationMessagesComeFromStrings(string email, string password, string message)
    {
        var credentials = new Credentials { Email = email, Password = password };
        var results = new List<ValidationResult>();
        // Passing true checks every property's attributes. Single then requires that an empty
        // email gives only the required message, without the format message as well.
        Validator.TryValidateObject(credentials, new ValidationContext(credentials), results, true);

        Assert.Equal(message, results.Single().ErrorMessage);
    }
}
