// Stand-in for IIS 7+ configuration (Microsoft.Web.Administration), which cannot be had here: ServerManager over the
// applicationHost.config file named by the environment variable IIS_APPHOST_CONFIG (else applicationHost.config beside
// this assembly). Sections and elements are the file's XML elements; a collection's items are its child elements
// named "add" or named as the collection without its "s" (sites: site). Attribute values come typed as IIS gives
// them: true/false as bool, numbers and the names of the log file periods as int, else string. CommitChanges writes
// the file back.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class ServerManager : IDisposable
    {
        private readonly string path = Environment.GetEnvironmentVariable("IIS_APPHOST_CONFIG")
            ?? Path.Combine(Path.GetDirectoryName(typeof(ServerManager).Assembly.Location), "applicationHost.config");
        private XDocument document;

        public Configuration GetApplicationHostConfiguration()
        {
            if (document == null)
                document = XDocument.Load(path);
            return new Configuration(document.Root);
        }

        public void CommitChanges()
        {
            if (document != null)
                document.Save(path);
        }

        public void Dispose() { }
    }

    public sealed class Configuration
    {
        private readonly XElement root;

        internal Configuration(XElement root) { this.root = root; }

        public ConfigurationSection GetSection(string sectionPath)
        {
            XElement element = root;
            foreach (string name in sectionPath.Split('/'))
                if ((element = element.Element(name)) == null)
                    return null;
            return new ConfigurationSection(element);
        }
    }

    public class ConfigurationElement
    {
        private static readonly string[] Periods = { "MaxSize", "Daily", "Weekly", "Monthly", "Hourly" };
        internal readonly XElement Element;

        internal ConfigurationElement(XElement element) { Element = element; }

        public ConfigurationMethodCollection Methods { get { return new ConfigurationMethodCollection(); } }

        public ConfigurationElement GetChildElement(string elementName)
        {
            XElement child = Element.Element(elementName);
            return child == null ? null : new ConfigurationElement(child);
        }

        public ConfigurationElementCollection GetCollection() { return new ConfigurationElementCollection(Element); }

        public object GetAttributeValue(string attributeName)
        {
            XAttribute attribute = Element.Attribute(attributeName);
            if (attribute == null)
                return null;
            bool flag;
            int number;
            if (bool.TryParse(attribute.Value, out flag))
                return flag;
            if (int.TryParse(attribute.Value, out number))
                return number;
            number = attributeName == "period" ? Array.IndexOf(Periods, attribute.Value) : -1;
            return number < 0 ? (object)attribute.Value : number;
        }

        public void SetAttributeValue(string attributeName, object value)
        {
            Element.SetAttributeValue(attributeName, value is bool ? value.ToString().ToLowerInvariant()
                : attributeName == "period" && value is int && (int)value < Periods.Length ? Periods[(int)value] : value.ToString());
        }
    }

    public sealed class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XElement element) : base(element) { }
    }

    public sealed class ConfigurationElementCollection : ConfigurationElement
    {
        private readonly XElement[] items;

        internal ConfigurationElementCollection(XElement element) : base(element)
        {
            items = element.Elements().Where(e => e.Name.LocalName == "add" || e.Name.LocalName + "s" == element.Name.LocalName).ToArray();
        }

        public int Count { get { return items.Length; } }
        public ConfigurationElement this[int index] { get { return new ConfigurationElement(items[index]); } }
    }

    public sealed class ConfigurationMethodCollection
    {
        public ConfigurationMethod this[string name] { get { return new ConfigurationMethod(); } }
    }

    public sealed class ConfigurationMethod
    {
        public ConfigurationMethodInstance CreateInstance() { return new ConfigurationMethodInstance(); }
    }

    public sealed class ConfigurationMethodInstance
    {
        // Flush writes the FTP service's buffered log lines to its log file; no FTP service writes logs here, so
        // nothing is buffered.
        public void Execute() { }
    }
}
