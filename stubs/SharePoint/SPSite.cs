// Stand-in for Microsoft SharePoint Server (Microsoft.SharePoint.dll), namespace Microsoft.SharePoint: site
// collections, webs, users and their permissions, features and the request context (SPContext).
// SPSite/SPWeb objects are views opened as one user over the farm's in-memory data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    [Flags]
    public enum SPBasePermissions : ulong
    {
        AddListItems = 0x2
    }

    public class SPUser
    {
        // SharePoint's other permission bits, which only the stand-in itself checks
        internal const SPBasePermissions ViewListItems = (SPBasePermissions)0x1, ManageWeb = (SPBasePermissions)0x40000000, FullMask = (SPBasePermissions)0x7FFFFFFFFFFFFFFF;

        internal SPUser(int id, string loginName, string name, string email, bool isSiteAdmin, SPBasePermissions permissions)
        {
            ID = id;
            LoginName = loginName;
            Name = name;
            Email = email;
            IsSiteAdmin = isSiteAdmin;
            Permissions = isSiteAdmin ? FullMask : permissions;
        }

        public int ID { get; }

        internal string LoginName { get; }

        public string Name { get; }

        public string Email { get; }

        internal bool IsSiteAdmin { get; }

        internal SPBasePermissions Permissions { get; }
    }

    public static class SPSecurity
    {
        /// <summary>The request's user (null when the request names none), else the farm's process user.</summary>
        internal static string CurrentLogin()
        {
            return HttpContext.Current != null ? RequestLogin(HttpContext.Current.Request) : SPFarm.Local?.ProcessUser;
        }

        /// <summary>User name of the request's Basic authentication header; the password is not checked.</summary>
        internal static string RequestLogin(HttpRequest request)
        {
            string header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            return pair.Split(':')[0];
        }

        /// <summary>The site's user of that login; the site's first user when no login; a user without permissions when the site does not know the login.</summary>
        internal static SPUser ResolveUser(SiteData site, string login)
        {
            SPUser user = login == null ? site.Users.FirstOrDefault() : site.Users.FirstOrDefault(u => string.Equals(u.LoginName, login, StringComparison.OrdinalIgnoreCase));
            return user ?? new SPUser(-1, login, login, null, false, 0);
        }

        /// <summary>scheme://host:port of the current request, else the farm file's.</summary>
        internal static string Authority(string farmAuthority)
        {
            return HttpContext.Current != null ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) : farmAuthority;
        }
    }

    public class SPContext
    {
        private SPContext(SPSite site, string path)
        {
            Site = site;
            Web = site.OpenWeb(path);
        }

        /// <summary>Null outside an HTTP request; else the site and web that the request's path names, opened as the request's user.</summary>
        public static SPContext Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                if (http == null)
                {
                    return null;
                }
                var context = http.Items[typeof(SPContext)] as SPContext;
                if (context == null)
                {
                    string path = http.Request.Path;
                    SiteData site = SPFarm.Local?.FindSite(path);
                    if (site == null)
                    {
                        return null;
                    }
                    context = new SPContext(new SPSite(site, SPSecurity.ResolveUser(site, SPSecurity.RequestLogin(http.Request))), path);
                    http.Items[typeof(SPContext)] = context;
                }
                return context;
            }
        }

        public SPSite Site { get; }

        public SPWeb Web { get; }
    }

    public sealed class SPServiceContext
    {
        private SPServiceContext(SPSite site)
        {
            Site = site;
        }

        internal SPSite Site { get; }

        public static SPServiceContext GetContext(SPSite site) => new SPServiceContext(site);
    }

    public class SPSiteCollection : ReadOnlyCollection<SPSite>
    {
        internal SPSiteCollection(IList<SPSite> sites)
            : base(sites)
        {
        }
    }

    public class SPWebCollection : ReadOnlyCollection<SPWeb>
    {
        internal SPWebCollection(IList<SPWeb> webs)
            : base(webs)
        {
        }
    }

    public class SPSite : IDisposable
    {
        internal SPSite(SiteData data)
            : this(data, SPSecurity.ResolveUser(data, SPSecurity.CurrentLogin()))
        {
        }

        internal SPSite(SiteData data, SPUser user)
        {
            Data = data;
            User = user;
        }

        /// <summary>Opens the site collection that the URL's path names (scheme, host and port are not compared).</summary>
        public SPSite(string requestUrl)
            : this(SPFarm.Local?.FindSite(Uri.UnescapeDataString(new Uri(requestUrl).AbsolutePath)) ?? throw new FileNotFoundException("The site " + requestUrl + " could not be found in the Web application."))
        {
        }

        internal SiteData Data { get; }

        internal SPUser User { get; }

        public string Url => Data.UrlOf(Data.Path);

        public string ServerRelativeUrl => Data.Path;

        public SPWeb RootWeb => new SPWeb(this, Data.RootWeb);

        public SPWebCollection AllWebs => new SPWebCollection(Data.RootWeb.Flatten().Select(w => new SPWeb(this, w)).ToList());

        public SPFeatureCollection Features => new SPFeatureCollection(Data);

        public bool UserIsSiteAdminInSystem => User.IsSiteAdmin;

        /// <summary>
        /// This is a plain flag that no update in the stub checks. In SharePoint, updates made
        /// during a GET request fail with a security validation error unless it is true.
        /// </summary>
        public bool AllowUnsafeUpdates { get; set; }

        /// <summary>The deepest web whose URL the given server-relative, site-relative or absolute URL lies in.</summary>
        public SPWeb OpenWeb(string strUrl)
        {
            string path = strUrl.Contains("://") ? Uri.UnescapeDataString(new Uri(strUrl).AbsolutePath) : strUrl.StartsWith("/") ? strUrl : SiteData.Combine(Data.Path, strUrl);
            WebData web = Data.RootWeb.Flatten().Where(w => SiteData.PathStartsWith(path, w.Path)).OrderByDescending(w => w.Path.Length).FirstOrDefault();
            if (web == null)
            {
                throw new ArgumentException("The URL " + strUrl + " is not in the site collection " + Url + ".");
            }
            return new SPWeb(this, web);
        }

        /// <summary>
        /// The stub releases nothing. In SharePoint, Dispose frees the unmanaged resources that the
        /// SPSite object holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class SPWeb : IDisposable
    {
        private readonly WebData data;

        internal SPWeb(SPSite site, WebData data)
        {
            Site = site;
            this.data = data;
        }

        public SPSite Site { get; }

        public string Url => Site.Data.UrlOf(data.Path);

        public string ServerRelativeUrl => data.Path;

        public SPListCollection Lists => new SPListCollection(data.Lists);

        /// <summary>The web's top folders: each list's first URL segment (a library's root folder, "Lists").</summary>
        public SPFolderCollection Folders
        {
            get
            {
                var folders = new List<SPFolder>();
                foreach (SPList list in data.Lists)
                {
                    string first = list.Url.Split('/')[0];
                    if (!folders.Any(f => f.Name == first))
                    {
                        folders.Add(first == list.Url ? list.RootFolder : new SPFolder(first, SiteData.Combine(data.Path, first)));
                    }
                }
                return new SPFolderCollection(folders);
            }
        }

        public SPUser CurrentUser => Site.User;

        public bool UserIsSiteAdmin => CurrentUser.IsSiteAdmin;

        public bool UserIsWebAdmin => DoesUserHavePermissions(SPUser.ManageWeb);

        /// <summary>
        /// As on SPSite, this flag has no effect in the stub.
        /// </summary>
        public bool AllowUnsafeUpdates { get; set; }

        /// <summary>
        /// The stub always gives false. SharePoint gives true for a web that was created for an
        /// app.
        /// </summary>
        public bool IsAppWeb => false;

        public bool DoesUserHavePermissions(SPBasePermissions permissionMask)
        {
            // The stub checks one mask per user for the whole site collection, taken from the farm
            // file's permission level or FullMask for a site admin. SharePoint evaluates the
            // user's role assignments on this particular web.
            return (CurrentUser.Permissions & permissionMask) == permissionMask;
        }

        public SPWebCollection GetSubwebsForCurrentUser()
        {
            // The lambda never reads w, so the stub keeps every subweb or none, depending on
            // whether the user holds ViewListItems site-wide. SharePoint checks the user's
            // permissions on each subweb separately.
            return new SPWebCollection(data.Webs.Where(w => DoesUserHavePermissions(SPUser.ViewListItems)).Select(w => new SPWeb(Site, w)).ToList());
        }

        /// <summary>
        /// The stub releases nothing. In SharePoint, Dispose frees the web's unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class SPFeature
    {
        internal SPFeature(Guid definitionId)
        {
            DefinitionId = definitionId;
        }

        public Guid DefinitionId { get; }

        /// <summary>The project's features declare no upgrade actions: nothing to do, no errors (null).</summary>
        public Collection<Exception> Upgrade(bool force)
        {
            return null;
        }
    }

    public class SPFeatureCollection : IEnumerable<SPFeature>
    {
        private readonly SiteData site;

        internal SPFeatureCollection(SiteData site)
        {
            this.site = site;
        }

        public SPFeature Add(Guid featureId)
        {
            Activate(site, featureId);
            return new SPFeature(featureId);
        }

        /// <summary>Deactivates the feature; the lists it provisioned stay, as in SharePoint.</summary>
        public void Remove(Guid featureId, bool force)
        {
            // The stub ignores force. In SharePoint, force deactivates the feature even when
            // errors occur.
            site.Features.Remove(featureId);
        }

        public IEnumerator<SPFeature> GetEnumerator() => site.Features.Select(id => new SPFeature(id)).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Activates a Site-scoped feature found in the features folder: provisions in the root web each ListInstance its element manifests declare (lists of those titles that exist already are left).</summary>
        internal static void Activate(SiteData site, Guid featureId)
        {
            if (site.Features.Contains(featureId))
            {
                throw new InvalidOperationException("Feature '" + featureId + "' is already activated at scope '" + site.Path + "'.");
            }
            string featuresFolder = SPFarm.Setting("SharePoint.FeaturesFolder") ?? throw new InvalidOperationException("No features folder: set app setting SharePoint.FeaturesFolder.");
            string featureFile = Directory.GetDirectories(featuresFolder)
                .Select(d => Path.Combine(d, "Feature.xml"))
                .FirstOrDefault(f => File.Exists(f) && (Guid)XDocument.Load(f).Root.Attribute("Id") == featureId)
                ?? throw new InvalidOperationException("Feature '" + featureId + "' is not installed in this farm, and can not be added to this scope.");

            foreach (XElement manifest in SiteData.Children(XDocument.Load(featureFile).Root.Descendants(), "ElementManifest"))
            {
                string manifestFile = Path.Combine(Path.GetDirectoryName(featureFile), (string)manifest.Attribute("Location"));
                XElement elements = XDocument.Load(manifestFile).Root;
                foreach (XElement instance in SiteData.Children(elements.Elements(), "ListInstance"))
                {
                    string title = (string)instance.Attribute("Title");
                    if (site.RootWeb.Lists.Any(l => l.Title == title))
                    {
                        continue;
                    }
                    XElement template = SiteData.Children(elements.Elements(), "ListTemplate").First(t => (string)t.Attribute("Type") == (string)instance.Attribute("TemplateType"));
                    string schemaFile = Path.Combine(Path.GetDirectoryName(manifestFile), (string)template.Attribute("Name"), "Schema.xml");
                    var list = new SPList(Guid.NewGuid(), site.RootWeb.Path, title, (string)instance.Attribute("Url"), (SPBaseType)(int)template.Attribute("BaseType"), (SPListTemplateType)(int)template.Attribute("Type"), SiteData.Flag(template, "Hidden"));
                    list.AddFields(XDocument.Load(schemaFile).Root);
                    list.AddContent(instance);
                    site.RootWeb.Lists.Add(list);
                }
            }
            site.Features.Add(featureId);
        }
    }

    /// <summary>A site collection's data, shared by every SPSite opened on it.</summary>
    internal class SiteData
    {
        internal string Authority;
        internal string Path;
        internal List<SPUser> Users;
        internal List<Guid> Features = new List<Guid>();
        internal WebData RootWeb;

        internal static SiteData Parse(XElement site)
        {
            var url = new Uri((string)site.Attribute("Url"));
            var data = new SiteData
            {
                Authority = url.GetLeftPart(UriPartial.Authority),
                Path = Normalize(Uri.UnescapeDataString(url.AbsolutePath))
            };
            data.Users = site.Elements("User").Select((u, i) => new SPUser(
                i + 1,
                (string)u.Attribute("Login"),
                (string)u.Attribute("Name") ?? (string)u.Attribute("Login"),
                (string)u.Attribute("Email"),
                Flag(u, "SiteAdmin"),
                Permission((string)u.Attribute("Permission")))).ToList();
            data.RootWeb = WebData.Parse(site.Element("Web") ?? new XElement("Web"), data.Path);
            foreach (XElement feature in site.Elements("Feature"))
            {
                SPFeatureCollection.Activate(data, (Guid)feature.Attribute("Id"));
            }
            return data;
        }

        internal static SPBasePermissions Permission(string level)
        {
            switch (level)
            {
                case "full":
                    return SPUser.FullMask;
                case "contribute":
                    return SPUser.ViewListItems | SPBasePermissions.AddListItems;
                case "read":
                    return SPUser.ViewListItems;
                default:
                    return 0;
            }
        }

        internal static bool Flag(XElement element, string name)
        {
            string value = (string)element.Attribute(name);
            return string.Equals(value, "TRUE", StringComparison.OrdinalIgnoreCase) || value == "1";
        }

        internal static IEnumerable<XElement> Children(IEnumerable<XElement> elements, string localName)
        {
            return elements.Where(e => e.Name.LocalName == localName);
        }

        /// <summary>The absolute URL of a path of this site: the request's scheme://host:port, else the farm file's.</summary>
        internal string UrlOf(string path) => SPSecurity.Authority(Authority) + (path == "/" ? string.Empty : path);

        internal static string Normalize(string path) => "/" + path.Trim('/');

        internal static string Combine(string parent, string child) => Normalize(parent.TrimEnd('/') + "/" + child);

        /// <summary>Whether the path is the prefix path or lies under it (case-insensitive, as SharePoint URLs are).</summary>
        internal static bool PathStartsWith(string path, string prefix)
        {
            return prefix == "/" || string.Equals(path.TrimEnd('/'), prefix, StringComparison.OrdinalIgnoreCase) || path.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>A web's data, shared by every SPWeb opened on it.</summary>
    internal class WebData
    {
        internal string Path;
        internal List<SPList> Lists;
        internal List<WebData> Webs;

        internal static WebData Parse(XElement web, string path)
        {
            return new WebData
            {
                Path = path,
                Lists = web.Elements("List").Select(l => SPList.Parse(l, path)).ToList(),
                Webs = web.Elements("Web").Select(w => Parse(w, SiteData.Combine(path, (string)w.Attribute("Url")))).ToList()
            };
        }

        internal IEnumerable<WebData> Flatten() => new[] { this }.Concat(Webs.SelectMany(w => w.Flatten()));
    }
}
