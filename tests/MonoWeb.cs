using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using Xunit;

// Sequential: the setup below must finish before any test reads a setting.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler recognises this attribute by its full name, so declaring it here makes
    /// [ModuleInitializer] work.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

// Runs before any test (module initializer). Outside an ASP.NET host, Mono's System.Web (on first use) swaps ConfigurationManager's
// configuration system for its web one, which under the test host neither reads this assembly's app.config nor
// resolves a request path without an application folder. So: give System.Web the application folder that an
// ASP.NET host gives (needed by HttpCookie with HttpContext.Current set), then put the app.config system back.
internal static class MonoWeb
{
    [ModuleInitializer]
    internal static void Setup()
    {
        // Both folders are set before System.Web is first touched below.
        AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        if (field == null)
            return;   // not Mono

        // Capture the app.config system before System.Web replaces it.
        var appConfig = field.GetValue(null);
        // Force System.Web's first use now, so its swap happens here and a later first use cannot
        // undo the restore below.
        RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
        typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { appConfig });
    }
}
