// Stand-in for DocuSign's client library (DocuSign.Integrations.Client.dll): a DocuSign login and its account,
// answered by the in-memory DocuSign service (DocuSignService) instead of DocuSign's REST API.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace DocuSign.Integrations.Client
{
    public class Account
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string UserId { get; set; }
        public string AccountId { get; set; }
        public Guid AccountIdGuid { get; set; }
        public string AccountName { get; set; }
        public string BaseUrl { get; set; }
        public string ApiPassword { get; set; }
        public Logins LoginAccounts { get; set; }
        public Error RestError { get; set; }

        /// <summary>Checks Email with Password (or ApiPassword) and fills the account; a preset AccountId picks one of the user's accounts.</summary>
        public bool Login()
        {
            var member = Authenticate();
            if (member == null)
                return false;

            DocuSignService.Fill(this, member);
            return true;
        }

        public string GetUserConsoleView()
        {
            var member = Authenticate();
            return member == null ? null : DocuSignService.BaseAddress + "/console/" + member.Account.accountId;
        }

        public JObject GetAccountInfo()
        {
            var member = Authenticate();
            if (member == null)
                return null;

            lock (DocuSignService.Sync)
            {
                var account = member.Account;
                return new JObject
                {
                    ["accountId"] = account.accountId,
                    ["accountIdGuid"] = account.accountIdGuid,
                    ["accountName"] = account.accountName,
                    ["currentPlanId"] = account.planId,
                    ["distributorCode"] = account.distributorCode,
                    ["members"] = DocuSignService.Members.Count(m => m.Account == account),
                    ["billingPeriodEnvelopesSent"] = DocuSignService.Envelopes.Values.Count(e => e.Account == account && e.Status == "sent"),
                    ["billingPeriodEnvelopesAllowed"] = account.billingPeriodEnvelopesAllowed,
                    ["billingPeriodEndDate"] = account.billingPeriodEndDate
                };
            }
        }

        /// <summary>Creates a new account named AccountName whose admin is Email/Password/UserName, and logs it in.</summary>
        public bool Create(string distributorCode, string planId)
        {
            lock (DocuSignService.Sync)
            {
                if (DocuSignService.FindUser(Email) != null)
                {
                    RestError = new Error { message = "A DocuSign user with the email " + Email + " already exists." };
                    return false;
                }

                var account = new ServiceAccount
                {
                    accountId = (DocuSignService.Accounts.Select(a => long.Parse(a.accountId)).DefaultIfEmpty(1000000).Max() + 1).ToString(),
                    accountIdGuid = Guid.NewGuid().ToString(),
                    accountName = AccountName,
                    planId = planId,
                    distributorCode = distributorCode
                };
                var user = new ServiceUser { email = Email, password = Password, userName = UserName ?? Email, userId = Guid.NewGuid().ToString() };
                DocuSignService.Accounts.Add(account);
                DocuSignService.Users.Add(user);
                DocuSignService.Fill(this, DocuSignService.AddMember(user, account));
                return true;
            }
        }

        /// <summary>Adds the user (new, or an existing DocuSign user by email) as a member of this logged-in account.</summary>
        public bool AddUser(NewUser newUser)
        {
            var member = Authenticate();
            if (member == null)
                return false;

            lock (DocuSignService.Sync)
            {
                var user = DocuSignService.FindUser(newUser.email);
                if (user != null && DocuSignService.Members.Any(m => m.User == user && m.Account == member.Account))
                {
                    RestError = new Error { message = "Member Email and User Name already exists for the account." };
                    return false;
                }

                if (user == null)
                {
                    user = new ServiceUser
                    {
                        email = newUser.email,
                        password = newUser.password,
                        userId = Guid.NewGuid().ToString(),
                        userName = newUser.userName ?? (newUser.firstName + " " + newUser.lastName).Trim()
                    };
                    DocuSignService.Users.Add(user);
                }

                DocuSignService.AddMember(user, member.Account);
                newUser.userId = user.userId;
                return true;
            }
        }

        /// <summary>Turns on the account setting that sending on behalf of other members needs.</summary>
        public bool EnableSendOnBehalfOf()
        {
            var member = Authenticate();
            if (member == null)
                return false;

            lock (DocuSignService.Sync)
                member.Account.sendOnBehalfOf = true;
            return true;
        }

        private Member Authenticate()
        {
            var member = DocuSignService.Authenticate(this);
            RestError = member == null ? DocuSignService.LoginFailed() : null;
            return member;
        }
    }

    /// <summary>An error as the DocuSign service reports it.</summary>
    public class Error
    {
        public string message { get; set; }
    }

    public class NewUser
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string userId { get; set; }
    }
}
