using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using NorteNix.Data;

namespace NorteNix.Service
{
    public class IPHelper
    {
        private static string LogSource = "IPHelper";

        /// <summary>
        /// The empty address (0.0.0.0), never counted nor blocked
        /// </summary>
        public static readonly IPAddress IPBos = IPAddress.Any;

        /// <summary>
        /// True for this machine's own name, localhost and the loopback addresses
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLocalName(string Name)
        {
            IPAddress ip;
            return string.Equals(Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Name, "localhost", StringComparison.OrdinalIgnoreCase)
                || (IPAddress.TryParse(Name, out ip) && IPAddress.IsLoopback(ip));
        }

        /// <summary>
        /// The addresses of a workstation given as an address or a host name; null when it resolves to none
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IPHostEntry ValidateToIP(string WorkStation)
        {
            IPAddress ip;
            if (IPAddress.TryParse(WorkStation, out ip))
                return new IPHostEntry { HostName = WorkStation, AddressList = new IPAddress[] { ip } };
            try
            {
                IPHostEntry host = Dns.GetHostEntry(WorkStation);
                return host.AddressList.Length > 0 ? host : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Every IPv4 address of a range written as a.b.c.d/nn; an empty list when it is not one
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<string> GetIPRange(string Range)
        {
            List<string> result = new List<string>();
            string[] parts = Range.Trim().Split('/');
            IPAddress ip;
            int bits;
            if (parts.Length != 2 || !IPAddress.TryParse(parts[0], out ip) || !int.TryParse(parts[1], out bits) || bits < 0 || bits > 32)
                return result;
            byte[] b = ip.GetAddressBytes();
            uint mask = bits == 0 ? 0 : uint.MaxValue << (32 - bits);
            uint first = (((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3]) & mask;
            for (ulong a = first; a <= (first | ~mask); a++)
                result.Add(new IPAddress(new byte[] { (byte)(a >> 24), (byte)(a >> 16), (byte)(a >> 8), (byte)a }).ToString());
            return result;
        }

        /// <summary>
        /// The host name of an address, and its country, from the global black list the program holds, else from a reverse lookup
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCityByIP(string IPAddress, out string Country)
        {
            Country = string.Empty;
            DsList.tbGlobalBlackListDataTable dtbGBL = new DsList.tbGlobalBlackListDataTable();
            NorteNix.Data.DsListTableAdapters.tbGlobalBlackListTableAdapter taGBL = new NorteNix.Data.DsListTableAdapters.tbGlobalBlackListTableAdapter();
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                taGBL.Connection = conn;
                taGBL.Fill(dtbGBL);
                DsList.tbGlobalBlackListRow row = dtbGBL.FindByIPAddress(IPAddress);
                if (row != null)
                {
                    Country = row["Country"].ToString();
                    return row["Hostname"].ToString();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "GetCityByIP", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                taGBL.Dispose();
                dtbGBL.Dispose();
            }
            try
            {
                return Dns.GetHostEntry(IPAddress).HostName;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
