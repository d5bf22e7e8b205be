/*
 * Saves preferences as plain JSON in the "dspref" cookie and reads them back, falling back to
 * defaults.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace DocuSign.Integrations.Authentication.Identity
{
    public class ActiveUserPreferencesCookie
    {
        public const string CookieName = "dspref";

        public static void Create(HttpResponseBase response, ActiveUserPreferences preferences)
        {
            // A null preferences object writes no cookie at all.
            if (preferences == null)
                return;

            var json = JsonConvert.SerializeObject(preferences);

            HttpCookie cookie = new HttpCookie(CookieName);
            // DateTime.MaxValue keeps the cookie effectively permanent.
            cookie.Expires = DateTime.MaxValue;
            cookie.Value = json;
            response.Cookies.Add(cookie);
        }

        public static ActiveUserPreferences BuildFromCookie(HttpCookie cookie)
        {
            var preferences = new ActiveUserPreferences() { RememberMe = false, UseOAuth = false };

            if (cookie == null)
                return preferences;

            // Malformed JSON is ignored and the defaults are kept. A literal null value, however,
            // comes back as null.
            try
            {
                preferences = JsonConvert.DeserializeObject<ActiveUserPreferences>(cookie.Value);
            }
            catch (Exception)
            {
            }

            return preferences;
        }
    }
}
