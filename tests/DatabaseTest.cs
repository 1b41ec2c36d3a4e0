/*
 * Base class for tests that need the service's database: its constructor rebuilds GData.sdf beside
 * the running process and reloads settings and lists from it, Dispose releases DbHelper again, and
 * Scalar and Count run SQL on one of DbHelper's connections. Parallel runs are turned off for the
 * assembly because all tests share this one file and DbHelper's static state.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NorteNix.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorteNix.Tests
{
    // Each test starts on a new GData.sdf, made as the service's start makes it, with the shipped defaults.
    public abstract class DatabaseTest : IDisposable
    {
        protected static readonly string DbFile = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "GData.sdf");

        protected DatabaseTest()
        {
            DbHelper.Dispose();
            // DbHelper is disposed before the old file is deleted, and settings and lists are
            // refreshed only after CreateDatabase, so that they are read from the new file.
            if (File.Exists(DbFile)) File.Delete(DbFile);
            DbHelper.CreateDatabase();
            SettingsHelper.RefreshConfig();
            ListHelper.RefreshAllList();
        }

        public void Dispose()
        {
            DbHelper.Dispose();
        }

        // A loopback port that nothing listens on now.
        internal static int FreePort()
        {
            // Port 0 lets the system pick an unused port, which is read back once the listener has
            // started.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        protected static object Scalar(string sql, params object[] values)
        {
            SqlCeConnection cn = DbHelper.GetOpenedConnection();
            try
            {
                using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {
                    // Values bind by position to @p0, @p1 and so on in the SQL.
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("p" + i, values[i]);
                    return cmd.ExecuteScalar();
                }
            }
            finally
            {
                // Runs in finally, so the connection goes back to DbHelper even when the command
                // throws.
                DbHelper.GiveConnection(cn);
            }
        }

        protected static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql, values));
        }
    }
}
