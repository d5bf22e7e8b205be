/*
 * Checks the shared site configuration singleton. It covers plain lookups and the dictionary from
 * CurrentConfiguration, typed conversion to an int and to an enum, a later AddConfiguration
 * replacing an earlier value for the same key, and GetHostUrl keeping only scheme, host and port.
 */
using System;
using DocuSign.Integrations.Authentication.RemoteSession;
using DocuSign.Integrations.Configuration;
using Xunit;

// J33 SiteConfiguration, read from this assembly's app.config.
public class ConfigurationTests
{
    /// <summary>
    /// Every test reads the same Instance, so a key added in one test stays visible to the others.
    /// </summary>
    private readonly SiteConfiguration _config = SiteConfiguration.Instance;

    [Fact]
    public void ValueFromAppSettingsThenFromCache()
    {
        Assert.Equal("Example Portal", _config.GetConfigurationValue("Site.Name"));
        Assert.Equal("Example Portal", _config.CurrentConfiguration()["Site.Name"]);
        // An absent key gives null rather than an exception.
        Assert.Null(_config.GetConfigurationValue("Site.Missing"));
    }

    [Fact]
    public void TypedValues()
    {
        Assert.Equal(25, _config.GetConfigurationValue<int>("Site.MaxUploads"));
        // The generic overload parses the stored string into the LoginStatus enum.
        Assert.Equal(LoginStatus.AccessDenied, _config.GetConfigurationValue<LoginStatus>("Site.LoginFailure"));
    }

    [Fact]
    public void AddedValueOverridesAndIsListed()
    {
        _config.AddConfiguration("Site.Theme", "dark");
        // The second add for the same key replaces the first, as the asserts below show in both
        // lookup paths.
        _config.AddConfiguration("Site.Theme", "light");

        Assert.Equal("light", _config.GetConfigurationValue("Site.Theme"));
        Assert.Equal("light", _config.CurrentConfiguration()["Site.Theme"]);
    }

    [Fact]
    public void HostUrlIsSchemeHostAndPort()
    {
        // Path and query are dropped, while the explicit port 8443 and a trailing slash are kept.
        Assert.Equal("https://portal.example.test:8443/", _config.GetHostUrl(new Uri("https://portal.example.test:8443/app/page?x=1")));
    }
}
