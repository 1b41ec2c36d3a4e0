/*
 * Watches IIS SMTP virtual servers for failed logins by reading their W3C log files through
 * MSUtil, and reports each offending client IP with its hit count to ListHelper. RefreshSites
 * rebuilds the static effectedSites table from the IIS metabase. The scan timer then repeatedly
 * queries each site's current log file for entries newer than that site's LastRead. An hourly main
 * timer starts or stops the scan timer as the SMTP service goes up or down, and refreshes the site
 * list otherwise. effectedSites is both the shared data and the lock, and ProcessingSites tells a
 * scan to stand aside while a refresh holds it.
 */
using System;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Management;
using System.ServiceProcess;
using NorteNix.Data;
using MSUtil;
using Microsoft.Web.Administration;
using System.DirectoryServices;
using FtpBal;
using System.Net;

namespace NorteNix.Service
{
    public class SMTPWatcher
    {
        /// <summary>
        /// Passed as the source name in every LogManager entry written here.
        /// </summary>
        private static string CLASS_NAME = "SMTPWatcher";

        private static Timer TmrWatcher = null;  //To watch the web log changes
        /// <summary>
        /// Used as the Monitor lock object as well as the site list, so RefreshSites and
        /// WatchSMTPLogForChanges never touch the rows at the same time.
        /// </summary>
        private static DsFTP.tbFtpSitesDataTable effectedSites = new DsFTP.tbFtpSitesDataTable();
        private static Timer TmrMain = null;  // Main watcher timer
        /// <summary>
        /// Set only while RefreshSites holds the lock, so a scan can return at once instead of
        /// trying the lock.
        /// </summary>
        private static bool ProcessingSites = false;

        /// <summary>
        /// With SkipCheck false, the scan timer starts only if the first SMTP service reported is
        /// Running. The main timer is created once and survives restarts of the scan timer.
        /// </summary>
        public static void StartSMTPWatcher(bool SkipCheck)
        {
            if (SkipCheck || ServiceHelper.GetSMTPServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running)
            {
                // The site list must be filled before the scan timer fires, because its first
                // callback has a zero delay.
                RefreshSites();
                TmrWatcher = new Timer(new TimerCallback(scanSMTPLogs), null, 0, SettingsHelper.Config.FtpLogScanPeriod); //Start to watch changes;
            }
            if (TmrMain == null)
                TmrMain = new Timer(new TimerCallback(tmrMain_Tick), null, 3600000, 3600000); //Create and start main watcher timer
        }

        /// <summary>
        /// There are three cases. If the service is running and no scan timer exists, the watcher
        /// restarts. If a scan timer exists but the service stopped, only the scan timer is
        /// stopped. Otherwise the site list is rebuilt.
        /// </summary>
        private static void tmrMain_Tick(object e)
        {
            //Check status on first and restart watcher;
            if (ServiceHelper.GetSMTPServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running && TmrWatcher == null)
            {
                // SkipCheck is true because the Running status was just checked.
                StartSMTPWatcher(true);
            }
            else if (TmrWatcher != null && ServiceHelper.GetSMTPServiceInfo()[0].FinalStatusCode != SFinalStatusCode.Running)
            {
                // Main watcher will not be stopped 
                StopSMTPWatcher(false);
            }
            else
            {
                RefreshSites();
            }
        }

        private static void scanSMTPLogs(object e)
        {
            // Stopping the timer keeps a slow scan from overlapping the next callback.
            TmrWatcher?.Change(Timeout.Infinite, Timeout.Infinite);  //Pause Timer watcher while sending
            WatchSMTPLogForChanges();

            // StopSMTPWatcher may have nulled the timer during the scan; in that case it must not
            // be resumed.
            if (TmrWatcher == null) return;
            TmrWatcher.Change(SettingsHelper.Config.FtpLogScanPeriod, SettingsHelper.Config.FtpLogScanPeriod); //Resume timer 
        }

