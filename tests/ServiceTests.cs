/*
 * Drives MidelioService through a thin subclass that exposes its protected start, stop and
 * custom-command handlers in the way the service host calls them. The start test deletes the
 * database file and checks three things: starting recreates the file, logs the licence failure,
 * and throws before the command socket listens. The refresh test changes rows directly and then
 * sends RefreshAll.
 */
using System;
using System.IO;
using System.Net.Sockets;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    // The service as the service host drives it.
    internal class TestService : MidelioService
    {
        /// <summary>
        /// OnStart gets an empty argument array, as when the service is started without parameters.
        /// </summary>
        public void Start() { OnStart(new string[0]); }
        public void StopNow() { OnStop(); }
        public void Command(EnmServiceCommands command) { OnCustomCommand((int)command); }
    }

    public class ServiceTests : DatabaseTest
    {
        [Fact]
        public void StartCreatesTheDatabaseAndStopsWithoutALicence()
        {
            // DbHelper is disposed before the file is deleted, so no open connection keeps the
            // database file.
            DbHelper.Dispose();
            File.Delete(DbFile);
            InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => new TestService().Start());
            Assert.Contains("NoProductKey", e.Message);
            Assert.True(File.Exists(DbFile));
            // Exactly one log row means the licence failure is logged once for this start.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbLog WHERE Message = 'License control failed: NoProductKey'"));

            // A product key with no licence behind it moves the failure on to NoLicenseFound.
            SettingsHelper.SetConfig("ProductKey", "ABCD-EFGH-IJKL");
            e = Assert.Throws<InvalidOperationException>(() => new TestService().Start());
            Assert.Contains("NoLicenseFound", e.Message);
            // the protection did not start: nothing answers on the command socket
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", SettingsHelper.Config.SocketServerPort));
        }

        [Fact]
        public void RefreshAllReloadsTheConfigAndTheLists()
        {
            Scalar("UPDATE tbProgramConfig SET BlockHours = 2");
            Scalar("INSERT INTO tbLocalBlackList (IPorRange, IsActive, AddDate, IsSended) VALUES ('192.0.2.5', 1, @p0, 0)", DateTime.Now);
            // RefreshAll must reload both the config and the lists: the new BlockHours must be
            // visible, and the black-list row inserted above must reach tbBlockTemp.
            new TestService().Command(EnmServiceCommands.RefreshAll);
            Assert.Equal(2, SettingsHelper.Config.BlockHours);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBlockTemp WHERE IPAddress = '192.0.2.5'"));
        }
    }
}
