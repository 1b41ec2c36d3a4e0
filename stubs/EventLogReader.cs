// Stand-in for the Windows event log reader (System.Diagnostics.Eventing.Reader), which Mono's System.Core lacks.
// For now it only lets the program build: opening a log says the platform has none.
using System.Collections.Generic;

namespace System.Diagnostics.Eventing.Reader
{
    public enum PathType { LogName = 1 }

    public class EventLogQuery
    {
        public EventLogQuery(string path, PathType pathType, string query)
        {
            throw new PlatformNotSupportedException("No Windows event log here: " + path);
        }
    }

    public abstract class EventRecord : IDisposable
    {
        public abstract long? Keywords { get; }
        public abstract string ProviderName { get; }
        public abstract IList<EventProperty> Properties { get; }
        public abstract string ToXml();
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
        public EventLogReader(EventLogQuery eventQuery) { }
        public int BatchSize { get; set; }
        public void Dispose() { }
    }

    public class EventLogWatcher : IDisposable
    {
        public EventLogWatcher(EventLogQuery eventQuery) { }
        public event EventHandler<EventRecordWrittenEventArgs> EventRecordWritten;
        public bool Enabled { get; set; }
        public void Dispose() { }
    }
}
