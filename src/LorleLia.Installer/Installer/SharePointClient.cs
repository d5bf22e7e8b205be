/*
 * Installs, upgrades and removes a SharePoint solution package and its site-collection feature on
 * the local farm. The process must run on a farm server, under an account the farm accepts as an
 * administrator. Callers first use GetSites to list matching site collections, each tagged with
 * whether the feature is active. They then mark entries Install or Uninstall and pass the map to
 * UpdateSites, or call Upgrade or RemoveFromFarm. Each of those entry points first makes sure the
 * administration and timer Windows services are running, then deploys or upgrades the package and
 * waits on its timer job before touching any site. Site work activates or removes the feature,
 * adds or deletes custom actions on visible document libraries, and writes Settings into an
 * account list and the Secure Store.
 */
using DocuSign.Integrations.Client;
using Microsoft.BusinessData.Infrastructure.SecureStore;
using Microsoft.Office.SecureStoreService.Server;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.ServiceProcess;
using DocuSign.Integration.LorleLia.Installer.Properties;
using System.Net;
using System.Threading;
using System.Reflection;
using System.IO;

namespace DocuSign.Integration.LorleLia.Installer
{
    public class SharePointClient
    {
        /// <summary>
        /// GetSites only ever reports NotInstalled or AlreadyInstalled. A caller changes entries to
        /// Install or Uninstall before passing the map to UpdateSites, which acts on those two
        /// values alone and skips any entry left with either of the other two.
        /// </summary>
        public enum SiteAction { NotInstalled, AlreadyInstalled, Install, Uninstall };

        /* # Parameters # *
         * SiteFilter is used to determine which sites to return from GetSites().
         * The filter can be any valid regular expression. The default will match
         * any URL.
         */
        public string SiteFilter { get; set; }

        /* # Parameters # *
         * Text from textboxes (etc.) that will be written to the 
         * DocuSign configuration in SharePoint. Must be supplied 
         * before calling UpdateSites(). Set to null when unused.
         */
        public AccountListItem Settings { get; set; }

        /* # Return values # *
         * A message describing any error that occurred, to be used
         * if the method returned an invalid value. Will be cleared
         * if the method completes successfully.
         */
        public string ErrorMessage { get; set; }

        // The GUID of our feature
        private static readonly Guid featureId = new Guid("542d1d83-e843-401d-a2d2-3c414a860378");

        // The service SharePoint uses for installing solutions
        private const string AdminServiceName = "SharePoint Administration";

        // The GUID of the SharePoint Solution
        private Guid solutionId = new Guid("ac24cec7-548b-4572-aa3f-b13d60d42df7");

        // Service required by the SolutionManager
        private const string TimerServiceName = "SharePoint Timer Service";

        // Some actions against SharePoint (like starting a service) can take several seconds
        private const int ServiceTimeoutMs = 30000;


        /*
         * The original status of the AdminServiceName service.
         */
        private ServiceControllerStatus originalServiceStatus;

        /// <summary>
        /// SPFarm.Local is null when the process is not on a server joined to a farm, so this
        /// returns false on a remote machine.
        /// </summary>
        public bool CheckForFarm()
        {
            return SPFarm.Local != null;
        }

        /// <summary>
        /// If the farm is null or the permission call throws, the exception is caught inside
        /// IsAdmin(SPFarm), ErrorMessage is set and this returns false.
        /// </summary>
        public bool IsFarmAdmin()
        {
            return IsAdmin(SPFarm.Local);
        }

        /*
         *  Returns a list of site URLs and a boolean to indicate whether or not the
         *  DocuSign feature is installed for that site. The sites are enumerated by
         *  Farm/Web Applications/Site Collections. To see sites and sub-sites the
         *  current user must be either a member of the site collection administrators
         *  SharePoint group or listed as an administrator in the site collection
         *  security settings.
         */
        public Dictionary<string, SiteAction> GetSites(string sitefilter)
        {
            // Keys are site collection URLs exactly as SPSite.Url returns them, and values come
            // only from IsFeatureInstalledOnSite.
            Dictionary<string, SiteAction> filteredSites = new Dictionary<string, SiteAction>();
            // Cleared at the start, but a per-site IsAdmin check that throws can still write
            // ErrorMessage while the method goes on to return a dictionary.
            ErrorMessage = string.Empty;
            try
            {
                // A malformed pattern throws ArgumentException, which the first catch turns into
                // the regular-expression message. A null pattern throws ArgumentNullException,
                // which derives from ArgumentException and lands in the same catch. An empty
                // pattern matches every URL.
                Regex reg = new Regex(sitefilter);
                SPFarm farm = SPFarm.Local;
                // Null farm and non-admin cases return null with ErrorMessage set, which callers
                // must check before using the result.
                if (farm == null)
                {
                    ErrorMessage = "This application must be run from a Farm server. It cannot be run remotely.";
                    return null;
                }
                if (!IsAdmin(farm))
                {
                    ErrorMessage = "Current user is not an administrator on this farm";
                    return null;
                }
                var services = new SPWebServiceCollection(farm);
               
                foreach (var service in services)
                {
                    foreach (var webApp in service.WebApplications)
                    {
                        // Each SPSite yielded by the web application is disposed after inspection,
                        // whether or not it matched or passed the admin check.
                        foreach (SPSite site in webApp.Sites)
                        {
                            // Site collections whose admin check is false or throws are left out
                            // silently, so the result lists only collections the current user
                            // administers.
                            if (IsAdmin(site))
                            {
                                if (reg.IsMatch(site.Url.ToString()))
                                {
                                    // Only the site collection itself is tested; its sub-webs are
                                    // not added here.
                                    SiteAction action = IsFeatureInstalledOnSite(site);
                                    filteredSites.Add(site.Url, action);
                                }
                            }
                            // Disposal happens inside the loop so that only one SPSite is held
                            // open at a time while all web applications are walked.
                            site.Dispose();
                        }
                    }
                }
            }
            catch (ArgumentException ax)
            {
                // Also reached by any other ArgumentException thrown while enumerating.
                ErrorMessage = string.Format("Not a valid regular expression: {0}", ax.Message);
                return null;
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Error getting sites: {0}", ex.Message);
                return null;
            }

            return filteredSites;
        }

        /// <summary>
        /// Walks every web in the collection and hands each web's user-visible sub-webs to the
        /// SPWeb overload below, which adds them to filteredSites recursively.
        /// </summary>
        private void GetSubSites(SPSite site, Regex reg, Dictionary<string, SiteAction> filteredSites)
        {
            foreach (SPWeb web in site.AllWebs)
            {
                var subWebs = web.GetSubwebsForCurrentUser();
                foreach (SPWeb subWeb in subWebs)
                {
                    GetSubSites(subWeb, reg, filteredSites);
                }
            }
        }

