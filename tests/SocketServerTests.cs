/*
 * Sends hand-built packets to a SocketServer started on a free port for each test, then checks its
 * one-byte answer and the rows each command leaves. The constructor sets the security key and a
 * Professional licence before starting the server, and Dispose stops the server before the base
 * disposal. A packet is one byte each for command, service type and key length, then the four IPv4
 * address bytes, the key and the text. An answer of 1 means the command was accepted and 0 that it
 * was refused.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NorteNix.Service;
using NorteNix.Types;
using Xunit;

namespace NorteNix.Tests
{
    // Other programs report and block addresses through the loopback command socket.
    [Collection("WsMidelio")]
    public class SocketServerTests : DatabaseTest, IDisposable
    {
        private readonly SocketServer server = new SocketServer();

        public SocketServerTests()
        {
            SettingsHelper.SetConfig("SocketServerPort", FreePort());
            SettingsHelper.SetConfig("SecurityKey", "k3yK3y12");
            LicMan.ActiveLicenseType = EnmLicenseTypes.Professional;
            Assert.True(server.StartServer());
        }

        /// <summary>
        /// The new method hides the base Dispose, but because the class itself declares
        /// IDisposable, xUnit calls this one; it stops the server before the base disposal runs.
        /// </summary>
        public new void Dispose()
        {
            server.StopServer();
            base.Dispose();
        }

        private static byte Send(EnmServiceCommands command, string ip, string key, string text)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key), textBytes = Encoding.UTF8.GetBytes(text);
            // Seven header bytes plus key and text: an 8-byte key and the 5-byte text "MyApp" give
            // a 20-byte packet.
            byte[] packet = new byte[7 + keyBytes.Length + textBytes.Length];
            packet[0] = (byte)command;
            packet[1] = (byte)EnmServiceTypes.APPLICATION;
            // The key length is a single byte, so a key longer than 255 bytes cannot be described.
            packet[2] = (byte)keyBytes.Length;
            // An IPv4 address gives four bytes at offsets 3 to 6; a longer IPv6 address would not
            // fit the packet as sized above.
            IPAddress.Parse(ip).GetAddressBytes().CopyTo(packet, 3);
            keyBytes.CopyTo(packet, 7);
            textBytes.CopyTo(packet, 7 + keyBytes.Length);
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, SettingsHelper.Config.SocketServerPort);
                client.GetStream().Write(packet, 0, packet.Length);
                byte[] answer = new byte[1];
                // Exactly one answer byte is expected before the client is closed.
                Assert.Equal(1, client.GetStream().Read(answer, 0, 1));
                return answer[0];
            }
        }

        [Fact]
        public void ApplicationEventsCountFailuresUntilTheAddressIsBlocked()
        {
            Assert.Equal(1, Send(EnmServiceCommands.AddNewApplicationEvent, "203.0.113.7", "k3yK3y12", "MyApp"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbEventHistory WHERE IPAddress = '203.0.113.7' AND ProviderName = 'MyApp' AND ServiceName = 'APPLICATION'"));
            Send(EnmServiceCommands.AddNewApplicationEvent, "203.0.113.7", "k3yK3y12", "MyApp");
            Send(EnmServiceCommands.AddNewApplicationEvent, "203.0.113.7", "k3yK3y12", "MyApp");
            // After the third event from the same address, that address must be in tbBlockTemp.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBlockTemp WHERE IPAddress = '203.0.113.7'"));
        }

        [Fact]
        public void BlockIPDirectlyBlocksForBlockHours()
        {
            Assert.Equal(1, Send(EnmServiceCommands.BlockIPDirectly, "203.0.113.8", "k3yK3y12", "MyApp"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBlockTemp WHERE IPAddress = '203.0.113.8'"));
            // A remove date more than 23 hours ahead shows that the address was blocked for about
            // a day.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbDynamicBlockList WHERE IPAddress = '203.0.113.8' AND BlockRemoveDate > @p0", DateTime.Now.AddHours(23)));
        }

        [Fact]
        public void AddIpToLocalBlackListBlocksForGood()
        {
            Assert.Equal(1, Send(EnmServiceCommands.AddIpToLocalBlackList, "203.0.113.9", "k3yK3y12", "MyApp"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbLocalBlackList WHERE IPorRange = '203.0.113.9' AND IsActive = 1"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBlockTemp WHERE IPAddress = '203.0.113.9'"));
        }

        [Fact]
        public void ResetIPCountersClearsTheCountedFailures()
        {
            Send(EnmServiceCommands.AddNewApplicationEvent, "203.0.113.7", "k3yK3y12", "MyApp");
            Send(EnmServiceCommands.AddNewApplicationEvent, "203.0.113.6", "k3yK3y12", "MyApp");
            Assert.Equal(1, Send(EnmServiceCommands.ResetIPCounters, "203.0.113.7", "k3yK3y12", "MyApp"));
            // The reset clears the counted events of the given address only; the other address
            // keeps its row.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbAllEvents WHERE IPAddress = '203.0.113.7'"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbAllEvents WHERE IPAddress = '203.0.113.6'"));
        }

        [Fact]
        public void WrongKeyEmptyTextAndTrialOrStandartLicencesAreRefused()
        {
            // A wrong key or an empty text is refused even under the Professional licence.
            Assert.Equal(0, Send(EnmServiceCommands.BlockIPDirectly, "203.0.113.8", "wrongkey", "MyApp"));
            Assert.Equal(0, Send(EnmServiceCommands.BlockIPDirectly, "203.0.113.8", "k3yK3y12", ""));
            foreach (EnmLicenseTypes licence in new[] { EnmLicenseTypes.Trial, EnmLicenseTypes.Standart })
            {
                LicMan.ActiveLicenseType = licence;
                foreach (EnmServiceCommands command in new[] { EnmServiceCommands.AddNewApplicationEvent, EnmServiceCommands.AddIpToLocalBlackList, EnmServiceCommands.BlockIPDirectly, EnmServiceCommands.ResetIPCounters })
                    Assert.Equal(0, Send(command, "203.0.113.8", "k3yK3y12", "MyApp"));
            }
            // One summed count shows that none of the refused commands wrote to any of the three
            // tables.
            Assert.Equal(0, Count("SELECT (SELECT COUNT(*) FROM tbBlockTemp) + (SELECT COUNT(*) FROM tbEventHistory) + (SELECT COUNT(*) FROM tbLocalBlackList)"));
        }

        [Fact]
        public void ParameterlessSyncCommandReportsTheSyncResult()
        {
            string err;
            // no product key: DbHelper.SyncWithServer does not sync, and says so
            Assert.False(SocketServer.SendParameterlessCommandToServer(EnmServiceCommands.SysncDataWithServer, out err));
            // This refusal leaves err empty, so the false result is the only sign that no sync
            // took place.
            Assert.Equal(string.Empty, err);
            // with a product key it syncs with the (stand-in) web service
            SettingsHelper.SetConfig("ProductKey", "SOCKET-SYNC");
            Assert.True(SocketServer.SendParameterlessCommandToServer(EnmServiceCommands.SysncDataWithServer, out err));
        }
    }
}
