// Stand-in for IIS 7+ configuration (Microsoft.Web.Administration), which cannot be had here.
// For now it only lets the program build: opening the configuration says the platform has no IIS.
using System;

namespace Microsoft.Web.Administration
{
    public sealed class ServerManager : IDisposable
    {
        public Configuration GetApplicationHostConfiguration()
        {
            throw new PlatformNotSupportedException("No IIS configuration here.");
        }

        public void CommitChanges() { }
        public void Dispose() { }
    }

    public sealed class Configuration
    {
        public ConfigurationSection GetSection(string sectionPath) { return null; }
    }

    public class ConfigurationElement
    {
        public ConfigurationMethodCollection Methods { get; private set; }
        public ConfigurationElement GetChildElement(string elementName) { return null; }
        public ConfigurationElementCollection GetCollection() { return null; }
        public object GetAttributeValue(string attributeName) { return null; }
        public void SetAttributeValue(string attributeName, object value) { }
    }

    public sealed class ConfigurationSection : ConfigurationElement { }

    public sealed class ConfigurationElementCollection : ConfigurationElement
    {
        public int Count { get { return 0; } }
        public ConfigurationElement this[int index] { get { return null; } }
    }

    public sealed class ConfigurationMethodCollection
    {
        public ConfigurationMethod this[string name] { get { return null; } }
    }

    public sealed class ConfigurationMethod
    {
        public ConfigurationMethodInstance CreateInstance() { return new ConfigurationMethodInstance(); }
    }

    public sealed class ConfigurationMethodInstance
    {
        public void Execute() { }
    }
}