        /// <summary>
        /// Linear scan of the site-scoped features. It returns AlreadyInstalled on the first
        /// DefinitionId equal to featureId, otherwise NotInstalled, and never Install or Uninstall.
        /// </summary>
        private static SiteAction IsFeatureInstalledOnSite(SPSite site)
        {
            SiteAction action = SiteAction.NotInstalled;
            foreach (SPFeature feature in site.Features)
            {
                if (feature.DefinitionId.Equals(featureId))
                {
                    action = SiteAction.AlreadyInstalled;
                    break;
                }
            }
            return action;
        }

        /// <summary>
        /// Adds the web's URL when it matches, then recurses into sub-webs the current user can
        /// see. The feature state is read from the parent site collection, so every web of one
        /// collection gets the same SiteAction.
        /// </summary>
        private void GetSubSites(SPWeb web, Regex reg, Dictionary<string, SiteAction> filteredSites)
        {
            /* SharePoint lapses into delirium when you try to access a site collection's root web 
             * via site.RootWeb.Webs, so we get top-level sites using this method */
            if (reg.IsMatch(web.Url.ToString()))
            {
                // Every web in one site collection gets the same value, because the feature is
                // site-scoped.
                SiteAction action = IsFeatureInstalledOnSite(web.Site);
                // Very occasionally SharePoint returns the same site twice(!), even when using SPContext.Current.Site.AllWebs
                if (!filteredSites.Keys.Contains(web.Url))
                {
                    // The Contains check keeps Add from throwing on a repeated URL.
                    filteredSites.Add(web.Url, action);
                }
            }
            // Recursion depth follows the nesting depth of the webs.
            var subWebs = web.GetSubwebsForCurrentUser();
            foreach (SPWeb subWeb in subWebs)
            {
                GetSubSites(subWeb, reg, filteredSites);
            }
        }

        /// <summary>
        /// Steps run in order: administration service, timer service, package upgrade, then feature
        /// upgrade on sites. A failure at any step stops the later ones, and only ProgressLog or
        /// ErrorMessage records why.
        /// </summary>
        public void Upgrade(string wspFileName)
        {
            if (!StartAdminService())
            {
            }
            else
            {
                if (!StartTimerService())
                {
                    return;
                }
                else
                {
                    // UpgradeSolution returns true only when the package reports Deployed after
                    // its timer job ends, so site upgrades never run against a package that failed
                    // to upgrade.
                    if (UpgradeSolution(wspFileName))
                    {
                        UpgradeSites();
                    }
                }
            }
        }

