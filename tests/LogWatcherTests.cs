/*
 * Runs LogWatcher over event XML files written into a Security folder named by
 * NORTENIX_EVENTLOG_DIR, and checks how each kind of event is counted: RDP failures from winlogon,
 * IIS failures from w3wp, SQL Server audit events, application events, and ignored local or empty
 * addresses. The watcher is started in the constructor and stopped before the folder is deleted,
 * and each test waits for the database row its event should produce.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    // Events go as XML files into the Security log folder of the event log stand-in while LogWatcher runs.
    public class LogWatcherTests : DatabaseTest, IDisposable
    {
        private const string Attacker = "203.0.113.9";
        /// <summary>
        /// Keywords values written into the event XML; they are used as opaque constants.
        /// </summary>
        private const string Failure = "0x8010000000000000";
        private const string Success = "0x8020000000000000";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nortenix-events-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Numbers the event files 0001.xml, 0002.xml and so on, in the order the test writes them.
        /// </summary>
        private int files = 0;

        public LogWatcherTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Security"));
            // Set before StartLogWatcher, so the watcher reads this test's folder.
            Environment.SetEnvironmentVariable("NORTENIX_EVENTLOG_DIR", dir);
            Assert.True(LogWatcher.StartLogWatcher());
        }

        /// <summary>
        /// The watcher is stopped before the folder is deleted; the call to Dispose() then reaches
        /// the inherited public Dispose, because an explicit interface member cannot be called by
        /// its simple name.
        /// </summary>
        void IDisposable.Dispose()
        {
            LogWatcher.StopLogWatcher();
            Directory.Delete(dir, true);
            Dispose();
        }

        private void Event(string keywords, string provider, params string[] data)
        {
            string xml = "<Event xmlns=\"http://schemas.microsoft.com/win/2004/08/events/event\"><System><Provider Name=\"" + provider
                + "\"/><EventID>4625</EventID><Keywords>" + keywords + "</Keywords><Channel>Security</Channel></System><EventData>";
            // Data comes as name and value pairs, so an odd count throws; values are escaped, so
            // the nested XML of the SQL Server and application events arrives as text inside Data.
            for (int i = 0; i < data.Length; i += 2)
                xml += "<Data Name=\"" + data[i] + "\">" + SecurityElement.Escape(data[i + 1]) + "</Data>";
            File.WriteAllText(Path.Combine(dir, "Security", (++files).ToString("D4") + ".xml"), xml + "</EventData></Event>");
        }

        private void Rdp(string workstation, string process)
        {
            // IpAddress is "-", so the address that is counted and blocked comes from
            // WorkstationName.
            Event(Failure, "Microsoft-Windows-Security-Auditing", "WorkstationName", workstation, "IpAddress", "-", "ProcessName", process);
        }

        private static int History(string ip, string service)
        {
            return Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = @p0 AND ServiceName = @p1", ip, service);
        }

        private static void WaitFor(Func<bool> done)
        {
            // Up to 100 polls of 100 ms (about 10 seconds), then the final assertion.
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
            Assert.True(done());
        }

        [Fact]
        public void ThreeFailedLogonsBlockTheWorkstationForRdp()
        {
            // Each failure is awaited before the next one is written, so the history count rises
            // 1, 2, 3 and the third blocks the address.
            for (int i = 1; i <= 3; i++)
            {
                Rdp(Attacker, @"C:\Windows\System32\winlogon.exe");
                WaitFor(() => History(Attacker, "RDP") == i);
            }
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBlockLog WHERE IPAddress = @p0 AND ServiceName = 'RDP'", Attacker));
            Assert.Contains(Attacker, ListHelper.GetAllBlock().Select(r => r.IPAddress));
        }

        [Fact]
        public void IisProcessMarkerCountsForIis()
        {
            Rdp(Attacker, @"C:\Windows\System32\inetsrv\w3wp.exe");
            WaitFor(() => History(Attacker, "IIS") == 1);
            // The w3wp process path routes the event to IIS, recorded under RuleId 4 in
            // tbAllEvents.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbAllEvents WHERE IPAddress = @p0 AND RuleId = 4", Attacker));
        }

        [Fact]
        public void SqlServerFailedLoginCountsForMssqlserver()
        {
            // The addresses sit inside one escaped EventData value rather than in separate Data
            // elements.
            Event(Success, "MSSQLSERVER$AUDIT", "EventData", "<Data Name=\"WorkstationName\">" + Attacker + "</Data><Data Name=\"IpAddress\">" + Attacker + "</Data>");
            WaitFor(() => History(Attacker, "MSSQLSERVER") == 1);
        }

        [Fact]
        public void ApplicationEventCountsUnderItsSourceName()
        {
            Event("0x80000000000000", APIInfo.EventViewerName, "Message",
                "<Event><EventData><Data Name=\"index\">" + Attacker + "</Data><Data Name=\"source\">WebShop</Data></EventData></Event>");
            // The source element becomes ProviderName and the index element supplies the address.
            WaitFor(() => Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = @p0 AND ServiceName = 'APPLICATION' AND ProviderName = 'WebShop'", Attacker) == 1);
        }

        // An event counted after the others shows that they have been seen.
        [Fact]
        public void LoopbackLocalNameAndEmptyAddressCountNothing()
        {
            Rdp("127.0.0.1", "winlogon.exe");
            Rdp("localhost", "winlogon.exe");
            Rdp("-", "winlogon.exe");
            Event(Success, "MSSQLSERVER$AUDIT", "EventData", "<Data Name=\"WorkstationName\"> </Data><Data Name=\"IpAddress\">-</Data>");
            Rdp(Attacker, "winlogon.exe");
            WaitFor(() => History(Attacker, "RDP") == 1);
            // Extra time for any of the earlier events that might still be processed before the
            // total is counted.
            Thread.Sleep(300);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbEventHistory"));
        }

        [Fact]
        public void RdpRuleSwitchedOffCountsNoRdpFailure()
        {
            // Rule 1 is switched off and the configuration reloaded before any event is written;
            // the SQL Server event that follows is awaited to show that the RDP event before it
            // has been seen.
            Scalar("UPDATE tbLogWatcherRules SET IsActive = 0 WHERE RuleId = 1");
            SettingsHelper.RefreshConfig();
            Rdp(Attacker, "winlogon.exe");
            Event(Success, "MSSQLSERVER$AUDIT", "EventData", "<Data Name=\"WorkstationName\">198.51.100.4</Data><Data Name=\"IpAddress\">-</Data>");
            WaitFor(() => History("198.51.100.4", "MSSQLSERVER") == 1);
            Thread.Sleep(300);
            Assert.Equal(0, History(Attacker, "RDP"));
        }
    }
}
