// Stand-in for the Windows event log reader (System.Diagnostics.Eventing.Reader), which Mono's System.Core lacks.
// A log is the folder $NORTENIX_EVENTLOG_DIR/<log name> (e.g. .../Security); each XML file in it is one event as
// Windows renders EventRecord.ToXml(). An enabled watcher looks at the folder twice a second and raises
// EventRecordWritten for each file that was not there when it was enabled, once the file has been left unchanged
// for half a second. The query's XPath is not evaluated: every event of the log is handed on.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;

namespace System.Diagnostics.Eventing.Reader
{
    public enum PathType { LogName = 1 }

    public class EventLogQuery
    {
        internal string Folder;

        public EventLogQuery(string path, PathType pathType, string query)
        {
            Folder = Path.Combine(Environment.GetEnvironmentVariable("NORTENIX_EVENTLOG_DIR") ?? string.Empty, path);
        }

        internal string[] Files()
        {
            // A missing log throws InvalidOperationException here, where the real EventLogReader
            // throws EventLogNotFoundException.
            if (!Directory.Exists(Folder))
                throw new InvalidOperationException("The event log " + Folder + " was not found (NORTENIX_EVENTLOG_DIR)");
            string[] files = Directory.GetFiles(Folder);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }
    }

    public class EventRecord : IDisposable
    {
        private XmlDocument doc;

        internal EventRecord(XmlDocument doc)
        {
            this.doc = doc;
            XmlNode k = doc.GetElementsByTagName("Keywords")[0];
            if (k != null)
                Keywords = long.Parse(k.InnerText.Trim().Substring(2), NumberStyles.AllowHexSpecifier);
            XmlElement p = (XmlElement)doc.GetElementsByTagName("Provider")[0];
            if (p != null)
                ProviderName = p.GetAttribute("Name");
            Properties = new List<EventProperty>();
            // Each Data value is kept as its text, while the real EventProperty.Value comes typed,
            // with numbers as integers and SIDs as SecurityIdentifier.
            foreach (XmlElement data in doc.GetElementsByTagName("Data"))
                Properties.Add(new EventProperty { Value = data.InnerText });
        }

        public long? Keywords { get; private set; }

        public string ProviderName { get; private set; }

        public IList<EventProperty> Properties { get; private set; }

        public string ToXml() { return doc.DocumentElement.OuterXml; }

        public void Dispose() { }
    }

    public sealed class EventProperty
    {
        public object Value { get; internal set; }
    }

    public sealed class EventRecordWrittenEventArgs : EventArgs
    {
        public EventRecord EventRecord { get; internal set; }
        public Exception EventException { get; internal set; }
    }

    public class EventLogReader : IDisposable
    {
        /// <summary>
        /// Only checks that the log exists and has no ReadEvent, unlike the real reader, which
        /// returns the log's events one by one.
        /// </summary>
        public EventLogReader(EventLogQuery eventQuery) { eventQuery.Files(); }
        public int BatchSize { get; set; }
        public void Dispose() { }
    }

    public class EventLogWatcher : IDisposable
    {
        private EventLogQuery query;
        private Timer timer;
        private HashSet<string> seen;

        public EventLogWatcher(EventLogQuery eventQuery) { query = eventQuery; }

        public event EventHandler<EventRecordWrittenEventArgs> EventRecordWritten;

        public bool Enabled
        {
            get { return timer != null; }
            set
            {
                if (value == Enabled) return;
                if (value)
                {
                    seen = new HashSet<string>(query.Files());
                    timer = new Timer(Look, null, 500, 500);
                }
                else
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        private void Look(object state)
        {
            if (!Monitor.TryEnter(seen)) return;
            try
            {
                foreach (string file in query.Files())
                {
                    if (seen.Contains(file) || File.GetLastWriteTimeUtc(file) > DateTime.UtcNow.AddMilliseconds(-500)) continue;
                    seen.Add(file);
                    EventRecordWrittenEventArgs e = new EventRecordWrittenEventArgs();
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file);
                        e.EventRecord = new EventRecord(doc);
                    }
                    catch (Exception ex)
                    {
                        e.EventException = ex;
                    }
                    EventHandler<EventRecordWrittenEventArgs> handler = EventRecordWritten;
                    if (handler != null) handler(this, e);
                }
            }
            catch { }
            finally
            {
                Monitor.Exit(seen);
            }
        }

        public void Dispose() { Enabled = false; }
    }
}
