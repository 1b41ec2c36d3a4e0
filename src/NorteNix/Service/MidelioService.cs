/*
 * Runs the protection as a Windows service. OnStart fails the start with an exception unless the
 * database checks out or can be created, then readies connections and config and calls
 * StartProtection only when the local licence check passes. StartProtection brings up the lists,
 * the firewall rule, the watchers, the command socket and a one-minute timer. That timer's
 * RunPeriodicJobs does cleanup and mail on every tick, and a server sync on some. OnStop undoes
 * this only if the timer exists, then may send a stopped mail and disposes the database.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using NorteNix.Types;

namespace NorteNix.Service
{
    /// <summary>
    /// The Windows service: readies the database and the config, checks the licence and, when it is valid,
    /// starts the protection (lists, firewall rule, watchers, command socket, periodic jobs)
    /// </summary>
    public class MidelioService : ServiceBase
    {
        private static string LogSource = "MidelioService";
        private static int JobPeriod = 60000;
        private static int SyncEveryJobs = 60;
        private SocketServer socketServer = null;
        private Timer jobTimer = null;
        private int jobCount = 0;
        private bool dontSendMail = false;

        public MidelioService()
        {
            ServiceName = "MidelioBFMServer";
            CanStop = true;
        }

        protected override void OnStart(string[] args)
        {
            bool isOK;
            string dbStatus = DbHelper.CheckStatus(out isOK);
            // A missing database overrides CheckStatus: a successful CreateDatabase sets isOK, and
            // a failure appends its message to dbStatus for the log and the exception.
            if (!DbHelper.IsDatabaseExist())
            {
                try
                {
                    DbHelper.CreateDatabase();
                    isOK = true;
                }
                catch (Exception ex)
                {
                    dbStatus += ex.Message;
                }
            }
            if (!isOK)
            {
                LogManager.WriteEventLog(LogSource, "OnStart", dbStatus);
                // An exception from OnStart makes the service control manager report that the
                // service failed to start.
                throw new InvalidOperationException(dbStatus);
            }
            DbHelper.PrepareConnections();
            SettingsHelper.RefreshConfig();

            EnmLicControlResults licResult = LicMan.LocalLicControl(true);
            if (licResult != EnmLicControlResults.OK)
            {
                LogManager.WriteLog(LogSource, "OnStart", "License control failed: " + licResult.ToString(), EventLogEntryType.Warning);
                Stop();
                throw new InvalidOperationException("License control failed: " + licResult.ToString());
            }
            StartProtection();
        }

        private void StartProtection()
        {
            ListHelper.RefreshAllList();
            FireWallHelper.RefreshFirewallRule();
            LogWatcher.StartLogWatcher();
            // Only one FTP watcher is started, the older one where IsOldFtpExist finds it; OnStop
            // stops both.
            if (FTP6Watcher.IsOldFtpExist())
                FTP6Watcher.StartFTPWatcher(false);
            else
                MsFTPWatcher.StartFTPWatcher(false);
            URLScanWatcher.OptimizeUrlScanIfInstalled();
            URLScanWatcher.StartUrlScanWatcher(false);
            SMTPWatcher.StartSMTPWatcher(false);
            ServiceHelper.EnableSqlFailLog();
            socketServer = new SocketServer();
            socketServer.StartServer();
            // Due time and period are both JobPeriod, so the first jobs run one minute after
            // start.
            jobTimer = new Timer(RunPeriodicJobs, null, JobPeriod, JobPeriod);
        }

        private void RunPeriodicJobs(object state)
        {
            ListHelper.ClearExpiredBlocks();
            ListHelper.ResetEventCounters();
            ListHelper.ClearEventHistory();
            ListHelper.ClearExpiredBlockLog();
            MailHelper.CheckAndSendDaliyWeeklyMail();
            // jobCount is compared before it is incremented: the first tick (0) syncs, then the
            // ticks with old values 60, 120 and so on, about once an hour.
            if (jobCount++ % SyncEveryJobs == 0)
            {
                DbHelper.SyncWithServer();
                UpdaterHelper.CheckForNewUpdater(null);
            }
        }

        protected override void OnStop()
        {
            // jobTimer is set only at the end of StartProtection, so null here, as after a failed
            // licence check, means nothing was started that needs stopping.
            if (jobTimer != null)
            {
                jobTimer.Dispose();
                jobTimer = null;
                LogWatcher.StopLogWatcher();
                FTP6Watcher.StopFTPWatcher(true);
                MsFTPWatcher.StopFTPWatcher(true);
                URLScanWatcher.StopUrlScanWatcher(true);
                SMTPWatcher.StopSMTPWatcher(true);
                socketServer.StopServer();
            }
            // dontSendMail is set by the StoppingDontSendMail command, which lets a stop pass
            // without this mail.
            if (SettingsHelper.Config.IsSendMailWhenServiceStopped && !dontSendMail)
                MailHelper.SendServiceStoppedMail(null);
            DbHelper.Dispose();
        }

        protected override void OnCustomCommand(int command)
        {
            switch ((EnmServiceCommands)command)
            {
                case EnmServiceCommands.RefreshAll:
                    SettingsHelper.RefreshConfig();
                    ListHelper.RefreshAllList();
                    FireWallHelper.RefreshFirewallRule();
                    break;
                case EnmServiceCommands.SysncDataWithServer:
                    DbHelper.SyncWithServer();
                    break;
                case EnmServiceCommands.StoppingDontSendMail:
                    dontSendMail = true;
                    break;
            }
        }
    }
}
