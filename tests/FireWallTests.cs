using System;
using System.IO;
using System.Linq;
using System.Net;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    // The firewall stand-in keeps its rules in a text file: these read what is blocked there.
    public class FireWallTests : DatabaseTest
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "nortenix-firewall.txt");

        public FireWallTests()
        {
            File.Delete(file);
            Environment.SetEnvironmentVariable("NORTENIX_FIREWALL_FILE", file);
        }

        private string[] RuleAddresses()
        {
            // SingleOrDefault fails the test if the rule appears on more than one line, and no
            // line at all means nothing is blocked.
            string rule = File.ReadAllLines(file).SingleOrDefault(l => l.StartsWith("rule\tName=" + FireWallHelper.RuleName + "\t"));
            if (rule == null) return new string[0];
            Assert.Contains("\tDirection=NET_FW_RULE_DIR_IN", rule);
            Assert.Contains("\tAction=NET_FW_ACTION_BLOCK", rule);
            Assert.Contains("\tEnabled=True", rule);
            // Substring(16) skips "RemoteAddresses=". Sorting the addresses lets the tests compare
            // them regardless of their order in the file.
            return rule.Split('\t').Single(f => f.StartsWith("RemoteAddresses=")).Substring(16).Split(',').OrderBy(a => a).ToArray();
        }

        [Fact]
        public void BlocksAndUnblocksReachTheFirewallRule()
        {
            for (int i = 0; i < 3; i++)
                ListHelper.AddNewEvent(IPAddress.Parse("203.0.113.7"), 1, "RDP", "test", "-", 1);
            Assert.Equal(new[] { "203.0.113.7" }, RuleAddresses());

            ListHelper.DoBlockLocal(IPAddress.Parse("203.0.113.8"), EnmServiceTypes.APPLICATION, "test");
            Assert.Equal(new[] { "203.0.113.7", "203.0.113.8" }, RuleAddresses());

            Scalar("UPDATE tbDynamicBlockList SET BlockRemoveDate = @p0", DateTime.Now.AddMinutes(-1));
            ListHelper.ClearExpiredBlocks();
            Assert.Equal(new[] { "203.0.113.8" }, RuleAddresses());

            Scalar("DELETE FROM tbLocalBlackList");
            ListHelper.RefreshAllList();
            Assert.True(FireWallHelper.RefreshFirewallRule());
            Assert.Empty(RuleAddresses());
        }

        [Fact]
        public void RefreshedLocalBlackListRangeReachesTheRuleLessTheWhiteList()
        {
            Scalar("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES ('192.0.2.0/30', 1, @p0, 0)", DateTime.Now);
            Scalar("INSERT INTO tbWhiteList (IPorRange) VALUES ('192.0.2.2')");
            ListHelper.RefreshAllList();
            Assert.True(FireWallHelper.RefreshFirewallRule());
            Assert.Equal(new[] { "192.0.2.0", "192.0.2.1", "192.0.2.3" }, RuleAddresses());
        }

        [Fact]
        public void FirewallStatusTellsWhetherTheFirewallIsOn()
        {
            // A block is made first so that the file holds a rule whose flags the following edits
            // can switch off.
            ListHelper.DoBlockLocal(IPAddress.Parse("203.0.113.8"), EnmServiceTypes.APPLICATION, "test");
            Assert.Equal(EnmDashItemStatus.Working, FireWallHelper.GetFirewallStatus());

            File.WriteAllLines(file, File.ReadAllLines(file).Select(l => l.Replace("Enabled=True", "Enabled=False")));
            Assert.Equal(EnmDashItemStatus.ProtectionDisabled, FireWallHelper.GetFirewallStatus());

            File.WriteAllLines(file, File.ReadAllLines(file).Select(l => l.Replace("NET_FW_PROFILE2_PUBLIC=True", "NET_FW_PROFILE2_PUBLIC=False")));
            Assert.Equal(EnmDashItemStatus.NotWorking, FireWallHelper.GetFirewallStatus());
        }
    }
}
