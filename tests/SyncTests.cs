/*
 * Runs DbHelper.SyncWithServer against the web service of the WsMidelio collection fixture, with
 * each client told apart by its product key. Client sets a product key, turns on the sending of
 * failures, adds one unsent local black-list entry and reloads the lists. The tests check which
 * rows are marked sent or deleted after a sync and which settings move. They also check that an
 * address sent by one client comes back to another in the global black list, the block list and
 * the firewall file.
 */
using System;
using System.Linq;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    [Collection("WsMidelio")]
    public class SyncTests : DatabaseTest
    {
        private static void Client(string productKey, string blackListed)
        {
            SettingsHelper.SetConfig("ProductKey", productKey);
            SettingsHelper.SetConfig("IsSendFails", true);
            Scalar("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES (@p0, 1, @p1, 0)", blackListed, DateTime.Now);
            // The lists are reloaded after the insert, so the new entry is in the in-memory lists
            // before any sync.
            ListHelper.RefreshAllList();
        }

        [Fact]
        public void SyncSendsUnsentDataAndStoresTheGlobalBlackList()
        {
            Client("SYNC-ONE", "198.51.100.20");
            // A fixed block date lets LastSendFirewallBlockLogDate be compared exactly with the
            // date of the block log that was sent.
            DateTime blocked = new DateTime(2026, 1, 2, 3, 4, 5);
            Scalar("INSERT INTO tbBlockLog (IPAddress, BlockDate, ServiceName, IsSended) VALUES ('198.51.100.21', @p0, 'RDP', 0)", blocked);
            Scalar("INSERT INTO tbLog (ClassName, MethodName, Message, LogType, LogDate) VALUES ('T', 'M', 'old error', 1, @p0)", DateTime.Now);

            Assert.True(DbHelper.SyncWithServer());

            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbBlockLog WHERE IsSended = 0"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbLocalBlackList WHERE IsSended = 0"));
            // Log rows that have been sent are deleted rather than flagged.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbLog WHERE Message = 'old error'"));
            Assert.Equal(blocked, SettingsHelper.Config.LastSendFirewallBlockLogDate);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbGlobalBlackList WHERE IPAddress = '198.51.100.20'"));
            // The global black-list update date is set to the time of this sync, within the last
            // minute.
            Assert.InRange((DateTime)SettingsHelper.Config["LastGlobalBlackListUpdateDate"], DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void WhatASyncCannotFinishIsLeftForTheNextSync()
        {
            Client("SYNC-PART", "198.51.100.40");
            SettingsHelper.SetConfig("IsSendErrorReport", true);
            Scalar("INSERT INTO tbBlockLog (IPAddress, BlockDate, ServiceName, IsSended) VALUES ('198.51.100.41', @p0, 'RDP', 0)", DateTime.Now);
            Scalar("INSERT INTO tbLog (ClassName, MethodName, Message, LogType, LogDate) VALUES ('T', 'M', 'sent error', 1, @p0)", DateTime.Now);
            // an error logged while the server's answer is handled, and a database that refuses the global black list
            Scalar("CREATE TRIGGER LogWhenBlockLogSent AFTER UPDATE ON tbBlockLog BEGIN INSERT INTO tbLog (ClassName, MethodName, Message, LogType, LogDate) VALUES ('T', 'M', 'new error', 1, '2026-01-01'); END");
            // This trigger makes every insert into the global list fail, so the list must stay
            // empty and LastGlobalBlackListUpdateDate must keep the value read below.
            Scalar("CREATE TRIGGER RefuseGlobalBlackList BEFORE INSERT ON tbGlobalBlackList BEGIN SELECT RAISE(ABORT, 'disk full'); END");
            object lastUpdate = SettingsHelper.Config["LastGlobalBlackListUpdateDate"];

            // The return value is not checked, because this sync only partly succeeds.
            DbHelper.SyncWithServer();

            // The row that was present before sending is deleted, while the row the trigger adds
            // during handling of the answer survives, which shows that only rows actually sent are
            // removed.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbLog WHERE Message = 'sent error'"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbLog WHERE Message = 'new error'"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbGlobalBlackList"));
            Assert.Equal(lastUpdate, SettingsHelper.Config["LastGlobalBlackListUpdateDate"]);
        }

        [Fact]
        public void SecondClientReceivesTheFirstClientsAddresses()
        {
            Client("SYNC-A", "203.0.113.30");
            Assert.True(DbHelper.SyncWithServer());

            // Closing DbHelper, deleting the file and creating a new database gives a second
            // client with an empty database and its own product key.
            DbHelper.Dispose();
            System.IO.File.Delete(DbFile);
            DbHelper.CreateDatabase();
            SettingsHelper.RefreshConfig();
            Client("SYNC-B", "203.0.113.31");
            string firewall = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "nortenix-firewall.txt");
            System.IO.File.Delete(firewall);
            // The firewall rules are written to the temporary file named by this variable, which
            // the last assertion reads.
            Environment.SetEnvironmentVariable("NORTENIX_FIREWALL_FILE", firewall);
            Assert.True(DbHelper.SyncWithServer());

            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbGlobalBlackList WHERE IPAddress = '203.0.113.30'"));
            // The received address must also reach the block list, not only tbGlobalBlackList.
            Assert.Contains("203.0.113.30", ListHelper.GetAllBlock().Select(r => r.IPAddress));
            Assert.Contains("203.0.113.30", System.IO.File.ReadAllText(firewall));
        }
    }
}
