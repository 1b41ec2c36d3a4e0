// Stand-in for the IIS 6 metabase through ADSI (System.DirectoryServices.DirectoryEntry with IIS:// paths); Mono's
// System.DirectoryServices speaks LDAP only. It reads and writes a MetaBase.xml-style file named by the environment
// variable IIS_METABASE_XML (else MetaBase.xml beside this assembly): IIS://machine/path is the element whose Location
// is /LM/path, its schema class the element's name, its properties the element's attributes. As in the metabase, a
// property not set on an entry is inherited from the entries above it; values come typed as ADSI gives them (TRUE and
// FALSE as bool, numbers as int, else string); Name is the last part of the path. CommitChanges writes the file back.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private readonly string file;
        private readonly XDocument document;
        private readonly string location;

        public DirectoryEntry(string path)
        {
            file = Environment.GetEnvironmentVariable("IIS_METABASE_XML")
                ?? Path.Combine(Path.GetDirectoryName(typeof(DirectoryEntry).Assembly.Location), "MetaBase.xml");
            document = XDocument.Load(file);
            location = "/LM" + path.Substring(path.IndexOf('/', "IIS://".Length));
        }

        private DirectoryEntry(DirectoryEntry parent, string location)
        {
            file = parent.file;
            document = parent.document;
            this.location = location;
        }

        private IEnumerable<XElement> Entries
        {
            get { return document.Descendants().Where(e => e.Attribute("Location") != null); }
        }

        private XElement Find(string path)
        {
            return Entries.FirstOrDefault(e => string.Equals(e.Attribute("Location").Value.Trim(), path, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<DirectoryEntry> Children
        {
            get
            {
                return Entries.Select(e => e.Attribute("Location").Value.Trim())
                    .Where(l => l.StartsWith(location + "/", StringComparison.OrdinalIgnoreCase) && l.IndexOf('/', location.Length + 1) < 0)
                    .Select(l => new DirectoryEntry(this, l)).ToList();
            }
        }

        public string SchemaClassName { get { return Find(location).Name.LocalName; } }

        public object InvokeGet(string propertyName)
        {
            if (propertyName == "Name")
                return location.Substring(location.LastIndexOf('/') + 1);
            for (string path = location; path.Length > 0; path = path.Substring(0, path.LastIndexOf('/')))
            {
                XAttribute attribute = Attribute(Find(path), propertyName);
                bool flag;
                int number;
                if (attribute == null)
                    continue;
                if (bool.TryParse(attribute.Value, out flag))
                    return flag;
                if (int.TryParse(attribute.Value, out number))
                    return number;
                return attribute.Value;
            }
            return null;
        }

        public void InvokeSet(string propertyName, params object[] args)
        {
            XElement element = Find(location);
            XAttribute attribute = Attribute(element, propertyName);
            string value = args[0] is bool ? args[0].ToString().ToUpperInvariant() : args[0].ToString();
            if (attribute == null)
                element.SetAttributeValue(propertyName, value);
            else
                attribute.Value = value;
        }

        private static XAttribute Attribute(XElement element, string name)
        {
            return element == null ? null : element.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
        }

        public void CommitChanges()
        {
            document.Save(file);
        }

        public void Dispose() { }
    }
}
