/*
 * Watches the IIS W3C logs for clients that request many missing pages and reports each such
 * address as an IIS event. An hourly checker timer follows the IIS service state, starting a scan
 * timer when IIS is running and stopping it when IIS is not. Each scan pauses its timer, queries
 * the current log for 404 responses newer than the last timestamp seen, and moves that timestamp
 * forward. The UrlScan.ini helpers read and rewrite single property values by text search. They
 * point the log directory at the expected folder and tell whether log times are in UTC.
 */
using Microsoft.Web.Administration;
using MSUtil;
using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace NorteNix.Service
{
    public class URLScanWatcher
    {
        static string LogSource = "URLScanWatcher";

        static string IISURLScanConfigFile = Path.Combine(Environment.SystemDirectory, "inetsrv\\");
        static string URLScanConfigFile = Path.Combine(Environment.SystemDirectory, "inetsrv\\urlscan\\UrlScan.ini");
        public static string URLScanDllFilePath = Path.Combine(Environment.SystemDirectory, "inetsrv\\urlscan\\UrlScan.dll");

        /// <summary>
        /// Only log entries later than this moment are counted. Each scan moves it forward to the
        /// newest timestamp it saw.
        /// </summary>
        private static DateTime dateLastLogScan = DateTime.Now.ToUniversalTime();
        private static Timer tmrStateChecker;
        private static Timer tmrScheduler;

        /// <summary>
        /// Decides which log file name ScanUrlScanLog reads. It is set from the UrlScan
        /// logfileutccfortime property.
        /// </summary>
        private static bool usingUtcTime;

        private static string LogDir;
        static URLScanWatcher()
        {
            dateLastLogScan = DateTime.Now.ToUniversalTime();
            tmrStateChecker = null;
            tmrScheduler = null;
            usingUtcTime = true;
            // Root of the system drive plus inetpub\logs\LogFiles. For example, a system directory
            // of C:\Windows\system32 gives C:\inetpub\logs\LogFiles.
            LogDir = Path.Combine(Path.GetPathRoot(Path.Combine(Environment.SystemDirectory, ".")), "inetpub\\logs\\LogFiles");
        }

        #region urlscan 3.1
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OptimizeUrlScanIfInstalled()
        {
            if (IsURLScan31Installed)
                URLScanSetProperty("", "");
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CreateLogDirIfMissing()
        {
            try
            {
                if (!Directory.Exists(LogDir))
                    Directory.CreateDirectory(LogDir);

            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "CreateLogDirIfMissing", "Response : " + ex.Message, EventLogEntryType.Error);
            }

            if (URLScanGetProperty("LogFileDirectory") !=
                Path.Combine(Path.GetPathRoot(Path.Combine(Environment.SystemDirectory, ".")), "inetpub\\logs\\LogFiles"))
                URLScanSetProperty("LogFileDirectory", LogDir);

            // Any value other than "1" switches to local-time file naming, including the empty
            // result returned when the file or property is missing.
            usingUtcTime = (URLScanGetProperty("logfileutccfortime")) == "1";
        }

        #region Timers
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartUrlScanWatcher(bool IsSkipCheck)
        {
            if (IsSkipCheck || ServiceHelper.GetIISServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running)
            {
                CreateLogDirIfMissing();

                dateLastLogScan = DateTime.Now.ToUniversalTime();
                tmrScheduler = new Timer(new TimerCallback(SchedulerCallback), null, 0, SettingsHelper.Config.UrlScanLogScanPeriod);
            }
            // The hourly checker (3600000 ms) is created only once and survives scan-timer
            // restarts, so it can restart scanning when IIS comes back up.
            if (tmrStateChecker == null)
                tmrStateChecker = new Timer(new TimerCallback(CheckerCallback), null, 3600000, 3600000);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StopUrlScanWatcher(bool IsStopMain)
        {
            try
            {
                if (tmrScheduler != null)
                {
                    tmrScheduler.Change(Timeout.Infinite, Timeout.Infinite);
                    tmrScheduler.Dispose();
                    tmrScheduler = null;
                }
            }
            catch { }
            if (IsStopMain)
            {
                try
                {
                    if (tmrStateChecker != null)
                    {
                        tmrStateChecker.Change(Timeout.Infinite, Timeout.Infinite);
                        tmrStateChecker.Dispose();
                        tmrStateChecker = null;
                    }
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckerCallback(Object e)
        {
            if (ServiceHelper.GetIISServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running && tmrScheduler == null)
                StartUrlScanWatcher(true);
            else if (ServiceHelper.GetIISServiceInfo()[0].FinalStatusCode != SFinalStatusCode.Running && tmrScheduler != null)
                StopUrlScanWatcher(false);
            else
                CreateLogDirIfMissing();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SchedulerCallback(Object e)
        {
            // The timer is paused during the scan so a slow scan cannot overlap the next tick. It
            // is restarted only if StopUrlScanWatcher has not set it to null in the meantime.
            tmrScheduler?.Change(Timeout.Infinite, Timeout.Infinite);
            ScanUrlScanLog();
            if (tmrScheduler != null)
                tmrScheduler.Change(SettingsHelper.Config.UrlScanLogScanPeriod, SettingsHelper.Config.UrlScanLogScanPeriod);
        }
        #endregion

        #region urlscan settings
        public static bool IsURLScan31Installed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return File.Exists(URLScanConfigFile) && File.Exists(URLScanDllFilePath);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void URLScanSetProperty(string Property, string NewValue)
        {
            int StartIndex = -1;
            int EndIndex = -1;

            if (Property.Length == 0 || !File.Exists(URLScanConfigFile)) return;

            string OldValue = URLScanGetProperty(Property, out StartIndex, out EndIndex);
            if (StartIndex == -1 || EndIndex == -1) return;

            try
            {
                var sb = new StringBuilder(File.ReadAllText(URLScanConfigFile));
                sb.Replace(OldValue, NewValue, StartIndex, EndIndex - StartIndex);
                File.WriteAllText(URLScanConfigFile, sb.ToString());
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "URLScanSetProperty", ex.Message, EventLogEntryType.Error);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string URLScanGetProperty(String Property, out int StartIndex, out int EndIndex)
        {
            StartIndex = -1;
            EndIndex = -1;

            if (!File.Exists(URLScanConfigFile)) return string.Empty;

            try
            {
                string content = File.ReadAllText(URLScanConfigFile);
                int startIndex = content.IndexOf(Property + @"""");
                int endIndex = content.IndexOf(" />", startIndex);

                int endIndex2 = content.IndexOf("/>", startIndex);
                if (endIndex2 < endIndex) endIndex = endIndex2;

                StartIndex = startIndex + Property.Length + 1;
                EndIndex = endIndex;

                return content.Substring(startIndex + Property.Length + 1, endIndex - (startIndex + Property.Length + 1)).Trim();
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "URLScanGetProperty", ex.Message, EventLogEntryType.Error);
            }

            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string URLScanGetProperty(string Property)
        {
            int StartIndex = -1;
            int EndIndex = -1;

            return URLScanGetProperty(Property, out StartIndex, out EndIndex);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ScanUrlScanLog()
        {
            DataTable dt = null;
            string LogFilePath = string.Empty;
            String filter = string.Empty;
            string filename = string.Empty;

            // With UTC logging the daily file name is u_ex plus the current UTC date as yyMMdd;
            // otherwise the single file u_ex.log is read.
            if (usingUtcTime)
            {
                filename = "u_ex" + DateTime.Now.ToUniversalTime().ToString("yyMMdd") + ".log";
                LogFilePath = Path.Combine(LogDir, filename);
            }
            else
            {
                filename = "u_ex.log";
                LogFilePath = Path.Combine(LogDir, filename);
            }

            // The query groups matching 404 rows by client IP and returns each address's newest
            // timestamp as Last and its row count as Hits.
            filter = string.Concat(
                  "SELECT c-ip, MAX(TO_TIMESTAMP(date,time)) AS Last, COUNT(c-ip) AS Hits FROM ",
                  LogFilePath,
                  @" WHERE sc-status=404 AND TO_TIMESTAMP(date,time)>TO_TIMESTAMP('",
                  dateLastLogScan.ToString("yyyy-MM-dd HH:mm:ss"),
                  @"', 'yyyy-MM-dd hh:mm:ss') GROUP BY c-ip");

            dt = W3CLogHelper.ParseLog<COMW3CInputContextClassClass>(filter, LogDir, filename);
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["c-ip"] != null)
                    {
                        // Moving the cutoff to the newest Last keeps the next scan from counting
                        // the same requests again.
                        if (((DateTime)dt.Rows[i]["Last"]) > dateLastLogScan)
                            dateLastLogScan = (DateTime)dt.Rows[i]["Last"];

                        ListHelper.AddNewEvent(
                                                    IPAddress.Parse(dt.Rows[i]["c-ip"].ToString()),
                                                    (int)EnmServiceTypes.IIS,
                                                    EnmServiceTypes.IIS.ToString(),
                                                    "Detected URL Scan",
                                                    string.Empty,
                                                    (int)dt.Rows[i]["Hits"]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "ScanUrlScanLog", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                // The result table is disposed even when reading a row or reporting an event
                // fails.
                dt.Dispose();
                dt = null;
            }
        }
    }
}
