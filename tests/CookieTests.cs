/*
 * Exercises the login cookie and the preferences cookie against an in-memory HttpResponse writing
 * to a StringWriter. Create writes a token through the encryptor with a lifetime taken from the
 * preferences, and BuildFromCookie reads it back with the same encryptor. Expiring, ExtendSession
 * and Clear act on that cookie's expiry. The preferences cookie holds JSON and falls back to
 * defaults when its value can't be read.
 */
using System;
using System.IO;
using System.Web;
using DocuSign.Integrations.Authentication.Identity;
using DocuSign.Integrations.Authentication.Security;
using Xunit;

// J28 ActiveUserCookie and ActiveUserPreferencesCookie, J29 JsonAccountEncryptor.
public class CookieTests
{
    private static readonly ActiveUser User = new ActiveUser { Email = "solo@example.test", AccountId = "1000003", ApiPwd = "secret", Name = "Solo Studio" };
    /// <summary>
    /// xUnit builds a new class instance per test, so each test writes into its own response and
    /// sees no cookies from another.
    /// </summary>
    private readonly HttpResponseWrapper _response = new HttpResponseWrapper(new HttpResponse(new StringWriter()));

    /// <summary>
    /// Expected lifetime in seconds: 1209600 (14 days) with RememberMe alone, 900 (15 minutes) when
    /// UseOAuth is also set.
    /// </summary>
    [Theory]
    [InlineData(true, false, 1209600)]
    [InlineData(true, true, 900)]
    public void CreateWritesTheTokenWithExpiryFromPreferences(bool rememberMe, bool useOAuth, int seconds)
    {
        ActiveUserCookie.Create(User, new JsonAccountEncryptor(), _response, new ActiveUserPreferences { RememberMe = rememberMe, UseOAuth = useOAuth });
        var cookie = _response.Cookies[ActiveUserCookie.CookieName];

        // The lower bound allows up to 60 seconds between Create and this check.
        Assert.InRange((cookie.Expires - DateTime.Now).TotalSeconds, seconds - 60, seconds);
        Assert.Equal("solo@example.test", ActiveUserCookie.BuildFromCookie(new JsonAccountEncryptor(), cookie).Email);
    }

    [Fact]
    public void ExtendSessionAndExpiring()
    {
        var cookie = new HttpCookie(ActiveUserCookie.CookieName) { Expires = DateTime.Now.AddSeconds(60) };
        // A cookie with 60 seconds left counts as expiring; one already past its expiry does not.
        Assert.True(ActiveUserCookie.Expiring(cookie));
        Assert.False(ActiveUserCookie.Expiring(new HttpCookie(ActiveUserCookie.CookieName) { Expires = DateTime.Now.AddSeconds(-1) }));

        var cookies = new HttpCookieCollection();
        // ExtendSession writes a renewed cookie into the given collection, which then no longer
        // counts as expiring.
        ActiveUserCookie.ExtendSession(cookies, cookie, new ActiveUserPreferences { RememberMe = true });

        Assert.False(ActiveUserCookie.Expiring(cookies[ActiveUserCookie.CookieName]));
    }

    [Fact]
    public void ClearExpiresTheTokenAndResetsPreferences()
    {
        var response = new HttpResponse(new StringWriter());
        // Clear works on HttpContext.Current, so a context wrapping the same response must be in
        // place before it runs.
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), response);
        ActiveUserCookie.Create(User, new JsonAccountEncryptor(), new HttpResponseWrapper(response), new ActiveUserPreferences { RememberMe = true });

        ActiveUserCookie.Clear();

        Assert.True(response.Cookies[ActiveUserCookie.CookieName].Expires <= DateTime.Now);
        // Besides expiring the token, Clear rewrites the preferences cookie with UseOAuth false.
        Assert.Contains("\"UseOAuth\":false", response.Cookies[ActiveUserPreferencesCookie.CookieName].Value);
        // Reset so later tests run without this context.
        HttpContext.Current = null;
    }

    [Fact]
    public void PreferencesRoundTripAndBadJsonGivesDefaults()
    {
        ActiveUserPreferencesCookie.Create(_response, new ActiveUserPreferences { OwaEmailAddress = "solo@example.test", RememberMe = true });
        var read = ActiveUserPreferencesCookie.BuildFromCookie(_response.Cookies[ActiveUserPreferencesCookie.CookieName]);
        // An unparseable value yields default preferences instead of throwing.
        var bad = ActiveUserPreferencesCookie.BuildFromCookie(new HttpCookie(ActiveUserPreferencesCookie.CookieName, "not json"));

        Assert.True(read.RememberMe);
        Assert.Equal("solo@example.test", read.OwaEmailAddress);
        Assert.False(bad.RememberMe || bad.UseOAuth);
    }

    [Fact]
    public void EncryptorRoundTripAndPlainJsonFallback()
    {
        var encryptor = new JsonAccountEncryptor();
        var token = encryptor.Encrypt(User).Token;

        Assert.Equal("secret", encryptor.Decrypt(token).ApiPwd);
        // Decrypt also accepts a plain JSON object, not only a token produced by Encrypt.
        Assert.Equal("1000003", encryptor.Decrypt("{\"c\":\"1000003\"}").AccountId);
    }
}
