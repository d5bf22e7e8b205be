/*
 * Serves configuration as a process-wide singleton that layers a thread-safe in-memory cache over
 * the application's appSettings. Reads check the cache first and copy any appSettings hit into it.
 * Values added at runtime therefore take precedence, and later appSettings changes are not seen
 * for keys already cached.
 */
using System;
using System.Text;
using System.Configuration;
using System.Collections.Concurrent;
using System.Web;
using System.Collections.Generic;

namespace DocuSign.Integrations.Configuration
{
    public class SiteConfiguration : ISiteConfiguration
    {

        /// <summary>
        /// Created once at type initialization; the private constructor leaves Instance as the only
        /// way to reach it.
        /// </summary>
        private static SiteConfiguration _config = new SiteConfiguration();
        private ConcurrentDictionary<string, string> _cachedConfig = new ConcurrentDictionary<string, string>();

        private SiteConfiguration() {}

        public static SiteConfiguration Instance
        {
            get
            {
                return _config;
            }
        }

        public string GetHostUrl(Uri uri)
        {

            StringBuilder result = new StringBuilder();

            result.Append(uri.Scheme);
            result.Append("://");
            result.Append(uri.Authority);

           

            if (!String.IsNullOrEmpty(HttpRuntime.AppDomainAppVirtualPath))
            {
                result.Append(HttpRuntime.AppDomainAppVirtualPath);
            }

            if (!result.ToString().EndsWith("/"))
                result.Append("/");
            return result.ToString();
            
        }

        public void AddConfiguration(string key, string value)
        {
            // Replaces any existing value, including one first loaded from appSettings.
            _cachedConfig.AddOrUpdate(key, value, (k, oldVal) => { return value; });
        }

        /// <summary>
        /// Returns a copy of the cached keys only: values added or already read, not every
        /// appSetting.
        /// </summary>
        public Dictionary<string, string> CurrentConfiguration()
        {
            Dictionary<string, string> configuration = new Dictionary<string, string>();
            foreach (var item in _cachedConfig)
            {
                configuration.Add(item.Key, item.Value);
            }
            return configuration;
        }

        public T GetConfigurationValue<T>(string key)
        {
            string value = GetConfigurationValue(key);

            Type type = typeof(T);

            // Primitives convert via Convert.ChangeType and enums parse by name or number; any
            // other T receives the string through a reference cast.
            if (type.IsPrimitive)
            {
                return (T)Convert.ChangeType(value, type);
            }
            else if (type.IsEnum)
            {
                return (T)Enum.Parse(type, value);
            }
            else
                return (T)(object)value;

             
        }

        public string GetConfigurationValue(string key)
        {

            string setting = string.Empty;
            // On a miss TryGetValue sets setting to null, so a key absent from both sources
            // returns null rather than an empty string.
            if (!_cachedConfig.TryGetValue(key, out setting))
            {
               
             
                if (ConfigurationManager.AppSettings[key] != null)
                {
                    setting = ConfigurationManager.AppSettings[key];
                    _cachedConfig.TryAdd(key, setting);
                }

            }

            return setting;
        }

      
    }
}
