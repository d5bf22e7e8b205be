// Stand-in for DocuSign's client library (DocuSign.Integrations.Client.dll): the accounts a login belongs to,
// as the in-memory DocuSign service (DocuSignService) returns them.
using Newtonsoft.Json;

namespace DocuSign.Integrations.Client
{
    public class Logins
    {
        public LoginAccount[] LoginAccounts { get; set; }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static Logins FromJson(string json)
        {
            return JsonConvert.DeserializeObject<Logins>(json);
        }
    }

    public class LoginAccount
    {
        public string AccountId { get; set; }
        public string AccountIdGuid { get; set; }
        public string AccountName { get; set; }
        public string UserName { get; set; }
        public string UserId { get; set; }
        public string Email { get; set; }
        public string BaseUrl { get; set; }
    }
}
