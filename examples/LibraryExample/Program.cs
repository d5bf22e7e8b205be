/*
 * Exercises the authentication, cookie, encryption, cache, validation and configuration classes in
 * one pass and prints each result to the console. Main builds one authenticator and signs in with
 * it once. Later sections reuse that signed-in user for the cookies, the encryptor and the account
 * info, so they depend on that first sign-in returning an account. Cookies are written into
 * in-memory responses whose output goes to a StringWriter. The Clear step installs a temporary
 * current HttpContext and removes it afterwards. Describe and Hours only format results for
 * printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Web;
using DocuSign.Integrations.Authentication.Caching;
using DocuSign.Integrations.Authentication.Identity;
using DocuSign.Integrations.Authentication.RemoteSession;
using DocuSign.Integrations.Authentication.Security;
using DocuSign.Integrations.Client.Authorization;
using DocuSign.Integrations.Configuration;
using Newtonsoft.Json;

namespace LibraryExample
{
    /// <summary>
    /// Runs the jobs of the authentication (CymeNia.Main) and configuration (DocuSign.Integrations.Configuration)
    /// libraries against the DocuSign stand-in seeded from stubs/docusign-seed.json (App.config names it) and prints
    /// each result.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Outside an ASP.NET host, Mono's System.Web resolves the request of HttpContext.Current (used by
            // ActiveUserCookie.Clear) only when the domain has the application folder an ASP.NET host gives it.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");

            // This one authenticator serves both the password sign-ins and the OAuth code exchange
            // below; its MemoryCache is separate from the one exercised in the cache section.
            var authenticator = new OfficeAppAuthenticator(SiteConfiguration.Instance, new AzureOAuthAuthenticator(), new MemoryCache());

            Console.WriteLine("J27 OfficeAppAuthenticator");
            // Later sections read admin.User, so they all depend on this call returning an
            // account.
            var admin = authenticator.AuthenticateWith(new Credentials { Email = "admin@example.test", Password = "Admin#2026" });
            Console.WriteLine("  admin@example.test / Admin#2026 -> " + Describe(admin));
            try
            {
                // A wrong password is expected to throw InvalidCredentialException; only that type
                // is caught, so any other exception ends Main.
                authenticator.AuthenticateWith(new Credentials { Email = "admin@example.test", Password = "Wrong#2026" });
            }
            catch (InvalidCredentialException e)
            {
                Console.WriteLine("  admin@example.test / Wrong#2026 -> " + e.GetType().Name + ": " + e.Message);
            }
            // The code is exchanged for a token, and that token is then passed to AuthenticateWith
            // in place of credentials.
            var token = authenticator.GetOAuthToken(new AzureOAuthRequest { Code = "azure-code-solo" });
            Console.WriteLine("  Azure code azure-code-solo -> token " + token.AccessToken);
            Console.WriteLine("  token -> " + Describe(authenticator.AuthenticateWith(token)));

            Console.WriteLine("J28 ActiveUserCookie, ActiveUserPreferencesCookie");
            // Only this response's Cookies collection is read afterwards. The wrapper hands the
            // cookie classes an HttpResponseBase over it.
            var response = new HttpResponse(new StringWriter());
            var wrapper = new HttpResponseWrapper(response);
            var encryptor = new JsonAccountEncryptor();
            var remembered = new ActiveUserPreferences { RememberMe = true, OwaEmailAddress = admin.User.Email };
            ActiveUserCookie.Create(admin.User, encryptor, wrapper, remembered);
            // Create writes through the wrapper, so the cookie is fetched from the underlying
            // response by its name.
            var cookie = response.Cookies[ActiveUserCookie.CookieName];
            Console.WriteLine("  Create (remember me) -> cookie dst expires in " + Hours(cookie) + " h, expiring: " + ActiveUserCookie.Expiring(cookie));
            Console.WriteLine("  BuildFromCookie -> " + ActiveUserCookie.BuildFromCookie(encryptor, cookie).Email);
            // The next line reads cookie again without fetching it, so the printed expiry is
            // whatever ExtendSession left on this same object.
            ActiveUserCookie.ExtendSession(response.Cookies, cookie, new ActiveUserPreferences { UseOAuth = true });
            Console.WriteLine("  ExtendSession (OAuth) -> expires in " + Hours(cookie) + " h, expiring: " + ActiveUserCookie.Expiring(cookie));
            ActiveUserPreferencesCookie.Create(wrapper, remembered);
            var preferences = ActiveUserPreferencesCookie.BuildFromCookie(response.Cookies[ActiveUserPreferencesCookie.CookieName]);
            Console.WriteLine("  preferences read back -> " + JsonConvert.SerializeObject(preferences));
            // Shows what BuildFromCookie returns for a value that is not JSON.
            var defaults = ActiveUserPreferencesCookie.BuildFromCookie(new HttpCookie(ActiveUserPreferencesCookie.CookieName, "not json"));
            Console.WriteLine("  preferences cookie 'not json' -> " + JsonConvert.SerializeObject(defaults));

            // Clear works on the response of the current request.
            var current = new HttpResponse(new StringWriter());
            // Clear takes no response argument, so a current context wrapping a fresh response
            // must be in place before it runs.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), current);
            // A cookie is created in this response first so that Clear has one to expire.
            ActiveUserCookie.Create(admin.User, encryptor, new HttpResponseWrapper(current), remembered);
            ActiveUserCookie.Clear();
            // An expiry at or before local now counts as expired; the preferences cookie's value
            // is printed to show what Clear leaves in it.
            Console.WriteLine("  Clear -> dst expired: " + (current.Cookies[ActiveUserCookie.CookieName].Expires <= DateTime.Now)
                + ", dspref = " + current.Cookies[ActiveUserPreferencesCookie.CookieName].Value);
            // Reset so the remaining sections run without a current context, as the earlier ones
            // did.
            HttpContext.Current = null;

            Console.WriteLine("J29 JsonAccountEncryptor");
            var encrypted = encryptor.Encrypt(admin.User).Token;
            // Only the first 40 characters are printed; Substring throws if the token is shorter
            // than that.
            Console.WriteLine("  Encrypt -> " + encrypted.Substring(0, 40) + "...");
            Console.WriteLine("  Decrypt -> " + encryptor.Decrypt(encrypted).Email + ", account " + encryptor.Decrypt(encrypted).AccountId);
            // Decrypt is also given plain JSON instead of an encrypted token, and the printed
            // Email shows what it takes from that input.
            Console.WriteLine("  Decrypt plain JSON {\"b\":\"solo@example.test\"} -> " + encryptor.Decrypt("{\"b\":\"solo@example.test\"}").Email);

            Console.WriteLine("J30 MemoryCache");
            var cache = new MemoryCache();
            // Four items are pushed, each under its own key, before any is popped.
            foreach (var key in new[] { "state-1", "state-2", "state-3", "state-4" })
                cache.Push("data of " + key, key);
            Console.WriteLine("  push state-1..4 -> items " + cache.ItemsInCache() + ", peak " + cache.PeakCount());
            // The pops run in the order state-2, state-1, state-4, leaving only state-3 untouched;
            // the next line's Get of state-2 shows the result for a key already popped.
            Console.WriteLine("  pop state-2 -> '" + cache.Pop("state-2") + "', pop state-1 -> '" + cache.Pop("state-1") + "', pop state-4 -> '" + cache.Pop("state-4") + "'");
            Console.WriteLine("  get state-3 -> '" + cache.Get("state-3") + "', get state-2 -> '" + cache.Get("state-2") + "'");
            // ItemsInCache and PeakCount after this push compare the current count with the
            // earlier four-item high, and the dump lists keys in date order.
            cache.Push("data of state-5", "state-5");
            Console.WriteLine("  push state-5 -> items " + cache.ItemsInCache() + ", peak " + cache.PeakCount()
                + ", by date: " + string.Join(", ", cache.GetCacheDumpByDate().Select(i => i.CacheKey)));

            Console.WriteLine("J31 Credentials validation");
            // Three cases: no email, an email with no @, and no password.
            foreach (var credentials in new[] { new Credentials { Password = "x" }, new Credentials { Email = "admin-at-example", Password = "x" }, new Credentials { Email = "admin@example.test" } })
            {
                var results = new List<ValidationResult>();
                // Passing true checks every validation attribute, not only Required ones. results
                // collects all the messages, so several failures print on one line.
                Validator.TryValidateObject(credentials, new ValidationContext(credentials), results, true);
                Console.WriteLine("  email '" + credentials.Email + "', password '" + credentials.Password + "' -> " + string.Join(" ", results.Select(r => r.ErrorMessage)));
            }

            Console.WriteLine("J32 ActiveUser.AccountInfo");
            // AccountInfo is a Json.NET token, printed on one line by Formatting.None.
            Console.WriteLine("  " + admin.User.Email + " -> " + admin.User.AccountInfo.ToString(Formatting.None));

            Console.WriteLine("J33 SiteConfiguration");
            var config = SiteConfiguration.Instance;
            // The first lookup loads the value; the CurrentConfiguration read right after shows
            // the same key in the held set.
            Console.WriteLine("  Site.Name -> " + config.GetConfigurationValue("Site.Name") + " (then from cache: " + config.CurrentConfiguration()["Site.Name"] + ")");
            // Adding 1 proves the typed overload returns an int: a string would concatenate to the
            // text followed by 1 instead.
            Console.WriteLine("  Site.MaxUploads as int -> " + (config.GetConfigurationValue<int>("Site.MaxUploads") + 1) + " after adding 1");
            Console.WriteLine("  Site.OAuthEnabled as bool -> " + config.GetConfigurationValue<bool>("Site.OAuthEnabled"));
            // The enum is printed as both its number and its name, showing which member the
            // conversion picked.
            Console.WriteLine("  Site.LoginFailure as LoginStatus -> " + (int)config.GetConfigurationValue<LoginStatus>("Site.LoginFailure") + " (" + config.GetConfigurationValue<LoginStatus>("Site.LoginFailure") + ")");
            config.AddConfiguration("Site.Name", "Renamed Portal");
            // This read shows whether AddConfiguration overrides the value loaded earlier; the
            // sorted dump after it lists every key then held.
            Console.WriteLine("  AddConfiguration Site.Name -> " + config.GetConfigurationValue("Site.Name"));
            Console.WriteLine("  CurrentConfiguration -> " + string.Join(", ", config.CurrentConfiguration().OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
            // The URL has a scheme, a non-default port and a path, so the printout shows which of
            // these GetHostUrl keeps.
            Console.WriteLine("  GetHostUrl(https://portal.example.test:8443/app/page) -> " + config.GetHostUrl(new Uri("https://portal.example.test:8443/app/page")));
        }

        private static string Describe(AccountDTO dto)
        {
            // The login accounts are joined with semicolons, each one printed as its id, name and
            // base URL.
            return dto.User.Email + ", account " + dto.User.AccountId + " (" + dto.User.Name + "), authenticated " + dto.User.IsAuthenticated
                + ", login accounts: " + string.Join("; ", dto.LoginAccounts.Select(a => a.AccountId + " " + a.AccountName + " " + a.BaseUrl));
        }

        private static string Hours(HttpCookie cookie)
        {
            // Hours left until expiry, measured from local now, to two decimals. For example, a
            // cookie expiring 36 hours ahead prints about 36.00, and an expired cookie prints a
            // negative number.
            return (cookie.Expires - DateTime.Now).TotalHours.ToString("0.00");
        }
    }
}
