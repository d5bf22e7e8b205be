// Stand-in for Microsoft SharePoint Server (Microsoft.SharePoint.dll), namespace Microsoft.SharePoint.Administration:
// the farm, read once per AppDomain from the farm file named by app setting SharePoint.FarmFile, with its
// administrators, web applications, site collections and solutions, all kept in memory.
//
// Farm file (attribute names as SharePoint's own XML; booleans TRUE/FALSE):
//   <Farm Administrators="admin" ProcessUser="admin">
//     <Solution Id="guid" Deployed="TRUE" />
//     <WebApplication>
//       <Site Url="http://127.0.0.1/">
//         <User Login="admin" Name="..." Email="..." SiteAdmin="TRUE" Permission="full|contribute|read" />
//         <Feature Id="guid" />
//         <Web>                                               (the root web; nested <Web Url="sub"> are subwebs)
//           <List Title="Documents" Type="DocumentLibrary" Url="Documents" Id="guid?">
//             <Fields><Field Name="Kind" DisplayName="Kind" Type="Text" /></Fields>
//             <Row><Field Name="Kind">value</Field></Row>       (a list item)
//             <File Name="Contract.txt">text content</File>     (a library item with its file)
//           </List>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPFarm
    {
        private static readonly Lazy<SPFarm> local = new Lazy<SPFarm>(() =>
        {
            string file = Setting("SharePoint.FarmFile");
            return file == null ? null : new SPFarm(XDocument.Load(file).Root);
        });

        private readonly string[] administrators;

        private SPFarm(XElement farm)
        {
            administrators = ((string)farm.Attribute("Administrators") ?? string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            ProcessUser = (string)farm.Attribute("ProcessUser") ?? Environment.UserName;
            Solutions = new SPSolutionCollection(farm.Elements("Solution").Select(s => new SPSolution((Guid)s.Attribute("Id")) { Deployed = SiteData.Flag(s, "Deployed") }));
            WebService = new SPWebService(farm.Elements("WebApplication").Select(w => new SPWebApplication(w.Elements("Site").Select(SiteData.Parse).ToList())).ToList());
        }

        /// <summary>The farm of the farm file; null when no farm file is configured.</summary>
        public static SPFarm Local => local.Value;

        public SPSolutionCollection Solutions { get; }

        internal SPWebService WebService { get; }

        internal string ProcessUser { get; }

        public bool CurrentUserIsAdministrator()
        {
            return IsAdministrator(SPSecurity.CurrentLogin() ?? SPContext.Current?.Web.CurrentUser.LoginName);
        }

        internal bool IsAdministrator(string login)
        {
            return administrators.Contains(login, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The site collection whose path is the longest prefix of the given server-relative path.</summary>
        internal SiteData FindSite(string path)
        {
            return WebService.WebApplications.SelectMany(w => w.SiteData)
                .Where(s => SiteData.PathStartsWith(path, s.Path))
                .OrderByDescending(s => s.Path.Length)
                .FirstOrDefault();
        }

        /// <summary>App setting, else the environment variable of that name with '_' for '.'; relative paths resolve against the AppDomain's base directory.</summary>
        internal static string Setting(string name)
        {
            string value = ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name.Replace('.', '_'));
            return string.IsNullOrEmpty(value) ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
        }
    }

    public class SPWebService
    {
        internal SPWebService(IList<SPWebApplication> webApplications)
        {
            WebApplications = new SPWebApplicationCollection(webApplications);
        }

        public static SPWebService ContentService => SPFarm.Local?.WebService;

        public SPWebApplicationCollection WebApplications { get; }
    }

    public class SPWebServiceCollection : ReadOnlyCollection<SPWebService>
    {
        public SPWebServiceCollection(SPFarm farm)
            : base(new[] { farm.WebService })
        {
        }
    }

    public class SPWebApplicationCollection : ReadOnlyCollection<SPWebApplication>
    {
        internal SPWebApplicationCollection(IList<SPWebApplication> webApplications)
            : base(webApplications)
        {
        }
    }

    public class SPWebApplication
    {
        internal SPWebApplication(IList<SiteData> sites)
        {
            SiteData = sites;
        }

        internal IList<SiteData> SiteData { get; }

        /// <summary>New SPSite objects, opened as the current user, on every call (as SharePoint does).</summary>
        public SPSiteCollection Sites => new SPSiteCollection(SiteData.Select(s => new SPSite(s)).ToList());
    }

    public class SPSolutionCollection : IEnumerable<SPSolution>
    {
        private readonly List<SPSolution> solutions;

        internal SPSolutionCollection(IEnumerable<SPSolution> solutions)
        {
            this.solutions = solutions.ToList();
        }

        /// <summary>Adds a solution package. The stand-in reads a .wsp as its manifest.xml: an XML file whose root Solution element carries SolutionId.</summary>
        public SPSolution Add(string path)
        {
            // A solution already in the store is added again here, whereas SharePoint refuses it
            // with an exception.
            var solution = new SPSolution(SPSolution.ReadId(path));
            solutions.Add(solution);
            return solution;
        }

        public void Remove(Guid id)
        {
            solutions.RemoveAll(s => s.Id == id);
        }

        public IEnumerator<SPSolution> GetEnumerator() => solutions.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SPSolution
    {
        internal SPSolution(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }

        public bool Deployed { get; internal set; }

        /// <summary>Deployment jobs run at once here, so none is ever pending.</summary>
        public bool JobExists => false;

        /// <summary>
        /// Deployed turns true at once and every argument is ignored, whereas SharePoint schedules
        /// a timer job and Deployed stays false until it runs.
        /// </summary>
        public void Deploy(DateTime dt, bool globalInstallWPPackDlls, bool force)
        {
            Deployed = true;
        }

        /// <summary>
        /// Deployed turns false at once, whereas SharePoint waits for a retraction job.
        /// </summary>
        public void Retract(DateTime dt)
        {
            Deployed = false;
        }

        /// <summary>
        /// This only compares package ids and changes nothing, whereas SharePoint schedules a job
        /// that replaces the deployed package.
        /// </summary>
        public void Upgrade(string filename, DateTime dt)
        {
            if (ReadId(filename) != Id)
            {
                throw new InvalidOperationException("The solution package " + Path.GetFileName(filename) + " does not carry the solution id " + Id + ".");
            }
        }

        internal static Guid ReadId(string path)
        {
            return (Guid)XDocument.Load(path).Root.Attribute("SolutionId");
        }
    }
}
