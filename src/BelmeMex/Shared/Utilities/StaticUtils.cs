/*
 * Gives the DocuSign application pages shared helpers: it sends log lines to
 * DocuSignLoggingService by level, parses enum names and "name=value" settings strings, and writes
 * the DocuSign API password into the SharePoint Secure Store. The Secure Store write first makes
 * sure the target application exists and then replaces its group credential.
 * SecureStoreApplicationId and SecureStoreFieldName are the names the controller reads back, so
 * both sides must use the same values. None of the helpers keep state between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security;
using Microsoft.BusinessData.Infrastructure.SecureStore;
using Microsoft.Office.SecureStoreService.Server;
using Microsoft.SharePoint;

namespace BelmeMex
{
    /// <summary>
    /// Helpers shared by the DocuSign application pages: logging, conversions and the Secure Store.
    /// </summary>
    public static class StaticUtils
    {
        /// <summary>
        /// The Secure Store target application (and its field) that holds the DocuSign API password.
        /// </summary>
        public const string SecureStoreApplicationId = "DocuSign";
        /// <summary>
        /// The single password-typed field the target application is created with; the credential
        /// collection written below holds one matching entry.
        /// </summary>
        public const string SecureStoreFieldName = "ApiPassword";

        public static void LogMessage(string level, string message)
        {
            // Only the exact, case-sensitive level "error" reaches the error log; any other level,
            // including "Error" or null, is logged as information.
            if (level == "error")
            {
                DocuSignLoggingService.LogError(message);
            }
            else
            {
                DocuSignLoggingService.LogInfo(message);
            }
        }

        public static void LogException(Exception e)
        {
            // Example: an InvalidOperationException with message "x" logs
            // "System.InvalidOperationException (x) occurred with stacktrace ..." at error level.
            LogMessage("error", string.Format("{0} ({1}) occurred with stacktrace {2}", e.GetType(), e.Message, e.StackTrace));
        }

        public static T ConvertToEnum<T>(string value)
        {
            // Matching ignores case, so "production" parses to a member named Production; an
            // unknown or null name throws from Enum.Parse, and a T that is not an enum throws
            // ArgumentException.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Splits "name=value;name=value" into a collection that answers null for a missing name.
        /// </summary>
        public static NameValueCollection SplitString(string value)
        {
            var result = new NameValueCollection();
            // value must not be null; empty segments such as those from ";;" or a trailing ';' are
            // dropped.
            foreach (var pair in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf('=');
                // index > 0 skips pairs with no '=' and pairs with an empty name; "a=1; b =
                // 2;=3;c" gives a="1" and b="2".
                if (index > 0)
                {
                    // Splitting at the first '=' lets a value contain '='; a repeated name keeps
                    // its last value because the indexer overwrites.
                    result[pair.Substring(0, index).Trim()] = pair.Substring(index + 1).Trim();
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the DocuSign API password as the group credential of the "DocuSign" Secure Store application,
        /// creating the application when it does not exist yet.
        /// </summary>
        public static void StoreInSharePointSecureStorage(SPSite site, string password)
        {
            ISecureStore store = new SecureStoreServiceProxy().GetSecureStore(SPServiceContext.GetContext(site));
            try
            {
                // Serves only as an existence check: a missing application throws into the branch
                // below, and other exceptions go to the caller.
                store.GetApplication(SecureStoreApplicationId);
            }
            catch (SecureStoreServiceTargetApplicationNotFoundException)
            {
                // The Group type makes one credential shared by everyone in the users claim, which
                // here is any authenticated user.
                var fields = new List<TargetApplicationField> { new TargetApplicationField(SecureStoreFieldName, true, SecureStoreCredentialType.Password) };
                var admins = new List<SecureStoreServiceClaim> { new SecureStoreServiceClaim("http://schemas.microsoft.com/sharepoint/2009/08/claims/userlogonname", "Windows", @"NT AUTHORITY\network service") };
                var users = new List<SecureStoreServiceClaim> { new SecureStoreServiceClaim("http://sharepoint.microsoft.com/claims/2009/08/isauthenticated", "SecurityTokenService", "True") };
                store.CreateApplication(new TargetApplication(SecureStoreApplicationId, SecureStoreApplicationId, "support@vendor.example", 0, TargetApplicationType.Group, null),
                    fields, new TargetApplicationClaims(admins, users, new List<SecureStoreServiceClaim>()));
            }

            var secret = new SecureString();
            // A null password is stored as an empty credential instead of throwing.
            foreach (var c in password ?? string.Empty)
            {
                secret.AppendChar(c);
            }
            var credentials = new List<ISecureStoreCredential> { new SecureStoreCredential(secret, SecureStoreCredentialType.Password) };
            // Each call replaces the group credential, so the last stored password wins.
            store.SetGroupCredentials(SecureStoreApplicationId, new SecureStoreCredentialCollection(credentials));
        }
    }
}
