// Stand-in for the Secure Store Service of Microsoft SharePoint Server (Microsoft.BusinessData.dll and
// Microsoft.Office.SecureStoreService.dll): target applications and their group credentials kept in memory
// for the AppDomain. Only a site collection administrator or farm administrator may write.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security;
using Microsoft.BusinessData.Infrastructure.SecureStore;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Microsoft.BusinessData.Infrastructure.SecureStore
{
    public enum SecureStoreCredentialType
    {
        Password = 1
    }

    public enum TargetApplicationType
    {
        Group = 1
    }

    public interface ISecureStoreCredential
    {
        SecureString Credential { get; }

        SecureStoreCredentialType CredentialType { get; }
    }

    public class SecureStoreCredentialCollection : ReadOnlyCollection<ISecureStoreCredential>, IDisposable
    {
        public SecureStoreCredentialCollection(IList<ISecureStoreCredential> credentials)
            : base(credentials)
        {
        }

        public void Dispose()
        {
            foreach (ISecureStoreCredential credential in this)
            {
                credential.Credential?.Dispose();
            }
        }
    }

    public class TargetApplication
    {
        public TargetApplication(string applicationId, string friendlyName, string contactEmail, int ticketTimeout, TargetApplicationType type, Uri credentialManagementUrl)
        {
            // Only the application id is kept; the friendly name, contact e-mail, ticket timeout,
            // type and management URL are dropped, whereas the SharePoint class keeps them as
            // properties.
            ApplicationId = applicationId;
        }

        internal string ApplicationId { get; }
    }

    public class TargetApplicationField
    {
        /// <summary>
        /// The name, the masking flag and the credential type are dropped, whereas the SharePoint
        /// class keeps them as properties.
        /// </summary>
        public TargetApplicationField(string name, bool masked, SecureStoreCredentialType credentialType)
        {
        }
    }

    public class SecureStoreServiceClaim
    {
        public SecureStoreServiceClaim(string claimType, string claimIssuer, string claimValue)
        {
        }
    }

    public class TargetApplicationClaims
    {
        /// <summary>
        /// The claims are dropped, so a created application records no administrators, members or
        /// readers, and GetCredentials below hands the group credentials to any caller, whereas
        /// SharePoint gives them only to users who match the group claims.
        /// </summary>
        public TargetApplicationClaims(IList<SecureStoreServiceClaim> administratorClaims, IList<SecureStoreServiceClaim> groupClaims, IList<SecureStoreServiceClaim> readerClaims)
        {
        }
    }

    public interface ISecureStore
    {
        TargetApplication GetApplication(string applicationId);

        void CreateApplication(TargetApplication application, IList<TargetApplicationField> applicationFields, TargetApplicationClaims applicationClaims);

        void DeleteApplication(string applicationId);

        void SetGroupCredentials(string applicationId, SecureStoreCredentialCollection credentials);

        SecureStoreCredentialCollection GetCredentials(string applicationId);
    }
}

namespace Microsoft.Office.SecureStoreService.Server
{
    public class SecureStoreCredential : ISecureStoreCredential
    {
        public SecureStoreCredential(SecureString credential, SecureStoreCredentialType credentialType)
        {
            Credential = credential;
            CredentialType = credentialType;
        }

        public SecureString Credential { get; }

        public SecureStoreCredentialType CredentialType { get; }
    }

    public class SecureStoreServiceTargetApplicationNotFoundException : Exception
    {
        public SecureStoreServiceTargetApplicationNotFoundException(string applicationId)
            : base("Target application '" + applicationId + "' is not found.")
        {
        }
    }

    public class SecureStoreServiceCredentialsNotFoundException : Exception
    {
        public SecureStoreServiceCredentialsNotFoundException(string applicationId)
            : base("Credentials for target application '" + applicationId + "' were not found.")
        {
        }
    }

    public class SecureStoreServiceProxy
    {
        public ISecureStore GetSecureStore(SPServiceContext context) => new SecureStore(context.Site);
    }

    /// <summary>The store seen by the context site's user: applications and their group credentials (null until set).</summary>
    internal class SecureStore : ISecureStore
    {
        private static readonly Dictionary<string, KeyValuePair<TargetApplication, ISecureStoreCredential[]>> applications = new Dictionary<string, KeyValuePair<TargetApplication, ISecureStoreCredential[]>>();
        private readonly SPSite site;

        internal SecureStore(SPSite site)
        {
            this.site = site;
        }

        public TargetApplication GetApplication(string applicationId)
        {
            lock (applications)
            {
                return Find(applicationId).Key;
            }
        }

        public void CreateApplication(TargetApplication application, IList<TargetApplicationField> applicationFields, TargetApplicationClaims applicationClaims)
        {
            CheckWriteAccess();
            lock (applications)
            {
                applications[application.ApplicationId] = new KeyValuePair<TargetApplication, ISecureStoreCredential[]>(application, null);
            }
        }

        public void DeleteApplication(string applicationId)
        {
            CheckWriteAccess();
            lock (applications)
            {
                Find(applicationId);
                applications.Remove(applicationId);
            }
        }

        public void SetGroupCredentials(string applicationId, SecureStoreCredentialCollection credentials)
        {
            CheckWriteAccess();
            lock (applications)
            {
                TargetApplication application = Find(applicationId).Key;
                applications[applicationId] = new KeyValuePair<TargetApplication, ISecureStoreCredential[]>(application, Copy(credentials));
            }
        }

        /// <summary>Copies of the group credentials (the caller may dispose them).</summary>
        public SecureStoreCredentialCollection GetCredentials(string applicationId)
        {
            lock (applications)
            {
                ISecureStoreCredential[] credentials = Find(applicationId).Value ?? throw new SecureStoreServiceCredentialsNotFoundException(applicationId);
                return new SecureStoreCredentialCollection(Copy(credentials));
            }
        }

        private static KeyValuePair<TargetApplication, ISecureStoreCredential[]> Find(string applicationId)
        {
            if (!applications.TryGetValue(applicationId, out KeyValuePair<TargetApplication, ISecureStoreCredential[]> application))
            {
                throw new SecureStoreServiceTargetApplicationNotFoundException(applicationId);
            }
            return application;
        }

        private static ISecureStoreCredential[] Copy(IEnumerable<ISecureStoreCredential> credentials)
        {
            return credentials.Select(c => (ISecureStoreCredential)new SecureStoreCredential(c.Credential?.Copy(), c.CredentialType)).ToArray();
        }

        private void CheckWriteAccess()
        {
            if (!site.User.IsSiteAdmin && SPFarm.Local?.IsAdministrator(site.User.LoginName) != true)
            {
                throw new UnauthorizedAccessException("Access is denied to the Secure Store Service.");
            }
        }
    }
}
