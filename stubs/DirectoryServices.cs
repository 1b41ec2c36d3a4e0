// Stand-in for the IIS 6 metabase through ADSI (System.DirectoryServices.DirectoryEntry with IIS:// paths);
// Mono's System.DirectoryServices speaks LDAP only. For now it only lets the program build.
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        public DirectoryEntry(string path)
        {
            throw new PlatformNotSupportedException("No IIS metabase here: " + path);
        }

        public IEnumerable<DirectoryEntry> Children { get { yield break; } }
        public string SchemaClassName { get; private set; }
        public object InvokeGet(string propertyName) { return null; }
        public void InvokeSet(string propertyName, params object[] args) { }
        public void CommitChanges() { }
        public void Dispose() { }
    }
}
