using System;

namespace BelmeMex
{
    /// <summary>
    /// This class is used to gather information about the DocuSign user sending emails.
    /// It's not saved to the SPList, so isn't part of DSConfig.
    /// </summary>
    public class DSSendingUserInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string DocuSignUserID { get; set; }
        public string Attributes { get; set; }

        /// <summary>
        /// Every property starts as an empty string rather than null.
        /// </summary>
        public DSSendingUserInfo()
        {
            FirstName = "";
            LastName = "";
            Email = "";
            Password = "";
            DocuSignUserID = "";
            Attributes = "";
        }

        /// <summary>
        /// GetFullName returns the users full name without extra whitespace
        /// </summary>
        /// <returns>A string containing the full name</returns>
        public string GetFullName()
        {
            // Trim drops the separator space when one part is empty, so FirstName "Ann" with an
            // empty LastName gives "Ann", not "Ann ".
            return (FirstName + " " + LastName).Trim();
        }
    }
}
