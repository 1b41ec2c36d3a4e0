/*
 * Subscribes to the Windows Security log for audit events that carry a workstation name or
 * address, and turns each matching record into entries for ListHelper. StartLogWatcher builds an
 * XPath filter and enables an EventLogWatcher whose callback hands each record to the thread pool.
 * LogDetailThread then dispatches on the record's keywords or provider to the RDP, SQL or
 * application parser, each gated by its protection setting. Every parser pulls a name or address
 * out of the event data, drops empty and local names, resolves the rest and calls
 * ListHelper.AddNewEvent once per address that is not IPv6 link-local. Calling StartLogWatcher
 * again without StopLogWatcher replaces the static references while the earlier watcher stays
 * enabled.
 */
using NorteNix.Data;
using System;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using System.Diagnostics.Eventing.Reader;
using System.Net;
using System.Runtime.CompilerServices;

namespace NorteNix.Service
{
    public class LogWatcher
    {
        static string className = "LogWatcher";
        static EventLogWatcher log_watcher = null;
        static EventLogReader log_reader = null;
        static NorteNix.Data.DsRule ClassTable = new NorteNix.Data.DsRule();
        /// <summary>
        /// The hex text is parsed without its 0x prefix. Because the top bit is set, the resulting
        /// long is negative, and LogDetailThread compares record keywords against these exact
        /// values.
        /// </summary>
        static long AUDIT_FAILURE_EVENT = long.Parse("0x8010000000000000".Substring(2), NumberStyles.AllowHexSpecifier);
        static long AUDIT_SUCCESS_EVENT = long.Parse("0x8020000000000000".Substring(2), NumberStyles.AllowHexSpecifier);



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool StartLogWatcher()
        {
            StringBuilder sbQuery = new StringBuilder("*[");
            sbQuery.Append("(System[band(Keywords,");
            // Masking with long.MaxValue clears the sign bit, so the number written into the query
            // is a positive decimal, and the remaining bits are what band tests.
            sbQuery.Append((AUDIT_SUCCESS_EVENT & long.MaxValue).ToString());
            sbQuery.Append(")]) or ");
            sbQuery.Append("(System[band(Keywords,");
            sbQuery.Append((AUDIT_FAILURE_EVENT & long.MaxValue).ToString());
            sbQuery.Append(")]) and ");
            sbQuery.Append("System/Provider/@Name='Microsoft-Windows-Security-Auditing'");
            sbQuery.Append(" and(EventData/Data[@Name='WorkstationName']!='-')");
            sbQuery.Append(" and(EventData/Data[@Name='IpAddress']!='-')");
            sbQuery.Append(" and (EventData/Data[@Name='IpAddress']!=\"-\")and(EventData/Data[@Name='IpAddress']!='127.0.0.1')and(EventData/Data[@Name='IpAddress']!=\"127.0.0.1\")]");
            try
            {
                EventLogQuery query = new EventLogQuery("Security", PathType.LogName, sbQuery.ToString()); 
                log_reader = new EventLogReader(query);
                log_reader.BatchSize = 10;
                log_watcher = new EventLogWatcher(query);
                // The handler is attached before Enabled is set, so records written after enabling
                // reach it.
                log_watcher.EventRecordWritten += new EventHandler<EventRecordWrittenEventArgs>(log_watcher_EventRecordWritten);
                log_watcher.Enabled = true;
                return true;
            }
            catch (Exception exp)
            {
                // Any exception is logged through LogManager and reported as false, leaving the
                // caller to decide how to react.
                LogManager.WriteLog(className, "StartLogWatcher", exp.Message, EventLogEntryType.Error);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StopLogWatcher()
        {
            try
            {
                if (log_watcher != null)
                {
                    // Disabled and unsubscribed before disposal so no new callback starts on a
                    // watcher being torn down. Removing with a new delegate works because
                    // delegates to the same static method compare equal.
                    log_watcher.Enabled = false;
                    log_watcher.EventRecordWritten -= new EventHandler<EventRecordWrittenEventArgs>(log_watcher_EventRecordWritten);
                    log_watcher.Dispose();
                    log_watcher = null;
                }
            }
            catch
            {

            }
            
            // A separate try block lets the reader be released even if tearing down the watcher
            // threw. Errors in either block are ignored.
            try
            {
                if (log_reader != null)
                {
                    log_reader.Dispose();
                    log_reader = null;
                }
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void log_watcher_EventRecordWritten(object sender, EventRecordWrittenEventArgs e)
        {
            try
            {
                // Records that arrived with an error, or with no record at all, are dropped.
                if (e.EventRecord != null && e.EventException == null)
                {
                    // Parsing and name resolution run on the thread pool so the watcher callback
                    // returns quickly. Records can therefore be processed concurrently and out of
                    // order.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(LogDetailThread), e.EventRecord);
                }
            }
            catch (Exception exp)
            {
                LogManager.WriteLog(className, "log_watcher_EventRecordWritten", exp.Message, EventLogEntryType.Error);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LogDetailThread(object o)
        {
            EventRecord EvntDetail = (EventRecord)o;

            // Keywords must equal a constant exactly, so a record carrying extra keyword bits
            // falls through to the provider check. Each branch runs only when its protection
            // setting is on.
            if (EvntDetail.Keywords == AUDIT_FAILURE_EVENT && SettingsHelper.IsRDPProtectionOn)
            {
                ProcessRDPEvent(EvntDetail);
            }
            else if (EvntDetail.Keywords == AUDIT_SUCCESS_EVENT && SettingsHelper.IsSQLProtectionOn)
            {
                ProcessSQLEvent(EvntDetail);
            }
            else if (EvntDetail.ProviderName == APIInfo.EventViewerName && SettingsHelper.IsAppProtectionOn)
            {
                ProcessAppEvent(EvntDetail);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessRDPEvent(EventRecord EvntDetail)
        {
            // The XML is built once and reused for every field tried below.
            string EvntXmlData = EvntDetail.ToXml();
            // Fields are tried in the order WorkstationName, SourceNetworkAddress, IpAddress. A
            // later field is tried only when the previous one returned false because it was
            // missing, empty or unresolvable. A local name returns true and ends the search.
            if (ProcessRDPEventDetail(EvntXmlData, "WorkstationName", EvntDetail))
                return;
            if (ProcessRDPEventDetail(EvntXmlData, "SourceNetworkAddress", EvntDetail))
                return;
            ProcessRDPEventDetail(EvntXmlData, "IpAddress", EvntDetail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessSQLEvent(EventRecord EvntDetail)
        {
            string WorkStation = string.Empty;
            int temp1 = -1;
            int temp2 = -1;
            string EvntXmlData = string.Empty;
            string startTag = @"<Data Name=""WorkstationName"">";
            string endTag = @"<Data Name=""IpAddress"">";
            // Each property value is read as text. Only a property that embeds both the
            // WorkstationName and IpAddress data elements is parsed, and the method returns after
            // the first such property whatever the outcome.
            for (int x = 0; x < EvntDetail.Properties.Count; x++)
            {
                EvntXmlData = EvntDetail.Properties[x].Value.ToString().Trim();

                if(EvntXmlData.Contains(startTag) && EvntXmlData.Contains(endTag))
                {
                    temp1 = EvntXmlData.IndexOf(startTag);
                    if (temp1 == -1)
                        temp1 = 0;
                    // The name is the text between the end of the start tag and the next closing
                    // Data tag after it.
                    temp2 = EvntXmlData.IndexOf("</Data>", temp1);

                    if (temp1 >= 0 && temp2 > 0 && temp2 > temp1)
                    {
                        temp1 = temp1 + startTag.Length;
                        WorkStation = EvntXmlData.Substring(temp1, temp2 - temp1).Trim();
                        if (string.IsNullOrWhiteSpace(WorkStation))
                        {
                            // Empty names, local names and names that do not resolve end
                            // processing without recording anything.
                            return;
                        }
                        if(IPHelper.IsLocalName(WorkStation))
                        {
                            return;
                        }
                        IPHostEntry host = IPHelper.ValidateToIP(WorkStation);
                        if (host == null)
                        {
                            return;
                        }
                        for (int i = 0; i < host.AddressList.Length; i++)
                        {
                            if (!host.AddressList[i].IsIPv6LinkLocal)
                            {
                                // Recorded as MSSQLSERVER, with the record's provider as the
                                // source and the resolved host name.
                                ListHelper.AddNewEvent(host.AddressList[i], (int)EnmServiceTypes.MSSQLSERVER, EnmServiceTypes.MSSQLSERVER.ToString(), EvntDetail.ProviderName, host.HostName, 1);
                            }
                        }
                        return;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessAppEvent(EventRecord EvntDetail)
        {
            string WorkStation = string.Empty;
            int temp1 = -1;
            int temp2 = -1;
            string EvntXmlData = string.Empty;
            // Same extraction as the SQL parser, but keyed on the index data element and on the
            // closing EventData and Event tags.
            string startTag = @"<Data Name=""index"">";
            string endTag = @"</EventData></Event>";
            for (int x = 0; x < EvntDetail.Properties.Count; x++)
            {
                EvntXmlData = EvntDetail.Properties[x].Value.ToString().Trim();

                if (EvntXmlData.Contains(startTag) && EvntXmlData.Contains(endTag))
                {
                    temp1 = EvntXmlData.IndexOf(startTag);
                    if (temp1 == -1)
                        temp1 = 0;
                    temp2 = EvntXmlData.IndexOf(@"</Data>", temp1);

                    if (temp1 >= 0 && temp2 > 0 && temp2 > temp1)
                    {
                        temp1 = temp1 + startTag.Length;
                        WorkStation = EvntXmlData.Substring(temp1, temp2 - temp1).Trim();
                        if (string.IsNullOrWhiteSpace(WorkStation))
                        {
                            return;
                        }
                        if (IPHelper.IsLocalName(WorkStation))
                        {
                            return;
                        }
                        IPHostEntry host = IPHelper.ValidateToIP(WorkStation);
                        if (host == null)
                        {
                            return;
                        }
                        // This default is kept when the source field cannot be cut out, because
                        // any exception from that extraction is ignored before ServiceName is
                        // assigned.
                        string ServiceName = "APPLICATION";
                        try
                        {
                            temp1 = EvntXmlData.IndexOf(APIInfo.SourceTag) + APIInfo.SourceTag.Length;
                            temp2 = EvntXmlData.IndexOf(@"</Data>", temp1);
                            ServiceName = EvntXmlData.Substring(temp1, temp2 - temp1).Trim();
                        }
                        catch { }

                        for (int i = 0; i < host.AddressList.Length; i++)
                        {
                            if (!host.AddressList[i].IsIPv6LinkLocal)
                            {
                                // The SQL and RDP parsers pass the provider name in this position,
                                // while this one passes the service name taken from the event.
                                ListHelper.AddNewEvent(host.AddressList[i], (int)EnmServiceTypes.APPLICATION, EnmServiceTypes.APPLICATION.ToString(), ServiceName, host.HostName, 1);
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Parses one named data field from the event XML and records its resolved addresses. It
        /// returns false when the field is missing, empty or does not resolve, so the caller can
        /// try the next field. It returns true when addresses were recorded or the name is local.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ProcessRDPEventDetail(string EvntXmlData, string wsTag, EventRecord EvntDetail)
        {
            string WorkStation = string.Empty;
            int temp1 = -1;
            int temp2 = -1;
            EnmServiceTypes serviceTYpe = EnmServiceTypes.RDP;
            // The service type comes from marker text found anywhere in the XML. IIS markers win
            // over FTP, FTP wins over RDP, and RDP is the default when none match.
            if (EvntXmlData.IndexOf(APIInfo.IISInfo) > -1 || EvntXmlData.IndexOf(APIInfo.IIS7Info) > -1)
                serviceTYpe = EnmServiceTypes.IIS;
            else if (EvntXmlData.IndexOf(APIInfo.FTPInfo) > -1)
                serviceTYpe = EnmServiceTypes.MSFTP;
            else if (EvntXmlData.IndexOf(APIInfo.RDPInfo) > -1)
                serviceTYpe = EnmServiceTypes.RDP;

            string startTag1 = @"<Data Name=""" + wsTag + @""">";
            temp1 = EvntXmlData.IndexOf(startTag1);
            if (temp1 == -1)
            {
                return false;
            }
            temp1 = temp1 + startTag1.Length;
            temp2 = EvntXmlData.IndexOf(@"</Data>", temp1);
            if (temp2 == -1 || temp2 <= temp1)
            {
                return false;
            }
            // Quotes are removed, then whitespace, then leading and trailing dashes. For example,
            // a quoted dash value becomes a bare dash and then an empty string, so the method
            // returns false and the next field is tried.
            WorkStation = EvntXmlData.Substring(temp1, temp2 - temp1).Replace("\"", string.Empty).Replace("\'", string.Empty).Trim().Trim('-');
            if (string.IsNullOrWhiteSpace(WorkStation))
            {
                return false;
            }
            // A local name counts as handled, so no later field is tried for this record.
            if (IPHelper.IsLocalName(WorkStation))
            {
                return true;
            }
            IPHostEntry host = IPHelper.ValidateToIP(WorkStation);
            if (host == null)
            {
                return false;
            }

            for (int i = 0; i < host.AddressList.Length; i++)
            {
                if (!host.AddressList[i].IsIPv6LinkLocal)
                {
                    // Each remaining address is recorded under the detected service type, together
                    // with the record's provider name and the resolved host name.
                    ListHelper.AddNewEvent(host.AddressList[i], (int)serviceTYpe, serviceTYpe.ToString(), EvntDetail.ProviderName, host.HostName, 1);
                }
            }
            return true;
        }
    }
}
