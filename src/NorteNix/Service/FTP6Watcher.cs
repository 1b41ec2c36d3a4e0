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
using Microsoft.Web.Administration;

namespace NorteNix.Service
{
    public class FTP6Watcher
    {
        private static string logSource = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90424);
        private static Timer scanTimer = null;
        private static NorteNix.Data.DsFTP.tbFtpSitesDataTable ftpSites = new NorteNix.Data.DsFTP.tbFtpSitesDataTable();
        private static Timer checkTimer = null;
        private static bool isGenerating = false;

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static bool IsOldFtpExist()
        {
            string oldFtpPath = Path.Combine(Environment.SystemDirectory, NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89098));
            return File.Exists(oldFtpPath);
        }   

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void StartFTPWatcher(bool SkipCheck)
        {
            //wait for site creation
            if (SkipCheck || ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode == 1)
            {
                GenerateFTPLogDirectories();
                scanTimer = new Timer(new TimerCallback(ScanTimerCallback), null, 0, SettingsHelper.Config.FtpLogScanPeriod);
            }
            if (checkTimer == null)
                checkTimer = new Timer(new TimerCallback(CheckTimerCallback), null, 3600000, 3600000);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private static void CheckTimerCallback(Object state)
        {
            if (ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode == 1 && scanTimer == null)
            {
                StartFTPWatcher(true);
            }
            else if (scanTimer != null && ServiceHelper.GetFTPServiceInfo()[0].FinalStatusCode != 1)
            {
                StopFTPWatcher(false);
            }
            else
            {
                GenerateFTPLogDirectories();
            }
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void ScanFtpLog()
        {
            if (isGenerating)
            {
                return;
            }
            System.Data.DataTable logTable = null;
            string logFilePath = String.Empty;
            string scanQuery = string.Empty;
            DateTime currTime = DateTime.Now;
            DateTime currUTCTime = DateTime.Now.ToUniversalTime();

            try
            {
                for (int siteIndex = 0; siteIndex < ftpSites.Count; siteIndex++)
                {
                    try
                    {
                        if (Directory.Exists(ftpSites[siteIndex].SiteLogPath))
                        {
                            string logFileName = string.Empty;
                            if (ftpSites[siteIndex].LogPeriod == 4)
                            {
                                logFileName = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89140) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89146)) + NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89166);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else if (ftpSites[siteIndex].LogPeriod == 1)
                            {
                                logFileName = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89178) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89184)) + NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89200);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else if (ftpSites[siteIndex].LogPeriod == 2)
                            {
                                logFileName = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89212) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89218)) + W3CLogHelper.GetWeekNumber(ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime) + NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89230);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else if (ftpSites[siteIndex].LogPeriod == 3)
                            {
                                logFileName = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89242) + (ftpSites[siteIndex].IsLocalTime ? currTime : currUTCTime).ToString(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89248)) + NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89260);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            else
                            {
                                logFileName = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89272);
                                logFilePath = Path.Combine(ftpSites[siteIndex].SiteLogPath, logFileName);
                            }
                            #region Array Initialization
                            string[] queryParts = new string[5];
                            queryParts[0] = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89286);
                            queryParts[1] = logFilePath;
                            queryParts[2] = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89442);
                            queryParts[3] = ftpSites[siteIndex].LastRead.ToString(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89572));
                            queryParts[4] = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89622);
                            #endregion  
                            scanQuery = string.Concat(queryParts);
                            logTable = W3CLogHelper.ParseLog<COMW3CInputContextClassClass>(scanQuery, ftpSites[siteIndex].SiteLogPath, logFileName);

                            for (int rowIndex = 0; rowIndex < logTable.Rows.Count; rowIndex++)
                            {
                                if (logTable.Rows[rowIndex][NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89704)] != null)
                                {
                                    //Write new events to last read not to write old logs to database
                                    if ((DateTime)logTable.Rows[rowIndex][NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89716)] > ftpSites[siteIndex].LastRead)
                                    {
                                        ftpSites[siteIndex].LastRead = (DateTime)logTable.Rows[rowIndex][NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89728)];
                                    }

                                    ListHelper.AddNewEvent(IPAddress.Parse(logTable.Rows[rowIndex][NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89740)].ToString()),
                                        3, ((EnmServiceTypes)EnmServiceTypes.MSFTP).ToString(), ftpSites[siteIndex].FtpSiteName,
                                        NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89752), (int)logTable.Rows[rowIndex][NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89758)]);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLog(logSource, NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89770), ex.Message, EventLogEntryType.Error);
                    }
                }
            }
            finally
            {
                if (logTable != null) logTable.Dispose();
                logTable = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void GenerateFTPLogDirectories()
        {
            isGenerating = true;
         
            ftpSites.Clear();
            DateTime currTime = DateTime.Now.ToUniversalTime();
            DateTime LocalcurrTime = DateTime.Now;

            DirectoryEntry ftpSiteBase = null;
            string strSiteLogFolder = string.Empty;
            string siteLogPath = string.Empty;
            bool isLocalTime = false;
            EnmFtpLogPeriods logPeriod = EnmFtpLogPeriods.Daily;
            #region Try-Finally
            try
            {
                try
                {
                    ftpSiteBase = new DirectoryEntry(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89794) + Environment.MachineName + NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89810));
                    foreach (DirectoryEntry ftpSite in ftpSiteBase.Children)
                    {
                        if (ftpSite.SchemaClassName == NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89832))
                        {
                            strSiteLogFolder = NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89860) + ftpSite.InvokeGet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89880)).ToString();
                            siteLogPath = Path.Combine(ftpSite.InvokeGet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89892)).ToString(), strSiteLogFolder);
                            logPeriod = (EnmFtpLogPeriods)(ftpSite.InvokeGet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89928)) != null ? (int)ftpSite.InvokeGet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89958)) : (int)1);
                            isLocalTime = (ftpSite.InvokeGet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(89988)) != null && (bool)ftpSite.InvokeGet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90040)));
                            ftpSites.AddtbFtpSitesRow(strSiteLogFolder, siteLogPath, (isLocalTime ? LocalcurrTime : currTime),
                                isLocalTime, (byte)logPeriod, (ConfigurationMethodInstance)null);
                            ftpSite.InvokeSet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90092), new Object[] { false });
                            ftpSite.InvokeSet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90110), new Object[] { true });
                            ftpSite.InvokeSet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90150), new Object[] { true });
                            ftpSite.InvokeSet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90194), new Object[] { true });
                            ftpSite.InvokeSet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90226), new Object[] { true });
                            ftpSite.InvokeSet(NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90258), new Object[] { NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90290) });
                            ftpSite.CommitChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(logSource, NGitVxqkVKg0xRcUx8.Ds6nMVoJOVU8YH6eNX.zWstyJlj49(90370), ex.Message, EventLogEntryType.Error);
                }
            }
            finally
            {
                isGenerating = false;
                if (ftpSiteBase != null)
                {
                    ftpSiteBase.Dispose();
                    ftpSiteBase = null;
                }
            }
            #endregion
        }   
  
        public enum EnmFtpLogPeriods
        {
            /// <summary> A constant which equals to 0. </summary>
            MaxSize = 0,
            /// <summary> A constant which equals to 1. </summary>
            Daily = 1,
            /// <summary> A constant which equals to 2. </summary>
            Weekly = 2,
            /// <summary> A constant which equals to 3. </summary>
            Monthly = 3,
            /// <summary> A constant which equals to 4. </summary>
            Hourly = 4
        }        
    }
}
