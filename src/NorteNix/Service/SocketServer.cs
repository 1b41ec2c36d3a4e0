/*
 * Runs a loopback-only TCP command channel with two sides. The listener reads one packet per
 * connection, checks it against the configured security key, hands it to list or database helpers
 * and answers with a single byte: 1 for success, 0 otherwise. A static client sends such a packet
 * and reads the reply. StartServer binds and starts the accept loop, and OnAccept serves one
 * connection and then re-arms itself, so connections are handled one after another. Both sides use
 * one layout: byte 0 command, byte 1 service type, byte 2 key length, bytes 3 to 6 an IPv4
 * address, then the key, then text.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NorteNix.Types;
using Protection;

namespace NorteNix.Service
{
public class SocketServer
{
    static SocketServer()
    {
        // The log source name is read once for all instances and used in every error log written
        // here.
        logSource = StringTable.Get(121784);
 }

    public SocketServer()
    {
        serverSocket = null;
    }

    private static string logSource;
    /// <summary>
    /// Raised with true after a successful start and with false on every StopServer call, whether
    /// or not a socket was open.
    /// </summary>
    private event DelSocketServerStatus ServerStatusChanged;
    private Socket serverSocket;

    /// <summary>
    /// StopServer sets the field to null, so this turns false once the server is stopped.
    /// </summary>
    public bool IsServerRunning {
    get { return serverSocket != null && serverSocket.IsBound; } }

    public int GetActivePort()
    {
        // Until a socket is bound, this reports the configured port. Once bound, it reads the port
        // actually in use from the local endpoint.
        if (serverSocket == null || serverSocket.LocalEndPoint == null || !serverSocket.IsBound)
            return SettingsHelper.Config.SocketServerPort;
        return (serverSocket.LocalEndPoint as IPEndPoint).Port;
    }

    public bool StartServer()
    {
        bool started = false;
        try
        {
            serverSocket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            // Binding to the loopback address means only processes on this machine can connect.
            serverSocket.Bind(new IPEndPoint(IPAddress.Loopback, SettingsHelper.Config.SocketServerPort));
            // Up to 10 connections can wait in the queue while OnAccept handles the current one.
            serverSocket.Listen(10);
            serverSocket.BeginAccept(new AsyncCallback(OnAccept), null);
            started = true;
        }
        catch (Exception ex)
        {
            LogManager.WriteLog(logSource, StringTable.Get(121630), ex.Message, EventLogEntryType.Error);
            // The partly set-up socket is closed and cleared, so IsServerRunning reports false and
            // a later StartServer call starts from scratch.
            serverSocket?.Close();
            serverSocket = null;
            started = false;
        }
        // The event is raised outside the try, so an exception from a handler reaches the caller
        // rather than being logged as a start failure.
        if (started && this.ServerStatusChanged != null)
        {
            this.ServerStatusChanged(true);
        }
        return started;
    }

    public void StopServer()
    {
        // Errors while closing are swallowed so that the false status is still raised below.
        try
        {
            if (serverSocket != null)
            {
                serverSocket.Close();
                serverSocket.Dispose();
                serverSocket = null;
            }
        }
        catch
        {
        }

        if (this.ServerStatusChanged != null)
        {
            this.ServerStatusChanged(false);
        }
    }

    /// <summary>
    /// Returns true only when the server replies with byte 1. Any exception, such as a refused
    /// connection or a 5-second timeout, yields false with its message in Err.
    /// </summary>
    public static bool SendParameterlessCommandToServer(EnmServiceCommands cmd, out string Err)
    {
        Err = string.Empty;
        Socket client = null;
        try
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(SettingsHelper.Config.SecurityKey);
            int textLength = Encoding.UTF8.GetByteCount(StringTable.Get(121656));
            // The size is 7 header bytes plus key and text. For example, a 6-byte key and 4 bytes
            // of text give a 17-byte packet. The key length has to fit in the single byte at index
            // 2.
            byte[] packet = new byte[7 + textLength + keyBytes.Length];
            packet[0] = (byte)cmd;
            packet[1] = (byte)EnmServiceTypes.APPLICATION;
            packet[2] = (byte)keyBytes.Length;
            // The first four bytes of the parsed address fill bytes 3 to 6.
            Buffer.BlockCopy(IPAddress.Parse(StringTable.Get(121682)).GetAddressBytes(), 0, packet, 3, 4);
            Buffer.BlockCopy(keyBytes, 0, packet, 7, keyBytes.Length);
            // The text starts right after the key, which is where ProcessCommand looks for it:
            // offset 7 plus the key length.
            Buffer.BlockCopy(Encoding.UTF8.GetBytes(StringTable.Get(121704)), 0, packet, 7 + keyBytes.Length, textLength);
            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.SendTimeout = 5000;
            client.ReceiveTimeout = 5000;
            client.Connect(IPAddress.Parse(StringTable.Get(121730)), SettingsHelper.Config.SocketServerPort);
            client.Send(packet);
            byte[] response = new byte[1];
            client.Receive(response);
            return response[0] == 1;
        }
        catch (Exception ex)
        {
            Err = ex.Message;
            return false;
        }
        finally
        {
            if (client != null)
            {
                client.Close();
                client.Dispose();
                client = null;
            }
        }
    }

    /// <summary>
    /// Serves one connection on the callback thread: one Receive of at most 255 bytes, one reply
    /// byte, then close.
    /// </summary>
    private void OnAccept(IAsyncResult ar)
    {
        Socket handler = null;
        int received = 0;
        byte[] buffer = new byte[255];
        try
        {
            handler = serverSocket.EndAccept(ar);
            received = handler.Receive(buffer);
            handler.Send(new byte[] { ProcessCommand(buffer, received) ? (byte)1 : (byte)0 });
            handler.Close();
            handler.Dispose();
        }
        catch
        {
            // On any failure the connection is closed without a reply, so the client's Receive
            // fails and it returns false.
            handler?.Close();
        }
        try
        {
            // The accept loop is re-armed after every connection, good or bad. If the listener can
            // no longer accept, for example after StopServer closed it, the catch calls
            // StopServer.
            serverSocket.BeginAccept(new AsyncCallback(OnAccept), null);
        }
        catch
        {
            StopServer();
        }
 }

    /// <summary>
    /// txt_size is the byte count received. With 17 bytes and key length 6, the key is read from
    /// bytes 7 to 12 and the text from byte 13 with length 17 − 13 = 4.
    /// </summary>
    private bool ProcessCommand(byte[] buf, int txt_size)
    {
        EnmServiceCommands command = EnmServiceCommands.None;
        IPAddress ipAddress = null;
        byte[] ipBytes = new byte[4];
        string text = string.Empty;
        EnmServiceTypes serviceType = EnmServiceTypes.APPLICATION;
        string securityKey = string.Empty;
        try
        {
            command = (EnmServiceCommands)buf[0];
            serviceType = (EnmServiceTypes)buf[1];
            byte keyLength = buf[2];
            Buffer.BlockCopy(buf, 3, ipBytes, 0, 4);
            ipAddress = new IPAddress(ipBytes);
            securityKey = Encoding.UTF8.GetString(buf, 7, keyLength);
            // If fewer bytes arrived than 7 plus the key length, the count is negative and
            // GetString throws. The catch logs this and returns false.
            text = Encoding.UTF8.GetString(buf, 7 + keyLength, txt_size - (7 + keyLength));
        }
        catch (Exception ex)
        {
            LogManager.WriteLog(logSource, StringTable.Get(121752), ex.Message, EventLogEntryType.Error);
            return false;
        }

        // The received key must match the configured key exactly, by ordinal string comparison,
        // and the text must not be blank.
        if (ipAddress == null || string.IsNullOrWhiteSpace(text) || command == EnmServiceCommands.None ||
            string.IsNullOrWhiteSpace(securityKey) || SettingsHelper.Config.SecurityKey != securityKey)
        {
            return false;
        }

        if (command == EnmServiceCommands.AddIpToLocalBlackList)
        {
            // Each of the four list commands is refused under Trial or Standart licenses before
            // its helper runs.
            if (LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Trial || LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Standart)
                return false;
            ListHelper.DoBlockLocal(ipAddress, EnmServiceTypes.APPLICATION, text);
        }
        else if (command == EnmServiceCommands.AddNewApplicationEvent)
        {
            if (LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Trial || LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Standart)
                return false;
            ListHelper.DoAttackDefault(ipAddress, EnmServiceTypes.APPLICATION, text);
        }
        else if (command == EnmServiceCommands.BlockIPDirectly)
        {
            if (LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Trial || LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Standart)
                return false;
            ListHelper.DoBlockDynamic(ipAddress, EnmServiceTypes.APPLICATION, text);
        }
        else if (command == EnmServiceCommands.ResetIPCounters)
        {
            if (LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Trial || LicMan.ActiveLicenseType == NorteNix.Types.EnmLicenseTypes.Standart)
                return false;

            ListHelper.DoUnDefend(ipAddress, EnmServiceTypes.APPLICATION, text);
        }
        else if (command == EnmServiceCommands.SysncDataWithServer)
        {
            // Syncing has no license check, and its result becomes the reply directly.
            return DbHelper.SyncWithServer();
        }

        // A command that matches no branch still reports success.
        return true;
    }


}
}
