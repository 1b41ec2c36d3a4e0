/*
 * Hosts the web service in a separate process for the collection's tests. It copies the .asmx page
 * and three binaries into a new temp root and starts the host executable under the same runtime as
 * the test process. It then waits until the WSDL answers and points the client setting at the
 * service address. Dispose kills the process, waits for it to exit and deletes the root. The
 * collection definition makes xUnit create one server for all tests in the WsMidelio collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace NorteNix.Tests
{
    // The stand-in WsMidelio.asmx served on a free loopback port from a temporary root; the client's setting points at it.
    public sealed class WsMidelioServer : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps the roots of separate runs apart.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "wsmidelio-" + Guid.NewGuid().ToString("N"));
        private readonly Process host;

        public WsMidelioServer()
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            File.Copy(Path.Combine(here, "WsMidelio.asmx"), Path.Combine(root, "WsMidelio.asmx"));
            foreach (string f in new[] { "NorteNix.WsMidelio.exe", "NorteNix.exe", "NorteNix.Stubs.dll" })
                File.Copy(Path.Combine(here, f), Path.Combine(root, "bin", f));
            int port = DatabaseTest.FreePort();
            // MainModule.FileName is the runtime executable running the tests (for example, Mono),
            // so the host executable is run under the same runtime.
            host = Process.Start(new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                string.Format("bin/NorteNix.WsMidelio.exe --port {0} --address 127.0.0.1 --root {1}", port, root)) { WorkingDirectory = root, UseShellExecute = false });
            string url = "http://127.0.0.1:" + port + "/WsMidelio.asmx";
            for (int i = 0; ; i++)
            {
                // Requests are retried every 200 ms while i is below 100; the filter lets the next
                // WebException escape, so fixture creation fails after about 20 s.
                try { new WebClient().DownloadString(url + "?wsdl"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }
            // The setting is changed only after the service answers, so no client call reaches a
            // host that is not ready.
            Properties.Settings.Default["NorteNix_pxServer_WsMidelio"] = url;
            // as at the service's start, the firewall reads its config before the first web service answer (see FireWallHelper)
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NorteNix.Service.FireWallHelper).TypeHandle);
        }

        public void Dispose()
        {
            host.Kill();
            // The process is waited for before its root is deleted, so it no longer holds the
            // files being removed.
            host.WaitForExit();
            Directory.Delete(root, true);
        }
    }

    [CollectionDefinition("WsMidelio")]
    public class WsMidelioCollection : ICollectionFixture<WsMidelioServer> { }
}
