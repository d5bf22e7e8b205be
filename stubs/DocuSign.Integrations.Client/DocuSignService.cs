// Stand-in for the DocuSign service behind DocuSign's client library: one in-memory store of accounts, users,
// members (a user in an account; the service issues each user one API password) and envelopes. It is seeded once
// from the JSON file named by the app setting DocuSign.SeedFile, and every URL it builds starts with the app
// setting DocuSign.BaseAddress (environment variables DocuSign_SeedFile / DocuSign_BaseAddress when unset).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace DocuSign.Integrations.Client
{
    internal static class DocuSignService
    {
        internal static readonly object Sync = new object();
        internal static readonly string BaseAddress;
        internal static readonly List<ServiceAccount> Accounts = new List<ServiceAccount>();
        internal static readonly List<ServiceUser> Users = new List<ServiceUser>();
        internal static readonly List<Member> Members = new List<Member>();
        internal static readonly Dictionary<string, ServiceEnvelope> Envelopes = new Dictionary<string, ServiceEnvelope>();
        internal static readonly Dictionary<string, ServiceUser> Tokens = new Dictionary<string, ServiceUser>();

        static DocuSignService()
        {
            BaseAddress = (Setting("DocuSign.BaseAddress") ?? "http://127.0.0.1:8080/docusign").TrimEnd('/');
            var seedFile = Setting("DocuSign.SeedFile");
            if (seedFile == null)
                return;

            var seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, seedFile)));
            Accounts.AddRange(seed.accounts);
            foreach (var user in seed.users)
            {
                Users.Add(user);
                foreach (var accountId in user.accounts)
                    AddMember(user, Accounts.First(a => a.accountId == accountId));
            }
        }

        private static string Setting(string name)
        {
            var value = ConfigurationManager.AppSettings[name];
            return string.IsNullOrEmpty(value) ? Environment.GetEnvironmentVariable(name.Replace('.', '_')) : value;
        }

        internal static Member AddMember(ServiceUser user, ServiceAccount account)
        {
            // The API password is the user's: the same in every account the user belongs to
            var apiPassword = Members.Where(m => m.User == user).Select(m => m.ApiPassword).FirstOrDefault() ?? Guid.NewGuid().ToString("N");
            var member = new Member { User = user, Account = account, ApiPassword = apiPassword };
            Members.Add(member);
            return member;
        }

        internal static ServiceUser FindUser(string email)
        {
            return Users.FirstOrDefault(u => string.Equals(u.email, email, StringComparison.OrdinalIgnoreCase));
        }

        // The member named by the account's email and AccountId (id or GUID; none: the user's first account)
        // whose Password, or else ApiPassword, is the user's password or that member's API password.
        internal static Member Authenticate(Account account)
        {
            var secret = string.IsNullOrEmpty(account.Password) ? account.ApiPassword : account.Password;
            lock (Sync)
            {
                var user = FindUser(account.Email);
                var member = Members.FirstOrDefault(m => m.User == user && (string.IsNullOrEmpty(account.AccountId)
                    || m.Account.accountId == account.AccountId || string.Equals(m.Account.accountIdGuid, account.AccountId, StringComparison.OrdinalIgnoreCase)));
                if (member == null || string.IsNullOrEmpty(secret) || (secret != user.password && secret != member.ApiPassword))
                    return null;
                return member;
            }
        }

        internal static Error LoginFailed()
        {
            return new Error { message = "One or both of Username and Password are invalid." };
        }

        // Fills a logged-in account: the member's user and account, and every account of that user.
        internal static void Fill(Account account, Member member)
        {
            lock (Sync)
            {
                account.Email = member.User.email;
                account.UserName = member.User.userName;
                account.UserId = member.User.userId;
                account.AccountId = member.Account.accountId;
                account.AccountIdGuid = new Guid(member.Account.accountIdGuid);
                account.AccountName = member.Account.accountName;
                account.BaseUrl = BaseUrl(member.Account);
                account.ApiPassword = member.ApiPassword;
                account.RestError = null;
                account.LoginAccounts = new Logins
                {
                    LoginAccounts = Members.Where(m => m.User == member.User).Select(m => new LoginAccount
                    {
                        AccountId = m.Account.accountId,
                        AccountIdGuid = m.Account.accountIdGuid,
                        AccountName = m.Account.accountName,
                        UserName = m.User.userName,
                        UserId = m.User.userId,
                        Email = m.User.email,
                        BaseUrl = BaseUrl(m.Account)
                    }).ToArray()
                };
            }
        }

        internal static string BaseUrl(ServiceAccount account)
        {
            return BaseAddress + "/restapi/v2/accounts/" + account.accountId;
        }
    }

    internal class Seed
    {
        public List<ServiceAccount> accounts = new List<ServiceAccount>();
        public List<ServiceUser> users = new List<ServiceUser>();
    }

    internal class ServiceAccount
    {
        public string accountId, accountIdGuid, accountName, planId, distributorCode, billingPeriodEndDate;
        public int? billingPeriodEnvelopesAllowed;   // envelopes the account may send in its billing period; none: unlimited
        public bool sendOnBehalfOf = true;   // account setting: members may send on behalf of other members
    }

    internal class ServiceUser
    {
        public string email, password, userId, userName, azureCode;
        public List<string> accounts = new List<string>();   // seed only: the members are the truth
    }

    internal class Member
    {
        public ServiceUser User;
        public ServiceAccount Account;
        public string ApiPassword;
    }

    internal class ServiceEnvelope
    {
        public string EnvelopeId, Status, EmailSubject, EmailBlurb;
        public ServiceAccount Account;
        public ServiceUser Sender;
        public Document[] Documents;
        public Signer[] Signers;
    }
}
