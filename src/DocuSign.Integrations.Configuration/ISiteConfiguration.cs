/*
 * Contract for reading keyed configuration values, raw or typed, overriding them at runtime,
 * listing the current set, and building a request's base URL.
 */
using System;
using System.Collections.Generic;
namespace DocuSign.Integrations.Configuration
{
    public interface ISiteConfiguration
    {
        string GetConfigurationValue(string key);
        
        T GetConfigurationValue<T>(string key);

        string GetHostUrl(Uri uri);

        void AddConfiguration(string key, string value);

        Dictionary<string,string> CurrentConfiguration();
    }
}
