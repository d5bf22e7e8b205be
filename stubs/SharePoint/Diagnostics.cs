// Stand-in for Microsoft SharePoint Server (Microsoft.SharePoint.dll), namespace Microsoft.SharePoint.Administration:
// the diagnostics (ULS) service base. Areas and categories come from the subclass's ProvideAreas();
// WriteTrace writes "area | category | severity | message" to System.Diagnostics.Trace.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public enum TraceSeverity
    {
        Medium = 50
    }

    public enum EventSeverity
    {
        Information = 80
    }

    public class SPDiagnosticsCategory
    {
        public SPDiagnosticsCategory(string name, TraceSeverity traceDefault, EventSeverity eventDefault)
        {
            Name = name;
            TraceSeverity = traceDefault;
        }

        internal string Name { get; }

        public TraceSeverity TraceSeverity { get; }

        internal SPDiagnosticsArea Area { get; set; }
    }

    public class SPDiagnosticsCategoryCollection
    {
        private readonly List<SPDiagnosticsCategory> categories;

        internal SPDiagnosticsCategoryCollection(IEnumerable<SPDiagnosticsCategory> categories)
        {
            this.categories = categories.ToList();
        }

        /// <summary>The category of that name; null when none.</summary>
        public SPDiagnosticsCategory this[string name] => categories.FirstOrDefault(c => c.Name == name);
    }

    public class SPDiagnosticsArea
    {
        public SPDiagnosticsArea(string name, IEnumerable<SPDiagnosticsCategory> categories)
        {
            Name = name;
            Categories = new SPDiagnosticsCategoryCollection(categories.Select(c =>
            {
                c.Area = this;
                return c;
            }));
        }

        internal string Name { get; }

        public SPDiagnosticsCategoryCollection Categories { get; }
    }

    public class SPDiagnosticsAreaCollection
    {
        private readonly List<SPDiagnosticsArea> areas;

        internal SPDiagnosticsAreaCollection(IEnumerable<SPDiagnosticsArea> areas)
        {
            this.areas = areas.ToList();
        }

        /// <summary>The area of that name; null when none.</summary>
        public SPDiagnosticsArea this[string name] => areas.FirstOrDefault(a => a.Name == name);
    }

    public abstract class SPDiagnosticsServiceBase
    {
        private static readonly Dictionary<Type, SPDiagnosticsServiceBase> registered = new Dictionary<Type, SPDiagnosticsServiceBase>();
        private SPDiagnosticsAreaCollection areas;

        /// <summary>Creates the service and registers it with the farm as the local instance of its type.</summary>
        protected SPDiagnosticsServiceBase(string name, SPFarm farm)
        {
            lock (registered)
            {
                if (!registered.ContainsKey(GetType()))
                {
                    registered[GetType()] = this;
                }
            }
        }

        public SPDiagnosticsAreaCollection Areas => areas ?? (areas = new SPDiagnosticsAreaCollection(ProvideAreas()));

        /// <summary>The registered instance of the service type; null when none was created.</summary>
        public static T GetLocal<T>() where T : SPDiagnosticsServiceBase
        {
            lock (registered)
            {
                registered.TryGetValue(typeof(T), out SPDiagnosticsServiceBase service);
                return (T)service;
            }
        }

        public void WriteTrace(uint id, SPDiagnosticsCategory category, TraceSeverity severity, string output, params object[] data)
        {
            string message = data != null && data.Length > 0 ? string.Format(output, data) : output;
            Trace.WriteLine(string.Format("{0} | {1} | {2} | {3}", category.Area?.Name, category.Name, severity, message));
        }

        protected abstract IEnumerable<SPDiagnosticsArea> ProvideAreas();
    }
}
