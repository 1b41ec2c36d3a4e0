/*
 * Checks ListHelper's counting and blocking rules against the database: failures are counted per
 * address until the third one blocks, loopback and whitelisted addresses are ignored, repeat
 * offenders go to the local black list, RefreshAllList expands ranges into single addresses, and
 * each clearing job removes only expired rows. Fail records failures, Blocked reads the resulting
 * block list sorted, and ExpireBlocks forces every dynamic block to expire at once.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    public class ListHelperTests : DatabaseTest
    {
        private const string Attacker = "203.0.113.7";

        private static void Fail(string ip, int times)
        {
            // Each call to AddNewEvent records one failed event under service "RDP" with rule id
            // 1.
            for (int i = 0; i < times; i++)
                ListHelper.AddNewEvent(IPAddress.Parse(ip), 1, "RDP", "Microsoft-Windows-Security-Auditing", ip, 1);
        }

        private static string[] Blocked()
        {
            return ListHelper.GetAllBlock().Select(r => r.IPAddress).OrderBy(a => a).ToArray();
        }

        private static void ExpireBlocks()
        {
            // Backdates every removal date by one minute so the following ClearExpiredBlocks
            // treats all dynamic blocks as expired.
            Scalar("UPDATE tbDynamicBlockList SET BlockRemoveDate = @p0", DateTime.Now.AddMinutes(-1));
            ListHelper.ClearExpiredBlocks();
        }

        [Fact]
        public void ThirdFailureBlocksTheAddressForBlockHours()
        {
            // Two failures stay below the block and remain as rows in tbAllEvents.
            Fail(Attacker, 2);
            Assert.Empty(Blocked());
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tbAllEvents WHERE IPAddress = @p0", Attacker));

            Fail(Attacker, 1);
            Assert.Equal(new[] { Attacker }, Blocked());
            DateTime remove = Convert.ToDateTime(Scalar("SELECT BlockRemoveDate FROM tbDynamicBlockList WHERE IPAddress = @p0", Attacker), CultureInfo.InvariantCulture);
            // The window checks a removal date 24 hours after the block, allowing up to one minute
            // for the time the test takes.
            Assert.InRange(remove, DateTime.Now.AddHours(24).AddMinutes(-1), DateTime.Now.AddHours(24));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBlockLog WHERE IPAddress = @p0 AND ServiceName = 'RDP'", Attacker));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = @p0 AND EventType = 'EventLog'", Attacker));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = @p0 AND EventType = 'Blocked'", Attacker));
            // Blocking empties the pending rows of tbAllEvents.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbAllEvents"));
        }

        [Fact]
        public void LoopbackAndEmptyAddressesCountNothing()
        {
            Fail("127.0.0.1", 3);
            Fail("0.0.0.0", 3);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbEventHistory"));
            Assert.Empty(Blocked());
        }

        [Fact]
        public void WhiteListedAddressIsNeverBlocked()
        {
            Scalar("INSERT INTO tbWhiteList (IPorRange) VALUES ('198.51.100.0/30')");
            ListHelper.RefreshAllList();

            Fail("198.51.100.2", 3);
            ListHelper.DoBlockLocal(IPAddress.Parse("198.51.100.3"), EnmServiceTypes.APPLICATION, "test");
            ListHelper.DoBlockDynamic(IPAddress.Parse("198.51.100.1"), EnmServiceTypes.APPLICATION, "test");

            Assert.Empty(Blocked());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbLocalBlackList"));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM tbEventHistory WHERE EventType = 'WhiteListed'"));
        }

        [Fact]
        public void AddressBlockedAutoBlackListCountTimesGoesToTheLocalBlackList()
        {
            // Each round blocks the address and then lets the block expire, and only the third
            // block adds it to tbLocalBlackList.
            for (int round = 1; round <= 3; round++)
            {
                Fail(Attacker, 3);
                Assert.Equal(new[] { Attacker }, Blocked());
                Assert.Equal(round < 3 ? 0 : 1, Count("SELECT COUNT(*) FROM tbLocalBlackList WHERE IPorRange = @p0 AND IsActive = 1", Attacker));
                ExpireBlocks();
            }
            // blocked for good: the expiry of dynamic blocks no longer frees it
            Assert.Equal(new[] { Attacker }, Blocked());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbDynamicBlockList"));
        }

        [Fact]
        public void RefreshAllListExpandsRangesLessTheWhiteList()
        {
            // The /30 range gives .0 to .3, and the whitelisted .1 is expected to be taken out,
            // leaving .0, .2 and .3.
            Scalar("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES ('192.0.2.0/30', 1, @p0, 0)", DateTime.Now);
            // Both sides of "==" are expected in the list: .100 itself, plus .8 and .9 from the
            // /31.
            Scalar("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES ('192.0.2.100==192.0.2.8/31', 1, @p0, 0)", DateTime.Now);
            // Inactive, so .50 must not appear.
            Scalar("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES ('192.0.2.50', 0, @p0, 0)", DateTime.Now);
            Scalar("INSERT INTO tbWhiteList (IPorRange) VALUES ('192.0.2.1')");
            Scalar("INSERT INTO tbDynamicBlockList (IPAddress, BlockDate, BlockRemoveDate) VALUES ('198.51.100.9', @p0, @p1)", DateTime.Now, DateTime.Now.AddHours(1));
            // BlockRemoveDate is already past for .10, so only the dynamic .9 is expected.
            Scalar("INSERT INTO tbDynamicBlockList (IPAddress, BlockDate, BlockRemoveDate) VALUES ('198.51.100.10', @p0, @p0)", DateTime.Now.AddHours(-1));
            // Only global rows with IsAllow 0 are blocked, so .20 appears and .21 does not.
            Scalar("INSERT INTO tbGlobalBlackList (IPAddress, IsAllow) VALUES ('203.0.113.20', 0)");
            Scalar("INSERT INTO tbGlobalBlackList (IPAddress, IsAllow) VALUES ('203.0.113.21', 1)");

            Assert.True(ListHelper.RefreshAllList());
            Assert.Equal(new[] { "192.0.2.0", "192.0.2.100", "192.0.2.2", "192.0.2.3", "192.0.2.8", "192.0.2.9", "198.51.100.9", "203.0.113.20" }, Blocked());

            // With the global list switched off, .20 drops out after the next refresh.
            SettingsHelper.SetConfig("IsGlobalBlackListActive", false);
            ListHelper.RefreshAllList();
            Assert.DoesNotContain("203.0.113.20", Blocked());
        }

        [Fact]
        public void ClearingJobsRemoveExactlyWhatHasExpired()
        {
            DateTime now = DateTime.Now;
            // Each pair straddles a cut-off: dynamic blocks at their removal date, events between
            // 23 and 25 hours, history between 29 and 31 days, and the block log between 5 and 7
            // months; in each case only the older row should go.
            Scalar("INSERT INTO tbDynamicBlockList (IPAddress, BlockDate, BlockRemoveDate) VALUES ('198.51.100.1', @p0, @p1)", now, now.AddMinutes(-1));
            Scalar("INSERT INTO tbDynamicBlockList (IPAddress, BlockDate, BlockRemoveDate) VALUES ('198.51.100.2', @p0, @p1)", now, now.AddMinutes(1));
            // Both addresses are also in tbBlockTemp, yet only .2 is expected in the block list
            // after clearing.
            Scalar("INSERT INTO tbBlockTemp (IPAddress) VALUES ('198.51.100.1')");
            Scalar("INSERT INTO tbBlockTemp (IPAddress) VALUES ('198.51.100.2')");
            Scalar("INSERT INTO tbAllEvents (IPAddress, RuleId, EventDate) VALUES ('198.51.100.3', 1, @p0)", now.AddHours(-25));
            Scalar("INSERT INTO tbAllEvents (IPAddress, RuleId, EventDate) VALUES ('198.51.100.4', 1, @p0)", now.AddHours(-23));
            Scalar("INSERT INTO tbEventHistory (IPAddress, EventDate) VALUES ('198.51.100.5', @p0)", now.AddDays(-31));
            Scalar("INSERT INTO tbEventHistory (IPAddress, EventDate) VALUES ('198.51.100.6', @p0)", now.AddDays(-29));
            Scalar("INSERT INTO tbBlockLog (IPAddress, BlockDate, IsSended) VALUES ('198.51.100.7', @p0, 0)", now.AddMonths(-7));
            Scalar("INSERT INTO tbBlockLog (IPAddress, BlockDate, IsSended) VALUES ('198.51.100.8', @p0, 0)", now.AddMonths(-5));

            ListHelper.ClearExpiredBlocks();
            ListHelper.ResetEventCounters();
            ListHelper.ClearEventHistory();
            ListHelper.ClearExpiredBlockLog();

            Assert.Equal(new[] { "198.51.100.2" }, Blocked());
            Assert.Equal("198.51.100.2", Scalar("SELECT IPAddress FROM tbDynamicBlockList"));
            Assert.Equal("198.51.100.4", Scalar("SELECT IPAddress FROM tbAllEvents"));
            Assert.Equal("198.51.100.6", Scalar("SELECT IPAddress FROM tbEventHistory"));
            Assert.Equal("198.51.100.8", Scalar("SELECT IPAddress FROM tbBlockLog"));
        }
    }
}
