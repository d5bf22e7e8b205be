/*
 * Sign-in form input. Email and Password are required, Email must be a valid address, and error
 * messages come from the Strings resources.
 */
using System.ComponentModel.DataAnnotations;

namespace DocuSign.Integrations.Authentication.Identity
{
    public class Credentials
    {
        [Required(ErrorMessageResourceType = typeof(Strings), ErrorMessageResourceName = "EmailRequired")]
        [EmailAddress(ErrorMessageResourceType = typeof(Strings), ErrorMessageResourceName = "EmailInvalid")]
        public string Email { get; set; }

        public string OwaEmailAddress { get; set; }

        [Required(ErrorMessageResourceType = typeof(Strings), ErrorMessageResourceName = "PasswordRequired")]
        public string Password { get; set; }

        /// <summary>
        /// Not validated; it has no annotations.
        /// </summary>
        public bool RememberMe { get; set; }
    }
}
