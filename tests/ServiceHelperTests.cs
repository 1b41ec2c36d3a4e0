/*
 * Checks two registry readers of ServiceHelper by writing the keys they read under LocalMachine,
 * calling them, and removing those keys in finally blocks so later tests find the registry as
 * before. The SQL test registers two named instances mapped to their instance folders, one at
 * audit level 0 and one at 3. The RDP test toggles the terminal server's deny-connections flag and
 * reads the status row back.
 */
using Microsoft.Win32;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    // Mono keeps Registry.LocalMachine in files (/etc/mono/registry); each test removes what it adds.
    public class ServiceHelperTests : DatabaseTest
    {
        private const string Sql = @"SOFTWARE\Microsoft\Microsoft SQL Server\";

        /// <summary>
        /// Reads AuditLevel from an instance folder's MSSQLServer key; if that key is missing,
        /// OpenSubKey returns null and GetValue throws.
        /// </summary>
        private static object AuditLevel(string instance)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Sql + instance + @"\MSSQLServer"))
                return k.GetValue("AuditLevel");
        }

        [Fact]
        public void EnableSqlFailLogRaisesAuditLevelToTwo()
        {
            // The Instance Names\SQL values map each instance name to its folder name, and the
            // test relies on EnableSqlFailLog finding the instances through them.
            RegistryKey names = Registry.LocalMachine.CreateSubKey(Sql + @"Instance Names\SQL");
            try
            {
                names.SetValue("H4ZERO", "MSSQL10.H4ZERO");
                names.SetValue("H4THREE", "MSSQL10.H4THREE");
                Registry.LocalMachine.CreateSubKey(Sql + @"MSSQL10.H4ZERO\MSSQLServer").SetValue("AuditLevel", 0);
                Registry.LocalMachine.CreateSubKey(Sql + @"MSSQL10.H4THREE\MSSQLServer").SetValue("AuditLevel", 3);

                ServiceHelper.EnableSqlFailLog();

                Assert.Equal(2, AuditLevel("MSSQL10.H4ZERO"));
                // An instance already above 2 keeps its level: the level is raised to 2 but never
                // lowered.
                Assert.Equal(3, AuditLevel("MSSQL10.H4THREE"));
            }
            finally
            {
                names.DeleteValue("H4ZERO", false);
                names.DeleteValue("H4THREE", false);
                names.Close();
                // Passing false stops DeleteSubKeyTree from throwing on a missing key, so cleanup
                // still works if setup failed partway through.
                Registry.LocalMachine.DeleteSubKeyTree(Sql + "MSSQL10.H4ZERO", false);
                Registry.LocalMachine.DeleteSubKeyTree(Sql + "MSSQL10.H4THREE", false);
            }
        }

        [Fact]
        public void GetRDPServiceInfoReportsRdpRunningWhenConnectionsAreAllowed()
        {
            RegistryKey ts = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Terminal Server");
            try
            {
                ts.SetValue("fDenyTSConnections", 0);
                var row = ServiceHelper.GetRDPServiceInfo()[0];
                Assert.True(row.IsInstalled && row.IsRunning);
                Assert.Equal(1, row.FinalStatusCode);

                // A value of 1 denies connections, and the same call must then report RDP as not
                // running.
                ts.SetValue("fDenyTSConnections", 1);
                Assert.False(ServiceHelper.GetRDPServiceInfo()[0].IsRunning);
            }
            finally
            {
                ts.DeleteValue("fDenyTSConnections", false);
                ts.Close();
            }
        }
    }
}
