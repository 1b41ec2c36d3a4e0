/*
 * Watches the IIS FTP service and turns failed FTP logins (status 530) found in each site's W3C
 * log into events per client IP. GenerateFTPLogDirectories reads the FTP sites from the IIS
 * configuration into the shared static table dtbFtpSites, giving each one a log folder, a log
 * period, a time basis and a flush method. A repeating timer calls ScanFtpLog, which flushes the
 * logs, works out the current log file name for each site and queries only the lines newer than
 * that site's LastRead. An hourly timer starts or stops the scanning as the FTP service starts or
 * stops, and rebuilds the site table otherwise. Rebuilding and scanning take turns through a lock
 * on dtbFtpSites.
 */
namespace NorteNix.Service
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Diagnostics;
    using System.Data;
    using MSUtil;
    using NorteNix.Data;
    using Microsoft.Web.Administration;
    using System.Runtime.CompilerServices;

    public class MsFTPWatcher
    {
        #region "Declerations"
            /// <summary>
            /// Source name passed to LogManager.WriteLog by both error handlers.
            /// </summary>
            private static string strLogSourceName = "MsFTPWatcher";
            /// <summary>
            /// Repeating scan timer; null means scanning is stopped, and WatchMain_Tick tests for
            /// null to decide whether to start or stop it.
            /// </summary>
            private static System.Threading.Timer tmrWatchFTP = null;
            /// <summary>
            /// Shared list of FTP sites to scan, also used as the lock object between
            /// GenerateFTPLogDirectories and ScanFtpLog.
            /// </summary>
            private static DsFTP.tbFtpSitesDataTable dtbFtpSites = new DsFTP.tbFtpSitesDataTable();
            /// <summary>
            /// Hourly watcher; it stays alive after the scan timer is stopped, unless
            /// StopFTPWatcher is called with true.
            /// </summary>
            private static System.Threading.Timer tmrWatchMain = null;
            /// <summary>
            /// True while GenerateFTPLogDirectories is rebuilding dtbFtpSites, so that ScanFtpLog
            /// returns at once in that window.
            /// </summary>
            private static bool blnStartFTPServiceStatusCheck = false;
        #endregion

        /// <summary>
        /// Stored in a site row as a byte in LogPeriod; ScanFtpLog builds a dated file name for
        /// Hourly, Daily, Weekly and Monthly, and the fixed name u_exextend.log for any other
        /// value, such as MaxSize.
        /// </summary>
        public enum EnmFtpLogPeriods
        {
            MaxSize = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            Hourly = 4
        }

        #region "StartFTPWatcher"
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void StartFTPWatcher(bool SkipCheck)
            {
                // With SkipCheck false, scanning starts only if the first entry from
                // GetFTPServiceInfo reports Running. WatchMain_Tick passes true because it has
                // just checked this itself.
                if (SkipCheck || ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running)
                {
                    //Generate FTP log directories
                    GenerateFTPLogDirectories();

                    //Start Parsing FTP Log
                    tmrWatchFTP = new System.Threading.Timer(new System.Threading.TimerCallback(WatchFTP_Tick), null, 0, SettingsHelper.Config.FtpLogScanPeriod);
                }

                //Keeps a watch on MS FTP directories status
                if (tmrWatchMain == null)
                {
                    // The first tick and every later tick come 3600000 ms (one hour) apart. The
                    // null check keeps repeated calls from creating a second watcher.
                    tmrWatchMain = new System.Threading.Timer(new System.Threading.TimerCallback(WatchMain_Tick), null, 3600000, 3600000);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void WatchMain_Tick(object e)
            {
                // Three cases: the service is running but scanning is stopped, so scanning starts;
                // scanning is on but the service is not running, so scanning stops while this
                // watcher keeps running; in every other case the site list is rebuilt, which picks
                // up FTP configuration changes.
                if ((ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running) && (tmrWatchFTP == null))
                {
                    StartFTPWatcher(true);
                }
                else if (tmrWatchFTP != null && (ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode != SFinalStatusCode.Running))
                {
                    StopFTPWatcher(false);
                }
                else
                {
                    //Generate FTP log directories
                    GenerateFTPLogDirectories();
                }
            }
        #endregion

        #region "WatchFTP_Tick"
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void WatchFTP_Tick(object e)
            {
                // Pauses the timer for the length of the scan, so a slow scan cannot overlap the
                // next tick.
                tmrWatchFTP?.Change(Timeout.Infinite, Timeout.Infinite);
                
                ScanFtpLog();

                // StopFTPWatcher may have disposed the timer and set it to null during the scan;
                // in that case it must not be re-armed.
                if (tmrWatchFTP != null)
                {
                    // Restarts the timer with a full period from now, counting from the end of the
                    // scan.
                    tmrWatchFTP.Change(SettingsHelper.Config.FtpLogScanPeriod, SettingsHelper.Config.FtpLogScanPeriod);
                }
            }
        #endregion

        #region "StopFTPWatcher"
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void StopFTPWatcher(bool IsStopMain)
            {
                // Each timer is stopped, disposed and cleared in its own swallowed try block, so a
                // failure on the scan timer does not stop the hourly timer from being cleared.
                try
                {
                    if (tmrWatchFTP != null)
                    {
                        tmrWatchFTP.Change(Timeout.Infinite, Timeout.Infinite);
                        tmrWatchFTP.Dispose();
                        tmrWatchFTP = null;
                    }
                }
                catch { }

                if (IsStopMain)
                {
		            try
		            {
                        if (tmrWatchMain != null)
                        {
                            tmrWatchMain.Change(Timeout.Infinite, Timeout.Infinite);
                            tmrWatchMain.Dispose();
                            tmrWatchMain = null;
                        }
		            }
		            catch { }
                }
            }
        #endregion

        #region "ScanFtpLog"
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void ScanFtpLog()
            {
                // Skips this scan if the site list is being rebuilt or another thread holds the
                // lock; TryEnter does not wait, so a tick that loses simply does nothing until the
                // next one.
                if (blnStartFTPServiceStatusCheck || !Monitor.TryEnter(dtbFtpSites))
                {
                    return;
                }

                //Flush all
                FlushFtpLogs();

                //File List
                DataTable DT = null;
                string strLogFilePath = string.Empty;
                string strLogFileName = string.Empty;
                // Both clocks are taken once, so every site in this pass is checked against the
                // same moment; each site uses local or UTC time according to its IsLocalTime flag.
                var currentTime = DateTime.Now;
                var currentTimeUTC = DateTime.Now.ToUniversalTime();
                
                try
                {
                    //Check sites
                    for (var i = 0; i < dtbFtpSites.Count; i++)
                    {
                        //Is Log Exits
                        if (System.IO.Directory.Exists(dtbFtpSites[i].SiteLogPath))
                        {
                            //Find Log File Name

                            strLogFileName = string.Empty;

                            // The file name follows the log period, e.g. an hourly log gets "u_ex"
                            // plus a yyMMddHH stamp and a daily log gets a yyMMdd stamp. Only the
                            // file for the current period is read, so lines still unread in an
                            // earlier period's file are not picked up after the rollover.
                            if (dtbFtpSites[i].LogPeriod == (byte)EnmFtpLogPeriods.Hourly)
                            {
                                strLogFileName = "u_ex" + (dtbFtpSites[i].IsLocalTime ? currentTime : currentTimeUTC).ToString("yyMMddHH") + ".log";
                                strLogFilePath = (Path.Combine(dtbFtpSites[i].SiteLogPath, strLogFileName));
                            }
                            else if (dtbFtpSites[i].LogPeriod == (byte)EnmFtpLogPeriods.Daily)
                            {
                                strLogFileName = "u_ex" + (dtbFtpSites[i].IsLocalTime ? currentTime : currentTimeUTC).ToString("yyMMdd") + ".log";
                                strLogFilePath = (Path.Combine(dtbFtpSites[i].SiteLogPath, strLogFileName));
                            }
                            else if (dtbFtpSites[i].LogPeriod == (byte)EnmFtpLogPeriods.Weekly)
                            {
                                // For a weekly log the name is the two-digit year followed by the
                                // week number from W3CLogHelper.GetWeekNumber.
                                strLogFileName = "u_ex" + (dtbFtpSites[i].IsLocalTime ? currentTime : currentTimeUTC).ToString("yy") + W3CLogHelper.GetWeekNumber((dtbFtpSites[i].IsLocalTime ? currentTime : currentTimeUTC)) + ".log";
                                strLogFilePath = (Path.Combine(dtbFtpSites[i].SiteLogPath, strLogFileName));
                            }
                            else if (dtbFtpSites[i].LogPeriod == (byte)EnmFtpLogPeriods.Monthly)
                            {
                                strLogFileName = "u_ex" + (dtbFtpSites[i].IsLocalTime ? currentTime : currentTimeUTC).ToString("yyMM") + ".log";
                                strLogFilePath = (Path.Combine(dtbFtpSites[i].SiteLogPath, strLogFileName));
                            }
                            else
                            {
                                // Any other period, MaxSize included, falls back to this fixed
                                // file name.
                                strLogFileName = "u_exextend.log";
                                strLogFilePath = (Path.Combine(dtbFtpSites[i].SiteLogPath, strLogFileName));
                            }

                            //Parse Log File (Only new lines)
                            var strSelect = "SELECT c-ip, MAX(TO_TIMESTAMP(date,time)) AS Last, COUNT(c-ip) AS Hits FROM " + strLogFilePath + " WHERE sc-status=530 AND TO_TIMESTAMP(date,time)>TO_TIMESTAMP('" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", dtbFtpSites[i].LastRead) + "', 'yyyy-MM-dd hh:mm:ss') GROUP BY c-ip";

                            //Build DataTable from log file
                            DT = W3CLogHelper.ParseLog<COMW3CInputContextClassClass>(strSelect, dtbFtpSites[i].SiteLogPath, strLogFileName);

                            // Each result row is one client IP with its failure count for this
                            // pass.
                            for (var j = 0; j < DT.Rows.Count; j++)
                            {
                                if (DT.Rows[j]["c-ip"] != null)
                                {
                                    // LastRead moves forward to the newest failure seen, so the
                                    // next pass does not count these lines again.
                                    if ((DateTime)DT.Rows[j]["Last"] > dtbFtpSites[i].LastRead)
                                    {
                                        dtbFtpSites[i].LastRead = (DateTime)DT.Rows[j]["Last"];
                                    }

                                    // Reports the IP with its hit count under the MSFTP service
                                    // type, tagged with the site name.
                                    ListHelper.AddNewEvent(IPAddress.Parse(DT.Rows[j]["c-ip"].ToString()), (int)EnmServiceTypes.MSFTP, EnmServiceTypes.MSFTP.ToString(), dtbFtpSites[i].FtpSiteName, "-", (int)DT.Rows[j]["Hits"]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error stops the loop; the remaining sites are skipped until the next
                    // tick, and the finally block still releases the lock.
                    LogManager.WriteLog(strLogSourceName, "ScanFtpLog", ex.Message, EventLogEntryType.Error);
                }
                finally
                {
                    if (DT != null) DT.Dispose();
                    DT = null;
                    // Always paired with the TryEnter that succeeded above, since the early return
                    // happens before the try block.
                    Monitor.Exit(dtbFtpSites);
                }
            }
        #endregion

        #region "GenerateFTPLogDirectories"
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void GenerateFTPLogDirectories()
            {
                // Unlike ScanFtpLog, this waits for the lock, so a rebuild runs after any scan
                // that is under way.
                Monitor.Enter(dtbFtpSites);
                blnStartFTPServiceStatusCheck = true;
                // Keeps a copy of the old rows before clearing, so that the finally block can hand
                // both tables to W3CLogHelper.KeepLastRead.
                DsFTP.tbFtpSitesDataTable lastSites = (DsFTP.tbFtpSitesDataTable)dtbFtpSites.Copy();
                dtbFtpSites.Clear();

                var currentTimeUTC = DateTime.Now.ToUniversalTime();
                var currentTimeLocal = DateTime.Now;
                var blnFlush = false;

                ServerManager serverManager = null;
                ConfigurationMethodInstance cfgMethod = null;

                try
                {
                    serverManager = new ServerManager();

                    var config = serverManager.GetApplicationHostConfiguration();
                    var sitesSection = config.GetSection("system.ftpServer/sites");
                    ConfigurationElementCollection sitesCollection = sitesSection.GetCollection();

                    // Returning here still runs the finally block, which releases the lock and
                    // clears the rebuild flag.
                    if (sitesCollection == null) return;

                    ConfigurationElement cfgElemGlobalSite = null;
                    ConfigurationElement cfgElemSiteDefParent = sitesSection.GetChildElement("siteDefaults");
                    // Default log folder from siteDefaults, with %SystemDrive% replaced by the
                    // root of the system directory's drive.
                    var strSiteDefDir = cfgElemSiteDefParent.GetChildElement("ftpServer").GetAttributeValue("directory").ToString().Replace("%SystemDrive%", Path.GetPathRoot(Path.Combine(Environment.SystemDirectory, ".")));

                    if (string.IsNullOrWhiteSpace(strSiteDefDir))
                    {
                        // If the setting is blank, the folder is LogFiles\MSFTPSVC under the
                        // system directory.
                        strSiteDefDir = Path.Combine(Environment.SystemDirectory, @"LogFiles\MSFTPSVC");
                    }
                    
                    var intCurrSiteId = 1;

                    ConfigurationElement cfgElemGlobalLog = null;
                    
                    for (var i = 0; i < sitesCollection.Count; i++)
                    {
                        // The site id comes from the id attribute when one is present; otherwise
                        // the 1-based position in the collection is used. It names the W3SVC<id>
                        // subfolder.
                        intCurrSiteId = i + 1;

                        var intSiteChildIndex = sitesCollection[i].GetAttributeValue("id");

                        if (intSiteChildIndex != null)
                        {
                            intCurrSiteId = int.Parse(intSiteChildIndex.ToString());
                        }

                        //Check whether log settings enabled for global

                        cfgElemGlobalSite = sitesCollection[i].GetChildElement("ftpServer");

                        if (cfgElemGlobalSite != null)
                        {
                            // The site's Flush method, if it has one, is stored in the row so that
                            // FlushFtpLogs can write out buffered log entries before each scan.
                            if (cfgElemGlobalSite.Methods["Flush"] != null)
                            {
                                cfgMethod = cfgElemGlobalSite.Methods["Flush"].CreateInstance();
                            }
                            else
                            {
                                cfgMethod = null;
                            }

                            var blnLocalTime = false;
                            var enmLogPeriod = EnmFtpLogPeriods.Daily;

                            cfgElemGlobalLog = cfgElemGlobalSite.GetChildElement("logFile");
                            
                            if (cfgElemGlobalLog != null)
                            {
                                // A site that rolls logs over on UTC is switched to local-time
                                // rollover in the configuration, and blnFlush marks the change to
                                // be saved.
                                if (cfgElemGlobalLog.GetAttributeValue("localTimeRollover") != null && (bool)cfgElemGlobalLog.GetAttributeValue("localTimeRollover") == false)
                                {
                                    //save 'localTimeRollover' setting as 'True' forcely
                                    cfgElemGlobalLog.SetAttributeValue("localTimeRollover", true);
                                    blnFlush = true;
                                }

                                enmLogPeriod = (EnmFtpLogPeriods)(cfgElemGlobalLog.GetAttributeValue("period") != null ? (int)cfgElemGlobalLog.GetAttributeValue("period") : (int)EnmFtpLogPeriods.Daily);
                                // Read after the update above, so for such a site this reads the
                                // value just set.
                                blnLocalTime = cfgElemGlobalLog.GetAttributeValue("localTimeRollover") != null && (bool)cfgElemGlobalLog.GetAttributeValue("localTimeRollover");

                                var intLogPeriod = 0;

                                if (cfgElemGlobalLog.GetAttributeValue("period") != null)
                                {
                                    intLogPeriod = (int)cfgElemGlobalLog.GetAttributeValue("period");

                                    //If period not hourly, daily, weekly or monthly, shift it
                                    if (intLogPeriod != (int)EnmFtpLogPeriods.Daily && intLogPeriod != (int)EnmFtpLogPeriods.Weekly && intLogPeriod != (int)EnmFtpLogPeriods.Monthly && intLogPeriod != (int)EnmFtpLogPeriods.Hourly)
                                    {
                                        // A period outside Daily, Weekly, Monthly and Hourly gets
                                        // 2 added to it, and the change is marked to be saved. The
                                        // row added below still holds the period read before this
                                        // change.
                                        cfgElemGlobalLog.SetAttributeValue("period", intLogPeriod + 2);
                                        blnFlush = true;
                                    }
                                }

                                if (cfgElemGlobalLog.GetAttributeValue("directory") != null)
                                {
                                    // LastRead starts at the current time on the site's clock, so
                                    // a site's first scan counts only failures after this rebuild
                                    // unless KeepLastRead carries an older value over.
                                    dtbFtpSites.AddtbFtpSitesRow(sitesCollection[i].GetAttributeValue("name").ToString(), Path.Combine(cfgElemGlobalLog.GetAttributeValue("directory").ToString(), @"W3SVC" + intCurrSiteId.ToString()), blnLocalTime ? currentTimeLocal : currentTimeUTC, blnLocalTime, (Byte)enmLogPeriod, cfgMethod);
                                }
                                else
                                {
                                    dtbFtpSites.AddtbFtpSitesRow(sitesCollection[i].GetAttributeValue("name").ToString(), Path.Combine(strSiteDefDir, @"W3SVC" + intCurrSiteId.ToString()), blnLocalTime ? currentTimeLocal : currentTimeUTC, blnLocalTime, (Byte)enmLogPeriod, cfgMethod);
                                }
                            }
                            else
                            {
                                // Without a logFile element the site gets the default folder, UTC
                                // timing and the Daily period.
                                dtbFtpSites.AddtbFtpSitesRow(sitesCollection[i].GetAttributeValue("name").ToString(), Path.Combine(strSiteDefDir, @"W3SVC" + intCurrSiteId.ToString()), currentTimeUTC, false, (Byte)enmLogPeriod, cfgMethod);
                            }
                        }
                    }

                    //Check if config have changed
                    if (blnFlush)
                    {
                        // Writes the changed log settings back to the IIS configuration, only when
                        // at least one of them was changed.
                        serverManager.CommitChanges();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(strLogSourceName, "GenerateFTPLogDirectories", ex.Message, EventLogEntryType.Error);
                }
                finally
                {
                    // Runs even after an error, so any rows added before the failure are still
                    // matched against the previous rows.
                    W3CLogHelper.KeepLastRead(dtbFtpSites, lastSites);
                    // Cleared before the lock is released, so ScanFtpLog sees the flag as false
                    // once it can take the lock.
                    blnStartFTPServiceStatusCheck = false;

                    if (serverManager != null)
                    {
                        serverManager.Dispose();
                        serverManager = null;
                    }
                    Monitor.Exit(dtbFtpSites);
                }
            }
        #endregion

        #region "FlushFtpLogs"
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void FlushFtpLogs()
            {
                // Called by ScanFtpLog while it holds the lock. Errors are swallowed one site at a
                // time, so one failed flush does not stop the others or the scan.
                for (var i = 0; i < dtbFtpSites.Count; i++)
                {
                    if (dtbFtpSites[i].FlushMethod != null)
                    {
                        try
                        {
                            dtbFtpSites[i].FlushMethod.Execute();
                        }
                        catch { }
                    }
                }
            }
        #endregion
    }
}