        /* Updates the sites given as parameter. 
         * Ensures that the feature is enabled on the sites with SiteAction.Install, and disabled on those
         * with SiteAction.Uninstall. Other sites will not be touched.
         * Only one SiteAction.Install per web application should be present. 
         */
        public void UpdateSites(Dictionary<string, SiteAction> sites, string wspFileName, string extWspFileName)
        {
            // Reset so that a later ErrorMessage reflects only problems met in this call.
            ErrorMessage = string.Empty;

            // Settings is checked before any service is started, because InstallToSite later
            // writes its values into every installed site.
            if (Settings == null)
            {
                throw new ArgumentNullException("You need to supply an AccountListItem object before updating sites");
            }
            if (!StartAdminService())
            {
            }
            else
            {
                if (!StartTimerService())
                {
                    return;
                }
                else
                {
                    // Both queries are deferred and are re-run each time they are enumerated; that
                    // stays consistent as long as the dictionary is not changed during the call.
                    var uninstall = from k in sites where k.Value == SiteAction.Uninstall select k;
                    var install = from k in sites where k.Value == SiteAction.Install select k;

                    // The package is only added to the farm when at least one site is marked
                    // Install, so an uninstall-only run never deploys anything.
                    if (install.Count() > 0)
                    {
                        // The name is checked in the GAC. If that exact assembly cannot be loaded
                        // from there, extWspFileName is deployed through Deploy before the main
                        // package.
                        if (!IsAssemblyInGAC("Newtonsoft.Json, Version=6.0.0.0, Culture=neutral, PublicKeyToken=30AD4FE6B2A6AEED"))
                        {
                            Deploy(extWspFileName);
                        }
                        // The boolean result is not checked, so site installs still run when farm
                        // deployment failed and each one logs its own outcome.
                        InstallSolutionToFarm(wspFileName);
                    }

                    // All removals run before any install; each URL has one value in the
                    // dictionary, so no site is both removed and installed.
                    foreach (var site in uninstall)
                    {
                        RemoveFromSite(site.Key);
                    }
                    foreach (var site in install)
                    {
                        // Each call looks the URL up again across every content web application.
                        InstallToSite(site.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the feature and connectors from every administered site collection, deletes the
        /// Secure Store target application once, then retracts and removes the package from the
        /// farm.
        /// </summary>
        public void RemoveFromFarm()
        {
            ErrorMessage = string.Empty;

            // Unlike UpdateSites, this path reports mainly through ProgressLog rather than
            // ErrorMessage.
            ProgressLog.Instance.Write("Starting uninstall from farm", ProgressLog.Status.Information);

            if (!StartAdminService())
            {
            }
            else
            {
                if (!StartTimerService())
                {
                    return;
                }
                else
                {
                    try
                    {
                        SPFarm farm = SPFarm.Local;
                        if (farm == null)
                        {
                            ProgressLog.Instance.Write("This application must be run from a Farm server. It cannot be run remotely.", ProgressLog.Status.Error);
                            return;
                        }

                        if (!IsAdmin(farm))
                        {
                            ProgressLog.Instance.Write("Current user is not an administrator on this farm", ProgressLog.Status.Error);
                        }
                        else
                        {
                            // Deferred query; it is re-run at the later Count and First calls
                            // against farm.Solutions.
                            var solutions = from s in farm.Solutions where s.Id.Equals(solutionId) select s;
                            // A missing package is only logged; site cleanup still runs so stray
                            // feature activations and custom actions are removed.
                            if (solutions.Count() == 0)
                            {
                                ProgressLog.Instance.Write("Solution not installed on farm", ProgressLog.Status.Information);
                            }

                            // The flag is set only after a successful delete. A failure at one
                            // site is retried at the next administered site until one succeeds.
                            bool deletedSecureStorageApp = false;
                            // SPWebService.ContentService covers content web applications, which
                            // is where the feature is activated.
                            foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                            {
                                foreach (SPSite site in webApp.Sites)
                                {
                                    if (!IsAdmin(site))
                                    {
                                        // Site collections the user does not administer are
                                        // skipped entirely, so their feature and connectors stay
                                        // in place.
                                        continue;
                                    }

                                    if (!deletedSecureStorageApp)
                                    {
                                        try
                                        {
                                            RemoveDocuSignApplicationFromSecureStorage(site);
                                            deletedSecureStorageApp = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            ProgressLog.Instance.Write(string.Format("Removing SecureStorage App Failed ({0})", ex.Message), ProgressLog.Status.Warning);
                                        }
                                    }

                                    // Passes the URL rather than the SPSite, so RemoveFromSite
                                    // opens its own SPSite objects and disposes them itself.
                                    RemoveFromSite(site.Url.ToString());
                                    site.Dispose();
                                }
                            }

                            if (solutions.Count() > 0)
                            {
                                // The package IDs are unique in the farm store, so First picks the
                                // only match.
                                SPSolution sol = solutions.First();
                                if (sol != null)
                                {
                                    if (sol.Deployed)
                                    {
                                        ProgressLog.Instance.Write("Retracting solution from farm", ProgressLog.Status.Information);
                                        // Retraction is scheduled immediately as a timer job. The
                                        // loop polls once a second for as long as that job exists,
                                        // so the later Remove runs only after retraction has
                                        // finished.
                                        sol.Retract(DateTime.Now);
                                        while (sol.JobExists)
                                        {
                                            Thread.Sleep(1000);
                                        }
                                    }
                                    ProgressLog.Instance.Write("Removing solution from farm", ProgressLog.Status.Information);
                                    // A deployed package has to be retracted before it can be
                                    // removed from the farm store, which is why this follows the
                                    // wait.
                                    SPFarm.Local.Solutions.Remove(sol.Id);
                                    ProgressLog.Instance.Write("Solution has been removed from farm", ProgressLog.Status.Information);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the site or farm steps ends the whole removal here, and
                        // later sites are not processed.
                        ProgressLog.Instance.Write(string.Format("Removing solution from farm FAILED: {0}", ex.Message), ProgressLog.Status.Error);
                    }
                }
            }
        }

        /*
         * Starts the TimerServiceName Windows service.
         */
        private bool StartTimerService()
        {
            // Returns true when the timer service is already running or reaches Running after
            // Start. Any failure, including a missing service, is logged and returns false.
            bool retVal = false;

            try
            {
                // Constructing the controller does not check that the service exists; the first
                // Status read throws InvalidOperationException if it doesn't, which the catch
                // handles.
                ServiceController serviceController = new ServiceController(TimerServiceName);

                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    ProgressLog.Instance.Write(string.Format("Starting {0}", TimerServiceName), ProgressLog.Status.Information);
                    TimeSpan timeout = TimeSpan.FromMilliseconds(ServiceTimeoutMs);

                    serviceController.Start();
                    // WaitForStatus throws a timeout exception after ServiceTimeoutMs, 30000 ms or
                    // 30 seconds. That exception is logged by the catch below and the method
                    // returns false.
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    if (serviceController.Status != ServiceControllerStatus.Running)
                    {
                        ProgressLog.Instance.Write(string.Format("Time out trying to start {0} service", TimerServiceName), ProgressLog.Status.Error);
                    }
                    else
                    {
                        retVal = true;
                    }
                }
                else
                {
                    ProgressLog.Instance.Write(string.Format("{0} service already running", TimerServiceName), ProgressLog.Status.Information);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("{0} service failed to start: {1}", TimerServiceName, ex.Message), ProgressLog.Status.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Same start-and-wait logic as StartTimerService, except that the status seen before
        /// starting is recorded first.
        /// </summary>
        private bool StartAdminService()
        {
            bool retVal = false;

            try
            {
                ServiceController serviceController = new ServiceController(AdminServiceName);
                // Saved before any Start so StopAdminService can tell whether this instance
                // started the service. For example, Stopped is recorded here, the service is
                // started, and a later stop is then allowed.
                this.originalServiceStatus = serviceController.Status;

                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    ProgressLog.Instance.Write(string.Format("Starting {0}", AdminServiceName), ProgressLog.Status.Information);
                    TimeSpan timeout = TimeSpan.FromMilliseconds(ServiceTimeoutMs);

                    serviceController.Start();
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    if (serviceController.Status != ServiceControllerStatus.Running)
                    {
                        ProgressLog.Instance.Write(string.Format("Time out trying to start {0} service", AdminServiceName), ProgressLog.Status.Error);
                    }
                    else
                    {
                        retVal = true;
                    }
                }
                else
                {
                    ProgressLog.Instance.Write(string.Format("{0} service already running", AdminServiceName), ProgressLog.Status.Information);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("{0} service failed to start: {1}", AdminServiceName, ex.Message), ProgressLog.Status.Error);
            }
            return retVal;
        }

        /*
         * Stops the AdminServiceName Windows service, unless the service was running when 
         * the current instance of the Solution manager was launched, or the service can't execute
         * the stop command.
         */
        private void StopAdminService()
        {
            // Stops the service only when three things hold: it is running now, it was not running
            // when StartAdminService recorded it, and the service reports that it can stop. Every
            // failure is logged as a warning and not rethrown.
            try
            {
                ServiceController serviceController = new ServiceController(AdminServiceName);

                if (serviceController.Status == ServiceControllerStatus.Running &&
                    this.originalServiceStatus != ServiceControllerStatus.Running &&
                    serviceController.CanStop)
                {
                    ProgressLog.Instance.Write(string.Format("Stopping {0}", AdminServiceName), ProgressLog.Status.Information);
                    TimeSpan timeout = TimeSpan.FromMilliseconds(ServiceTimeoutMs);

                    serviceController.Stop();
                    // Waits up to 30 seconds for Stopped. A timeout exception goes to the catch,
                    // and a status still Running afterwards is logged as a timeout warning.
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    if (serviceController.Status == ServiceControllerStatus.Running)
                    {
                        ProgressLog.Instance.Write(string.Format("Time out trying to stop {0} service", AdminServiceName), ProgressLog.Status.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("{0} service failed to stop: {1}", AdminServiceName, ex.Message), ProgressLog.Status.Warning);
            }
        }

        /// <summary>
        /// Returns true when a package with solutionId is already in the farm store; otherwise it
        /// returns the result of Deploy. Non-admin users and exceptions give false.
        /// </summary>
        private bool InstallSolutionToFarm(string wspFileName)
        {
            ProgressLog.Instance.Write("Checking to see if solution deployed on farm", ProgressLog.Status.Information);
            try
            {
                SPFarm farm = SPFarm.Local;
                // A null farm makes IsAdmin return false, so this branch also covers running
                // off-farm.
                if (!IsAdmin(farm))
                {
                    ProgressLog.Instance.Write("Current user is not an administrator on this farm", ProgressLog.Status.Error);
                }
                else
                {
                    var solutions = from s in farm.Solutions where s.Id.Equals(solutionId) select s;
                    // Only presence in the store is tested, not deployment state, so a package
                    // that was added but never deployed counts as already deployed.
                    if (solutions.Count() == 0)
                    {
                        return Deploy(wspFileName);
                    }
                    else
                    {
                        ProgressLog.Instance.Write("Solution already deployed to farm", ProgressLog.Status.Information);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("Failed to deploy solution to farm: {0}", ex.Message), ProgressLog.Status.Error);
            }
            return false;
        }

        /// <summary>
        /// Requires exactly one matching package in the farm store. It schedules an in-place
        /// upgrade from the given file, waits for the timer job in two phases, and returns the
        /// package's Deployed flag afterwards.
        /// </summary>
        private bool UpgradeSolution(string wspFileName)
        {
            try
            {
                ProgressLog.Instance.Write("Upgrading solution on farm", ProgressLog.Status.Information);
                SPFarm farm = SPFarm.Local;
                if (!IsAdmin(farm))
                {
                    ProgressLog.Instance.Write("Current user is not an administrator on this farm", ProgressLog.Status.Error);
                    return false;
                }
                var solutions = from s in farm.Solutions where s.Id.Equals(solutionId) select s;
                SPSolution sol;
                // Zero matches means there is nothing to upgrade, and the method fails instead of
                // deploying fresh.
                if (solutions.Count() == 1)
                {
                    sol = solutions.First();
                    // The upgrade is scheduled to run now as a timer job; the waits below track
                    // that job.
                    sol.Upgrade(wspFileName, DateTime.Now);
                }
                else
                {
                    ProgressLog.Instance.Write("Solution is not deployed on this farm", ProgressLog.Status.Error);
                    return false;
                }

                // Sometimes the job's targeted servers have their JobExists flag set long before they actually start it up. 
                // So wait until the farm thinks it's deployed (or the job has ended without deploying it) before we check for the flag.
                try
                {
                    ProgressLog.Instance.Write("Waiting for upgrade job to start", ProgressLog.Status.Information);
                    // First phase: polls once a second while the job exists and the package is not
                    // yet Deployed.
                    while (!sol.Deployed && sol.JobExists)
                    {
                        Thread.Sleep(1000);
                    }
                }
                catch (ArgumentException ax)
                {
                    // An ArgumentException with this exact message, compared in lower case, ends
                    // the wait without being logged. Any other ArgumentException is logged. In
                    // both cases execution goes on to the second wait.
                    if (ax.Message.ToLower() != "an item with the same key has already been added.")
                    {
                        ProgressLog.Instance.Write(string.Format("Upgrading solution to farm failed: {0}", ax.Message), ProgressLog.Status.Error);
                    }
                }
                try
                {
                    ProgressLog.Instance.Write("Waiting for upgrade job to complete", ProgressLog.Status.Information);
                    // Second phase: polls until no job exists for the package, whatever its
                    // Deployed state.
                    while (sol.JobExists)
                    {
                        Thread.Sleep(1000);
                    }
                }
                catch (ArgumentException ax)
                {
                    if (ax.Message.ToLower() != "an item with the same key has already been added.")
                    {
                        ProgressLog.Instance.Write(string.Format("Upgrading solution to farm failed: {0}", ax.Message), ProgressLog.Status.Error);
                    }
                }
                if (sol.Deployed)
                {
                    ProgressLog.Instance.Write("Solution upgraded on farm", ProgressLog.Status.Information);
                }
                else
                {
                    ProgressLog.Instance.Write("Upgrading solution to farm FAILED", ProgressLog.Status.Error);
                }
                // The final Deployed flag is the success value that Upgrade uses to decide whether
                // to upgrade sites.
                return sol.Deployed;
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("Upgrading solution failed: {0}", ex.Message), ProgressLog.Status.Error);
            }
            return false;
        }

        /// <summary>
        /// Adds the package file to the farm store, schedules deployment, and waits for the job the
        /// same two-phase way as UpgradeSolution. It returns the package's Deployed flag; any
        /// exception returns false.
        /// </summary>
        private bool Deploy(string wspFileName)
        {
            try
            {
                ProgressLog.Instance.Write("Deploying solution to farm - " + wspFileName, ProgressLog.Status.Information);
                // Solutions.Add throws if the file cannot be read or a package with the same ID is
                // already present; the outer catch turns that into false.
                SPSolution sol = SPFarm.Local.Solutions.Add(wspFileName);
                // Scheduled to run immediately; the two true arguments allow assemblies to go to
                // the global assembly cache and force the deployment.
                sol.Deploy(DateTime.Now, true, true);

                // Sometimes the job's targeted servers have their JobExists flag set long before they actually start it up. 
                // So wait until the farm thinks it's deployed (or the job has ended without deploying it) before we check for the flag.
                try
                {
                    ProgressLog.Instance.Write("Waiting for deployment job to start - " + wspFileName, ProgressLog.Status.Information);
                    // Stops waiting once the package is Deployed or its job has gone.
                    while (!sol.Deployed && sol.JobExists)
                    {
                        Thread.Sleep(1000);
                    }
                }
                catch (ArgumentException ax)
                {
                    // Same handling as in UpgradeSolution: this one message is ignored and any
                    // other argument error is logged, and the wait ends either way.
                    if (ax.Message.ToLower() != "an item with the same key has already been added.")
                    {
                        ProgressLog.Instance.Write(string.Format("Deploying solution ({0}) to farm failed: {1}", wspFileName, ax.Message), ProgressLog.Status.Error);
                    }
                }
                try
                {
                    ProgressLog.Instance.Write("Waiting for deployment job to complete - " + wspFileName, ProgressLog.Status.Information);
                    // Blocks until the timer job is gone, however long that takes.
                    while (sol.JobExists)
                    {
                        Thread.Sleep(1000);
                    }
                }
                catch (ArgumentException ax)
                {
                    if (ax.Message.ToLower() != "an item with the same key has already been added.")
                    {
                        ProgressLog.Instance.Write(string.Format("Deploying solution ({0}) to farm failed: {1}", wspFileName, ax.Message), ProgressLog.Status.Error);
                    }
                }
                if (sol.Deployed)
                {
                    ProgressLog.Instance.Write("Solution deployed to farm - " + wspFileName, ProgressLog.Status.Information);
                }
                else
                {
                    ProgressLog.Instance.Write("Deploying solution to farm FAILED - " + wspFileName, ProgressLog.Status.Error);
                }

                // A job that ended without deploying returns false here, and that value is what
                // InstallSolutionToFarm returns.
                return sol.Deployed;
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("Deploying solution ({0}) to farm failed: {1}", wspFileName, ex.Message), ProgressLog.Status.Error);
            }
            return false;
        }

        /*
         * Enables the DocuSign feature on the site with SiteURL equal to siteUrl and
         * writes the account settings and API password from Settings to the site's root web.
         */
        private void InstallToSite(string siteUrl)
        {
            // The URL is searched for in every content web application in turn. Each application
            // that does not hold exactly one site with that URL logs an "Unable to locate"
            // warning, so with several web applications the warning appears even on success.
            ProgressLog.Instance.Write(string.Format("Starting install to site: {0}", siteUrl), ProgressLog.Status.Information);
            try
            {
                foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                {
                    // Exact, case-sensitive string comparison against SPSite.Url; Count and First
                    // each enumerate webApp.Sites again.
                    var targetSite = from s in webApp.Sites where s.Url.ToString() == siteUrl select s;
                    if (targetSite.Count() != 1)
                    {
                        ProgressLog.Instance.Write(string.Format("Unable to locate site: {0}", siteUrl), ProgressLog.Status.Warning);
                        continue;
                    }

                    SPSite site = targetSite.First();
                    // A site the user cannot administer is disposed and skipped without being
                    // installed.
                    if (!IsAdmin(site))
                    {
                        ProgressLog.Instance.Write(string.Format("Current user is not an administrator on site: {0}", site.Url), ProgressLog.Status.Information);
                        site.Dispose();
                        continue;
                    }

                    ProgressLog.Instance.Write(string.Format("Adding feature to site: {0}", site.Url), ProgressLog.Status.Information);
                    // Unsafe updates are allowed for the feature activation and list changes that
                    // follow, and turned off again after the root web has been updated.
                    site.AllowUnsafeUpdates = true;
                    // Activates the site-scoped feature only if it is not already present.
                    if (site.Features.Count(f => f.DefinitionId.Equals(featureId)) == 0)
                    {
                        site.Features.Add(featureId);
                    }
                    else
                    {
                        ProgressLog.Instance.Write(string.Format("Feature already exists on site: {0}", site.Url), ProgressLog.Status.Information);
                        site.Dispose();
                        // This returns from the whole method, not just the web-application loop,
                        // so an already-activated site keeps its existing connectors and account
                        // settings unchanged.
                        return;
                    }

                    // AllWebs includes the root web, so every administered web, root included,
                    // gets the connector custom actions.
                    foreach (SPWeb web in site.AllWebs)
                    {
                        if (!IsAdmin(web))
                        {
                            ProgressLog.Instance.Write(string.Format("Current user is not an administrator on site: {0}", web.Url), ProgressLog.Status.Information);
                            web.Dispose();
                            continue;
                        }

                        // InstallConnector does not check for existing actions, so this point runs
                        // only after a fresh feature activation.
                        InstallConnector(web);

                        web.Dispose();
                    }

                    SPWeb spWeb = site.RootWeb;

                    spWeb.AllowUnsafeUpdates = true;
                    // UpdateAccountList catches its own errors, so the flags and disposal below
                    // still run if it fails.
                    UpdateAccountList(spWeb);
                    spWeb.AllowUnsafeUpdates = false;
                    spWeb.Dispose();

                    site.AllowUnsafeUpdates = false;
                    site.Dispose();
                }

            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("Error activating feature to site: {0}, {1}", siteUrl, ex.Message), ProgressLog.Status.Error);
            }
            // Logged even when the catch above fired, so the error line that precedes it is what
            // tells failure apart from success.
            ProgressLog.Instance.Write(string.Format("Finished activating feature for site: {0}", siteUrl), ProgressLog.Status.Information);
        }

        /// <summary>
        /// Adds the four custom actions to every visible document library of the web and sets the
        /// DocSign_Enabled property on its root folder to "1". RemoveConnector later finds these
        /// actions by sequence number or title, so those values must stay in step with it.
        /// </summary>
        private void InstallConnector(SPWeb web)
        {
            ProgressLog.Instance.Write(string.Format("Adding DocuSign connector to site: {0}", web.Url), ProgressLog.Status.Information);
            foreach (SPList list in web.Lists)
            {
                // Only non-hidden document libraries are touched; every other list type and every
                // hidden library is left alone.
                if (list.BaseType == SPBaseType.DocumentLibrary && !list.Hidden)
                {
                    SPUserCustomAction menuOption = list.UserCustomActions.Add();
                    menuOption.Title = "DocuSign";
                    menuOption.Description = "DocuSign";
                    menuOption.Location = "CommandUI.Ribbon";
                    // Sequence 0 lies outside 10001–10003, so RemoveConnector finds this ribbon
                    // action by its "DocuSign" title instead.
                    menuOption.Sequence = 0;

                    // The ribbon XML comes from the embedded resource RibbonBar.
                    menuOption.CommandUIExtension = Resources.RibbonBar;

                    menuOption.Update();

                    SPUserCustomAction goToDocuSignAction = list.UserCustomActions.Add();
                    goToDocuSignAction.Title = "Go to DocuSign";
                    goToDocuSignAction.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/docusign.png";
                    goToDocuSignAction.Location = "EditControlBlock";
                    goToDocuSignAction.Sequence = 10001;
                    // SharePoint replaces the {ItemId}, {ListId}, {ItemUrl} and {Source} tokens
                    // for each item, and ~sitecollection resolves to the site collection root. The
                    // three menu URLs differ only in their userRequest value.
                    goToDocuSignAction.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=GoToDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
                    goToDocuSignAction.Update();

                    SPUserCustomAction sendAction = list.UserCustomActions.Add();
                    sendAction.Title = "Get signatures with DocuSign";
                    sendAction.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/docusign.png";
                    sendAction.Location = "EditControlBlock";
                    // Sequences 10001, 10002 and 10003 are the range RemoveConnector deletes;
                    // changing them here means changing that range too.
                    sendAction.Sequence = 10002;
                    sendAction.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=SendWithDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
                    sendAction.Update();

                    SPUserCustomAction signAction = list.UserCustomActions.Add();
                    signAction.Title = "Sign With DocuSign";
                    signAction.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/DSIcon16x16.gif";
                    signAction.Location = "EditControlBlock";
                    signAction.Sequence = 10003;
                    signAction.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=SignWithDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
                    signAction.Update();

                    // The flag lives in the root folder's property bag and has to be saved with
                    // Update; RemoveConnector sets it back to "0".
                    list.RootFolder.Properties["DocSign_Enabled"] = "1";
                    list.RootFolder.Update();
                }
            }
        }

        /// <summary>
        /// For every administered site collection where the feature is active, it upgrades the
        /// feature instance with force and replaces the connector actions on each administered web.
        /// The API password is written to the Secure Store once per run. Errors go to ErrorMessage
        /// or ProgressLog.
        /// </summary>
        private void UpgradeSites()
        {
            ErrorMessage = string.Empty;
            try
            {
                SPFarm farm = SPFarm.Local;
                if (farm == null)
                {
                    ErrorMessage = "This application must be run from a Farm server. It cannot be run remotely.";
                }
                if (!IsAdmin(farm))
                {
                    ErrorMessage = "Current user is not an administrator on this farm";
                }
                var services = new SPWebServiceCollection(farm);
               
                // Set only after a successful write, so a failure at one site collection is
                // retried at the next.
                bool savedApiPasswordInStore = false;
                foreach (var service in services)
                {
                    foreach (var webApp in service.WebApplications)
                    {
                        foreach (SPSite site in webApp.Sites)
                        {
                            if (IsAdmin(site))
                            {
                                if (IsFeatureInstalledOnSite(site) == SiteAction.AlreadyInstalled)
                                {
                                    if (!savedApiPasswordInStore)
                                    {
                                        try
                                        {
                                            // Settings has to be set before calling Upgrade. If it
                                            // is null, the NullReferenceException is caught here,
                                            // logged, and retried at each later site.
                                            StoreInSharePointSecureStorage(site, Settings.ApiPassword);
                                            savedApiPasswordInStore = true;
                                        }
                                        catch (Exception sx)
                                        {
                                            ProgressLog.Instance.Write(string.Format("Cannot write to Secure Storage: ({0})", sx.Message), ProgressLog.Status.Error);
                                        }
                                    }

                                    site.AllowUnsafeUpdates = true;
                                    // First cannot fail here, because IsFeatureInstalledOnSite has
                                    // just found a feature with this DefinitionId.
                                    var feature = site.Features.Where(f => f.DefinitionId.Equals(featureId)).First();
                                    // Forced upgrade of the feature instance; any non-null result
                                    // is treated as failure, and that site's webs are skipped.
                                    var errors = feature.Upgrade(true);
                                    if (errors != null)
                                    {
                                        ProgressLog.Instance.Write(string.Format("Upgrading feature on site FAILED: {0}", site.Url), ProgressLog.Status.Error);
                                        site.Dispose();
                                        continue;
                                    }
                                    ProgressLog.Instance.Write(string.Format("Feature upgraded on site: {0}", site.Url), ProgressLog.Status.Information);

                                    // We have to update all of the webs :(
                                    foreach (SPWeb web in site.AllWebs)
                                    {
                                        if (!IsAdmin(web))
                                        {
                                            ProgressLog.Instance.Write(string.Format("Current user is not an administrator on site: {0}", web.Url), ProgressLog.Status.Information);
                                            web.Dispose();
                                            continue;
                                        }

                                        // The old actions are removed before new ones are added,
                                        // so an upgrade replaces the connector instead of
                                        // duplicating it.
                                        RemoveConnector(web);
                                        InstallConnector(web);

                                        web.Dispose();
                                    }
                                    site.AllowUnsafeUpdates = false;
                                }
                            }
                            // Every SPSite from the enumeration is disposed here, whether it was
                            // administered, upgraded or skipped.
                            site.Dispose();
                        }
                    }
                }
            }
            catch (ArgumentException ax)
            {
                ErrorMessage = string.Format("Not a valid regular expression: {0}", ax.Message);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Error getting sites: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Writes the API password to the Secure Store, then, if the account configuration list
        /// exists and holds an item, adds a user row and overwrites the account fields on the first
        /// item. A missing list or item leaves the web unchanged apart from the Secure Store write.
        /// </summary>
        private void UpdateAccountList(SPWeb web)
        {
            try
            {
                ProgressLog.Instance.Write(string.Format("Starting updating DocuSign settings for web: {0}", web.Url), ProgressLog.Status.Information);

                try
                {
                    // update the API password in the SharePoint secure store.
                    StoreInSharePointSecureStorage(web.Site, Settings.ApiPassword);
                }
                catch (Exception sx)
                {
                    // A Secure Store failure does not stop the list update below.
                    ProgressLog.Instance.Write(string.Format("Cannot write to Secure Storage: ({0})", sx.Message), ProgressLog.Status.Error);
                }

                SPList acctConfigList = web.Lists.TryGetList("DocuSign Account Configuration");
                if (acctConfigList != null)
                {
                    // GetAccountListItem picks the first item even when there are several, and
                    // logs a warning in that case.
                    SPListItem accountListItem = GetAccountListItem(web, acctConfigList);
                    if (accountListItem != null)
                    {
                        // Adds a row for the current user only when none exists. The first name is
                        // passed as null and Settings.UserName fills the last-name column.
                        CreateDocuSignUser(web, this.Settings.DocuSignUserId, null, this.Settings.UserName, this.Settings.Email);

                        accountListItem["Account ID"] = Settings.DocuSignAccountIdGuid;
                        accountListItem["User ID"] = Settings.DocuSignUserId;
                        accountListItem["DocuSign Login"] = this.Settings.Email;
                        accountListItem["Environment"] = Settings.Environment;
                        // Blank or whitespace-only proxy values are stored as empty strings, while
                        // ProxyPassword is copied as given.
                        accountListItem["Proxy Url"] = !string.IsNullOrWhiteSpace(this.Settings.ProxyUrl) ? this.Settings.ProxyUrl : string.Empty;
                        accountListItem["Proxy User"] = !string.IsNullOrWhiteSpace(this.Settings.ProxyUser) ? this.Settings.ProxyUser : string.Empty;
                        accountListItem["Proxy Password"] = Settings.ProxyPassword;
                        accountListItem["DS User Creation Enabled"] = this.Settings.UserCreationEnabled;
                        // The field assignments are saved to the list only by this Update call.
                        accountListItem.Update();
                        web.AllowUnsafeUpdates = true;
                        web.AllowUnsafeUpdates = false;
                    }

                }
            }
            catch (Exception ex)
            {
                ProgressLog.Instance.Write(string.Format("Error updating DocuSign settings for web: {0}, {1}", web.Url.ToString(), ex.Message), ProgressLog.Status.Error);
            }

            ProgressLog.Instance.Write(string.Format("Finished updating DocuSign settings for web: {0}", web.Url), ProgressLog.Status.Information);
        }

        /// <summary>
        /// Gets the Secure Store for the site's service context, creates the target application if
        /// it is missing, and replaces its group credentials with the single password. Any
        /// exception other than application-not-found reaches the caller.
        /// </summary>
        private void StoreInSharePointSecureStorage(SPSite site, string password)
        {
            // Get secure store serivice proxy:
            SecureStoreServiceProxy proxy = new SecureStoreServiceProxy();

            SPServiceContext serviceContext = SPServiceContext.GetContext(site);

            ISecureStore iStore = proxy.GetSecureStore(serviceContext);

            try
            {
                // Used only as an existence probe: the not-found exception triggers creation, and
                // any other exception propagates.
                iStore.GetApplication("DocuSign");
            }
            catch (SecureStoreServiceTargetApplicationNotFoundException)
            {
                CreateDocuSignSecureStorageApplication(iStore);
            }
          
          
            // Add fields/credentials to store
            List<ISecureStoreCredential> credValues = new List<ISecureStoreCredential>();
            // One credential, matching the single ApiPassword field defined in
            // CreateDocuSignSecureStorageApplication; a second credential here would need a second
            // field there.
            credValues.Add(new SecureStoreCredential(MakeSecureString(password), SecureStoreCredentialType.Password));

            // Values must be in the same order as the credential types defined for your application
            SecureStoreCredentialCollection credentials = new SecureStoreCredentialCollection(credValues);

            // Set the credentials
            iStore.SetGroupCredentials("DocuSign", credentials);
        }

        /// <summary>
        /// Defines a Group-type target application, which holds one credential set shared by every
        /// mapped user. It has one masked password field, administrators given by a Windows
        /// logon-name claim, and members given by an authentication claim.
        /// </summary>
        private void CreateDocuSignSecureStorageApplication(ISecureStore store) {
            // target application's id, name, contact, help url
            TargetApplication app = new TargetApplication("DocuSign", "DocuSign", "support@vendor.example", 0, TargetApplicationType.Group, null);

            // set the application fields (number and order) and each of the fields types
            // as defined by the TargetApplicationField class.
            List<TargetApplicationField> fields = new List<TargetApplicationField>();

            // The true argument marks the field as masked; its type must match the
            // SecureStoreCredentialType.Password credential written later.
            TargetApplicationField apiPasswordField = new TargetApplicationField("ApiPassword", true, SecureStoreCredentialType.Password);
            fields.Add(apiPasswordField);

            // set the target application administrator credentials
            List<SecureStoreServiceClaim> adminClaims = new List<SecureStoreServiceClaim>();
            // Grants management of the target application to the NT AUTHORITY\network service
            // Windows account.
            SecureStoreServiceClaim managePermissionsClaim =new SecureStoreServiceClaim("http://schemas.microsoft.com/sharepoint/2009/08/claims/userlogonname", "Windows", @"NT AUTHORITY\network service");
            adminClaims.Add(managePermissionsClaim);

            // set the target application user credentials
            List<SecureStoreServiceClaim> userClaims = new List<SecureStoreServiceClaim>();
            // Maps any user whose token carries the authenticated claim with value True to the
            // group credentials.
            SecureStoreServiceClaim credentialsMappingClaim = new SecureStoreServiceClaim("http://sharepoint.microsoft.com/claims/2009/08/isauthenticated", "SecurityTokenService", "True");
            userClaims.Add(credentialsMappingClaim);

            // this list is used when the target application supports impersonation. It's not
            // being used here.
            List<SecureStoreServiceClaim> impersonationClaims = new List<SecureStoreServiceClaim>();

            TargetApplicationClaims claims = new TargetApplicationClaims(adminClaims, userClaims, impersonationClaims);

            // create the application
            store.CreateApplication(app, fields, claims);

        }

        /// <summary>
        /// Deletes the target application from the site's Secure Store. It throws when the
        /// application or service is missing, and RemoveFromFarm catches that and tries again at
        /// the next site.
        /// </summary>
        private void RemoveDocuSignApplicationFromSecureStorage(SPSite site)
        {
            // Get secure store serivice proxy:
            SecureStoreServiceProxy proxy = new SecureStoreServiceProxy();

            SPServiceContext serviceContext = SPServiceContext.GetContext(site);

            ISecureStore iStore = proxy.GetSecureStore(serviceContext);

            iStore.DeleteApplication("DocuSign");

        }

        /// <summary>
        /// Copies the string one character at a time into a SecureString and overwrites each slot
        /// of the temporary char array with '0' once it is copied. The source string itself is left
        /// as it was. Null returns null and an empty string returns an empty SecureString.
        /// </summary>
        private SecureString MakeSecureString(string str)
        {
            if (str == null)
                return null;

            SecureString secret = new SecureString();
            var chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                secret.AppendChar(chars[i]);
                chars[i] = '0';
            }

            return secret;

        }

        /// <summary>
        /// Returns the first item of the list, or null when there is none. Several items produce a
        /// warning and the first one is used, so the others are never updated.
        /// </summary>
        private SPListItem GetAccountListItem(SPWeb web, SPList acctConfigList)
        {
            SPListItem listItem = null;

            SPListItemCollection listItems = acctConfigList.GetItems();
            // A null collection is treated like an empty one.
            if (listItems == null)
            {
                ProgressLog.Instance.Write(string.Format("No Account list item for: {0}", web.Url), ProgressLog.Status.Warning);
            }
            else if (listItems.Count == 1)
            {
                listItem = listItems[0];
            }
            else if (listItems.Count > 1)
            {
                ProgressLog.Instance.Write(string.Format("Multiple Account list item for: {0}", web.Url), ProgressLog.Status.Warning);
                listItem = listItems[0];
            }
            else // no list items
            {
                ProgressLog.Instance.Write(string.Format("No Account list item for: {0}", web.Url), ProgressLog.Status.Warning);
            }

            return listItem;
        }

        /// <summary>
        /// Posts the API password as a form field named arg to Activate.aspx under the web's URL,
        /// using the process's default credentials. Known failure statuses become warnings, and
        /// other failures pass silently.
        /// </summary>
        private void SendApiPasswordToSite(SPWeb web)
        {
            // The Uri constructor throws UriFormatException for a malformed URL; it runs outside
            // the try, so that exception reaches the caller.
            var uri = new Uri(web.Url);
            string requestUriString = string.Format("{0}/_layouts/15/BelmeMex/Activate.aspx", web.Url);
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUriString) as HttpWebRequest;
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (var writer = new StreamWriter(request.GetRequestStream()))
                {
                    // EscapeDataString keeps reserved characters from breaking the form body; for
                    // example, a&b=c becomes a%26b%3Dc.
                    writer.Write("arg=" + Uri.EscapeDataString(this.Settings.ApiPassword));
                }
                
                // GetResponse throws WebException for error statuses, so failures are handled in
                // the catch below and not here.
                using (HttpWebResponse myHttpWebResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (myHttpWebResponse.StatusCode == HttpStatusCode.OK)
                    {
                        // success
                    }
                }
            }
            catch (WebException webex)
            {
                HttpWebResponse Response = webex.Response as HttpWebResponse;
                // With no HTTP response, such as a connection failure, the method returns without
                // logging.
                if (Response == null)
                {
                    return;
                }

                // Only 401, 400 and 417 are logged; any other error status passes silently.
                switch (Response.StatusCode)
                {
                    // Current user not a site admin 
                    case HttpStatusCode.Unauthorized:
                        ProgressLog.Instance.Write(string.Format("Current user is not a site admin on: {0}", web.Url), ProgressLog.Status.Warning);
                        break;
                    // Secure store not created
                    case HttpStatusCode.BadRequest:
                    case HttpStatusCode.ExpectationFailed:
                        ProgressLog.Instance.Write(string.Format("Unable to set DocuSign Adminstrator password on: {0}. PASSWORD MUST BE SET MANUALLY FOR THIS SITE.", web.Url), ProgressLog.Status.Warning);
                        break;
                }
            }
        }

        /// <summary>
        /// Always returns true. It adds a row to the user list only when web is non-null, the
        /// current user has no row yet, and the list exists.
        /// </summary>
        private bool CreateDocuSignUser(SPWeb web, string dsUserId, string dsUserFirstName, string dsUserLastName, string email)
        {
            if (web != null)
            {
                if (!CheckForUserCredentials(web))
                {
                    // create list item in the configuration list
                    SPList userConfigList = web.Lists.TryGetList("DocuSign User");
                    if (userConfigList != null)
                    {
                        SPListItem user = userConfigList.AddItem();

                        // The row is keyed to the user running the installer, via web.CurrentUser.
                        user["Title"] = web.CurrentUser.Name;
                        user["SharePoint User ID"] = web.CurrentUser.ID;
                        user["DocuSign User ID"] = dsUserId;
                        user["First Name"] = dsUserFirstName;
                        user["Last Name"] = dsUserLastName;
                        user["Email"] = email;

                        user.Update();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true if any row's SharePoint User ID column equals the current user's ID, and
        /// false for a missing or empty list.
        /// </summary>
        public bool CheckForUserCredentials(SPWeb web)
        {
            var list = web.Lists.TryGetList("DocuSign User");
            // ItemCount is checked first so an empty list is never queried.
            if (list != null && list.ItemCount > 0)
            {
                var items = list.GetItems();
                if (items != null && items.Count > 0)
                {
                    foreach (SPListItem item in items)
                    {
                        try
                        {
                            if (item != null)
                            {
                                // A null or non-integer value makes the cast throw; the empty
                                // catch skips that row and goes on scanning.
                                int spID = (int)item["SharePoint User ID"];
                                if (web.CurrentUser.ID == spID) return true;
                            }
                        }
                        catch(Exception)
                        { }
                    }
                }
            }
            return false;
        }

        /*
         * Disables the DocuSign feature on the site with SiteURL equals to siteUrl.
         */
        private void RemoveFromSite(string siteUrl)
        {
            // Looks the URL up in every content web application, as InstallToSite does. It removes
            // connectors from each administered web before deactivating the feature, then recounts
            // the features to confirm removal. Unlike InstallToSite, it keeps looping after a
            // match.
            try
            {
                foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                {
                    var targetSite = from s in webApp.Sites where s.Url.ToString() == siteUrl select s;
                    if (targetSite.Count() != 1)
                    {
                        ProgressLog.Instance.Write(string.Format("Unable to locate site: {0}", siteUrl), ProgressLog.Status.Warning);
                        continue;
                    }
                    SPSite site = targetSite.First();
                    if (!IsAdmin(site))
                    {
                        site.Dispose();
                        continue;
                    }

                    ProgressLog.Instance.Write(string.Format("Checking site for feature: {0}", site.Url), ProgressLog.Status.Information);
                    // Connector actions are only removed when the feature is active; otherwise the
                    // site is logged as not installed and left alone.
                    if (site.Features.Count(f => f.DefinitionId.Equals(featureId)) > 0)
                    {
                        ProgressLog.Instance.Write(string.Format("Removing feature from site: {0}", site.Url), ProgressLog.Status.Information);

                        // Webs the user cannot administer keep their custom actions even though
                        // the feature is deactivated below.
                        foreach (SPWeb web in site.AllWebs)
                        {
                            if (!IsAdmin(web))
                            {
                                web.Dispose();
                                continue;
                            }

                            RemoveConnector(web);

                            web.Dispose();
                        }
                        try
                        {
                            // The true argument forces deactivation; the recount that follows
                            // decides which result is logged.
                            site.Features.Remove(featureId, true);

                            if (site.Features.Count(f => f.DefinitionId.Equals(featureId)) != 0)
                            {
                                ProgressLog.Instance.Write(string.Format("Feature still on site: {0}", siteUrl), ProgressLog.Status.Information);
                            }
                            else
                            {
                                ProgressLog.Instance.Write(string.Format("Finished removing feature from site: {0}", siteUrl), ProgressLog.Status.Information);
                            }
                        }
                        catch (Exception ex)
                        {
                            ProgressLog.Instance.Write(string.Format("Removing feature from site FAILED: {0}, {1}", siteUrl, ex.Message), ProgressLog.Status.Error);
                        }
                    }
                    else
                    {
                        ProgressLog.Instance.Write(string.Format("Feature not installed on site: {0}", siteUrl), ProgressLog.Status.Information);
                    }
                    site.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Catches errors from the lookup or the per-web cleanup, which leaves the feature
                // active on that site.
                ProgressLog.Instance.Write(string.Format("Removing feature from site FAILED: {0}, {1}", siteUrl, ex.Message), ProgressLog.Status.Error);
            }
        }

        /// <summary>
        /// Deletes, from every visible document library, the custom actions that match
        /// InstallConnector's sequences 10001–10003 or one of three titles. It resets
        /// DocSign_Enabled to "0" only when something was deleted.
        /// </summary>
        private void RemoveConnector(SPWeb web)
        {
            ProgressLog.Instance.Write(string.Format("Removing connector from web: {0}", web.Url), ProgressLog.Status.Information);
            foreach (SPList list in web.Lists)
            {
                if (list.BaseType == SPBaseType.DocumentLibrary && !list.Hidden)
                {
                    // The IDs are collected first and deleted afterwards, so the UserCustomActions
                    // collection is not changed while it is being enumerated.
                    var selfCreatedIds = new List<Guid>();
                    foreach (var uca in list.UserCustomActions)
                    {
                        // Any action in this range is deleted whatever its title. "Get signatures
                        // with DocuSign" at 10002 is caught only by its sequence, since no title
                        // test below matches it.
                        if (uca.Sequence >= 10001 && uca.Sequence <= 10003)
                        {
                            selfCreatedIds.Add(uca.Id);
                        }
                        else
                        {
                            // The ribbon action has sequence 0, so its title is what identifies
                            // it.
                            if (uca.Title == "DocuSign")
                            {
                                selfCreatedIds.Add(uca.Id);
                            }
                            if (uca.Title == @"Send With DocuSign")
                            {
                                selfCreatedIds.Add(uca.Id);
                            }
                            if (uca.Title == @"Sign With DocuSign")
                            {
                                selfCreatedIds.Add(uca.Id);
                            }
                        }
                    }

                    foreach (var id in selfCreatedIds)
                    {
                        // Looks each action up again by ID in the collection.
                        list.UserCustomActions[id].Delete();
                    }

                    if (selfCreatedIds.Any())
                    {
                        list.RootFolder.Properties["DocSign_Enabled"] = "0";
                        list.RootFolder.Update();
                    }
                }
            }
            ProgressLog.Instance.Write(string.Format("Connector removed from web: {0}", web.Url), ProgressLog.Status.Information);
        }

        /// <summary>
        /// Allows either web-level or site-collection-level administrators. Unlike the other two
        /// overloads, exceptions here propagate to the caller.
        /// </summary>
        private bool IsAdmin(SPWeb web)
        {
            if (web.UserIsWebAdmin || web.UserIsSiteAdmin)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any exception, such as a null site or a failed permission query, gives false and
        /// overwrites ErrorMessage with the site's URL and the error text.
        /// </summary>
        private bool IsAdmin(SPSite site)
        {
            try
            {
                if (site.UserIsSiteAdminInSystem)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Error checking admin permissions for site {0}. {1}", site.Url.ToString(), ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Called with SPFarm.Local, which may be null. The resulting exception is caught, recorded
        /// in ErrorMessage, and gives false.
        /// </summary>
        private bool IsAdmin(SPFarm theFarm)
        {
            try
            {
                if (theFarm.CurrentUserIsAdministrator())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Error checking admin permissions for the Farm. {0}", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Loads the assembly by its full display name in the reflection-only context. It returns
        /// true only if that load succeeds and the assembly came from the global assembly cache.
        /// Any failure, such as not found or a bad name, gives false.
        /// </summary>
        private static bool IsAssemblyInGAC(string assemblyFullName)
        {
            try
            {
                // This works for .NET 4.0 / 4.5.
                return Assembly.ReflectionOnlyLoad(assemblyFullName).GlobalAssemblyCache;
            }
            catch
            {
                return false;
            }
        }
    }
}
