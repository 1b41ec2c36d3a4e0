/*
 * Polls FTP site log files on a timer and turns each new log row into a call to
 * ListHelper.AddNewEvent. StartFTPWatcher builds a site list from directory entries on this
 * machine through GenerateFTPLogDirectories, then starts a scan timer that runs ScanFtpLog over
 * and over. An hourly check timer starts or stops scanning as the FTP service status changes, and
 * otherwise rebuilds the site list. The static ftpSites table is shared by the scan and the
 * rebuild and guarded by Monitor on the table itself. A scan skips its turn when the table is held
 * or isGenerating is set.
 */
using System;
using System.Threading;
using System.Net;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.DirectoryServices;
using MSUtil;
using NorteNix.Data;
using Protection;

namespace NorteNix.Service
{
    public class FTP6Watcher
    {
        /// <summary>
        /// Source name passed to LogManager.WriteLog for every error this class logs.
        /// </summary>
        private static string logSource = StringTable.Get(90424);
        private static Timer scanTimer = null;
        /// <summary>
        /// One row per site: log folder, log path, LastRead, local-time flag and log period. The
        /// table is also the lock object for ScanFtpLog and GenerateFTPLogDirectories.
        /// </summary>
        private static NorteNix.Data.DsFTP.tbFtpSitesDataTable ftpSites = new NorteNix.Data.DsFTP.tbFtpSitesDataTable();
        private static Timer checkTimer = null;
        /// <summary>
        /// True only while GenerateFTPLogDirectories holds the lock. ScanFtpLog reads it before
        /// trying the lock so it can return at once.
        /// </summary>
        private static bool isGenerating = false;

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static bool IsOldFtpExist()
        {
            // Builds a path under Environment.SystemDirectory from a table string; the result is
            // true only if a file exists there.
            string oldFtpPath = Path.Combine(Environment.SystemDirectory, StringTable.Get(89098));
            return File.Exists(oldFtpPath);
        }   

        /// <summary>
        /// With SkipCheck false, scanning starts only if the first entry from GetFTPServiceInfo
        /// reports Running. The check timer is created at most once, however often this runs. Its
        /// first tick comes after 3600000 ms (one hour) and it repeats hourly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void StartFTPWatcher(bool SkipCheck)
        {
            //wait for site creation
            if (SkipCheck || ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running)
            {
                // The site list is filled before the timer is made, because a due time of 0 makes
                // the first scan start at once.
                GenerateFTPLogDirectories();
                scanTimer = new Timer(new TimerCallback(ScanTimerCallback), null, 0, SettingsHelper.Config.FtpLogScanPeriod);
            }
            if (checkTimer == null)
                checkTimer = new Timer(new TimerCallback(CheckTimerCallback), null, 3600000, 3600000);
        }

        /// <summary>
        /// Handles three cases: the service is running but nothing is scanning, so scanning starts;
        /// scanning is on but the service is no longer running, so scanning stops; in any other
        /// case the site list is rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private static void CheckTimerCallback(Object state)
        {
            if (ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode == SFinalStatusCode.Running && scanTimer == null)
            {
                StartFTPWatcher(true);
            }
            else if (scanTimer != null && ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode != SFinalStatusCode.Running)
            {
                // Passing false keeps the check timer alive, so a later tick can restart scanning
                // when the service comes back.
                StopFTPWatcher(false);
            }
            else
            {
                GenerateFTPLogDirectories();
            }
        }

        /// <summary>
        /// Pauses its own timer during the scan so a slow scan cannot overlap the next tick. It
        /// resumes only if StopFTPWatcher has not set scanTimer to null in the meantime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private static void ScanTimerCallback(Object state)
        {
            //Prevent double execution
            scanTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            ScanFtpLog();
            //Continue execution
            if (scanTimer != null)
                scanTimer.Change(SettingsHelper.Config.FtpLogScanPeriod, SettingsHelper.Config.FtpLogScanPeriod);
        }

