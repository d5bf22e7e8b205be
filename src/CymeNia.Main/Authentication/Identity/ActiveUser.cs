/*
 * Represents the signed-in user as an IIdentity and converts it to and from the client Account
 * type by copying six fields each way. When serialized to JSON it keeps Name plus five fields
 * under one-letter keys. AuthenticationType, IsAuthenticated and AccountInfo are computed and left
 * out of the JSON.
 */
using DocuSign.Integrations.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Principal;

namespace DocuSign.Integrations.Authentication.Identity
{
    public class ActiveUser : IIdentity
    {
        private string _userName = string.Empty;

        /// <summary>
        /// These single-letter keys are what the JSON holds, so renaming them stops earlier JSON
        /// from filling these properties.
        /// </summary>
        [JsonProperty(PropertyName = "a")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "b")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "c")]
        public string AccountId { get; set; }

        [JsonProperty(PropertyName = "d")]
        public string ApiPwd { get; set; }

        [JsonProperty(PropertyName = "e")]
        public string UserId { get; set; }

        [JsonIgnore]
        public string AuthenticationType
        {
            get { return "ds"; }
        }

        [JsonIgnore]
        public bool IsAuthenticated
        {
            // The user counts as authenticated only when an API password is present.
            get { return !string.IsNullOrEmpty(ApiPwd); }
        }

        public string Name
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [JsonIgnore]
        public JObject AccountInfo
        {
            // Builds a new Account from this user on every read and asks it for the account info,
            // so each access repeats that call.
            get { return MapTo(this).GetAccountInfo(); }
        }

        public static ActiveUser MapFrom(Account account)
        {
            var user = new ActiveUser();
            user.Url = account.BaseUrl;
            user.Email = account.Email;
            user.Name = account.AccountName;
            user.AccountId = account.AccountId;
            user.ApiPwd = account.ApiPassword;
            user.UserId = account.UserId;
            return user;
        }

        /// <summary>
        /// Copies the same six fields MapFrom reads, so mapping one way and then back keeps them.
        /// </summary>
        public static Account MapTo(ActiveUser user)
        {
            var account = new Account();
            account.BaseUrl = user.Url;
            account.Email = user.Email;
            account.AccountName = user.Name;
            account.ApiPassword = user.ApiPwd;
            account.UserId = user.UserId;
            account.AccountId = user.AccountId;
            return account;
        }
    }
}
