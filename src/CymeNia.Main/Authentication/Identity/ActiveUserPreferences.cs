using Newtonsoft.Json;
using System.Web;

// Preferences object to temporary and permanently persist settings
// for the session.

namespace DocuSign.Integrations.Authentication.Identity
{
    /// <summary>
    /// Serialized as JSON into the "dspref" cookie, so renaming a property stops existing cookies
    /// from restoring it.
    /// </summary>
    public class ActiveUserPreferences
    {
        public string OwaEmailAddress { get; set; }
        public string OneDriveUrl { get; set; }
        public bool RememberMe { get; set; }
        public bool UseOAuth { get; set; }
    }
}
