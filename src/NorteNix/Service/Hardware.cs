/*
 * Builds the machine key from the machine name, the processor count and the MAC addresses of
 * non-loopback interfaces, hashed with SHA-1 into 40 uppercase hex characters.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace NorteNix.Service
{
    /// <summary>
    /// The machine key a licence is bound to
    /// </summary>
    public class Hardware
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetValue()
        {
            // Sorting makes the key independent of the order the interfaces are listed in; adding
            // or removing an adapter changes it.
            string macs = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString()).OrderBy(m => m));
            using (SHA1Managed sha = new SHA1Managed())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.ProcessorCount + "|" + macs));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
