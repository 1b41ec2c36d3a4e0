/*
 * Drives the IIS watchers (the IIS 7 FTP, UrlScan, IIS 6 FTP and SMTP watchers) against
 * configuration and log files the tests write themselves, then checks the rows they leave in
 * tbEventHistory and the edits they make to those configuration files. The constructor and Dispose
 * bracket every test with a fresh folder and a restored working directory. Log builds W3C log
 * lines that match the header it writes, and WaitFor polls the database while a started watcher
 * works in the background. Each watcher is stopped in a finally block, so a failed assertion does
 * not leave it running into the next test.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    // The IIS log watchers, each fed a configuration and a log of the day in a folder of its own, the working
    // directory being that folder (the Windows system paths of the code are relative on Mono).
    public class IISWatcherTests : DatabaseTest, IDisposable
    {
        /// <summary>
        /// A new Guid per instance, and xUnit builds a new instance for each test, so no two tests
        /// share logs, configs or ini files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nortenix-iis-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor changes the directory, so Dispose can put it back;
        /// otherwise later tests would resolve relative paths inside a deleted folder.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Local time one minute ahead, so every MSFTP log line written with it is dated after the
        /// moment the test starts; the IIS 6 and SMTP tests use UTC plus one minute instead.
        /// </summary>
        private readonly DateTime stamp = DateTime.Now.AddMinutes(1);

        public IISWatcherTests()
        {
            // Must come first: setting Environment.CurrentDirectory to a folder that does not
            // exist throws.
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        /// <summary>
        /// Declared with new, so it hides the base Dispose; because the class lists IDisposable
        /// again, xUnit's call through the interface lands here, and base.Dispose still runs at the
        /// end.
        /// </summary>
        public new void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            // The old directory is restored first because Windows refuses to delete a folder that
            // is the process's current directory.
            Directory.Delete(dir, true);
            base.Dispose();
        }

        // Appends W3C lines "address status" at the given time, writing the header first into a new file.
        private static void Log(string path, DateTime time, params string[] lines)
        {
            // Creates the per-site folder such as logs\W3SVC1; nothing happens if it already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The header goes only into a new file, so a second call on the same file appends
            // lines under the existing header, as the MSFTP test does for its extra failure.
            if (!File.Exists(path))
                File.WriteAllText(path, "#Software: Microsoft Internet Information Services 7.5\n#Version: 1.0\n#Fields: date time c-ip cs-username s-ip s-port cs-method cs-uri-stem sc-status sc-win32-status\n");
            foreach (string line in lines)
            {
                string[] parts = line.Split(' ');
                File.AppendAllText(path, time.ToString("yyyy-MM-dd HH:mm:ss") + " " + parts[0] + " admin 192.0.2.1 21 PASS *** " + parts[1] + " 1326\n");
            }
        }

        /// <summary>
        /// Polls every 100 ms for up to 20 seconds, then evaluates the condition once more, so a
        /// condition met right at the deadline still passes.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 20000)
                System.Threading.Thread.Sleep(100);
            return condition();
        }

        private static int Events(string ip, string type)
        {
            return Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = @p0 AND EventType = @p1", ip, type);
        }

        [Fact]
        public void MsFtpWatcherBlocksThreeFailedLogonsAndThenReadsOnlyNewLines()
        {
            string logs = Path.Combine(dir, "logs"), config = Path.Combine(dir, "applicationHost.config");
            // Both sites log into the same folder: Alpha with localTimeRollover false, and Beta
            // hourly with its own list of extended fields; the watcher is expected to set Alpha's
            // rollover to true and leave Beta's period as it is.
            File.WriteAllText(config, "<configuration><system.ftpServer><sites><siteDefaults><ftpServer directory=\"%SystemDrive%\\inetpub\\logs\\LogFiles\" /></siteDefaults>"
                + "<site name=\"Alpha\" id=\"1\"><ftpServer><logFile directory=\"" + logs + "\" localTimeRollover=\"false\" /></ftpServer></site>"
                + "<site name=\"Beta\" id=\"2\"><ftpServer><logFile directory=\"" + logs + "\" period=\"Hourly\" logExtFileFlags=\"Date, Time, ClientIP, UserName, ServerIP, Method, UriStem, FtpStatus, Win32Status\" /></ftpServer></site></sites></system.ftpServer></configuration>");
            // Environment variables are process-wide, so this path stays set for later tests in
            // the same process until one overwrites it.
            Environment.SetEnvironmentVariable("IIS_APPHOST_CONFIG", config);
            // Alpha's daily file is named by the local date, while Beta's hourly file uses u_ex
            // plus the UTC yyMMddHH.
            string today = "u_ex" + DateTime.Now.ToString("yyMMdd") + ".log", hour = "u_ex" + DateTime.UtcNow.ToString("yyMMddHH") + ".log";
            // Three 530 failures from .5 reach the block, while the single 230 success from .6
            // must leave no row at all.
            Log(Path.Combine(logs, "W3SVC1", today), stamp, "203.0.113.5 530", "203.0.113.5 530", "203.0.113.6 230", "203.0.113.5 530");
            // Two failures from .7 stay under the threshold and are expected to produce one
            // EventLog row rather than a block.
            Log(Path.Combine(logs, "W3SVC2", hour), stamp, "203.0.113.7 530", "203.0.113.7 530");

            MsFTPWatcher.StartFTPWatcher(true);
            try
            {
                // Waits for both sites, since each may be read at a different moment of the
                // background scan.
                Assert.True(WaitFor(() => Events("203.0.113.5", "Blocked") == 1 && Events("203.0.113.7", "EventLog") == 1));
                // Sayi carries the failure count of the block row (3 here), and ProviderName is
                // the FTP site name from the config.
                Assert.Equal(3, Count("SELECT Sayi FROM tbEventHistory WHERE IPAddress = '203.0.113.5' AND ServiceName = 'MSFTP' AND ProviderName = 'Alpha'"));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '203.0.113.6'"));
                Assert.Contains("localTimeRollover=\"true\"", File.ReadAllText(config));
                Assert.Contains("period=\"Hourly\"", File.ReadAllText(config));

                // one more failure: counted alone (2 + 1 < 3), not with the two already read
                Log(Path.Combine(logs, "W3SVC2", hour), stamp.AddMinutes(1), "203.0.113.7 530");
                // Called directly, and the assertions follow without WaitFor, so this scan must be
                // finished before it returns.
                MsFTPWatcher.ScanFtpLog();
                Assert.Equal(2, Events("203.0.113.7", "EventLog"));
                Assert.Equal(0, Events("203.0.113.7", "Blocked"));
            }
            finally
            {
                // The watcher is stopped in finally even when an assertion fails.
                MsFTPWatcher.StopFTPWatcher(true);
            }
        }

        [Fact]
        public void UrlScanWatcherCountsTheRejectedRequestsOfEachClientOnce()
        {
            // LogFileDirectory starts at another path, so the later equality check shows that the
            // watcher rewrote it to the IIS log folder while the logfileutccfortime line stayed
            // unchanged.
            File.WriteAllText("inetsrv\\urlscan\\UrlScan.ini", "<add name=\"LogFileDirectory\" C:\\urlscan\\logs />\n<add name=\"logfileutccfortime\" 1 />\n");
            // The log is named by the UTC date, matching logfileutccfortime 1 in the ini.
            string log = Path.Combine("inetpub\\logs\\LogFiles", "u_ex" + DateTime.UtcNow.ToString("yyMMdd") + ".log");
            Directory.CreateDirectory("inetpub\\logs\\LogFiles");
            // Two requests from .9 hit /Rejected-By-UrlScan and the .8 request is an ordinary 200,
            // so only .9 should be counted, with Sayi 2 in a single row.
            File.WriteAllText(log, "#Fields: date time s-ip cs-method cs-uri-stem cs-uri-query s-port c-ip sc-status sc-substatus sc-win32-status\n"
                + DateTime.UtcNow.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + " 192.0.2.10 GET /Rejected-By-UrlScan ~/admin.php 80 198.51.100.9 404 0 0\n"
                + DateTime.UtcNow.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + " 192.0.2.10 GET /Rejected-By-UrlScan ~/.env 80 198.51.100.9 404 0 0\n"
                + DateTime.UtcNow.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + " 192.0.2.10 GET /index.html - 80 198.51.100.8 200 0 0\n");
            // An empty UrlScan.dll is written before OptimizeUrlScanIfInstalled runs, so its
            // presence is what lets that call treat UrlScan as installed.
            File.WriteAllText("inetsrv\\urlscan\\UrlScan.dll", "");

            URLScanWatcher.OptimizeUrlScanIfInstalled();
            URLScanWatcher.StartUrlScanWatcher(true);
            try
            {
                Assert.True(WaitFor(() => Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '198.51.100.9' AND ServiceName = 'IIS' AND ProviderName = 'Detected URL Scan' AND Sayi = 2") == 1));
                // A second scan over the same file must not add rows, so the table still holds
                // just the one row.
                URLScanWatcher.ScanUrlScanLog();
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tbEventHistory"));
                Assert.Equal("<add name=\"LogFileDirectory\" inetpub\\logs\\LogFiles />\n<add name=\"logfileutccfortime\" 1 />\n", File.ReadAllText("inetsrv\\urlscan\\UrlScan.ini"));
            }
            finally
            {
                URLScanWatcher.StopUrlScanWatcher(true);
            }
        }

        [Fact]
        public void UrlScanSetPropertyReplacesALongerOrShorterValue()
        {
            File.WriteAllText("inetsrv\\urlscan\\UrlScan.ini", "<add name=\"MaxUrl\" 260 />\n<add name=\"LogFileDirectory\" C:\\logs />\n");
            // The new value is longer than the old one and the MaxUrl value below is shorter, so
            // both directions of in-place replacement are covered, and the line order must be
            // kept.
            URLScanWatcher.URLScanSetProperty("LogFileDirectory", "D:\\inetpub\\logs\\UrlScan");
            URLScanWatcher.URLScanSetProperty("MaxUrl", "4");
            Assert.Equal("<add name=\"MaxUrl\" 4 />\n<add name=\"LogFileDirectory\" D:\\inetpub\\logs\\UrlScan />\n", File.ReadAllText("inetsrv\\urlscan\\UrlScan.ini"));
        }

        // Two IIS 6 FTP sites and a started SMTP server, each logging daily.
        private string Metabase(string logs)
        {
            // Site 1 starts with DontLog TRUE, which the IIS 6 FTP test expects the watcher to
            // turn to FALSE, and the SMTP server's ServerComment is used by the SMTP test as its
            // log subfolder name.
            string file = Path.Combine(dir, "MetaBase.xml");
            File.WriteAllText(file, "<configuration xmlns=\"urn:microsoft-catalog:XML_Metabase_V64_0\"><MBProperty><IIsFtpService Location=\"/LM/MSFTPSVC\" LogFileDirectory=\"" + logs + "\" />"
                + "<IIsFtpServer Location=\"/LM/MSFTPSVC/1\" ServerComment=\"Default FTP Site\" LogFilePeriod=\"1\" DontLog=\"TRUE\" /><IIsFtpServer Location=\"/LM/MSFTPSVC/2\" LogFilePeriod=\"1\" /><IIsFtpInfo Location=\"/LM/MSFTPSVC/Info\" />"
                + "<IIsSmtpServer Location=\"/LM/SmtpSvc/1\" ServerComment=\"Default SMTP Virtual Server\" LogFileDirectory=\"" + logs + "\" LogFilePeriod=\"1\" ServerState=\"2\" /></MBProperty></configuration>");
            // Points the service at this file through the process-wide environment, in the same
            // way IIS_APPHOST_CONFIG does for applicationHost.config.
            Environment.SetEnvironmentVariable("IIS_METABASE_XML", file);
            return file;
        }

        [Fact]
        public void Ftp6WatcherBlocksThreeFailedLogonsAndSetsTheSiteLogging()
        {
            string logs = Path.Combine(dir, "logs"), metabase = Metabase(logs);
            // Site 1's only line has "-" as its address and so must count nothing, while site 2
            // gets three failures from .5 and one success from .6.
            Log(Path.Combine(logs, "MSFTPSVC1", "ex" + DateTime.UtcNow.ToString("yyMMdd") + ".log"), DateTime.UtcNow.AddMinutes(1), "- 530");
            Log(Path.Combine(logs, "MSFTPSVC2", "ex" + DateTime.UtcNow.ToString("yyMMdd") + ".log"), DateTime.UtcNow.AddMinutes(1),
                "203.0.113.5 530", "203.0.113.5 530", "203.0.113.6 230", "203.0.113.5 530");

            FTP6Watcher.StartFTPWatcher(true);
            try
            {
                // ProviderName is the log folder name MSFTPSVC2, not a site comment.
                Assert.True(WaitFor(() => Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '203.0.113.5' AND EventType = 'Blocked' AND ProviderName = 'MSFTPSVC2' AND Sayi = 3") == 1));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '203.0.113.6'"));
                string text = File.ReadAllText(metabase);
                // The watcher is expected to switch logging on for site 1 and set the extended
                // logging properties and plugin class id in the metabase.
                Assert.Contains("DontLog=\"FALSE\"", text);
                Assert.Contains("LogExtFileDate=\"TRUE\"", text);
                Assert.Contains("LogPluginClsid=\"{FF160663-DE82-11CF-BC0A-00AA006111E0}\"", text);
            }
            finally
            {
                FTP6Watcher.StopFTPWatcher(true);
            }
        }

        [Fact]
        public void IsOldFtpExistLooksForTheIis6FtpService()
        {
            // Fails while inetsrv\ftpsvc2.dll is absent from the working directory and passes once
            // that file exists.
            Assert.False(FTP6Watcher.IsOldFtpExist());
            File.WriteAllText("inetsrv\\ftpsvc2.dll", "");
            Assert.True(FTP6Watcher.IsOldFtpExist());
        }

        [Fact]
        public void SmtpWatcherBlocksThreeFailedAuthentications()
        {
            string logs = Path.Combine(dir, "logs");
            Metabase(logs);
            // The log sits under SMTP/ plus the server's ServerComment; .21 has one 250 line,
            // which must count nothing, and .22 has three 535 failures.
            Log(Path.Combine(logs, "SMTP/Default SMTP Virtual Server", "ex" + DateTime.UtcNow.ToString("yyMMdd") + ".log"), DateTime.UtcNow.AddMinutes(1), "198.51.100.21 250", "198.51.100.22 535", "198.51.100.22 535", "198.51.100.22 535");

            SMTPWatcher.StartSMTPWatcher(true);
            try
            {
                Assert.True(WaitFor(() => Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '198.51.100.22' AND EventType = 'Blocked' AND ServiceName = 'IIS' AND Sayi = 3") == 1));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '198.51.100.21'"));
            }
            finally
            {
                SMTPWatcher.StopSMTPWatcher(true);
            }
        }

        [Fact]
        public void SitesReadAgainStillReadTheLinesWrittenSinceTheLastScan()
        {
            // One site in each store (Gamma with id 3, IIS 6 FTP site 4 and the SMTP server
            // Relay), all logging into the same folder.
            string logs = Path.Combine(dir, "logs"), config = Path.Combine(dir, "applicationHost.config"), metabase = Path.Combine(dir, "MetaBase.xml");
            File.WriteAllText(config, "<configuration><system.ftpServer><sites><siteDefaults><ftpServer directory=\"" + logs + "\" /></siteDefaults><site name=\"Gamma\" id=\"3\"><ftpServer><logFile directory=\"" + logs + "\" /></ftpServer></site></sites></system.ftpServer></configuration>");
            File.WriteAllText(metabase, "<configuration xmlns=\"urn:microsoft-catalog:XML_Metabase_V64_0\"><MBProperty><IIsFtpService Location=\"/LM/MSFTPSVC\" LogFileDirectory=\"" + logs + "\" />"
                + "<IIsFtpServer Location=\"/LM/MSFTPSVC/4\" LogFilePeriod=\"1\" /><IIsSmtpServer Location=\"/LM/SmtpSvc/2\" ServerComment=\"Relay\" LogFileDirectory=\"" + logs + "\" LogFilePeriod=\"1\" /></MBProperty></configuration>");
            Environment.SetEnvironmentVariable("IIS_APPHOST_CONFIG", config);
            Environment.SetEnvironmentVariable("IIS_METABASE_XML", metabase);
            MsFTPWatcher.GenerateFTPLogDirectories();
            FTP6Watcher.GenerateFTPLogDirectories();
            SMTPWatcher.StartSMTPWatcher(true);
            // Starting and stopping here gives the SMTP watcher its first read of the sites before
            // any log exists.
            SMTPWatcher.StopSMTPWatcher(false);

            // Log times have whole-second resolution, so the 1.1 s pauses place every new line
            // strictly after the first read and strictly before the second one.
            System.Threading.Thread.Sleep(1100);
            string day = "ex" + DateTime.UtcNow.ToString("yyMMdd") + ".log";
            // Gamma's file lands in W3SVC3 and is named u_ex plus the UTC date, because day
            // already begins with "ex".
            Log(Path.Combine(logs, "W3SVC3", "u_" + day), DateTime.UtcNow, "203.0.113.5 530", "203.0.113.5 530", "203.0.113.5 530");
            Log(Path.Combine(logs, "MSFTPSVC4", day), DateTime.UtcNow, "203.0.113.6 530", "203.0.113.6 530", "203.0.113.6 530");
            Log(Path.Combine(logs, "SMTP/Relay", day), DateTime.UtcNow, "203.0.113.7 535", "203.0.113.7 535", "203.0.113.7 535");
            System.Threading.Thread.Sleep(1100);

            // the hourly check reads the sites again before the next scan
            MsFTPWatcher.GenerateFTPLogDirectories();
            FTP6Watcher.GenerateFTPLogDirectories();
            SMTPWatcher.StartSMTPWatcher(true);
            try
            {
                // The two FTP scans run directly, while the SMTP result is awaited because that
                // watcher scans in the background after being started again.
                MsFTPWatcher.ScanFtpLog();
                FTP6Watcher.ScanFtpLog();
                Assert.Equal(1, Events("203.0.113.5", "Blocked"));
                Assert.Equal(1, Events("203.0.113.6", "Blocked"));
                Assert.True(WaitFor(() => Events("203.0.113.7", "Blocked") == 1));
            }
            finally
            {
                SMTPWatcher.StopSMTPWatcher(true);
            }
        }

        [Fact]
        public void FtpAndIisServiceInfoReadTheInetStpComponents()
        {
            // With no InetStp components in the registry, the status reported for IIS is
            // NotInstalled.
            Assert.Equal((byte)EnmDashItemStatus.NotInstalled, ServiceHelper.GetIISServiceInfo()[0].FinalStatusCode);
            try
            {
                // FTPServer alone marks FTP as installed but leaves IIS not installed; W3SVC is
                // added next under the same key.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\InetStp\\Components"))
                    key.SetValue("FTPServer", 1);
                Assert.True(ServiceHelper.GetFTPServiceInfo()[0].IsInstalled);
                Assert.False(ServiceHelper.GetIISServiceInfo()[0].IsInstalled);

                using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\InetStp\\Components"))
                    key.SetValue("W3SVC", 1);
                Assert.True(ServiceHelper.GetIISServiceInfo()[0].IsInstalled);
            }
            finally
            {
                // Removes the whole InetStp tree, and passing false means no exception when it is
                // missing, so the clean-up cannot mask a failing assertion.
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Microsoft\\InetStp", false);
            }
        }
    }
}