        /// <summary>
        /// Exceptions from stopping or disposing either timer are swallowed, so shutdown continues.
        /// </summary>
        public static void StopSMTPWatcher(bool IsStopMain)
        {
            //Stop to watch logs 
            try
            {
                if (TmrWatcher != null)
                {
                    TmrWatcher.Change(Timeout.Infinite, Timeout.Infinite);
                    TmrWatcher.Dispose();
                    TmrWatcher = null;
                }
            }
            catch
            {

            }


            //Stop main watcher timer
            if (IsStopMain)
            {
                try
                {
                    if (TmrMain != null)
                    {
                        TmrMain.Change(Timeout.Infinite, Timeout.Infinite);
                        TmrMain.Dispose();
                        TmrMain = null;
                    }
                }
                catch
                {

                }
            }
        }


        /// <summary>
        /// Runs one pass over every site. Each site's LastRead moves forward to the newest failure
        /// already reported, so later passes count only new failures.
        /// </summary>
        private static void WatchSMTPLogForChanges()
        {
            //if Lazy is working dont compete with him :), he will be finish soon Calm Down!
            if (ProcessingSites || !Monitor.TryEnter(effectedSites))
                return;

            DataTable dt = null;
            String LogFile = string.Empty; String FullPath = string.Empty;

            // Both clocks are read once, so every site in a pass names its log file from the same
            // instant.
            DateTime LocalDate = DateTime.Now;
            DateTime GMTDate = DateTime.Now.ToUniversalTime();
            

            try
            {
                for (int i = 0; i < effectedSites.Count; i++)
                {

                    if (Directory.Exists(effectedSites[i].SiteLogPath))
                    {
                        LogFile = string.Empty;

                        // The file name depends on the rollover period. Daily is ex plus yyMMdd,
                        // hourly adds two hour digits, weekly is yy followed by W3CLogHelper's
                        // week number, and monthly is yyMM. Any other value falls back to
                        // inetsmtp.log.
                        if (effectedSites[i].LogPeriod == (int)EnmLogPeriod.Daily)
                        { LogFile = "ex" + (effectedSites[i].IsLocalTime ? LocalDate : GMTDate).ToString("yyMMdd") + ".log"; FullPath = Path.Combine(effectedSites[i].SiteLogPath, LogFile); }
                        else if (effectedSites[i].LogPeriod == (int)EnmLogPeriod.Hourly)
                        { LogFile = "ex" + (effectedSites[i].IsLocalTime ? LocalDate : GMTDate).ToString("yyMMddHH") + ".log"; FullPath = Path.Combine(effectedSites[i].SiteLogPath, LogFile); }
                        else if (effectedSites[i].LogPeriod == (int)EnmLogPeriod.Weekly)
                        { LogFile = "ex" + (effectedSites[i].IsLocalTime ? LocalDate : GMTDate).ToString("yy") + W3CLogHelper.GetWeekNumber((effectedSites[i].IsLocalTime ? LocalDate : GMTDate)) + ".log"; FullPath = Path.Combine(effectedSites[i].SiteLogPath, LogFile); }
                        else if (effectedSites[i].LogPeriod == (int)EnmLogPeriod.Monthly)
                        { LogFile = "ex" + (effectedSites[i].IsLocalTime ? LocalDate : GMTDate).ToString("yyMM") + ".log"; FullPath = Path.Combine(effectedSites[i].SiteLogPath, LogFile); }
                        else
                        {
                            LogFile = "inetsmtp.log";
                            FullPath = Path.Combine(effectedSites[i].SiteLogPath, LogFile);
                        }

                        // SMTP reply code 535 marks a failed authentication. Rows are grouped per
                        // client IP, giving the failure count and the latest failure time after
                        // LastRead.
                        string Query = "SELECT c-ip, MAX(TO_TIMESTAMP(date,time)) AS date-time-UTC, COUNT(c-ip) AS Hits FROM '" + FullPath + "' WHERE sc-status=535 AND TO_TIMESTAMP(date,time)>TO_TIMESTAMP('" + effectedSites[i].LastRead.ToString("yyyy-MM-dd HH:mm:ss") + "', 'yyyy-MM-dd hh:mm:ss') GROUP BY c-ip";

                        // Parsed with the IIS W3C input format, and the results come back as a
                        // DataTable.
                        dt = W3CLogHelper.ParseLog<MSUtil.COMIISW3CInputContextClassClass>(Query, effectedSites[i].SiteLogPath, LogFile);
                        
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {

                            if ( dt.Rows[j]["date-time-UTC"] != null)
                            {
                                if ((DateTime)dt.Rows[j]["date-time-UTC"] > effectedSites[i].LastRead)
                                {
                                    effectedSites[i].LastRead = (DateTime)dt.Rows[j]["date-time-UTC"];
                                }

                                // IPAddress.Parse throws on a value that is not an IP. The outer
                                // catch then logs it and ends the pass for all remaining sites.
                                ListHelper.AddNewEvent(IPAddress.Parse(dt.Rows[j]["c-ip"].ToString()), 
                                    (int)EnmSecurePackageType.Ftp, EnmServiceTypes.IIS.ToString(), 
                                    "cs-username", 
                                    "c-ip", (int)dt.Rows[j]["Hits"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(CLASS_NAME, "WatchSMTPLogForChanges", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                if (dt != null) dt.Dispose(); dt = null;
                // The lock was taken by the TryEnter above, since a failed TryEnter returned
                // before the try.
                Monitor.Exit(effectedSites);
                
            }
        }

        private static void RefreshSites()
        {
            Monitor.Enter(effectedSites);
            ProcessingSites = true;
            // The copy keeps the old rows after the Clear below, so they can be handed to
            // KeepLastRead.
            DsFTP.tbFtpSitesDataTable lastSites = (DsFTP.tbFtpSitesDataTable)effectedSites.Copy();
            effectedSites.Clear();

            DateTime gmtDate = DateTime.Now.ToUniversalTime();
            DateTime localDate = DateTime.Now;
            
            DirectoryEntry smtpServer = null;

            
            String SiteName = String.Empty;
            String LogPath = String.Empty;
            Boolean IsLocalTime = false;
            EnmLogPeriod logPeriod = EnmLogPeriod.Daily;
            
            try
            {
                smtpServer = new DirectoryEntry("IIS://" + System.Environment.MachineName + "/SmtpSvc");

                foreach (DirectoryEntry virtualDir in smtpServer.Children)
                {
                    if (virtualDir.SchemaClassName == "IIsSmtpServer")
                    {
                        SiteName = "SMTP/" + virtualDir.InvokeGet("ServerComment").ToString();
                        // Logs are read from a subfolder named like the site, which is SMTP/ plus
                        // the server comment, under the configured log directory.
                        LogPath = Path.Combine(virtualDir.InvokeGet("LogFileDirectory").ToString(), SiteName);
                        // A missing LogFilePeriod is treated as Daily.
                        logPeriod = (EnmLogPeriod)(virtualDir.InvokeGet("LogFilePeriod") != null ? (int)virtualDir.InvokeGet("LogFilePeriod") : (int)EnmLogPeriod.Daily);
                        // Always false, so new rows start at the UTC time and their file names use
                        // the UTC date.
                        IsLocalTime = false;

                        // LastRead starts at the refresh time, so failures logged before it are
                        // not counted for a new site.
                        effectedSites.AddtbFtpSitesRow(SiteName, LogPath, IsLocalTime ? localDate : gmtDate, IsLocalTime, (byte)logPeriod, null);


                        // The most interesting point here;
                        // IIS stops writing logs, so that we need a stop and chnages that will restart the logging

                        virtualDir.InvokeSet("DisableSocketPooling", new object[] { false });
                        virtualDir.InvokeSet("DisableSocketPooling", new object[] { true });

                        // These settings are written on every refresh and take effect at the
                        // CommitChanges below.
                        virtualDir.InvokeSet("LogExtFileDay", new object[] { true });
                        virtualDir.InvokeSet("LogExtFileTimeRollOver", new object[] { true });
                        virtualDir.InvokeSet("LogExtFileWin32Error", new object[] { true });
                        virtualDir.InvokeSet("LogExtFileFlags", new object[] { "1048235" });
                        virtualDir.InvokeSet("LogFileFormat", new object[] { 1 });

                        virtualDir.CommitChanges();                      
                    }
                    virtualDir.Dispose();
                }
                


            }
            catch (Exception ex)
            {
                LogManager.WriteLog(CLASS_NAME, "RefreshSites", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                // In finally, so it runs even if reading the metabase failed partway and the table
                // is only partly rebuilt.
                W3CLogHelper.KeepLastRead(effectedSites, lastSites);
                ProcessingSites = false;
                if (smtpServer != null)
                {
                    smtpServer.Dispose();
                    smtpServer = null;
                }
                Monitor.Exit(effectedSites);
            }
        }

    }
}
