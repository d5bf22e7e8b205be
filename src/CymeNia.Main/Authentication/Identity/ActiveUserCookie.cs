/*
 * Writes, reads and refreshes the "dst" cookie that carries the user as a token from an
 * ITokenEncryptor. Expiry depends on preferences. A user who chose RememberMe and is not on OAuth
 * gets the long timeout. Everyone else gets the short one. All state is static, so timeouts and
 * the clock override set here apply to every caller in the process. Clear resets the preferences
 * cookie and expires the user cookie on the current response.
 */
using DocuSign.Integrations.Authentication.Security;
using Newtonsoft.Json;
using System;
using System.Security;
using System.Web;

namespace DocuSign.Integrations.Authentication.Identity
{
    public class ActiveUserCookie
    {
        public const string CookieName = "dst";
        /// <summary>
        /// 1209600 seconds is 14 days; the 900 below is 15 minutes.
        /// </summary>
        private static int _longCookieSeconds = 1209600;
        private static int _shortCookieSeconds = 900;
        /// <summary>
        /// Once DateOverride sets this, nothing here clears it again.
        /// </summary>
        private static bool _overRideDateTime = false;
        private static DateTime _fixedTime;

        public static int RememberedUserTimeoutSeconds
        {
            get { return _longCookieSeconds; }
            set { _longCookieSeconds = value; }
        }

        public static int NonRememberedUserTimeoutSeconds
        {
            get { return _shortCookieSeconds; }
            set { _shortCookieSeconds = value; }
        }

        private static DateTime DateTimeNow
        {
            get { return _overRideDateTime ? _fixedTime : DateTime.Now; }
        }

        public static void DateOverride(DateTime fixedTime)
        {
            _fixedTime = fixedTime;
            _overRideDateTime = true;
        }

        public static void Create(ActiveUser account, ITokenEncryptor encryptor, HttpResponseBase response, ActiveUserPreferences preferences)
        {
            if (account == null)
                throw new SecurityException("ActiveUser must be established");

            SecurityToken token = encryptor.Encrypt(account);

            HttpCookie cookie = new HttpCookie(CookieName);
            // The expiry is set before the value, and the cookie is added to the response last.
            SetExpiration(preferences, cookie);
            cookie.Value = token.Token;
            response.Cookies.Add(cookie);
        }

        public static ActiveUser BuildFromCookie(ITokenEncryptor encryptor, HttpCookie cookie)
        {
            return encryptor.Decrypt(cookie.Value);
        }

        public static void ExtendSession(HttpCookieCollection cookies,
            HttpCookie cookie,
            ActiveUserPreferences preferences)
        {
            SetExpiration(preferences, cookie);

            // The cookie is added again so the refreshed expiry goes out with the response.
            cookies.Add(cookie);
        }

        public static bool Expiring(HttpCookie cookie)
        {
             // True only for a cookie that is still valid but ends within the short timeout. With
             // 900 seconds, a cookie ending in 10 minutes counts and one ending in 20 does not.
             // The lower bound uses the real clock; the upper bound uses the clock that can be
             // overridden.
             return cookie.Expires > DateTime.Now && cookie.Expires < DateTimeNow.AddSeconds(NonRememberedUserTimeoutSeconds);
        }

        public static void Clear()
        {
            var response = new HttpResponseWrapper(HttpContext.Current.Response);

            // Set the preferences to default
            var preferences = new ActiveUserPreferences() { UseOAuth = false };
            ActiveUserPreferencesCookie.Create(response, preferences);


            if (response.Cookies[CookieName] != null)
            {
                // Setting the expiry to the current time tells the browser to discard the user
                // cookie.
                response.Cookies[CookieName].Expires = DateTime.Now;
            }
        }

        internal static void SetExpiration(ActiveUserPreferences preferences, HttpCookie cookie)
        {
            // OAuth users always get the short lifetime, whatever RememberMe says.
            if (!preferences.UseOAuth && preferences.RememberMe )
                cookie.Expires = DateTimeNow.AddSeconds(RememberedUserTimeoutSeconds);
            else
                cookie.Expires = DateTimeNow.AddSeconds(NonRememberedUserTimeoutSeconds);
        }
    }
}