        /// <summary>
        /// Errors while stopping a timer are swallowed. The check timer is stopped only when
        /// IsStopMain is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void StopFTPWatcher(bool IsStopMain)
        {
            try
            {
                if (scanTimer != null)
                {
                    scanTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    scanTimer.Dispose();
                    scanTimer = null;
                }
            }
            catch
            {
            }
            if (IsStopMain)
            {
                try
                {
                    if (checkTimer != null)
                    {
                        checkTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        checkTimer.Dispose();
                        checkTimer = null;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// For each site, derives the current log file name from the site's period and clock,
        /// parses it with a query built around the site's LastRead, and raises one event per usable
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void ScanFtpLog()
        {
            // TryEnter does not block: if a rebuild or another scan holds the table, this pass is
            // simply skipped.
            if (isGenerating || !Monitor.TryEnter(ftpSites))
            {
                return;
            }
            System.Data.DataTable logTable = null;
            string logFilePath = String.Empty;
            string scanQuery = string.Empty;
            // Both times are taken once, so every site in one pass is matched against the same
            // instant.
            DateTime currTime = DateTime.Now;
            DateTime currUTCTime = DateTime.Now.ToUniversalTime();

            try
            {
                for (int siteIndex = 0; siteIndex < ftpSites.Count; siteIndex++)
                {
                    // The try is per site, so one failing site is logged and the loop moves on to
                    // the next.
                    try
                    {
                        if (Directory.Exists(ftpSites[siteIndex].SiteLogPath))
                        {
                            string logFileName = string.Empty;
                            // Each name is a prefix, then the current time formatted for the
                            // period, then a suffix. The time is local or UTC depending on the
                            // site's IsLocalTime flag.
                            if (ftpSites[siteIndex].LogPeriod == (byte)EnmFtpLogPeriods.Hourly)
                            {
                                logFileName = StringTable.Get(89140) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(StringTable.Get(89146)) + StringTable.Get(89166);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else if (ftpSites[siteIndex].LogPeriod == (byte)EnmFtpLogPeriods.Daily)
                            {
                                logFileName = StringTable.Get(89178) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(StringTable.Get(89184)) + StringTable.Get(89200);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else if (ftpSites[siteIndex].LogPeriod == (byte)EnmFtpLogPeriods.Weekly)
                            {
                                // The weekly name adds W3CLogHelper.GetWeekNumber, taken from the
                                // same local or UTC time, after the formatted date.
                                logFileName = StringTable.Get(89212) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(StringTable.Get(89218)) + W3CLogHelper.GetWeekNumber(ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime) + StringTable.Get(89230);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else if (ftpSites[siteIndex].LogPeriod == (byte)EnmFtpLogPeriods.Monthly)
                            {
                                logFileName = StringTable.Get(89242) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(StringTable.Get(89248)) + StringTable.Get(89260);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else
                            {
                                // Any other period, including MaxSize (0), uses one fixed file
                                // name.
                                logFileName = StringTable.Get(89272);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            // The query embeds the full log path and the site's LastRead,
                            // formatted with a table string.
                            scanQuery = string.Concat(StringTable.Get(89286), logFilePath, StringTable.Get(89442),
                                ftpSites[siteIndex].LastRead.ToString(StringTable.Get(89572)), StringTable.Get(89622));
                            logTable = W3CLogHelper.ParseLog<COMW3CInputContextClassClass>(scanQuery, ftpSites[siteIndex].SiteLogPath, logFileName);

                            for (int rowIndex = 0; rowIndex < logTable.Rows.Count; rowIndex++)
                            {
                                if (logTable.Rows[rowIndex][StringTable.Get(89704)] != null)
                                {
                                    //Write new events to last read not to write old logs to database
                                    if ((DateTime)logTable.Rows[rowIndex][StringTable.Get(89716)] > ftpSites[siteIndex].LastRead)
                                    {
                                        ftpSites[siteIndex].LastRead = (DateTime)logTable.Rows[rowIndex][StringTable.Get(89728)];
                                    }

                                    // If IPAddress.Parse or the int cast throws, the outer
                                    // per-site catch logs it and the remaining rows of that site
                                    // are skipped for this pass.
                                    ListHelper.AddNewEvent(IPAddress.Parse(logTable.Rows[rowIndex][StringTable.Get(89740)].ToString()),
                                        (int)EnmServiceTypes.MSFTP, EnmServiceTypes.MSFTP.ToString(), ftpSites[siteIndex].FtpSiteName,
                                        StringTable.Get(89752), (int)logTable.Rows[rowIndex][StringTable.Get(89758)]);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLog(logSource, StringTable.Get(89770), ex.Message, EventLogEntryType.Error);
                    }
                }
            }
            finally
            {
                if (logTable != null) logTable.Dispose();
                logTable = null;
                // The lock is released in finally, even if the loop throws.
                Monitor.Exit(ftpSites);
            }
        }

        /// <summary>
        /// Uses a blocking Enter, so it waits for any running scan to finish before it replaces the
        /// site rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void GenerateFTPLogDirectories()
        {
            Monitor.Enter(ftpSites);
            isGenerating = true;
         
            // A copy of the old rows is taken before clearing, so W3CLogHelper.KeepLastRead can
            // later receive both the old and the new table.
            DsFTP.tbFtpSitesDataTable lastSites = (DsFTP.tbFtpSitesDataTable)ftpSites.Copy();
            ftpSites.Clear();
            DateTime currUTCTime = DateTime.Now.ToUniversalTime();
            DateTime currTime = DateTime.Now;

            DirectoryEntry ftpSiteBase = null;
            string strSiteLogFolder = string.Empty;
            string siteLogPath = string.Empty;
            bool isLocalTime = false;
            EnmFtpLogPeriods logPeriod = EnmFtpLogPeriods.Daily;
            try
            {
                try
                {
                    ftpSiteBase = new DirectoryEntry(StringTable.Get(89794) + Environment.MachineName + StringTable.Get(89810));
                    foreach (DirectoryEntry ftpSite in ftpSiteBase.Children)
                    {
                        // Only children whose schema class matches become rows. Every child is
                        // disposed either way.
                        if (ftpSite.SchemaClassName == StringTable.Get(89832))
                        {
                            strSiteLogFolder = StringTable.Get(89860) + ftpSite.InvokeGet(StringTable.Get(89880)).ToString();
                            siteLogPath = Path.Combine(ftpSite.InvokeGet(StringTable.Get(89892)).ToString(), strSiteLogFolder);
                            // A missing period property falls back to Daily, and a missing
                            // local-time property counts as false (UTC).
                            logPeriod = (EnmFtpLogPeriods)(ftpSite.InvokeGet(StringTable.Get(89928)) != null ? (int)ftpSite.InvokeGet(StringTable.Get(89958)) : (int)EnmFtpLogPeriods.Daily);
                            isLocalTime = (ftpSite.InvokeGet(StringTable.Get(89988)) != null && (bool)ftpSite.InvokeGet(StringTable.Get(90040)));
                            // A new row's LastRead starts at the current time on the site's own
                            // clock, local or UTC.
                            ftpSites.AddtbFtpSitesRow(strSiteLogFolder, siteLogPath, (isLocalTime ? currTime : currUTCTime),
                                isLocalTime, (byte)logPeriod, null);
                            // Writes six properties back to each matching site and commits them.
                            // This happens on every rebuild, not only the first one.
                            ftpSite.InvokeSet(StringTable.Get(90092), new Object[] { false });
                            ftpSite.InvokeSet(StringTable.Get(90110), new Object[] { true });
                            ftpSite.InvokeSet(StringTable.Get(90150), new Object[] { true });
                            ftpSite.InvokeSet(StringTable.Get(90194), new Object[] { true });
                            ftpSite.InvokeSet(StringTable.Get(90226), new Object[] { true });
                            ftpSite.InvokeSet(StringTable.Get(90258), new Object[] { StringTable.Get(90290) });
                            ftpSite.CommitChanges();
                        }
                        ftpSite.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // An exception here ends the enumeration. Rows already added before it stay in
                    // ftpSites.
                    LogManager.WriteLog(logSource, StringTable.Get(90370), ex.Message, EventLogEntryType.Error);
                }
            }
            finally
            {
                // Runs even after a failure, so the new table, full or partial, is handed to
                // KeepLastRead with lastSites before scanning is allowed again.
                W3CLogHelper.KeepLastRead(ftpSites, lastSites);
                isGenerating = false;
                if (ftpSiteBase != null)
                {
                    ftpSiteBase.Dispose();
                    ftpSiteBase = null;
                }
                Monitor.Exit(ftpSites);
            }
        }   
  
        /// <summary>
        /// Stored as a byte in each row's LogPeriod. ScanFtpLog compares against these values, and
        /// MaxSize falls to its fixed-name branch.
        /// </summary>
        public enum EnmFtpLogPeriods
        {
            MaxSize = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            Hourly = 4
        }        
    }
}
